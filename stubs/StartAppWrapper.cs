// Plain stand-in for the ad SDK's wrapper: no ad service is reached, and with no ad open here the
// back press is never taken.
using UnityEngine;

namespace StartApp
{
    public static class StartAppWrapper
    {
        public static void loadAd() { Engine.Print("ad: loaded"); }

        public static bool onBackPressed(string gameObjectName) { return false; }
    }
}
