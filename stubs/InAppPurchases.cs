// Stand-in for the store's billing plug-in: kept across scenes, it answers every purchase unpaid
// (PurchaseFailed). Only a test's own call may make it answer PurchaseSuccessful.
using System;
using UnityEngine;

public class PELDERIXInAppPurchases : MonoBehaviour
{
    [Serializable]
    public class SKU
    {
        public string ID;
    }

    public static PELDERIXInAppPurchases instance;
    public SKU[] SKUS;
    internal bool answersPaid;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public static void PurchaseItem(string id, IGSSInAppPurchases listener)
    {
        Debug.Log("Billing: purchase " + id);
        if (instance.answersPaid)
        {
            listener.PurchaseSuccessful(id);
        }
        else
        {
            listener.PurchaseFailed(id);
        }
    }
}
