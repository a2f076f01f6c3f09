/*
 * Bed-sleep dialog: its save button saves progress and returns to the main menu, and its close
 * button just destroys the dialog.
 */
using Assets.Scripts.Controllers;
using Assets.Scripts.Models;
using Assets.Scripts.UI.Menu;
using UnityEngine;

public class UiSleepOnBedView : Assets.Scripts.UI.UIView
{
	public GameObject CloseWindowButton;
	public GameObject SaveAndExitButton;

	public override void Init(GameManager gameManager)
	{
		base.Init(gameManager);

		UIEventListener.Get(SaveAndExitButton).onClick += SaveAndExitButtonClicked;

		UIEventListener.Get(CloseWindowButton).onClick += CloseWindow;
	}

	private void SaveAndExitButtonClicked(GameObject go)
	{
		GameManager.SaveProgress(true, false);

		OnExitClicked();
	}

	/// <summary>
	/// Before loading MainMenuScene, it destroys every UIView under the first UI root (inactive
	/// ones included), the player's main HUD and the DontDestroyObject. The HUD and
	/// DontDestroyObject are each skipped when missing.
	/// </summary>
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

	private void CloseWindow(GameObject go)
	{
		Destroy(gameObject);
	}
}
