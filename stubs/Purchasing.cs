// Stand-in for Unity IAP, the store for real-money purchases. A billing service is not rebuilt:
// this store knows no prices and declines every purchase, unless a test's own call sets
// UnityPurchasing.TestCompletesPurchases.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType
	{
		Consumable
	}

	public enum PurchaseProcessingResult
	{
		Complete,
		Pending
	}

	public enum InitializationFailureReason
	{
		PurchasingUnavailable
	}

	public enum PurchaseFailureReason
	{
		PaymentDeclined
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller);

		void OnInitializeFailed(InitializationFailureReason error);

		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);

		void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }

		void InitiatePurchase(string productId);
	}

	public class ProductDefinition
	{
		public string id;
	}

	public class ProductMetadata
	{
		public string localizedPriceString = string.Empty;
	}

	public class Product
	{
		public ProductDefinition definition = new ProductDefinition();
		public ProductMetadata metadata = new ProductMetadata();
	}

	public class ProductCollection
	{
		internal readonly List<Product> _products = new List<Product>();

		public Product WithID(string id)
		{
			return _products.Find(p => p.definition.id == id);
		}
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct;
	}

	public class StandardPurchasingModule
	{
		public static StandardPurchasingModule Instance()
		{
			return new StandardPurchasingModule();
		}
	}

	public class ConfigurationBuilder
	{
		internal readonly ProductCollection _products = new ProductCollection();

		public static ConfigurationBuilder Instance(StandardPurchasingModule module)
		{
			return new ConfigurationBuilder();
		}

		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			Product product = new Product();
			product.definition.id = id;
			_products._products.Add(product);
			return this;
		}
	}

	public static class UnityPurchasing
	{
		/// <summary>
		/// Set only by a test: the store then completes purchases instead of declining them.
		/// </summary>
		public static bool TestCompletesPurchases;

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			listener.OnInitialized(new Store(listener, builder._products));
		}

		private class Store : IStoreController
		{
			private readonly IStoreListener _listener;

			public Store(IStoreListener listener, ProductCollection products)
			{
				_listener = listener;
				this.products = products;
			}

			public ProductCollection products { get; private set; }

			public void InitiatePurchase(string productId)
			{
				Product product = products.WithID(productId);
				if (TestCompletesPurchases && product != null)
				{
					Debug.Log("Store: " + productId + " bought");
					_listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
				}
				else
				{
					Debug.Log("Store: " + productId + " declined");
					_listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
				}
			}
		}
	}
}
