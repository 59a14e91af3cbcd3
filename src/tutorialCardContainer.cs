/*
 * One laid-out card group of the Rummy tutorial hand: its object and its label's image and text.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public struct tutorialCardContainer
{
    public GameObject obj;
    public Image imageBackground;
    public TextMeshProUGUI textDescription;
}
