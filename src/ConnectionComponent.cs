/*
 * Unique SmartFox connection, held by at most one Network entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using Sfs2X;

[Network, Unique]
public class ConnectionComponent : IComponent { public SmartFox value; }
