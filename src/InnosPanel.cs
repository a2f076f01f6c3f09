/*
 * Offers a sacrifice purchase: its button starts the sacrifice_innos in-app purchase through the
 * IAP manager with a null second argument and leaves the panel open, while cancel hides it.
 */
using Assets.Scripts.UI.Menu;
using UnityEngine;

public class InnosPanel : Assets.Scripts.UI.UIView
{
	public GameObject SacrificeButton;
	public GameObject CancelButton;
	
	public override void Init(Assets.Scripts.Controllers.GameManager gameManager)
	{
		base.Init(gameManager);
		Hideable = true;

		UIEventListener.Get(SacrificeButton).onClick += OnSacrificeButtonClick;
		UIEventListener.Get(CancelButton).onClick += OnCancelButtonClick;
	}
	
	private void OnSacrificeButtonClick(GameObject go)
	{
		GameManager.IapManager.BuyProductId("sacrifice_innos", null);
	}

	private void OnCancelButtonClick(GameObject go)
	{
		Hide();
	}
}
