using System.Collections.Generic;
using Assets.Scripts.Models.FactoryManager;

namespace Assets.Scripts.Models.Items.ShopItems
{
	/// <summary>
	/// A bundle sold in the shop for one price: each item with its amount.
	/// </summary>
	public class ShopItem
	{
		protected ShopItem(string name, int price)
		{
			LocalizationName = name;
			IconSprite = name;
			Description = name + "_description";
			Price = price;
			Items = new Dictionary<ItemBase, int>();
		}

		public Dictionary<ItemBase, int> Items { get; private set; }

		public string IconSprite { get; private set; }

		public string LocalizationName { get; private set; }

		public string Description { get; private set; }

		public int Price { get; private set; }

		protected void Add(string itemName, int amount)
		{
			Items.Add(ItemBaseFactory.GetItem(itemName), amount);
		}
	}
}
