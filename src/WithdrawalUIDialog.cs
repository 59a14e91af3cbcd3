/*
 * Opens the withdrawal screen only when both PanStatus and BankStatus equal 3. Otherwise it shows
 * a KYC alert whose callback opens account verification.
 */
using UnityEngine;
using DG.Tweening;
using TMPro;

public class WithdrawalUIDialog : MonoBehaviour
{
    public GameObject AccountVerificationUI;
    public GameObject WithdrawalUI;

    public void onBankButtonClick()
    {
        if(ProfileData.PanStatus == 3 && ProfileData.BankStatus == 3)
        {
            WithdrawalUI.SetActive(true);
        }
        else
        {
            AlertDialog.Instance.Show("KYC", "Your kyc is pending",()=> { AccountVerificationUI.SetActive(true); });
        }
    }
}
