/*
 * Keeps a HUD button that opens the pets panel. The first Init creates the panel under
 * PetsPanelPlacer, hides it and hooks the button. Each Init then shows the button only when a pet
 * is unlocked, the loaded level is SmallIsland and the AnotherPlayerIslands preference is not
 * true. Show and Hide change the button's own active state.
 */
using System.Collections;
using Assets.Scripts.Controllers;
using UnityEngine;

namespace Assets.Scripts.UI.Pets
{
	public class PetsButton : MonoBehaviour
	{
		public GameObject OpenButton;
		public GameObject PetsPanelPrefab;
		public GameObject PetsPanelPlacer;

		private GameManager _gameManager;
		private PetsPanel _petsPanel;
		private bool _initialized;

		/// <summary>
		/// Later calls apply the same rule again, without animation, and ignore their arguments.
		/// </summary>
		public void Init(GameManager gameManager, bool showWithAnimation = false)
		{
			if (!_initialized)
			{
				_initialized = true;
				_gameManager = gameManager;
				_petsPanel = _gameManager.DisplayManager.ShowView(PetsPanelPrefab, PetsPanelPlacer) as PetsPanel;
				_petsPanel.Init(_gameManager);
				_petsPanel.Hide();

				UIEventListener.Get(OpenButton).onClick += OnOpenClick;

				if (_gameManager.Player.PetsManager.PetUnlocked && Application.loadedLevelName == "SmallIsland" && !PlayerPrefsManager.IsTrue("AnotherPlayerIslands", 0))
				{
					Show(showWithAnimation);
				}
				else
				{
					Hide();
				}
			}
			else if (_gameManager.Player.PetsManager.PetUnlocked && Application.loadedLevelName == "SmallIsland" && !PlayerPrefsManager.IsTrue("AnotherPlayerIslands", 0))
			{
				Show(false);
			}
			else
			{
				Hide();
			}
		}

		public void Show(bool withAnimation)
		{
			// Because it acts only on an inactive object, the pulse plays only when the button
			// newly appears and not on repeated Show calls.
			if (!gameObject.activeSelf)
			{
				gameObject.SetActive(true);

				if (withAnimation)
				{
					StartCoroutine(AnimatedShow());
				}
			}
		}

		private IEnumerator AnimatedShow()
		{
			gameObject.SetActive(true);
			TweenScale.Begin(gameObject, 0.5f, new Vector3(1.3f, 1.3f, 1.3f));

			yield return new WaitForSeconds(0.8f);

			TweenScale.Begin(gameObject, 0.5f, Vector3.one);
		}

		public void Hide()
		{
			if (gameObject.activeSelf)
			{
				gameObject.SetActive(false);
			}
		}

		private void OnOpenClick(GameObject go)
		{
			// The guard keeps a click while the panel is open from showing it again.
			if (!_petsPanel.IsShowing)
			{
				_petsPanel.Show();
			}
		}
	}
}
