/*
 * Network system for the ludo room, built on BaseNetworkSystem. It turns server events into
 * entities: room and user variables become RoomVariable and PlayerVariable entities, and joining
 * users become player entities. Extension responses are handled by their "cmd" string: chip
 * updates, notifications, departures, emojis and errors. A fresh join shows the loading overlay
 * and records the entry fee as the selected boot amount. Once the room is joined, the overlay is
 * hidden and the stored character name is sent to the server as a user variable. The reconnect UI
 * is the no-internet panel taken from the refs that LudoController stored.
 */
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Variables;
using Sfs2X.Requests;
using UnityEngine;
using System.Threading.Tasks;

namespace Ludo
{
    public class InitializeNetworkSystem : BaseNetworkSystem
    {
        public InitializeNetworkSystem(Contexts contexts) : base(contexts)
        {
            // Set in the constructor, so the flag is already in place when Initialize runs.
            IsCreatePlayer = true;
        }

        public override void Initialize()
        {
            base.Initialize();
            // On a reconnect, the loading overlay is not shown and no new boot-amount entity is
            // created.
            if (GameData.Reconnect) return;
            Loading.Instance.Show(GameData.PrivateRoom ? "Joining private room.." : "Joining public room..");
            Contexts.sharedInstance.ludo.CreateEntity().AddBootAmountSelected(GameData.EntryFee);
        }

        /// <summary>
        /// Declared async void so the error case can pause. Code after the await runs later, once
        /// the delay ends, after this handler has already returned to its caller.
        /// </summary>
        protected override async void OnExtensionResponse(BaseEvent evt)
        {
            base.OnExtensionResponse(evt);
            var sfsObject = (ISFSObject) evt.Params["params"];
            var cmd = (string) evt.Params["cmd"];
            switch (cmd)
            {
                case "chips":
                    // The chip balance goes into the network context as an int variable named
                    // "chips", not onto the player entity.
                    _contexts.network.CreateEntity().AddIntVar("chips", sfsObject.GetInt("chips"));
                    break;
                case "notification":
                    _contexts.ludo.CreateEntity().AddNotification(sfsObject);
                    break;
                case "user_leaved":
                    var username = sfsObject.GetUtfString("username");
                    var entity = _contexts.ludo.GetEntityWithPlayerId(username);
                    if (entity != null)
                    {
                        // Clearing Player triggers PlayerLeaveSystem, which frees the seat and
                        // destroys the entity.
                        entity.isPlayer = false;
                    }
                    break;
                case "send_emoji":
                    EmojiManager.Instance.ShowEmoji(sfsObject);
                    break;
                case "error":
                    Toast.Instance.ShowError(sfsObject.GetUtfString("message"));
                    // Only the presence of "back_to_lobby" is checked, not its value. After a 2
                    // second pause while the error toast shows, this does the same thing as the
                    // BackToLobby button.
                    if (sfsObject.ContainsKey("back_to_lobby"))
                    {
                        await Task.Delay(System.TimeSpan.FromSeconds(2));
                        _contexts.network.ReplaceSceneToLoad("Dashboard");
                        _contexts.network.CreateEntity().isLeaveRoomCommand = true;
                    }
                    break;
            }
        }

        protected override void ShowReconnectUi()
        {
            Refs refs = Contexts.sharedInstance.ludo.teenPattiRefs.value;
            refs.noInternetPanel.SetActive(true);
        }
        protected override void HideReconnectUi()
        {
            Refs refs = Contexts.sharedInstance.ludo.teenPattiRefs.value;
            refs.noInternetPanel.SetActive(false);
        }

        protected override void CreateUserVariableEntity(User user, UserVariable var)
        {
            // Each user variable becomes a separate entity that PlayerVariableSystem applies to
            // the matching player and then destroys.
            _contexts.ludo.CreateEntity().AddPlayerVariable(user.Name, var);
        }

        protected override void CreateRoomVariableEntity(RoomVariable var)
        {
            _contexts.ludo.CreateEntity().AddRoomVariable(var);
        }

        protected override void CreatePlayerEntity(User user)
        {
            // Starts a player with zero chips, inactive, and with no Slot or CharacterName. Those
            // arrive later as user variables, and AddPlayerSystem waits for both.
            var entity = _contexts.ludo.CreateEntity();
            entity.isPlayer = true;
            entity.isPlayerSelf = user.IsItMe;
            entity.AddPlayerId(user.Name);
            entity.AddPlayerName(user.Name);
            entity.AddPlayerChips(0);
            entity.isPlayerActive = false;
            entity.AddLastWinningAmount(0);
        }

        protected override bool IsPlayerEntityExist(string userId)
        {
            return _contexts.ludo.GetEntityWithPlayerId(userId) != null;
        }

        protected override bool IsPlayerEntitySelf(string userId)
        {
            // Requires the entity to exist, as IsPlayerEntityExist checks.
            return _contexts.ludo.GetEntityWithPlayerId(userId).isPlayerSelf;
        }

        protected override void RemovePlayer(string userId)
        {
            var entity = _contexts.ludo.GetEntityWithPlayerId(userId);
            if (entity != null) entity.isPlayer = false;
        }

        protected override void RoomJoined()
        {
            // Falls back to "Boy" when no character is stored. The variable name "characterName"
            // is the one PlayerVariableSystem handles.
            var selectedCharacterName = PlayerPrefs.GetString("Character", "Boy");
            SFSUserVariable sfsVar = new SFSUserVariable("characterName", selectedCharacterName);
            _sfs.Send(new SetUserVariablesRequest(new System.Collections.Generic.List<UserVariable> { sfsVar }));

            Loading.Instance.Hide();
            ColorSelector.Instance.SetColor(GameData.SelectedColor);
        }
    }
}
