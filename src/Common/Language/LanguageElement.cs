/*
 * One text key of the language list with its value in each language.
 */
using System.Collections.Generic;

namespace Common.Language
{
    [System.Serializable]
    public class LanguageElement
    {
        public string key;
        public List<LangValuePair> values;
    }
}
