/*
 * One seat of the Rummy tutorial table: its object, the name and chips texts, and the name shown
 * for a tutorial opponent.
 */
using System;
using TMPro;
using UnityEngine;

[Serializable]
public class userDetail
{
    public GameObject obj;
    public TextMeshProUGUI nameTxt;
    public TextMeshProUGUI chipsTxt;
    public string userName;
}
