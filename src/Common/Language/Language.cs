/*
 * The languages the game can show, stored as an int in PlayerPrefs "Language" and chosen by
 * index in the settings dropdown; English, the first, is the default.
 */
namespace Common.Language
{
    [System.Serializable]
    public enum Language
    {
        English,
        Hindi
    }
}
