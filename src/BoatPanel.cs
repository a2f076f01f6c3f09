/*
 * Lets the player sail to another island by paying either 2 CoffeePack or 6 MeatGrilled from the
 * inventory, with SetIsland supplying the scene name before a travel button is pressed. On success
 * the cost is consumed, progress may be saved, every UIView under the first UI root is destroyed,
 * a from_boat preference is set and the island scene is loaded. On failure the coffee route opens
 * the in-game shop and the meat route turns its label red.
 */
using Assets.Scripts.Models;
using Assets.Scripts.Models.Items;
using Assets.Scripts.Models.Items.Food;
using Assets.Scripts.UI.Menu;
using UnityEngine;
using Assets.Scripts;

public class BoatPanel : Assets.Scripts.UI.UIView
{
	public GameObject TravelButton;
	public GameObject TravelMeatButton;
	public GameObject CancelButton;
	public UILabel MeatLabel;

	private string _islandName;
	
	public override void Init(Assets.Scripts.Controllers.GameManager gameManager)
	{
		base.Init(gameManager);
		Hideable = true;
		UIEventListener.Get(TravelButton).onClick += OnTravelButtonClick;
		UIEventListener.Get(CancelButton).onClick += OnCancelButtonClick;
		UIEventListener.Get(TravelMeatButton).onClick += OnTravelMeatButtonClick;
	}

	public void SetIsland(string islandName)
	{
		_islandName = islandName;
	}

	private void OnTravelButtonClick(GameObject go)
	{
		LoadIsland(typeof(CoffeePack),2);
	}

	private void OnTravelMeatButtonClick(GameObject go)
	{
		LoadIsland(typeof(MeatGrilled), 6, false, MeatLabel);
	}

	private void LoadIsland(System.Type typeResource, int amount, bool showShop = true, UILabel label = null)
	{
		// Nothing is charged until this check passes, e.g. holding 1 CoffeePack against a cost of
		// 2 goes to the else branch.
		if (GameManager.Player.Inventory.GetAmountResource(typeResource) >= amount)
		{
			var loadingPanel = GameObject.FindWithTag("LoadingScreen").GetComponent<UIPanel>();
			loadingPanel.enabled = true;
			GameManager.Player.Inventory.UseResource(typeResource, amount);
            
            if (!PlayerPrefsManager.IsTrue("AnotherPlayerIslands", 0))
			{
				GameManager.SaveProgress(false, false);
			}

			// Passing true includes inactive views, so hidden panels are removed as well before
			// the scene change.
			Assets.Scripts.UI.UIView[] views = UIRoot.list[0].GetComponentsInChildren<Assets.Scripts.UI.UIView>(true);
			foreach (Assets.Scripts.UI.UIView view in views)
			{
				Destroy(view.gameObject);
			}
			
			PlayerPrefs.SetInt("from_boat", 1);
			Application.LoadLevel(_islandName);
			Hide();
		}
		else
		{
			if (showShop)
			{
				GameObject panel = Resources.Load<GameObject>("Prefabs/UI/IngameShopPanel");
                NGUITools.AddChild(UIRoot.list[0].gameObject, panel).GetComponent<Assets.Scripts.UI.Menu.UiIngameShopView>().Init(GameManager);
			}
			else
			{
				if (label != null)
				{
					label.color = Color.red;
				}
			}
		}
	}

	private void OnCancelButtonClick(GameObject go)
	{
		Hide();
	}

	/// <summary>
	/// Instantiates a panel prefab under the first UI root without calling its Init.
	/// </summary>
	public static void ShowPanel(string panelPath)
	{
		GameObject resource = Resources.Load<GameObject>(panelPath);
        NGUITools.AddChild(UIRoot.list[0].gameObject, resource);
	}
}
