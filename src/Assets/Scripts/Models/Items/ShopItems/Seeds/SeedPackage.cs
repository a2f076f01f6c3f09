/*
 * Sells amount plain seeds at 4 each; for example, 2 cost 8.
 */
namespace Assets.Scripts.Models.Items.ShopItems.Seeds
{
	public class SeedPackage : ShopItem
	{
		public SeedPackage(int amount) : base("Seed Package", amount * 4)
		{
			Add("Seed", amount);
		}
	}
}
