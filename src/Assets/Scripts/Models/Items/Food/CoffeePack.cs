/*
 * Food item priced 50 that gives 5 energy a unit.
 */
namespace Assets.Scripts.Models.Items.Food
{
	public class CoffeePack : ItemBase
	{
		public CoffeePack() : base("CoffeePack", 50, 5f)
		{
		}
	}
}
