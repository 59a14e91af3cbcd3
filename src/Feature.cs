/// <summary>
/// Extends Entitas.Systems; both constructors only call the parameterless base constructor.
/// </summary>
public class Feature : Entitas.Systems {

	public Feature(string name) : base() {
	}

	public Feature() : base() {
	}
}
