/*
 * Drives the entry-fee picker for online Ludo tables. onShow, or onShowForOffer, which first
 * records a minimum fee, opens the canvas and fetches the fee tiers for a public or private table
 * into lstOfCreateRoomDetail. OnAmountSelect renders the tier at _amountIndex, and the plus and
 * minus buttons move that index within the list. PlayNowClick checks the profile and wallet
 * against the tier's price. It then either starts a public match or asks the server to create a
 * private table and opens the join dialog.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using System;


public class UIPlayOnline : MonoBehaviour {

    /// <summary>
    /// One fee tier returned by offer/join_table_offer. It is Serializable so the response
    /// deserializer can fill its fields by name.
    /// </summary>
    [Serializable]
    public class CreateRoomDetail
    {
        public int room_fee;
        public int offer_amount;
        public int cut_off_price;
        public string offer_id;
    }

    public static UIPlayOnline Instance;

    public GameObject Canvas;

    public TextMeshProUGUI entryAmountTxt;
    public TextMeshProUGUI offerAmountTxt;
    public TextMeshProUGUI winAmountTxt;
    public GameObject redLine;
    public Button ButtonPlus;
    public Button ButtonMinus;
    public GameObject DetailObj;
    public GameObject ButtonWaitingRoom;


    private int _playerCount = 2;
    private bool _isPublicTable = true;
    private int _fee;
    private int _amountIndex;
    public List<CreateRoomDetail> lstOfCreateRoomDetail = new List<CreateRoomDetail>();
    public GameObject JoinOwnRoomUI;
    public Text txtCreatedRoomInfo;


    /// <summary>
    /// Minimum room fee to preselect on the next OnAmountSelect. A value of -1 means no
    /// preselection, and OnAmountSelect sets it back to -1 after every call.
    /// </summary>
    private int offerRange = -1;
    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    public void onShowForOffer(int minRange, bool isPublic)
    {
        offerRange = minRange;
        onShow(isPublic);
    }
    public void onShow(bool isPublic)
    {
        ButtonWaitingRoom.SetActive(false);
        _isPublicTable = isPublic;
        Canvas.SetActive(true);
        // The index is reset before the fetch, so each opening starts at the first tier unless an
        // offer range picks another one.
        _amountIndex = 0;
        GameData.SelectedColor = Ludo.Data.Color.Blue;
        StartCoroutine(setData());
    }

    private void reactiveDetailObj() {
        DetailObj.SetActive(false);
        DetailObj.SetActive(true);
    }
    
    public void onPlayerUpdate() {
        // Runs OnAmountSelect 0.01 s later rather than immediately, so the win amount is
        // recomputed from GameData.PlayerCount on a later frame.
        Invoke("OnAmountSelect",.01f);
    }

    IEnumerator setData()
    {
        Debug.LogError("setData >>>>> " + _isPublicTable.ToString());
        ButtonWaitingRoom.SetActive(_isPublicTable);
        yield return null;
        Loading.Instance.Show("Loading..");

        ConnectionConfigs config = Contexts.sharedInstance.network.connectionConfigs.value;
        Proyecto26.RequestHelper request = new Proyecto26.RequestHelper
        {
            Uri = config.apiUrl + "offer/join_table_offer",
            SimpleForm = new System.Collections.Generic.Dictionary<string, string>
                    {
                        { "token", GameDefaults.AUTH_KEY },
                        { "table_type", _isPublicTable ? "public" : "private" }
                    },
            EnableDebug = true
        };

        Proyecto26.RestClient.Post<BaseResponse<List<CreateRoomDetail>>>(request)
        .Then(response =>
        {
            if (response.status == 1)
            {
                lstOfCreateRoomDetail = response.data;
                OnAmountSelect();
                Loading.Instance.Hide();
            }
            Loading.Instance.Hide();
        }).Catch(err =>
        {
            Debug.LogError($"Catch Error : {err}");
            Loading.Instance.Hide();
            Toast.Instance.ShowError(err.Message);
        });


        // This runs right after the request is sent, not after the response, because Post returns
        // a promise whose callbacks fire later. Toggling DetailObj off and on re-runs its
        // OnDisable and OnEnable handlers.
        reactiveDetailObj();
    }

    public void OnAmountPlus()
    {
        // Steps forward but stops at the last tier: with 3 tiers and index 2, 2 + 1 equals Count,
        // so the index stays 2.
        _amountIndex = _amountIndex + 1 == lstOfCreateRoomDetail.Count ? _amountIndex = lstOfCreateRoomDetail.Count-1 : _amountIndex += 1;
        OnAmountSelect();
    }
    public void OnAmountMinus()
    {
        _amountIndex = _amountIndex-1 < 0 ? _amountIndex = 0 : _amountIndex -= 1;
        OnAmountSelect();
    }


    public void OnAmountSelect()
    {
        if (offerRange > -1)
        {
            // Picks the first tier, in the server's order, whose fee is at least offerRange. With
            // fees 0, 10, 50 and offerRange 20, the index becomes 2. If no tier qualifies, the
            // index is left unchanged.
            for(int i = 0; i < lstOfCreateRoomDetail.Count; i++)
            {
                if (lstOfCreateRoomDetail[i].room_fee >= offerRange)
                {
                    _amountIndex = i;
                    break;
                }
            }
        }

        // Plus is disabled on the last tier and minus on the first, matching the clamping in
        // OnAmountPlus and OnAmountMinus.
        ButtonPlus.interactable = _amountIndex < lstOfCreateRoomDetail.Count-1;
        ButtonMinus.interactable =  _amountIndex > 0;

        _fee = lstOfCreateRoomDetail[_amountIndex].room_fee;
        entryAmountTxt.text = lstOfCreateRoomDetail[_amountIndex].room_fee == 0 ? "Free" : ConvertWholeMoneyFormate(lstOfCreateRoomDetail[_amountIndex].room_fee);
        offerAmountTxt.text = ConvertWholeMoneyFormate(lstOfCreateRoomDetail[_amountIndex].cut_off_price);
        Debug.LogError("Admin Fee ::: " + GameDefaults.AdminFee.ToString() + " :: " + _fee.ToString());
        if (lstOfCreateRoomDetail[_amountIndex].room_fee > 0)
        {
            // The prize is the fee times the player count, minus AdminFee percent. A fee of 10
            // with 4 players gives 40; with AdminFee 10 the winner gets 40 - 4 = 36, shown as ₹36
            // because N00 formats with no decimals.
            float totalWin = (float)lstOfCreateRoomDetail[_amountIndex].room_fee * GameData.PlayerCount;
            float finalwin = totalWin - (totalWin * GameDefaults.AdminFee) / 100;
            winAmountTxt.text = string.Format("₹{0:N00}", finalwin);
        } 
        else
        {
            winAmountTxt.text = "0";
        }
        
       

        
        // Tiers with an offer_amount of 0 hide both the cut-off price text and redLine.
        if (lstOfCreateRoomDetail[_amountIndex].offer_amount == 0)
        {
            offerAmountTxt.transform.gameObject.SetActive(false);
            redLine.SetActive(false);

        } else
        {
            offerAmountTxt.transform.gameObject.SetActive(true);
            redLine.SetActive(true);
        }

        // Cleared so the offer preselection applies only once; later plus and minus steps can move
        // the index freely.
        offerRange = -1;
    }

    public void PlayNowClick()
    {
        _playerCount = GameData.PlayerCount;

        if (!ProfileData.Initialized)
        {
            Toast.Instance.ShowError("Some thing went wrong! Try again.");
            return;
        }

        float _amount = 0;
        // A tier with no offer id costs its room fee, and a tier with one costs its cut_off_price.
        // That price must not exceed TotalWalletAmount.
        if (lstOfCreateRoomDetail[_amountIndex].offer_id == "")
        {
            _amount = (float)_fee;
        } 
        else
        {
            _amount = (float)lstOfCreateRoomDetail[_amountIndex].cut_off_price;
        }

        if (ProfileData.TotalWalletAmount < (float)_amount)
        {
            AlertDialog.Instance.Show("Failed", "Not enough amount", () => { });
            return;
        }

        if (_isPublicTable)
        {
            publicRoomJoin();
        }
        else
        {
            privateRoomJoin();
        }
    }

    private void publicRoomJoin()
    {
        Loading.Instance.Show("Loading..");
        GameData.PlayOnline(_playerCount, _fee);
        StartLudo();
    }
    private void privateRoomJoin()
    {
        // Private tables also require the fee to fit within WinWallet plus MainWallet.
        if (_fee > ProfileData.WinWallet + ProfileData.MainWallet)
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
                        { "room_fee", _fee.ToString() },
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
            } else
            {
                AlertDialog.Instance.Show("Alert", response.message, () => { });
            }
            Loading.Instance.Hide();

        }).Catch(err =>
        {
            Debug.LogError($"Catch Error : {err}");
            AlertDialog.Instance.Show("Alert", err.Message, () => { });
        });

    }



    public void StartLudo()
    {
        SceneManager.LoadScene("Ludo");
    }

    private string ConvertWholeMoneyFormate(float Number)
    {
        string moneyFormat = Number.ToString();

        
        // Shortens large numbers: 250000 becomes "2.5 L", 1500 becomes "1.5 K " with a trailing
        // space, and 999 stays "999".
        if(Number >= 100000)
        {
            moneyFormat = (Number / 100000).ToString() + " L";
        }
        else if(Number >= 1000)
        {
            moneyFormat = (Number / 1000).ToString() + " K ";
        }

        return moneyFormat;
    }
}
