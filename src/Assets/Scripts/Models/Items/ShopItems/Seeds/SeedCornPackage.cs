/*
 * Sells amount corn seeds at 4 each; for example, 10 cost 40.
 */
namespace Assets.Scripts.Models.Items.ShopItems.Seeds
{
	public class SeedCornPackage : ShopItem
	{
		public SeedCornPackage(int amount) : base("Corn Seed Package", amount * 4)
		{
			Add("Corn Seed", amount);
		}
	}
}
