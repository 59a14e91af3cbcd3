/*
 * RawImage that downloads an image from a URL and uses it as its texture.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class NetworkRawImage : RawImage
{
    private Texture2D _downloadedTexture;

    public void SetImageUrl(string url)
    {
        // Coroutines cannot start on an inactive object, so calls made while it is hidden load
        // nothing.
        if (gameObject.activeInHierarchy) {

            StartCoroutine(SetImageUrlCoroutine(url));
        }
    }

    IEnumerator SetImageUrlCoroutine(string url)
    {
        UnityWebRequest request = UnityWebRequestTexture.GetTexture(url);
        yield return request.SendWebRequest();
        // On failure, only the error is logged and the previous texture stays; on success the
        // previously downloaded texture is destroyed.
        if (request.isNetworkError || request.isHttpError)
        {
            Debug.LogError(request.error);
        }
        else
        {
            Destroy(_downloadedTexture);
            texture = _downloadedTexture = ((DownloadHandlerTexture)request.downloadHandler).texture;
        }
        request.Dispose();
    }
}
