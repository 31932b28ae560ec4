// Stand-in for the in-app billing plug-in for Android (IABAndroid, IABAndroidManager): it answers unpaid.
// A purchase raises purchaseFailedEvent for that product; only a test's own call of AnswerPaidForTest makes it answer paid.
using System;

public class IABAndroid
{
    static bool answerPaid;

    /// <summary>For a test's own use only: the next purchases succeed.</summary>
    public static void AnswerPaidForTest(bool paid) { answerPaid = paid; }

    public static void init(string publicKey) { }
    public static void restoreTransactions() { IABAndroidManager.transactionsRestoredEvent?.Invoke(); }
    public static void purchaseProduct(string productId)
    {
        if (answerPaid) IABAndroidManager.purchaseSucceededEvent?.Invoke(productId);
        else IABAndroidManager.purchaseFailedEvent?.Invoke(productId);
    }
}

public class IABAndroidManager
{
    public static Action<bool> billingSupportedEvent;
    public static Action<string, string> purchaseSignatureVerifiedEvent;
    public static Action<string> purchaseSucceededEvent, purchaseCancelledEvent, purchaseRefundedEvent, purchaseFailedEvent;
    public static Action transactionsRestoredEvent;
    public static Action<string> transactionRestoreFailedEvent;
}
