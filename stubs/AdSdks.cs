// Stand-ins for the Heyzap and Chartboost ad SDKs. No ad network is reached and no ad is shown: each call
// prints one line saying what was asked, and no interstitial is ever cached.
public static class HeyzapAds
{
    public const int FLAG_NO_OPTIONS = 0;

    public static void start(string publisherId, int options) { System.Console.WriteLine("ad: Heyzap start " + publisherId); }
}

public static class HZInterstitialAd
{
    public static void show(string tag) { System.Console.WriteLine("ad: Heyzap show interstitial"); }
}

public class CBLocation
{
    public static readonly CBLocation Default = new CBLocation("Default");
    readonly string name;

    CBLocation(string name) { this.name = name; }

    public override string ToString() { return name; }
}

public static class Chartboost
{
    public static void init(string appId, string appSignature, string customId, string unityVersion, bool autoCache)
    {
        System.Console.WriteLine("ad: Chartboost init " + appId);
    }

    public static bool hasCachedInterstitial(CBLocation location) { return false; }

    public static void cacheInterstitial(CBLocation location) { System.Console.WriteLine("ad: Chartboost cache interstitial at " + location); }

    public static void showInterstitial(CBLocation location) { System.Console.WriteLine("ad: Chartboost show interstitial at " + location); }
}
