// Stand-in for the AdMob plug-in (namespace admob), written for this project; no ad is shown: each
// call prints what it does. The interstitial is ready once loaded after initAdmob and is used up
// when shown.
using System;
using System.Collections.Generic;

namespace admob
{
    public enum AdSize
    {
        Banner,
        MediumRectangle
    }

    public enum AdPosition
    {
        TOP_CENTER,
        BOTTOM_LEFT
    }

    public class Admob
    {
        static Admob instance;
        bool initialized, interstitial;
        readonly HashSet<string> banners = new HashSet<string>();

        public static Admob Instance()
        {
            return instance ?? (instance = new Admob());
        }

        public void initAdmob(string bannerId, string interstitialId)
        {
            Console.WriteLine("AdMob: initialised " + bannerId + ", " + interstitialId);
            initialized = true;
        }

        public void loadInterstitial()
        {
            interstitial = initialized;
            Console.WriteLine("AdMob: interstitial " + (interstitial ? "loaded" : "not loaded, AdMob is not initialised"));
        }

        public bool isInterstitialReady()
        {
            return interstitial;
        }

        public void showInterstitial()
        {
            Console.WriteLine(interstitial ? "AdMob: showing interstitial" : "AdMob: no interstitial is loaded");
            interstitial = false;
        }

        public void showBannerRelative(AdSize size, AdPosition position, int marginY, string instanceName)
        {
            banners.Add(instanceName);
            Console.WriteLine("AdMob: banner " + instanceName + " shown, " + size + " at " + position);
        }

        public void removeBanner(string instanceName)
        {
            if (banners.Remove(instanceName))
            {
                Console.WriteLine("AdMob: banner " + instanceName + " removed");
            }
        }
    }
}
