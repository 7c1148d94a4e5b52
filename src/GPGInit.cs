/*
 * On start, configures Google Play Games achievement toasts, tries a silent sign-in and caches the
 * local player's info for GetPlayerInfo. It then loads the avatar on Android, reloads achievement
 * and leaderboard data and unlocks a fixed list of achievement identifiers. The cached info is set
 * only here, so GetPlayerInfo returns null until Start has run.
 */
using UnityEngine;
using Prime31;

public class GPGInit : MonoBehaviour
{

    private GPGPlayerInfo _playerInfo;

    public void Start()
    {
        PlayGameServices.setAchievementToastSettings(GPGToastPlacement.Top, 50);
        // Sign-in is attempted without any UI, and the calls after it run straight away without
        // waiting for its outcome.
        PlayGameServices.attemptSilentAuthentication();
        
        // fetch the current player
        _playerInfo = PlayGameServices.getLocalPlayerInfo();
        // check if the player has a profile picture set in their account
        if (Application.platform == RuntimePlatform.Android && _playerInfo.avatarUrl != null)
            PlayGameServices.loadProfileImageForUri(_playerInfo.avatarUrl);
        
        PlayGameServices.reloadAchievementAndLeaderboardData();
        // Twenty-seven unlock calls follow, one per identifier, all passing the same false flag.
        // Covering another achievement means adding another line like these.
        PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_01", false);
        PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_02", false);
        PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_03", false);
        PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_04", false);
        PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_05", false);
        PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_06", false);
        PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_07", false);
        PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_08", false);
        PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_09", false);
        PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_10", false);
        PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_11", false);
        PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_12", false);
        PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_13", false);
        PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_14", false);
        PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_15", false);
        PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_16", false);
        PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_17", false);
        PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_18", false);
        PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_19", false);
        PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_20", false);
        PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_21", false);
        PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_22", false);
        PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_23", false);
        PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_24", false);
        PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_25", false);
        PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_26", false);
        PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_27", false);
    }

    /// <summary>
    /// Returns the info cached in Start; it is not fetched again if the signed-in player changes
    /// later.
    /// </summary>
    public GPGPlayerInfo GetPlayerInfo()
    {
        return _playerInfo;
    }

}
