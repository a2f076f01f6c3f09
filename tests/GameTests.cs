using System;
using System.IO;
using Assets.Scripts.Controllers;
using Assets.Scripts.Models;
using Assets.Scripts.Models.FactoryManager;
using Assets.Scripts.Models.Items;
using Assets.Scripts.Models.Items.Food;
using Assets.Scripts.UI.Environment;
using Assets.Scripts.UI.MainMenuControllers;
using Assets.Scripts.UI.Menu;
using Assets.Scripts.UI.Pets;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each feature played as the start plays it: the host's commands, the prefabs and the clicks.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Resets the engine (no UI root, no saved values) and runs the commands; returns what they
	/// logged.
	/// </summary>
	private static string Play(params string[] commands)
	{
		foreach (UIRoot root in UIRoot.list.ToArray())
		{
			UnityEngine.Object.Destroy(root.gameObject);
		}
		PlayerPrefs.DeleteAll();
		return Run(commands);
	}

	private static string Run(params string[] commands)
	{
		StringWriter log = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(log);
		try
		{
			foreach (string command in commands)
			{
				Host.Run(command);
			}
		}
		finally
		{
			Console.SetOut(console);
		}
		return log.ToString();
	}

	private static T Find<T>() where T : UnityEngine.Object
	{
		return UnityEngine.Object.FindObjectOfType<T>();
	}

	private static PlayerViewController Player
	{
		get { return Find<GameManager>().Player; }
	}

	private static int Amount(string itemName)
	{
		ItemHolder stack = Player.Inventory.Items.Find(h => h.Item.Name == itemName);
		return stack != null ? stack.Amount : 0;
	}

	[Fact]
	public void ShopOpensOnCoinsTabAndCategoryShowsItsGrid()
	{
		Play("pref Caps 70", "load SmallIsland", "open IngameShopPanel");
		UiIngameShopView shop = Find<UiIngameShopView>();
		Assert.True(shop.DollarsGrid.gameObject.activeSelf);
		Assert.False(shop.ThingsGrid.gameObject.activeSelf);
		Assert.Equal("70", shop.CurrentBalance.text);

		Run("click ThingsCategory");
		Assert.True(shop.ThingsGrid.gameObject.activeSelf);
		Assert.False(shop.DollarsGrid.gameObject.activeSelf);
		Assert.Equal(24, shop.ThingsGrid.GetComponentsInChildren<Assets.Scripts.UI.Craft.ShopSlotController>(true).Length);
	}

	[Fact]
	public void HackToolsHideCoinsTabAndWithOnlyPurchaseEveryTab()
	{
		Play("load SmallIsland");
		GameManager gameManager = Find<GameManager>();
		gameManager.HasHackTools = true;
		Run("open IngameShopPanel");
		UiIngameShopView shop = Find<UiIngameShopView>();
		Assert.False(shop.DollarsCategoryButton.activeSelf);
		Assert.True(shop.MainGrid.gameObject.activeSelf);

		UiIngameShopView onlyPurchase = (UiIngameShopView)gameManager.DisplayManager.ShowView(Resources.Load<GameObject>("Prefabs/UI/IngameShopPanel"), null);
		onlyPurchase.OnlyPurchase = true;
		onlyPurchase.Init(gameManager);
		Assert.False(onlyPurchase.MainGrid.gameObject.activeSelf);
		Assert.False(onlyPurchase.MainCategoryButton.activeSelf);
		Assert.False(onlyPurchase.DollarsGrid.gameObject.activeSelf);
	}

	[Fact]
	public void BuyingAnItemPaysAndPutsItInTheInventory()
	{
		string log = Play("pref Caps 600", "load SmallIsland", "open IngameShopPanel", "click MainCategory", "click BuyButton");
		Assert.Equal(550, PlayerCaps.GetCaps());
		Assert.Equal(1, Amount("CoffeePack"));
		Assert.Equal("CoffeePack x1", Player.InventoryPanel.ItemsLabel.text);
		Assert.Equal("550", Find<UiIngameShopView>().CurrentBalance.text);
		Assert.Contains("Analytics: Buy, CoffeePack", log);
	}

	[Fact]
	public void BuyingWithTooFewCapsOpensCoinsTab()
	{
		Play("pref Caps 10", "load SmallIsland", "open IngameShopPanel", "click MainCategory", "click BuyButton");
		Assert.Equal(10, PlayerCaps.GetCaps());
		Assert.Empty(Player.Inventory.Items);
		Assert.True(Find<UiIngameShopView>().DollarsGrid.gameObject.activeSelf);
	}

	[Fact]
	public void BuyingWithFullInventoryDropsTheItemIntoTheWorld()
	{
		Play("pref Caps 600", "load SmallIsland");
		string[] names = { "Wood", "Stone", "Bow", "Arrow", "Colt", "ColtAmmo", "Mp44", "Mp44Ammo", "Carbine", "CarbineAmmo", "Grenade", "Brick", "Cap", "Vest", "Pants", "Boots", "Wilson", "Bed", "Chair", "Sofa" };
		foreach (string name in names)
		{
			Assert.True(Player.Inventory.Add(ItemHolderFactory.GetItem(name, 1)));
		}
		Run("open IngameShopPanel", "click MainCategory", "click BuyButton");
		Assert.Equal(550, PlayerCaps.GetCaps());
		Assert.Equal(0, Amount("CoffeePack"));
		Transform dropPlace = Player.EquipmentPanel.DropPlace.transform;
		Assert.Contains(dropPlace.GetComponentsInChildren<Transform>(true), t => t.gameObject.name == "CoffeePack x1");
	}

	[Fact]
	public void BuyingABundleAddsEveryEntryForItsPrice()
	{
		Play("pref Caps 700", "load SmallIsland", "open IngameShopPanel", "click MainCategory", "click BuyButton 11");
		Assert.Equal(100, PlayerCaps.GetCaps());
		Assert.Equal(100, Amount("Wood Plank"));
		Assert.Equal(50, Amount("Brick"));
		Assert.Equal(4, Amount("Glass Window Wall"));
	}

	[Fact]
	public void BuyAndUseRaisesEnergyAndLeavesTheInventoryAlone()
	{
		Play("pref Caps 100", "pref Energy 4", "load SmallIsland", "open IngameShopPanel", "click MainCategory", "click BuyAndUseButton");
		Assert.Equal(50, PlayerCaps.GetCaps());
		Assert.Equal(9f, Player.Energy);
		Assert.Empty(Player.Inventory.Items);
	}

	[Fact]
	public void SavedProgressIsReadBackByTheNextLevelButNotOnAnotherPlayersIsland()
	{
		Play("pref Caps 600", "load SmallIsland", "open IngameShopPanel", "click MainCategory", "click BuyButton", "load SmallIsland");
		Assert.Equal(1, Amount("CoffeePack"));
		Assert.Equal("CoffeePack x1", Player.InventoryPanel.ItemsLabel.text);

		Play("pref Caps 600", "pref AnotherPlayerIslands 1", "load SmallIsland", "open IngameShopPanel", "click MainCategory", "click BuyButton", "load SmallIsland");
		Assert.Equal(0, Amount("CoffeePack"));
	}

	[Fact]
	public void RewardedAdAddsRewardToCapsAndLabel()
	{
		string log = Play("pref Caps 120", "load SmallIsland", "open IngameShopPanel", "click AdsButton");
		Assert.Contains("Ad: rewardedVideo", log);
		Assert.Equal(150, PlayerCaps.GetCaps());
		Assert.Equal("150", Find<UiIngameShopView>().CurrentBalance.text);
	}

	[Fact]
	public void DeclinedCoinPackLeavesTheCaps()
	{
		string log = Play("pref Caps 5", "load SmallIsland", "open IngameShopPanel", "click BuyButton");
		Assert.Contains("Store: buy_0 declined", log);
		Assert.Equal(5, PlayerCaps.GetCaps());
	}

	[Fact]
	public void CompletedFirstOfferAddsCapsTurnsOfferOffAndNextClickBuysRegularPack()
	{
		Play("pref Caps 5", "load SmallIsland", "open IngameShopPanel");
		UiIngameShopView shop = Find<UiIngameShopView>();
		Assert.True(shop.DollarsItem7000.FirstBuyObject.activeSelf);
		UnityPurchasing.TestCompletesPurchases = true;
		try
		{
			Assert.Contains("Store: buy_3_first bought", Run("click BuyButton 4"));
			Assert.Equal(5005, PlayerCaps.GetCaps());
			Assert.Equal("5005", shop.CurrentBalance.text);
			Assert.False(shop.DollarsItem7000.FirstBuyObject.activeSelf);
			Assert.True(Find<GameManager>().IapManager.IsBuyFirst3);

			Assert.Contains("Store: buy_3 bought", Run("click BuyButton 4"));
			Assert.Equal(10005, PlayerCaps.GetCaps());
		}
		finally
		{
			UnityPurchasing.TestCompletesPurchases = false;
		}
	}

	[Fact]
	public void OfferingAsksTheStoreForSacrifice()
	{
		string log = Play("load SmallIsland", "open InnosPanel", "click SacrificeButton");
		Assert.Contains("Store: sacrifice_innos declined", log);
	}

	[Fact]
	public void ChestTakesItsPriceGrantsOneSetAndSecondPressClears()
	{
		Play("pref Caps 600", "load SmallIsland", "open ChestsPanel", "click OpenChestButton");
		Assert.Equal(100, PlayerCaps.GetCaps());
		ChestItem[] rows = UnityEngine.Object.FindObjectsOfType<ChestItem>();
		Assert.NotEmpty(rows);
		Assert.Equal(rows.Length, Player.Inventory.Items.Count);

		Run("click OpenChestButton");
		Assert.Empty(UnityEngine.Object.FindObjectsOfType<ChestItem>());
		Assert.Equal(100, PlayerCaps.GetCaps());

		Run("click OpenChestButton");
		Assert.NotNull(Find<UiIngameShopView>());
		Assert.Equal(100, PlayerCaps.GetCaps());
	}

	[Fact]
	public void DoorLockWritesItsMessageInTheInfoLog()
	{
		Play("load SmallIsland", "open CombinationLockPanel", "click LockButton");
		UILabel log = Player.MainHud.InfoLog.Label;
		Assert.Equal("Door locked", log.text);
		Assert.Equal(Color.green, log.color);

		Run("open CombinationLockPanel", "click UnlockButton");
		Assert.Equal("Door unlocked", log.text);
		Run("wait 3");
		Assert.False(log.enabled);
	}

	[Fact]
	public void DeadBodyGivesCameraOnceThenFlashesNothing()
	{
		Play("load SmallIsland", "open DeadMenPanel", "click SearchButton");
		Assert.Equal(1, Amount("CameraItem"));
		Assert.True(Player.SearchDeadMen);
		Assert.Equal("Added to diary", Player.MainHud.InfoLog.Label.text);

		Run("click SearchButton");
		UILabel nothing = Find<DeadMenPanel>().NothingLabel;
		Assert.Equal(1, Amount("CameraItem"));
		Assert.True(nothing.enabled);
		Run("wait 1.4");
		Assert.True(nothing.enabled);
		Run("wait 0.1");
		Assert.False(nothing.enabled);

		string log = Play("pref Inventory Wood:1;Stone:1;Brick:1;Bed:1;Chair:1;Sofa:1;Pig:1;C4:1;Bow:1;Arrow:1;Colt:1;Mp44:1;Cap:1;Vest:1;Boots:1;Pants:1;SandResource:1;Bayonet:1;Grenade:1;Wilson:1", "load SmallIsland", "open DeadMenPanel", "click SearchButton");
		Assert.Contains("Dropped CameraItem x1", log);
	}

	[Fact]
	public void PetsButtonShowsOnlyWhenUnlockedOnOwnSmallIsland()
	{
		Play("pref PetUnlocked 1", "load SmallIsland");
		Assert.True(Player.MainHud.PetsButton.gameObject.activeSelf);
		Assert.Null(Find<PetsPanel>());
		Run("click OpenButton");
		Assert.NotNull(Find<PetsPanel>());

		Play("load SmallIsland");
		Assert.False(Player.MainHud.PetsButton.gameObject.activeSelf);
		Player.MainHud.PetsButton.Init(Find<GameManager>());
		Assert.False(Player.MainHud.PetsButton.gameObject.activeSelf);
		Play("pref PetUnlocked 1", "load Beach");
		Assert.False(Player.MainHud.PetsButton.gameObject.activeSelf);
		Play("pref PetUnlocked 1", "pref AnotherPlayerIslands 1", "load SmallIsland");
		Assert.False(Player.MainHud.PetsButton.gameObject.activeSelf);
	}

	[Fact]
	public void BoatSpendsTwoCoffeeSavesAndLoadsTheIsland()
	{
		Play("pref Inventory CoffeePack:3", "load SmallIsland", "open BoatPanel Beach");
		BoatPanel boat = Find<BoatPanel>();
		Run("click TravelButton");
		Assert.True(boat == null);
		Assert.Equal("Beach", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("from_boat"));
		Assert.Equal(1, Amount("CoffeePack"));
	}

	[Fact]
	public void BoatWithoutCoffeeOpensTheShopAndWithoutMeatTurnsTheLabelRed()
	{
		Play("pref Inventory Meat Grilled:5", "load SmallIsland", "open BoatPanel Beach", "click TravelButton");
		Assert.NotNull(Find<UiIngameShopView>());

		Run("click TravelMeatButton");
		Assert.Equal(Color.red, Find<BoatPanel>().MeatLabel.color);
		Assert.Equal("SmallIsland", Application.loadedLevelName);
		Assert.Equal(5, Amount("Meat Grilled"));
	}

	[Fact]
	public void RestDialogOpensAtLowEnergyAndSavesOnExit()
	{
		Play("pref Energy 2", "load SmallIsland", "wait 0.1");
		UILabel log = Player.MainHud.InfoLog.Label;
		Assert.Equal("Save and exit", Find<UiSleepView>().SaveExitLabel.text);
		Run("click SaveAndExitButton");
		Assert.Equal("Game saved", log.text);
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
		Assert.Null(Find<GameManager>());
		Assert.Equal(2f, PlayerPrefs.GetFloat("Energy"));
	}

	[Fact]
	public void RestDialogOnAnotherPlayersIslandExitsWithoutSaving()
	{
		Play("pref Energy 1", "pref AnotherPlayerIslands 1", "load SmallIsland", "wait 0.1");
		UiSleepView dialog = Find<UiSleepView>();
		Assert.Equal("Exit", dialog.SaveExitLabel.text);
		Assert.True(dialog.LeaveProgressLabel.enabled);
		Run("click SaveAndExitButton");
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
		Assert.Equal("none", PlayerPrefs.GetString("Inventory", "none"));
	}

	[Fact]
	public void RestDialogOpensShopOnMainTabAndClosesWhenCoffeeLiftsEnergy()
	{
		Play("pref Caps 100", "pref Energy 1", "load SmallIsland", "wait 0.1", "click OpenShopButton");
		Assert.True(Find<UiIngameShopView>().MainGrid.gameObject.activeSelf);
		Run("wait 0.5");
		Assert.Single(UnityEngine.Object.FindObjectsOfType<UiSleepView>());

		Run("click BuyAndUseButton", "wait 0.1");
		Assert.Null(Find<UiSleepView>());
		Run("wait 0.5");
		Assert.Null(Find<UiSleepView>());
	}

	[Fact]
	public void BedSavesAndReturnsToMainMenu()
	{
		Play("pref Inventory Bed:1", "load SmallIsland", "open SleepOnBedPanel");
		MainHud hud = Player.MainHud;
		UIRoot root = UIRoot.list[0];
		Run("click SaveAndExitButton");
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
		Assert.Equal("Bed:1;", PlayerPrefs.GetString("Inventory"));
		Assert.True(hud == null);
		Assert.True(root == null);
		Assert.Null(Find<UiSleepOnBedView>());
	}

	[Fact]
	public void ShowPanelPutsAMenuPanelUnderTheUIRoot()
	{
		Play("load MainMenuScene");
		UiMenuPanel panel = UiIngameShopView.ShowPanel(UiIngameShopView.OptionsPanelPrefabPath);
		Assert.Same(UIRoot.list[0].transform, panel.transform.parent);
		BoatPanel.ShowPanel(UiIngameShopView.AboutPanelPrefabPath);
		Assert.Equal(2, UIRoot.list[0].GetComponentsInChildren<UiMenuPanel>(true).Length);
	}

	[Fact]
	public void InventoryStacksByNameAndRefusesANewStackWhenFull()
	{
		Inventory inventory = new Inventory();
		Assert.True(inventory.Add(ItemHolderFactory.GetItem("CoffeePack", 2)));
		Assert.True(inventory.Add(ItemHolderFactory.GetItem("CoffeePack", 3)));
		Assert.Single(inventory.Items);
		Assert.Equal(5, inventory.GetAmountResource(typeof(CoffeePack)));
		for (int i = 1; i < 20; i++)
		{
			Assert.True(inventory.Add(new ItemHolder(new ItemBase("Thing " + i, 1), 1)));
		}
		Assert.False(inventory.Add(ItemHolderFactory.GetItem("Wood", 1)));
		Assert.True(inventory.Add(ItemHolderFactory.GetItem("CoffeePack", 1)));
	}

	[Fact]
	public void ResourcesAreUsedAcrossStacks()
	{
		Inventory inventory = new Inventory();
		inventory.Add(ItemHolderFactory.GetItem("Wood", 3));
		inventory.Add(ItemHolderFactory.GetItem("CoffeePack", 2));
		inventory.Add(ItemHolderFactory.GetItem("Stone", 4));
		Assert.Equal(9, inventory.GetAmountResource(typeof(ItemBase)));
		inventory.UseResource(typeof(ItemBase), 6);
		Assert.Equal(3, inventory.GetAmountResource(typeof(ItemBase)));
		Assert.Equal(0, inventory.GetAmountResource(typeof(CoffeePack)));
		Assert.Equal("Stone", inventory.Items[0].Item.Name);
	}
}
