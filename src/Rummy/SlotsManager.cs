/*
 * Rummy slot manager. Awake publishes the scene instance in the static Instance, which
 * AddPlayerSystem and PlayerLeaveSystem read, so it must run before they do. The base class's
 * self-slot hooks read the unique MySlot from the Rummy context.
 */
namespace Rummy
{
    public class SlotsManager : Common.BaseSlotManager
    {
        public static SlotsManager Instance;

        private void Awake()
        {
            Instance = this;
        }

        protected override bool HasMySlot()
        {
            return Contexts.sharedInstance.rummy.hasMySlot;
        }

        protected override int GetMySlot()
        {
            return Contexts.sharedInstance.rummy.mySlot.value;
        }
    }
}
