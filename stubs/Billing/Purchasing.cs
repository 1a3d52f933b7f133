// Stand-in for Unity IAP (UnityEngine.Purchasing, Codeless IAP buttons): the store answers every purchase unpaid.
using System;
using UnityEngine.Events;

namespace UnityEngine.Purchasing
{
    /// <summary>
    /// Unity IAP's failure reasons also include UserCancelled, ProductUnavailable, Unknown and
    /// more; this stub has only two.
    /// </summary>
    public enum PurchaseFailureReason { PaymentDeclined, DuplicateTransaction }

    public class ProductDefinition
    {
        public string id;
    }

    public class Product
    {
        public ProductDefinition definition;
    }

    public class IAPButton : MonoBehaviour
    {
        [Serializable]
        public class OnPurchaseFailedEvent : UnityEvent<Product, PurchaseFailureReason> { }

        public string productId;
        public OnPurchaseFailedEvent onPurchaseFailed = new OnPurchaseFailedEvent();

        public void PurchaseProduct()
        {
            onPurchaseFailed.Invoke(new Product { definition = new ProductDefinition { id = productId } }, PurchaseFailureReason.PaymentDeclined);
        }
    }
}
