// Stand-in for the publisher SDK's billing (TabTale): nothing is bought; a purchase request fails; only a test's own call marks a product bought.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace TabTale
{
    /// <summary>Bought product ids live in this stand-in's memory only, which only MarkPurchasedForTest adds to; EngineHost.Reset clears them.</summary>
    public static class BillingService
    {
        static readonly HashSet<string> bought = new HashSet<string>();

        public static bool IsPurchased(string iapId) { return bought.Contains(iapId); }

        /// <summary>Asks to buy: billing is not available, so onDone gets a Failed result (at once).</summary>
        public static void Purchase(string iapId, Action<PurchaseIAPResult> onDone)
        {
            Debug.Log("BillingService: purchase of '" + iapId + "' not available (stand-in)");
            onDone?.Invoke(new PurchaseIAPResult(new InAppPurchasableItem { id = iapId }, PurchaseIAPResultCode.Failed, BillerErrors.BILLING_UNAVAILABLE));
        }

        /// <summary>For a test's own call only: marks a product bought.</summary>
        public static void MarkPurchasedForTest(string iapId) { bought.Add(iapId); }

        internal static void ResetState() { bought.Clear(); }
    }
}
