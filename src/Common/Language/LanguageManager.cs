/*
 * Looks up translated text for the language stored in player preferences. The language list is
 * loaded lazily from Resources and cached.
 */
namespace Common.Language
{
    public class LanguageManager
    {
        private static LanguageList _languageList;

        public static LanguageList LanguageList
        {
            get
            {
                if (_languageList == null)
                {
                    _languageList = UnityEngine.Resources.Load<LanguageList>("LangList");
                }

                return _languageList;
            }
        }

        /// <summary>
        /// Returns defaultValue when the key, or its entry for the current language, is missing. If
        /// the list names a font for that language, the text is prefixed with a TextMesh Pro font
        /// tag, so even a default value gets the tag.
        /// </summary>
        public static string GetString(string key, string defaultValue = "")
        {
            if (!LanguageList.list.Exists(x => x.key == key))
            {
                return defaultValue;
            }

            var element = LanguageList.list.Find(x => x.key == key);

            var lang = GetLanguage();

            var value = element.values.Exists(x => x.language == lang) ? element.values.Find(x => x.language == lang).value : defaultValue;

            if (!LanguageList.fonts.Exists(x => x.language == lang))
            {
                return value;
            }

            return "<font=" + LanguageList.fonts.Find(x => x.language == lang).value + ">" + value;
        }

        public static void SetLanguage(Language language)
        {
            UnityEngine.PlayerPrefs.SetInt("Language", (int) language);
        }

        public static Language GetLanguage()
        {
            return (Language) UnityEngine.PlayerPrefs.GetInt("Language", 0);
        }

        /// <summary>
        /// Uses the text itself as both key and fallback, so unlisted text comes back unchanged
        /// apart from any font tag.
        /// </summary>
        public static string Convert(string value)
        {
            return GetString(value, value);
        }
    }
}
