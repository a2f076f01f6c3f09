using System.Collections;
using UnityEngine;

namespace Assets.Scripts.UI.Menu
{
	/// <summary>
	/// One message line of the HUD, shown for some seconds.
	/// </summary>
	public class InfoLog : MonoBehaviour
	{
		private const float DefaultSeconds = 3f;

		public UILabel Label;

		/// <summary>
		/// Shows the text in the colour; negative seconds mean the default time.
		/// </summary>
		public void ShowText(string text, float seconds, InfoLogTextColor color)
		{
			Label.text = text;
			Label.color = color == InfoLogTextColor.Green ? Color.green : Color.white;
			Label.enabled = true;
			StopAllCoroutines();
			StartCoroutine(HideText(seconds < 0f ? DefaultSeconds : seconds));
		}

		private IEnumerator HideText(float seconds)
		{
			yield return new WaitForSeconds(seconds);
			Label.enabled = false;
		}
	}
}
