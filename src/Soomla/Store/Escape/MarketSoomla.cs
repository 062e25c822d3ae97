/*
 * Supplies the store catalogue to SoomlaStore.Initialize: a single lifetime good, the premium
 * account, bought through the market product id premium_account at 0.99, with no currencies, packs
 * or categories.
 */
using UnityEngine;
using Soomla.Store;

namespace Soomla.Store.Escape{
	public class MarketSoomla : IStoreAssets {
		public const string PREMIUM_ACCOUNT = "premium_account";
		
		public static VirtualGood PREMIUM_ACCOUNT_LTVG = new LifetimeVG("Premium Account",
		                                                                "Buy a premium account and help the game to get better!",
		                                                                "pc_id",
		                                                                new PurchaseWithMarket(PREMIUM_ACCOUNT, 0.99));
		
		public int GetVersion(){
			return 0;
		}
		
		public VirtualCurrency[] GetCurrencies(){
			return new VirtualCurrency[]{};
		}
		
		public VirtualGood[] GetGoods(){
			// MarketStore.BuyPremiumAccount buys this same good by its ItemId.
			return new VirtualGood[]{PREMIUM_ACCOUNT_LTVG};
		}
		
		public VirtualCurrencyPack[] GetCurrencyPacks(){
			return new VirtualCurrencyPack[]{};
		}
		
		public VirtualCategory[] GetCategories(){
			return new VirtualCategory[]{};
		}
	}
}
