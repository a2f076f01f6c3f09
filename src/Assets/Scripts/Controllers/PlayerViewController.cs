using Assets.Scripts.Models;
using Assets.Scripts.Models.Items;
using Assets.Scripts.UI.Menu;
using UnityEngine;

namespace Assets.Scripts.Controllers
{
	/// <summary>
	/// The player: inventory, energy and HUD; opens the rest dialog while energy is low.
	/// </summary>
	public class PlayerViewController : MonoBehaviour
	{
		public InventoryPanel InventoryPanel;
		public EquipmentPanel EquipmentPanel;
		public MainHud MainHud;

		private UiSleepView _sleepView;

		public GameManager GameManager { get; set; }

		public Inventory Inventory { get; set; }

		public PetsManager PetsManager { get; set; }

		public bool SearchDeadMen { get; set; }

		public float Energy { get; set; }

		/// <summary>
		/// Uses the items at once: food adds its energy.
		/// </summary>
		public void UseItem(ItemHolder holder)
		{
			Energy += holder.Item.Energy * holder.Amount;
		}

		private void Update()
		{
			if (Energy <= 2f && _sleepView == null)
			{
				_sleepView = (UiSleepView)GameManager.DisplayManager.ShowView(Resources.Load<GameObject>("Prefabs/UI/SleepPanel"), null);
				_sleepView.Init(GameManager);
			}
		}
	}
}
