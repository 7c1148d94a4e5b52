using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The game's level list: the level sheet shipped in Resources/Levels.txt, or the one last loaded
/// from Google Docs. A sheet is CSV with a header row, then a row a level: id, name, scene name and
/// the needed level ids separated by spaces.
/// </summary>
public static class GoogleLevelManager
{
    private static LevelSettings _levelSettings;

    public static LevelSettings GetLevelSettings()
    {
        if (_levelSettings == null)
        {
            _levelSettings = ParseLevels(((TextAsset) Resources.Load("Levels")).text);
        }
        return _levelSettings;
    }

    /// <summary>
    /// Downloads the level sheet from the address in the pref GOOGLE_DOCS_LEVELS_URL and puts it in use.
    /// </summary>
    public static void LoadGoogleDocs(bool showToast)
    {
        string sheet = DownloadSheet("GOOGLE_DOCS_LEVELS_URL", showToast);
        if (sheet == null)
            return;

        _levelSettings = ParseLevels(sheet);
        if (showToast)
        {
            EtceteraAndroid.showToast("Loaded " + _levelSettings._levelSettings.Count + " levels", false);
        }
    }

    public static LevelSettings ParseLevels(string sheet)
    {
        var settings = new LevelSettings();
        foreach (string[] row in ReadRows(sheet))
        {
            var level = new LevelMapSetting(int.Parse(row[0]), row[1], row[2]);
            level.AddNeededLevels(row[3].Split(' ').Where(x => x != string.Empty).Select(int.Parse).ToList());
            settings._levelSettings.Add(level);
        }
        return settings;
    }

    /// <summary>
    /// The CSV at the address in that pref, or null after logging a missing address or a failed download.
    /// </summary>
    public static string DownloadSheet(string urlPref, bool showToast)
    {
        string url = PlayerPrefs.GetString(urlPref, string.Empty);
        string error = "no address in " + urlPref;
        WWW www = null;
        if (url != string.Empty)
        {
            www = new WWW(url);
            error = www.error;
        }

        if (!string.IsNullOrEmpty(error))
        {
            LoggerManager.Error("Google Docs download failed: " + error);
            if (showToast)
            {
                EtceteraAndroid.showToast("Loading failed: " + error, false);
            }
            return null;
        }
        return www.text;
    }

    /// <summary>
    /// The rows of a CSV sheet after its header row, each split into its cells.
    /// </summary>
    public static List<string[]> ReadRows(string sheet)
    {
        return sheet.Split('\n').Skip(1).Select(line => line.Trim()).Where(line => line != string.Empty)
            .Select(line => line.Split(',')).ToList();
    }
}
