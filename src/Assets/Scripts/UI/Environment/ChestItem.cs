/*
 * Represents one reward shown in a chest's grid: Init stores the item, amount and game manager and
 * draws the icon and the amount, and AddItem later grants that same amount to the player. Granting
 * follows the shop's pattern of inventory first, world drop if full, then refresh, a save unless
 * AnotherPlayerIslands is 1, and an analytics event.
 */
using Assets.Scripts.Controllers;
using Assets.Scripts.Models;
using Assets.Scripts.Models.FactoryManager;
using Assets.Scripts.Models.Items;
using UnityEngine;

namespace Assets.Scripts.UI.Environment
{
	public class ChestItem : MonoBehaviour
	{
		public UISprite IconSprite;
		public UILabel AmountLabel;

		private GameManager _gameManager;
		private ItemBase _item;
		private int _amount;

		public void Init(ItemBase item, int amount, GameManager gameManager)
		{
			_gameManager = gameManager;
			_item = item;
			_amount = amount;
			
			IconSprite.spriteName = item.IconSprite;
			IconSprite.MakePixelPerfect();
			AmountLabel.text = amount.ToString();
		}

		public void AddItem()
		{
		    // Relies on Init having run; a fresh holder is built for the drop because the first
		    // one was rejected.
		    if (!_gameManager.Player.Inventory.Add(ItemHolderFactory.GetItem(_item.Name, _amount)))
            {
			    _gameManager.Player.EquipmentPanel.DropPlace.CreateWorldObject(ItemHolderFactory.GetItem(_item.Name, _amount));
            }
			_gameManager.Player.InventoryPanel.Refresh();
			var isAnotherPlayerIsland = PlayerPrefs.GetInt("AnotherPlayerIslands", 0) == 1;
			if (!isAnotherPlayerIsland)
			{
				_gameManager.Player.GameManager.SaveProgress(false, false);
			}
			_gameManager.Player.GameManager.Analytics.LogEvent("Open Chest", _item.Name, _item.Name, 1);
		}
	}
}
