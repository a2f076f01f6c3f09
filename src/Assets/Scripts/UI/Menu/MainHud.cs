using Assets.Scripts.Controllers;
using Assets.Scripts.UI.Pets;
using UnityEngine;

namespace Assets.Scripts.UI.Menu
{
	/// <summary>
	/// The in-game HUD: info log, last added item and the pets button.
	/// </summary>
	public class MainHud : MonoBehaviour
	{
		public InfoLog InfoLog;
		public UILabel AddedItemLabel;
		public PetsButton PetsButton;

		public void Init(GameManager gameManager)
		{
			PetsButton.Init(gameManager);
		}

		public void ShowAddToInventoryItem(string icon, int amount)
		{
			AddedItemLabel.text = "+" + amount + " " + icon;
		}

		public void ShowAddedToDiaryLabel()
		{
			InfoLog.ShowText("Added to diary", -1f, InfoLogTextColor.Green);
		}
	}
}
