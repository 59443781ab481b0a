// Stand-in for the Prime31 Google billing plug-in, not a rebuild of it: the store answers
// unpaid. Only test code may set GoogleIAB.paid; then purchases succeed and are listed.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

namespace Prime31
{
    public class GooglePurchase
    {
        public string productId;
        public override string ToString() { return "GooglePurchase " + productId; }
    }

    public class GoogleSkuInfo
    {
        public string productId;
        public string price;
    }

    public static class GoogleIABManager
    {
        public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
#pragma warning disable 67
        public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
#pragma warning restore 67
        public static event Action<GooglePurchase> purchaseSucceededEvent;

        /// <summary>
        /// SKU details always come back empty, unlike the real query.
        /// </summary>
        internal static void Inventory(List<GooglePurchase> purchases) { queryInventorySucceededEvent?.Invoke(purchases, new List<GoogleSkuInfo>()); }
        internal static void Purchased(GooglePurchase purchase) { purchaseSucceededEvent?.Invoke(purchase); }
    }

    public static class GoogleIAB
    {
        /// <summary>False: the store answers unpaid. Test code alone may set it.</summary>
        public static bool paid;
        internal static readonly List<string> bought = new List<string>();

        public static void init(string publicKey) { Debug.Log("GoogleIAB.init"); }

        public static void queryInventory(string[] skus)
        {
            Debug.Log("GoogleIAB.queryInventory " + string.Join(",", skus ?? new string[0]));
            GoogleIABManager.Inventory(bought.Select(id => new GooglePurchase { productId = id }).ToList());
        }

        public static void purchaseProduct(string sku)
        {
            Debug.Log("GoogleIAB.purchaseProduct " + sku);
            // Unpaid, nothing is reported; the real plug-in raises a failure event for a purchase
            // that does not complete.
            if (!paid) return;
            bought.Add(sku);
            GoogleIABManager.Purchased(new GooglePurchase { productId = sku });
        }

        public static void consumeProduct(string sku)
        {
            Debug.Log("GoogleIAB.consumeProduct " + sku);
            bought.Remove(sku);
        }
    }

    public static class Utils
    {
        public static void logObject(object obj) { Debug.Log(JsonConvert.SerializeObject(obj)); }
    }
}
