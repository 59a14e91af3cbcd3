/*
 * Shows the player's referral code and a list of referral records fetched from the server each
 * time the dialog is enabled. The coroutine posts the auth token to the referral_records endpoint.
 * The response callback refills existing rows, instantiates more from the prefab as needed and
 * hides any extra rows. Buttons share an invite message carrying the code or copy the code to the
 * clipboard.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Proyecto26;
using System;

public class ReferralDialog : MonoBehaviour
{
    public Transform ReferParent;
    public GameObject ReferPrefab;
    public Text ReferalCodeTxt;
    /// <summary>
    /// Row pool that grows when new rows are created and is never shrunk; surplus rows are only
    /// hidden.
    /// </summary>
    public List<ReferralRecords> RefralElements;
    [SerializeField] private List<ReferralData> dataitem;
    string RoomCode = "";


    void OnEnable()
    {
        ReferalCodeTxt.text = ProfileData.ReferralCode;
        // Runs on every enable, so reopening the dialog fetches the records again and rebuilds the
        // rows.
        StartCoroutine(LoadRefral());
    }

    IEnumerator LoadRefral()
    {
        Loading.Instance.Show("Loading..");
        ConnectionConfigs connectionConfigs = Contexts.sharedInstance.network.connectionConfigs.value;
        var request = new RequestHelper
        {
            Uri = connectionConfigs.apiUrl + "referral_records",
            SimpleForm = new Dictionary<string, string>
            {
                { "token" , GameDefaults.AUTH_KEY }
            },
            EnableDebug = true
        };

        // The request completes asynchronously through the Then and Catch callbacks; the coroutine
        // itself only yields one frame and does not wait for the response.
        RestClient.Post<BaseResponse<List<ReferralData>>>(request)
            .Then(response =>
            {
                // Any status other than 1 leaves the rows as they were and just hides the loading
                // indicator below.
                if (response.status == 1)
                {
                    Loading.Instance.Hide();
                    dataitem =response.data;

                    int count = 0;
                    // count is the smaller of the record count and the existing row count. With 5
                    // records and 3 rows, rows 0-2 are refilled, two prefab rows are made for
                    // records 3 and 4 and numbered 4 and 5, and the hiding loop does nothing. With
                    // 2 records and 3 rows, row 2 is hidden.
                    if (dataitem.Count > 0)
                    {


                        if (dataitem.Count < RefralElements.Count)
                        {
                            count = dataitem.Count;
                        }
                        else
                        {
                            count = RefralElements.Count;
                        }


                        // i is shared by the three loops, so each one continues where the previous
                        // one stopped.
                        int i = 0;
                        for (; i < count; i++)
                        {
                            RefralElements[i].Parent.SetActive(true);
                            SetRefrealData(RefralElements[i], dataitem[i]);
                        }
                        for (; i < dataitem.Count; i++)
                        {
                            GameObject obj = Instantiate(ReferPrefab);
                            obj.transform.SetParent(ReferParent);
                            obj.transform.localScale = Vector3.one;
                            obj.SetActive(true);

                            ReferralRecords records = obj.GetComponent<ReferralRecords>();
                            RefralElements.Add(records);


                            // Only newly created rows get their serial number set here, as the
                            // one-based record index.
                            records.txtno.text = (i + 1).ToString();

                            SetRefrealData(records, dataitem[i]);





                        }
                        for (; i < RefralElements.Count; i++)
                        {
                            RefralElements[i].Parent.SetActive(false);
                        }

                    }
                    else
                    {
                        // An empty result hides every existing row.
                        for (int i = 0; i < RefralElements.Count; i++)
                        {

                            RefralElements[i].Parent.SetActive(false);

                        }
                    }
                }
                Loading.Instance.Hide();
            })
            .Catch(err =>
            {
                Loading.Instance.Hide();
                Debug.LogError(err.Message);
            });
        yield return null;
    }
    private void SetRefrealData(ReferralRecords records, ReferralData data)
    {
        records.txtplayernameid.text = data.name;
        records.txtmatches.text = data.matches;
        records.txtamount.text = data.amount;
    }
    public void onReferralButtonClick()
    {
       new NativeShare().SetTitle("Rummy On Roll").SetText("https://app.example// Welcome to Rummy On Roll ! Tap here https://app.example/app.apk to download the game and sign up using my referral code "+ ProfileData.ReferralCode + " to get Rs.10 bonus. Msg & data rates may apply.").SetSubject("Rummy On Roll").Share();
    }
    public void onCodeClick()
    {
        UniClipboard.SetText(ProfileData.ReferralCode);
    }
}



[Serializable]
public class ReferralData
{
    public string name;
    public string numeric_id;
    public string matches;
    public string amount;
}
