/*
 * Turns a saved or bundled item name into an item. The two food names get their own classes, which
 * carry a price and energy. Every other name becomes a plain item priced from the table with no
 * energy, so it cannot be used. ItemHolderFactory, AmountItem and ShopItem all make their items
 * through here.
 */
using System.Collections.Generic;
using Assets.Scripts.Models.Items;
using Assets.Scripts.Models.Items.Food;

namespace Assets.Scripts.Models.FactoryManager
{
	/// <summary>
	/// Makes an item by its name; the food items have classes of their own.
	/// </summary>
	public static class ItemBaseFactory
	{
		/// <summary>
		/// Keys must match item names exactly, spaces and spelling included, because GetItem looks
		/// them up as given; the two food names are not listed here.
		/// </summary>
		private static readonly Dictionary<string, int> Prices = new Dictionary<string, int>
		{
			{ "MedKit Small", 40 }, { "MedKit Medium", 80 }, { "MedKit Large", 150 },
			{ "Bottled Water", 20 }, { "Fish Canned Food", 30 }, { "Bayonet", 120 }, { "C4", 300 }, { "Pig", 250 },
			{ "Closed Cupboard Recipe", 200 }, { "Dinner Desk Recipe", 200 }, { "Office Desk Recipe", 200 },
			{ "Room Devider Recipe", 200 }, { "ZebraRugRecipe", 150 }, { "Square Rug Recipe", 150 },
			{ "Cyrcle Rug Recipe", 150 }, { "Coffee Rug Recipe", 150 }, { "Sheep Rug Recipe", 150 },
			{ "OldRugRecipe", 150 }, { "Childhood Rug Recipe", 150 }, { "Traditional Rug Recipe", 150 },
			{ "Modern Rug Recipe", 150 }, { "Wilson Recipe", 100 },
			{ "SlotMachine", 1000 }, { "Glass Window Wall", 100 }, { "GlassCeiling", 100 }, { "GlassStairs", 150 },
			{ "Bed", 300 }, { "OfficeDesk", 250 }, { "DinnerDesk", 250 }, { "CoffeeTable", 150 },
			{ "KitchenTable", 200 }, { "Chair", 80 }, { "Sofa", 300 }, { "CupboardClosed", 250 },
			{ "CupboardRoomDivider", 250 }, { "Zebra Rug", 200 }, { "Bear Rug", 200 }, { "Cyrcle Rug", 200 },
			{ "Coffee Rug", 200 }, { "Square Rug", 200 }, { "Sheep Rug", 200 }, { "Old Rug", 200 },
			{ "Childhood Rug", 200 }, { "Traditional Rug", 200 }, { "Modern Rug", 200 }, { "Wilson", 100 },
			{ "Bow", 150 }, { "Arrow", 5 }, { "Colt", 300 }, { "ColtAmmo", 10 }, { "Mp44", 800 }, { "Mp44Ammo", 15 },
			{ "Carbine", 600 }, { "CarbineAmmo", 12 }, { "Grenade", 100 }, { "Wood", 2 }, { "Stone", 2 },
			{ "Wood Plank", 5 }, { "SandResource", 2 }, { "Brick", 8 }, { "Cobblestone", 6 },
			{ "LeatherCap", 60 }, { "LeatherVest", 100 }, { "LeatherPants", 80 }, { "LeatherBoots", 60 },
			{ "Boots", 40 }, { "Cap", 30 }, { "Pants", 50 }, { "Vest", 60 }, { "Mystical crystal", 20 },
			{ "CameraItem", 100 }, { "Seed", 5 }, { "Corn Seed", 5 }, { "Carrot Seed", 5 }, { "Aloe Vera Seed", 8 }
		};

		public static ItemBase GetItem(string name)
		{
			if (name == "CoffeePack")
			{
				return new CoffeePack();
			}
			if (name == "Meat Grilled")
			{
				return new MeatGrilled();
			}
			// A name missing from Prices makes the dictionary indexer throw KeyNotFoundException,
			// so an unknown name in the saved inventory stops GameManager.Awake. Each call returns
			// a new object, which is why Inventory.Add matches stacks by Name.
			return new ItemBase(name, Prices[name]);
		}
	}
}
