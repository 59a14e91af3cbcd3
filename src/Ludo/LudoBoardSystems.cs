/*
 * Feature that wraps LudoBoardSystem so it can be added as one unit.
 */
namespace Ludo
{
    public sealed class LudoBoardSystems : Feature
    {
        public LudoBoardSystems(Contexts contexts)
        {
            Add(new LudoBoardSystem(contexts));
        }
    }
}
