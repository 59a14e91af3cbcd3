/*
 * Holds the UI text references for one referral row, filled by the referral dialog.
 */
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class ReferralRecords : MonoBehaviour
{
    public GameObject Parent;
    public Text txtno;
    public Text txtplayernameid;
    public Text txtmatches;
    public Text txtamount;
   
}
