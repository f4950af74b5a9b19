// Stand-ins for the app store's in-app purchases and the reward-video service that GameController
// uses. Every purchase answers unpaid and no product has a price, and a reward video is never
// available, unless a test's own call sets that.
using System;
using System.Collections.Generic;

public static class Store
{
    static bool paid;
    static readonly Dictionary<string, string> prices = new Dictionary<string, string>();

    /// <summary>Asks the store to buy the product; the answer says whether it was paid.</summary>
    public static void Purchase(string product, Action<bool> answer) => answer(paid);

    /// <summary>The store's price label for the product, or null when it has none.</summary>
    public static string Price(string product) => prices.TryGetValue(product, out string p) ? p : null;

    /// <summary>For tests only.</summary>
    public static void SetForTest(bool answerPaid, string product = null, string price = null)
    {
        paid = answerPaid;
        prices.Clear();
        if (product != null)
        {
            prices[product] = price;
        }
    }
}

public static class RewardVideo
{
    static bool available;

    public static bool IsAvailable() => available;

    /// <summary>Plays a video if one is available; the answer says whether it was watched to the end.</summary>
    public static void Show(Action<bool> watchedToEnd) => watchedToEnd(available);

    /// <summary>For tests only.</summary>
    public static void SetForTest(bool videoAvailable) => available = videoAvailable;
}
