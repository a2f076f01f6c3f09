/*
 * InfoLog.ShowText colours Green text green and any other value white.
 */
namespace Assets.Scripts.UI.Menu
{
	public enum InfoLogTextColor
	{
		Green
	}
}
