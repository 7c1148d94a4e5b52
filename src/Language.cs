using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The texts of the machine's language, from Resources/Languages/(language).txt with a key=text
/// line each. The key is the English text, so English needs no file, and a key that the file lacks
/// comes back as it is.
/// </summary>
public static class Language
{
    private static SystemLanguage _language;
    private static Dictionary<string, string> _texts;

    public static string Get(string key)
    {
        if (_texts == null || _language != Application.systemLanguage)
        {
            _language = Application.systemLanguage;
            _texts = Load(_language);
        }
        string text;
        return _texts.TryGetValue(key, out text) ? text : key;
    }

    private static Dictionary<string, string> Load(SystemLanguage language)
    {
        var texts = new Dictionary<string, string>();
        var file = (TextAsset) Resources.Load("Languages/" + language);
        if (file == null)
            return texts;

        foreach (string line in file.text.Split('\n'))
        {
            int split = line.IndexOf('=');
            if (split > 0)
            {
                texts[line.Substring(0, split)] = line.Substring(split + 1).TrimEnd('\r');
            }
        }
        return texts;
    }
}
