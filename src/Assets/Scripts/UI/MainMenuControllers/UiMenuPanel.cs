using UnityEngine;

namespace Assets.Scripts.UI.MainMenuControllers
{
	/// <summary>
	/// A main menu panel, shown by UiIngameShopView.ShowPanel.
	/// </summary>
	public class UiMenuPanel : MonoBehaviour
	{
	}
}
