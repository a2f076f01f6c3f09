/*
 * Sells amount cobblestones at 5 each; for example, 20 cost 100.
 */
namespace Assets.Scripts.Models.Items.ShopItems
{
	public class CobblestonePackage : ShopItem
	{
		public CobblestonePackage(int amount) : base("Cobblestone Package", amount * 5)
		{
			Add("Cobblestone", amount);
		}
	}
}
