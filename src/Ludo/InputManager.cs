/*
 * Receives Ludo UI button events. One plays the click sound, and the others create a ludo entity
 * with a ButtonClick component for a system to handle.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Ludo
{
    public class InputManager:MonoBehaviour
    {
        public void PlayButtonClickSound()
        {
            AudioService.Singleton.Play(SoundType.ButtonClick);
        }

        public void OnBackToLobbyClick()
        {
            Contexts.sharedInstance.ludo.CreateEntity().AddButtonClick(ButtonType.BackToLobby);
        }
        
        public void OnChangeTable()
        {
            Contexts.sharedInstance.ludo.CreateEntity().AddButtonClick(ButtonType.ChangeTable);
        }
    }
}
