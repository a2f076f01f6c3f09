/*
 * Shows a lock panel whose lock and unlock buttons only print a green localized door message to
 * the HUD info log and then close it, while close just hides it. No lock state is stored or
 * changed here.
 */
using Assets.Scripts.Models;
using Assets.Scripts.UI.Menu;
using UnityEngine;

namespace Assets.Scripts.UI.Environment
{
	public class CombinationLockPanel : UIView
	{
		public GameObject LockButton;
		public GameObject UnlockButton;
		public GameObject CloseButton;

		public override void Init(Controllers.GameManager gameManager)
		{
			base.Init(gameManager);
			UIEventListener.Get(LockButton).onClick += OnLockClick;
			UIEventListener.Get(UnlockButton).onClick += OnUnlockClick;
			UIEventListener.Get(CloseButton).onClick += OnCloseClick;
		}

		private void OnCloseClick(GameObject go)
		{
			Hide();
		}
		
		private void OnUnlockClick(GameObject go)
		{
			GameManager.Player.MainHud.InfoLog.ShowText(Localization.Get("door_unlocked"), -1f, InfoLogTextColor.Green);
			Hide();
		}

		private void OnLockClick(GameObject go)
		{
			GameManager.Player.MainHud.InfoLog.ShowText(Localization.Get("door_locked"), -1f, InfoLogTextColor.Green);
			Hide();
		}
	}
}
