// Stand-in for Google Mobile Ads' banner: creating and destroying it are printed; no ad is shown.
using System;

namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top,
        Bottom
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class BannerView
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            Console.WriteLine("Ads: banner " + adUnitId + " at " + position);
        }

        public void Destroy()
        {
            Console.WriteLine("Ads: banner destroyed");
        }
    }
}
