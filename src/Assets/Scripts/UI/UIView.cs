using Assets.Scripts.Controllers;
using UnityEngine;

namespace Assets.Scripts.UI
{
	/// <summary>
	/// Base of every panel: Init hands it the GameManager; Show and Hide toggle its object.
	/// </summary>
	public class UIView : MonoBehaviour
	{
		public GameManager GameManager { get; private set; }

		public bool Hideable { get; set; }

		public bool IsShowing
		{
			get { return gameObject.activeSelf; }
		}

		public virtual void Init(GameManager gameManager)
		{
			GameManager = gameManager;
		}

		public virtual void Show()
		{
			gameObject.SetActive(true);
		}

		public virtual void Hide()
		{
			gameObject.SetActive(false);
		}
	}
}
