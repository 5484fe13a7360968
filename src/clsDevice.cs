using System.Collections.Generic;
using System.Linq;

namespace DMX512control
{
    /// <summary>
    /// An RDM device found on the line, with the DMX slots it takes from its start address on.
    /// </summary>
    public class clsDevice
    {
        private const int LastSlot = 512;

        public string Id { get; set; }
        public string Label { get; set; }
        public List<clsSlot> Slots { get; private set; }

        public clsDevice()
        {
            Label = "";
            Slots = new List<clsSlot>();
        }

        public string LabelEntity
        {
            get { return Label + " (" + Id + ")"; }
        }

        public clsSlot GetFirstSlot
        {
            get { return Slots.OrderBy(s => s.Id).FirstOrDefault(); }
        }

        public void CreateSlots(int firstSlot, int count)
        {
            Slots.Clear();
            for (int i = 0; i < count; i++)
                Slots.Add(new clsSlot { Id = firstSlot + i });
        }

        public bool IsOnSlot(int slot)
        {
            return Slots.Any(s => s.Id == slot);
        }

        /// <summary>
        /// Moves the device to a new start slot keeping its footprint; false when the slots
        /// would leave 1..512.
        /// </summary>
        public bool Move(int newFirstSlot)
        {
            if (newFirstSlot < 1 || newFirstSlot + Slots.Count - 1 > LastSlot)
                return false;
            CreateSlots(newFirstSlot, Slots.Count);
            return true;
        }
    }
}
