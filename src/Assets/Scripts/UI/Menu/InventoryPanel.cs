/*
 * Writes each stack of the assigned inventory into one label as name x amount, joined by commas,
 * for example "Wood x3, Brick x10". GameManager.Awake sets Inventory before the first Refresh.
 */
using System.Collections.Generic;
using Assets.Scripts.Models;
using Assets.Scripts.Models.Items;
using UnityEngine;

namespace Assets.Scripts.UI.Menu
{
	/// <summary>
	/// Lists the inventory in its label.
	/// </summary>
	public class InventoryPanel : MonoBehaviour
	{
		public UILabel ItemsLabel;

		public Inventory Inventory { get; set; }

		public void Refresh()
		{
			List<string> items = new List<string>();
			foreach (ItemHolder holder in Inventory.Items)
			{
				items.Add(holder.Item.LocalizedName + " x" + holder.Amount);
			}
			ItemsLabel.text = string.Join(", ", items.ToArray());
		}
	}
}
