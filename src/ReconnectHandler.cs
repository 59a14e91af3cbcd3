/*
 * Loads the Login scene whenever the SmartFox connection is lost.
 */
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Logging;
using Sfs2X.Requests;
using Sfs2X.Util;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ReconnectHandler
{
    // Private properties
    private readonly SmartFox _sfs;
    public ReconnectHandler(SmartFox sfs)
    {
        _sfs = sfs;
        // The listener is never removed here.
        _sfs.AddEventListener(SFSEvent.CONNECTION_LOST, OnConnectionLost);
    }
    void OnConnectionLost(BaseEvent evt)
    {
        SceneManager.LoadScene("Login");
    }
}
