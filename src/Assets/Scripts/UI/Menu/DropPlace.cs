using Assets.Scripts.Models.Items;
using UnityEngine;

namespace Assets.Scripts.UI.Menu
{
	/// <summary>
	/// Where items that find no room in the inventory land in the world.
	/// </summary>
	public class DropPlace : MonoBehaviour
	{
		/// <summary>
		/// Makes a world object at the drop place, named after the item and amount it holds.
		/// </summary>
		public void CreateWorldObject(ItemHolder holder)
		{
			GameObject worldObject = new GameObject(holder.Item.Name + " x" + holder.Amount);
			worldObject.transform.parent = transform;
			Debug.Log("Dropped " + worldObject.name);
		}
	}
}
