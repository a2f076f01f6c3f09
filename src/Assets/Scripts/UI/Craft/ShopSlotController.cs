/*
 * Drives one slot of the in-game shop: it fills the slot's icon, name, description, price and
 * optional amount from either a single ItemBase or a ShopItem bundle, then sells it for caps read
 * and written through PlayerCaps. Init picks the mode from whether shopItem is null, and
 * BuyClicked later branches on that same field, so the display and the purchase come from the same
 * source. A successful purchase puts the goods into the player's inventory or drops them in the
 * world, refreshes panels, saves progress unless the AnotherPlayerIslands preference is 1, logs
 * analytics and plays a short fly-out animation. A failed purchase switches the shop to its
 * DollarsCategory.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Controllers;
using Assets.Scripts.Models;
using Assets.Scripts.Models.FactoryManager;
using Assets.Scripts.Models.Items;
using Assets.Scripts.Models.Items.ShopItems;
using Assets.Scripts.UI.Menu;
using UnityEngine;

namespace Assets.Scripts.UI.Craft
{
	public class ShopSlotController : MonoBehaviour
	{
		public GameObject ItemObject;
		public UISprite IconSprite;
		public UILabel NameLabel;
		public UILabel DescriptionLabel;
		public UILabel AmountLabel;

		public GameObject BuyObject;
		public UILabel PriceLabel;
		public GameObject BuyButton;
		public GameObject BuyAndUseButton;

		/// <summary>
		/// Set by Init; a null _shopItem selects single-item mode in every later method.
		/// </summary>
		private ItemBase _item;
		private PlayerViewController _playerVC;
		private UiIngameShopView _shopView;
		private ShopItem _shopItem;

		/// <summary>
		/// Must run before any click, since both handlers read the fields stored here; it also
		/// subscribes the two buttons.
		/// </summary>
		public void Init(ItemBase item, PlayerViewController playerVC, UiIngameShopView shopView, ShopItem shopItem = null)
		{
			_playerVC = playerVC;
			_item = item;
			_shopView = shopView;
			_shopItem = shopItem;

			if (_shopItem == null)
			{
				InitByItem();
			}
			else
			{
				InitByShopItem();
			}

			UIEventListener.Get(BuyButton).onClick += BuyClicked;
			UIEventListener.Get(BuyAndUseButton).onClick += BuyAndUseClicked;
		}

		private void InitByItem()
		{
			if (AmountLabel != null)
			{
				AmountLabel.enabled = false;
			}
			IconSprite.spriteName = _item.IconSprite;
			IconSprite.MakePixelPerfect();
			NameLabel.text = Localization.Get(_item.LocalizedName);
			DescriptionLabel.text = Localization.Get(_item.Description);
			PriceLabel.text = _item.ShopPrice.ToString();
			// Buy-and-use is offered only for items marked Usable.
			BuyAndUseButton.SetActive(_item.Usable);
		}

		private void InitByShopItem()
		{
			if (AmountLabel != null)
			{
				AmountLabel.enabled = true;
				// Starts at 1, so a bundle with no entries still shows 1; otherwise the label
				// shows the amount of the last entry enumerated, e.g. a single entry with amount
				// 10 shows 10.
				int amount = 1;
				foreach (KeyValuePair<ItemBase, int> item in _shopItem.Items)
				{
					amount = item.Value;
				}
				AmountLabel.text = amount.ToString();
			}
			IconSprite.spriteName = _shopItem.IconSprite;
			IconSprite.MakePixelPerfect();
			NameLabel.text = Localization.Get(_shopItem.LocalizationName);
			DescriptionLabel.text = Localization.Get(_shopItem.Description);
			PriceLabel.text = _shopItem.Price.ToString();
			// With this button inactive for bundles, BuyAndUseClicked, which is priced from _item,
			// only runs in single-item mode.
			BuyAndUseButton.SetActive(false);
		}

		private void BuyItem()
		{
			// PayPrice has already deducted the caps when it returns true, so everything below
			// runs after payment.
			if (PayPrice())
			{
                // Add returning false means the item did not fit, so a second, fresh holder from
                // the factory is spawned in the world through the drop place.
                if (!_playerVC.Inventory.Add(ItemHolderFactory.GetItem(_item.Name, 1)))
                {
                    _playerVC.EquipmentPanel.DropPlace.CreateWorldObject(ItemHolderFactory.GetItem(_item.Name, 1));
                }
                _playerVC.InventoryPanel.Refresh();

				// Progress is saved only when this preference is not 1; the caps and inventory
				// changes above happen either way.
				var isAnotherPlayerIsland = PlayerPrefs.GetInt("AnotherPlayerIslands", 0) == 1;
				if (!isAnotherPlayerIsland)
				{
					_playerVC.GameManager.SaveProgress(false, false);
				}
				_shopView.RefreshBalance();
				_playerVC.GameManager.Analytics.LogEvent("Buy", _item.Name, _item.Name, 1);
				StartCoroutine(AnimateBuyItem());
			}
			else
			{
				// Too few caps: nothing is charged and the shop jumps to the DollarsCategory.
				_shopView.SelectCategory("DollarsCategory");
			}
		}

		private void BuyShopItem()
		{
			if (PayPriceShopItem())
			{
				// Each bundle entry is granted with its own amount, and each entry falls back to
				// the world drop on its own.
				foreach (KeyValuePair<ItemBase, int> item in _shopItem.Items)
				{
                    if (!_playerVC.Inventory.Add(ItemHolderFactory.GetItem(item.Key.Name, item.Value)))
                    {
					    _playerVC.EquipmentPanel.DropPlace.CreateWorldObject(ItemHolderFactory.GetItem(item.Key.Name, item.Value));
                    }
				}
				_playerVC.InventoryPanel.Refresh();

				var isAnotherPlayerIsland = PlayerPrefs.GetInt("AnotherPlayerIslands", 0) == 1;
				if (!isAnotherPlayerIsland)
				{
					_playerVC.GameManager.SaveProgress(false, false);
				}
				_shopView.RefreshBalance();
				_playerVC.GameManager.Analytics.LogEvent("Buy", _shopItem.LocalizationName, _shopItem.LocalizationName, 1);
				StartCoroutine(AnimateBuyItem());
			}
			else
			{
				_shopView.SelectCategory("DollarsCategory");
			}
		}

		/// <summary>
		/// The clone shares ItemObject's parent, so it appears on top of the slot and the
		/// original's localPosition is a valid target in the clone's space; it pops to 1.3 scale
		/// over 0.25 s, settles to 1.1 over the next 0.3 s, slides 600 local units down over 0.5 s
		/// and is destroyed after about 1.05 s in all.
		/// </summary>
		private IEnumerator AnimateBuyItem()
		{
			GameObject cloneItem = UnityEngine.Object.Instantiate(ItemObject);
			cloneItem.transform.position = ItemObject.transform.position;
			cloneItem.transform.parent = ItemObject.transform.parent;
			// Scale is reset after parenting so both tweens start from 1.
			cloneItem.transform.localScale = Vector3.one;
			TweenScale.Begin(cloneItem, 0.25f, new Vector3(1.3f, 1.3f, 1.3f));
			yield return new WaitForSeconds(0.25f);
			TweenScale.Begin(cloneItem, 0.25f, new Vector3(1.1f, 1.1f, 1.1f));
			yield return new WaitForSeconds(0.3f);
			TweenPosition.Begin(cloneItem, 0.5f, new Vector3(ItemObject.transform.localPosition.x, ItemObject.transform.localPosition.y - 600, ItemObject.transform.localPosition.z));
			yield return new WaitForSeconds(0.5f);
			Destroy(cloneItem);
		}

		public void BuyClicked(GameObject go)
		{
			if (_shopItem == null)
			{
				BuyItem();
			}
			else
			{
				BuyShopItem();
			}

			// The click sound plays whether or not the purchase succeeded.
			_playerVC.GameManager.SoundManager.PlaySound("click2", _shopView.MainAudio);
		}

		public void BuyAndUseClicked(GameObject go)
		{
			// Charges _item.ShopPrice and uses the item at once instead of adding it to the
			// inventory.
			if (PayPrice())
			{
				_playerVC.UseItem(ItemHolderFactory.GetItem(_item.Name,1));
				var isAnotherPlayerIsland = PlayerPrefs.GetInt("AnotherPlayerIslands", 0) == 1;
				if (!isAnotherPlayerIsland)
				{
					_playerVC.GameManager.SaveProgress(false, false);
				}
				_shopView.RefreshBalance();
				_playerVC.GameManager.Analytics.LogEvent("Buy and use", _item.Name, _item.Name, 1);
				StartCoroutine(AnimateBuyItem());
			}
			else
			{
				_shopView.SelectCategory("DollarsCategory");
			}
			_playerVC.GameManager.SoundManager.PlaySound("click2", _shopView.MainAudio);
		}

		private bool PayPrice()
		{
			var capsOnBank = PlayerCaps.GetCaps();

			// Equality is enough: with 100 caps and a price of 100 the balance becomes 0 and the
			// purchase succeeds; with 99 caps nothing is written.
			if (_item.ShopPrice <= capsOnBank)
			{
				capsOnBank = capsOnBank - _item.ShopPrice;
				PlayerCaps.WriteCaps(capsOnBank);
				return true;
			}

			return false;
		}

		private bool PayPriceShopItem()
		{
			// Same rule as PayPrice but with the bundle's Price, e.g. 300 caps and a price of 250
			// leave 50.
			var capsOnBank = PlayerCaps.GetCaps();

			if (_shopItem.Price <= capsOnBank)
			{
				capsOnBank = capsOnBank - _shopItem.Price;
				PlayerCaps.WriteCaps(capsOnBank);
				return true;
			}

			return false;
		}
	}
}
