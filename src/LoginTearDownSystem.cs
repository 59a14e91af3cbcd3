/*
 * Login teardown keeps the contexts and does nothing when torn down.
 */
using Entitas;

public class LoginTearDownSystem : ITearDownSystem
{
    private Contexts _contexts;

    public LoginTearDownSystem(Contexts contexts)
    {
        _contexts = contexts;
    }

    public void TearDown()
    {

    }
}
