namespace Assets.Scripts.Controllers
{
	public class PetsManager
	{
		/// <summary>
		/// The saved flag "PetUnlocked".
		/// </summary>
		public bool PetUnlocked
		{
			get { return PlayerPrefsManager.IsTrue("PetUnlocked", 0); }
		}
	}
}
