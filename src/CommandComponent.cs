/*
 * Network entity's command, typed by its CommandType value.
 */
using Entitas;

[Network]
public class CommandComponent : IComponent { public CommandType value; }
