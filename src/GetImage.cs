/*
 * Image-picking stub that only logs an error on this platform.
 */
using UnityEngine;

public class GetImage
{
    public static void GetImageFromUserAsync(string objectName, string callbackFuncName)
    {
        Debug.LogError("Not implemented in this platform");
    }
}
