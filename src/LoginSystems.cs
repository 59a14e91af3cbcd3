/*
 * Builds the Login feature: its initializer, entity destruction, the per-frame SmartFox event pump
 * and teardown.
 */
using Entitas;

public class LoginSystems : Feature
{
    public LoginSystems(Contexts contexts)
    {
        Add(new InitializeLoginConnectionSystem(contexts));
        Add(new DestroySystem(contexts));
        Add(new SFSCommonSystem(contexts));
        Add(new LoginTearDownSystem(contexts));
    }
}
