// Stand-in for the publisher SDK's billing (TabTale): nothing is bought; a purchase request fails; only a test's own call marks a product bought.
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace TabTale
{
    /// <summary>Bought product ids are kept in PlayerPrefs "PSDKBillingIAPs" (a JSON list), which only MarkPurchasedForTest adds to.</summary>
    public static class BillingService
    {
        const string Key = "PSDKBillingIAPs";

        public static bool IsPurchased(string iapId) { return Bought().Contains(iapId); }

        /// <summary>Asks to buy: billing is not available, so onDone gets a Failed result (at once).</summary>
        public static void Purchase(string iapId, Action<PurchaseIAPResult> onDone)
        {
            Debug.Log("BillingService: purchase of '" + iapId + "' not available (stand-in)");
            onDone?.Invoke(new PurchaseIAPResult(new InAppPurchasableItem { id = iapId }, PurchaseIAPResultCode.Failed, BillerErrors.BILLING_UNAVAILABLE));
        }

        /// <summary>For a test's own call only: marks a product bought.</summary>
        public static void MarkPurchasedForTest(string iapId)
        {
            var bought = Bought();
            if (!bought.Contains(iapId)) bought.Add(iapId);
            PlayerPrefs.SetString(Key, JsonSerializer.Serialize(bought));
            PlayerPrefs.Save();
        }

        static List<string> Bought()
        {
            string json = PlayerPrefs.GetString(Key, "");
            if (string.IsNullOrEmpty(json)) return new List<string>();
            try { return JsonSerializer.Deserialize<List<string>>(json) ?? new List<string>(); }
            catch (JsonException) { return new List<string>(); }
        }
    }
}
