// Stand-in for the billing services (the cross-platform UM_InAppPurchaseManager and Android's
// AndroidInAppPurchaseManager). They are not rebuilt: Connect succeeds, the inventory holds the
// products the start lists, and every purchase answers unpaid.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UM_BillingConnectionResult
{
    public bool isSuccess;
}

public class UM_InAppProduct
{
    public string id;
}

public class UM_PurchaseResult
{
    public bool isSuccess;
    public UM_InAppProduct product;
}

public class UM_InAppPurchaseManager
{
    public static UM_InAppPurchaseManager Client = new UM_InAppPurchaseManager();

    public bool IsConnected { get; private set; }
    public event Action<UM_BillingConnectionResult> OnServiceConnected;
    public event Action<UM_PurchaseResult> OnPurchaseFinished;

    /// <summary>The store answers on the next frame.</summary>
    public void Connect()
    {
        Engine.NextFrame(() =>
        {
            IsConnected = true;
            Debug.Log("Billing connected");
            OnServiceConnected?.Invoke(new UM_BillingConnectionResult { isSuccess = true });
        });
    }

    /// <summary>
    /// The id is ignored and every product answers false, while the real manager reports the
    /// products that the account already owns.
    /// </summary>
    public bool IsProductPurchased(string id) => false;

    public void Purchase(string id)
    {
        Debug.Log("Billing: purchase of " + id + " answers unpaid");
        Engine.NextFrame(() => OnPurchaseFinished?.Invoke(new UM_PurchaseResult { isSuccess = false, product = new UM_InAppProduct { id = id } }));
    }
}

public class GoogleProductTemplate
{
    public string SKU, Title, LocalizedPrice;
    public string OriginalJson => "{\"productId\":\"" + SKU + "\",\"title\":\"" + Title + "\",\"price\":\"" + LocalizedPrice + "\"}";
}

public class AndroidInventory
{
    public List<GoogleProductTemplate> Products = new List<GoogleProductTemplate>();
    public GoogleProductTemplate GetProductDetails(string id) => Products.Find(p => p.SKU == id);
}

public class AndroidInAppPurchaseManager
{
    public static AndroidInAppPurchaseManager Client = new AndroidInAppPurchaseManager();
    public static AndroidInAppPurchaseManager Instance => Client;
    public AndroidInventory Inventory = new AndroidInventory();
    public void Purchase(string id) => UM_InAppPurchaseManager.Client.Purchase(id);
}
