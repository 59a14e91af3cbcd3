/*
 * Fills one notification row from a NotificationDetail. The title comes from title for "offer"
 * rows and from coupon_title for "coupon" rows. The description is always set. The view button
 * shows for any non-empty section type.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyNotificationRecords : MonoBehaviour
{
    public Text textTitle, textDetail;
    public GameObject btnView;

    public void Bind(NotificationScreen.NotificationDetail data)
    {
        if (data.section_type == "offer")
        {
            textTitle.text = data.title;
        }
        else if (data.section_type == "coupon")
        {
            textTitle.text = data.coupon_title;
        }

        textDetail.text = data.description;
        btnView.SetActive(data.section_type != "");
        // The row keeps its title only when the title field matching its type is non-empty.
        // Otherwise the title label is hidden and the detail text is anchored at x 85.
        if ((data.section_type == "coupon" ? data.coupon_title : data.title) != "") return;
        textTitle.gameObject.SetActive(false);
        textDetail.transform.GetComponent<RectTransform>().anchoredPosition = new Vector3(85f, 0f, 0f);
    }
}
