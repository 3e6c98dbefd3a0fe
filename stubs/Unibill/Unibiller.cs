// Stand-in for the Unibill billing plug-in and the app store behind it (not served here). It
// answers unpaid: a purchase fails and is logged. Only a test's own call sets storePaysForTests;
// then a purchase is counted, gets a receipt and raises onPurchaseComplete.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public enum PurchaseType { Consumable, NonConsumable }

public class PurchasableItem
{
    public string Id;
    public PurchaseType PurchaseType;
    public string receipt;
}

public static class Unibiller
{
    public static bool storePaysForTests;
    public static event Action onPurchaseComplete;
    public static event Action<bool> onTransactionsRestored;

    static readonly List<PurchasableItem> items = new List<PurchasableItem>();
    static readonly Dictionary<string, int> counts = new Dictionary<string, int>();

    public static bool Initialised { get; private set; }

    public static PurchasableItem[] AllPurchasableItems { get { return items.ToArray(); } }

    /// <summary>Adds these items to the catalogue, which is empty until a caller names some.</summary>
    public static void Initialise(params PurchasableItem[] catalogue)
    {
        foreach (var item in catalogue)
            if (GetPurchasableItemById(item.Id) == null) items.Add(item);
        Initialised = true;
    }

    public static PurchasableItem GetPurchasableItemById(string id) { return items.FirstOrDefault(i => i.Id == id); }

    public static int GetPurchaseCount(PurchasableItem item)
    {
        int count;
        return counts.TryGetValue(item.Id, out count) ? count : 0;
    }

    public static void initiatePurchase(string id, string payload)
    {
        var item = GetPurchasableItemById(id);
        if (item == null || !storePaysForTests)
        {
            Debug.Log("Unibill: purchase of " + id + " failed" + (item == null ? ": unknown item" : ": not paid"));
            return;
        }
        counts[id] = GetPurchaseCount(item) + 1;
        item.receipt = "receipt-" + id + "-" + counts[id];
        if (onPurchaseComplete != null) onPurchaseComplete();
    }

    /// <summary>Succeeds only when the store has recorded a purchase.</summary>
    public static void restoreTransactions()
    {
        bool restored = counts.Values.Sum() > 0;
        Debug.Log("Unibill: restore " + (restored ? "succeeded" : "failed"));
        if (onTransactionsRestored != null) onTransactionsRestored(restored);
    }

    /// <summary>For tests: a new store session, unpaid, with no items, purchases or listeners.</summary>
    public static void Reset()
    {
        items.Clear();
        counts.Clear();
        onPurchaseComplete = null;
        onTransactionsRestored = null;
        Initialised = storePaysForTests = false;
    }
}
