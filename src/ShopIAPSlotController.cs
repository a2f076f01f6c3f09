/*
 * Shows one real-money product slot, optionally with a first-purchase offer. Init looks up the
 * products through the store controller when it exists, fills the price labels from their
 * localized price strings or leaves them empty, and picks which view to show. BuyClicked then buys
 * either the first-purchase product or the regular one according to _itemIdFirst and _isBuyFirst,
 * which UpdateView can change later. While the offer view is active, a coroutine refreshes its
 * remaining-time label every second.
 */
using System.Collections;
using Assets.Scripts.Controllers;
using Assets.Scripts.Models;
using Assets.Scripts.Models.Items;
using Assets.Scripts.Models.Items.ShopItems;
using Assets.Scripts.UI.Menu;
using UnityEngine;

public class ShopIAPSlotController : MonoBehaviour
{
	public GameObject BuyObject;
	public GameObject FirstBuyObject;
	
	public UILabel NameLabel;
	public UILabel PriceLabel;
	public UILabel PriceLabelFirst;
	public UILabel PriceLabelFirstOld;
	public UILabel FirstBuyTime;
	
	public GameObject BuyButton;
	

	private string _itemId;
	private string _itemIdFirst;
	private UnityEngine.Purchasing.Product _product;
	private UnityEngine.Purchasing.Product _productFirst;
	private GameManager _gameManager;
	private UiIngameShopView _shopView;
	private bool _isBuyFirst;
	private bool _initialized;

	public void Init(GameManager gameManager, UiIngameShopView shopView, string itemId, string rewardString, string firstItemId = null, bool isBuyFirst = false)
	{
		_gameManager = gameManager;
		_shopView = shopView;
		_isBuyFirst = isBuyFirst;

        if (IapStoreManager.StoreController != null)
        {
            _product = IapStoreManager.StoreController.products.WithID(itemId);
        }

		_itemId = itemId;
		_itemIdFirst = firstItemId;

		NameLabel.text = rewardString;
		GetPrice();

		// The offer view shows the regular price as the old price next to the first-purchase
		// price.
		if (firstItemId != null && !isBuyFirst)
		{
			FirstBuyObject.SetActive(true);
			BuyObject.SetActive(false);
			_productFirst = IapStoreManager.StoreController != null ? IapStoreManager.StoreController.products.WithID(firstItemId) : null;
			PriceLabelFirstOld.text = _product != null ? _product.metadata.localizedPriceString : string.Empty;
			PriceLabelFirst.text = _productFirst != null ? _productFirst.metadata.localizedPriceString : string.Empty;
		}
		UIEventListener.Get(BuyButton).onClick += BuyClicked;
		_initialized = true;
		// Coroutines cannot start on an inactive object, so the timer starts only if the slot is
		// active now.
		if (gameObject.activeSelf)
		{
	  		StartCoroutine(UpdateTime());
		}
	}

	private IEnumerator UpdateTime()
	{
		while (true)
		{
			if (_initialized && FirstBuyObject != null && FirstBuyObject.activeSelf)
			{
				FirstBuyTime.text = _gameManager.IapManager.GetStockTime();
			}
			yield return new WaitForSeconds(1f);
		}	
	}

	public void UpdateView(bool showFirst)
	{
		if (FirstBuyObject != null)
		{
			FirstBuyObject.SetActive(showFirst);
		}
		if (BuyObject != null)
		{
			BuyObject.SetActive(!showFirst);
		}
		// Keeps BuyClicked in step with the view: showing the offer makes it buy _itemIdFirst, and
		// hiding it makes it buy _itemId.
		_isBuyFirst = !showFirst;
	}

	private void GetPrice()
	{
		PriceLabel.text = _product != null ? _product.metadata.localizedPriceString : string.Empty;
	}

	public void BuyClicked(GameObject go)
	{
		if (_itemIdFirst == null || _isBuyFirst)
		{
			_gameManager.IapManager.BuyProductId(_itemId, null);
		}
		else
		{
			_gameManager.IapManager.BuyProductId(_itemIdFirst, null);
		}
		_gameManager.SoundManager.PlaySound("click2", _shopView.MainAudio);
	}

	private void OnDestroy()
	{
		StopAllCoroutines();
	}
}
