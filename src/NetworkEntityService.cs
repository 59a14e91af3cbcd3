/*
 * Turns a command and optional SFSObject message into a network entity. Offline, the entity is
 * created at once and any room name is ignored; online, it is created only inside the AuthManager
 * token callback, with the token added to the message and the room name attached when given.
 */
using Sfs2X.Entities.Data;

public class NetworkEntityService
{
    public static readonly NetworkEntityService Singleton = new NetworkEntityService();
    private Contexts _contexts;

    private bool _offline;

    public void Initialize(Contexts contexts, bool offline = false)
    {
        _contexts = contexts;
        _offline = offline;
    }

    public void CreateObjectMessageEntity(CommandType commandType, SFSObject message = null, string roomName = null)
    {
        if (_offline)
        {
            NetworkEntity entity = _contexts.network.CreateEntity();
            entity.AddCommand(commandType);
            entity.AddObjectMessage(message == null ? new SFSObject() : message);

            return;
        }

        global::Singleton<AuthManager>.Instance.TokenAsync(false, token =>
        {
            SFSObject sfsObject = message == null ? new SFSObject() : message;
            // The caller's own message object receives the token.
            sfsObject.PutUtfString("token", token);

            NetworkEntity entity = _contexts.network.CreateEntity();
            entity.AddCommand(commandType);
            entity.AddObjectMessage(sfsObject);
            
            if (roomName != null)
            {
                entity.AddRoomName(roomName);
            }
        });
    }
}
