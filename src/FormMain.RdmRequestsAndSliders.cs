using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Xml.Serialization;
using System.Text;

namespace DMX512control
{
    /// <summary>
    /// Application's main form.
    /// </summary>
    /// 
    public partial class FormMain : System.Windows.Forms.Form
    {
        #region RDM support.

        /// <summary>
        /// Build and send discovery message.
        /// </summary>
        private void rdm_send_discovery_cmd(ulong lower_bound, ulong upper_bound)
        {
            // Every request starts with this fixed header layout, and the same byte positions are
            // filled in all the builders below. The value in byte 2 is the index where the
            // checksum starts, so the checksum is written at [length] and [length + 1], and length
            // + 2 bytes go out.
            rdm_packet_req[0] = 204; //< start code.
            rdm_packet_req[1] = 1; //< sub start code.
            rdm_packet_req[2] = 36; //< message length.
            
            // All six destination bytes are 0xff, so this discovery request goes to every device
            // rather than to one UID.
            rdm_packet_req[3] = 0xff; //< dest UID[0].
            rdm_packet_req[4] = 0xff; //< dest UID[1].
            rdm_packet_req[5] = 0xff; //< dest UID[2].
            rdm_packet_req[6] = 0xff; //< dest UID[3].
            rdm_packet_req[7] = 0xff; //< dest UID[4].
            rdm_packet_req[8] = 0xff; //< dest UID[5].

            // These two bytes are fixed, and the last four source bytes come from
            // widget_unique_id. A reply addressed to this source is only recognised if this layout
            // matches what the receiving side expects.
            rdm_packet_req[9] = 59; //< source UID[0].
            rdm_packet_req[10] = 16; //< source UID[1].
            rdm_packet_req[11] = widget_unique_id[0]; //< source UID[2].
            rdm_packet_req[12] = widget_unique_id[1]; //< source UID[3].
            rdm_packet_req[13] = widget_unique_id[2]; //< source UID[4].
            rdm_packet_req[14] = widget_unique_id[3]; //< source UID[5].

            // Post-increment stores the current number and then advances it. The array element is
            // a byte, so the counter is a byte too and wraps from 255 back to 0 in the default
            // unchecked context.
            rdm_packet_req[15] = transaction_number++; //< transaction number.
            rdm_packet_req[16] = 1; //< port ID.
            rdm_packet_req[17] = 0; //< message count.
            rdm_packet_req[18] = 0; //< sub device[0].
            rdm_packet_req[19] = 0; //< sub device[1].
            rdm_packet_req[20] = 16; //< command class.
            rdm_packet_req[21] = 0; //< parameter ID[0].
            rdm_packet_req[22] = 1; //< parameter ID[1].
            rdm_packet_req[23] = 12; //< parameter data length.

            // UIDs are 48-bit values sent most significant byte first. Bits above bit 47 of the
            // ulong are dropped. For example, 0x0102_0304_0506 is sent as 01 02 03 04 05 06.
            rdm_packet_req[24] = (byte)((lower_bound >> 40) & 0xff); //< lower bound[0].
            rdm_packet_req[25] = (byte)((lower_bound >> 32) & 0xff); //< lower bound[1].
            rdm_packet_req[26] = (byte)((lower_bound >> 24) & 0xff); //< lower bound[2].
            rdm_packet_req[27] = (byte)((lower_bound >> 16) & 0xff); //< lower bound[3].
            rdm_packet_req[28] = (byte)((lower_bound >> 8) & 0xff); //< lower bound[4].
            rdm_packet_req[29] = (byte)((lower_bound) & 0xff); //< lower bound[5].

            // The upper bound uses the same big-endian 48-bit layout as the lower bound. The
            // bracketed indexes continue from the lower bound's count and are not the UID byte
            // positions.
            rdm_packet_req[30] = (byte)((upper_bound >> 40) & 0xff); //< upper bound[6].
            rdm_packet_req[31] = (byte)((upper_bound >> 32) & 0xff); //< upper bound[7].
            rdm_packet_req[32] = (byte)((upper_bound >> 24) & 0xff); //< upper bound[8].
            rdm_packet_req[33] = (byte)((upper_bound >> 16) & 0xff); //< upper bound[9].
            rdm_packet_req[34] = (byte)((upper_bound >> 8) & 0xff); //< upper bound[10].
            rdm_packet_req[35] = (byte)((upper_bound) & 0xff); //< upper bound[11].

            // calculate checksum.
            ushort checksum_calc = 0;
            // The checksum is a plain 16-bit sum of every byte before it, including the start
            // code, and it is sent high byte first. The largest request here is 56 bytes, and 56 ×
            // 255 = 14280 fits in a ushort, so the sum never wraps. Example: bytes 204, 1, 36 and
            // nothing else would give 241, sent as 0x00 0xF1.
            for (int i = 0; i < 36; i++) checksum_calc += rdm_packet_req[i];
            rdm_packet_req[36] = (byte)((checksum_calc >> 8) & 0xff);
            rdm_packet_req[37] = (byte)(checksum_calc & 0xff);


            // The request is logged before it is written, so the log still shows the exact bytes
            // if the serial write fails.
            WriteLineToLogFile(false, 38, rdm_packet_req, 0);
            // The second argument is the byte count: 36 bytes of message plus 2 checksum bytes.
            writeFirstSerial(11, 38, rdm_packet_req);

        }

        /// <summary>
        /// Build and send mute message.
        /// </summary>
        private void rdm_send_disc_mute_cmd(ulong uid)
        {
            // The mute request carries no parameter data, so the message length is just the
            // 24-byte header.
            rdm_packet_req[0] = 204; //< start code.
            rdm_packet_req[1] = 1; //< sub start code.
            rdm_packet_req[2] = 24; //< message length.

            // The destination is one specific device. The 48-bit UID is split big-endian in the
            // same way as the discovery bounds.
            rdm_packet_req[3] = (byte)((uid >> 40) & 0xff); //< dest UID[0].
            rdm_packet_req[4] = (byte)((uid >> 32) & 0xff); //< dest UID[1].
            rdm_packet_req[5] = (byte)((uid >> 24) & 0xff); //< dest UID[2].
            rdm_packet_req[6] = (byte)((uid >> 16) & 0xff); //< dest UID[3].
            rdm_packet_req[7] = (byte)((uid >> 8) & 0xff); //< dest UID[4].
            rdm_packet_req[8] = (byte)((uid) & 0xff); //< dest UID[5].

            rdm_packet_req[9] = 59; //< source UID[0].
            rdm_packet_req[10] = 16; //< source UID[1].
            rdm_packet_req[11] = widget_unique_id[0]; //< source UID[2].
            rdm_packet_req[12] = widget_unique_id[1]; //< source UID[3].
            rdm_packet_req[13] = widget_unique_id[2]; //< source UID[4].
            rdm_packet_req[14] = widget_unique_id[3]; //< source UID[5].

            rdm_packet_req[15] = transaction_number++; //< transaction number.
            rdm_packet_req[16] = 1; //< port ID.
            rdm_packet_req[17] = 0; //< message count.
            rdm_packet_req[18] = 0; //< sub device[0].
            rdm_packet_req[19] = 0; //< sub device[1].
            rdm_packet_req[20] = 16; //< command class.
            rdm_packet_req[21] = 0; //< parameter ID[0].
            rdm_packet_req[22] = 2; //< parameter ID[1].
            rdm_packet_req[23] = 0; //< parameter data length.

            // calculate checksum.
            ushort checksum_calc = 0;
            // The sum covers bytes 0 to 23, the same count as the message length in byte 2. If
            // that length is changed, the loop bound, the checksum positions and the send count
            // must change with it.
            for (int i = 0; i < 24; i++) checksum_calc += rdm_packet_req[i];
            rdm_packet_req[24] = (byte)((checksum_calc >> 8) & 0xff);
            rdm_packet_req[25] = (byte)(checksum_calc & 0xff);

            WriteLineToLogFile(false, 26, rdm_packet_req, 0);
            // 24 header bytes plus 2 checksum bytes.
            writeFirstSerial(7, 26, rdm_packet_req);
        }

        /// <summary>
        /// Build and send un-mute message.
        /// </summary>
        private void rdm_send_disc_un_mute_cmd(ulong uid)
        {
            // This request is identical to the mute request except for parameter ID byte 22.
            rdm_packet_req[0] = 204; //< start code.
            rdm_packet_req[1] = 1; //< sub start code.
            rdm_packet_req[2] = 24; //< message length.

            rdm_packet_req[3] = (byte)((uid >> 40) & 0xff); //< dest UID[0].
            rdm_packet_req[4] = (byte)((uid >> 32) & 0xff); //< dest UID[1].
            rdm_packet_req[5] = (byte)((uid >> 24) & 0xff); //< dest UID[2].
            rdm_packet_req[6] = (byte)((uid >> 16) & 0xff); //< dest UID[3].
            rdm_packet_req[7] = (byte)((uid >> 8) & 0xff); //< dest UID[4].
            rdm_packet_req[8] = (byte)((uid) & 0xff); //< dest UID[5].

            rdm_packet_req[9] = 59; //< source UID[0].
            rdm_packet_req[10] = 16; //< source UID[1].
            rdm_packet_req[11] = widget_unique_id[0]; //< source UID[2].
            rdm_packet_req[12] = widget_unique_id[1]; //< source UID[3].
            rdm_packet_req[13] = widget_unique_id[2]; //< source UID[4].
            rdm_packet_req[14] = widget_unique_id[3]; //< source UID[5].

            rdm_packet_req[15] = transaction_number++; //< transaction number.
            rdm_packet_req[16] = 1; //< port ID.
            rdm_packet_req[17] = 0; //< message count.
            rdm_packet_req[18] = 0; //< sub device[0].
            rdm_packet_req[19] = 0; //< sub device[1].
            rdm_packet_req[20] = 16; //< command class.
            rdm_packet_req[21] = 0; //< parameter ID[0].
            // Only this byte differs from the mute request: 3 here instead of 2.
            rdm_packet_req[22] = 3; //< parameter ID[1].
            rdm_packet_req[23] = 0; //< parameter data length.

            // calculate checksum.
            ushort checksum_calc = 0;
            for (int i = 0; i < 24; i++) checksum_calc += rdm_packet_req[i];
            rdm_packet_req[24] = (byte)((checksum_calc >> 8) & 0xff);
            rdm_packet_req[25] = (byte)(checksum_calc & 0xff);

            WriteLineToLogFile(false, 26, rdm_packet_req, 0);
            writeFirstSerial(7, 26, rdm_packet_req);
        }

        /// <summary>
        /// Build and send identify message.
        /// </summary>
        private void rdm_send_identify_cmd(ulong uid, byte value)
        {
            // The length is 25 because one parameter data byte follows the 24-byte header.
            rdm_packet_req[0] = 204; //< start code.
            rdm_packet_req[1] = 1; //< sub start code.
            rdm_packet_req[2] = 25; //< message length.

            rdm_packet_req[3] = (byte)((uid >> 40) & 0xff); //< dest UID[0].
            rdm_packet_req[4] = (byte)((uid >> 32) & 0xff); //< dest UID[1].
            rdm_packet_req[5] = (byte)((uid >> 24) & 0xff); //< dest UID[2].
            rdm_packet_req[6] = (byte)((uid >> 16) & 0xff); //< dest UID[3].
            rdm_packet_req[7] = (byte)((uid >> 8) & 0xff); //< dest UID[4].
            rdm_packet_req[8] = (byte)((uid) & 0xff); //< dest UID[5].

            rdm_packet_req[9] = 59; //< source UID[0].
            rdm_packet_req[10] = 16; //< source UID[1].
            rdm_packet_req[11] = widget_unique_id[0]; //< source UID[2].
            rdm_packet_req[12] = widget_unique_id[1]; //< source UID[3].
            rdm_packet_req[13] = widget_unique_id[2]; //< source UID[4].
            rdm_packet_req[14] = widget_unique_id[3]; //< source UID[5].

            rdm_packet_req[15] = transaction_number++; //< transaction number.
            rdm_packet_req[16] = 1; //< port ID.
            rdm_packet_req[17] = 0; //< message count.
            rdm_packet_req[18] = 0; //< sub device[0].
            rdm_packet_req[19] = 0; //< sub device[1].
            rdm_packet_req[20] = 48; //< command class.
            rdm_packet_req[21] = 16; //< parameter ID[0].
            rdm_packet_req[22] = 0; //< parameter ID[1].
            rdm_packet_req[23] = 1; //< parameter data length.
            // The caller's byte is sent unchanged. Byte 23 declares exactly one data byte, so the
            // length and this byte must stay in step.
            rdm_packet_req[24] = value; //< parameter data VALUE.

            // calculate checksum.
            ushort checksum_calc = 0;
            // The checksum covers the parameter byte as well, which is why the loop runs to 25 and
            // not 24.
            for (int i = 0; i < 25; i++) checksum_calc += rdm_packet_req[i];
            rdm_packet_req[25] = (byte)((checksum_calc >> 8) & 0xff);
            rdm_packet_req[26] = (byte)(checksum_calc & 0xff);

            WriteLineToLogFile(false, 27, rdm_packet_req, 0);
            // 25 bytes of message plus 2 checksum bytes.
            writeFirstSerial(7, 27, rdm_packet_req);
        }

        /// <summary>
        /// Build and send device info RDM_DEVICE_INFO message.
        /// </summary>
        private void rdm_send_device_info_cmd(ulong uid)
        {
            // This fetch request has no parameter data. It differs from the label and software
            // label fetches only in parameter ID byte 22.
            rdm_packet_req[0] = 204; //< start code.
            rdm_packet_req[1] = 1; //< sub start code.
            rdm_packet_req[2] = 24; //< message length.

            rdm_packet_req[3] = (byte)((uid >> 40) & 0xff); //< dest UID[0].
            rdm_packet_req[4] = (byte)((uid >> 32) & 0xff); //< dest UID[1].
            rdm_packet_req[5] = (byte)((uid >> 24) & 0xff); //< dest UID[2].
            rdm_packet_req[6] = (byte)((uid >> 16) & 0xff); //< dest UID[3].
            rdm_packet_req[7] = (byte)((uid >> 8) & 0xff); //< dest UID[4].
            rdm_packet_req[8] = (byte)((uid) & 0xff); //< dest UID[5].

            rdm_packet_req[9] = 59; //< source UID[0].
            rdm_packet_req[10] = 16; //< source UID[1].
            rdm_packet_req[11] = widget_unique_id[0]; //< source UID[2].
            rdm_packet_req[12] = widget_unique_id[1]; //< source UID[3].
            rdm_packet_req[13] = widget_unique_id[2]; //< source UID[4].
            rdm_packet_req[14] = widget_unique_id[3]; //< source UID[5].

            rdm_packet_req[15] = transaction_number++; //< transaction number.
            rdm_packet_req[16] = 1; //< port ID.
            rdm_packet_req[17] = 0; //< message count.
            rdm_packet_req[18] = 0; //< sub device[0].
            rdm_packet_req[19] = 0; //< sub device[1].
            // Command class 32 is used by the fetch requests. The set requests (identify, label,
            // address) use 48, and discovery and mute use 16.
            rdm_packet_req[20] = 32; //< command class.
            rdm_packet_req[21] = 0; //< parameter ID[0].
            rdm_packet_req[22] = 96; //< parameter ID[1].
            rdm_packet_req[23] = 0; //< parameter data length.

            // calculate checksum.
            ushort checksum_calc = 0;
            for (int i = 0; i < 24; i++) checksum_calc += rdm_packet_req[i];
            rdm_packet_req[24] = (byte)((checksum_calc >> 8) & 0xff);
            rdm_packet_req[25] = (byte)(checksum_calc & 0xff);

            WriteLineToLogFile(false, 26, rdm_packet_req, 0);
            writeFirstSerial(7, 26, rdm_packet_req);
        }


        /// <summary>
        /// Build and send device label fetch RDM_DEVICE_LABEL message.
        /// </summary>
        private void rdm_send_device_label_cmd(ulong uid)
        {
            // This uses the same parameter ID as rdm_set_device_label_cmd. Only the command class
            // (32 here, 48 there) tells a fetch from a set.
            rdm_packet_req[0] = 204; //< start code.
            rdm_packet_req[1] = 1; //< sub start code.
            rdm_packet_req[2] = 24; //< message length.

            rdm_packet_req[3] = (byte)((uid >> 40) & 0xff); //< dest UID[0].
            rdm_packet_req[4] = (byte)((uid >> 32) & 0xff); //< dest UID[1].
            rdm_packet_req[5] = (byte)((uid >> 24) & 0xff); //< dest UID[2].
            rdm_packet_req[6] = (byte)((uid >> 16) & 0xff); //< dest UID[3].
            rdm_packet_req[7] = (byte)((uid >> 8) & 0xff); //< dest UID[4].
            rdm_packet_req[8] = (byte)((uid) & 0xff); //< dest UID[5].

            rdm_packet_req[9] = 59; //< source UID[0].
            rdm_packet_req[10] = 16; //< source UID[1].
            rdm_packet_req[11] = widget_unique_id[0]; //< source UID[2].
            rdm_packet_req[12] = widget_unique_id[1]; //< source UID[3].
            rdm_packet_req[13] = widget_unique_id[2]; //< source UID[4].
            rdm_packet_req[14] = widget_unique_id[3]; //< source UID[5].

            rdm_packet_req[15] = transaction_number++; //< transaction number.
            rdm_packet_req[16] = 1; //< port ID.
            rdm_packet_req[17] = 0; //< message count.
            rdm_packet_req[18] = 0; //< sub device[0].
            rdm_packet_req[19] = 0; //< sub device[1].
            rdm_packet_req[20] = 32; //< command class.
            rdm_packet_req[21] = 0; //< parameter ID[0].
            rdm_packet_req[22] = 130; //< parameter ID[1].
            rdm_packet_req[23] = 0; //< parameter data length.

            // calculate checksum.
            ushort checksum_calc = 0;
            for (int i = 0; i < 24; i++) checksum_calc += rdm_packet_req[i];
            rdm_packet_req[24] = (byte)((checksum_calc >> 8) & 0xff);
            rdm_packet_req[25] = (byte)(checksum_calc & 0xff);

            WriteLineToLogFile(false, 26, rdm_packet_req, 0);
            writeFirstSerial(7, 26, rdm_packet_req);
        }

        /// <summary>
        /// Build and send software label fetch RDM_SEFTWARE_LABEL message.
        /// </summary>
        private void rdm_send_software_label_cmd(ulong uid)
        {
            // This fetch layout matches the device info request, with parameter ID byte 192.
            rdm_packet_req[0] = 204; //< start code.
            rdm_packet_req[1] = 1; //< sub start code.
            rdm_packet_req[2] = 24; //< message length.

            rdm_packet_req[3] = (byte)((uid >> 40) & 0xff); //< dest UID[0].
            rdm_packet_req[4] = (byte)((uid >> 32) & 0xff); //< dest UID[1].
            rdm_packet_req[5] = (byte)((uid >> 24) & 0xff); //< dest UID[2].
            rdm_packet_req[6] = (byte)((uid >> 16) & 0xff); //< dest UID[3].
            rdm_packet_req[7] = (byte)((uid >> 8) & 0xff); //< dest UID[4].
            rdm_packet_req[8] = (byte)((uid) & 0xff); //< dest UID[5].

            rdm_packet_req[9] = 59; //< source UID[0].
            rdm_packet_req[10] = 16; //< source UID[1].
            rdm_packet_req[11] = widget_unique_id[0]; //< source UID[2].
            rdm_packet_req[12] = widget_unique_id[1]; //< source UID[3].
            rdm_packet_req[13] = widget_unique_id[2]; //< source UID[4].
            rdm_packet_req[14] = widget_unique_id[3]; //< source UID[5].

            rdm_packet_req[15] = transaction_number++; //< transaction number.
            rdm_packet_req[16] = 1; //< port ID.
            rdm_packet_req[17] = 0; //< message count.
            rdm_packet_req[18] = 0; //< sub device[0].
            rdm_packet_req[19] = 0; //< sub device[1].
            rdm_packet_req[20] = 32; //< command class.
            rdm_packet_req[21] = 0; //< parameter ID[0].
            rdm_packet_req[22] = 192; //< parameter ID[1].
            rdm_packet_req[23] = 0; //< parameter data length.

            // calculate checksum.
            ushort checksum_calc = 0;
            for (int i = 0; i < 24; i++) checksum_calc += rdm_packet_req[i];
            rdm_packet_req[24] = (byte)((checksum_calc >> 8) & 0xff);
            rdm_packet_req[25] = (byte)(checksum_calc & 0xff);

            WriteLineToLogFile(false, 26, rdm_packet_req, 0);
            writeFirstSerial(7, 26, rdm_packet_req);
        }

        /// <summary>
        /// Build request to set preferred device label.
        /// </summary>
        private void rdm_set_device_label_cmd(ulong uid, string New_deviceLabel)
        {
            // The label field always takes a fixed 32 bytes, so the message length is 24 + 32 = 56
            // whatever the string length.
            rdm_packet_req[0] = 204; //< start code.
            rdm_packet_req[1] = 1; //< sub start code.
            rdm_packet_req[2] = 24 + 32; //< message length.

            rdm_packet_req[3] = (byte)((uid >> 40) & 0xff); //< dest UID[0].
            rdm_packet_req[4] = (byte)((uid >> 32) & 0xff); //< dest UID[1].
            rdm_packet_req[5] = (byte)((uid >> 24) & 0xff); //< dest UID[2].
            rdm_packet_req[6] = (byte)((uid >> 16) & 0xff); //< dest UID[3].
            rdm_packet_req[7] = (byte)((uid >> 8) & 0xff); //< dest UID[4].
            rdm_packet_req[8] = (byte)((uid) & 0xff); //< dest UID[5].

            rdm_packet_req[9] = 59; //< source UID[0].
            rdm_packet_req[10] = 16; //< source UID[1].
            rdm_packet_req[11] = widget_unique_id[0]; //< source UID[2].
            rdm_packet_req[12] = widget_unique_id[1]; //< source UID[3].
            rdm_packet_req[13] = widget_unique_id[2]; //< source UID[4].
            rdm_packet_req[14] = widget_unique_id[3]; //< source UID[5].

            rdm_packet_req[15] = transaction_number++; //< transaction number.
            rdm_packet_req[16] = 1; //< port ID.
            rdm_packet_req[17] = 0; //< message count.
            rdm_packet_req[18] = 0; //< sub device[0].
            rdm_packet_req[19] = 0; //< sub device[1].
            rdm_packet_req[20] = 48; //< command class.
            rdm_packet_req[21] = 0; //< parameter ID[0].
            rdm_packet_req[22] = 130; //< parameter ID[1].
            rdm_packet_req[23] = 32; //< parameter data length.
            // Each character is encoded on its own, and only the first byte of its encoding is
            // kept, so one byte is sent per character. The label must be at most 32 characters,
            // because index 24 + i has to stay inside the 32-byte field.
            for (int i = 0; i < New_deviceLabel.Length; i++)
                rdm_packet_req[24 + i] = System.Text.Encoding.Default.GetBytes(New_deviceLabel.Substring(i, 1))[0];
            // A 0 byte marks the end of a shorter label. A label of exactly 32 characters fills
            // the field and gets no marker.
            if (New_deviceLabel.Length != 32)
            {
                rdm_packet_req[24 + New_deviceLabel.Length] = 0; //< end of string marker.
            }

            ushort checksum_calc = 0;
            // All 32 label field bytes are summed, including any after the end marker, because
            // they are all sent.
            for (int i = 0; i < 24 + 32; i++) checksum_calc += rdm_packet_req[i];

            rdm_packet_req[24 + 32 + 0] = (byte)((checksum_calc >> 8) & 0xff);
            rdm_packet_req[24 + 32 + 1] = (byte)(checksum_calc & 0xff);

            // 56 bytes of message plus 2 checksum bytes, i.e. 58.
            WriteLineToLogFile(false, 24 + 32 + 2, rdm_packet_req, 0);
            writeFirstSerial(7, 24 + 32 + 2, rdm_packet_req);
        }

        /// <summary>
        /// Build and send RDM message to set new DMX address.
        /// </summary>
        private void rdm_send_dmx_address_cmd(ulong uid, ushort new_address)
        {
            // The length is 26 because two address bytes follow the 24-byte header.
            rdm_packet_req[0] = 204; //< start code.
            rdm_packet_req[1] = 1; //< sub start code.
            rdm_packet_req[2] = 26; //< message length.

            rdm_packet_req[3] = (byte)((uid >> 40) & 0xff); //< dest UID[0].
            rdm_packet_req[4] = (byte)((uid >> 32) & 0xff); //< dest UID[1].
            rdm_packet_req[5] = (byte)((uid >> 24) & 0xff); //< dest UID[2].
            rdm_packet_req[6] = (byte)((uid >> 16) & 0xff); //< dest UID[3].
            rdm_packet_req[7] = (byte)((uid >> 8) & 0xff); //< dest UID[4].
            rdm_packet_req[8] = (byte)((uid) & 0xff); //< dest UID[5].

            rdm_packet_req[9] = 59; //< source UID[0].
            rdm_packet_req[10] = 16; //< source UID[1].
            rdm_packet_req[11] = widget_unique_id[0]; //< source UID[2].
            rdm_packet_req[12] = widget_unique_id[1]; //< source UID[3].
            rdm_packet_req[13] = widget_unique_id[2]; //< source UID[4].
            rdm_packet_req[14] = widget_unique_id[3]; //< source UID[5].

            rdm_packet_req[15] = transaction_number++; //< transaction number.
            rdm_packet_req[16] = 1; //< port ID.
            rdm_packet_req[17] = 0; //< message count.
            rdm_packet_req[18] = 0; //< sub device[0].
            rdm_packet_req[19] = 0; //< sub device[1].
            rdm_packet_req[20] = 48; //< command class.
            rdm_packet_req[21] = 0; //< parameter ID[0].
            rdm_packet_req[22] = 240; //< parameter ID[1].
            rdm_packet_req[23] = 2; //< parameter data length.
            // The address is sent high byte first. For example, 300 (0x012C) is sent as 0x01 0x2C.
            rdm_packet_req[24] = (byte)((new_address >> 8) & 0xff);
            rdm_packet_req[25] = (byte)((new_address) & 0xff);

            // calculate checksum.
            ushort checksum_calc = 0;
            // The sum includes both address bytes.
            for (int i = 0; i < 26; i++) checksum_calc += rdm_packet_req[i];
            rdm_packet_req[26] = (byte)((checksum_calc >> 8) & 0xff);
            rdm_packet_req[27] = (byte)(checksum_calc & 0xff);

            WriteLineToLogFile(false, 28, rdm_packet_req, 0);
            // 26 bytes of message plus 2 checksum bytes.
            writeFirstSerial(7, 28, rdm_packet_req);

        }

        #endregion

        #region Data/Slave control functions.
        /// <summary>
        /// Updates the user interface on the Data Slave control menu with
        /// the DMX values on display.
        /// </summary>
        /// <param name="slot"></param>
        private void initSlaveControlWindow(int slot)
        {
            // slot is the number of the first of twelve consecutive slots shown. slotArray is
            // indexed directly by slot number, from 1 up to 512.
            firstSlidebarSlot = slot;

            buttonPrevious.Enabled = true;
            // Slot 1 is the lowest page start, so there is nothing before it.
            if (firstSlidebarSlot == 1)
            {
                buttonPrevious.Enabled = false;
            }

            buttonNext.Enabled = true;
            // 512 - 11 = 501 is the last start that still fits twelve slots: slots 501 to 512.
            if (firstSlidebarSlot >= max_data_slots - 11)
            {
                buttonNext.Enabled = false;
            }

            textBoxNrOfSlots.Text = currentNumberOfDataSlots.ToString();

            // The first radio button is always re-selected after a page change.
            updateRadioButtons(1);

            updateSlotName(slot);

            // The twelve boxes get consecutive slot numbers from slot to slot + 11.
            // updateAllSliders reads these texts back, so they must be set before it runs.
            numericUpDown1.Text = slot.ToString();
            slot++;
            numericUpDown2.Text = slot.ToString();
            slot++;
            numericUpDown3.Text = slot.ToString();
            slot++;
            numericUpDown4.Text = slot.ToString();
            slot++;
            numericUpDown5.Text = slot.ToString();
            slot++;
            numericUpDown6.Text = slot.ToString();
            slot++;
            numericUpDown7.Text = slot.ToString();
            slot++;
            numericUpDown8.Text = slot.ToString();
            slot++;
            numericUpDown9.Text = slot.ToString();
            slot++;
            numericUpDown10.Text = slot.ToString();
            slot++;
            numericUpDown11.Text = slot.ToString();
            slot++;
            numericUpDown12.Text = slot.ToString();

            updateAllSliders();
        }

        private void updateSlotName(int slot)
        {
            // slotName is indexed by slot number, like slotArray.
            textBoxSlotName.Text = slotName[slot];
        }

        private void clearSlotName()
        {
            textBoxSlotName.Text = "";
        }

        /// <summary>
        /// Return stores the typed name for the slot of the checked radio button, in slotName and
        /// in the settings file.
        /// </summary>
        private void textBoxSlotName_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) // Return key of keyboard.
            {
                NumericUpDown[] slotBoxes = { numericUpDown1, numericUpDown2, numericUpDown3, numericUpDown4, numericUpDown5, numericUpDown6,
                    numericUpDown7, numericUpDown8, numericUpDown9, numericUpDown10, numericUpDown11, numericUpDown12 };
                RadioButton[] radioButtons = { radioButton1, radioButton2, radioButton3, radioButton4, radioButton5, radioButton6,
                    radioButton7, radioButton8, radioButton9, radioButton10, radioButton11, radioButton12 };
                int slot = int.Parse(slotBoxes[Array.FindIndex(radioButtons, r => r.Checked)].Text);
                slotName[slot] = textBoxSlotName.Text;
                updateNameInXml(slot, slotName[slot]);
            }
        }

        /// <summary>
        /// Updates the radiobuttons, which show the value of the slot number.
        /// </summary>
        private void updateRadioButtons(int button_on_nr)
        {
            // Values outside 1 to 12 leave the selection unchanged.
            if (button_on_nr == 1) radioButton1.Checked = true;
            else if (button_on_nr == 2) radioButton2.Checked = true;
            else if (button_on_nr == 3) radioButton3.Checked = true;
            else if (button_on_nr == 4) radioButton4.Checked = true;
            else if (button_on_nr == 5) radioButton5.Checked = true;
            else if (button_on_nr == 6) radioButton6.Checked = true;
            else if (button_on_nr == 7) radioButton7.Checked = true;
            else if (button_on_nr == 8) radioButton8.Checked = true;
            else if (button_on_nr == 9) radioButton9.Checked = true;
            else if (button_on_nr == 10) radioButton10.Checked = true;
            else if (button_on_nr == 11) radioButton11.Checked = true;
            else if (button_on_nr == 12) radioButton12.Checked = true;
        }


        /// <summary>
        /// Fill entire Data/Slave control window with current slot values.
        /// </summary>
        private void updateAllSliders()
        {
            // Each slider reads its slot number back from its numericUpDown text. An empty text
            // skips that slider.
            int slot;
            if (numericUpDown1.Text.Length > 0)
            {
                slot = int.Parse(numericUpDown1.Text);
                textBoxValue1.Text = slotArray[slot].ToString();
                // The scroll bar is inverted so that a higher value sits higher on screen.
                // Example: value 200 sets the scroll bar to 55, and 0 sets it to 255.
                vScrollBar1.Value = 255 - slotArray[slot];
            }
            if (numericUpDown2.Text.Length > 0)
            {
                slot = int.Parse(numericUpDown2.Text);
                textBoxValue2.Text = slotArray[slot].ToString();
                vScrollBar2.Value = 255 - slotArray[slot];
            }
            if (numericUpDown3.Text.Length > 0)
            {
                slot = int.Parse(numericUpDown3.Text);
                textBoxValue3.Text = slotArray[slot].ToString();
                vScrollBar3.Value = 255 - slotArray[slot];
            }
            if (numericUpDown4.Text.Length > 0)
            {
                slot = int.Parse(numericUpDown4.Text);
                textBoxValue4.Text = slotArray[slot].ToString();
                vScrollBar4.Value = 255 - slotArray[slot];
            }
            if (numericUpDown5.Text.Length > 0)
            {
                slot = int.Parse(numericUpDown5.Text);
                textBoxValue5.Text = slotArray[slot].ToString();
                vScrollBar5.Value = 255 - slotArray[slot];
            }
            if (numericUpDown6.Text.Length > 0)
            {
                slot = int.Parse(numericUpDown6.Text);
                textBoxValue6.Text = slotArray[slot].ToString();
                vScrollBar6.Value = 255 - slotArray[slot];
            }
            if (numericUpDown7.Text.Length > 0)
            {
                slot = int.Parse(numericUpDown7.Text);
                textBoxValue7.Text = slotArray[slot].ToString();
                vScrollBar7.Value = 255 - slotArray[slot];
            }
            if (numericUpDown8.Text.Length > 0)
            {
                slot = int.Parse(numericUpDown8.Text);
                textBoxValue8.Text = slotArray[slot].ToString();
                vScrollBar8.Value = 255 - slotArray[slot];
            }
            if (numericUpDown9.Text.Length > 0)
            {
                slot = int.Parse(numericUpDown9.Text);
                textBoxValue9.Text = slotArray[slot].ToString();
                vScrollBar9.Value = 255 - slotArray[slot];
            }
            if (numericUpDown10.Text.Length > 0)
            {
                slot = int.Parse(numericUpDown10.Text);
                textBoxValue10.Text = slotArray[slot].ToString();
                vScrollBar10.Value = 255 - slotArray[slot];
            }
            if (numericUpDown11.Text.Length > 0)
            {
                slot = int.Parse(numericUpDown11.Text);
                textBoxValue11.Text = slotArray[slot].ToString();
                vScrollBar11.Value = 255 - slotArray[slot];
            }
            if (numericUpDown12.Text.Length > 0)
            {
                slot = int.Parse(numericUpDown12.Text);
                textBoxValue12.Text = slotArray[slot].ToString();
                vScrollBar12.Value = 255 - slotArray[slot];
            }
        }
        #endregion

        #region checkBoxAuto functions.
        /// <summary>
        /// Function to start a timer to show the refresh rate of an outgoing port.
        /// </summary>
        private void startTimerToGetRefreshRate()
        {
            // The timer is disabled before changing its mode and interval so that it restarts with
            // the new 4000 ms period and does not carry over an elapsed count.
            timer1.Enabled = false;
            timer1mode = app_timer_mode.TIMER_GET_R_RATE;
            timer1.Interval = 4000;
            timer1.Enabled = true;
        }

        /// <summary>
        /// Handle the checkBox Auto event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxAuto_CheckedChanged(object sender, System.EventArgs e)
        {
            int new_refreshRate;

            if (checkBoxAuto.Checked)
            {
                // set this text box read-only.
                textBoxRefreshRate.ReadOnly = true;

                // blank the contents of the text box.
                textBoxRefreshRate.Text = "";

                // start a timer to show the refresh rate of the serialport.
                startTimerToGetRefreshRate();

                // A rate of 0 is sent to the interface while auto mode is on.
                new_refreshRate = 0;
            }
            else
            {
                // The timer is stopped only if it is in refresh-rate mode, so a timer used for
                // another mode keeps running.
                if (timer1mode == app_timer_mode.TIMER_GET_R_RATE)
                {
                    timer1.Enabled = false;
                }

                // allow this text box to be written.
                textBoxRefreshRate.ReadOnly = false;

                // print refreshRate.
                textBoxRefreshRate.Text = refreshRate.ToString();

                // Leaving auto mode restores the last manual rate, both in the text box and on the
                // interface.
                new_refreshRate = refreshRate;
            }

            // update interface DMX parameters.
            data_bytes[0] = 0;
            data_bytes[1] = 0;
            data_bytes[2] = (byte)dmx_output_break_time;
            data_bytes[3] = (byte)dmx_output_mab_time;
            data_bytes[4] = (byte)new_refreshRate;
            writeFirstSerial(4, 5, data_bytes);
        }

        #endregion

        #region textBoxNrOfSlots functions.

        /// <summary>
        /// Handles the KeyDown event of the textBoxNrOfSlots function.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>return key from keyboard:
        ///     - > Check if number of slots is changed.
        /// </remarks>
        private void textBoxNrOfSlots_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            int new_number_of_output_slot;

            // The value is applied only on Return. Other keys just go through checkFixedNumber.
            if (e.KeyCode == Keys.Return) // Return key of keyboard.
            {
                if (textBoxNrOfSlots.TextLength > 0)
                {
                    new_number_of_output_slot = int.Parse(textBoxNrOfSlots.Text);

                    // The accepted range is 24 to max_data_slots. An equal or out-of-range value
                    // is dropped without a message, and the text box is reset to the current
                    // count.
                    if (new_number_of_output_slot != currentNumberOfDataSlots &&
                        new_number_of_output_slot >= 24 &&
                        new_number_of_output_slot <= max_data_slots)
                    {
                        currentNumberOfDataSlots = new_number_of_output_slot;
                        // updateOverview is called with slot 1 after a count change.
                        updateOverview(1);
                    }

                    textBoxNrOfSlots.Text = currentNumberOfDataSlots.ToString();
                }
            }

            // If the user pressed a number key, let the number appear in the textbox.
            numberEntered = checkFixedNumber(e);
        }


        /// <summary>
        /// Handle the Lost Focus event of the textBoxNrOfSlots.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxNrOfSlots_Leave(object sender, System.EventArgs e)
        {
            // On losing focus, unapplied typing is discarded and the box shows the count actually
            // in use.
            textBoxNrOfSlots.Text = currentNumberOfDataSlots.ToString();
        }

        #endregion

        #region textBoxRefreshRate functions.

        /// <summary>
        /// Handle the KeyDown event of the textBoxRefreshRate.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxRefreshRate_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            int new_refreshRate;

            if (e.KeyCode == Keys.Return) // Return key of keyboard.
            {
                if (textBoxRefreshRate.TextLength > 0)
                {
                    new_refreshRate = int.Parse(textBoxRefreshRate.Text);
                
                    // The accepted range is 1 to 40. Values outside it, or equal to the current
                    // rate, are not sent.
                    if (new_refreshRate != refreshRate && 
                        new_refreshRate > 0 &&
                        new_refreshRate <= 40)
                    {
                        data_bytes[0] = 0;
                        data_bytes[1] = 0;
                        data_bytes[2] = (byte)dmx_output_break_time;
                        data_bytes[3] = (byte)dmx_output_mab_time;
                        data_bytes[4] = (byte)new_refreshRate;
                        // The interface is updated first, and refreshRate is changed only after
                        // the write call returns.
                        writeFirstSerial(4, 5, data_bytes);
                        refreshRate = new_refreshRate;
                    }

                    // The box always ends up showing the rate in effect, so rejected input is
                    // replaced.
                    textBoxRefreshRate.Text = refreshRate.ToString();
                }
            }


            // if the user pressed a number key, let the number appear in the textbox.
            numberEntered = checkFixedNumber(e);
        }

        /// <summary>
        /// Handle the Lost Focus event of the textBoxRefreshRate.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxRefreshRate_Leave(object sender, System.EventArgs e)
        {
            // Unapplied typing is discarded when the box loses focus.
            textBoxRefreshRate.Text = refreshRate.ToString();
        }

        #endregion

        #region Data/Slave control event functions.

        /// <summary>
        /// Handle the buttonPrevious event.
        /// </summary>
        private void buttonPrevious_Click(object sender, System.EventArgs e)
        {
            // The page moves back by 12. Any start of 13 or less goes to 1, so 13 becomes 1 rather
            // than staying at 1 or going below it.
            if (firstSlidebarSlot > 13)
            {
                firstSlidebarSlot = (firstSlidebarSlot - 12);
            }
            else
            {
                firstSlidebarSlot = 1;
            }
            initSlaveControlWindow(firstSlidebarSlot);
        }

        /// <summary>
        /// Handle the buttonNext event.
        /// </summary>
        private void buttonNext_Click(object sender, System.EventArgs e)
        {
            // The page moves forward by 12 while the result stays at or below 501. Otherwise it
            // lands on 501 so that slot 512 is the last one shown. Example: 490 goes to 501, not
            // 502.
            if (firstSlidebarSlot < max_data_slots - 11 - 12)
            {
                firstSlidebarSlot = firstSlidebarSlot + 12;
            }
            else
            {
                firstSlidebarSlot = max_data_slots - 11;
            }
            initSlaveControlWindow(firstSlidebarSlot);
        }

        /// <summary>
        /// Handle the TextBox click events to pass the event the numeric
        /// Up/Down.
        /// </summary>
        private void textBoxValue1_Click(object sender, System.EventArgs e)
        {
            // Clicking the value box acts like clicking its slot selector, so both select the same
            // slot.
            numericUpDown1_Click(sender, e);
        }

        private void textBoxValue2_Click(object sender, System.EventArgs e)
        {
            numericUpDown2_Click(sender, e);
        }

        private void textBoxValue3_Click(object sender, System.EventArgs e)
        {
            numericUpDown3_Click(sender, e);
        }

        private void textBoxValue4_Click(object sender, System.EventArgs e)
        {
            numericUpDown4_Click(sender, e);
        }

        private void textBoxValue5_Click(object sender, System.EventArgs e)
        {
            numericUpDown5_Click(sender, e);
        }

        private void textBoxValue6_Click(object sender, System.EventArgs e)
        {
            numericUpDown6_Click(sender, e);
        }

        private void textBoxValue7_Click(object sender, System.EventArgs e)
        {
            numericUpDown7_Click(sender, e);
        }

        private void textBoxValue8_Click(object sender, System.EventArgs e)
        {
            numericUpDown8_Click(sender, e);
        }

        private void textBoxValue9_Click(object sender, System.EventArgs e)
        {
            numericUpDown9_Click(sender, e);
        }

        private void textBoxValue10_Click(object sender, System.EventArgs e)
        {
            numericUpDown10_Click(sender, e);
        }

        private void textBoxValue11_Click(object sender, System.EventArgs e)
        {
            numericUpDown11_Click(sender, e);
        }

        private void textBoxValue12_Click(object sender, System.EventArgs e)
        {
            numericUpDown12_Click(sender, e);
        }

        /// <summary>
        /// Handle the textBoxValue event.
        /// </summary>
        private void textBoxValue1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            int slot;
            int value;

            if (e.KeyCode == Keys.Return) // Return key of keyboard.
            {
                if (textBoxValue1.TextLength > 0)
                {
                    // The slot number comes from the paired numericUpDown, which
                    // initSlaveControlWindow fills.
                    slot = int.Parse(numericUpDown1.Text);
                    value = int.Parse(textBoxValue1.Text);
                    // The value is applied only when it is in 0 to 255, differs from the stored
                    // byte, and monitoring is off. In every other case the text just reverts to
                    // the stored value.
                    if (value >= 0 &&
                        value <= 255 &&
                        (byte)value != slotArray[slot] &&
                        !MenuItemSetupMonitoring.Checked) // Not allowed to update DMX channel valiues
                                                            // when the application is in monitoring mode.
                    {
                        slotArray[slot] = (byte)value;
                        vScrollBar1.Value = 255 - slotArray[slot];
                        // updateOverview receives the slot number that was changed.
                        updateOverview(slot);

                        // empty text box.
                        textBoxValue1.Text = "";
                    }

                    textBoxValue1.Text = slotArray[slot].ToString();
                }
            }

            // If the user pressed a number key, let the number appear in the textbox.
            numberEntered = checkFixedNumber(e);
        }

        /// <summary>
        /// Handle the textBoxValue event.
        /// </summary>
        private void textBoxValue2_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            int slot;
            int value;

            if (e.KeyCode == Keys.Return) // Return key of keyboard.
            {
                if (textBoxValue2.TextLength > 0)
                {
                    // Same flow as textBoxValue1_KeyDown, for the second slider.
                    slot = int.Parse(numericUpDown2.Text);
                    value = int.Parse(textBoxValue2.Text);
                    if (value >= 0 &&
                        value <= 255 &&
                        (byte)value != slotArray[slot] &&
                        !MenuItemSetupMonitoring.Checked) // Not allowed to update DMX channel valiues
                                                            // when the application is in monitoring mode.
                    {
                        slotArray[slot] = (byte)value;
                        vScrollBar2.Value = 255 - slotArray[slot];
                        updateOverview(slot);

                        // empty text box.
                        textBoxValue2.Text = "";
                    }

                    textBoxValue2.Text = slotArray[slot].ToString();
                }
            }

            // If the user pressed a number key, let the number appear in the textbox.
            numberEntered = checkFixedNumber(e);
        }

        /// <summary>
        /// Handle the textBoxValue event.
        /// </summary>
        private void textBoxValue3_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            int slot;
            int value;

            if (e.KeyCode == Keys.Return) // Return key of keyboard.
            {
                if (textBoxValue3.TextLength > 0)
                {
                    // Same flow as textBoxValue1_KeyDown, for the third slider.
                    slot = int.Parse(numericUpDown3.Text);
                    value = int.Parse(textBoxValue3.Text);
                    if (value >= 0 &&
                        value <= 255 &&
                        (byte)value != slotArray[slot] &&
                        !MenuItemSetupMonitoring.Checked) // Not allowed to update DMX channel valiues
                                                            // when the application is in monitoring mode.
                    {
                        slotArray[slot] = (byte)value;
                        vScrollBar3.Value = 255 - slotArray[slot];
                        updateOverview(slot);

                        // empty text box.
                        textBoxValue3.Text = "";
                    }

                    textBoxValue3.Text = slotArray[slot].ToString();
                }
            }

            // If the user pressed a number key, let the number appear in the textbox.
            numberEntered = checkFixedNumber(e);
        }
        #endregion
    }
}
