using Assets.Scripts.Models.FactoryManager;

namespace Assets.Scripts.Models.Items
{
	/// <summary>
	/// An item by name with an amount, as a reward row.
	/// </summary>
	public class AmountItem
	{
		public AmountItem(string name, int amount)
		{
			Item = ItemBaseFactory.GetItem(name);
			Amount = amount;
		}

		public ItemBase Item { get; private set; }

		public int Amount { get; private set; }
	}
}
