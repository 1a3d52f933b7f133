// Stand-in for Stan's Assets iOS Native StoreKit (SA.IOSNative.StoreKit, SA.Common.*): loads the store's products, sells nothing.
using System;
using System.Collections.Generic;
using SA.Common.Models;
using SA.Common.Pattern;

namespace SA.Common.Pattern
{
    public abstract class Singleton<T> where T : class, new()
    {
        private static T instance;
        public static T Instance => instance ??= new T();
    }
}

namespace SA.Common.Models
{
    public class Error
    {
        public int Code { get; set; }
        public string Message { get; set; }
    }

    public class Result
    {
        public Error Error { get; set; }
        public bool IsSucceeded => Error == null;
    }
}

namespace SA.IOSNative.StoreKit
{
    public class Product
    {
        public string Id { get; set; }
        public bool IsAvailable { get; set; }
    }

    public class PaymentManager : Singleton<PaymentManager>
    {
        // The products set up for the game in the store (one per purchase handler).
        private static readonly string[] ShangPinIds = { "ZuanShi120", "ZuanShi300", "ZuanShi1800", "ZuanShi37080", "ZuanShi5120", "ZuanShi12900", "ShengMingShu", "HuangJinShu" };

        public static event Action<Result> OnStoreKitInitComplete;

        public List<Product> Products { get; } = new List<Product>();
        public bool IsStoreLoaded { get; private set; }
        /// <summary>
        /// Both values are fixed here, while the real StoreKit wrapper reports whether a load is
        /// pending and whether the device allows purchases.
        /// </summary>
        public bool IsWaitingLoadResult => false;
        public bool IsInAppPurchasesEnabled => true;

        public void LoadStore(bool forceLoad)
        {
            if (!IsStoreLoaded || forceLoad)
            {
                Products.Clear();
                // The products come from the fixed ids, all available, without asking the store.
                foreach (string id in ShangPinIds) Products.Add(new Product { Id = id, IsAvailable = true });
                IsStoreLoaded = true;
            }
            OnStoreKitInitComplete?.Invoke(new Result());
        }
    }
}

public static class PaymentManagerExample
{
    public static void init() { }
}
