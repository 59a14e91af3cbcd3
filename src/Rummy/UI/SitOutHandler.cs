/*
 * Keeps the sit-out toggle and the server in step. User changes create SitOut or SitIn
 * button-click entities for ButtonClickHandleSystem. Sit-out events for the local player set the
 * toggle without sending a request back.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Rummy.UI
{
    public class SitOutHandler : MonoBehaviour, IAnyPlayerSitOutListener
    {
        public Toggle toggle;
        
        private void Start()
        {
            toggle.onValueChanged.RemoveAllListeners();
            toggle.onValueChanged.AddListener(OnValueChange);
            
            //binding with entity for listen value for local event to update ui.
            var entity = Contexts.sharedInstance.rummy.CreateEntity();
            entity.AddAnyPlayerSitOutListener(this);
        }

        //for updating ui
        private void SetSitOut(bool isOn)
        {
            // Listeners are removed while isOn is set, because setting it would raise
            // onValueChanged and send the state straight back to the server.
            toggle.onValueChanged.RemoveAllListeners();
            toggle.isOn = isOn;
            toggle.onValueChanged.AddListener(OnValueChange);
        }

        //for updating button state in network.
        private static void OnValueChange(bool value)
        {
            var entity = Contexts.sharedInstance.rummy.CreateEntity();
            ButtonType buttonType = value ? ButtonType.SitOut : ButtonType.SitIn;
            entity.AddButtonClick(buttonType);
        }

        public void OnAnyPlayerSitOut(RummyEntity entity)
        {
            if (entity.isPlayerSelf)
            {
                SetSitOut(entity.isPlayerSitOut);
            }
        }
    }
}
