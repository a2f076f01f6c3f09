using UnityEngine;

namespace Assets.Scripts.Controllers
{
	public class SoundManager : MonoBehaviour
	{
		public AudioSource AudioSource;

		/// <summary>
		/// Plays the clip Sounds/name on the given source, or on its own when none is given.
		/// </summary>
		public void PlaySound(string name, AudioSource source, float volume = 1f)
		{
			(source != null ? source : AudioSource).PlayOneShot(Resources.Load<AudioClip>("Sounds/" + name), volume);
		}
	}
}
