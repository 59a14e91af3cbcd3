/*
 * Editor-created asset holding store and web links, share-message templates, popup tween settings
 * and a list of typed string constants. It is reached through the Instance lookup of its singleton
 * base.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
[CreateAssetMenu(fileName = "GameConstants", menuName = "GameConstants")]

public class GameConstants : SingletonScriptableObject<GameConstants>
{
    [Header("Store & Social media")]
    [SerializeField] string playStoreUrl;
    string storeUrl;

    [SerializeField] string gameName;
    string appleStoreUrl;
    [SerializeField] string webUrl;
    [TextArea] [SerializeField] string codeShareFormat;
    [TextArea] [SerializeField] string appShareFormat;

    [Header("Popup")]
    public float popupDuration;
    public Ease popupEase;


    [Header("Global constants")]
    [SerializeField] string mailTo;
    public float collectDelayInMills;
    public float collectStepDelayInMills;

    public List<Constants> gameConstant;


    public string GameName { get { return gameName; } }
    public string WebUrl { get { return webUrl; } }
    public string StoreUrl { get { return playStoreUrl; } }

    /// <summary>
    /// The arguments fill codeShareFormat's {0} to {4} in this order. A template that refers to a
    /// higher index throws FormatException.
    /// </summary>
    public string CodeShareText(string playerCount,string amount, string gameNameStr, string refereCode, string gameLink )
    {
        return string.Format(codeShareFormat, playerCount, amount, gameNameStr, refereCode, gameLink);
    }
    

    /// <summary>
    /// {0} is filled with the Play Store link, because StoreUrl returns playStoreUrl.
    /// </summary>
    public string AppShareText { get { return string.Format  (appShareFormat, StoreUrl); } }

    

    public string MailTo { get { return mailTo; } }

    [System.Serializable]
    public class Constants
    {
        public GameConstant type;
        public string value;
    }

   
}
