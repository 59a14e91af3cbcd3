/*
 * Rummy side of the shared network base system. On start, unless this is a reconnect, it shows a
 * loading message and creates a BootAmountSelected entity, which JoinRoomSystem turns into a join
 * request. Server extension responses become entities or UI: a network chips variable, Rummy
 * notifications for NotificationSystem, or error toasts. The base class's hooks create player,
 * user-variable and room-variable entities in the Rummy context. Player entities are keyed by user
 * name, and removing a player only clears its Player flag, which PlayerLeaveSystem reacts to.
 */
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Variables;
using UnityEngine;

namespace Rummy
{
    public class InitializeNetworkSystem : BaseNetworkSystem
    {
        public InitializeNetworkSystem(Contexts contexts) : base(contexts)
        {
            IsCreatePlayer = true;
        }

        public override void Initialize()
        {
            base.Initialize();
            // A reconnect skips both the loading screen and the join request.
            if (GameData.Reconnect)
            {
                return;
            }

            if (GameData.PrivateRoom)
            {
                Loading.Instance.Show("Joining private room..");
            }
            else
            {
                Loading.Instance.Show("Joining public room..");
            }

            RummyEntity rummyEntity = Contexts.sharedInstance.rummy.CreateEntity();
            // This entity triggers JoinRoomSystem, which sends the request and then destroys the
            // entity.
            rummyEntity.AddBootAmountSelected(GameData.Points);
        }

        protected override void OnExtensionResponse(BaseEvent evt)
        {
            base.OnExtensionResponse(evt);
            // SmartFox extension responses carry the command name under "cmd" and the payload
            // under "params"; commands not listed below are ignored here.
            ISFSObject dataObj = (ISFSObject) evt.Params["params"];
            string cmd = (string) evt.Params["cmd"];
            switch (cmd)
            {
                case "chips":
                {
                    // The server sends chips as a double, and the cast truncates toward zero: for
                    // example, 1500.75 becomes 1500.
                    _contexts.network.CreateEntity().AddIntVar("chips", (int) dataObj.GetDouble("chips"));
                    break;
                }
                case "notification":
                {
                    _contexts.rummy.CreateEntity().AddNotification(dataObj);
                    break;
                }
                case "error":
                {
                    Toast.Instance.ShowError(dataObj.GetUtfString("message"));
                    break;
                }
                case "user_left":
                {
                    string userName = dataObj.GetUtfString("username");
                    RummyEntity playerEntity = _contexts.rummy.GetEntityWithPlayerId(userName);
                    // Clearing the flag, rather than destroying the entity, lets
                    // PlayerLeaveSystem's Player-removed collector remove the view. A user name
                    // with no entity is ignored.
                    if (playerEntity != null)
                    {
                        playerEntity.isPlayer = false;
                    }

                    break;
                }
            }
        }

        protected override void ShowReconnectUi()
        {
            _contexts.rummy.refs.Value.noInternetPanel.SetActive(true);
        }

        protected override void HideReconnectUi()
        {
            _contexts.rummy.refs.Value.noInternetPanel.SetActive(false);
        }

        protected override void CreateUserVariableEntity(User user, UserVariable var)
        {
            _contexts.rummy.CreateEntity().AddPlayerVariable(user.Name, var);
        }

        protected override void CreateRoomVariableEntity(RoomVariable var)
        {
            _contexts.rummy.CreateEntity().AddRoomVariable(var);
        }

        protected override void CreatePlayerEntity(User user)
        {
            Debug.Log($"Creating entity: Id[{user.Id}] Name[{user.Name}] Me[{user.IsItMe}]");
            RummyEntity entity = _contexts.rummy.CreateEntity();
            entity.isPlayer = true;
            entity.isPlayerSelf = user.IsItMe;
            // Id and name are both the SmartFox user name, so username-based lookups such as
            // user_left find this entity.
            entity.AddPlayerId(user.Name);
            entity.AddPlayerName(user.Name);
            entity.AddPlayerChips(0);
            entity.isPlayerActive = false;
            // The entity starts with an empty card string and no Slot, so AddPlayerSystem creates
            // its view only once a Slot is added.
            entity.AddPlayerCards("");
        }

        protected override bool IsPlayerEntityExist(string userId)
        {
            return _contexts.rummy.GetEntityWithPlayerId(userId) != null;
        }

        protected override bool IsPlayerEntitySelf(string userId)
        {
            // Precondition: an entity with this id must already exist.
            return _contexts.rummy.GetEntityWithPlayerId(userId).isPlayerSelf;
        }

        protected override void RemovePlayer(string userId)
        {
            RummyEntity playerEntity = _contexts.rummy.GetEntityWithPlayerId(userId);
            if (playerEntity != null)
            {
                playerEntity.isPlayer = false;
            }
        }

        protected override void RoomJoined()
        {
            Loading.Instance.Hide();
        }
    }
}
