/*
 * Tracks selection and purchase of shop items in PlayerPrefs and sends unlock requests to the
 * server. The string under a category key is that category's selected item id, and an int of 1
 * under category plus id marks the item as bought. ItemClick selects owned items or starts a
 * purchase, and the UnlockItem reply marks the item bought and raises OnUpdate so items refresh.
 */
using UnityEngine;
using UnityEngine.Events;

public class LudoShop: MonoBehaviour, IAnySFSObjectVarListener
{
    public UnityAction OnUpdate;
    public GameObject notEnoughChipsPanel;
    void Start()
    {
        Contexts.sharedInstance.network.CreateEntity().AddAnySFSObjectVarListener(this);
    }


    /// <summary>
    /// Can write as well as read. With no stored selection, a defaultSelected item becomes the
    /// selection on the first call, and failing that a free item does, which is also marked bought.
    /// Which item wins depends on the order in which items call this.
    /// </summary>
    public bool IsSelected(string inventoryCategory, string inventoryId, bool isFree, bool defaultSelected)
    {
        string keySelectedId = PlayerPrefs.GetString(inventoryCategory, "");
        if (string.IsNullOrWhiteSpace(keySelectedId) && defaultSelected == true)
        {
            PlayerPrefs.SetString(inventoryCategory, inventoryId);
            return true;
        }
        else if (!string.IsNullOrWhiteSpace(keySelectedId))
        {
            return keySelectedId == inventoryId;
        }

        if (isFree == false)
            return false;

        PlayerPrefs.SetString(inventoryCategory, inventoryId);
        PlayerPrefs.SetInt(inventoryCategory + inventoryId, 1);
        return true;
    }

    public bool IsPurchased(string inventoryCategory, string inventoryId, bool free)
    {
        if (free)
            return true;
        return PlayerPrefs.GetInt(inventoryCategory + inventoryId, 0) == 1;
    }

    public void ItemClick(string inventoryCategory, string inventoryId, bool free, int price)
    {
        if (IsPurchased(inventoryCategory, inventoryId, free))
        {
            AudioService.Singleton.Play(SoundType.CharacterSelect);
            Toast.Instance.ShowSuccess($"{inventoryId} Has been selected");
            SetSelected(inventoryCategory, inventoryId);
        }
        else
        {
            AudioService.Singleton.Play(SoundType.ButtonClick);
            Purchase(inventoryCategory, inventoryId, price);
        }
    }

    void Purchase(string inventoryCategory, string inventoryId, int price)
    {
        // Equal funds are enough: a wallet of 100 buys an item priced 100.
        if (ProfileData.MainWallet < price)
        {
            AudioService.Singleton.Play(SoundType.PopUpOpen);
            notEnoughChipsPanel.SetActive(true);
            return;
        }

        var sfsObject = new Sfs2X.Entities.Data.SFSObject();
        sfsObject.PutInt("coins", price);
        sfsObject.PutUtfString("category", inventoryCategory);
        sfsObject.PutUtfString("subcategory", inventoryId);
        NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.UnlockItem, sfsObject);
        
        // The loading overlay stays up until the UnlockItem reply arrives and hides it.
        Loading.Instance.Show("Loading..");
    }

    void SetSelected(string inventoryCategory, string inventoryId)
    {
        PlayerPrefs.SetString(inventoryCategory, inventoryId);
        OnUpdate?.Invoke();
    }

    public void OnCantWaitButtonClick()
    {
        Application.OpenURL(SingletonScriptableObject<GameConstants>.Instance.MailTo);
    }

    public void OnAnySFSObjectVar(NetworkEntity entity, string key, Sfs2X.Entities.Data.ISFSObject value)
    {
        // nameof yields "UnlockItem", the key the reply arrives under.
        if (key != nameof(CommandType.UnlockItem)) return;
        
        Loading.Instance.Hide();

        if (value.ContainsKey("fail"))
        {
            Toast.Instance.ShowError("Some thing went wrong!");
            return;
        }

        var category = value.GetUtfString("category");
        var subCategory = value.GetUtfString("subcategory");
        
        // Marks the item bought but does not select it, so the refresh shows it as "Select".
        PlayerPrefs.SetInt(category+subCategory,1);
        OnUpdate?.Invoke();
        Toast.Instance.ShowSuccess($"{subCategory} Has been successfully purchased");
    }
}
