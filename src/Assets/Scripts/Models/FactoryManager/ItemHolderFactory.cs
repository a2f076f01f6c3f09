/*
 * Wraps the named item from ItemBaseFactory in a stack of the given amount.
 */
using Assets.Scripts.Models.Items;

namespace Assets.Scripts.Models.FactoryManager
{
	public static class ItemHolderFactory
	{
		public static ItemHolder GetItem(string name, int amount)
		{
			return new ItemHolder(ItemBaseFactory.GetItem(name), amount);
		}
	}
}
