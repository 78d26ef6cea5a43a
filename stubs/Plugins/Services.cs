// Stand-in for the share, haptics and ad plugins: no device services here, so each prints what it would do.
using System;

namespace SocialConnector
{
    public static class SocialConnector
    {
        // The share sheet: prints what would be shared.
        public static void Share(string text, string url, string imagePath)
        {
            Console.WriteLine("[share] " + text + " | " + url + " | " + imagePath);
        }
    }
}

namespace TapticPlugin
{
    public static class TapticManager
    {
        // Whether haptic feedback may play; nothing vibrates here.
        public static bool isVibrateOn { get; set; } = true;
    }
}

// The ad service: shows no ad and calls back at once.
public class ADManager
{
    private static ADManager ins;

    public static ADManager Ins
    {
        get { return ins ?? (ins = new ADManager()); }
    }

    public void LoadVideoAd(Action onDone)
    {
        Console.WriteLine("[ad] video ad (none shown)");
        if (onDone != null)
        {
            onDone();
        }
    }

    public void LoadInterstitialAd(Action onClosed)
    {
        Console.WriteLine("[ad] interstitial ad (none shown)");
        if (onClosed != null)
        {
            onClosed();
        }
    }
}
