/*
 * Drives the main form's DMX512 control tab through the Session helper and checks what a
 * maintainer can't see from the UI alone: what reaches the master's log, the slot array, the
 * sliders and the overview grid. Each test builds a Session, starts the form and shows the tab
 * before touching any control, so controls are looked up by name only after the tab exists. Tests
 * built with master: false read only control state and never wait on the log. Levels run 0 to 255,
 * the paged window shows 12 slots at a time, and the slot count runs 24 to 512.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace DMX512control.Tests
{
    public class DmxControlTests
    {
        [Fact]
        public void Level_entered_is_sent_and_shown_on_slider_and_overview_and_over_255_refused()
        {
            using (Session session = new Session())
            {
                session.Start();
                session.ShowTab("tabDMX512control");

                // Entering a level into the first box of the window sets slot 1, since the window
                // starts at slot 1.
                session.Enter("textBoxValue1", "200");

                session.WaitLog("level slot 1: 0 -> 200");
                // The slider runs upside down: its value is 255 minus the level, so 200 gives 55.
                Assert.Equal(55, session.Get<VScrollBar>("vScrollBar1").Value);
                // The overview grid holds the byte level, with slot 1 in column 1 of row 0.
                Assert.Equal((byte)200, session.Get<DataGridView>("dataGridOverview").Rows[0].Cells[1].Value);

                // A level over 255 is refused: the box goes back to the last accepted value and
                // the slot array keeps 200.
                session.Enter("textBoxValue1", "300");

                Assert.Equal("200", session.Text("textBoxValue1"));
                Assert.Equal((byte)200, session.Get<byte[]>("slotArray")[1]);
            }
        }

        [Fact]
        public void Slider_scrolled_or_moved_with_the_keys_sets_the_level()
        {
            using (Session session = new Session(master: false))
            {
                session.Start();
                session.ShowTab("tabDMX512control");
                VScrollBar slider2 = session.Get<VScrollBar>("vScrollBar2");
                VScrollBar slider3 = session.Get<VScrollBar>("vScrollBar3");

                // Setting Value alone raises no scroll event, so the scroll is raised by hand.
                // Value 55 maps back to level 255 - 55 = 200, and the slot's radio button gets
                // selected.
                slider2.Value = 55;
                Session.Raise(slider2, "OnScroll", new ScrollEventArgs(ScrollEventType.ThumbPosition, 55));
                Assert.Equal("200", session.Text("textBoxValue2"));
                Assert.True(session.Get<RadioButton>("radioButton2").Checked);

                // At value 0 the slider is already at the top, so Up keeps it there and the level
                // is 255 - 0 = 255.
                slider3.Value = 0;
                Session.Key(slider3, Keys.Up);

                Assert.Equal("255", session.Text("textBoxValue3"));
                Assert.Equal((byte)255, session.Get<DataGridView>("dataGridOverview").Rows[0].Cells[3].Value);
            }
        }

        [Fact]
        public void Paging_moves_the_window_within_1_to_501_and_shows_each_slots_level()
        {
            using (Session session = new Session(master: false))
            {
                session.Start();
                session.ShowTab("tabDMX512control");
                // Next moves the window by 12, from slots 1..12 to 13..24. The level typed into
                // the first box then belongs to slot 13, and it shows again on returning to that
                // page.
                session.Click("buttonNext");
                Assert.Equal("13", session.Text("numericUpDown1"));
                Assert.Equal("24", session.Text("numericUpDown12"));
                session.Enter("textBoxValue1", "77");
                session.Click("buttonPrevious");
                Assert.Equal("1", session.Text("numericUpDown1"));
                Assert.Equal("0", session.Text("textBoxValue1"));
                // Previous is disabled on the first page, where no lower window exists.
                Assert.False(session.Get<Button>("buttonPrevious").Enabled);
                session.Click("buttonNext");
                Assert.Equal("77", session.Text("textBoxValue1"));

                // The first slot is clamped to 501, the highest start that still fits 12 slots in
                // 512 (501 + 11 = 512). Next is disabled at that point.
                session.Enter("numericUpDown1", "600");
                Assert.Equal("501", session.Text("numericUpDown1"));
                Assert.Equal("512", session.Text("numericUpDown12"));
                Assert.False(session.Get<Button>("buttonNext").Enabled);

                // A number box can't be moved on its own: 0 snaps back to first slot + 1 = 502. A
                // blank box gets its number back when focus leaves it.
                session.Enter("numericUpDown2", "0");
                Assert.Equal("502", session.Text("numericUpDown2"));
                session.Enter("numericUpDown3", "");
                Session.Raise(session.Get<NumericUpDown>("numericUpDown3"), "OnLeave", System.EventArgs.Empty);
                Assert.Equal("503", session.Text("numericUpDown3"));

                // Previous from 501 steps back 12 to 489.
                session.Click("buttonPrevious");
                Assert.Equal("489", session.Text("numericUpDown1"));
            }
        }

        [Fact]
        public void Slot_count_from_24_to_512_is_taken_and_sent_and_anything_else_reverts()
        {
            using (Session session = new Session())
            {
                session.Start();
                session.ShowTab("tabDMX512control");

                // 24 is the lowest count accepted, and the change from the default 512 is sent.
                session.Enter("textBoxNrOfSlots", "24");
                session.WaitLog("slot count 512 -> 24");
                // Counts just outside the range, 23 and 513, are refused and the box reverts to
                // the last accepted 24.
                session.Enter("textBoxNrOfSlots", "23");
                Assert.Equal("24", session.Text("textBoxNrOfSlots"));
                session.Enter("textBoxNrOfSlots", "513");
                Assert.Equal("24", session.Text("textBoxNrOfSlots"));

                // A later level change goes out without sending the slot count again.
                session.Enter("textBoxValue1", "9");
                session.WaitLog("level slot 1: 0 -> 9");
                Assert.DoesNotContain("slot count 24 ->", session.Master.Log);
            }
        }

        [Fact]
        public void Slot_name_entered_shows_again_for_its_slot_and_at_the_next_start()
        {
            using (Session session = new Session(master: false))
            {
                session.Start();
                session.ShowTab("tabDMX512control");
                // Clicking the fifth radio button selects slot 5 of the current window, so the
                // name box edits that slot's name.
                Session.Raise(session.Get<RadioButton>("radioButton5"), "OnClick", System.EventArgs.Empty);

                session.Enter("textBoxSlotName", "Dimmer front");
                // After Next, the fifth button stands for slot 17, which has no name, so the box
                // is empty.
                session.Click("buttonNext");
                Assert.Equal("", session.Text("textBoxSlotName"));
                session.Click("buttonPrevious");
                Session.Raise(session.Get<RadioButton>("radioButton5"), "OnClick", System.EventArgs.Empty);
                Assert.Equal("Dimmer front", session.Text("textBoxSlotName"));

                // Closing the form writes the name to DMX512control.xml as a SLOT element, and a
                // new start reads it back.
                session.Form.Close();
                session.Start();
                session.ShowTab("tabDMX512control");
                Session.Raise(session.Get<RadioButton>("radioButton5"), "OnClick", System.EventArgs.Empty);
                Assert.Equal("Dimmer front", session.Text("textBoxSlotName"));
                Assert.Contains("<SLOT nr=\"5\" name=\"Dimmer front\" />", File.ReadAllText("DMX512control.xml"));
            }
        }
    }
}
