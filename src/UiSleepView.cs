/*
 * Sleep dialog that can save and exit to the main menu, open the in-game shop on its main tab, or
 * close itself. It also closes on its own once the player's energy rises above 2. When the
 * AnotherPlayerIslands preference is 1, it shows exit text and a leave-progress label and exits
 * without saving.
 */
using Assets.Scripts.Controllers;
using Assets.Scripts.UI.Menu;
using UnityEngine;

public class UiSleepView : Assets.Scripts.UI.UIView
{
	public UILabel SaveExitLabel;
	public UILabel LeaveProgressLabel;
	public GameObject CloseWindowButton;
	public GameObject SaveAndExitButton;
	public GameObject OpenShopButton;

	private bool _isAnotherPlayerIsland;

	public override void Init(GameManager gameManager)
	{
		base.Init(gameManager);

		// Only the value 1 counts as another player's island, and 0 or any other value is treated
		// as the player's own.
		_isAnotherPlayerIsland = PlayerPrefs.GetInt("AnotherPlayerIslands", 0) == 1;
		SaveExitLabel.text = Localization.Get(_isAnotherPlayerIsland ? "menu-exit" : "menu-save_game");
		LeaveProgressLabel.enabled = _isAnotherPlayerIsland;

		UIEventListener.Get(SaveAndExitButton).onClick += SaveAndExitButtonClicked;

		UIEventListener.Get(OpenShopButton).onClick += OpenShopButtonClicked;

		UIEventListener.Get(CloseWindowButton).onClick += CloseWindow;
	}

	private void SaveAndExitButtonClicked(GameObject go)
	{
		if (!_isAnotherPlayerIsland)
		{
			GameManager.SaveProgress(false, false);
			GameManager.Player.MainHud.InfoLog.ShowText("Game saved", -1f, InfoLogTextColor.Green);
		}

		OnExitClicked();
	}

	private void OpenShopButtonClicked(GameObject go)
	{
		GameObject shopObj = Resources.Load<GameObject>("Prefabs/UI/IngameShopPanel");
		UiIngameShopView shopView = NGUITools.AddChild(UIRoot.list[0].gameObject, shopObj).GetComponent<UiIngameShopView>();
		shopView.Init(GameManager);
		// Init starts on the dollars tab unless HasHackTools is set, so the main tab is selected
		// explicitly afterwards.
		shopView.SelectCategory("MainCategory");
	}

	private void OnExitClicked()
	{
		Assets.Scripts.UI.UIView[] views = UIRoot.list[0].GetComponentsInChildren<Assets.Scripts.UI.UIView>(true);
		foreach (Assets.Scripts.UI.UIView view in views)
		{
			Destroy(view.gameObject);
		}

		if (GameManager.Player.MainHud != null)
		{
			Destroy(GameManager.Player.MainHud.gameObject);
		}

		DontDestroyObject dontDestroyObject = FindObjectOfType<DontDestroyObject>();

		if (dontDestroyObject != null)
		{
			Destroy(dontDestroyObject.gameObject);
		}

		Application.LoadLevel("MainMenuScene");
		CloseWindow(null);
	}

	private void Update()
	{
		// This is checked every frame: energy 2.5 closes the dialog, while exactly 2 keeps it
		// open.
		if (GameManager.Player.Energy > 2f)
		{
			CloseWindow(null);
		}
	}

	private void CloseWindow(GameObject go)
	{
		Destroy(gameObject);
	}
}
