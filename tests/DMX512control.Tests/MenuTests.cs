/*
 * Drives the File, Setup and Help menus and checks the status bar, the saved settings file and the
 * dialogs each item brings up. Session.Dialogs runs a click and passes each dialog it opens to a
 * handler. ChoosePort builds a handler that picks a port in the open-port dialog and closes any
 * other dialog, such as an error message. Tests that open a port read the real port name from the
 * simulated master and wait for the connection text. The driver test writes shell scripts named
 * like the batch files the menu item looks for, so it can tell which one ran.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DMX512control.Tests
{
    public class MenuTests
    {
        /// <summary>
        /// The open-port dialog holds exactly one combo box; Single throws if that changes. Its
        /// accept button confirms the typed port.
        /// </summary>
        private static Action<Form> ChoosePort(string port)
        {
            return dialog =>
            {
                if (dialog is FormOpenPort)
                {
                    dialog.Controls.OfType<ComboBox>().Single().Text = port;
                    dialog.AcceptButton.PerformClick();
                }
                else Session.Close(dialog);
            };
        }

        [Fact]
        public void Open_com_port_opens_the_chosen_port_and_saves_it_in_the_settings()
        {
            // An empty port name gives a start with no port to open, so the status reads closed
            // until the menu is used.
            using (Session session = new Session(portName: ""))
            {
                session.Start();
                Assert.Equal("Port: closed", session.Text("StatusBarPortStatus"));

                session.Dialogs(() => session.Click("MenuItemSetupOpenComPort"), ChoosePort(session.Master.Port));

                // The connection text comes after the port opens, so it is waited for by pumping
                // messages instead of being read at once.
                Assert.True(Session.Pump(() => session.Text("StatusBarConnectionStatus") == "DMX512 Master connected"));
                Assert.Equal("Port: " + session.Master.Port + " open", session.Text("StatusBarPortStatus"));
                // Only a port that opened is saved to the settings file. The failing test below
                // checks that a missing port is not saved.
                Assert.Contains("<PortName>" + session.Master.Port + "</PortName>", File.ReadAllText("DMX512control.xml"));
            }
        }

        [Fact]
        public void Open_com_port_on_a_port_that_is_not_there_shows_the_error_and_stays_closed()
        {
            using (Session session = new Session(master: false))
            {
                session.Start();

                // A path that doesn't exist makes the open fail, and the error shown is captured
                // from the dialog.
                string shown = session.Dialogs(() => session.Click("MenuItemSetupOpenComPort"), ChoosePort("/tmp/dmx512-no-such-port"));

                Assert.Contains("Communication port not available. Insert DMX512 master USB cable.", shown);
                Assert.Equal("Port: closed", session.Text("StatusBarPortStatus"));
                Assert.DoesNotContain("dmx512-no-such-port", File.ReadAllText("DMX512control.xml"));
            }
        }

        [Fact]
        public void Close_com_port_stops_discovery_and_closes_the_port()
        {
            using (Session session = new Session())
            {
                session.Start();

                // Closing the port stops discovery first; the master logs the line awaited below
                // before the control box reports the port closed.
                session.Click("MenuItemSetupCloseComPort");

                session.WaitLog("label 0x71 taken: 00");
                Assert.EndsWith("---- Port closed ----\r\n", session.Text("textBoxControl"));
                Assert.Equal("Port: closed", session.Text("StatusBarPortStatus"));
                Assert.True(session.Get<ToolStripMenuItem>("MenuItemSetupOpenComPort").Enabled);
            }
        }

        [Fact]
        public void About_shows_the_name_and_version()
        {
            using (Session session = new Session(master: false))
            {
                session.Start();

                string shown = session.Dialogs(() => session.Click("MenuItemHelpAbout"), Session.Close);

                Assert.Contains("DMX512control", shown);
                Assert.Contains("Version " + typeof(FormMain).Assembly.GetName().Version, shown);
            }
        }

        [Fact]
        public void Exit_closes_the_port_and_the_window()
        {
            using (Session session = new Session())
            {
                session.Start();

                session.Click("MenuItemFileExit");

                // Exit disposes the form and sends the same closing traffic as Close COM port.
                Assert.True(session.Form.IsDisposed);
                session.WaitLog("label 0x71 taken: 00");
            }
        }

        [Fact]
        public void Install_driver_starts_the_script_for_the_systems_bitness_and_reports_one_that_is_not_there()
        {
            using (Session session = new Session(master: false))
            {
                session.Start();
                // With no Driver folder the start fails, and the error is shown and then closed.
                string shown = session.Dialogs(() => session.Click("installDriverToolStripMenuItem"), Session.Close);
                Assert.Contains("The driver install script couldn't be started", shown);
                session.Form.Close();

                // Both scripts are written so that either bitness finds one. Each echoes its own
                // bitness into a file and is marked executable so it can be started.
                Directory.CreateDirectory("Driver");
                foreach (string bits in new[] { "32", "64" })
                {
                    File.WriteAllText("Driver/InstallDriver" + bits + ".bat", "#!/bin/sh\necho " + bits + " > installed\n");
                    Process.Start("chmod", "+x Driver/InstallDriver" + bits + ".bat").WaitForExit();
                }
                session.Start();

                session.Click("installDriverToolStripMenuItem");

                // The script runs in its own process, so the test waits until the file exists and
                // has content.
                Assert.True(Session.Pump(() => File.Exists("installed") && File.ReadAllText("installed") != ""));
                Assert.Equal(Environment.Is64BitOperatingSystem ? "64\n" : "32\n", File.ReadAllText("installed"));
            }
        }
    }
}
