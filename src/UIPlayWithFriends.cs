/*
 * Friends panel for private tables. It can create a private table through the REST API, using the
 * fee from one dropdown and the player count from another. It can also join an existing table by
 * numeric code. A created table's data opens JoinOwnRoomDialog, while joining stores the code in
 * GameData and loads the Ludo scene directly.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

/// <summary>
/// Result of game/create_table; every field is held as a string.
/// </summary>
[Serializable]
public class PrivateRoomCreateData
{
    public string room;
    public string no_of_players;
    public string room_fee;
    public string code;
}

public class UIPlayWithFriends : MonoBehaviour {
    public TextMeshProUGUI entryAmountText;
    public TMP_InputField privateCodeInput;
    public GameObject notEnoughChipsPanel;
    public Text entryAmountTextNew;
    public Dropdown dropDownofAmount;
    public Text txtCreatedRoomInfo;

    private int _playerCount = 2;
    private int _selectedEntryAmount;
    public GameObject JoinOwnRoomUI;
   
    void OnEnable()
    {
        if(dropDownofAmount != null)
        {
            // Parses the selected option's label. A label that is not an integer, such as "Free",
            // leaves the amount at 0, because TryParse sets its out value to 0 on failure.
            int.TryParse(dropDownofAmount.options[dropDownofAmount.value].text.ToString(), out _selectedEntryAmount);
        }
    }

    public void OnAmountSelect()
    {
        int.TryParse(dropDownofAmount.options[dropDownofAmount.value].text.ToString(), out _selectedEntryAmount);
    }

    public void OnPlayerSelect(Dropdown dropDownObj)
    {
        // Dropdown index n means n + 2 players: index 0 gives 2, and index 2 gives 4.
        _playerCount = 2 + dropDownObj.value;
    }

    public void OnCreateRoomClick()
    {
        OnCreatePrivateTableClick();
    }

    public void OnCreatePrivateTableClick()
    {
        // Re-reads the dropdown so the fee that is checked and sent is the current selection.
        OnAmountSelect();

        if (_selectedEntryAmount > ProfileData.WinWallet + ProfileData.MainWallet)
        {
            Toast.Instance.ShowError("Not enough amount in both wallet to create the game.");
            return;
        }

        ConnectionConfigs config = Contexts.sharedInstance.network.connectionConfigs.value;
        Proyecto26.RequestHelper request = new Proyecto26.RequestHelper
        {
            Uri = config.apiUrl + "game/create_table",
            SimpleForm = new System.Collections.Generic.Dictionary<string, string>
                    {
                        { "token", GameDefaults.AUTH_KEY },
                        { "user_id", ProfileData.USERID },
                        { "no_of_players", _playerCount.ToString() },
                        { "room_fee", _selectedEntryAmount.ToString() },
                        { "is_private", "true" }
                    },
            EnableDebug = true
        };

        Proyecto26.RestClient.Post<BaseResponse<PrivateRoomCreateData>>(request)
        .Then(response =>
        {
            if (response.status == 1)
            {
                JoinOwnRoomUI.SetActive(true);
                JoinOwnRoomDialog.Instance.SetData(response.data);
            }
            else
            {
                // Server refusals and transport errors are written into txtCreatedRoomInfo rather
                // than shown as a toast.
                txtCreatedRoomInfo.text = response.message;
            }
            Loading.Instance.Hide();

        }).Catch(err =>
        {
            Debug.LogError($"Catch Error : {err}");
            txtCreatedRoomInfo.text = err.Message;
        });

        
    }

    public void OnJoinRoomClick()
    {
        string code = privateCodeInput.text.Trim();
        if (string.IsNullOrWhiteSpace(code))
        {
            Toast.Instance.ShowError("Enter private code!!");
            return;
        }

        int codeInt;
        // The trimmed code must parse as an int: " 1234 " is accepted, while "AB12" or a value
        // beyond int range is rejected. The string, not the number, goes to GameData, along with 2
        // players and the current fee.
        if (int.TryParse(code, out codeInt))
        {
            GameData.PlayWithFriend(code, 2, _selectedEntryAmount);
            StartLudo();
            return;
        }

        Toast.Instance.ShowError("Enter valid private code!!");
    }

    public void StartLudo()
    {
        SceneManager.LoadScene("Ludo");
    }
}
