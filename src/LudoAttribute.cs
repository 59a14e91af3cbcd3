/// <summary>
/// Attribute that assigns a component to the context named Ludo.
/// </summary>
public sealed class LudoAttribute : Entitas.CodeGeneration.Attributes.ContextAttribute {
    public LudoAttribute() : base("Ludo") { }
}
