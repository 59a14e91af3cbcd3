/*
 * On Start, registers the text SmartFoxServer shows for custom error codes 200 to 203; the {0} in
 * code 200's template is filled from the parameters sent with that error.
 */
using UnityEngine;

namespace Common
{
    public class SmartFoxErrorCode : MonoBehaviour
    {
        private void Start()
        {
            Sfs2X.Util.SFSErrorCodes.SetErrorMessage(200, "You are a {0}, You can not play the game!!");
            Sfs2X.Util.SFSErrorCodes.SetErrorMessage(201, "Download latest version to play the game!!");
            Sfs2X.Util.SFSErrorCodes.SetErrorMessage(202, "You are blocked! Please contact administrator.");
            Sfs2X.Util.SFSErrorCodes.SetErrorMessage(203, "Game is temporary stopped! Try after some time.");
        }
    }
}
