/*
 * Sells amount aloe vera seeds at 7 each; for example, 3 cost 21.
 */
namespace Assets.Scripts.Models.Items.ShopItems.Seeds
{
	public class SeedAloeVeraPackage : ShopItem
	{
		public SeedAloeVeraPackage(int amount) : base("Aloe Vera Seed Package", amount * 7)
		{
			Add("Aloe Vera Seed", amount);
		}
	}
}
