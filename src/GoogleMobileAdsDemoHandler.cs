/*
 * An in-app purchase processor: it accepts only the SKUs in its fixed list and finishes every
 * completed purchase it receives. It supplies null as the Android public key.
 */
using GoogleMobileAds.Api;
using UnityEngine;

public class GoogleMobileAdsDemoHandler : IDefaultInAppPurchaseProcessor
{
    public string AndroidPublicKey
    {
        get
        {
            return null;
        }
    }
    private readonly string[] validSkus = { "android.test.purchased" };

    public void ProcessCompletedInAppPurchase(IInAppPurchaseResult result)
    {
        result.FinishPurchase();
    }

    /// <summary>
    /// Exact, case-sensitive comparison against each listed SKU. Any other string, including null,
    /// returns false.
    /// </summary>
    public bool IsValidPurchase(string sku)
    {
        foreach (var validSku in validSkus)
        {
            if (sku == validSku)
            {
                return true;
            }
        }
        return false;
    }
}
