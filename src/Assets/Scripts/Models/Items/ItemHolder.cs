namespace Assets.Scripts.Models.Items
{
	/// <summary>
	/// An amount of one item: a stack in the inventory or in the world.
	/// </summary>
	public class ItemHolder
	{
		public ItemHolder(ItemBase item, int amount)
		{
			Item = item;
			Amount = amount;
		}

		public ItemBase Item { get; private set; }

		public int Amount { get; set; }
	}
}
