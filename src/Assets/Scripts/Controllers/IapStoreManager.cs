/*
 * Registers every product id with the store as consumable and hands the store's answers to
 * IapManager: a success credits the purchase, and a failure reports false to whoever is waiting.
 * StoreController stays null until initialisation succeeds, and while it is null
 * IapManager.BuyProductId fails at once.
 */
using UnityEngine;
using UnityEngine.Purchasing;

namespace Assets.Scripts.Controllers
{
	/// <summary>
	/// Initialises the store with the game's products and hands its answers to IapManager.
	/// </summary>
	public class IapStoreManager : IStoreListener
	{
		private static readonly string[] ProductIds =
		{
			"buy_0", "buy_1", "buy_2", "buy_3", "buy_4", "buy_5", "buy_6", "buy_3_first", "buy_4_first", "sacrifice_innos"
		};

		private readonly IapManager _iapManager;

		public IapStoreManager(IapManager iapManager)
		{
			_iapManager = iapManager;
			ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
			foreach (string productId in ProductIds)
			{
				builder.AddProduct(productId, ProductType.Consumable);
			}
			UnityPurchasing.Initialize(this, builder);
		}

		/// <summary>
		/// Static, so IapManager can reach it without holding this object; a failed initialisation
		/// only logs and leaves it null.
		/// </summary>
		public static IStoreController StoreController { get; private set; }

		public void OnInitialized(IStoreController controller)
		{
			StoreController = controller;
		}

		public void OnInitializeFailed(InitializationFailureReason error)
		{
			Debug.Log("Store not initialised: " + error);
		}

		public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
		{
			_iapManager.OnPurchased(e.purchasedProduct.definition.id);
			return PurchaseProcessingResult.Complete;
		}

		public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
		{
			_iapManager.OnPurchaseFailed();
		}
	}
}
