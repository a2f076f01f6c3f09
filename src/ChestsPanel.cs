/*
 * Sells a random chest for a fixed 500 caps, and the same button switches the panel between an
 * open state and a get state. Paying picks one of the loot lists in _items, creates a ChestItem
 * for each entry in the grid and grants each one at once through ChestItem.AddItem. Pressing the
 * button again destroys the shown entries and returns to the open state; too few caps opens the
 * in-game shop instead.
 */
using System.Collections.Generic;
using Assets.Scripts.Models;
using Assets.Scripts.Models.Items;
using Assets.Scripts.UI.Environment;
using Assets.Scripts.UI.Menu;
using UnityEngine;
using Assets.Scripts;

public class ChestsPanel : Assets.Scripts.UI.UIView
{
	private const int _chestPrice = 500;
	
	public GameObject OpenChestButton;
	public GameObject CancelButton;
	public UILabel PriceLabel;
	public UIGrid ItemsGrid;
	public GameObject ItemPrefab;

	public GameObject OpenObject;
	public GameObject GetObject;

	/// <summary>
	/// Decides both which child object is visible and what the open button does on its next click.
	/// </summary>
	private bool _isOpened;
	/// <summary>
	/// Keys run from 0 through 13 with no gaps, which Award relies on when it picks a key from 0 to
	/// Count - 1.
	/// </summary>
	private Dictionary<int, List<AmountItem>> _items = new Dictionary<int, List<AmountItem>>();
	private List<GameObject> _currentItems = new List<GameObject>();

	public override void Init(Assets.Scripts.Controllers.GameManager gameManager)
	{
		base.Init(gameManager);
		_isOpened = false;
		OpenObject.SetActive(!_isOpened);
		GetObject.SetActive(_isOpened);
		PriceLabel.text = _chestPrice.ToString();
		// The indexer overwrites rather than adds, so calling Init again rebuilds the same table
		// without a duplicate-key error.
		_items[0] = new List<AmountItem>() 
		{
			new AmountItem("Bow", 1),
			new AmountItem("Arrow", 10)
		};
		_items[1] = new List<AmountItem>() 
		{
			new AmountItem("Colt", 1),
			new AmountItem("ColtAmmo", 10)
		};
		_items[13] = new List<AmountItem>() 
		{
			new AmountItem("Mp44", 1),
			new AmountItem("Mp44Ammo", 20)
		};
		_items[2] = new List<AmountItem>() 
		{
			new AmountItem("Wood", 100), 
			new AmountItem("Stone", 50)
		};
		_items[3] = new List<AmountItem>() 
		{
			new AmountItem("Bear Rug", 1), 
			new AmountItem("Wood Plank", 100)
		};
		_items[4] = new List<AmountItem>() 
		{
			new AmountItem("CoffeePack", 5),
			new AmountItem("MedKit Large", 3)
		};
		_items[5] = new List<AmountItem>() 
		{
			new AmountItem("Carbine", 1),
			new AmountItem("CarbineAmmo", 10)
		};
		_items[6] = new List<AmountItem>() 
		{
			new AmountItem("Bottled Water", 6), 
			new AmountItem("Meat Grilled", 10)
		};
		_items[7] = new List<AmountItem>() 
		{
			new AmountItem("SandResource", 50)
		};
		_items[8] = new List<AmountItem>() 
		{
			new AmountItem("Brick", 50),
			new AmountItem("Glass Window Wall", 5)
		};
		_items[9] = new List<AmountItem>() 
		{
			new AmountItem("LeatherCap", 1), 
			new AmountItem("LeatherVest", 1),
			new AmountItem("LeatherPants", 1),
			new AmountItem("LeatherBoots", 1)
		};
		_items[10] = new List<AmountItem>() 
		{
			new AmountItem("Boots", 1), 
			new AmountItem("Cap", 1),
			new AmountItem("Pants", 1),
			new AmountItem("Vest", 1)
		};
		_items[11] = new List<AmountItem>() 
		{
			new AmountItem("Mystical crystal", 50)
		};
		_items[12] = new List<AmountItem>() 
		{
			new AmountItem("Grenade", 10)
		};

		UIEventListener.Get(CancelButton).onClick += OnCancelButtonClick;
		UIEventListener.Get(OpenChestButton).onClick += OnOpenChestButtonClick;
	}

	private void OnOpenChestButtonClick(GameObject go)
	{
		if (_isOpened)
		{
			// The rewards were already granted in Award, so this only clears the visuals.
			foreach (GameObject item in _currentItems)
			{
				Destroy(item);
			}
			_currentItems.Clear();

			_isOpened = false;
			OpenObject.SetActive(!_isOpened);
			GetObject.SetActive(_isOpened);
		}
		else
		{
			if (PayPrice())
			{
				Award();
			}
			else
			{
				GameObject panel = Resources.Load<GameObject>("Prefabs/UI/IngameShopPanel");
                NGUITools.AddChild(UIRoot.list[0].gameObject, panel).GetComponent<Assets.Scripts.UI.Menu.UiIngameShopView>().Init(GameManager);
			}
		}
	}

	private void Award()
	{
		_isOpened = true;
		OpenObject.SetActive(!_isOpened);
		GetObject.SetActive(_isOpened);

		// Random.Range with ints excludes the upper bound: with 14 lists it returns 0 to 13, each
		// an existing key, e.g. 7 yields 50 SandResource.
		List<AmountItem> items = _items[Random.Range(0, _items.Count)];
		foreach (AmountItem amountItem in items)
		{
			ChestItem item = NGUITools.AddChild(ItemsGrid.gameObject, ItemPrefab).GetComponent<ChestItem>();
			item.Init(amountItem.Item, amountItem.Amount, GameManager);
			// Each entry is granted as its visual is created, so there is no separate collect
			// step.
			item.AddItem();
			_currentItems.Add(item.gameObject);
		}
		ItemsGrid.Reposition();
		
		GameManager.SoundManager.PlaySound("open_chest", null);
	}

	private void OnCancelButtonClick(GameObject go)
	{
		Hide();
	}
	
	private bool PayPrice()
	{
		int capsOnBank = PlayerCaps.GetCaps();
		// e.g. 700 caps leave 200 after payment; 499 caps fail and nothing is written.
		if (_chestPrice <= capsOnBank)
		{
			capsOnBank = capsOnBank - _chestPrice;
			PlayerCaps.WriteCaps(capsOnBank);
			return true;
		}
		return false;
	}
}
