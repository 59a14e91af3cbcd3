/*
 * Seats the local player at a table of slot views. Clicking a seat sends a SelectSeat request with
 * the seat and the chosen amount. Once the subclass reports that the player already has a seat, a
 * click instead rotates every slot around the table, reusing positions captured once on Start.
 */
using System.Collections.Generic;
using UnityEngine;
using Sfs2X.Entities.Data;

namespace Common
{
    public abstract class BaseSlotManager : MonoBehaviour
    {
        public List<TeenPatti.SlotView> slots;

        /// <summary>
        /// World positions in list order, captured once. SiftPositions indexes this list by seat
        /// number, so slot numbers are expected to run from 0 to Count-1.
        /// </summary>
        List<Vector3> slotsActualPositions = new List<Vector3>();

        public bool staticPosition;


        void Start()
        {

            slots.ForEach(x =>
            {
                slotsActualPositions.Add(x.transform.position);
                x.button.onClick.AddListener(() => OnSlotClick(x));
                x.actualNumber = x.number;
            });

        }


        void OnSlotClick(TeenPatti.SlotView slot)
        {
            slot.button.interactable = false;
            int selectedAmount = SceneExtraInfo.selectedAmount;
            if (HasMySlot())
            {
                slot.button.interactable = true;
                if (staticPosition)
                    return;
                SiftPositions(GetMySlot(), slot.actualNumber);
            }
            else
            {
                SFSObject obj = new SFSObject();
                obj.PutInt("seat_number", slot.number);
                obj.PutInt("amount_selected", selectedAmount);

                NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.SelectSeat, obj);
            }


        }

        protected abstract bool HasMySlot();

        protected abstract int GetMySlot();

        public void SiftPositions(int currentPosition, int newPosition)
        {
            int slotCount = slots.Count;
            slots.ForEach(x =>
            {
                // Example with 5 slots, current 2, new 0: slot 2 gives 2-2+5=5 and 5%5=0, while
                // slot 4 gives 7%5=2. Adding slotCount keeps the remainder non-negative.
                int displacement = x.number - (currentPosition - newPosition) + slotCount;
                int seatNumber = displacement % slotCount;
                x.transform.position = slotsActualPositions[seatNumber];
                x.actualNumber = seatNumber;
            });
        }

        public TeenPatti.SlotView GetSlot(int number)
        {
            return slots.Find(x => x.number == number);
        }

    }


}
