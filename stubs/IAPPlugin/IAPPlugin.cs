// Stand-in for the IAPPlugin billing service: it always answers unpaid, so nothing is bought or restored.
using UnityEngine;

public static class IAPPlugin
{
    public static void BuyProduct(string productId) { Debug.Log("IAPPlugin: " + productId + " not paid, nothing bought"); }

    public static void RestorePurchases() { Debug.Log("IAPPlugin: no purchases to restore"); }
}
