/*
 * Components of the Network context. Variable components pair a name with a value, message
 * components pair a CommandType with a payload, and sender components hold only the CommandType.
 * The rest carry single server values.
 */
using Entitas;

[Network]
public class IntVarComponent : IComponent{ public string name; public int value; }

[Network]
public class DoubleVarComponent : IComponent { public string name; public double value; }

[Network]
public class SFSArrayVarComponent : IComponent { public string name; public Sfs2X.Entities.Data.ISFSArray value; }

[Network]
public class SFSObjectVarComponent : IComponent { public string name; public Sfs2X.Entities.Data.ISFSObject value; }

/// <summary>
/// Message components of every payload type share the messageType field, so handlers can switch on
/// the command.
/// </summary>
[Network]
public class SFSObjectMessageComponent : IComponent { public CommandType messageType; public Sfs2X.Entities.Data.ISFSObject message; }

[Network]public class IntMessageComponent : IComponent { public CommandType messageType; public int message; }

[Network]public class DoubleMessageComponent : IComponent { public CommandType messageType; public double message; }

[Network]public class StringMessageComponent : IComponent { public CommandType messageType; public string message; }

[Network]
public class PingPongCommandComponent : IComponent { public int value; }

/// <summary>
/// Unique means at most one entity in the context holds this component, and it is reached through
/// the context itself.
/// </summary>
[Network, Unique]
public class UserCountComponent : IComponent
{
    public int value;
}

[Network, Unique]
public class RoomVariableComponent : IComponent
{
    public Sfs2X.Entities.Variables.RoomVariable value;
}

[Network]
public class PlayerVariableComponent : IComponent
{
    public string userId;
    public Sfs2X.Entities.Variables.UserVariable value;
}

[Network]
public class NotificationComponent : IComponent
{
    public Sfs2X.Entities.Data.ISFSObject value;
}

[Network]
public class IntMessageSenderComponent : IComponent
{
    public CommandType senderType;
}

[Network]
public class DoubleMessageSenderComponent : IComponent
{
    public CommandType senderType;
}

[Network]
public class SFSObjectMessageSenderComponent : IComponent
{
    public CommandType senderType;
}
