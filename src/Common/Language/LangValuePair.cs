/*
 * A value for one language: a translated text, or the name of a TextMesh Pro font.
 */
namespace Common.Language
{
    [System.Serializable]
    public class LangValuePair
    {
        public Language language;
        public string value;
    }
}
