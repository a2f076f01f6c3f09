using System;
using Assets.Scripts.Controllers;
using UnityEngine;
using UnityEngine.Advertisements;

namespace Assets.Scripts.UI.MainMenuControllers
{
	/// <summary>
	/// Button that shows a rewarded ad; a finished ad runs the action given to Init.
	/// </summary>
	public class AdsController : MonoBehaviour
	{
		public int Reward = 30;

		private Action _onFinished;

		public void Init(GameManager gameManager, Action onFinished)
		{
			_onFinished = onFinished;
			UIEventListener.Get(gameObject).onClick += OnClick;
		}

		private void OnClick(GameObject go)
		{
			ShowOptions options = new ShowOptions();
			options.resultCallback = OnResult;
			Advertisement.Show("rewardedVideo", options);
		}

		private void OnResult(ShowResult result)
		{
			if (result == ShowResult.Finished)
			{
				_onFinished();
			}
		}
	}
}
