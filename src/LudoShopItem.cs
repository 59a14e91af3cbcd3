/*
 * Drives one shop item's button from LudoShop state. The button is hidden with a selected label
 * when the item is selected, reads "Select" when bought and "Unlock" otherwise. Clicks go to
 * LudoShop.ItemClick.
 */
using TMPro;
using UnityEngine;

public class LudoShopItem : MonoBehaviour
{
    public LudoShop ludoShop;

    public GameObject button;
    public GameObject selectedText;
    public TextMeshProUGUI buttonText;

    public string inventoryId;
    public string inventoryCategory;
    public bool freeWithGame = false;
    public int price = 0;
    public bool defaultSelected;

    void Start()
    {
        // Subscribes so a purchase or selection anywhere in the shop refreshes this item too.
        ludoShop.OnUpdate += OnUpdate;
    }

    private void OnEnable()
    {
        // OnEnable runs before Start, so this first refresh does not depend on the subscription.
        OnUpdate();
    }

    void OnUpdate()
    {
        // Selection is checked first because a selected item is also bought or free.
        if (ludoShop.IsSelected(inventoryCategory, inventoryId, freeWithGame, defaultSelected))
        {
            Debug.Log(inventoryId + " Selected");
            button.SetActive(false);
            selectedText.SetActive(true);
        }
        else if (ludoShop.IsPurchased(inventoryCategory, inventoryId, freeWithGame))
        {
            Debug.Log(inventoryId + " Purchased");
            button.SetActive(true);
            buttonText.text = "Select";
            selectedText.SetActive(false);
        }
        else
        {
            Debug.Log(inventoryId + " Not Purchased");
            button.SetActive(true);
            buttonText.text = "Unlock";
            selectedText.SetActive(false);
        }
    }

    public void OnButtonClick()
    {
        ludoShop.ItemClick(inventoryCategory, inventoryId, freeWithGame, price);
    }
}
