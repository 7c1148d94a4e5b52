// Stand-ins for the StartApp ads plug-in, the Tapjoy plug-in and the game's remote event-logging service: each prints what it would do.
using System;

namespace StartApp
{
    public static class StartAppWrapper
    {
        public interface AdEventListener
        {
            void onReceiveAd();
            void onFailedToReceiveAd();
        }

        /// <summary>The ad arrives at once.</summary>
        public static void loadAd(AdEventListener listener)
        {
            Console.WriteLine("[StartApp] ad loaded");
            listener.onReceiveAd();
        }

        public static void showAd() { Console.WriteLine("[StartApp] ad shown"); }
    }
}

namespace Tapjoy
{
    /// <summary>Nothing of Tapjoy is called; this holds the namespace.</summary>
    public static class TapjoyPlugin { }
}

public static class RemoteEventLogger
{
    public static void LogEvent(string game, string level, string user, string message, string details)
    {
        Console.WriteLine("[remote log] " + game + " " + level + " " + user + " " + message + " " + details);
    }
}
