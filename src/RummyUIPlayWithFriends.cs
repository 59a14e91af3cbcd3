/*
 * Handles private rummy tables. The dropdown sets the entry fee and the player count. Creating a
 * table checks both wallets, then posts a create_table form and shows the join dialog with the
 * returned room data. Joining parses a numeric private code and loads the Rummy scene with the
 * selected fee.
 */
using System;
using Sfs2X.Entities.Data;
using Proyecto26;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class RummyUIPlayWithFriends : MonoBehaviour
{
    public TextMeshProUGUI entryAmountText;
    public TMP_InputField privateCodeInput;
    public GameObject notEnoughChipsPanel;
    public Text entryAmountTextNew;
    public Dropdown dropDownofAmount;
    public Text txtCreatedRoomInfo;
    private int _selectedEntryAmount;
    private int _playerCount = 2;
    public GameObject JoinOwnRoomUI;

    private void OnEnable()
    {
        // Skips the initial read when no dropdown is assigned.
        if (dropDownofAmount != null)
        {
            OnAmountSelect();
        }
    }

    public void OnAmountSelect()
    {
        // A non-numeric option leaves the fee at 0, since TryParse writes 0 on failure.
        int.TryParse(dropDownofAmount.options[dropDownofAmount.value].text, out  _selectedEntryAmount);
        GameData.PlayRummyOnline(_selectedEntryAmount);
    }

    public void OnPlayerSelect(Dropdown dropDownObj)
    {
        // Dropdown option 0 means two players, so option 2 gives four.
        _playerCount = 2 + dropDownObj.value;
    }

    public void OnCreateRoomClick()
    {
        OnCreatePrivateTableClick();
    }
    public void OnCreatePrivateTableClick()
    {
        OnAmountSelect();

        // The fee may be paid from win and main wallets combined: a fee of 500 passes with 300 in
        // win and 200 in main.
        if (_selectedEntryAmount > ProfileData.WinWallet + ProfileData.MainWallet)
        {
            Toast.Instance.ShowError("Not enough amount in both wallet to create the game.");
            return;
        }

        var connection = Contexts.sharedInstance.network.connectionConfigs.value;
        // Form fields sent to create the table; is_private is always "true" here.
        var request = new RequestHelper
        {
            Uri = connection.apiUrl + "game/create_table",
            SimpleForm = new System.Collections.Generic.Dictionary<string, string>()
            {
                { "token", GameDefaults.AUTH_KEY },
                { "user_id", ProfileData.USERID },
                { "no_of_players",_playerCount.ToString() },
                { "room_fee", _selectedEntryAmount.ToString() },
                { "is_private", "true" },
            },
            EnableDebug = true
        };

        RestClient.Post<BaseResponse<PrivateRoomCreateData>>(request)
            .Then(response =>
            {
                if (response.status == 1)
                {
                    // On success the join-own-room panel opens with the server's room data;
                    // otherwise the server's message is shown.
                    JoinOwnRoomUI.SetActive(true);
                    JoinOwnRoomDialog.Instance.SetData(response.data);
                }
                else
                {
                    txtCreatedRoomInfo.text = response.message;
                }
                Loading.Instance.Hide();
            })
            .Catch(err =>
            {
                Debug.LogError("Catch Error : " + err);
                txtCreatedRoomInfo.text = err.Message;
            });
    }

    public void OnJoinRoomClick()
    {
        var text = privateCodeInput.text.Trim();
        if (string.IsNullOrWhiteSpace(text))
        {
            Toast.Instance.ShowError("Enter private code!!");
            return;
        }

        // The code must parse as an integer, but the original text is passed on, so leading zeros
        // are kept. The player count is fixed at 2.
        if (int.TryParse(text, out _))
        {
            GameData.PlayWithFriend(text, 2, _selectedEntryAmount);
            StartRummy();
        }
        else
        {
            Toast.Instance.ShowError("Enter valid private code!!");
        }
    }

    public void StartRummy()
    {
        Loading.Instance.Show("Loading..");
        SceneManager.LoadScene("Rummy");
    }
}
