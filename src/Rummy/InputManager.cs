/*
 * Turns UI button callbacks into new Entitas entities that carry a ButtonClick component with the
 * matching ButtonType, for systems to handle; Instance is set in Awake.
 */
using UnityEngine;

namespace Rummy
{
    public class InputManager : MonoBehaviour
    {
        public static InputManager Instance;

        private void Awake()
        {
            Instance = this;
        }

        public void OnBackToLobbyClick()
        {
            // Each click creates its own entity, so repeated clicks queue repeated requests.
            Contexts.sharedInstance.rummy.CreateEntity().AddButtonClick(ButtonType.BackToLobby);
        }

        public void OnChangeTable()
        {
            Contexts.sharedInstance.rummy.CreateEntity().AddButtonClick(ButtonType.ChangeTable);
        }

        public void OnRequestCardFromStack()
        {
            Contexts.sharedInstance.rummy.CreateEntity().AddButtonClick(ButtonType.RequestCardStack);
        }

        public void OnRequestCardFromDiscardPile()
        { 
            Contexts.sharedInstance.rummy.CreateEntity().AddButtonClick(ButtonType.RequestCardDiscardPile);
        }

    }
}
