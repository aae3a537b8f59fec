// Stand-in for the StartApp SDK's wrapper. No StartApp advert can be loaded or shown here, so
// onBackPressed answers that none was shown.
using System;

namespace StartApp
{
    public static class StartAppWrapper
    {
        public static void loadAd() => Console.WriteLine("StartApp: exit advert asked for (none can load here)");

        public static bool onBackPressed(string gameObjectName) => false;
    }
}
