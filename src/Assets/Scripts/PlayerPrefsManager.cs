using UnityEngine;

namespace Assets.Scripts
{
	public static class PlayerPrefsManager
	{
		/// <summary>
		/// True when the saved int under the key is 1.
		/// </summary>
		public static bool IsTrue(string key, int defaultValue)
		{
			return PlayerPrefs.GetInt(key, defaultValue) == 1;
		}
	}
}
