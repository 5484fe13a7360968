/*
 * Reads framed messages from the first serial port on a worker thread, hands each complete frame
 * to the UI thread, and decodes it by its label into grid rows, slot lists, status text and timing
 * fields. Sniffed RDM packets drive a binary-search discovery of 48-bit UIDs. rdm_search_range
 * sends a discovery request and arms timer1. A cleanly decoded reply mutes that one device, a
 * collision narrows the search to the upper half, and rdm_set_new_range steps down through lower
 * blocks until the block starting at zero is done. Rows are indexed by position from 0 to
 * rdm_device_cnt-1, and cell 5 of each row carries the found flag that decides what happens to it
 * when discovery ends.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;
using System.Xml.XPath;



namespace DMX512control
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Runs until firstSerialThreadContinue is cleared, reading one byte per Read into a
        /// six-state parser: wait for 0x7e, take the label, take the length low byte then high
        /// byte, copy that many payload bytes, then require 0xe7 before the frame is delivered.
        /// inMsg holds the label at 0 and the length at 1–2, so the payload starts at index 3. A
        /// TimeoutException from Read is swallowed, so the loop goes on and rechecks the stop flag.
        /// </summary>
        private void firstSerialReadThreadProcSafe()
        {
            int parsingFrameCounter = 0;
            int msgLength = 0;
            int msgCounter = 0;
            // One-byte buffer; offset stays 0, so every Read writes inByte[0].
            byte[] inByte = new byte[1];
            // Sized for three header bytes plus the 600-byte payload limit checked in state 3. The
            // same array is reused for every frame, so bytes past the current length keep values
            // from earlier frames.
            byte[] inMsg = new byte[603];
            int count;
            int offset = 0;
            firstSerialThreadContinue = true;

            while (firstSerialThreadContinue)
            {
                try
                {
                    count = firstSerialPort.Read(inByte, offset, 1);
                    if (count > 0)
                    {
                        switch (parsingFrameCounter)
                        {
                            // Any byte other than the start marker is dropped here, which is how
                            // the parser resynchronises after a bad frame.
                            case 0: if (0x7e == inByte.ElementAt(0)) parsingFrameCounter = 1; 
                                break;
                            case 1: inMsg[0] = inByte.ElementAt(0);
                                parsingFrameCounter = 2;
                                break; 
                            case 2: inMsg[1] = inByte.ElementAt(0);
                                parsingFrameCounter = 3;
                                break;
                            case 3: inMsg[2] = inByte.ElementAt(0);
                                // Little-endian length: bytes 0x2C then 0x01 give 0x012C = 300.
                                msgLength = (inMsg[2] << 8) + inMsg[1];
                                // A zero-length frame skips payload collection and goes straight
                                // to the end-marker check.
                                if (0 == msgLength)
                                {
                                    parsingFrameCounter = 5;
                                }
                                else if ((msgLength > 0) && (msgLength <= 600))
                                {
                                    msgCounter = 0;
                                    parsingFrameCounter = 4;
                                }
                                else
                                {
                                    // A length above 600 would overrun inMsg, so the frame is
                                    // abandoned and the parser waits for a new start marker.
                                    parsingFrameCounter = 0;
                                }
                                break;
                            case 4: inMsg[3 + msgCounter] = inByte.ElementAt(0);
                                msgCounter++;
                                // msgLength is at least 1 in this state, so the counter reaches it
                                // exactly after the last payload byte.
                                if (msgCounter == msgLength)
                                {
                                    parsingFrameCounter = 5;
                                    
                                }
                                break;
                            case 5: 
                                // Without the end marker the frame is discarded; either way the
                                // parser returns to hunting for a start marker.
                                if (0xe7 == inByte.ElementAt(0))
                                {
                                    // Delivery goes through Invoke, which blocks, so the UI thread
                                    // finishes with inMsg before this thread reads more bytes into
                                    // it.
                                    handleFirstSerialReceivedMsg(inMsg);
                                }
                                parsingFrameCounter = 0;
                                break;
                        }
                    }
                }
                catch (TimeoutException) { }
            }
        }

        /// <summary>
        /// Matches handleFirstSerialReceivedMsg so that method can marshal itself onto the UI
        /// thread.
        /// </summary>
        private delegate void addTextCallback(byte[] msg);
        /// <summary>
        /// Called from the serial thread. Off the UI thread it re-enters itself through Invoke; on
        /// the UI thread it goes on to parseSerialMsg.
        /// </summary>
        private void handleFirstSerialReceivedMsg(byte[] msg)
        {
            if (this.textBoxControl.InvokeRequired)
            {
                addTextCallback d = new addTextCallback(handleFirstSerialReceivedMsg);
                try
                {
                    // Invoke throws InvalidOperationException when the form has no window handle,
                    // as while it closes; the frame is then dropped instead of ending the read
                    // thread.
                    this.Invoke(d, msg);
                }
                catch (InvalidOperationException) { }
            }
            else
            {
                parseSerialMsg(msg);
            }

        }


        /// <summary>
        /// Dispatches on the frame label in msg[0]. length is the little-endian payload size from
        /// msg[1..2], and the payload starts at msg[3]. Label 5 carries a sniffed bus packet whose
        /// first payload byte is an entry code, so the packet itself starts at msg[4] with its
        /// start code. Runs on the UI thread, since it writes controls and grids directly.
        /// </summary>
        private void parseSerialMsg(byte[] msg)
        {
            string tmpText = "";
            int msgCounter;
            byte msgLabel = msg[0];
            int length = (msg[2] << 8) + msg[1];

            switch (msgLabel)
            {
                case 2:	// Packet of DMX sniffed on the One-Wire bus. 
                    
                    break;
                case 3:	// RESERVED for TEST ONLY
                    // Payload offsets 2, 3 and 4 (msg[5..7]) carry the break time, the
                    // mark-after-break time and the refresh rate.
                    dmx_output_break_time = msg[5];
                    dmx_output_mab_time = msg[6];
                    refreshRate = msg[7];
                    break;
                case 5:	// Packet of RDM sniffed on the One-Wire bus.
                    // A packet needs the entry code plus at least one byte.
                    if (length < 2) return;

                    length--; // entry code is not included
                    // Logs the packet from msg[4], its start code, passing the state of the
                    // timestamps menu item.
                    WriteLineToLogFile(MenuItemSetupMasterTimestamps.Checked, length, msg, 4);
                            
                    // During discovery every packet is read as a discovery-related reply. Outside
                    // discovery, packets are decoded as DMX data or as RDM get responses.
                    if (rdm_discovery_busy)
                    {
                        // rdm_find_new_devices becomes true only when the binary search starts.
                        // Seeing traffic then stops timer1, so it cannot fire while this reply is
                        // handled.
                        if (rdm_find_new_devices)
                        {
                            line_activity = true;
                            timer1.Enabled = false;
                        }
                        // Offsets count from the start code at msg[4]: msg[24] is the command
                        // class, msg[25..26] the parameter id and msg[27] the data length.
                        if (0xcc == msg[4] &&	// RDM start code
                        0x01 == msg[5] &&	// sub-start code
                        0x11 == msg[24] && // RDM Command Class is 0x11
                        length >= 27) // 24 + checksum
                        {
                            // Accepts only a reply to parameter 0x0002 with msg[20] equal to 0 and
                            // two data bytes. This is the answer to the mute sent by
                            // rdm_send_disc_mute_cmd, either below or from buttonDiscover_Click.
                            if (0x00 == msg[25] && 0x02 == msg[26] && 0x00 == msg[20] && 0x02 == msg[27])
                            {
                                // one and only one device responding
                                ulong new_rdm_uid = 0;
                                // Builds the 48-bit source UID big-endian from msg[13..18]. Bytes
                                // 12 34 56 78 9A BC give 0x123456789ABC, shown as "123456789ABC";
                                // "X" drops leading zeros, and HexNumber parsing still matches
                                // such text.
                                new_rdm_uid |= msg[13]; new_rdm_uid <<= 8;
                                new_rdm_uid |= msg[14]; new_rdm_uid <<= 8;
                                new_rdm_uid |= msg[15]; new_rdm_uid <<= 8;
                                new_rdm_uid |= msg[16]; new_rdm_uid <<= 8;
                                new_rdm_uid |= msg[17]; new_rdm_uid <<= 8;
                                new_rdm_uid |= msg[18];

                                bool device_already_known = false;
                                // Cell 0 holds the UID as hex text. A match sets cell 5 to "2",
                                // marking the device as seen again in this run.
                                for (int n = 0; n < rdm_device_cnt; n++)
                                {
                                    string tmp = dataGridViewRDM.Rows[n].Cells[0].Value.ToString();
                                    ulong tmp_uid = ulong.Parse(tmp, System.Globalization.NumberStyles.HexNumber);
                                    if (new_rdm_uid == tmp_uid)
                                    {
                                        dataGridViewRDM.Rows[n].Cells[5].Value = "2"; // device is still present
                                        device_already_known = true;
                                        break;
                                    }
                                }
                                // A new UID gets a row with cell 5 set to "1", so
                                // rdm_set_new_range later asks it for device info, software label
                                // and device label. The same index is used in
                                // dataGridDeviceOverView, so both grids grow in step.
                                if (device_already_known == false)
                                {
                                    dataGridViewRDM.Rows.Add();
                                    dataGridViewRDM.Rows[rdm_device_cnt].Cells[0].Value = new_rdm_uid.ToString("X");
                                    dataGridViewRDM.Rows[rdm_device_cnt].Cells[1].Value = "1";
                                    dataGridViewRDM.Rows[rdm_device_cnt].Cells[2].Value = 0;
                                    dataGridViewRDM.Rows[rdm_device_cnt].Cells[3].Value = 0;
                                    dataGridViewRDM.Rows[rdm_device_cnt].Cells[4].Value = "";
                                    dataGridViewRDM.Rows[rdm_device_cnt].Cells[5].Value = "1"; // new device
                                    dataGridViewRDM.Rows[rdm_device_cnt].Cells[7].Value = "ON";

                                    dataGridDeviceOverView.Rows.Add();
                                    dataGridDeviceOverView.Rows[rdm_device_cnt].Cells[1].Value = new_rdm_uid.ToString("X");
                                    dataGridDeviceOverView.Rows[rdm_device_cnt].Cells[1].ToolTipText = new_rdm_uid.ToString("X");


                                    rdm_device_cnt++;
                                    textBoxDeviceCount.Text = rdm_device_cnt.ToString();
                                }

                                // During a search, a range wider than one UID is retried through
                                // rdm_set_new_range(true) to catch further devices in it, while a
                                // one-UID range moves straight on. When rdm_find_new_devices is
                                // false, the mute replies from buttonDiscover_Click only mark
                                // devices as present.
                                if (rdm_find_new_devices && (lower_bound != upper_bound))
                                {
                                    rdm_set_new_range(true);
                                }
                                else if (rdm_find_new_devices)
                                {
                                    rdm_set_new_range(false);
                                }
                            }
                        }
                        else
                        {
                            // Not a mute reply, so the packet is scanned for a discovery response:
                            // preamble bytes, then a 0xaa separator, then 16 encoded bytes. Only
                            // the first 0xaa found is examined, because the loop breaks after it
                            // whatever the outcome.
                            for (int n = 0; (n < length); n++)
                            {
                                // look for RDM preamble
                                if (0xaa == msg[4 + n])
                                {
                                    // Sixteen bytes must follow the separator, so msg[20 + n] is
                                    // still inside the packet.
                                    if ((length - n - 1) >= 16)
                                    {
                                        // Each byte arrives as two encoded bytes and is recovered
                                        // by ANDing them: for UID byte 0x12 the pair 0xBA, 0x57
                                        // gives 0xBA & 0x57 = 0x12.
                                        byte rdm_uid0 = (byte)(msg[5 + n] & msg[6 + n]);
                                        byte rdm_uid1 = (byte)(msg[7 + n] & msg[8 + n]);
                                        byte rdm_uid2 = (byte)(msg[9 + n] & msg[10 + n]);
                                        byte rdm_uid3 = (byte)(msg[11 + n] & msg[12 + n]);
                                        byte rdm_uid4 = (byte)(msg[13 + n] & msg[14 + n]);
                                        byte rdm_uid5 = (byte)(msg[15 + n] & msg[16 + n]);
                                        byte rdm_chk1 = (byte)(msg[17 + n] & msg[18 + n]);
                                        byte rdm_chk0 = (byte)(msg[19 + n] & msg[20 + n]);
                                        // The last two decoded bytes form a big-endian checksum.
                                        ushort checksum = (ushort)((rdm_chk1 << 8) | rdm_chk0);
                                        ushort calcChecksum = 0;
                                        // The checksum is the 16-bit sum of the twelve encoded UID
                                        // bytes, not of the decoded ones, and it wraps like the
                                        // ushort.
                                        for (int m = 0; m < 12; m++)
                                        {
                                            calcChecksum += msg[5 + n + m];
                                        }
                                        // A mismatch, as when two devices answer at once and their
                                        // bytes collide, leaves single_device_found false.
                                        if (calcChecksum == checksum)
                                        {
                                            // One device answered cleanly. It is muted so it stops
                                            // replying, and timer1 is rearmed in continue mode.
                                            // The device's mute reply then comes back through the
                                            // branch above, which adds or confirms its row.
                                            single_device_found = true;
                                            ulong new_rdm_uid = 0;
                                            new_rdm_uid |= rdm_uid0; new_rdm_uid <<= 8;
                                            new_rdm_uid |= rdm_uid1; new_rdm_uid <<= 8;
                                            new_rdm_uid |= rdm_uid2; new_rdm_uid <<= 8;
                                            new_rdm_uid |= rdm_uid3; new_rdm_uid <<= 8;
                                            new_rdm_uid |= rdm_uid4; new_rdm_uid <<= 8;
                                            new_rdm_uid |= rdm_uid5;

                                            line_activity = false;
                                            rdm_send_disc_mute_cmd(new_rdm_uid);
                                            timer1.Enabled = false;
                                            timer1mode = app_timer_mode.TIMER_DISCOVERY_CONTINU;
                                            timer1.Interval = 35; // 35 mS
                                            timer1.Enabled = true;
                                        }
                                    }
                                    break;
                                }
                            }
                            // On a collision, a garbled reply or a missing separator,
                            // single_device_found is still false from rdm_search_range, so the
                            // search narrows to the upper half of the current range.
                            if (single_device_found == false)
                            {
                                rdm_search_upper_half();
                            }
                        }
                    }
                    else
                    {
                        // Start code 0 is a DMX data packet, and the slots after the start code
                        // fill slotArray from index 1. A length of 513 gives 512 slots, from
                        // slotArray[1] = msg[5] through slotArray[512] = msg[516].
                        if (0x00 == msg[4])
                        {
                            currentNumberOfDataSlots = length - 1;
                            textBoxNrOfSlots.Text = currentNumberOfDataSlots.ToString();
                            for (int n = 1; n <= currentNumberOfDataSlots; n++)
                            {
                                slotArray[n] = msg[4 + n];
                            }
                            updateOverview(0);
                        }
                        else if (0x17 == msg[4])
                        {
                            // msg type 0x17
                            tmpText = "";
                            for (msgCounter = 0; msgCounter < length - 3; msgCounter++)
                            {
                                if (msg[7 + msgCounter] == '\0')
                                {
                                    break;
                                }
                                tmpText += (char)msg[7 + msgCounter];
                            }
                        }
                        else if (0xcc == msg[4] &&	// RDM start code
                            0x01 == msg[5])	// sub-start code
                        {
                            // msg type 0xcc
                            if (MenuItemSetupMonitoring.Checked)
                            {
                                return;
                            }
                            // Only command class 0x21 is decoded, sorted by the parameter id in
                            // msg[25..26]; while monitoring, these packets were already skipped
                            // above.
                            switch (msg[24])
                            {
                                case 0x21:
                                    // Parameter 0x0060 with 0x13 data bytes is the device-info
                                    // reply requested after discovery. Only a packet length of
                                    // exactly 45 is taken.
                                    if (0x00 == msg[25] &&
                                        0x60 == msg[26] && length == 45 && 0x00 == msg[20] &&
                                        0x13 == msg[27])
                                    {
                                        // Same big-endian UID layout at msg[13..18] as in the
                                        // discovery branch.
                                        ulong theUid = 0;
                                        theUid |= msg[13]; theUid <<= 8;
                                        theUid |= msg[14]; theUid <<= 8;
                                        theUid |= msg[15]; theUid <<= 8;
                                        theUid |= msg[16]; theUid <<= 8;
                                        theUid |= msg[17]; theUid <<= 8;
                                        theUid |= msg[18];

                                        // Only the row whose UID matches is updated; a reply from
                                        // an unknown UID is ignored.
                                        for (msgCounter = 0; msgCounter < rdm_device_cnt; msgCounter++)
                                        {
                                            string tmp = dataGridViewRDM.Rows[msgCounter].Cells[0].Value.ToString();
                                            ulong tmp_uid = ulong.Parse(tmp, System.Globalization.NumberStyles.HexNumber);
                                            if (theUid == tmp_uid)
                                            {
                                                // The start address is big-endian at msg[42..43].
                                                // The slot at that address records this UID, and the
                                                // address range is coloured using msg[39] as the
                                                // slot count.
                                                dataGridViewRDM.Rows[msgCounter].Cells[1].Value = (msg[42] << 8 | msg[43]).ToString();
                                                SlotDeviceAdd(Convert.ToInt32(dataGridViewRDM.Rows[msgCounter].Cells[1].Value), dataGridViewRDM.Rows[msgCounter].Cells[0].Value.ToString());
                                                AddrChangeColor(msg[42] << 8 | msg[43], msg[39], Color.YellowGreen, tmp, "0");
                                                // msg[39] goes to cell 2, the value used as the slot
                                                // count when the device's slots are created and
                                                // recoloured.
                                                dataGridViewRDM.Rows[msgCounter].Cells[2].Value = msg[39];
                                                tmpText = "";
                                                tmpText += msg[34].ToString();
                                                tmpText += ".";
                                                tmpText += msg[35].ToString();
                                                tmpText += ".";
                                                tmpText += msg[36].ToString();
                                                tmpText += ".";
                                                tmpText += msg[37].ToString();
                                                dataGridViewRDM.Rows[msgCounter].Cells[3].Value = tmpText;

                                                // Reuses a device already in the list, or else
                                                // builds one with its id and with slots from the
                                                // address and count cells; AddDevice is called in
                                                // both cases.
                                                clsDevice theDevice = GetDevice(dataGridViewRDM.Rows[msgCounter].Cells[0].Value.ToString());
                                                if (theDevice == null)
                                                {
                                                    theDevice = new clsDevice();
                                                    theDevice.Id = dataGridViewRDM.Rows[msgCounter].Cells[0].Value.ToString();
                                                    theDevice.CreateSlots(Convert.ToInt32(dataGridViewRDM.Rows[msgCounter].Cells[1].Value), Convert.ToInt32(dataGridViewRDM.Rows[msgCounter].Cells[2].Value));
                                                }
                                                AddDevice(theDevice);

                                                break;
                                            }
                                        }
                                    }
                                    else if (0x00 == msg[25] &&
                                        0x82 == msg[26])
                                    {
                                        // Parameter 0x0082 carries msg[27] label bytes starting at
                                        // msg[28], each taken as one character. The text goes to
                                        // cell 6 and to the matching device object's Label.
                                        if (length > 27 && 0x00 == msg[20] && msg[27] > 0)
                                        {
                                            ulong theUid = 0;
                                            theUid |= msg[13]; theUid <<= 8;
                                            theUid |= msg[14]; theUid <<= 8;
                                            theUid |= msg[15]; theUid <<= 8;
                                            theUid |= msg[16]; theUid <<= 8;
                                            theUid |= msg[17]; theUid <<= 8;
                                            theUid |= msg[18];

                                            for (msgCounter = 0; msgCounter < rdm_device_cnt; msgCounter++)
                                            {
                                                string tmp = dataGridViewRDM.Rows[msgCounter].Cells[0].Value.ToString();
                                                ulong tmp_uid = ulong.Parse(tmp, System.Globalization.NumberStyles.HexNumber);
                                                if (theUid == tmp_uid)
                                                {
                                                    string tmpLabel = "";
                                                    for (int n = 0; n < msg[27]; n++)
                                                    {
                                                        tmpLabel += (char)msg[28 + n];
                                                    }
                                                    dataGridViewRDM.Rows[msgCounter].Cells[6].Value = tmpLabel;

                                                    clsDevice theDevice = GetDevice(tmp);
                                                    if (theDevice != null)
                                                    {
                                                        theDevice.Label = tmpLabel;
                                                    }
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    else if (0x00 == msg[25] &&
                                        0xc0 == msg[26])
                                    {
                                        // Parameter 0x00c0 is read the same way but stored in cell
                                        // 4, the label that dataGridViewRDM_CellEndEdit checks
                                        // before it sends an address.
                                        if (length >= 26 && 0x00 == msg[20] && msg[27] > 0)
                                        {
                                            ulong theUid = 0;
                                            theUid |= msg[13]; theUid <<= 8;
                                            theUid |= msg[14]; theUid <<= 8;
                                            theUid |= msg[15]; theUid <<= 8;
                                            theUid |= msg[16]; theUid <<= 8;
                                            theUid |= msg[17]; theUid <<= 8;
                                            theUid |= msg[18];

                                            for (msgCounter = 0; msgCounter < rdm_device_cnt; msgCounter++)
                                            {
                                                string tmp = dataGridViewRDM.Rows[msgCounter].Cells[0].Value.ToString();
                                                ulong tmp_uid = ulong.Parse(tmp, System.Globalization.NumberStyles.HexNumber);
                                                if (theUid == tmp_uid)
                                                {
                                                    string tmpLabel = "";
                                                    for (int n = 0; n < msg[27]; n++)
                                                    {
                                                        tmpLabel += (char)msg[28 + n];
                                                    }
                                                    dataGridViewRDM.Rows[msgCounter].Cells[4].Value = tmpLabel;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    break;
                                case 0x31:
                                    break;
                            }
                        }
                    }
                    break;
                case 6:	// RESERVED
                    break;
                case 7:	// RESERVED
                    break;
                case 8:	// RESERVED
                    break;
                case 9:
                    break;
                case 10:
                    // The four payload bytes msg[3..6] are kept as widget_unique_id; any other
                    // length is ignored.
                    if (length == 4)
                    {
                        widget_unique_id[0] = msg[3];
                        widget_unique_id[1] = msg[4];
                        widget_unique_id[2] = msg[5];
                        widget_unique_id[3] = msg[6];
                    }
                    break;
                case 97:
                    // Payload bytes are taken as characters and echoed to the text control. A
                    // known greeting at the start of the text marks the status bar as connected.
                    for (msgCounter = 0; msgCounter < length; msgCounter++)
                    {
                        char tmp = (char)msg[3 + msgCounter];
                        tmpText += tmp;
                    }
                    controlAddText(tmpText);
                    if (tmpText.StartsWith("NXP LPC11U14 DMX512 Master"))
                    {
                        StatusBarConnectionStatus.Text = "DMX512 Master connected";
                        StatusBarConnectionStatus.BackColor = Color.FromArgb(151, 146, 0);
                    }
                    controlAddText(">");
                    break;
                case 114:
                    // A little-endian count at msg[3..4], shown only while monitoring or automatic
                    // mode is on; bytes 0x2C, 0x00 show 44.
                    if (MenuItemSetupMonitoring.Checked == true || checkBoxAuto.Checked == true)
                    {
                        int tmpRefreshRate = (msg[4] << 8) + msg[3];
                        textBoxRefreshRate.Text = tmpRefreshRate.ToString();
                    }
                    break;
                case 116:	// Adjust timestamp since midnight
                    // Seconds are a 32-bit little-endian value at msg[3..6] and milliseconds a
                    // 16-bit one at msg[7..8]; bytes 0x10 0x0E 0 0 give 3600 s.
                    timestamp_sec_cnt = msg[6];
                    timestamp_sec_cnt <<= 8;
                    timestamp_sec_cnt |= msg[5];
                    timestamp_sec_cnt <<= 8;
                    timestamp_sec_cnt |= msg[4];
                    timestamp_sec_cnt <<= 8;
                    timestamp_sec_cnt |= msg[3];
                    timestamp_msec_cnt = msg[8];
                    timestamp_msec_cnt <<= 8;
                    timestamp_msec_cnt |= msg[7];
                    break;
                default:
                    break;
            }
        }

        // NO or UIDs
        string SlotDeviceGet(int address)
        {
            // Returns NO unless more devices are assigned to the same channel 
            if (SlotDevice[address].IndexOf(";") == -1) return "NO";
            else return SlotDevice[address];
        }

        /// <summary>
        /// A slot holds a list of UIDs separated by ';'. A UID is added unless that same UID is in
        /// the list already.
        /// </summary>
        void SlotDeviceAdd(int address, string uid)
        {
            // A null or empty slot takes the UID as it is. Split compares whole entries, so "AB"
            // does not match inside "ABC;D" and is appended.
            if (!string.IsNullOrEmpty(SlotDevice[address]))
            {
                if (Array.IndexOf(SlotDevice[address].Split(';'), uid) == -1)
                    SlotDevice[address] = SlotDevice[address] + ";" + uid;
            }
            else SlotDevice[address] = uid;
        }

        /// <summary>
        /// Removes every exact copy of uid from the slot's list. With several entries the slot is
        /// emptied and the others are re-added one by one, so "A;B;C" without B becomes "A;C". A
        /// single entry is cleared only if it equals uid, and a null slot is left alone.
        /// </summary>
        void SlotDeviceDel(int address, string uid)
        {
            if (SlotDevice[address] != null)
            {
                if (SlotDevice[address].IndexOf(";") != -1)
                {
                    string deviceTmp = SlotDevice[address];
                    SlotDevice[address] = "";

                    String[] deviceTmps = deviceTmp.Split(';');
                    foreach (string s in deviceTmps)
                    {
                        if (s != uid)
                            SlotDeviceAdd(address, s);
                    }
                }
                else
                {
                    if (SlotDevice[address] == uid)
                        SlotDevice[address] = "";
                }
            }
        }

        /// <summary>
        /// Selects the clicked row and keeps its address in current_address.
        /// dataGridViewRDM_CellEndEdit later uses that value to restore or move the device after an
        /// address edit.
        /// </summary>
        private void dataGridViewRDM_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) // ignore column headers
                return;

            selected_device = e.RowIndex;
            current_address = Convert.ToInt32(dataGridViewRDM.Rows[selected_device].Cells[1].Value);
            updateRDM();
        }

        /// <summary>
        /// Handles edits to cell 1 (start address) and cell 6 (device label); other columns are
        /// ignored. An accepted address moves the slot colouring, the slot UID lists and the device
        /// object, then sends the address to the device. A refused address puts current_address
        /// back.
        /// </summary>
        private void dataGridViewRDM_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            string uidLine = "";
            string swIdLine = "";
            string swLabelLine = "";
            ulong rdm_uid;
            selected_device = e.RowIndex;
            selected_column = e.ColumnIndex;

            if (selected_column == 1)    // Address change
            {
                updateRDM();
                uidLine = dataGridViewRDM.Rows[selected_device].Cells[0].Value.ToString();
                swIdLine = dataGridViewRDM.Rows[selected_device].Cells[3].Value.ToString();
                swLabelLine = dataGridViewRDM.Rows[selected_device].Cells[4].Value.ToString();
                rdm_uid = ulong.Parse(uidLine, System.Globalization.NumberStyles.HexNumber);
                string text = dataGridViewRDM.Rows[selected_device].Cells[1].Value.ToString();
                // The edited cell already holds the new address; it is checked against the other
                // rows with the current address back in place.
                dataGridViewRDM.Rows[selected_device].Cells[1].Value = current_address.ToString();
                if (TestAddrOk(text, uidLine))
                {
                    dataGridViewRDM.Rows[selected_device].Cells[1].Value = text;
                    // The old range is painted white and the new one yellow-green, both spanning
                    // the slot count in cell 2.
                    AddrChangeColor(current_address, Convert.ToInt32(dataGridViewRDM.Rows[selected_device].Cells[2].Value), Color.White, "0", uidLine);
                    AddrChangeColor(Convert.ToInt32(text), Convert.ToInt32(dataGridViewRDM.Rows[selected_device].Cells[2].Value), Color.YellowGreen, uidLine, "0");
                    SlotDeviceDel(current_address, uidLine);
                    SlotDeviceAdd(Convert.ToInt32(text), uidLine);
                    MoveDevice(uidLine, Convert.ToInt32(text));
                    try
                    {
                        ushort new_address = ushort.Parse(text);
                        int brand = swLabelLine.IndexOf("TARGETTI", 0);
                        if (swIdLine == "1.0.7.2" && brand != -1)
                        {
                            if (new_address > 255)
                            {
                                new_address -= 255;
                                new_address = Convert.ToUInt16(new_address * 256);
                                new_address += 255;
                            }
                        }
                        rdm_send_dmx_address_cmd(rdm_uid, new_address);
                    }
                    catch (System.FormatException) // data not in correct format was entered, set to current address
                    {
                        // TestAddrOk has already refused text that is no address, so this is not
                        // reached from the grid.
                        dataGridViewRDM.Rows[selected_device].Cells[1].Value = current_address;
                    }
                }
                else
                    dataGridViewRDM.Rows[selected_device].Cells[1].Value = current_address;

            }
            else if (selected_column == 6) // send label name
            {
                // Label edit: the new text goes to the device object, if there is one, and is then
                // sent to the device.
                updateRDM();
                uidLine = dataGridViewRDM.Rows[selected_device].Cells[0].Value.ToString();
                rdm_uid = ulong.Parse(uidLine, System.Globalization.NumberStyles.HexNumber);
                string new_label = dataGridViewRDM.Rows[selected_device].Cells[6].Value.ToString();
                clsDevice theDevice = GetDevice(uidLine);
                if (theDevice != null)
                {
                    theDevice.Label = dataGridViewRDM.Rows[selected_device].Cells[6].Value.ToString();
                }
                
                try
                {
                    rdm_set_device_label_cmd(rdm_uid, new_label);
                }
                catch (System.FormatException)
                {
                    dataGridViewRDM.Rows[selected_device].Cells[1].Value = "";
                }

            }
        }
        /// <summary>
        /// Sets control states from rdm_discovery_busy, selected_device and rdm_device_cnt.
        /// Discover, retries, monitoring, slot name and settings are locked while discovery runs.
        /// Clear also needs at least one device, identify and hide need a selection, and monitoring
        /// mode keeps the slot-count and refresh-rate groups off.
        /// </summary>
        void updateRDM()
        {
            buttonDiscover.Enabled = !rdm_discovery_busy;
            checkBoxRetries.Enabled = !rdm_discovery_busy;

            if (rdm_discovery_busy || rdm_device_cnt == 0) buttonClear.Enabled = false; 
            else buttonClear.Enabled = true;

            if (rdm_discovery_busy || selected_device < 0)
            { 
                buttonIdentify.Enabled = false;
                buttonHide.Enabled = false;
                buttonHideAll.Enabled = false;
            }
            else
            {
                buttonIdentify.Enabled = true;
                buttonHide.Enabled = true;
                buttonHideAll.Enabled = true;
            }

            MenuItemSetupMonitoring.Enabled = !rdm_discovery_busy;
            if (MenuItemSetupMonitoring.Checked) 
            {
                groupBoxNrOfSlots.Enabled = false;
                groupBoxRefreshRate.Enabled = false;
            }
            else
            {
                groupBoxNrOfSlots.Enabled = !rdm_discovery_busy;
                groupBoxRefreshRate.Enabled = !rdm_discovery_busy;
            }
            groupBoxSlotName.Enabled = !rdm_discovery_busy;
            groupBoxSettings.Enabled = !rdm_discovery_busy;
        }
		/// <summary>
		/// Called once a range is settled. With retry_same it repeats the current range up to three
		/// more times. Otherwise it resets the retry count and either finishes, when lower_bound is
		/// 0, or moves to the next lower block. For 0..7 after collisions: settling 6..7 gives span
		/// 2 and next 4..5 (6 is aligned), settling 4..5 gives 0..3 (4 is not, so two spans back),
		/// and after 0..3 the search ends.
		/// </summary>
		void rdm_set_new_range(bool retry_same)
        {
            if (retry_same && (discovery_retry_cnt < 3))
                discovery_retry_cnt++;
            else
            {
                discovery_retry_cnt = 0;
                if (lower_bound == 0)
                {
                    // search finished
                    timer1.Enabled = false;
                    rdm_discovery_busy = false;
                    // Rows are walked from the end so RemoveAt does not shift rows not yet
                    // visited. Flag "0" (known but not heard this run) is removed. Flag "1" (new)
                    // gets info, software label and device label requests, and flag "2" gets info
                    // and device label, with 15 ms between requests.
                    for (int n = (rdm_device_cnt-1); n >= 0; n--)
                    {
                        string found_flag = dataGridViewRDM.Rows[n].Cells[5].Value.ToString();
                        if (found_flag == "0")
                        {
                            dataGridViewRDM.Rows.RemoveAt(n);
                            rdm_device_cnt--;
                            textBoxDeviceCount.Text = rdm_device_cnt.ToString();
                        }
                        else if (found_flag == "1")
                        {
                            string s = dataGridViewRDM.Rows[n].Cells[0].Value.ToString();
                            ulong number = ulong.Parse(s, System.Globalization.NumberStyles.HexNumber);
                            rdm_send_device_info_cmd(number); // get device info so we know the footprint
                            Thread.Sleep(15);
                            rdm_send_software_label_cmd(number);
                            Thread.Sleep(15);
                            rdm_send_device_label_cmd(number);
                            Thread.Sleep(15);
                        }
                        else if (found_flag == "2")
                        {
                            string s = dataGridViewRDM.Rows[n].Cells[0].Value.ToString();
                            ulong number = ulong.Parse(s, System.Globalization.NumberStyles.HexNumber);
                            rdm_send_device_info_cmd(number); // get device info so we know the footprint
                            Thread.Sleep(15);
                            // we don't expect the device name to change -> no software label request
                            rdm_send_device_label_cmd(number);
                            Thread.Sleep(15);
                        }
                    }

					// hack to put focus back on a valid line
					if(rdm_device_cnt > 0)
					{
						// Keeps the selection on an existing row after removals, or sets -1 when
						// none remain.
						if(selected_device < 0)
						{
							selected_device = 0;
						}
						else if(selected_device > (rdm_device_cnt-1))
						{
							selected_device = (rdm_device_cnt-1);
						}
					}
					else
					{
						selected_device = -1;
					}
                    updateRDM();

                    // Restarts the refresh-rate polling that buttonDiscover_Click stopped.
                    if (previousAutoState == true)
                    {
                        previousAutoState = false;
                        startTimerToGetRefreshRate();
                    }

                    return;
                }
                else
                {
                    // tmpSpan is the size of the range just settled, and the next range ends just
                    // below it.
                    ulong tmpSpan = upper_bound - lower_bound + 1;
                    upper_bound = lower_bound - 1;
                    // if current lower bound is aligned with span then we step one down, otherwise two because the step to calculate the uppper half might already have skipped a step
                    if ((lower_bound &tmpSpan) == tmpSpan)
                    {
                        // the current lower bound is aligned with the span
                        lower_bound -= tmpSpan;
                    }
                    else
                    {
                        // the current lower bound is not aligned -> backstep twice
                        lower_bound -= (tmpSpan << 1);
                    }

                }
            }
            rdm_search_range(lower_bound, upper_bound);
        }
		/// <summary>
		/// Narrows to the upper half and resends, with half_range = (upper-lower)/2 + 1. So
		/// 0..0xFFFFFFFFFFFF becomes 0x800000000000..0xFFFFFFFFFFFF and 8..11 becomes 10..11. The
		/// lower half is reached later through rdm_set_new_range.
		/// </summary>
		void rdm_search_upper_half()
        {
            ulong half_range = (((upper_bound - lower_bound)/2) + 1);
            lower_bound += half_range;
            discovery_retry_cnt = 0;
            rdm_search_range(lower_bound, upper_bound);
        }
		/// <summary>
		/// Starts a full search over all 48-bit UIDs and sets rdm_find_new_devices, which lets mute
		/// replies step the search.
		/// </summary>
		void rdm_start_search()
        {
            discovery_retry_cnt = 0;
            lower_bound = 0;
            upper_bound = 0xffffffffffff;
            rdm_find_new_devices = true;

            rdm_search_range(lower_bound, upper_bound);
        }
        /// <summary>
        /// Each discovery request clears line_activity and single_device_found, then rearms timer1
        /// with a 35 ms interval in continue mode.
        /// </summary>
        void rdm_search_range(ulong min, ulong max)
        {
            line_activity = false;
            single_device_found = false;
            rdm_send_discovery_cmd(min, max);
            timer1.Enabled = false;
            timer1mode = app_timer_mode.TIMER_DISCOVERY_CONTINU;
            timer1.Interval = 35; // 35 mS
            timer1.Enabled = true;
        }
		/// <summary>
		/// Removes all RDM rows from the end and resets the count and selection. _lstDevices is
		/// emptied even when there are no rows.
		/// </summary>
		void buttonClear_Click(object sender, System.EventArgs e)
        {
            if (rdm_device_cnt > 0)
            {
                for (int n = (rdm_device_cnt-1); n >= 0; n--)
                    dataGridViewRDM.Rows.RemoveAt(n);
                rdm_device_cnt = 0;
                selected_device = -1;
                textBoxDeviceCount.Text = rdm_device_cnt.ToString();
                updateRDM();
            }
            _lstDevices.Clear();
        }
        
        /// <summary>
        /// Starts discovery. If automatic mode is on, refresh-rate polling is paused, and then
        /// every device is unmuted with the all-ones UID. With no known devices the search starts
        /// at once. Otherwise each known row is set to "0" and its device muted, and timer1 is
        /// armed for 200 ms in start mode. A muted device's reply then sets its row to "2" in
        /// parseSerialMsg, since rdm_find_new_devices is false.
        /// </summary>
        void buttonDiscover_Click(object sender, System.EventArgs e)
        {
            if (checkBoxAuto.Checked == true)
            {
                if (timer1mode == app_timer_mode.TIMER_GET_R_RATE)
                {
                    timer1.Enabled = false;
                }
                textBoxRefreshRate.Text = "";
                previousAutoState = true;   // restart refresh rate polling after discovery is finished
            }
            rdm_find_new_devices = false;
            rdm_discovery_busy = true;
            updateRDM();
            data_bytes[0] = 0;
            writeFirstSerial(8, 1, data_bytes);
            Thread.Sleep(30);
            rdm_send_disc_un_mute_cmd(0xffffffffffff);
            if (rdm_device_cnt == 0)
            {
                rdm_start_search();
            }
            else // rdm_device_cnt > 0
            {
                for (int n = 0; n < rdm_device_cnt; n++)
                {
                    dataGridViewRDM.Rows[n].Cells[5].Value = "0"; // set behaviour
                    string s = dataGridViewRDM.Rows[n].Cells[0].Value.ToString();
                    ulong number = ulong.Parse(s, System.Globalization.NumberStyles.HexNumber);
                    rdm_send_disc_mute_cmd(number); //send disc to lock devices we already know off
                    Thread.Sleep(15);
                }
                timer1.Enabled = false;
                timer1mode = app_timer_mode.TIMER_DISCOVERY_START;
                timer1.Interval = 200; // 200 mS
                timer1.Enabled = true;
            }
            
        }

        void buttonIdentify_Click(object sender, System.EventArgs e)
        {
            // With no selection selected_device is -1, which passes this check; Rows[-1] then
            // throws ArgumentOutOfRangeException, which is caught, so the click does nothing.
            if (selected_device < rdm_device_cnt)
            {
                try
                {
                    string s = dataGridViewRDM.Rows[selected_device].Cells[0].Value.ToString();
                    ulong number = ulong.Parse(s, System.Globalization.NumberStyles.HexNumber);
                    rdm_send_identify_cmd(number, 1);
                }
                catch (System.ArgumentOutOfRangeException) { }
            }

        }

        /// <summary>
        /// Same as identify but sends 0, switching identify off for the selected device.
        /// </summary>
        void buttonHide_Click(object sender, System.EventArgs e)
        {
            if (selected_device < rdm_device_cnt)
            {
                try
                {
                    string s = dataGridViewRDM.Rows[selected_device].Cells[0].Value.ToString();
                    ulong number = ulong.Parse(s, System.Globalization.NumberStyles.HexNumber);
                    rdm_send_identify_cmd(number, 0);
                }
                catch (System.ArgumentOutOfRangeException) { }
            }
        }

        /// <summary>
        /// Sends identify off to the all-ones UID, which addresses every device.
        /// </summary>
        void buttonHideAll_Click(object sender, System.EventArgs e)
        {
            rdm_send_identify_cmd(0xffffffffffff, 0);
        }

	}
}
