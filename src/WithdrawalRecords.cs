/*
 * Fills one withdrawal history row from a WithdrawalHistoryData. It shows the mode in upper case,
 * the date and time taken from created_at, and an amount and status label coloured by the status
 * code.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[Serializable]

public class WithdrawalRecords: MonoBehaviour
{
    public GameObject Parent;
    public TextMeshProUGUI textDate, textTime, textMode;
    public Text textStatus, textAmount;
    
     public void Bind(WithdrawalHistoryData data)
        {
            var amount = data.amount;
            
            // data.mode must be non-null, because ToUpper is called on it.
            var mode = data.mode.ToUpper();
            // formatting 
            string createdAt = data.created_at;
            // created_at is passed to FromUnixTime. The "dd\nMMM" format puts the day and the
            // abbreviated month on two lines, for example "07" over "Mar", and "t" gives the
            // culture's short time.
            var formattedDate = createdAt.FromUnixTime().ToString("dd\nMMM");
            var formattedTime = createdAt.FromUnixTime().ToString("t");
            
            // A and R each get their own colour, while P and PRO share the pending colour. Any
            // other code leaves the amount and status text unchanged from the last bind.
            switch (data.status)
            {
                case "A":
                    textAmount.text = "₹"+amount;
                    textStatus.text = "Accept";
                    textAmount.TextColorAccept();
                    textStatus.TextColorAccept();
                    break;

                case "P":
                    textAmount.text="₹"+amount;
                    textStatus.text = "Pending";
                    textAmount.TextColorPending();
                    textStatus.TextColorPending();
                    
                    break;

                case "PRO":
                    textAmount.text="₹"+amount;
                    textStatus.text = "Processing";
                    textAmount.TextColorPending();
                    textStatus.TextColorPending();
                    break;

                case "R":
                    textAmount.text="₹"+amount;
                    textStatus.text = "Reject";
                   
                    textAmount.TextColorReject();
                    textStatus.TextColorReject();
                    break;
            }
            textMode.text =  mode;
            textDate.text = formattedDate;
            textTime.text = formattedTime;

        }


}
