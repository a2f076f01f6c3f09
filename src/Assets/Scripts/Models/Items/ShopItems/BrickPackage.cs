/*
 * Sells amount bricks at 7 each; for example, 10 cost 70.
 */
namespace Assets.Scripts.Models.Items.ShopItems
{
	public class BrickPackage : ShopItem
	{
		public BrickPackage(int amount) : base("Brick Package", amount * 7)
		{
			Add("Brick", amount);
		}
	}
}
