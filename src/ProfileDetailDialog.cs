/*
 * Asks the server for a profile reload each time the dialog is enabled.
 */
using UnityEngine;

public class ProfileDetailDialog : MonoBehaviour
{
    private void OnEnable()
    {
        NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.SyncProfileReload,null,"The Lobby");
    }
}
