/*
 * Food item priced 30 that gives 3 energy a unit.
 */
namespace Assets.Scripts.Models.Items.Food
{
	public class MeatGrilled : ItemBase
	{
		public MeatGrilled() : base("Meat Grilled", 30, 3f)
		{
		}
	}
}
