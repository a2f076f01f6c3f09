/*
 * Sells amount wood planks at 4 each; for example, 25 cost 100.
 */
namespace Assets.Scripts.Models.Items.ShopItems
{
	public class WoodPlankPackage : ShopItem
	{
		public WoodPlankPackage(int amount) : base("Wood Plank Package", amount * 4)
		{
			Add("Wood Plank", amount);
		}
	}
}
