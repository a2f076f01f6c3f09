using System;
using Assets.Scripts.Models;
using Assets.Scripts.Models.FactoryManager;
using Assets.Scripts.Models.Items;
using UnityEngine;

namespace Assets.Scripts.Controllers
{
	/// <summary>
	/// The level's game: its managers, the player and the saved progress.
	/// </summary>
	public class GameManager : MonoBehaviour
	{
		public PlayerViewController Player;
		public SoundManager SoundManager;
		public GoogleAnalyticsV3 Analytics;

		public event Action<string> OnChangeCapsAction;

		public IapManager IapManager { get; private set; }

		public DisplayManager DisplayManager { get; private set; }

		/// <summary>
		/// Whether hack tools were found on the device; nothing here detects them.
		/// </summary>
		public bool HasHackTools { get; set; }

		/// <summary>
		/// Makes the managers, initialises the store, joins the player, loads what was saved and
		/// inits the HUD.
		/// </summary>
		private void Awake()
		{
			DisplayManager = new DisplayManager();
			IapManager = new IapManager(this);
			new IapStoreManager(IapManager);

			Player.GameManager = this;
			Player.PetsManager = new PetsManager();
			Player.Inventory = new Inventory();
			foreach (string entry in PlayerPrefs.GetString("Inventory").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string[] parts = entry.Split(':');
				Player.Inventory.Add(ItemHolderFactory.GetItem(parts[0], int.Parse(parts[1])));
			}
			Player.SearchDeadMen = PlayerPrefsManager.IsTrue("SearchDeadMen", 0);
			Player.Energy = PlayerPrefs.GetFloat("Energy", 10f);

			Player.InventoryPanel.Inventory = Player.Inventory;
			Player.InventoryPanel.Refresh();
			Player.MainHud.Init(this);
		}

		/// <summary>
		/// Writes the inventory, SearchDeadMen and Energy; the next level starts with them.
		/// </summary>
		public void SaveProgress(bool isExit, bool isAutoSave)
		{
			string inventory = string.Empty;
			foreach (ItemHolder holder in Player.Inventory.Items)
			{
				inventory += holder.Item.Name + ":" + holder.Amount + ";";
			}
			PlayerPrefs.SetString("Inventory", inventory);
			PlayerPrefs.SetInt("SearchDeadMen", Player.SearchDeadMen ? 1 : 0);
			PlayerPrefs.SetFloat("Energy", Player.Energy);
		}

		/// <summary>
		/// Tells OnChangeCapsAction that a purchase changed the caps.
		/// </summary>
		public void ChangeCaps(string itemId)
		{
			if (OnChangeCapsAction != null)
			{
				OnChangeCapsAction(itemId);
			}
		}
	}
}
