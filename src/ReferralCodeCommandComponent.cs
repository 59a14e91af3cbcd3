/*
 * Ludo command carrying one string value.
 */
using Entitas;

[Ludo]
public class ReferralCodeCommandComponent : IComponent { public string value; }
