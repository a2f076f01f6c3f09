/*
 * Bundle priced 600: 100 Wood Plank, 50 Brick, 4 Glass Window Wall.
 */
namespace Assets.Scripts.Models.Items.ShopItems
{
	public class BaseHousePackage : ShopItem
	{
		public BaseHousePackage() : base("Base House Package", 600)
		{
			Add("Wood Plank", 100);
			Add("Brick", 50);
			Add("Glass Window Wall", 4);
		}
	}
}
