using System.Collections.Generic;

namespace DorretraUnityPlugin.Localization
{
    /// <summary>
    /// The text keys that a scene hands a component, such as the loading screen's tips.
    /// </summary>
    [System.Serializable]
    public class LanguageData
    {
        public List<LanguageKey> keysData = new List<LanguageKey>();
    }

    [System.Serializable]
    public class LanguageKey
    {
        public string key;
    }
}
