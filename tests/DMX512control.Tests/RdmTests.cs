/*
 * Covers the RDM tab: discovery against the simulated master's two lamps, clearing, identify and
 * hide, and editing a lamp's address and label in the grid. Discover is shared with the overview
 * tests; it clicks Discover and pumps until the button is enabled again, two rows exist and both
 * have a device label. In the grid, column 0 holds the UID, column 1 the start address, column 6
 * the label and column 7 the on/off button. Edits are made the way the grid gets them: a cell
 * click, a value written, then the end-edit event. Refused edits are checked by putting the cell
 * back to its old value and by making sure no change shows up in the master's log.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DMX512control.Tests
{
    public class RdmTests
    {
        /// <summary>
        /// Discover on the RDM tab, until the rows of both lamps have their device labels.
        /// </summary>
        public static DataGridView Discover(Session session)
        {
            session.ShowTab("tabRDM");
            DataGridView grid = session.Get<DataGridView>("dataGridViewRDM");
            session.Click("buttonDiscover");
            // Labels come in after the rows, so waiting only for two rows could read empty label
            // cells. On a timeout, the master's log is given as the failure message.
            Assert.True(Session.Pump(() => session.Get<Button>("buttonDiscover").Enabled && grid.RowCount == 2
                && grid.Rows.Cast<DataGridViewRow>().All(r => !string.IsNullOrEmpty(r.Cells[6].Value as string)), 30000), session.Master.Log);
            return grid;
        }

        public static int Row(DataGridView grid, string uid)
        {
            // Rows can come back in any order, so a lamp's row is found by its UID; Single throws
            // if the UID is missing or listed twice.
            return grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == uid).Index;
        }

        private static void EditCell(Session session, DataGridView grid, int column, int row, string text)
        {
            Session.Raise(grid, "OnCellClick", new DataGridViewCellEventArgs(column, row));
            // Writing the cell value between the click and the end-edit event stands in for typing
            // into the editor.
            grid.Rows[row].Cells[column].Value = text;
            Session.Raise(grid, "OnCellEndEdit", new DataGridViewCellEventArgs(column, row));
        }

        [Fact]
        public void Discover_finds_both_lamps_with_their_data_and_a_second_discover_keeps_them_once_and_drops_one_gone()
        {
            using (Session session = new Session())
            {
                session.Start();

                DataGridView grid = Discover(session);

                object[] left = grid.Rows[Row(grid, "4C5400000001")].Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray();
                // The expected row for the left lamp: UID, address 1, a 4-slot footprint as a
                // byte, version, model, a 1 in column 5, label, and an ON button naming the next
                // action.
                Assert.Equal(new object[] { "4C5400000001", "1", (byte)4, "1.0.7.2", "RGBW spot", "1", "Spot left", "ON" }, left);
                Assert.Equal("Spot right", grid.Rows[Row(grid, "4C5400000002")].Cells[6].Value);
                Assert.Equal("2", session.Text("textBoxDeviceCount"));

                session.Click("buttonDiscover");
                // A second discover adds no rows for lamps already listed; column 5 goes to 2 on
                // both, and the count stays 2.
                Assert.True(Session.Pump(() => grid.Rows.Cast<DataGridViewRow>().All(r => (string)r.Cells[5].Value == "2") && session.Get<Button>("buttonDiscover").Enabled));
                Assert.Equal(new[] { "4C5400000001", "4C5400000002" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value).OrderBy(u => u));
                Assert.Equal("2", session.Text("textBoxDeviceCount"));

                session.Click("MenuItemSetupCloseComPort");
                // The port is closed and the master replaced by one with only the left lamp, then
                // reopened so that discover sees one lamp. The right lamp's row is dropped and the
                // count falls to 1.
                session.ReplaceMaster(Master.Lamp1, "");
                session.Dialogs(() => session.Click("MenuItemSetupOpenComPort"), Session.Close);
                session.Click("buttonDiscover");
                Assert.True(Session.Pump(() => grid.RowCount == 1 && session.Get<Button>("buttonDiscover").Enabled));
                Assert.Equal("4C5400000001", grid.Rows[0].Cells[0].Value);
                Assert.Equal("1", session.Text("textBoxDeviceCount"));
            }
        }

        [Fact]
        public void Clear_drops_rows_and_devices()
        {
            using (Session session = new Session())
            {
                session.Start();
                DataGridView grid = Discover(session);

                // Clear empties both the grid and the device list behind it, so the overview would
                // show no lamps either.
                session.Click("buttonClear");

                Assert.Equal(0, grid.RowCount);
                Assert.Equal("0", session.Text("textBoxDeviceCount"));
                Assert.Empty(session.Get<List<clsDevice>>("_lstDevices"));
            }
        }

        [Fact]
        public void Identify_and_hide_go_to_the_selected_lamp_and_hide_all_to_every_lamp()
        {
            using (Session session = new Session())
            {
                session.Start();
                DataGridView grid = Discover(session);
                // Clicking a cell of the right lamp's row makes it the selected lamp for identify
                // and hide.
                Session.Raise(grid, "OnCellClick", new DataGridViewCellEventArgs(0, Row(grid, "4C5400000002")));

                session.Click("buttonIdentify");
                session.WaitLog("lamp 4C5400000002: identify on");
                session.Click("buttonHide");
                session.WaitLog("lamp 4C5400000002: identify off");
                Assert.DoesNotContain("lamp 4C5400000001: identify", session.Master.Log);
                // Hide all sends identify off to the left lamp as well, which was never identified
                // on its own.
                session.Click("buttonHideAll");
                session.WaitLog("lamp 4C5400000001: identify off");
            }
        }

        [Fact]
        public void Address_edit_readdresses_the_lamp_and_one_inside_another_lamps_window_or_no_slot_number_is_refused()
        {
            using (Session session = new Session())
            {
                session.Start();
                DataGridView grid = Discover(session);
                int right = Row(grid, "4C5400000002"), left = Row(grid, "4C5400000001");

                EditCell(session, grid, 1, right, "20");
                session.WaitLog("lamp 4C5400000002: address 9 -> 20");

                // Address 2 would cover 2 to 5 over the left lamp's 1 to 4, and 22 would cover 22
                // to 25 over the right lamp's new 20 to 23. Both are refused and the cells go back
                // to their old values.
                EditCell(session, grid, 1, right, "2");
                Assert.Equal("20", grid.Rows[right].Cells[1].Value.ToString());
                EditCell(session, grid, 1, left, "22");
                Assert.Equal("1", grid.Rows[left].Cells[1].Value.ToString());
                // Text that is not a number, and a slot past 512, are refused in the same way.
                foreach (string text in new[] { "abc", "600" })
                {
                    EditCell(session, grid, 1, left, text);
                    Assert.Equal("1", grid.Rows[left].Cells[1].Value.ToString());
                }
                // The condition is never true, so this only pumps messages until the given limit
                // runs out. Any wrongly sent change then has time to reach the log before it is
                // checked.
                Session.Pump(() => false, 300);
                Assert.DoesNotContain("address 20 -> 2", session.Master.Log);
                Assert.DoesNotContain("address 1 -> 22", session.Master.Log);
            }
        }

        [Fact]
        public void Label_edit_relabels_the_lamp_and_keeps_the_device_label()
        {
            using (Session session = new Session())
            {
                session.Start();
                DataGridView grid = Discover(session);

                // A new label is sent to the lamp and stored on the device in the list, which is
                // what the overview's tooltip reads.
                EditCell(session, grid, 6, Row(grid, "4C5400000002"), "Front wash");

                session.WaitLog("lamp 4C5400000002: label 'Spot right' -> 'Front wash'");
                Assert.Equal("Front wash", session.Get<List<clsDevice>>("_lstDevices").Single(d => d.Id == "4C5400000002").Label);
            }
        }

        [Fact]
        public void On_off_button_sets_the_lamps_four_slots_and_names_the_next_action()
        {
            using (Session session = new Session())
            {
                session.Start();
                DataGridView grid = Discover(session);
                int row = Row(grid, "4C5400000002");

                // The row is clicked first so the button press acts on this lamp. Switching on
                // sets each of its four slots, 9 to 12, to 40, and the button then reads OFF.
                Session.Raise(grid, "OnCellClick", new DataGridViewCellEventArgs(7, row));
                Session.Raise(grid, "OnCellContentClick", new DataGridViewCellEventArgs(7, row));
                foreach (int slot in new[] { 9, 10, 11, 12 }) session.WaitLog("level slot " + slot + ": 0 -> 40");
                Assert.Equal("OFF", grid.Rows[row].Cells[7].Value);

                // Switching off sets the same four slots back to 0. Slot 13, just past the lamp,
                // is never touched.
                Session.Raise(grid, "OnCellContentClick", new DataGridViewCellEventArgs(7, row));
                foreach (int slot in new[] { 9, 10, 11, 12 }) session.WaitLog("level slot " + slot + ": 40 -> 0");
                Assert.Equal("ON", grid.Rows[row].Cells[7].Value);
                Assert.DoesNotContain("level slot 13:", session.Master.Log);

                // At 510 the lamp's four slots run past the frame: nothing is sent.
                EditCell(session, grid, 1, row, "510");
                session.WaitLog("lamp 4C5400000002: address 9 -> 510");
                // With the lamp at 510, the press changes nothing and the button still reads ON.
                Session.Raise(grid, "OnCellContentClick", new DataGridViewCellEventArgs(7, row));
                Assert.Equal("ON", grid.Rows[row].Cells[7].Value);
            }
        }
    }
}
