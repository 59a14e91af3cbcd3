/*
 * Components of the Network context. Message components pair a CommandType with a payload, and
 * sender components hold only the CommandType.
 */
using Entitas;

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
