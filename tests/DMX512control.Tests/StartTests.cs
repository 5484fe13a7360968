using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DMX512control.Tests
{
    public class StartTests
    {
        [Fact]
        public void Start_without_saved_port_shows_tabs_slot_grid_and_closed_port()
        {
            using (Session session = new Session(master: false))
            {
                session.Start();

                Assert.Equal(new[] { "tabStart", "tabDMX512control", "tabRDM", "tabOverviewNew" },
                    session.Get<TabControl>("tabMain").TabPages.Cast<TabPage>().Select(t => t.Name));
                DataGridView slots = session.Get<DataGridView>("dgvSlots");
                Assert.Equal(32, slots.RowCount);
                // The last row's 16th cell holds 512, which fits 16 slots per row: 31*16 + 15 + 1
                // = 512.
                Assert.Equal("512", slots.Rows[31].Cells[15].Value);
                Assert.Equal("Port: closed", session.Text("StatusBarPortStatus"));
            }
        }

        [Fact]
        public void Start_opens_the_saved_port_and_reads_the_levels_back()
        {
            using (Session session = new Session())
            {
                session.Start();
                Assert.Contains("---- Port opened ----", session.Text("textBoxControl"));
                Assert.Contains("NXP LPC11U14 DMX512 Master", session.Text("textBoxControl"));
                Assert.Equal("Port: " + session.Master.Port + " open", session.Text("StatusBarPortStatus"));
                Assert.Equal("Mode: Controlling", session.Text("StatusBarMode"));
                session.Enter("textBoxValue2", "123");
                session.WaitLog("level slot 2: 0 -> 123");
                session.Click("MenuItemFileExit");

                session.Start();
                Assert.Equal("123", session.Text("textBoxValue2"));
                // The bar runs opposite to the level: 123 gives 255 - 123 = 132.
                Assert.Equal(255 - 123, session.Get<VScrollBar>("vScrollBar2").Value);
            }
        }

        [Fact]
        public void Start_with_a_saved_port_that_is_not_there_or_without_the_settings_file_reports_it_and_goes_on()
        {
            using (Session session = new Session(master: false, portName: "/tmp/dmx512-no-such-port"))
            {
                // Start runs inside Dialogs so the port message box is answered with OK instead of
                // blocking the test.
                string shown = session.Dialogs(() => session.Start(), Session.Close);

                Assert.Contains("Communication port not available. Insert DMX512 master USB cable.", shown);
                Assert.Equal("Port: closed", session.Text("StatusBarPortStatus"));

                session.Form.Close();
                // The Session constructor made its folder the current directory, so this relative
                // path deletes the copied settings file.
                File.Delete("DMX512control.xml");
                shown = session.Dialogs(() => session.Start(), Session.Close);

                Assert.Contains("File DMX512control.xml is missing.", shown);
                Assert.Equal("Port: closed", session.Text("StatusBarPortStatus"));
                session.ShowTab("tabDMX512control");
                // With no settings file, these steps must still run without throwing.
                Session.Raise(session.Get<RadioButton>("radioButton5"), "OnClick", System.EventArgs.Empty);
                session.Enter("textBoxSlotName", "Dimmer front");
            }
        }
    }
}
