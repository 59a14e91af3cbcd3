/*
 * Valueless Network command flag with no payload.
 */
using Entitas;

[Network]
public class LeaveRoomCommandComponent : IComponent {}
