// Stand-in for the Soomla store (billing). It is not a store and takes no payment: every purchase
// answers unpaid, a restore brings nothing back, and an item's balance stays 0 unless a test's own
// call to StoreInventory.GiveItem sets it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Store
{
    public interface IStoreAssets
    {
        int GetVersion();
        VirtualCurrency[] GetCurrencies();
        VirtualGood[] GetGoods();
        VirtualCurrencyPack[] GetCurrencyPacks();
        VirtualCategory[] GetCategories();
    }

    public class PurchaseWithMarket
    {
        public string productId;
        public double price;

        public PurchaseWithMarket(string productId, double price)
        {
            this.productId = productId;
            this.price = price;
        }
    }

    public class PurchasableVirtualItem
    {
        public string name, description, itemId;
        public PurchaseWithMarket purchaseType;

        public PurchasableVirtualItem(string name, string description, string itemId, PurchaseWithMarket purchaseType)
        {
            this.name = name;
            this.description = description;
            this.itemId = itemId;
            this.purchaseType = purchaseType;
        }
    }

    public class VirtualGood : PurchasableVirtualItem
    {
        public VirtualGood(string name, string description, string itemId, PurchaseWithMarket purchaseType)
            : base(name, description, itemId, purchaseType)
        {
        }
    }

    public class LifetimeVG : VirtualGood
    {
        public LifetimeVG(string name, string description, string itemId, PurchaseWithMarket purchaseType)
            : base(name, description, itemId, purchaseType)
        {
        }
    }

    public class SingleUseVG : VirtualGood
    {
        public SingleUseVG(string name, string description, string itemId, PurchaseWithMarket purchaseType)
            : base(name, description, itemId, purchaseType)
        {
        }
    }

    public class VirtualCurrency
    {
    }

    public class VirtualCurrencyPack
    {
    }

    public class VirtualCategory
    {
    }

    public static class StoreEvents
    {
        public static Action<PurchasableVirtualItem, string> OnItemPurchased;
    }

    public static class StoreInventory
    {
        internal static Dictionary<string, int> balances = new Dictionary<string, int>();

        public static int GetItemBalance(string itemId)
        {
            return balances.TryGetValue(itemId, out int balance) ? balance : 0;
        }

        /// <summary>For a test's own call only; nothing in the game or the host calls it.</summary>
        public static void GiveItem(string itemId, int amount)
        {
            balances[itemId] = GetItemBalance(itemId) + amount;
        }
    }

    public static class SoomlaStore
    {
        public static VirtualGood[] Goods { get; private set; }

        public static void Initialize(IStoreAssets storeAssets)
        {
            Goods = storeAssets.GetGoods();
            Console.WriteLine("Store: started with " + Goods.Length + " goods");
        }

        public static void RestoreTransactions()
        {
            Console.WriteLine("Store: restore found no purchases");
        }

        /// <summary>
        /// This stub only prints, never raises StoreEvents.OnItemPurchased, and leaves every
        /// balance unchanged. The real Soomla store starts a market purchase and raises that event
        /// when it succeeds.
        /// </summary>
        public static void BuyMarketItem(string productId, string payload)
        {
            Console.WriteLine("Store: " + productId + " not bought (unpaid)");
        }
    }
}
