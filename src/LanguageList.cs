/*
 * Asset listing language font pairs and language elements.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "ScriptableObjects/Languages")]
public class LanguageList : ScriptableObject
{
    public List<Common.Language.LangValuePair> fonts;
    public List<Common.Language.LanguageElement> list;
}
