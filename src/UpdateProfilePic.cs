/*
 * Lets the player replace their profile picture. While enabled it subscribes to SelectImageUI's
 * shared callback and opens the picker tagged with this object's name and "UpdatePic". A matching
 * non-null texture is uploaded as PNG, with the auth token, to profile_update, and success posts a
 * SyncProfileReload message to the lobby.
 */
using UnityEngine;
using Proyecto26;
using System;

public class UpdateProfilePic : MonoBehaviour
{
    void OnEnable()
    {
        SelectImageUI.Instance.SelectedImageCallback += SelectedImageCallBack;
    }
    /// <summary>
    /// Unsubscribing on disable stops a disabled instance from reacting to pictures picked for
    /// other screens.
    /// </summary>
    void OnDisable()
    {
        SelectImageUI.Instance.SelectedImageCallback -= SelectedImageCallBack;
    }

    public void OnPicUpdateClick()
    {
        SelectImageUI.Instance.ShowPopup(this.name, "UpdatePic");
    }

    void SelectedImageCallBack(string callBackUIname, Texture2D textureCallBack , string SelectImageType)
    {
        // Every subscriber receives each pick, so the name check ignores results meant for other
        // screens. The popup closes even when the user cancelled and the texture is null.
        if(callBackUIname== this.name)
        {
            SelectImageUI.Instance.HidePopup();
            if (SelectImageType == "UpdatePic" && textureCallBack != null)
            {
                UploadProfilePic(textureCallBack);
            }
        }
    }

    private void UploadProfilePic(Texture2D texture)
    {
        WWWForm form = new WWWForm();
        form.AddField("token", GameDefaults.AUTH_KEY);
        // EncodeToPNG needs a readable texture, which SelectImageUI provides by loading images as
        // readable.
        form.AddBinaryData("profile_pic", texture.EncodeToPNG(), "pic.png", "image/png");
        ConnectionConfigs connectionConfigs = Contexts.sharedInstance.network.connectionConfigs.value;
        RestClient.Post<BaseResponse<string>>(new RequestHelper
        {
            Uri = connectionConfigs.apiUrl + "profile_update",
            FormData = form,
            EnableDebug = true
        })
        .Then(response =>
        {
            if (response.status == 1)
            {
                switch (response.status)
                {
                    case 1:
                        NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.SyncProfileReload, null, "The Lobby");
                        break;
                    default:
                        AlertDialog.Instance.Show("Failed", response.message, () => { });
                        break;
                }
            }
            else
            {
                AlertDialog.Instance.Show("Failed", "Some thing went wrong, Please try again later.", () => { });
            }
        })
        .Catch(err =>
        {
            AlertDialog.Instance.Show("Failed", "Some thing went wrong, Please try again later.", () => { });
            Debug.LogError(err.Message);
        });
        // Runs right after the request is sent, not when it finishes.
        Loading.Instance.Hide();
    }
}
