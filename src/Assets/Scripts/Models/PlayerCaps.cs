using UnityEngine;

namespace Assets.Scripts.Models
{
	/// <summary>
	/// The player's caps, saved under "Caps".
	/// </summary>
	public static class PlayerCaps
	{
		public static int GetCaps()
		{
			return PlayerPrefs.GetInt("Caps", 0);
		}

		public static void WriteCaps(int caps)
		{
			PlayerPrefs.SetInt("Caps", caps);
		}
	}
}
