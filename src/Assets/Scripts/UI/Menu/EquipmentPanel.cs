/*
 * Only holds its DropPlace, whose CreateWorldObject puts dropped stacks in the world.
 */
using UnityEngine;

namespace Assets.Scripts.UI.Menu
{
	public class EquipmentPanel : MonoBehaviour
	{
		public DropPlace DropPlace;
	}
}
