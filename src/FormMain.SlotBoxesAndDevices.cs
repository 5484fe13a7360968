/*
 * Keeps the DMX slot display and the RDM device placement in step with the shared slotArray
 * buffer. The twelve slot boxes beside the sliders show a slot's value and move its scroll bar,
 * and the first box also sets firstSlidebarSlot. The overview grid lays the slots out sixteen to a
 * row, and dragging a cell onto another cell moves a device's start address. That move first
 * passes TestAddrOk, is then written to dataGridViewRDM and _lstDevices, and is finally sent to
 * the device. initOverview must create the grid rows before updateOverview fills them, and a
 * MouseDown handler must set drag_cell before dataGridOverview_DragDrop reads it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.IO;


namespace DMX512control
{
    public partial class FormMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Any key in the tenth slot box first blanks the slot name, but only Enter reloads the
        /// panel. The typed slot's value is shown in the text box and mirrored on the scroll bar,
        /// and then the slot's name is refreshed. Int32.Parse throws on text that is not a whole
        /// number.
        /// </summary>
        private void numericUpDown10_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            textBoxSlotName.Text = "";

            if (e.KeyCode == Keys.Enter)
            {
                if (numericUpDown10.Text != "")
                {
                    int slot = Int32.Parse(numericUpDown10.Text);
                    // Slot numbers run from 1 to max_data_slots. Index 0 of slotArray is not a
                    // user slot, so 0 falls back to the default as well.
                    if ((slot < 1) || (slot > max_data_slots))
                    {
                        // The tenth box defaults to the tenth slot of the slider bank. With
                        // firstSlidebarSlot at 100 it falls back to 109, and that number is
                        // written back into the box.
                        slot = firstSlidebarSlot + 9;
                        numericUpDown10.Text = slot.ToString();
                    }

                    /* update corresponding panel */
                    textBoxValue10.Text = slotArray[slot].ToString();
                    // The bar is inverted so that a higher value sits higher on the vertical
                    // scroll bar, whose Value grows downward. A slot value of 200 gives Value 55,
                    // and 255 gives 0, the top.
                    vScrollBar10.Value = 255 - slotArray[slot];

                    // The name box was cleared on entry, so keys other than Enter leave it empty
                    // until a slot is confirmed.
                    updateSlotName(slot);
                }       /* numericUpDown10.Text != "" */
            }           /* keycode = return */
        }

        /// <summary>
        /// Same as the tenth box, for the eleventh slider with offset 10.
        /// </summary>
        private void numericUpDown11_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            textBoxSlotName.Text = "";

            if (e.KeyCode == Keys.Enter)
            {
                if (numericUpDown11.Text != "")
                {
                    int slot = Int32.Parse(numericUpDown11.Text);

                    if ((slot < 1) || (slot > max_data_slots))
                    {
                        // Example: with firstSlidebarSlot at 1 an invalid entry becomes slot 11.
                        slot = firstSlidebarSlot + 10;
                        numericUpDown11.Text = slot.ToString();
                    }

                    /* update corresponding panel */
                    textBoxValue11.Text = slotArray[slot].ToString();
                    vScrollBar11.Value = 255 - slotArray[slot];

                    updateSlotName(slot);
                }          /* numericUpDown11.Text != "" */
            }               /* keycode = return */
        }

        /// <summary>
        /// Same as the tenth box, for the twelfth and last slider with offset 11.
        /// </summary>
        private void numericUpDown12_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            textBoxSlotName.Text = "";

            if (e.KeyCode == Keys.Enter)
            {
                if (numericUpDown12.Text != "")
                {
                    int slot = Int32.Parse(numericUpDown12.Text);
                    if ((slot < 1) || (slot > max_data_slots))
                    {
                        // With firstSlidebarSlot at its ceiling of 501 the fallback is 512, the
                        // last slot of a 512-slot universe.
                        slot = firstSlidebarSlot + 11;
                        numericUpDown12.Text = slot.ToString();
                    }

                    /* update corresponding panel */
                    textBoxValue12.Text = slotArray[slot].ToString();
                    vScrollBar12.Value = 255 - slotArray[slot];

                    updateSlotName(slot);
                }         /* numericUpDown12.Text != "" */
            }              /* keycode = return */
        }

        /// <summary>
        /// Leaving the first box commits the start of the twelve-slot window. Empty text restores
        /// the current start. Otherwise the typed number is clamped and stored in
        /// firstSlidebarSlot, and the previous/next buttons are enabled to match. The other eleven
        /// boxes do not move the window.
        /// </summary>
        private void numericUpDown1_Leave(object sender, System.EventArgs e)
        {
            int slot;

            if (numericUpDown1.Text == "")
            {
                // The empty case only rewrites the box. firstSlidebarSlot and the button states
                // are left as they were.
                slot = firstSlidebarSlot;
                numericUpDown1.Text = slot.ToString();
            }
            else
            {
                slot = Int32.Parse(numericUpDown1.Text);

                /* comprise firstSlidebarSlot between 1 and 501 (512 - 12 + 1) */
                if (slot < 1)
                {
                    slot = 1;
                    numericUpDown1.Text = slot.ToString();
                }
                else if (slot > 501)
                {
                    slot = 501;
                    numericUpDown1.Text = slot.ToString();
                }

                /* update slot address for vscrollbarlist */
                firstSlidebarSlot = slot;

                // Both buttons are re-enabled first and then disabled at the ends, so a value
                // moved away from an end turns the button back on. A start of 1 disables previous,
                // and 501 disables next.
                buttonPrevious.Enabled = true;
                if (firstSlidebarSlot == 1)
                {
                    buttonPrevious.Enabled = false;
                }

                buttonNext.Enabled = true;
                if (firstSlidebarSlot >= 501)
                {
                    buttonNext.Enabled = false;
                }
            }


            /* update corresponding panel */
            textBoxValue1.Text = slotArray[slot].ToString();
            // The displayed slot is the clamped one, so typing 600 shows slot 501.
            vScrollBar1.Value = 255 - slotArray[slot];
        }

        /// <summary>
        /// For boxes 2 to 12, leaving an emptied box refills it with its default slot,
        /// firstSlidebarSlot plus the box's offset. Typed text is used unchanged as the index into
        /// slotArray.
        /// </summary>
        private void numericUpDown2_Leave(object sender, System.EventArgs e)
        {
            int slot;

            if (numericUpDown2.Text == "")
            {
                // The second box sits one slot after the window start, so a start of 20 gives 21.
                slot = firstSlidebarSlot + 1;
                numericUpDown2.Text = slot.ToString();
            }
            else
                slot = Int32.Parse(numericUpDown2.Text);

            /* update corresponding panel */
            textBoxValue2.Text = slotArray[slot].ToString();
            vScrollBar2.Value = 255 - slotArray[slot];
        }

        /// <summary>
        /// Same as box 2, with offset 2.
        /// </summary>
        private void numericUpDown3_Leave(object sender, System.EventArgs e)
        {
            int slot;

            if (numericUpDown3.Text == "")
            {
                slot = firstSlidebarSlot + 2;
                numericUpDown3.Text = slot.ToString();
            }
            else
                slot = Int32.Parse(numericUpDown3.Text);

            /* update corresponding panel */
            textBoxValue3.Text = slotArray[slot].ToString();
            vScrollBar3.Value = 255 - slotArray[slot];
        }

        /// <summary>
        /// Same as box 2, with offset 3.
        /// </summary>
        private void numericUpDown4_Leave(object sender, System.EventArgs e)
        {
            int slot;

            if (numericUpDown4.Text == "")
            {
                slot = firstSlidebarSlot + 3;
                numericUpDown4.Text = slot.ToString();
            }
            else
                slot = Int32.Parse(numericUpDown4.Text);

            /* update corresponding panel */
            textBoxValue4.Text = slotArray[slot].ToString();
            vScrollBar4.Value = 255 - slotArray[slot];
        }

        /// <summary>
        /// Same as box 2, with offset 4.
        /// </summary>
        private void numericUpDown5_Leave(object sender, System.EventArgs e)
        {
            int slot;

            if (numericUpDown5.Text == "")
            {
                slot = firstSlidebarSlot + 4;
                numericUpDown5.Text = slot.ToString();
            }
            else
                slot = Int32.Parse(numericUpDown5.Text);

            /* update corresponding panel */
            textBoxValue5.Text = slotArray[slot].ToString();
            vScrollBar5.Value = 255 - slotArray[slot];
        }

        /// <summary>
        /// Same as box 2, with offset 5.
        /// </summary>
        private void numericUpDown6_Leave(object sender, System.EventArgs e)
        {
            int slot;

            if (numericUpDown6.Text == "")
            {
                slot = firstSlidebarSlot + 5;
                numericUpDown6.Text = slot.ToString();
            }
            else
                slot = Int32.Parse(numericUpDown6.Text);

            /* update corresponding panel */
            textBoxValue6.Text = slotArray[slot].ToString();
            vScrollBar6.Value = 255 - slotArray[slot];
        }

        /// <summary>
        /// Same as box 2, with offset 6.
        /// </summary>
        private void numericUpDown7_Leave(object sender, System.EventArgs e)
        {
            int slot;

            if (numericUpDown7.Text == "")
            {
                slot = firstSlidebarSlot + 6;
                numericUpDown7.Text = slot.ToString();
            }
            else
                slot = Int32.Parse(numericUpDown7.Text);

            /* update corresponding panel */
            textBoxValue7.Text = slotArray[slot].ToString();
            vScrollBar7.Value = 255 - slotArray[slot];
        }

        /// <summary>
        /// Same as box 2, with offset 7.
        /// </summary>
        private void numericUpDown8_Leave(object sender, System.EventArgs e)
        {
            int slot;

            if (numericUpDown8.Text == "")
            {
                slot = firstSlidebarSlot + 7;
                numericUpDown8.Text = slot.ToString();
            }
            else
                slot = Int32.Parse(numericUpDown8.Text);

            /* update corresponding panel */
            textBoxValue8.Text = slotArray[slot].ToString();
            vScrollBar8.Value = 255 - slotArray[slot];
        }

        /// <summary>
        /// Same as box 2, with offset 8.
        /// </summary>
        private void numericUpDown9_Leave(object sender, System.EventArgs e)
        {
            int slot;

            if (numericUpDown9.Text == "")
            {
                slot = firstSlidebarSlot + 8;
                numericUpDown9.Text = slot.ToString();
            }
            else
                slot = Int32.Parse(numericUpDown9.Text);

            /* update corresponding panel */
            textBoxValue9.Text = slotArray[slot].ToString();
            vScrollBar9.Value = 255 - slotArray[slot];
        }

        /// <summary>
        /// Same as box 2, with offset 9. The KeyDown handler for this box also checks the range,
        /// but this Leave handler does not.
        /// </summary>
        private void numericUpDown10_Leave(object sender, System.EventArgs e)
        {
            int slot;

            if (numericUpDown10.Text == "")
            {
                slot = firstSlidebarSlot + 9;
                numericUpDown10.Text = slot.ToString();
            }
            else
                slot = Int32.Parse(numericUpDown10.Text);

            /* update corresponding panel */
            textBoxValue10.Text = slotArray[slot].ToString();
            vScrollBar10.Value = 255 - slotArray[slot];
        }


        /// <summary>
        /// Same as box 2, with offset 10.
        /// </summary>
        private void numericUpDown11_Leave(object sender, System.EventArgs e)
        {
            int slot;

            if (numericUpDown11.Text == "")
            {
                slot = firstSlidebarSlot + 10;
                numericUpDown11.Text = slot.ToString();
            }
            else
                slot = Int32.Parse(numericUpDown11.Text);

            /* update corresponding panel */
            textBoxValue11.Text = slotArray[slot].ToString();
            vScrollBar11.Value = 255 - slotArray[slot];
        }

        /// <summary>
        /// Same as box 2, with offset 11. With firstSlidebarSlot at 501 the default is 512.
        /// </summary>
        private void numericUpDown12_Leave(object sender, System.EventArgs e)
        {
            int slot;

            if (numericUpDown12.Text == "")
            {
                slot = firstSlidebarSlot + 11;
                numericUpDown12.Text = slot.ToString();
            }
            else
                slot = Int32.Parse(numericUpDown12.Text);

            /* update corresponding panel */
            textBoxValue12.Text = slotArray[slot].ToString();
            vScrollBar12.Value = 255 - slotArray[slot];
        }

        /// <summary>
        /// Selecting a slider's radio button shows the name of the slot currently typed in its
        /// paired box. Whatever text the box holds is parsed as is.
        /// </summary>
        private void radioButton1_Click(object sender, System.EventArgs e)
        {
            int slot;

            /* get slot value */
            slot = Int32.Parse(numericUpDown1.Text);

            updateSlotName(slot);
        }

        /// <summary>
        /// As radioButton1, reading the second box.
        /// </summary>
        private void radioButton2_Click(object sender, System.EventArgs e)
        {
            int slot;

            /* get slot value */
            slot = Int32.Parse(numericUpDown2.Text);

            updateSlotName(slot);
        }

        private void radioButton3_Click(object sender, System.EventArgs e)
        {
            int slot;

            /* get slot value */
            slot = Int32.Parse(numericUpDown3.Text);

            updateSlotName(slot);
        }

        private void radioButton4_Click(object sender, System.EventArgs e)
        {
            int slot;

            /* get slot value */
            slot = Int32.Parse(numericUpDown4.Text);

            updateSlotName(slot);
        }

        private void radioButton5_Click(object sender, System.EventArgs e)
        {
            int slot;

            /* get slot value */
            slot = Int32.Parse(numericUpDown5.Text);

            updateSlotName(slot);
        }

        private void radioButton6_Click(object sender, System.EventArgs e)
        {
            int slot;

            /* get slot value */
            slot = Int32.Parse(numericUpDown6.Text);

            updateSlotName(slot);
        }

        private void radioButton7_Click(object sender, System.EventArgs e)
        {
            int slot;

            /* get slot value */
            slot = Int32.Parse(numericUpDown7.Text);

            updateSlotName(slot);
        }

        private void radioButton8_Click(object sender, System.EventArgs e)
        {
            int slot;

            /* get slot value */
            slot = Int32.Parse(numericUpDown8.Text);

            updateSlotName(slot);
        }

        private void radioButton9_Click(object sender, System.EventArgs e)
        {
            int slot;

            /* get slot value */
            slot = Int32.Parse(numericUpDown9.Text);

            updateSlotName(slot);
        }

        private void radioButton10_Click(object sender, System.EventArgs e)
        {
            int slot;

            /* get slot value */
            slot = Int32.Parse(numericUpDown10.Text);

            updateSlotName(slot);
        }

        private void radioButton11_Click(object sender, System.EventArgs e)
        {
            int slot;

            /* get slot value */
            slot = Int32.Parse(numericUpDown11.Text);

            updateSlotName(slot);
        }

        /// <summary>
        /// As radioButton1, reading the twelfth box.
        /// </summary>
        private void radioButton12_Click(object sender, System.EventArgs e)
        {
            int slot;

            /* get slot value */
            slot = Int32.Parse(numericUpDown12.Text);

            updateSlotName(slot);
        }

        /// <summary>
        /// Builds one row per sixteen slots, so 512 slots give 32 rows. Column 0 holds the row's
        /// base, 0, 16, … 496. Columns 1 to 16 then hold slots base+1 to base+16. It must run
        /// before any updateOverview call, which indexes these rows directly.
        /// </summary>
        private void initOverview()
        {
            int i;

            /* add all the rows needed for the 512 slots */
            for (i = 0; i < max_data_slots / 16; i++)
            {
                dataGridOverview.Rows.Add();

                /* insert the starting address for the row */
                dataGridOverview.Rows[i].Cells[0].Value = (i * 16); /*first slot */
            }

            /* fill the overview with the current buffer */
            updateOverview(0);
        }


        /// <summary>
        /// Resets the sixteen slot cells of every row to white. The address column 0 keeps its own
        /// style.
        /// </summary>
        private void ClearColorOverview()
        {
            for (int i = 0; i < max_data_slots / 16; i++)
                for (int j = 1; j < 17; j++)
                {
                    dataGridOverview.Rows[i].Cells[j].Style.BackColor = System.Drawing.Color.White;
                }
        }


        private void AddrChangeColor(int addr, int footprint, Color Colore, string uid, string uid_sposta)
        {
        }



        private string DeviceName(string uid)
        {
            return "Unidentified";
        }



        /* return the part of source beside the uid */
        private string EstraiUid(string source, string uid)
        {
            // When uid is found after the first character, the text before it is returned minus
            // the one character just before uid. Otherwise the text is returned from 13 characters
            // past uid's index onward. Example: with uid at index 14, characters 0 to 12 are
            // returned. With uid at index 0, the result starts at index 13. When uid is absent,
            // IndexOf gives -1 and the result starts at 12.
            string subs;
            int index;

            index = source.IndexOf(uid);

            if (index > 0)
                subs = source.Substring(0, index - 1);
            else
                subs = source.Substring(index + 13);

            return subs;
        }

        /// <summary>
        /// Linear search of column 1 for an exact text match. It returns 0 both when the first row
        /// matches and when no row does.
        /// </summary>
        private int FindDeviceOverview(string uid)
        {
            for (int i = 0; i < dataGridDeviceOverView.RowCount; i++)
            {
                string g = dataGridDeviceOverView.Rows[i].Cells[1].Value.ToString();
                if (g == uid)
                {
                    return i;
                }
            }
            return 0;
        }

        /// <summary>
        /// Slot 0 copies the whole buffer into the grid. Any other slot pushes the buffer to the
        /// serial line, unless monitoring is checked, and then updates that one cell. Both paths
        /// end by refreshing the sliders. The full loop reads up to slotArray[max_data_slots], so
        /// the buffer needs max_data_slots + 1 entries.
        /// </summary>
        private void updateOverview(int slot)
        {
            int row2;
            int start;

            if (slot == 0)
            {                   /* update whole buffer */
                /* update overview */
                for (row2 = 0; row2 < max_data_slots / 16; row2++)
                {
                    // Row 0 shows slots 1 to 16, and row 31 shows slots 497 to 512.
                    start = row2 * 16;

                    dataGridOverview.Rows[row2].Cells[1].Value = slotArray[start + 1];
                    dataGridOverview.Rows[row2].Cells[2].Value = slotArray[start + 2];
                    dataGridOverview.Rows[row2].Cells[3].Value = slotArray[start + 3];
                    dataGridOverview.Rows[row2].Cells[4].Value = slotArray[start + 4];
                    dataGridOverview.Rows[row2].Cells[5].Value = slotArray[start + 5];
                    dataGridOverview.Rows[row2].Cells[6].Value = slotArray[start + 6];
                    dataGridOverview.Rows[row2].Cells[7].Value = slotArray[start + 7];
                    dataGridOverview.Rows[row2].Cells[8].Value = slotArray[start + 8];
                    dataGridOverview.Rows[row2].Cells[9].Value = slotArray[start + 9];
                    dataGridOverview.Rows[row2].Cells[10].Value = slotArray[start + 10];
                    dataGridOverview.Rows[row2].Cells[11].Value = slotArray[start + 11];
                    dataGridOverview.Rows[row2].Cells[12].Value = slotArray[start + 12];
                    dataGridOverview.Rows[row2].Cells[13].Value = slotArray[start + 13];
                    dataGridOverview.Rows[row2].Cells[14].Value = slotArray[start + 14];
                    dataGridOverview.Rows[row2].Cells[15].Value = slotArray[start + 15];
                    dataGridOverview.Rows[row2].Cells[16].Value = slotArray[start + 16];
                }

            }
            else
            {       /* update a single value */

                /* if serial (tracker) monitoring is disable, send the new slotArray */
                if (MenuItemSetupMonitoring.Checked == false)
                {
                    // Index 0 is sent first and forced to zero: the DMX512 start code for ordinary
                    // dimmer data. This is why the frame length is 1 + currentNumberOfDataSlots.
                    slotArray[0] = 0;
                    // The frame is logged before it is written to the serial port.
                    WriteLineToLogFile(false, 1 + currentNumberOfDataSlots, slotArray, 0);

                    /* now send updated data */       /* +1  to send also the zero-th slot */
                    writeFirstSerial(6, 1 + currentNumberOfDataSlots, slotArray);
                }

                /* update overview's slot too */
                row2 = (slot - 1) / 16;
                dataGridOverview.Rows[row2].Cells[slot - row2 * 16].Value = slotArray[slot];
            } // update one slot or whole serial buffer */

            /* need to update the sliders */
            updateAllSliders();
        }

        private void buttonDemoStop_Click(object sender, System.EventArgs e)
        {
       
        }

        /// <summary>
        /// What each tick does depends on timer1mode. One-shot modes disable the timer before
        /// acting. TIMER_GET_R_RATE leaves it running, so its request repeats on every tick.
        /// TIMER_DISCOVERY_CONTINU keeps polling until the line is idle.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            switch (timer1mode)
            {
                case app_timer_mode.TIMER_OPEN_VCOM:
                    /* moved from connect button to not stall the software
                     * when no real usb device is connected */
                    timer1.Enabled = false;
                    openComPort();
                    break;

                case app_timer_mode.TIMER_GET_R_RATE:

                    // A single zero data byte goes out with command 114, once per tick, for as
                    // long as this mode stays set.
                    data_bytes[0] = 0;
                    writeFirstSerial(114, 1, data_bytes);

                    break;      /*  TIMER_GET_R_RATE */

                case app_timer_mode.TIMER_DEMO_1:

                    break;

                case app_timer_mode.TIMER_DEMO_2:

                    break;

                case app_timer_mode.TIMER_DEMO_3:

                    break;

                case app_timer_mode.TIMER_DEMO_5:    

                    break;      /* TIMER_DEMO_5 */

                case app_timer_mode.TIMER_LIGHT_SHOW:

                    break;

                case app_timer_mode.TIMER_DISCOVERY_START:
                    // Stopped first so the search is started exactly once.
                    timer1.Enabled = false;
                    rdm_start_search();
                    break;

                case app_timer_mode.TIMER_DISCOVERY_CONTINU:
                    {
                        /* check if we are not in middle of a transmission */
                        if (!line_activity)
                        {
                            /* we are waiting in between 2 transactions; stop time and start another one */
                            timer1.Enabled = false;
                            // While line_activity is set, ticks do nothing and the timer keeps
                            // running, so the next range is started on the first tick after the
                            // line goes quiet. The retries checkbox is read at that moment.
                            rdm_set_new_range(checkBoxRetries.Checked);
                        }
                    }
                    break;

                case app_timer_mode.TIMER_WRITE_MONITORED_DATA:     /* serial provided to monitor and send data */
                    // This mode only stops the timer.
                    timer1.Enabled = false;
                    break;       /* TIMER_WRITE_MONITOR_DATA */
            } /* timer1 type switch */
        }  /* timer1 tick */


        /// <summary>
        /// Appends a message to the control log. A message starting with "&gt;" gets no line break,
        /// so the next message continues on the same line. The caret is then moved to the end and
        /// scrolled into view so the newest text stays visible.
        /// </summary>
        private void controlAddText(string msg)
        {
            textBoxControl.AppendText(msg);
            if(!msg.StartsWith(">") )
                textBoxControl.AppendText("\r\n");
            textBoxControl.Select(textBoxControl.TextLength, 0);
            textBoxControl.ScrollToCaret();
        }

        /// <summary>
        /// True only for the top-row digits 0–9, the keypad digits 0–9 and Backspace. Every other
        /// key, including Delete, the arrows and the minus sign, gives false.
        /// </summary>
        private bool checkFixedNumber(KeyEventArgs e)
        {
            bool retval;

            retval = false;

            if(((e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9)||
                     (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9) ||
                     (e.KeyCode == Keys.Back)))
                   {
                       retval = true;
            }

            return retval;
        }

        /// <summary>
        /// Swallows the typed character unless numberEntered allows it. In WinForms, KeyDown runs
        /// before KeyPress, so numberEntered has to be decided by then.
        /// </summary>
        private void textBoxFixedNr_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (numberEntered == false)
            {
                e.Handled = true;
            }
        }

        private void textBoxCommand_TextChanged(object sender, EventArgs e)
        {
           
        }

        private void textBoxControl_TextChanged(object sender, EventArgs e)
        {
          
        }

        /// <summary>
        /// Only clicks on a button-column cell of a real row reach the identify command. Row -1,
        /// the header, is skipped, and so are rows at or beyond rdm_device_cnt. Column 1 is read as
        /// a hexadecimal uid, and the identify command is sent with argument 1. An
        /// ArgumentOutOfRangeException from the lookup or the send is swallowed.
        /// </summary>
        private void dataGridDeviceOverView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            string uid_string;
            ulong uid;

            if ((dataGridDeviceOverView.Columns[e.ColumnIndex] is DataGridViewButtonColumn) && e.RowIndex >= 0)
            {
                if (e.RowIndex < rdm_device_cnt)
                {
                    try
                    {
                        /* we need to extract here the right uid */
                        uid_string = dataGridDeviceOverView.Rows[e.RowIndex].Cells[1].Value.ToString();
                        uid = ulong.Parse(uid_string, System.Globalization.NumberStyles.HexNumber);
                        rdm_send_identify_cmd(uid, 1);
                    }
                    catch (System.ArgumentOutOfRangeException) { }
                }
            }
        }

        /// <summary>
        /// Refreshes the RDM data, then sends a fixed label to the device in the selected row of
        /// dataGridViewRDM, whose uid is read as hex from column 0. If sending the label raises a
        /// FormatException, that row's label cell is blanked.
        /// </summary>
        private void btnWrite_Click(object sender, EventArgs e)
        {
            updateRDM();
            // Relabels the device of the selected row; with no row selected there is none.
            if (selected_device < 0) return;
            string uidString = dataGridViewRDM.Rows[selected_device].Cells[0].Value.ToString();
            ulong uid = ulong.Parse(uidString, System.Globalization.NumberStyles.HexNumber);
            try
            {
                rdm_set_device_label_cmd(uid, "CIAO CICCIO");
            }
            catch(System.FormatException) 
            {
                dataGridViewRDM.Rows[selected_device].Cells[1].Value = "";
            }
        }

        private void dataGridOverview_DragDrop(object sender, DragEventArgs e)
        {
            // DragEventArgs reports screen coordinates, so they are converted to grid coordinates
            // before the hit test.
            Point p = dataGridOverview.PointToClient(new Point(e.X, e.Y));
            DataGridView.HitTestInfo hti = dataGridOverview.HitTest(p.X, p.Y);
            // Outside the cells (a header or the empty area beside them) there is no slot.
            if (hti.RowIndex < 0 || hti.ColumnIndex < 0) return;
            // Negative indexes were filtered above, so this cell indexer always receives a real
            // cell position.
            DataGridViewCell cellaScelta = dataGridOverview[hti.ColumnIndex, hti.RowIndex];
            if (e.Effect == DragDropEffects.Move)
            {
                clsDevice d = null;
                string idSlotDragDrop = "";
                // drag_cell comes from whichever grid started the drag. A value of "0" is a slot
                // cell holding zero, so the device is looked up by slot address. Any other value
                // is taken as a device Id, as dragged from the device overview.
                string valueda = drag_cell.Value.ToString();
                if (valueda.Trim() == "0")
                {
                    // Row 2, column 5 gives 16*2 + 5 = 37. Row i, column c shows slot 16*i + c.
                    idSlotDragDrop = Convert.ToString(16 * drag_cell.RowIndex + drag_cell.ColumnIndex); // indirizzo slot di provenienza
                    List<clsDevice> iList= FindDevicesInSlot(Convert.ToInt32(idSlotDragDrop));
                    // A device is picked only when exactly one covers the slot. No device, or
                    // several devices, leaves d null, and nothing moves.
                    if (iList != null)
                        if (iList.Count == 1)
                            d = iList[0];
                }
                else d = GetDevice(valueda);
                //recopero l'indirizzo di destinazione 
                int rigaD = cellaScelta.RowIndex + 1;
                // 16*(row+1) - (16 - column) simplifies to 16*row + column. Row 3, column 4 gives
                // 64 - 12 = 52.
                string idSlotDestinazione = Convert.ToString(16 * rigaD - (16 - cellaScelta.ColumnIndex));
                if (d != null)
                    DragChangeAddr(idSlotDestinazione, d.Id);
                dataGridOverview.Refresh();
            }
        }


        /// <summary>
        /// Left-clicking a grid cell starts a drag of that cell. Selections in both grids are
        /// cleared first. For slot addresses above 0, the drag starts only if some device covers
        /// the slot, so empty slots cannot be dragged. DoDragDrop does not return until the drop
        /// ends, so drag_cell is set before it.
        /// </summary>
        private void dataGridOverview_MouseDown(object sender, MouseEventArgs e)
        {
            dataGridDeviceOverView.ClearSelection();
            dataGridOverview.ClearSelection();
            if (e.Button == MouseButtons.Left)
            {
                DataGridView.HitTestInfo hti = dataGridOverview.HitTest(e.X, e.Y);
                if (hti.RowIndex >= 0)
                {
                    /* determina l'indirizzo assoluto dello slot sul quale ho cliccato */
                    int xColumn = hti.ColumnIndex;
                    int yRow = hti.RowIndex;
                    // Same address formula as the drop target: row 1, column 3 is slot 19.
                    int idSlot = 16 * yRow + xColumn;
                    if (idSlot >0)
                    {
                        List<clsDevice> lstDevice= FindDevicesInSlot(idSlot);
                        if (lstDevice == null || lstDevice.Count == 0)
                            return;
                    }
                    drag_cell = dataGridOverview[hti.ColumnIndex, hti.RowIndex];
                    if (drag_cell != null)
                        dataGridOverview.DoDragDrop(drag_cell, DragDropEffects.Move);
                }
            }
        }

        /// <summary>
        /// Every drag over the grid is accepted as a move, which is the only effect
        /// dataGridOverview_DragDrop acts on.
        /// </summary>
        private void dataGridOverview_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// A right-button drag of row 0 starts only after the pointer leaves dragBoxFromMouseDown,
        /// and only if that rectangle is not empty.
        /// </summary>
        private void dataGridOverview_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Right) == MouseButtons.Right)
            {
                if (dragBoxFromMouseDown != Rectangle.Empty && !dragBoxFromMouseDown.Contains(e.X, e.Y))
                {
                    dataGridOverview.DoDragDrop(dataGridOverview.Rows[0], DragDropEffects.Move);
                }
            }
        }

        /// <summary>
        /// Finds the dataGridViewRDM row whose column 0 equals uid. Columns 1 to 4 hold the
        /// address, the footprint, the software id and the manufacturer. If TestAddrOk accepts the
        /// new address, the row is rewritten, the RDM data refreshed and the old and new footprints
        /// repainted. The device is then moved in _lstDevices, and the new address is sent to the
        /// device.
        /// </summary>
        private void DragChangeAddr(string new_address, string uid)
        {
            int indexnow;
            string uid_corrente = "";
            string swid_corrente = "";
            string Manufacturer = "";

            for (indexnow = 0; indexnow < dataGridViewRDM.RowCount; indexnow++)
            {
                if (uid == dataGridViewRDM.Rows[indexnow].Cells[0].Value.ToString())
                {
                    string addr2 = dataGridViewRDM.Rows[indexnow].Cells[1].Value.ToString();
                    if (TestAddrOk(new_address, uid))
                    {

                        dataGridViewRDM.Rows[indexnow].Cells[1].Value = new_address;
                        updateRDM();
                        uid_corrente = dataGridViewRDM.Rows[indexnow].Cells[0].Value.ToString();
                        swid_corrente = dataGridViewRDM.Rows[indexnow].Cells[3].Value.ToString();
                        Manufacturer = dataGridViewRDM.Rows[indexnow].Cells[4].Value.ToString();
                        Manufacturer = Manufacturer.ToUpper();
                        // The uid is kept as text in the grid and parsed as hex for the RDM
                        // command.
                        ulong uid_num = ulong.Parse(uid_corrente, System.Globalization.NumberStyles.HexNumber);

                        // Repaints the footprint at the old address, then at the new one, with the
                        // device's footprint. addr2 is read before the cell is overwritten so the
                        // old address is not lost.
                        AddrChangeColor(Convert.ToInt32(addr2), Convert.ToInt32(dataGridViewRDM.Rows[indexnow].Cells[2].Value), Color.White, "0", uid_corrente);
                        AddrChangeColor(Convert.ToInt32(new_address), Convert.ToInt32(dataGridViewRDM.Rows[indexnow].Cells[2].Value), Color.YellowGreen, uid_corrente, "0");
                        // The local device list is updated before the command is sent, whatever
                        // the command's outcome.
                        MoveDevice(uid, Convert.ToInt32(new_address));
                        try
                        {
                            ushort addr = ushort.Parse(new_address);
                            int x = Manufacturer.IndexOf("TARGETTI", 0);
                            // For this one software id with that manufacturer text, addresses
                            // above 255 are re-encoded before sending. 300 becomes (300 - 255) *
                            // 256 + 255 = 11775. Addresses up to 255 are sent unchanged.
                            if ((swid_corrente == "1.0.7.2") && (x != -1))
                            {
                                if (addr > 255)
                                {
                                    addr -= 255;
                                    addr = Convert.ToUInt16(addr * 256);
                                    addr += 255;
                                }
                            }
                            rdm_send_dmx_address_cmd(uid_num, addr);
                        }
                        catch (System.FormatException) { dataGridViewRDM.Rows[selected_device].Cells[1].Value = ""; }
                    }
                }
            }
        }

        /// <summary>
        /// Colours each device-overview uid cell yellow when another RDM row has the same start
        /// address, and yellow-green otherwise. Row x of dataGridDeviceOverView is paired with row
        /// x of dataGridViewRDM, so both grids must list the devices in the same order, and the RDM
        /// grid must have at least as many rows.
        /// </summary>
        private void PaintDeviceOverview()
        {
            for (int x = 0; x < dataGridDeviceOverView.RowCount; x++)
            {
                if (CheckAddr(Convert.ToInt32(dataGridViewRDM.Rows[x].Cells[1].Value.ToString()), dataGridDeviceOverView.Rows[x].Cells[1].Value.ToString()) == false)
                    dataGridDeviceOverView.Rows[x].Cells[1].Style.BackColor = System.Drawing.Color.Yellow;
                else
                    dataGridDeviceOverView.Rows[x].Cells[1].Style.BackColor = System.Drawing.Color.YellowGreen;
            }
        }

        /// <summary>
        /// Only exact start addresses are compared. Two devices whose footprints overlap but start
        /// at different slots pass.
        /// </summary>
        private bool CheckAddr(int address, string uid)
        {
            for (int indexnow1 = 0; indexnow1 < dataGridViewRDM.RowCount; indexnow1++)
            {
                // Every row whose uid differs is compared: one at the same address is a conflict
                // and gives false. It returns true when no other row shares the address.
                if (uid != dataGridViewRDM.Rows[indexnow1].Cells[0].Value.ToString())
                {
                    int addr = Convert.ToInt32(dataGridViewRDM.Rows[indexnow1].Cells[1].Value.ToString());

                    if (address == addr) return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Validates a drag target before DragChangeAddr writes it. Unlike CheckAddr, it treats
        /// every device as four slots wide, whatever the footprint column says.
        /// </summary>
        private bool TestAddrOk(string new_address, string uid)
        {
            ushort address;
            // Text that is no slot number (empty, letters, negative, or past the last slot) is
            // refused.
            if (!ushort.TryParse(new_address, out address) || address > max_data_slots) return false;
            // Rows are checked in grid order, and the device's own row is included. If the device
            // sits at 10 and 12 is requested, its own window 10–13 refuses the move.
            for (int indexnow1 = 0; indexnow1 < dataGridViewRDM.RowCount; indexnow1++)
            {
                string addr = dataGridViewRDM.Rows[indexnow1].Cells[1].Value.ToString();
                // The device's own current address returns true straight away: nothing moves.
                // Rows after that match are not examined.
                if ((address == Convert.ToInt32(addr)) && (uid == dataGridViewRDM.Rows[indexnow1].Cells[0].Value.ToString())) return true;
                // A start inside another row's 4-slot window, its first slot included, is refused
                // with a beep. For a row at 10, addresses 10 to 13 are rejected.
                if ((address >= Convert.ToInt32(addr)) && (address < Convert.ToInt32(addr) + 4))
                {
                    // Sounds a 4000 Hz tone for 300 ms as the only feedback for the refusal.
                    Console.Beep(4000, 300);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Left-clicking a device-overview row either drags the clicked cell, for columns after 0,
        /// or treats column 0 as the identify button. A synthesized cell-click event sends that
        /// click through the same checks as a real one.
        /// </summary>
        private void dataGridDeviceOverView_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                DataGridView.HitTestInfo hti = dataGridDeviceOverView.HitTest(e.X, e.Y);
                if (hti.RowIndex >= 0)
                {
                    if (hti.RowIndex >= 0 && hti.ColumnIndex > 0)
                    {
                        // The dragged cell's text becomes the device Id that
                        // dataGridOverview_DragDrop passes to GetDevice.
                        drag_cell = dataGridDeviceOverView[hti.ColumnIndex, hti.RowIndex];
                        if (drag_cell != null)
                        {
                            dataGridDeviceOverView.DoDragDrop(drag_cell, DragDropEffects.Move);
                        }
                    }
                    else if (hti.ColumnIndex == 0)
                    {
                        /* this is the button that shows the device is found */
                        dataGridDeviceOverView_CellClick(sender, new DataGridViewCellEventArgs(hti.ColumnIndex, hti.RowIndex));
                    }
                }
            }
        }

        /// <summary>
        /// Hides the overview tab, the refresh-rate group and several menu entries at startup. It
        /// then shows Logo.jpg from the working directory when present. Image.FromFile keeps that
        /// file open for as long as the image is in use.
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            tabMain.TabPages.Remove(tabOverview);
            groupBoxRefreshRate.Visible = false;
            MenuItemFileNew.Visible = false;
            MenuItemFileOpen.Visible = false;
            MenuItemFileClose.Visible = false;
            MenuItemFileSaveAs.Visible = false;
            MenuItemView.Visible = false;
            MenuItemSetupMasterTimestamps.Visible = false;
            MenuItemSetupLightshowLoop.Visible = false;
            MenuItemSetupMonitoring.Visible = false;
            if (System.IO.File.Exists(Directory.GetCurrentDirectory() + "\\Logo.jpg"))
            {
                picLogo.Image = System.Drawing.Image.FromFile(Directory.GetCurrentDirectory() + "\\Logo.jpg");  
            }
        }

        /// <summary>
        /// Returns a new list of every device in _lstDevices that covers the slot, in list order.
        /// When no device covers it, the list is empty rather than null.
        /// </summary>
        private List<clsDevice> FindDevicesInSlot(int idSlot)
        {
            List<clsDevice> outList = new List<clsDevice>();
            foreach (clsDevice d in _lstDevices)
            {
                if (d.IsOnSlot(idSlot))
                    outList.Add(d);
            }
            return outList;
        }

        /// <summary>
        /// Returns the first device with a matching Id, or null when there is none.
        /// </summary>
        private clsDevice GetDevice(string Id)
        {
            clsDevice dOut = null;
            foreach (clsDevice d in _lstDevices)
                if (d.Id == Id)
                {
                    dOut = d;
                    break;
                }
            return dOut;
        }

        /// <summary>
        /// Adds the device only when no device with the same Id is listed, so the first entry for
        /// an Id is kept.
        /// </summary>
        private void AddDevice(clsDevice Device)
        {
            bool trovato = false;
            foreach (clsDevice d in _lstDevices)
                if (d.Id == Device.Id)
                {
                    trovato = true;
                    break;
                }
            if (!trovato)
                _lstDevices.Add(Device);
        }

        /// <summary>
        /// The loop breaks right after Remove, because changing a List during foreach would make
        /// the next iteration throw. Remove is given the argument, not the matched element.
        /// </summary>
        private void DelDevice(clsDevice Device)
        {
            foreach(clsDevice d in _lstDevices)
                if (d.Id == Device.Id)
                {
                    _lstDevices.Remove(Device);
                    break;
                }
        }

        /// <summary>
        /// Returns false when no device has this Id. Otherwise it returns whatever the device's own
        /// Move reports.
        /// </summary>
        private bool MoveDevice(string idDevice, int IdSlotTo)
        {
            bool isDone = false;
            clsDevice d = GetDevice(idDevice);
            if (d != null)
            {
                isDone = d.Move(IdSlotTo);
            }
            return isDone;
        }

        /// <summary>
        /// True as soon as one of the device's slots is covered by more than one device in
        /// _lstDevices.
        /// </summary>
        private bool IsDeviceIntersected(clsDevice Device)
        {
        
            bool outValue = false;
            foreach (clsSlot s in Device.Slots)
            {
                List<clsDevice> lstDevice = FindDevicesInSlot(s.Id);
                if (lstDevice.Count > 1)
                {
                    outValue = true;
                    break;
                }
            }
            return outValue;
        }

        /// <summary>
        /// Lays a temporary device of the same slot count at the destination and checks every slot
        /// it would cover. An empty or null destination gives false. Any occupant that starts at a
        /// different first slot refuses the move at once.
        /// </summary>
        private bool CanMoveDeviceToSlot(clsDevice Device, string IdSlotDestinazione)
        {
            bool outValue = false;
            if (!String.IsNullOrEmpty(IdSlotDestinazione))
            {
                int idSlot = Convert.ToInt32(IdSlotDestinazione);
                clsDevice dNew = new clsDevice();
                dNew.CreateSlots(idSlot, Device.Slots.Count);
                foreach (clsSlot s in dNew.Slots)
                {
                    List<clsDevice> iList = FindDevicesInSlot(s.Id);
                    if (iList != null)
                    {
                        if (iList.Count > 0)
                        {
                            foreach (clsDevice d in iList)
                            {
                                // A slot already covered by a device is acceptable only if that
                                // device starts at the same first slot as the proposed placement.
                                // The first slot that is not acceptable refuses the move.
                                if (dNew.GetFirstSlot.Id != d.GetFirstSlot.Id)
                                {
                                    return false;
                                }
                                else
                                    outValue = true;
                            }
                        }
                        else
                            outValue = true;
                    }
                    else
                        outValue = true;
                }
            }
            return outValue;
        }

        /// <summary>
        /// Clears every colour first so that colours from earlier placements do not linger. It then
        /// repaints each device and each slot that device covers. A slot shared by several devices
        /// is repainted once per device.
        /// </summary>
        private void RefreshColorDevicesInSlotsGrid()
        {
            //pulisco di colore i device
            ClearColorDevicesGrid();
            //pulisco di colore gli slots
            ClearColorSlotsGrid();
            //trovato un device
            foreach (clsDevice d in _lstDevices)
            {
                RefreshDeviceColor(d.Id);
                //trovato galeotto controllo se ha slot duplicati
                foreach (clsSlot s in d.Slots)
                {
                    RefreshSlotColor(s.Id);
                }
            }
        }

        /// <summary>
        /// Paints every cell of dgvDevices white, all columns included.
        /// </summary>
        private void ClearColorDevicesGrid()
        {
            for (int xrow = 0; xrow < dgvDevices.Rows.Count; xrow++)
            {
                for (int xcell = 0; xcell < dgvDevices.Columns.Count; xcell++)
                {
                    dgvDevices.Rows[xrow].Cells[xcell].Style.BackColor = Color.White;
                }
            }
        }
    }
}
