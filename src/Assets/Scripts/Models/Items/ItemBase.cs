namespace Assets.Scripts.Models.Items
{
	/// <summary>
	/// An item kind: its name (also its localization key and icon), shop price, and the energy it
	/// gives when used; only items that give energy can be used.
	/// </summary>
	public class ItemBase
	{
		public ItemBase(string name, int shopPrice, float energy = 0f)
		{
			Name = name;
			ShopPrice = shopPrice;
			Energy = energy;
		}

		public string Name { get; private set; }

		public int ShopPrice { get; private set; }

		public float Energy { get; private set; }

		public string LocalizedName
		{
			get { return Name; }
		}

		public string Description
		{
			get { return Name + "_description"; }
		}

		public string IconSprite
		{
			get { return Name; }
		}

		public bool Usable
		{
			get { return Energy > 0f; }
		}
	}
}
