/*
 * Sells amount carrot seeds at 4 each; for example, 5 cost 20.
 */
namespace Assets.Scripts.Models.Items.ShopItems.Seeds
{
	public class SeedCarrotPackage : ShopItem
	{
		public SeedCarrotPackage(int amount) : base("Carrot Seed Package", amount * 4)
		{
			Add("Carrot Seed", amount);
		}
	}
}
