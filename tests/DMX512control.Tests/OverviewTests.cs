/*
 * Checks the graphic overview tab, where a 16-column slot grid colours each slot by the lamps on
 * it and a device grid lists the discovered lamps. Every test except the closed-port one first
 * discovers through the RDM tab, since the overview is filled from the devices found there. The
 * helpers map a slot number to its grid cell and to the screen point of a cell, and drops are
 * raised at screen points carrying a lamp's UID as text. The last test checks a device's slot list
 * directly, without a form.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DMX512control.Tests
{
    public class OverviewTests
    {
        /// <summary>
        /// Slots are 1-based and laid out 16 to a row, so slot 12 is row 0, column 11 and slot 20
        /// is row 1, column 3.
        /// </summary>
        private static DataGridViewCell Slot(DataGridView slots, int slot)
        {
            return slots.Rows[(slot - 1) / 16].Cells[(slot - 1) % 16];
        }

        private static Color Colour(DataGridView slots, int slot)
        {
            return Slot(slots, slot).Style.BackColor;
        }

        private static Point Centre(DataGridView slots, int column, int row)
        {
            Rectangle cell = slots.GetCellDisplayRectangle(column, row, false);
            // The drop event takes screen coordinates, so the centre of the cell is converted from
            // grid coordinates.
            return slots.PointToScreen(new Point(cell.X + cell.Width / 2, cell.Y + cell.Height / 2));
        }

        private static void Drop(DataGridView slots, Point screen)
        {
            // Each drop carries the UID of the second lamp as text, so that lamp is the one being
            // moved.
            Session.Raise(slots, "OnDragDrop", new DragEventArgs(new DataObject(DataFormats.Text, "4C5400000002"), 0, screen.X, screen.Y, DragDropEffects.Move, DragDropEffects.Move));
        }

        private static DataGridView Overview(Session session)
        {
            RdmTests.Discover(session);
            session.ShowTab("tabOverviewNew");
            return session.Get<DataGridView>("dgvSlots");
        }

        [Fact]
        public void Overview_lists_the_lamps_colours_their_slots_and_answers_hover_and_double_click()
        {
            using (Session session = new Session())
            {
                session.Start();
                DataGridView slots = Overview(session);
                DataGridView devices = session.Get<DataGridView>("dgvDevices");

                Assert.Equal(new[] { "4C5400000001", "4C5400000002" }, devices.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value).OrderBy(u => u));
                // Slots taken by one lamp are yellow-green and free slots are white. The left lamp
                // covers slots 1 to 4 and the right lamp covers 9 to 12.
                Assert.Equal(Color.YellowGreen, Colour(slots, 1));
                Assert.Equal(Color.YellowGreen, Colour(slots, 12));
                Assert.Equal(Color.White, Colour(slots, 5));

                // Hovering column 9 of row 0 (slot 10) shows a tooltip for the lamp on that slot
                // and turns all of its slots yellow, including slot 12. Leaving the cell restores
                // the colours.
                Session.Raise(slots, "OnCellMouseEnter", new DataGridViewCellEventArgs(9, 0));
                Assert.Contains("Spot right (4C5400000002)", session.Get<FormToolTip>("_frmToolTip").Controls[0].Text);
                Assert.Equal(Color.Yellow, Colour(slots, 12));
                Session.Raise(slots, "OnCellMouseLeave", new DataGridViewCellEventArgs(9, 0));
                Assert.Equal(Color.YellowGreen, Colour(slots, 12));

                // Slot 100 carries no lamp, so double-clicking it only brings up a message.
                slots.CurrentCell = Slot(slots, 100);
                string shown = session.Dialogs(() => Session.Raise(slots, "OnDoubleClick", System.EventArgs.Empty), Session.Close);
                Assert.Contains("Please select an active address", shown);

                devices.CurrentCell = devices.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "4C5400000001").Cells[0];
                // Double-clicking a lamp in the device grid sends identify on to that lamp.
                Session.Raise(devices, "OnDoubleClick", System.EventArgs.Empty);
                session.WaitLog("lamp 4C5400000001: identify on");
            }
        }

        [Fact]
        public void Overview_with_the_port_closed_brings_up_the_open_port_dialog()
        {
            using (Session session = new Session(master: false))
            {
                session.Start();

                // With no port open, showing the tab brings up the open-port dialog instead, and
                // ShowTab returns that dialog's text.
                Assert.Contains("Open COM port", session.ShowTab("tabOverviewNew"));
            }
        }

        [Fact]
        public void Dropping_a_lamp_on_a_slot_readdresses_it_and_recolours_the_slots()
        {
            using (Session session = new Session())
            {
                session.Start();
                DataGridView slots = Overview(session);
                // On a column header, and on the first slot of the other lamp: nothing moves.
                Drop(slots, slots.PointToScreen(new Point(5, 5)));
                Drop(slots, Centre(slots, 0, 0));

                // Column 3 of row 1 is slot 20, so the right lamp moves from 9 to 20. It then
                // covers 20 to 23, and slot 9 goes white.
                Drop(slots, Centre(slots, 3, 1));

                session.WaitLog("lamp 4C5400000002: address 9 -> 20");
                // The drop on slot 1 was refused because the left lamp sits there, so no move to 1
                // was sent.
                Assert.DoesNotContain("address 9 -> 1\n", session.Master.Log);
                Assert.Equal(Color.White, Colour(slots, 9));
                Assert.Equal(Color.YellowGreen, Colour(slots, 20));
                Assert.Equal(Color.YellowGreen, Colour(slots, 23));
            }
        }

        [Fact]
        public void Lamps_that_share_slots_are_seen_overlapping_and_coloured_red()
        {
            // Here the second lamp starts at slot 3 with 4 slots, covering 3 to 6 over the first
            // lamp's 1 to 4.
            using (Session session = new Session(lamp2: "4C5400000002,3,4,Spot right,RGBW spot,1.0.7.2"))
            {
                session.Start();
                DataGridView slots = Overview(session);

                Assert.Equal(2, ((System.Collections.IList)session.Call("FindDevicesInSlot", 4)).Count);
                // Only slots 3 and 4 are shared, so they are red; 1, 2, 5 and 6 belong to one lamp
                // each, and 7 is free.
                Assert.Equal(new[] { Color.YellowGreen, Color.YellowGreen, Color.Red, Color.Red, Color.YellowGreen, Color.YellowGreen, Color.White },
                    Enumerable.Range(1, 7).Select(s => Colour(slots, s)));
                // Both lamps overlap, so both rows of the device grid are marked red.
                Assert.All(session.Get<DataGridView>("dgvDevices").Rows.Cast<DataGridViewRow>(), r => Assert.Equal(Color.Red, r.Cells[0].Style.BackColor));
            }
        }

        [Fact]
        public void Device_slots_follow_create_and_move_within_1_to_512()
        {
            clsDevice device = new clsDevice();
            // Slots are created in order from the start address, so 509 with 4 slots gives 509 to
            // 512.
            device.CreateSlots(509, 4);
            Assert.Equal(new[] { 509, 510, 511, 512 }, device.Slots.Select(s => s.Id));
            Assert.True(device.IsOnSlot(509) && device.IsOnSlot(512));
            Assert.False(device.IsOnSlot(508) || device.IsOnSlot(513));

            // A move to 510 would need slots 510 to 513, past 512, so it is refused and the lamp
            // stays at 509. A move to 1 fits and renumbers all four slots.
            Assert.False(device.Move(510));
            Assert.Equal(509, device.GetFirstSlot.Id);
            Assert.True(device.Move(1));
            Assert.Equal(new[] { 1, 2, 3, 4 }, device.Slots.Select(s => s.Id));
        }
    }
}
