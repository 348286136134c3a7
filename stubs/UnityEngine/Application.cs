// Stands in for Unity's application, log, speaker, PlayerPrefs store and resources.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>
        /// Only Russian and Ukrainian are told apart here, and every other UI culture gives
        /// English, while Unity reports many more languages.
        /// </summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    case "ru":
                        return SystemLanguage.Russian;
                    case "uk":
                        return SystemLanguage.Ukrainian;
                    default:
                        return SystemLanguage.English;
                }
            }
        }

        /// <summary>
        /// Writes the text screen, not a PNG image as Unity does.
        /// </summary>
        public static void CaptureScreenshot(string filename)
        {
            File.WriteAllText(filename, Engine.screen);
            Console.WriteLine("CaptureScreenshot " + filename);
        }

        /// <summary>
        /// Only prints the address, and nothing is opened.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }

        public static void Quit()
        {
            Engine.quit = true;
        }
    }

    public enum SystemLanguage
    {
        English,
        Russian,
        Ukrainian
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public class AudioSource : Component
    {
        public void Play()
        {
            Console.WriteLine("Play " + gameObject.name);
        }
    }

    // Keys and values in a text file of the current directory.
    public static class PlayerPrefs
    {
        const string path = "PlayerPrefs.txt";
        static Dictionary<string, string> prefs;

        static Dictionary<string, string> Prefs
        {
            get
            {
                if (prefs == null)
                {
                    prefs = new Dictionary<string, string>();
                    foreach (string line in File.Exists(path) ? File.ReadAllLines(path) : new string[0])
                    {
                        int equals = line.IndexOf('=');
                        prefs[line.Substring(0, equals)] = line.Substring(equals + 1);
                    }
                }
                return prefs;
            }
        }

        static void Set(string key, string value)
        {
            Prefs[key] = value;
            // Every Set rewrites the whole file at once, while Unity writes its store on Save or
            // on quitting.
            File.WriteAllLines(path, Prefs.Select(pref => pref.Key + "=" + pref.Value));
        }

        public static bool HasKey(string key)
        {
            return Prefs.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            Prefs.Clear();
            File.WriteAllText(path, string.Empty);
        }

        public static void SetString(string key, string value)
        {
            Set(key, value);
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, value.ToString("R", CultureInfo.InvariantCulture));
        }

        public static int GetInt(string key)
        {
            return HasKey(key) ? int.Parse(Prefs[key], CultureInfo.InvariantCulture) : 0;
        }

        public static float GetFloat(string key)
        {
            return HasKey(key) ? float.Parse(Prefs[key], CultureInfo.InvariantCulture) : 0;
        }
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            // A missing file throws here, where Unity's Resources.Load returns null.
            return new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Assets", "Resources", path + ".txt"))) as T;
        }
    }

    public class TextAsset : Object
    {
        public readonly string text;

        public TextAsset(string text)
        {
            this.text = text;
        }
    }
}
