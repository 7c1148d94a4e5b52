using System.Collections.Generic;

/// <summary>
/// The game's balance values, from the balance sheet on Google Docs: CSV with a header row, then a
/// row a value (key, value).
/// </summary>
public static class BalanceManager
{
    public static Dictionary<string, string> _balanceValues = new Dictionary<string, string>();

    /// <summary>
    /// Downloads the balance sheet from the address in the pref GOOGLE_DOCS_BALANCE_URL and puts it in use.
    /// </summary>
    public static void LoadGoogleDocs(bool showToast)
    {
        string sheet = GoogleLevelManager.DownloadSheet("GOOGLE_DOCS_BALANCE_URL", showToast);
        if (sheet == null)
            return;

        var values = new Dictionary<string, string>();
        foreach (string[] row in GoogleLevelManager.ReadRows(sheet))
        {
            values[row[0]] = row[1];
        }
        _balanceValues = values;
        if (showToast)
        {
            EtceteraAndroid.showToast("Loaded " + values.Count + " balance values", false);
        }
    }
}
