// Stand-in for the billing part of the VoxelBusters native plugins: there is no store, so it answers
// unpaid: a purchase ends FAILED and a restore returns nothing. Only a test's own call to
// SetPaidForTest makes a product paid. The product list (NPSettings) is filled by the start.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace VoxelBusters.NativePlugins
{
    public enum eBillingTransactionState { PURCHASED, FAILED, RESTORED }

    public enum eBillingTransactionVerificationState { NOT_CHECKED, SUCCESS, FAILED }

    public class BillingProduct
    {
        public string ProductIdentifier { get; set; }
    }

    public class BillingTransaction
    {
        public string ProductIdentifier { get; set; }
        public eBillingTransactionState TransactionState { get; set; }
        public eBillingTransactionVerificationState VerificationState { get; set; }
    }

    public class Billing
    {
        public static event Action<BillingProduct[], string> DidFinishRequestForBillingProductsEvent;
        public static event Action<BillingTransaction> DidFinishProductPurchaseEvent;
        public static event Action<BillingTransaction[], string> DidFinishRestoringPurchasesEvent;

        static readonly HashSet<string> paid = new HashSet<string>();

        public static void SetPaidForTest(string productIdentifier, bool isPaid)
        {
            if (isPaid) paid.Add(productIdentifier);
            else paid.Remove(productIdentifier);
        }

        /// <summary>
        /// Hands back the very products it was given, with no store lookup and within the call,
        /// whereas the real plugin fetches their details from the platform store and reports later.
        /// </summary>
        public void RequestForBillingProducts(BillingProduct[] products)
        {
            UnityPlayer.Print("Billing: " + products.Length + " products requested");
            DidFinishRequestForBillingProductsEvent?.Invoke(products, null);
        }

        /// <summary>
        /// Decides at once with no store: the purchase is PURCHASED only if SetPaidForTest marked
        /// this identifier, otherwise FAILED, whereas the real plugin asks the platform store and
        /// reports later.
        /// </summary>
        public void BuyProduct(BillingProduct product)
        {
            bool ok = paid.Contains(product.ProductIdentifier);
            UnityPlayer.Print("Billing: purchase of " + product.ProductIdentifier + (ok ? " PURCHASED" : " FAILED"));
            DidFinishProductPurchaseEvent?.Invoke(new BillingTransaction
            {
                ProductIdentifier = product.ProductIdentifier,
                TransactionState = ok ? eBillingTransactionState.PURCHASED : eBillingTransactionState.FAILED,
                VerificationState = ok ? eBillingTransactionVerificationState.SUCCESS : eBillingTransactionVerificationState.FAILED
            });
        }

        public void RestorePurchases()
        {
            BillingTransaction[] restored = paid.Select(id => new BillingTransaction
            {
                ProductIdentifier = id,
                TransactionState = eBillingTransactionState.RESTORED,
                VerificationState = eBillingTransactionVerificationState.SUCCESS
            }).ToArray();
            UnityPlayer.Print("Billing: " + restored.Length + " purchases restored");
            DidFinishRestoringPurchasesEvent?.Invoke(restored, null);
        }
    }

    public static class NPBinding
    {
        public static Billing Billing { get; } = new Billing();
    }

    public class BillingSettings
    {
        public BillingProduct[] Products = new BillingProduct[0];
    }

    public static class NPSettings
    {
        public static BillingSettings Billing { get; } = new BillingSettings();
    }

    public static class StringExtensions
    {
        public static string GetPrintableString(this string s) { return s ?? "NULL"; }
    }
}
