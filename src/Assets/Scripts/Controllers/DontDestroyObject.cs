using UnityEngine;

namespace Assets.Scripts.Controllers
{
	/// <summary>
	/// Keeps its object when another level loads.
	/// </summary>
	public class DontDestroyObject : MonoBehaviour
	{
		private void Awake()
		{
			DontDestroyOnLoad(gameObject);
		}
	}
}
