// Stand-ins for the Prime31 Android plug-ins (Etcetera, AdMob, Play Game Services): each prints what the device would show.
using System;
using System.Collections.Generic;

/// <summary>
/// The duration flag is ignored here; on Android it chooses between a short and a long toast.
/// </summary>
public static class EtceteraAndroid
{
    internal static string[] _alertButtons;
    private static bool _progressShown;

    public static void askForReview(int launchesUntilPrompt, int hoursUntilPrompt, int hoursBetweenPrompts, string title, string message, bool isAmazonAppStore)
    {
        Console.WriteLine("[review prompt] after " + launchesUntilPrompt + " launches and " + hoursUntilPrompt + " hours, then every "
            + hoursBetweenPrompts + " hours" + (isAmazonAppStore ? " (Amazon)" : "") + ": " + title + " / " + message);
    }

    public static void showToast(string text, bool useShortDuration) { Console.WriteLine("[toast] " + text); }

    public static void showAlert(string title, string message, string positiveButton, string negativeButton)
    {
        _alertButtons = new[] { positiveButton, negativeButton };
        Console.WriteLine("[alert] " + title + ": " + message + " [" + positiveButton + "] [" + negativeButton + "]");
    }

    public static void showProgressDialog(string title, string message)
    {
        _progressShown = true;
        Console.WriteLine("[progress dialog] " + title + " " + message);
    }

    public static void hideProgressDialog()
    {
        if (_progressShown) Console.WriteLine("[progress dialog hidden]");
        _progressShown = false;
    }
}

public static class EtceteraAndroidManager
{
    public static event Action<string> alertButtonClickedEvent;
    public static event Action alertCancelledEvent;

    /// <summary>For the host: the user presses that button of the open alert.</summary>
    public static void AnswerAlert(string button)
    {
        if (EtceteraAndroid._alertButtons == null || Array.IndexOf(EtceteraAndroid._alertButtons, button) < 0)
        {
            Console.WriteLine("[alert] no button " + button);
            return;
        }
        EtceteraAndroid._alertButtons = null;
        if (alertButtonClickedEvent != null) alertButtonClickedEvent(button);
    }

    /// <summary>For the host: the user cancels the open alert.</summary>
    public static void CancelAlert()
    {
        if (EtceteraAndroid._alertButtons == null) return;
        EtceteraAndroid._alertButtons = null;
        if (alertCancelledEvent != null) alertCancelledEvent();
    }
}

namespace Prime31
{
    public static class AdMobAndroid
    {
        /// <summary>The interstitial arrives at once.</summary>
        public static void requestInterstital(string adUnitId)
        {
            Console.WriteLine("[AdMob] interstitial requested: " + adUnitId);
            AdMobAndroidManager.Receive();
        }

        public static void displayInterstital() { Console.WriteLine("[AdMob] interstitial shown"); }
    }

    public static class AdMobAndroidManager
    {
        public static event Action interstitialReceivedAdEvent;
        /// <summary>Declared for the error path; nothing here fails.</summary>
        public static event Action<string> interstitialFailedToReceiveAdEvent;

        internal static void Receive()
        {
            if (interstitialReceivedAdEvent != null) interstitialReceivedAdEvent();
        }
    }

    public enum GPGToastPlacement { Top }

    public class GPGPlayerInfo
    {
        public string avatarUrl;
    }

    public static class PlayGameServices
    {
        private static bool _signedIn;
        public static HashSet<string> unlockedAchievements = new HashSet<string>();

        public static void setAchievementToastSettings(GPGToastPlacement placement, int offset)
        {
            Console.WriteLine("[Play Games] achievement toasts at " + placement + ", offset " + offset);
        }

        /// <summary>
        /// This never signs in, unlike the real call, which can sign a returning player in without
        /// any dialog.
        /// </summary>
        public static void attemptSilentAuthentication() { Console.WriteLine("[Play Games] silent sign-in: no stored account"); }

        public static GPGPlayerInfo getLocalPlayerInfo() { return new GPGPlayerInfo { avatarUrl = "content://local-player/avatar" }; }

        public static void loadProfileImageForUri(string uri) { Console.WriteLine("[Play Games] loading avatar image " + uri); }

        public static void reloadAchievementAndLeaderboardData() { Console.WriteLine("[Play Games] achievement and leaderboard data reloaded"); }

        public static void unlockAchievement(string achievementId, bool fullyUnlocked)
        {
            if (unlockedAchievements.Add(achievementId)) Console.WriteLine("[Play Games] achievement unlocked: " + achievementId);
        }

        public static bool isSignedIn() { return _signedIn; }

        public static void authenticate()
        {
            // This signs in at once, with no dialog or callback; the real call goes through
            // Google's sign-in flow.
            _signedIn = true;
            Console.WriteLine("[Play Games] signed in");
        }

        public static void showAchievements() { Console.WriteLine("[Play Games] achievements screen"); }

        public static void showLeaderboards() { Console.WriteLine("[Play Games] leaderboards screen"); }
    }
}
