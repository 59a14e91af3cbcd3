/*
 * Fills one transaction row from a TransactionDetail. Type and status codes become labels, and
 * each amount string is shown with a rupee sign, coloured white for zero, GreenColor for positive
 * and red for negative.
 */
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class TrasnsactionDetails : MonoBehaviour
{
    public Text txttransType;
    public Text txttransStatus;
    public Text txttrnasamount;
    public Text txttransmainamount;
    public Text txttranswinamount;
    public Text txttransextraamount;
    /// <summary>
    /// Colour used for positive amounts and for successful status.
    /// </summary>
    public Color GreenColor;
    public void setData(TransactionDetail data)
    {
        // An unrecognised type code leaves the label's previous text unchanged.
        if (data.txn_type == "A")
        {
            txttransType.text = "ADMIN";
        }
        else if (data.txn_type == "G")
        {
            txttransType.text = "GAME";
        }
        else if (data.txn_type == "P")
        {
            txttransType.text = "PAYTM";
        }
        else if (data.txn_type == "REF")
        {
            txttransType.text = "REFERRAL";
        }
        else if (data.txn_type == "B")
        {
            txttransType.text = "BONUS";
        }
        else if (data.txn_type == "R")
        {
            txttransType.text = "REFUND";
        }
        else if (data.txn_type == "O")
        {
            txttransType.text = "OTHER";
        }

        // Amount strings must be whole numbers, since int.Parse throws on decimals, blanks or
        // null. Zero is shown as ₹0 whatever its form, for example "00". Otherwise the raw string
        // is shown, so "-50" becomes ₹-50 in red and "25" becomes ₹25 in green.
        if (int.Parse(data.txn_amount) == 0)
        {
            txttrnasamount.text = "₹" + "0";
            txttrnasamount.color = Color.white;
        }
        else if (int.Parse(data.txn_amount) > 0)
        {
            txttrnasamount.text = "₹" + data.txn_amount;
            txttrnasamount.color = GreenColor;
        }
        else
        {
            txttrnasamount.text = "₹" + data.txn_amount;
            txttrnasamount.color = Color.red;
        }
        if (int.Parse(data.txn_main_amount) == 0)
        {
            txttransmainamount.text = "₹" + "0";
            txttransmainamount.color = Color.white;
        }
        else if (int.Parse(data.txn_main_amount) > 0)
        {
            txttransmainamount.text = "₹" + data.txn_main_amount;
            txttransmainamount.color = GreenColor;
        }
        else
        {
            txttransmainamount.text = "₹" + data.txn_main_amount;
            txttransmainamount.color = Color.red;
        }

        if (int.Parse(data.txn_win_amount) == 0)
        {
            txttranswinamount.text = "₹" + "0";
            txttranswinamount.color = Color.white;
        }
        else if (int.Parse(data.txn_win_amount) >= 0)
        {
            txttranswinamount.text = "₹" + data.txn_win_amount;
            txttranswinamount.color = GreenColor;
        }
        else
        {
            txttranswinamount.text = "₹" + data.txn_win_amount;
            txttranswinamount.color = Color.red;
        }

        // extra_Cash follows the same parsing and colour rules as the other amounts.
        if (int.Parse(data.extra_Cash) == 0)
        {
            txttransextraamount.text = "₹" + "0";
            txttransextraamount.color = Color.white;
        }
        else if (int.Parse(data.extra_Cash) >= 0)
        {
            txttransextraamount.text = "₹" + data.extra_Cash;
            txttransextraamount.color = GreenColor;
        }
        else
        {
            txttransextraamount.text = "₹" + data.extra_Cash;
            txttransextraamount.color = Color.red;
        }
        // Only success is green; pending is yellow, and failed, cancelled or flagged are red. An
        // unknown status leaves the text and colour as they were.
        if (data.status == "S")
        {
            txttransStatus.text = "Success";
            txttransStatus.color = GreenColor;
        }
        else if (data.status == "P")
        {
            txttransStatus.text = "Pending";
            txttransStatus.color = Color.yellow;
        }
        else if (data.status == "F")
        {
            txttransStatus.text = "Failed";
            txttransStatus.color = Color.red;
        }
        else if (data.status == "C")
        {
            txttransStatus.text = "Cancelled";
            txttransStatus.color = Color.red;
        }
        else if (data.status == "FL")
        {
            txttransStatus.text = "Flagged";
            txttransStatus.color = Color.red;
        }
    }
}
