using Assets.Scripts.UI;
using UnityEngine;

namespace Assets.Scripts.Controllers
{
	public class DisplayManager
	{
		/// <summary>
		/// Adds the panel prefab under the placer, or under the UI root when there is none, and
		/// shows it.
		/// </summary>
		public UIView ShowView(GameObject prefab, GameObject placer)
		{
			UIView view = NGUITools.AddChild(placer != null ? placer : UIRoot.list[0].gameObject, prefab).GetComponent<UIView>();
			view.Show();
			return view;
		}
	}
}
