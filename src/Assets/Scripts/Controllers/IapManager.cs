using System;
using System.Collections.Generic;
using Assets.Scripts.Models;
using UnityEngine;

namespace Assets.Scripts.Controllers
{
	/// <summary>
	/// Real-money purchases: a completed one adds the caps its pack names and marks a
	/// first-purchase offer bought.
	/// </summary>
	public class IapManager
	{
		private static readonly Dictionary<string, int> Caps = new Dictionary<string, int>
		{
			{ "buy_0", 300 }, { "buy_1", 1000 }, { "buy_2", 2000 }, { "buy_3", 5000 }, { "buy_3_first", 5000 },
			{ "buy_4", 12000 }, { "buy_4_first", 12000 }, { "buy_5", 16000 }, { "buy_6", 100000 }
		};

		private readonly GameManager _gameManager;
		private Action<bool> _onResult;

		public IapManager(GameManager gameManager)
		{
			_gameManager = gameManager;
		}

		public bool IsBuyFirst3
		{
			get { return PlayerPrefsManager.IsTrue("buy_3_first", 0); }
		}

		public bool IsBuyFirst4
		{
			get { return PlayerPrefsManager.IsTrue("buy_4_first", 0); }
		}

		/// <summary>
		/// Asks the store for the product; the result goes to onResult, false without a store.
		/// </summary>
		public void BuyProductId(string productId, Action<bool> onResult)
		{
			_onResult = onResult;
			if (IapStoreManager.StoreController == null)
			{
				OnPurchaseFailed();
				return;
			}
			IapStoreManager.StoreController.InitiatePurchase(productId);
		}

		public void OnPurchased(string productId)
		{
			int caps;
			if (Caps.TryGetValue(productId, out caps))
			{
				PlayerCaps.WriteCaps(PlayerCaps.GetCaps() + caps);
			}
			if (productId.EndsWith("_first"))
			{
				PlayerPrefs.SetInt(productId, 1);
			}
			_gameManager.ChangeCaps(productId);
			Finish(true);
		}

		public void OnPurchaseFailed()
		{
			Finish(false);
		}

		private void Finish(bool success)
		{
			if (_onResult != null)
			{
				_onResult(success);
			}
			_onResult = null;
		}

		/// <summary>
		/// Time left of the first-purchase offer, which ends at midnight, as hh:mm:ss.
		/// </summary>
		public string GetStockTime()
		{
			return (DateTime.Today.AddDays(1) - DateTime.Now).ToString(@"hh\:mm\:ss");
		}
	}
}
