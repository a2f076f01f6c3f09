/*
 * Builds and drives the in-game shop window. Init fills four grids (main goods, recipes, things
 * and real-money dollar packs) with slot objects, wires the close, category and ad buttons, and
 * picks a starting category. Item slots come from ItemBaseFactory ids or from package objects, and
 * every slot's drag component points at the one shared ScrollView. SelectCategory shows one grid
 * and tints its tab. The balance label follows PlayerCaps through the ad reward callback, the game
 * manager's caps-change event and RefreshBalance. Init must run before the other members, because
 * it sets _gameManager and subscribes the handlers that OnDestroy later removes.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Controllers;
using Assets.Scripts.Models;
using Assets.Scripts.Models.FactoryManager;
using Assets.Scripts.Models.Items;
using Assets.Scripts.Models.Items.ShopItems;
using Assets.Scripts.Models.Items.ShopItems.Seeds;
using Assets.Scripts.UI.Craft;
using Assets.Scripts.UI.MainMenuControllers;
using UnityEngine;

namespace Assets.Scripts.UI.Menu
{
	public class UiIngameShopView : UIView
	{
		private const int MoneyToWatch = 30;
		private const int MoneyToTryWatch = 5;

		public GameObject CloseWindowButton;
		public GameObject ShopSlotPrefab;
		public UIScrollView ScrollView;
		public UIGrid DollarsGrid;
		public UIGrid MainGrid;
		public UIGrid RecipesGrid;
		public UIGrid ThingsGrid;
		public UILabel CurrentBalance;
		public GameObject DollarsCategoryButton;
		public GameObject MainCategoryButton;
		public GameObject RecipeCategoryButton;
		public GameObject ThingCategoryButton;
		public UISprite DollarsCategoryBackground;
		public UISprite MainCategoryBackground;
		public UISprite RecipeCategoryBackground;
		public UISprite ThingCategoryBackground;
		public Color CategoryActiveColor;
		public Color CategoryInactiveColor;
		public AdsController AdsButton;

		public ShopIAPSlotController DollarsItem500;
		public ShopIAPSlotController DollarsItem1500;
		public ShopIAPSlotController DollarsItem3000;
		public ShopIAPSlotController DollarsItem7000;
		public ShopIAPSlotController DollarsItem12000;
		public ShopIAPSlotController DollarsItem18000;
		public ShopIAPSlotController DollarsItem100000;

		public GameObject SaleObject;

		public static string MainMenuPrefabPath = "Prefabs/UI/MainMenu/MainMenuPanel";
		public static string OptionsPanelPrefabPath = "Prefabs/UI/MainMenu/OptionsPanel";
		public static string LoadingScreenPrefabPath = "Prefabs/UI/MainMenu/LoadingScreen";
		public static string EarnMoneyPanelPrefabPath = "Prefabs/UI/MainMenu/EarnMoneyPanel";
		public static string AboutPanelPrefabPath = "Prefabs/UI/MainMenu/AboutPanel";
		public static string WarningDialogPanelPrefabPath = "Prefabs/UI/MainMenu/WarningDialogPanel";
		public static string ConfirmDialogPanelPrefabPath = "Prefabs/UI/MainMenu/ConfirmDialogPanel";
		public static string SettingsScrollBarPrefabPath = "Prefabs/UI/MainMenu/SettingsScrollBar";
		public AudioSource MainAudio;

		/// <summary>
		/// Read by Init and by every SelectCategory call, so it must be set before Init for the
		/// first branch there to apply. When true, SelectCategory hides the main, recipe and thing
		/// tab buttons after switching, which leaves only the dollars tab.
		/// </summary>
		public bool OnlyPurchase
		{
			get;
			set;
		}

		/// <summary>
		/// These lists are filled once by Init, and each entry becomes one slot in the matching
		/// grid, in list order.
		/// </summary>
		private readonly List<ItemBase> _mainItems = new List<ItemBase>();
		private readonly List<ItemBase> _recipeItems = new List<ItemBase>();
		private readonly List<ItemBase> _thingItems = new List<ItemBase>();
		private bool _disablePause;
		private bool _earnPressed;
		private float _startTime;
		private string _zoneID = string.Empty;
		private float _timeout = 15f;
		private float _yieldTime = 1f;
		private GameManager _gameManager;

		public override void Init(GameManager gameManager)
		{
			base.Init(gameManager);
			_gameManager = gameManager;

			// subscribe
			UIEventListener.Get(CloseWindowButton).onClick += CloseWindow;

			UIEventListener.Get(DollarsCategoryButton).onClick += SelectCategory;
			UIEventListener.Get(MainCategoryButton).onClick += SelectCategory;
			UIEventListener.Get(RecipeCategoryButton).onClick += SelectCategory;
			UIEventListener.Get(ThingCategoryButton).onClick += SelectCategory;

			// The ad button gets OnAdsFinished as its completion callback, which adds
			// AdsButton.Reward to the stored caps.
			AdsButton.Init(_gameManager, OnAdsFinished);

			// create view
			_mainItems.Add(ItemBaseFactory.GetItem("CoffeePack"));
			_mainItems.Add(ItemBaseFactory.GetItem("MedKit Small"));
			_mainItems.Add(ItemBaseFactory.GetItem("MedKit Medium"));
			_mainItems.Add(ItemBaseFactory.GetItem("MedKit Large"));
			_mainItems.Add(ItemBaseFactory.GetItem("Bottled Water"));
			_mainItems.Add(ItemBaseFactory.GetItem("Fish Canned Food"));
			_mainItems.Add(ItemBaseFactory.GetItem("Bayonet"));
			_mainItems.Add(ItemBaseFactory.GetItem("C4"));
			_mainItems.Add(ItemBaseFactory.GetItem("Pig"));

			// recipes
			_recipeItems.Add(ItemBaseFactory.GetItem("Closed Cupboard Recipe"));
			_recipeItems.Add(ItemBaseFactory.GetItem("Dinner Desk Recipe"));
			_recipeItems.Add(ItemBaseFactory.GetItem("Office Desk Recipe"));
			_recipeItems.Add(ItemBaseFactory.GetItem("Room Devider Recipe"));
			_recipeItems.Add(ItemBaseFactory.GetItem("ZebraRugRecipe"));
			_recipeItems.Add(ItemBaseFactory.GetItem("Square Rug Recipe"));
			_recipeItems.Add(ItemBaseFactory.GetItem("Cyrcle Rug Recipe"));
			_recipeItems.Add(ItemBaseFactory.GetItem("Coffee Rug Recipe"));
			_recipeItems.Add(ItemBaseFactory.GetItem("Sheep Rug Recipe"));
			_recipeItems.Add(ItemBaseFactory.GetItem("OldRugRecipe"));
			_recipeItems.Add(ItemBaseFactory.GetItem("Childhood Rug Recipe"));
			_recipeItems.Add(ItemBaseFactory.GetItem("Traditional Rug Recipe"));
			_recipeItems.Add(ItemBaseFactory.GetItem("Modern Rug Recipe"));
			_recipeItems.Add(ItemBaseFactory.GetItem("Wilson Recipe"));

			// things !
			_thingItems.Add(ItemBaseFactory.GetItem("SlotMachine"));
			_thingItems.Add(ItemBaseFactory.GetItem("Glass Window Wall"));
			_thingItems.Add(ItemBaseFactory.GetItem("GlassCeiling"));
			_thingItems.Add(ItemBaseFactory.GetItem("GlassStairs"));
			_thingItems.Add(ItemBaseFactory.GetItem("Bed"));
			_thingItems.Add(ItemBaseFactory.GetItem("OfficeDesk"));
			_thingItems.Add(ItemBaseFactory.GetItem("DinnerDesk"));
			_thingItems.Add(ItemBaseFactory.GetItem("CoffeeTable"));
			_thingItems.Add(ItemBaseFactory.GetItem("KitchenTable"));
			_thingItems.Add(ItemBaseFactory.GetItem("Chair"));
			_thingItems.Add(ItemBaseFactory.GetItem("Sofa"));
			_thingItems.Add(ItemBaseFactory.GetItem("CupboardClosed"));
			_thingItems.Add(ItemBaseFactory.GetItem("CupboardRoomDivider"));
			_thingItems.Add(ItemBaseFactory.GetItem("Zebra Rug"));
			_thingItems.Add(ItemBaseFactory.GetItem("Bear Rug"));
			_thingItems.Add(ItemBaseFactory.GetItem("Cyrcle Rug"));
			_thingItems.Add(ItemBaseFactory.GetItem("Coffee Rug"));
			_thingItems.Add(ItemBaseFactory.GetItem("Square Rug"));
			_thingItems.Add(ItemBaseFactory.GetItem("Sheep Rug"));
			_thingItems.Add(ItemBaseFactory.GetItem("Old Rug"));
			_thingItems.Add(ItemBaseFactory.GetItem("Childhood Rug"));
			_thingItems.Add(ItemBaseFactory.GetItem("Traditional Rug"));
			_thingItems.Add(ItemBaseFactory.GetItem("Modern Rug"));
			_thingItems.Add(ItemBaseFactory.GetItem("Wilson"));

			// Each main item gets a slot parented to MainGrid, and a null last argument marks it
			// as an item slot. Setting the drag component's scrollView lets a drag that starts on
			// a slot scroll the shared view.
			foreach (ItemBase item in _mainItems)
			{
				GameObject newGo = NGUITools.AddChild(MainGrid.gameObject, ShopSlotPrefab);
				newGo.GetComponent<ShopSlotController>().Init(item, gameManager.Player, this, null);
				newGo.GetComponent<UIDragScrollView>().scrollView = ScrollView;
			}

			// The package slots pass a null item and a package object instead, so they come after
			// the factory items in MainGrid. Seven of the eight packages are built with 10 as
			// their constructor argument.
			GameObject go = NGUITools.AddChild(MainGrid.gameObject, ShopSlotPrefab);
			go.GetComponent<ShopSlotController>().Init(null, gameManager.Player, this, new WoodPlankPackage(10));
			go.GetComponent<UIDragScrollView>().scrollView = ScrollView;

			go = NGUITools.AddChild(MainGrid.gameObject, ShopSlotPrefab);
			go.GetComponent<ShopSlotController>().Init(null, gameManager.Player, this, new BaseHousePackage());
			go.GetComponent<UIDragScrollView>().scrollView = ScrollView;

			go = NGUITools.AddChild(MainGrid.gameObject, ShopSlotPrefab);
			go.GetComponent<ShopSlotController>().Init(null, gameManager.Player, this, new CobblestonePackage(10));
			go.GetComponent<UIDragScrollView>().scrollView = ScrollView;

			go = NGUITools.AddChild(MainGrid.gameObject, ShopSlotPrefab);
			go.GetComponent<ShopSlotController>().Init(null, gameManager.Player, this, new BrickPackage(10));
			go.GetComponent<UIDragScrollView>().scrollView = ScrollView;

			go = NGUITools.AddChild(MainGrid.gameObject, ShopSlotPrefab);
			go.GetComponent<ShopSlotController>().Init(null, gameManager.Player, this, new SeedPackage(10));
			go.GetComponent<UIDragScrollView>().scrollView = ScrollView;

			go = NGUITools.AddChild(MainGrid.gameObject, ShopSlotPrefab);
			go.GetComponent<ShopSlotController>().Init(null, gameManager.Player, this, new SeedCornPackage(10));
			go.GetComponent<UIDragScrollView>().scrollView = ScrollView;

			go = NGUITools.AddChild(MainGrid.gameObject, ShopSlotPrefab);
			go.GetComponent<ShopSlotController>().Init(null, gameManager.Player, this, new SeedCarrotPackage(10));
			go.GetComponent<UIDragScrollView>().scrollView = ScrollView;

			go = NGUITools.AddChild(MainGrid.gameObject, ShopSlotPrefab);
			go.GetComponent<ShopSlotController>().Init(null, gameManager.Player, this, new SeedAloeVeraPackage(10));
			go.GetComponent<UIDragScrollView>().scrollView = ScrollView;

			foreach (ItemBase item in _recipeItems)
			{
				GameObject newGo = NGUITools.AddChild(RecipesGrid.gameObject, ShopSlotPrefab);
				newGo.GetComponent<ShopSlotController>().Init(item, gameManager.Player, this, null);
				newGo.GetComponent<UIDragScrollView>().scrollView = ScrollView;
			}

			foreach (ItemBase item in _thingItems)
			{
				GameObject newGo = NGUITools.AddChild(ThingsGrid.gameObject, ShopSlotPrefab);
				newGo.GetComponent<ShopSlotController>().Init(item, gameManager.Player, this, null);
				newGo.GetComponent<UIDragScrollView>().scrollView = ScrollView;
			}

			// Each dollar pack gets a product id and the amount text shown on its slot. For buy_3
			// and buy_4 it also gets a separate first-purchase id plus the IapManager flag for it,
			// and the other packs pass null and false.
			DollarsItem500.Init(GameManager, this, "buy_0", "+300", null, false);
			DollarsItem1500.Init(GameManager, this, "buy_1", "+1000", null, false);
			DollarsItem3000.Init(GameManager, this, "buy_2", "+2000", null, false);
			DollarsItem7000.Init(GameManager, this, "buy_3", "+5000", "buy_3_first", GameManager.IapManager.IsBuyFirst3);
			DollarsItem12000.Init(GameManager, this, "buy_4", "+12000", "buy_4_first", GameManager.IapManager.IsBuyFirst4);
			DollarsItem18000.Init(GameManager, this, "buy_5", "+16000", null, false);
			DollarsItem100000.Init(GameManager, this, "buy_6", "+100000", null, false);

			// With HasHackTools and OnlyPurchase, every grid and tab is hidden and SelectCategory
			// is not called, so no grid is shown. With HasHackTools alone, the dollars tab and
			// grid are hidden and the main grid opens. Otherwise the dollars grid opens.
			if (_gameManager.HasHackTools && OnlyPurchase)
			{
				MainGrid.gameObject.SetActive(false);
				RecipesGrid.gameObject.SetActive(false);
				ThingsGrid.gameObject.SetActive(false);
				DollarsGrid.gameObject.SetActive(false);
				MainCategoryButton.SetActive(false);
				RecipeCategoryButton.SetActive(false);
				ThingCategoryButton.SetActive(false);
				DollarsCategoryButton.SetActive(false);
			}
			else if (_gameManager.HasHackTools)
			{
				DollarsCategoryButton.SetActive(false);
				DollarsGrid.gameObject.SetActive(false);
				SelectCategory("MainCategory");
			}
			else
			{
				SelectCategory("DollarsCategory");
			}

			// This is subscribed after all slots exist, and OnDestroy removes it so the game
			// manager stops calling into a destroyed view. RefreshBalance then fills the label
			// from the stored caps.
			_gameManager.OnChangeCapsAction += UpdateCaps;
			RefreshBalance();
		}

		/// <summary>
		/// Reads the stored caps, adds the ad reward, writes the total back and shows it. For
		/// example, 120 stored with a Reward of 30 stores and shows 150. Unlike UpdateCaps, it
		/// plays no animation or sound.
		/// </summary>
		private void OnAdsFinished()
		{
			int capsOnBank = PlayerCaps.GetCaps();

			capsOnBank += AdsButton.Reward;

			PlayerCaps.WriteCaps(capsOnBank);
			CurrentBalance.text = capsOnBank.ToString();
		}

		/// <summary>
		/// Handles the game manager's caps-change event and is given the purchased id. It refreshes
		/// the balance, and for the two first-purchase ids it calls UpdateView(false) on their
		/// slot. Every call, whatever the id, also starts the pulse animation and plays the chest
		/// sound.
		/// </summary>
		private void UpdateCaps(string itemId)
		{
			CurrentBalance.text = PlayerCaps.GetCaps().ToString();

			switch (itemId)
			{
				case "buy_3_first":
					DollarsItem7000.UpdateView(false);
					break;

				case "buy_4_first":
					DollarsItem12000.UpdateView(false);
					break;
			}

			StartCoroutine(AnimateAddCaps());

			_gameManager.SoundManager.PlaySound("open_chest", MainAudio, 1f);
		}

		/// <summary>
		/// Pulses the balance label: it grows to 1.3 over 0.5 s, and the 0.6 s wait lets that tween
		/// finish before it shrinks back to 1 over 0.5 s.
		/// </summary>
		private IEnumerator AnimateAddCaps()
		{
			TweenScale.Begin(CurrentBalance.gameObject, 0.5f, new Vector3(1.3f, 1.3f, 1.3f));

			yield return new WaitForSeconds(0.6f);

			TweenScale.Begin(CurrentBalance.gameObject, 0.5f, new Vector3(1f, 1f, 1f));
		}

		/// <summary>
		/// Click handler for the four tab buttons. The clicked GameObject's name is used as the
		/// category, so it must equal one of the names SelectCategory tests.
		/// </summary>
		private void SelectCategory(GameObject go)
		{
			SelectCategory(go.name);

			_gameManager.SoundManager.PlaySound("click2", MainAudio, 1f);
		}

		/// <summary>
		/// Shows one grid, gives its tab the active colour and the other tabs the inactive one,
		/// then repositions that grid so its children are laid out. An unknown name changes no grid
		/// or colour, but the sale object is still hidden and the scroll position still reset.
		/// </summary>
		public void SelectCategory(string categoryName)
		{
			// The sale object is hidden first and turned back on only in the dollars branch, so it
			// shows only while the dollars grid does.
			SaleObject.SetActive(false);

			if (categoryName == "MainCategory")
			{
				MainCategoryBackground.color = CategoryActiveColor;
				RecipeCategoryBackground.color = CategoryInactiveColor;
				ThingCategoryBackground.color = CategoryInactiveColor;
				DollarsCategoryBackground.color = CategoryInactiveColor;
				MainGrid.gameObject.SetActive(true);
				RecipesGrid.gameObject.SetActive(false);
				ThingsGrid.gameObject.SetActive(false);
				DollarsGrid.gameObject.SetActive(false);

				MainGrid.Reposition();
			}
			else if (categoryName == "RecipeCategory")
			{
				MainCategoryBackground.color = CategoryInactiveColor;
				RecipeCategoryBackground.color = CategoryActiveColor;
				ThingCategoryBackground.color = CategoryInactiveColor;
				DollarsCategoryBackground.color = CategoryInactiveColor;
				MainGrid.gameObject.SetActive(false);
				RecipesGrid.gameObject.SetActive(true);
				ThingsGrid.gameObject.SetActive(false);
				DollarsGrid.gameObject.SetActive(false);

				RecipesGrid.Reposition();
			}
			else if (categoryName == "ThingsCategory")
			{
				MainCategoryBackground.color = CategoryInactiveColor;
				RecipeCategoryBackground.color = CategoryInactiveColor;
				ThingCategoryBackground.color = CategoryActiveColor;
				DollarsCategoryBackground.color = CategoryInactiveColor;
				MainGrid.gameObject.SetActive(false);
				RecipesGrid.gameObject.SetActive(false);
				ThingsGrid.gameObject.SetActive(true);
				DollarsGrid.gameObject.SetActive(false);

				ThingsGrid.Reposition();
			}
			else if (categoryName == "DollarsCategory")
			{
				MainCategoryBackground.color = CategoryInactiveColor;
				RecipeCategoryBackground.color = CategoryInactiveColor;
				ThingCategoryBackground.color = CategoryInactiveColor;
				DollarsCategoryBackground.color = CategoryActiveColor;
				MainGrid.gameObject.SetActive(false);
				RecipesGrid.gameObject.SetActive(false);
				ThingsGrid.gameObject.SetActive(false);
				DollarsGrid.gameObject.SetActive(true);

				DollarsGrid.Reposition();
				SaleObject.SetActive(true);
			}

			if (OnlyPurchase)
			{
				MainCategoryButton.SetActive(false);
				RecipeCategoryButton.SetActive(false);
				ThingCategoryButton.SetActive(false);
			}

			// Resetting after the switch moves the shared scroll view back to the start of the
			// grid now shown.
			ScrollView.ResetPosition();
		}

		public void RefreshBalance()
		{
			CurrentBalance.text = PlayerCaps.GetCaps().ToString();
		}

		private void CloseWindow(GameObject go)
		{
			_gameManager.SoundManager.PlaySound("click2", MainAudio, 1f);
			Hide();
		}

		/// <summary>
		/// Loads the prefab at panelPath from Resources, instantiates it under the first UIRoot and
		/// returns its UiMenuPanel component. GetComponent gives null when the instance has none.
		/// </summary>
		public static UiMenuPanel ShowPanel(string panelPath)
		{
			GameObject go = Resources.Load<GameObject>(panelPath);
			return NGUITools.AddChild(UIRoot.list[0].gameObject, go).GetComponent<UiMenuPanel>();
		}

		/// <summary>
		/// Unsubscribes UpdateCaps and stops the balance pulse, so neither runs after the view is
		/// gone.
		/// </summary>
		private void OnDestroy()
		{
			_gameManager.OnChangeCapsAction -= UpdateCaps;
			StopAllCoroutines();
		}
	}
}
