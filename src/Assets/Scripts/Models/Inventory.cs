using System;
using System.Collections.Generic;
using Assets.Scripts.Models.Items;

namespace Assets.Scripts.Models
{
	/// <summary>
	/// The player's items: one stack a name, in at most 20 slots.
	/// </summary>
	public class Inventory
	{
		private const int SlotCount = 20;

		public Inventory()
		{
			Items = new List<ItemHolder>();
		}

		public List<ItemHolder> Items { get; private set; }

		/// <summary>
		/// Adds to the stack of the same name, else to a free slot; false when none is free.
		/// </summary>
		public bool Add(ItemHolder holder)
		{
			ItemHolder stack = Items.Find(i => i.Item.Name == holder.Item.Name);
			if (stack != null)
			{
				stack.Amount += holder.Amount;
				return true;
			}
			if (Items.Count >= SlotCount)
			{
				return false;
			}
			Items.Add(holder);
			return true;
		}

		public int GetAmountResource(Type type)
		{
			int amount = 0;
			foreach (ItemHolder holder in Items)
			{
				if (type.IsInstanceOfType(holder.Item))
				{
					amount += holder.Amount;
				}
			}
			return amount;
		}

		/// <summary>
		/// Takes the amount from the stacks of that type in turn; emptied stacks are removed.
		/// </summary>
		public void UseResource(Type type, int amount)
		{
			foreach (ItemHolder holder in Items.ToArray())
			{
				if (amount > 0 && type.IsInstanceOfType(holder.Item))
				{
					int used = Math.Min(amount, holder.Amount);
					holder.Amount -= used;
					amount -= used;
					if (holder.Amount == 0)
					{
						Items.Remove(holder);
					}
				}
			}
		}
	}
}
