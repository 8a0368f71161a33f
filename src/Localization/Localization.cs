using System.Collections.Generic;
using UnityEngine;

namespace DorretraUnityPlugin.Localization
{
    /// <summary>
    /// The game's texts by key, from the language table Resources/Localization/English, one
    /// key=text line each.
    /// </summary>
    public static class Localization
    {
        static Dictionary<string, string> _texts;

        /// <summary>
        /// The text of key; an unknown key gives the key back.
        /// </summary>
        public static string Get(string key)
        {
            if (_texts == null)
            {
                _texts = new Dictionary<string, string>();
                foreach (string line in Resources.Load<TextAsset>("Localization/English").text.Split('\n'))
                {
                    int split = line.IndexOf('=');
                    if (split > 0)
                    {
                        _texts[line.Substring(0, split)] = line.Substring(split + 1).TrimEnd('\r');
                    }
                }
            }
            return _texts.TryGetValue(key, out string text) ? text : key;
        }
    }
}
