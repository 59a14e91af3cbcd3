/*
 * Each time the dialog is enabled, it fetches the withdrawal history with a POST request and fills
 * the list UI with the result. LoadGameRecords first reuses the WithdrawalRecords already in
 * WithdrwalElements. When there are more records than rows, it instantiates extra rows from
 * WithdrwalPrefab, and it hides any rows left over. listOfChild tracks the rows it instantiated so
 * that the next OnEnable can destroy them. OnDisable destroys every element's Parent and empties
 * WithdrwalElements.
 */
using System;
using System.Collections.Generic;
using Proyecto26;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class WithdrawalHistoryDialog : MonoBehaviour
{
    public Transform WithdrwalParent;
    public GameObject WithdrwalPrefab;
    public List<WithdrawalRecords> WithdrwalElements;
    [SerializeField] private List<WithdrawalHistoryData> dataItem;
    
    List<GameObject> listOfChild = new List<GameObject>();

    private void OnEnable()
    {

        for (int i = 0; i < listOfChild.Count; i++)
        {
            Destroy(listOfChild[i]);
        }

        listOfChild.Clear();   
        
        LoadGameRecords();
      
       
    }

    private void LoadGameRecords()
    {
        // The loading overlay is hidden again in both the success callback and the error callback.
        Loading.Instance.Show("Loading..");
        ConnectionConfigs configuration = Contexts.sharedInstance.network.connectionConfigs.value;
        RequestHelper requestHelper;
        // The request posts the auth token as a form field to the apiUrl taken from the network
        // context's ConnectionConfigs.
        requestHelper = new RequestHelper
        {
            Uri = configuration.apiUrl + "withdrawl_history",
            
            
            
            SimpleForm = new Dictionary<string, string>()
            {
                {"token",GameDefaults.AUTH_KEY},
           
                
            },
           EnableDebug = true
        };

        RestClient.Post<BaseResponse<List<WithdrawalHistoryData>>>(requestHelper).Then(
            response =>
            {
                      Loading.Instance.Hide();
                      // Any status other than 1 leaves the rows as they are, and only the loader
                      // is hidden.
                      if (response.status == 1)
                      {
                              
                        dataItem =  response.data;
    
                        // reverse for last income decision
                        dataItem.Reverse();
                        
                        // is have value then
                        if (dataItem.Count > 0)
                        {
                            // Example: 5 records and 3 existing rows give minCount 3, so rows 0 to
                            // 2 are rebound, records 3 and 4 get new rows, and the hide loop does
                            // nothing. With 2 records and 3 rows, rows 0 and 1 are rebound and row
                            // 2 is hidden instead.
                            int minCount = dataItem.Count < WithdrwalElements.Count ? dataItem.Count : WithdrwalElements.Count;
                            
                            // i is shared by the three loops, so each loop starts where the
                            // previous one stopped.
                            int i  = 0;
                            
                            for (; i < minCount; i++)
                            {
                                WithdrwalElements[i].Bind(dataItem[i]);
                            }
                            
                            // above count of element add
                            for (; i < dataItem.Count; i++)
                            {
                                // Instantiating with worldPositionStays set to true keeps the
                                // prefab's world transform, which is why the local scale is reset
                                // to one right afterwards.
                                GameObject recordObject =  Instantiate(WithdrwalPrefab, WithdrwalParent, true);
                                recordObject.transform.localScale = Vector3.one;
                                recordObject.SetActive(true);
                                listOfChild.Add(recordObject);
                                WithdrawalRecords withdrawalRecords = recordObject.GetComponent<WithdrawalRecords>();
                                // The new row is added to WithdrwalElements before binding, so
                                // index i matches the record just created.
                                WithdrwalElements.Add(withdrawalRecords);
    
                                WithdrwalElements[i].Bind(dataItem[i]);
                            }
                            
                            // remaing element then hide 
                            for (; i < WithdrwalElements.Count; i++)
                            {
                                WithdrwalElements[i].Parent.SetActive(false);
                            }
                        }
                        else
                            {
                                foreach (var item in WithdrwalElements)
                                {
                                    item.Parent.SetActive(false);
                                }
                            }
                      }
             }).Catch(err => {
                Loading.Instance.Hide();
                Toast.Instance.ShowError(err.Message);
                Debug.LogError(err.Message);
            });


    }

    public void OnDisable()
    {
        foreach (var item in WithdrwalElements)
        {
            Destroy(item.Parent);
        }
        WithdrwalElements.Clear();
    }
}

[Serializable]
public class WithdrawalHistoryData
{
    public string mode, amount, status, created_at;
    
}
