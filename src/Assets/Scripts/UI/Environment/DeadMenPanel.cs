/*
 * Handles searching a dead body once: the first search gives a CameraItem, sets
 * Player.SearchDeadMen and shows the diary feedback, while every later search only flashes the
 * nothing label. The label fade runs as a coroutine that Hide stops.
 */
using System.Collections;
using Assets.Scripts.Models.FactoryManager;
using Assets.Scripts.Models.Items;
using Assets.Scripts.UI.Menu;
using UnityEngine;
using Assets.Scripts;

namespace Assets.Scripts.UI.Environment
{
	public class DeadMenPanel : UIView
	{
		public GameObject SearchButton;
		public GameObject CancelButton;
		public UILabel NothingLabel;

		public override void Init(Controllers.GameManager gameManager)
		{
			base.Init(gameManager);
			Hideable = true;
			NothingLabel.enabled = false;
			UIEventListener.Get(SearchButton).onClick += OnSearchButtonClick;
			UIEventListener.Get(CancelButton).onClick += OnCancelButtonClick;
		}

		private void OnSearchButtonClick(GameObject go)
		{
			// The flag lives on the player, so the one-time reward holds even when this panel is
			// opened again.
			if (GameManager.Player.SearchDeadMen)
			{
				StartCoroutine(ShowNothingLabel());
			}
			else
			{
				ItemHolder item = ItemHolderFactory.GetItem("CameraItem", 1);

				// If the inventory is full the item is dropped into the world, so marking the body as
				// searched loses nothing.
				if (GameManager.Player.Inventory.Add(item))
				{
					GameManager.Player.MainHud.ShowAddToInventoryItem(item.Item.IconSprite, item.Amount);
				}
				else
				{
					GameManager.Player.EquipmentPanel.DropPlace.CreateWorldObject(item);
				}

				GameManager.Player.SearchDeadMen = true;
				GameManager.SoundManager.PlaySound("write_diary", null, 0.8f);
				GameManager.Player.MainHud.ShowAddedToDiaryLabel();
			}
		}

		private IEnumerator ShowNothingLabel()
		{
			NothingLabel.enabled = true;
			// Alpha is snapped to 0 first so the fade-in starts invisible even if an earlier fade
			// was cut off; the label is fully visible at 0.5 s, starts fading at 1 s and is
			// disabled at 1.5 s.
			TweenAlpha.Begin(NothingLabel.gameObject, 0, 0);
			TweenAlpha.Begin(NothingLabel.gameObject, 0.5f, 1);
			yield return new WaitForSeconds(1);
			TweenAlpha.Begin(NothingLabel.gameObject, 0.5f, 0);
			yield return new WaitForSeconds(0.5f);
			NothingLabel.enabled = false;
		}

		private void OnCancelButtonClick(GameObject go)
		{
			Hide();
		}

		public override void Hide()
		{
			// Stops the label fade so it does not keep running while the panel is hidden.
			StopAllCoroutines();
			base.Hide();
		}
	}
}
