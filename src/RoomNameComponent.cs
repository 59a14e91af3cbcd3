/*
 * Network entity's room name, stored as a string.
 */
using Entitas;

[Network]
public class RoomNameComponent : IComponent { public string value; }
