namespace Assets.Scripts.UI.Pets
{
	/// <summary>
	/// The pets panel that PetsButton shows.
	/// </summary>
	public class PetsPanel : UIView
	{
	}
}
