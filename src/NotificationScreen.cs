/*
 * Shows the notification list. onShow, or regaining focus while the canvas is open, fetches the
 * offer history with a GET. On success it destroys the old rows, rebuilds one prefab row per item
 * and requests a profile reload. Each row's view button maps back to its item by index. Offer
 * items open the online-play screen with the offer's lower limit. Coupon items open the payment
 * flow with the coupon code and value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Proyecto26;
using UnityEngine;
using UnityEngine.UI;

public class NotificationScreen : MonoBehaviour
{
    public GameObject NoDataObj;
    public GameObject Canvas;
    public GameObject container;
    public GameObject defaultObj;


    /// <summary>
    /// Serializable so the REST client can fill it from the JSON response; field names must match
    /// the response keys.
    /// </summary>
    [Serializable]
    public class NotificationDetail
    {
        public string _id;
        public string title;
        public string description;
        public string offer_type;
        public int lower_limit;
        public int max_rainge;
        public string section_type;
        public string coupon_code;
        public int coupon_value;
        public string coupon_title;
    }

    /// <summary>
    /// The three lists are index-aligned: item i's data, row component and row object share index
    /// i.
    /// </summary>
    private List<NotificationDetail> lstOfNotificationDetail = new List<NotificationDetail>();
    private List<MyNotificationRecords> NotificationElements = new List<MyNotificationRecords>();
    private List<GameObject> lstOfNotificationRecordObj = new List<GameObject>();

    public void onShow()
    {
        Canvas.SetActive(true);
        StartCoroutine(setData());
    }

    void OnApplicationFocus(bool hasFocus)
    {
        // Refreshes only while the list is visible, so returning to the app shows current
        // notifications.
        if(hasFocus && Canvas.activeSelf)
        {
            StartCoroutine(setData());
        }
    }

    private IEnumerator setData()
    {
        // Waits one frame before showing the loading overlay and sending the request.
        yield return null;
        Loading.Instance.Show("Loading..");
        RestClient
            .Get<BaseResponse<List<NotificationDetail>>>(Contexts.sharedInstance.network.connectionConfigs.value
                .apiUrl+ "offer/offer_history")
            .Then(response =>
            {
                if (response.status == 1)
                {
                    // A successful fetch also triggers a profile reload through the network
                    // service.
                    NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.SyncProfileReload);

                    // Old rows are destroyed before the lists are cleared and refilled, so
                    // repeated refreshes don't stack duplicate rows.
                    foreach (var item in lstOfNotificationRecordObj)
                    {
                        Destroy(item);
                    }

                    foreach (var item in NotificationElements)
                    {
                        Destroy(item);
                    }

                    lstOfNotificationRecordObj.Clear();
                    lstOfNotificationDetail.Clear();
                    NotificationElements.Clear();

                    lstOfNotificationDetail = response.data.ToList();

                    // An empty list shows the no-data object but still runs the rebuild, which
                    // then creates no rows.
                    NoDataObj.SetActive(response.data.Count == 0);
                    setNotificationData();
                }
                else
                {
                    NoDataObj.SetActive(true);
                }

                // The overlay is hidden on both status branches; the Catch below hides it on
                // transport failure.
                Loading.Instance.Hide();
            })
            .Catch(err =>
            {
                NoDataObj.SetActive(true);
                Loading.Instance.Hide();
                Debug.LogError("Catch Error : " + err);
            });
    }

    private void setNotificationData()
    {
        for (int i = 0; i < lstOfNotificationDetail.Count; i++)
        {
            // Passing true keeps the prefab's world position under the container, so the scale is
            // reset to one just after.
            var _obj = Instantiate(defaultObj, container.transform, true);
            _obj.transform.localScale = Vector3.one;
            _obj.SetActive(true);
            lstOfNotificationRecordObj.Add(_obj);
            var _notificationElement = _obj.GetComponent<MyNotificationRecords>();
            NotificationElements.Add(_notificationElement);
            // Old listeners are cleared before adding one bound to a copied index. Capturing i
            // directly would give every button the final loop value.
            _notificationElement.btnView.GetComponent<Button>().onClick.RemoveAllListeners();
            var index = i;
            _notificationElement.btnView.GetComponent<Button>().onClick.AddListener(() =>
            {
                Action_Notification_Open(index);
            });

            NotificationElements[i].Bind(lstOfNotificationDetail[i]);
        }
    }


    /// <summary>
    /// Item types other than "offer" and "coupon" do nothing here.
    /// </summary>
    private void Action_Notification_Open(int OfferIndex)
    {
        if (lstOfNotificationDetail[OfferIndex].section_type == "offer")
        {
            UIPlayOnline.Instance.onShowForOffer(lstOfNotificationDetail[OfferIndex].lower_limit, true);
        }
        else if (lstOfNotificationDetail[OfferIndex].section_type == "coupon")
        {
            PaytmController.Instance.Action_OpenPaytmForOffer(lstOfNotificationDetail[OfferIndex].coupon_code,
                lstOfNotificationDetail[OfferIndex].coupon_value);
        }
    }
}
