/*
 * Fills a key-to-text table from one language's resource file of key=text lines. GetText throws
 * for a key the loaded file lacks, or before any file is loaded.
 */
using UnityEngine;
using System.Collections.Generic;

public static class LanguageManager {

    private static Dictionary<string, string> texts = new Dictionary<string, string>();

    public static void LoadLanguageFile(Language language)
    {
        TextAsset file = Resources.Load<TextAsset>("Languages/" + language);
        texts.Clear();
        foreach (string line in file.text.Split('\n'))
        {
            int equals = line.IndexOf('=');
            // Lines with no '=' or starting with one are skipped, and a repeated key keeps its
            // last text.
            if (equals > 0)
            {
                texts[line.Substring(0, equals)] = line.Substring(equals + 1).TrimEnd('\r');
            }
        }
    }

    public static string GetText(string key)
    {
        return texts[key];
    }
}
