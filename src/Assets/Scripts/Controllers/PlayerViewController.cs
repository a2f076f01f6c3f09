using Assets.Scripts.Models;
using Assets.Scripts.Models.Items;
using Assets.Scripts.UI.Menu;
using UnityEngine;

namespace Assets.Scripts.Controllers
{
	/// <summary>
	/// The player: inventory, energy and HUD; opens the rest dialog each time energy falls low.
	/// </summary>
	public class PlayerViewController : MonoBehaviour
	{
		public InventoryPanel InventoryPanel;
		public EquipmentPanel EquipmentPanel;
		public MainHud MainHud;

		private bool _isLowEnergy;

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
			if (Energy <= 2f && !_isLowEnergy)
			{
				UiSleepView sleepView = (UiSleepView)GameManager.DisplayManager.ShowView(Resources.Load<GameObject>("Prefabs/UI/SleepPanel"), null);
				sleepView.Init(GameManager);
			}
			_isLowEnergy = Energy <= 2f;
		}
	}
}
