/*
 * Static bridge to the Soomla store. StartMarket subscribes the purchase handlers and initializes
 * the store once, and BuyPremiumAccount and RestorePremiumAccount send requests. Results come back
 * through the handlers, which update ConfigurationData and drive the MarketControl found in the
 * scene.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Soomla.Store;

namespace Soomla.Store.Escape{
	public class MarketStore : MonoBehaviour {
		
	
		public static void StartMarket(){
			//Events
			StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreInitialized;
			StoreEvents.OnMarketPurchase += onMarketPurchase;
			StoreEvents.OnMarketPurchaseCancelled += onMarketPurchaseCancelled;
			StoreEvents.OnUnexpectedErrorInStore	+= onUnexpectedErrorInStore;
			
			if (!SoomlaStore.Initialized){
				SoomlaStore.Initialize(new MarketSoomla());
			}
		}
		
		//Events
		public static void onSoomlaStoreInitialized()   {
		}
		
		public static void onMarketPurchase(PurchasableVirtualItem pvi, string payload,Dictionary<string,string>extra) {
			Debug.Log("Market: Purchase Successul");
			// Each handler looks up MarketControl at call time, so one must be in the loaded
			// scene.
			MarketControl marketControl = (MarketControl)FindObjectOfType(typeof(MarketControl));
			// Premium is granted only once; a purchase event for an account that is already
			// premium changes nothing.
			if(!ConfigurationData.GetPremiumAccount()){
				ConfigurationData.SetPremiumAccountTrue();
				marketControl.OverrideForPremium();
				marketControl.DisplayWaitingBackground(false);
			}
		}
		
		public static void onMarketPurchaseCancelled(PurchasableVirtualItem pvi) {
			Debug.Log("Market: User cancelled the purchase");
			MarketControl marketControl = (MarketControl)FindObjectOfType(typeof(MarketControl));
			marketControl.DisplayWaitingBackground(false);
		}
		
		public static void onUnexpectedErrorInStore(string message){
			Debug.Log("Market: Problem to connect with sotre");
			MarketControl marketControl = (MarketControl)FindObjectOfType(typeof(MarketControl));
			marketControl.DisplayErrorWindow(true);
		}
		
		//Buy
		public static void BuyPremiumAccount(){
			// Exceptions thrown while starting the purchase are only logged; outcomes arrive
			// through the event handlers.
			try{
				StoreInventory.BuyItem(MarketSoomla.PREMIUM_ACCOUNT_LTVG.ItemId);
			}
			catch(Exception e){
				Debug.Log("Market: " + e.Message);
			}
		}
		
		
		//Restore
		public static void RestorePremiumAccount(){
			SoomlaStore.RestoreTransactions();
			Debug.Log("Market: Restoring");
		}
	}
}
