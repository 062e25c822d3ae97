// Stand-in for the Soomla store (billing). Nothing is ever paid: buying an item that the
// initialized assets hold is answered as cancelled; an unknown item, or a store not yet
// initialized, throws. Restoring finds nothing. Only a test's own call to TestOnlyPay raises a
// completed purchase.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Soomla.Store {
	public interface IStoreAssets {
		int GetVersion ();
		VirtualCurrency[] GetCurrencies ();
		VirtualGood[] GetGoods ();
		VirtualCurrencyPack[] GetCurrencyPacks ();
		VirtualCategory[] GetCategories ();
	}

	public abstract class PurchaseType { }

	public class PurchaseWithMarket : PurchaseType {
		public PurchaseWithMarket (string productId, double price) { }
	}

	public abstract class PurchasableVirtualItem {
		public readonly string Name, ItemId;
		protected PurchasableVirtualItem (string name, string description, string itemId, PurchaseType purchaseType) {
			Name = name; ItemId = itemId;
		}
	}

	public abstract class VirtualGood : PurchasableVirtualItem {
		protected VirtualGood (string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) { }
	}

	public class LifetimeVG : VirtualGood {
		public LifetimeVG (string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) { }
	}

	public class VirtualCurrency { }
	public class VirtualCurrencyPack { }
	public class VirtualCategory { }

	public static class StoreEvents {
		public static event Action OnSoomlaStoreInitialized;
		public static event Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
		public static event Action<PurchasableVirtualItem> OnMarketPurchaseCancelled;
		// The stand-in raises no store error, so it keeps no handler for one.
		public static event Action<string> OnUnexpectedErrorInStore { add { } remove { } }

		internal static void Initialized () { if (OnSoomlaStoreInitialized != null) OnSoomlaStoreInitialized(); }
		internal static void Purchased (PurchasableVirtualItem item) { if (OnMarketPurchase != null) OnMarketPurchase(item, "", new Dictionary<string, string>()); }
		internal static void Cancelled (PurchasableVirtualItem item) { if (OnMarketPurchaseCancelled != null) OnMarketPurchaseCancelled(item); }
	}

	public static class SoomlaStore {
		static VirtualGood[] goods;
		public static bool Initialized { get { return goods != null; } }

		public static void Initialize (IStoreAssets assets) {
			goods = assets.GetGoods();
			StoreEvents.Initialized();
		}

		public static void RestoreTransactions () { }

		internal static PurchasableVirtualItem Item (string itemId) {
			if (!Initialized) throw new InvalidOperationException("The store is not initialized");
			PurchasableVirtualItem item = goods.FirstOrDefault(g => g.ItemId == itemId);
			if (item == null) throw new ArgumentException("No item with id " + itemId);
			return item;
		}

		// For tests only (internal, seen by the tests' assembly alone): answers the item as paid.
		internal static void TestOnlyPay (string itemId) { StoreEvents.Purchased(Item(itemId)); }
	}

	public static class StoreInventory {
		public static void BuyItem (string itemId) {
			PurchasableVirtualItem item = SoomlaStore.Item(itemId);
			Debug.Log("Store: " + item.Name + " was not paid");
			StoreEvents.Cancelled(item);
		}
	}
}
