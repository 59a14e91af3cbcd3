/*
 * One wallet transaction as the backend sends it; TrasnsactionDetails shows it. Amounts are
 * whole-number strings, txn_type and status are short codes (e.g. "G" game, "S" success).
 */
[System.Serializable]
public class TransactionDetail
{
    public string txn_type;
    public string txn_amount;
    public string txn_main_amount;
    public string txn_win_amount;
    public string extra_Cash;
    public string status;
}
