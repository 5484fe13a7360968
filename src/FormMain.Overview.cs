/*
 * Runs the overview tab's two grids: a device list keyed by hex id, and a 32-by-16 grid of DMX
 * addresses 1 to 512 coloured by how many devices sit on each address. Mouse-enter handlers show a
 * tooltip and paint a device and its slots yellow. Mouse-leave handlers restore the colours by
 * recomputing them from FindDevicesInSlot and IsDeviceIntersected rather than from saved state.
 * Dragging a device id onto a slot cell passes that cell's number to DragChangeAddr and then
 * recolours the slot grid. Double-clicks send RDM identify commands, tab-enter handlers open the
 * COM port when it is closed, and the RDM grid's buttons write levels into slotArray and send them
 * over the serial port.
 */
namespace DMX512control
{
    using System;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.IO.Ports;
    using System.Threading;
    using System.Windows.Forms;
    using System.Linq;
    using System.Security.Cryptography;

    public partial class FormMain : Form
    {
        /// <summary>
        /// Resets every slot cell to white, the colour RefreshSlotColor uses for an empty address.
        /// The device grid is left untouched.
        /// </summary>
        private void ClearColorSlotsGrid()
        {
            for (var row = 0; row < dgvSlots.Rows.Count; row++)
            {
                for (var col = 0; col < dgvSlots.Columns.Count; col++)
                {
                    dgvSlots.Rows[row].Cells[col].Style.BackColor = Color.White;
                }
            }
        }

        // aggiorna i colori di una griglia device
        private void RefreshDeviceColor(string IdDevice)
        {
            var device = GetDevice(IdDevice);
            if (device != null)
            {
                // Red marks a device whose slots clash with another device, yellow-green one
                // without a clash. An id that GetDevice does not find changes nothing.
                if (IsDeviceIntersected(device))
                {
                    setDeviceGridCellColor(device.Id, Color.Red);
                }
                else
                {
                    setDeviceGridCellColor(device.Id, Color.YellowGreen);
                }
            }
        }

        // aggiorna i colori di una griglia slot
        private void RefreshSlotColor(int IdSlot)
        {
            var devicesList = FindDevicesInSlot(IdSlot);
            // The colour encodes occupancy: no device gives white, exactly one gives yellow-green,
            // and two or more give red, the same red the device grid uses for a clash.
            if (devicesList.Count == 0)
            {
                setSlotGridCellColor(IdSlot, Color.White);
            }
            else if (devicesList.Count == 1)
            {
                setSlotGridCellColor(IdSlot, Color.YellowGreen);
            }
            else
            {
                setSlotGridCellColor(IdSlot, Color.Red);
            }
        }

        private void setDeviceGridCellColor(string idDevice, Color colore)
        {
            // Colours only the first row whose Device cell matches the id. Both sides are
            // upper-cased, so hex ids match whatever their case. Rows with a null value, such as
            // the new-row placeholder, are skipped.
            for (var row = 0; row < dgvDevices.Rows.Count; row++)
            {
                if (dgvDevices.Rows[row].Cells["Device"].Value != null)
                {
                    if (dgvDevices.Rows[row].Cells["Device"].Value.ToString().ToUpper() == idDevice.ToUpper())
                    {
                        dgvDevices.Rows[row].Cells["Device"].Style.BackColor = colore;
                        break;
                    }
                }
            }
        }

        private void setSlotGridCellColor(int idSlot, Color colore)
        {
            // Compares each cell's text with the slot number and stops at the first match.
            // FillDefaultSlotsGrid writes each of 1 to 512 exactly once, so at most one cell
            // matches, and a number outside that range colours nothing. For example, slot 35 is in
            // row 2, column 2 (both counted from 0), because 16*2+3 = 35.
            for (var row = 0; row < dgvSlots.Rows.Count; row++)
            {
                for (var col = 0; col < dgvSlots.Columns.Count; col++)
                {
                    if (dgvSlots.Rows[row].Cells[col].Value.ToString().ToUpper() == idSlot.ToString().ToUpper())
                    {
                        dgvSlots.Rows[row].Cells[col].Style.BackColor = colore;
                        return;
                    }
                }
            }
        }

        // evidenzia  griglia device
        private void HighlightDevice(string IdDevice)
        {
            var device = GetDevice(IdDevice);
            if (device != null)
            {
                // Yellow lasts only until UnHighlightDevice, which recomputes the colour rather
                // than restoring the one it replaced.
                setDeviceGridCellColor(device.Id, Color.Yellow);
            }
        }

        // evidenzia griglia slot
        private void HighlightDeviceSlots(string IdDevice)
        {
            var device = GetDevice(IdDevice);
            if (device != null)
            {
                foreach (var slot in device.Slots)
                {
                    // Each occupied slot turns yellow over its occupancy colour until
                    // UnHighlightDeviceSlots recomputes it.
                    setSlotGridCellColor(slot.Id, Color.Yellow);
                }
            }
        }

        // disevidenzia griglia device
        private void UnHighlightDevice(string IdDevice)
        {
            var device = GetDevice(IdDevice);
            if (device != null)
            {
                // Recomputes red or yellow-green through RefreshDeviceColor, so the colour
                // reflects the addresses as they are now.
                RefreshDeviceColor(device.Id);
            }
        }

        // disevidenzia griglia slot
        private void UnHighlightDeviceSlots(string IdDevice)
        {
            var device = GetDevice(IdDevice);
            if (device != null)
            {
                foreach (var slot in device.Slots)
                {
                    // Each slot is recomputed on its own, so a slot still shared with another
                    // device goes back to red.
                    RefreshSlotColor(slot.Id);
                }
            }
        }

        // evento mouse over cell griglia device
        private void dgvDevices_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Selection is cleared before anything else so the selection colour cannot hide the
            // highlight colours. It is cleared even on the header row, which then returns.
            dgvDevices.ClearSelection();
            dgvSlots.ClearSelection();
            if (e.RowIndex < 0) return;

            var IdDevice = dgvDevices.Rows[e.RowIndex].Cells["Device"].Value.ToString();
            var device = GetDevice(IdDevice);
            if (device != null)
            {
                var tip = "";
                var cell = dgvDevices.Rows[e.RowIndex].Cells["Device"];
                // The tooltip has the device label on its first line and every slot's LabelEntity,
                // space-separated, on the second. The same text goes on the cell and on
                // _frmToolTip.
                tip = device.Label;
                tip = tip + System.Environment.NewLine + "Slots: ";
                foreach (var slot in device.Slots)
                {
                    tip = tip + slot.LabelEntity + " ";
                }

                cell.ToolTipText = tip;
                _frmToolTip.MostraTooltip(tip);
                HighlightDevice(device.Id);
                HighlightDeviceSlots(device.Id);
            }
        }

        // evento mouse uscito da cell device
        private void dgvDevices_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Leaving undoes entering: the tooltip is hidden and both the device and slot colours
            // are recomputed. On the header row the handler returns before hiding the tooltip.
            if (e.RowIndex < 0) return;
            var IdDevice = dgvDevices.Rows[e.RowIndex].Cells["Device"].Value.ToString();
            _frmToolTip.NascondiToolTip();
            UnHighlightDevice(IdDevice);
            UnHighlightDeviceSlots(IdDevice);
        }

        private void dgvSlots_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            dgvDevices.ClearSelection();
            dgvSlots.ClearSelection();
            // Header cells have index -1 and return before any parsing.
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;

            var cellData = dgvSlots.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
            // The cell text is the address. Every cell that FillDefaultSlotsGrid fills holds 1 to
            // 512, so the test below passes for all of them.
            var slotNumber = Convert.ToInt32(cellData);
            if (slotNumber > 0)
            {
                var tip = "";
                var cell = dgvSlots.Rows[e.RowIndex].Cells[e.ColumnIndex];
                var dList = FindDevicesInSlot(slotNumber);
                if (dList == null || dList.Count == 0)
                {
                    tip = "No device";
                }
                else
                {
                    tip = "Selected devices: " + dList.Count;
                    // Every device on the address is highlighted together with all of its slots.
                    // Hovering a red slot shared by two devices therefore turns both device rows,
                    // and everything both devices occupy, yellow.
                    foreach (var device in dList)
                    {
                        tip = tip + System.Environment.NewLine + device.LabelEntity;
                        HighlightDevice(device.Id);
                        HighlightDeviceSlots(device.Id);
                    }
                }

                cell.ToolTipText = tip;
                _frmToolTip.MostraTooltip(tip);
            }
        }

        // evento mouse uscito da cell slot
        private void dgvSlots_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Unlike the entry handler, a header cell still hides the tooltip here.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                _frmToolTip.NascondiToolTip();
                return;
            }
            var cellData = dgvSlots.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
            var slotNumber = Convert.ToInt32(cellData);
            if (slotNumber > 0)
            {
                var devList = FindDevicesInSlot(slotNumber);
                if (devList == null || devList.Count == 0)
                {
                }
                else
                {
                    // Recomputes the colours of every device on the address and of all their
                    // slots, which undoes everything dgvSlots_CellMouseEnter painted.
                    foreach (var device in devList)
                    {
                        UnHighlightDevice(device.Id);
                        UnHighlightDeviceSlots(device.Id);
                    }
                }
            }
            // The tooltip is hidden for every cell, including addresses with no device.
            _frmToolTip.NascondiToolTip();
        }

        private void FillDefaultSlotsGrid()
        {
            // Adds 16 columns named col_1 to col_16 with headers 1 to 16. The rows that follow
            // give the grid one cell for each address from 1 to 512.
            for (var i = 1; i <= 16; i++)
            {
                DataGridViewColumn col = new DataGridViewTextBoxColumn();
                col.Name = "col_" + i;
                col.HeaderText = i.ToString();
                col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgvSlots.Columns.Add(col);
            }
            dgvSlots.Rows.Clear();
            for (var j = 0; j < 32; j++)
            {
                // Row j holds 16*j+1 to 16*j+16. For example, j = 2 gives d1 = 32, so the row
                // reads 33 to 48, and the last row (j = 31) ends at 512.
                var d1 = 16 * j;
                string[] row = { "" + (1 + d1), "" + (2 + d1), "" + (3 + d1), "" + (4 + d1), "" + (5 + d1), "" + (6 + d1), "" + (7 + d1), "" + (8 + d1), "" + (9 + d1), "" + (10 + d1), "" + (11 + d1), "" + (12 + d1), "" + (13 + d1), "" + (14 + d1), "" + (15 + d1), "" + (16 + d1) };
                dgvSlots.Rows.Add(row);
            }
        }

        private void FillDevicesGrid()
        {

            // Rebuilds the single column named "Device". Every handler here looks cells up by that
            // name, so renaming it breaks them. DataPropertyName only matters when the grid is
            // data-bound, and LoadDevicesGrid adds rows by hand.
            dgvDevices.Columns.Clear();
            DataGridViewColumn colDevice = new DataGridViewTextBoxColumn();
            colDevice.DataPropertyName = "Id";
            colDevice.Name = "Device";
            colDevice.HeaderText = "Device";
            colDevice.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colDevice.Width = 200;
            colDevice.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvDevices.Columns.Add(colDevice);
        }

        private void LoadDevicesGrid()
        {
            // Adds one row per entry in _lstDevices, in list order, holding only the Id.
            dgvDevices.Rows.Clear();
            foreach (var device in _lstDevices)
            {
                dgvDevices.Rows.Add(device.Id);
            }
        }

        private void dgvDevices_DoubleClick(object sender, EventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            if (dgv.CurrentCell != null)
            {
                var IdDevice = dgvDevices.Rows[dgv.CurrentCell.RowIndex].Cells["Device"].Value.ToString();
                // The Id text is read as hexadecimal into the 64-bit RDM device number. For
                // example, "1A" gives 26.
                var device_number = UInt64.Parse(IdDevice, System.Globalization.NumberStyles.HexNumber); //Id
                rdm_send_identify_cmd(device_number, 1);
            }
        }

        private void dgvSlots_DoubleClick(object sender, EventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            if (dgv.CurrentCell != null)
            {
                var cellData = dgvSlots.Rows[dgv.CurrentCell.RowIndex].Cells[dgv.CurrentCell.ColumnIndex].Value.ToString();
                if (!string.IsNullOrEmpty(cellData))
                {
                    var idSlot = Convert.ToInt32(cellData);
                    var devList = FindDevicesInSlot(idSlot);
                    if (devList == null || devList.Count == 0)
                    {
                        MessageBox.Show("Please select an active address", "Attention", MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                        return; // nothing to do on a slots group
                    }
                    // Sends identify to every device on the address in turn. The 500 ms pause runs
                    // on the UI thread, so the window freezes for half a second per device.
                    foreach (var targetDevice in devList)
                    {
                        var device_number = UInt64.Parse(targetDevice.Id, System.Globalization.NumberStyles.HexNumber); //Id
                        rdm_send_identify_cmd(device_number, 1);
                        Thread.Sleep(500);
                    }
                }
            }
        }

        private void dgvDevices_MouseDown(object sender, MouseEventArgs e)
        {
            // A drag starts only on a single left click. A double-click's MouseDown has Clicks ==
            // 2, which leaves it to the DoubleClick handler.
            if (e.Button == MouseButtons.Left && e.Clicks == 1)
            {
                var hit = dgvDevices.HitTest(e.X, e.Y);
                if (hit.RowIndex < 0) return;
                if (hit.RowIndex >= 0 && hit.ColumnIndex >= 0)
                {
                    var dragData =
                        dgvDevices.Rows[hit.RowIndex].Cells[hit.ColumnIndex].Value.ToString(); //Id
                    if (!string.IsNullOrEmpty(dragData))
                    {
                        // The payload is the device id as plain text, which dgvSlots_DragOver and
                        // dgvSlots_DragDrop read back through DataFormats.Text. DoDragDrop returns
                        // only when the drag ends.
                        dgvDevices.DoDragDrop(dragData, DragDropEffects.Move);
                    }
                }
            }
        }

        // Aggiunto MouseDown(es. dei dispositivi)
        private void dgvSlots_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && e.Clicks == 1)
            {
                var hit = dgvSlots.HitTest(e.X, e.Y);
                if (hit.RowIndex < 0) return;
                if (hit.RowIndex >= 0 && hit.ColumnIndex >= 0)
                {
                    var dragData =
                        dgvSlots.Rows[hit.RowIndex].Cells[hit.ColumnIndex]
                            .Value.ToString();
                    if (!string.IsNullOrEmpty(dragData))
                    {
                        // A slot cell is turned into the id of the device on it, so dragging from
                        // here works like dragging that device from the device grid.
                        var idSlot = Convert.ToInt32(dragData);
                        var devList = FindDevicesInSlot(idSlot);
                        if (devList == null || devList.Count == 0)
                        {
                            MessageBox.Show("Please select an active address", "Attention", MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                            return; // nothing to do on a slots group
                        }
                        // An address shared by several devices does not say which device to move,
                        // so no drag starts. With exactly one device, its id is the payload.
                        if (devList.Count() > 1) return;
                        dgvSlots.DoDragDrop(devList[0].Id, DragDropEffects.Move);
                    }
                }
            }
        }

        private void dgvDevices_DragOver(object sender, DragEventArgs e)
        {
            // The device grid never accepts a drop, so dragging back over it shows the no-drop
            // cursor.
            e.Effect = DragDropEffects.None;            
        }

        private void dgvSlots_DragOver(object sender, DragEventArgs e)
        {
            // Any non-empty text payload enables Move, so the id is only checked against the
            // device list at drop time. Data that is not text (files, say) enables nothing.
            var deviceId = e.Data.GetData(DataFormats.Text) as string;
            if (!string.IsNullOrEmpty(deviceId))
            {
                e.Effect = DragDropEffects.Move; // если наводим на Борда Слотов в процессе DragDrop
            }
        }

        private void dgvSlots_DragDrop(object sender, DragEventArgs e)
        {
            var deviceId = e.Data.GetData(DataFormats.Text) as string;
            if (!string.IsNullOrEmpty(deviceId))
            {
                var clientPoint = dgvSlots.PointToClient(new Point(e.X, e.Y));
                var info = dgvSlots.HitTest(clientPoint.X, clientPoint.Y);
                // Maps screen coordinates to the slot cell under the pointer. That cell's number
                // becomes the device's new address. A drop on a header or on the empty area
                // beside the cells has no slot and moves nothing.
                var cell = info.RowIndex < 0 || info.ColumnIndex < 0 ? null : dgvSlots[info.ColumnIndex, info.RowIndex];

                // e.Effect is Move only when dgvSlots_DragOver enabled it for a text payload.
                if (e.Effect == DragDropEffects.Move && cell != null)
                {
                    clsDevice devMoved = GetDevice(deviceId);
                    if (devMoved != null)
                    {
                        // The cell text is the target address, and the device's stored Id is
                        // passed rather than the dragged text. For example, a drop on row 0,
                        // column 4 passes "5".
                        string cellData = cell.Value.ToString();
                        if (!string.IsNullOrEmpty(cellData))
                        {
                            DragChangeAddr(cellData, devMoved.Id);
                        }
                    }
                }
            }
            // Recolours the whole slot grid after every drop, including drops that changed
            // nothing, so overlap colours always match the current addresses. The grid is
            // repainted at once, as the old overview's drop handler does: a drop target is not
            // repainted by itself after the drag.
            RefreshColorDevicesInSlotsGrid();
            dgvSlots.Refresh();
        }

        private void tabRDM_Enter(object sender, EventArgs e)
        {
            // Opens the port if it is closed. The result is not used here.
            if (!CheckComConnection())
            {
            }
        }

        private void tabDMX512control_Enter(object sender, EventArgs e)
        {
            if (!CheckComConnection())
            {
            }
        }

        private void tabOverviewNew_Enter(object sender, EventArgs e)
        {
            if (!CheckComConnection())
            {
            }
            else
            {
                // Reloads and recolours only when the port was already open. On the entry that
                // opens the port, CheckComConnection returns false and the grids stay as they were
                // until the tab is entered again.
                LoadDevicesGrid();
                RefreshColorDevicesInSlotsGrid();
            }
        }

        // controlla se la porta COM è aperta ed in caso la apre
        private bool CheckComConnection()
        {
            var checkPortOpen = false;

            // Returns true only when the port was already open. When it is closed, the handler
            // runs the Open COM Port menu action and returns false whatever that action did.
            if (!firstSerialPort.IsOpen)
            {
                MenuItemSetupOpenComPort_Click(null, null);
            }
            else
            {
                checkPortOpen = true;
            }

            return checkPortOpen;
        }

        // installa il driver a 32 o 64 bit
        private void installDriverToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var is_64_bit = Environment.Is64BitOperatingSystem; // check the OS platform since the driver should be changed with respect to this
            // The path is built from the current working directory, which need not be the
            // program's own folder.
            var driverNameAndPath = Directory.GetCurrentDirectory() + "\\Driver\\";

            // Picks InstallDriver64.bat or InstallDriver32.bat according to the operating system's
            // bitness, not the process's.
            if (is_64_bit)
                driverNameAndPath = driverNameAndPath + "InstallDriver64.bat";
            else
                driverNameAndPath = driverNameAndPath + "InstallDriver32.bat";


        Process p = new Process();
            ProcessStartInfo ps = new ProcessStartInfo();
            ps.FileName = driverNameAndPath;
            p.StartInfo = ps;
            // Without the script in the current folder there is nothing to start.
            try
            {
                p.Start();
            }
            catch (System.ComponentModel.Win32Exception)
            {
                showErrorDialog("The driver install script couldn't be started: " + driverNameAndPath);
            }
            // Disposing releases only the Process object. A script that started keeps running.
            p.Dispose();
        }

        private void StatusBarFileName_Click(object sender, EventArgs e)
        {

        }

        private void textBoxNrOfSlots_TextChanged(object sender, EventArgs e)
        {

        }

        private void groupBoxNrOfSlots_Enter(object sender, EventArgs e)
        {

        }

        private void groupBoxSlotName_Enter(object sender, EventArgs e)
        {

        }

        // toggle dei LED La porta COM deve essere aperta per funzionare !!!!!!!
        private void dataGridViewRDM_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Both branches below overwrite this initial level before it is used.
            int slot_data = 0x28;
            var slot_offset = 4;

            var dgv = (DataGridView)sender;

            // verifica se clicco su una cella pulsante
            if ((dgv.Columns[e.ColumnIndex] is DataGridViewButtonColumn) && e.RowIndex >= 0)
            {
                // verifica che il device selezionato sia tra quelli trovati
                if (this.selected_device < this.rdm_device_cnt)
                {
                    // The button text names the next action: "ON" writes 0x28 and flips the text
                    // to "OFF", while anything else writes 0x00 and flips it to "ON". The row
                    // changed is selected_device; the clicked row e.RowIndex only decides whether
                    // the handler acts.
                    if (dataGridViewRDM.Rows[selected_device].Cells[e.ColumnIndex].Value == (object)"ON")
                    {
                        slot_data = 0x28;
                        dataGridViewRDM.Rows[selected_device].Cells[e.ColumnIndex].Value = "OFF";
                    }
                    else
                    {
                        slot_data = 0x00;
                        dataGridViewRDM.Rows[selected_device].Cells[e.ColumnIndex].Value = "ON";
                    }

                    try
                    {
                        // 1 start code - StartCode: In the simplest case, it is set to zero to indicate that the following data comprises slot levels for the primary ("intensity") command class.
                        slot_offset = 3 + Convert.ToInt32(dataGridViewRDM.Rows[selected_device].Cells[1].Value);
                        // Fills four consecutive slotArray entries with the same level, from the
                        // address in column 1 plus 3 down to the address itself. The array is sent
                        // after each write, so four frames go out. For example, address 10 writes
                        // entries 13, 12, 11 and 10.
                        this.slotArray[slot_offset] = (byte)slot_data;
                        // The length passed is one more than currentNumberOfDataSlots, and
                        // writeFirstSerial receives the whole array each time.
                        writeFirstSerial(6, 1 + this.currentNumberOfDataSlots, this.slotArray);

                        // 2 dmx512 address
                        slot_offset = 2 + Convert.ToInt32(dataGridViewRDM.Rows[selected_device].Cells[1].Value);
                        this.slotArray[slot_offset] = (byte)slot_data;
                        writeFirstSerial(6, 1 + this.currentNumberOfDataSlots, this.slotArray);

                        // 3 l'address del device
                        slot_offset = 1 + Convert.ToInt32(dataGridViewRDM.Rows[selected_device].Cells[1].Value);
                        this.slotArray[slot_offset] = (byte)slot_data;
                        writeFirstSerial(6, 1 + this.currentNumberOfDataSlots, this.slotArray);

                        // 4 start code
                        slot_offset = Convert.ToInt32(dataGridViewRDM.Rows[selected_device].Cells[1].Value);
                        this.slotArray[slot_offset] = (byte)slot_data;
                        writeFirstSerial(6, 1 + this.currentNumberOfDataSlots, this.slotArray);
                    }
                    catch (Exception ex) when (ex is ArgumentOutOfRangeException || ex is IndexOutOfRangeException)
                    {
                        // An address whose four slots do not all fit in the frame (510 and up)
                        // sends nothing, so the button keeps naming the same action.
                        dataGridViewRDM.Rows[selected_device].Cells[e.ColumnIndex].Value = slot_data == 0x28 ? "ON" : "OFF";
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // Releases the designer's component container before the base form releases its
                // own resources.
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
