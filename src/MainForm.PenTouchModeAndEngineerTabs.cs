/*
 * Draws the mask outline and calibration points onto picture boxes, switches the device between
 * pen and touch settings, and handles engineering-tab commands such as offsets, smoothing, region
 * gain tables and serial numbers. A mode switch starts a one-shot 100 ms UI timer, and its tick
 * applies the settings, saves them and then runs jobSave on a new thread. Each device command
 * builds a Worker, runs one of its Do… methods on its own thread and spins until that thread has
 * started. It then polls RequestWait until the status reads 0xFF or a poll limit is reached, reads
 * the reply values back, shows them in a text box and aborts the thread. Most commands that use
 * OpenHIDHandle first select the first VID_List entry and call ListForHidDevice, while LensOffset
 * and the region gain reads use USBDevicePID without that step.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace HIDSP15
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Mask points are stored at 32 times pixel scale. For example, X = 6400 draws at 200 px.
        /// yScale and scale are both 1, so they leave the result unchanged. Type 15 draws an 8-point
        /// closed outline, type 12 a 4-point one, and any other type draws nothing.
        /// </summary>
        private void pictureBoxMask_Paint(object sender, PaintEventArgs e)
        {
            // The pen, font and brushes are created for each paint and disposed at the end, so
            // nothing outlives a single Paint event.
            Pen pen = new Pen(Brushes.Green, 2f);
            Font font = new Font("Arial", 10f);
            SolidBrush whiteBrush = new SolidBrush(Color.White);
            SolidBrush redBrush = new SolidBrush(Color.Red);
            // Each label is pushed 10 px away from its vertex so the text does not sit on the
            // green line.
            int labelOffset = 10;
            double yScale = 1.0;
            float scale = 1f;
            if (SPType == 15)
            {
                // This segment joins point 1 to point 2, and the next lines walk the buffer in
                // order, so MaskBuffer needs at least 8 entries on this branch.
                e.Graphics.DrawLine(pen, new Point((int) ((this.MaskBuffer[0].X / 32d) * scale), (int) (((this.MaskBuffer[0].Y / 32d) * yScale) * scale)), new Point((int) ((this.MaskBuffer[1].X / 32d) * scale), (int) (((this.MaskBuffer[1].Y / 32d) * yScale) * scale)));
                e.Graphics.DrawLine(pen, new Point((int) ((this.MaskBuffer[1].X / 32d) * scale), (int) (((this.MaskBuffer[1].Y / 32d) * yScale) * scale)), new Point((int) ((this.MaskBuffer[2].X / 32d) * scale), (int) (((this.MaskBuffer[2].Y / 32d) * yScale) * scale)));
                e.Graphics.DrawLine(pen, new Point((int) ((this.MaskBuffer[2].X / 32d) * scale), (int) (((this.MaskBuffer[2].Y / 32d) * yScale) * scale)), new Point((int) ((this.MaskBuffer[3].X / 32d) * scale), (int) (((this.MaskBuffer[3].Y / 32d) * yScale) * scale)));
                e.Graphics.DrawLine(pen, new Point((int) ((this.MaskBuffer[3].X / 32d) * scale), (int) (((this.MaskBuffer[3].Y / 32d) * yScale) * scale)), new Point((int) ((this.MaskBuffer[4].X / 32d) * scale), (int) (((this.MaskBuffer[4].Y / 32d) * yScale) * scale)));
                e.Graphics.DrawLine(pen, new Point((int) ((this.MaskBuffer[4].X / 32d) * scale), (int) (((this.MaskBuffer[4].Y / 32d) * yScale) * scale)), new Point((int) ((this.MaskBuffer[5].X / 32d) * scale), (int) (((this.MaskBuffer[5].Y / 32d) * yScale) * scale)));
                e.Graphics.DrawLine(pen, new Point((int) ((this.MaskBuffer[5].X / 32d) * scale), (int) (((this.MaskBuffer[5].Y / 32d) * yScale) * scale)), new Point((int) ((this.MaskBuffer[6].X / 32d) * scale), (int) (((this.MaskBuffer[6].Y / 32d) * yScale) * scale)));
                e.Graphics.DrawLine(pen, new Point((int) ((this.MaskBuffer[6].X / 32d) * scale), (int) (((this.MaskBuffer[6].Y / 32d) * yScale) * scale)), new Point((int) ((this.MaskBuffer[7].X / 32d) * scale), (int) (((this.MaskBuffer[7].Y / 32d) * yScale) * scale)));
                // This last segment joins point 8 back to point 1, which closes the outline.
                e.Graphics.DrawLine(pen, new Point((int) ((this.MaskBuffer[7].X / 32d) * scale), (int) (((this.MaskBuffer[7].Y / 32d) * yScale) * scale)), new Point((int) ((this.MaskBuffer[0].X / 32d) * scale), (int) (((this.MaskBuffer[0].Y / 32d) * yScale) * scale)));
                // Every label sits 10 px below its vertex. P1, P4, P5 and P8 shift 10 px right and
                // P2, P3, P6 and P7 shift 10 px left.
                e.Graphics.DrawString("P1", font, redBrush, new PointF(((this.MaskBuffer[0].X / 32) * scale) + labelOffset, ((int) (((this.MaskBuffer[0].Y / 32d) * yScale) * scale) + labelOffset)));
                e.Graphics.DrawString("P2", font, redBrush, new PointF(((this.MaskBuffer[1].X / 32) * scale) - labelOffset, ((int) (((this.MaskBuffer[1].Y / 32d) * yScale) * scale) + labelOffset)));
                e.Graphics.DrawString("P3", font, redBrush, new PointF(((this.MaskBuffer[2].X / 32) * scale) - labelOffset, ((int) (((this.MaskBuffer[2].Y / 32d) * yScale) * scale) + labelOffset)));
                e.Graphics.DrawString("P4", font, redBrush, new PointF(((this.MaskBuffer[3].X / 32) * scale) + labelOffset, ((int) (((this.MaskBuffer[3].Y / 32d) * yScale) * scale) + labelOffset)));
                e.Graphics.DrawString("P5", font, redBrush, new PointF(((this.MaskBuffer[4].X / 32) * scale) + labelOffset, ((int) (((this.MaskBuffer[4].Y / 32d) * yScale) * scale) + labelOffset)));
                e.Graphics.DrawString("P6", font, redBrush, new PointF(((this.MaskBuffer[5].X / 32) * scale) - labelOffset, ((int) (((this.MaskBuffer[5].Y / 32d) * yScale) * scale) + labelOffset)));
                e.Graphics.DrawString("P7", font, redBrush, new PointF(((this.MaskBuffer[6].X / 32) * scale) - labelOffset, ((int) (((this.MaskBuffer[6].Y / 32d) * yScale) * scale) + labelOffset)));
                e.Graphics.DrawString("P8", font, redBrush, new PointF(((this.MaskBuffer[7].X / 32) * scale) + labelOffset, ((int) (((this.MaskBuffer[7].Y / 32d) * yScale) * scale) + labelOffset)));
            }
            else if (SPType == 12)
            {
                // Type 12 uses only the first four buffer entries, and the fourth segment returns
                // to point 1.
                e.Graphics.DrawLine(pen, new Point((int) ((this.MaskBuffer[0].X / 32d) * scale), (int) (((this.MaskBuffer[0].Y / 32d) * yScale) * scale)), new Point((int) ((this.MaskBuffer[1].X / 32d) * scale), (int) (((this.MaskBuffer[1].Y / 32d) * yScale) * scale)));
                e.Graphics.DrawLine(pen, new Point((int) ((this.MaskBuffer[1].X / 32d) * scale), (int) (((this.MaskBuffer[1].Y / 32d) * yScale) * scale)), new Point((int) ((this.MaskBuffer[2].X / 32d) * scale), (int) (((this.MaskBuffer[2].Y / 32d) * yScale) * scale)));
                e.Graphics.DrawLine(pen, new Point((int) ((this.MaskBuffer[2].X / 32d) * scale), (int) (((this.MaskBuffer[2].Y / 32d) * yScale) * scale)), new Point((int) ((this.MaskBuffer[3].X / 32d) * scale), (int) (((this.MaskBuffer[3].Y / 32d) * yScale) * scale)));
                e.Graphics.DrawLine(pen, new Point((int) ((this.MaskBuffer[3].X / 32d) * scale), (int) (((this.MaskBuffer[3].Y / 32d) * yScale) * scale)), new Point((int) ((this.MaskBuffer[0].X / 32d) * scale), (int) (((this.MaskBuffer[0].Y / 32d) * yScale) * scale)));
                // The labels follow the same pattern as type 15: P1 and P4 shift right, P2 and P3
                // shift left, and all four sit 10 px lower.
                e.Graphics.DrawString("P1", font, redBrush, new PointF(((this.MaskBuffer[0].X / 32) * scale) + labelOffset, ((int) (((this.MaskBuffer[0].Y / 32d) * yScale) * scale) + labelOffset)));
                e.Graphics.DrawString("P2", font, redBrush, new PointF(((this.MaskBuffer[1].X / 32) * scale) - labelOffset, ((int) (((this.MaskBuffer[1].Y / 32d) * yScale) * scale) + labelOffset)));
                e.Graphics.DrawString("P3", font, redBrush, new PointF(((this.MaskBuffer[2].X / 32) * scale) - labelOffset, ((int) (((this.MaskBuffer[2].Y / 32d) * yScale) * scale) + labelOffset)));
                e.Graphics.DrawString("P4", font, redBrush, new PointF(((this.MaskBuffer[3].X / 32) * scale) + labelOffset, ((int) (((this.MaskBuffer[3].Y / 32d) * yScale) * scale) + labelOffset)));
            }
            // Disposal comes after both branches, so the objects are freed on every path,
            // including a type that draws nothing.
            pen.Dispose();
            font.Dispose();
            whiteBrush.Dispose();
            redBrush.Dispose();
        }

        /// <summary>
        /// Calibration points are at 64 times pixel scale and moved up by 160 px for type 12, 200
        /// px otherwise. For example, srcY = 25600 gives 400 − 200 = 200. srcX and srcY need at
        /// least 9 entries.
        /// </summary>
        private void pictureBoxCalibration_Paint(object sender, PaintEventArgs e)
        {
            Pen pen = new Pen(Brushes.Green, 2f);
            Font font = new Font("Arial", 10f);
            SolidBrush whiteBrush = new SolidBrush(Color.White);
            SolidBrush redBrush = new SolidBrush(Color.Red);
            int labelOffset = 10;
            // Each of the 9 points is a 5 by 5 square whose top-left corner is the scaled point.
            // Its label starts 10 px right and 10 px down from that corner and gets the same
            // upward shift.
            for (int i = 0; i < 9; i++)
            {
                // The type is checked for each point. For example, srcX = 12800 gives 200 px
                // across, and srcY = 25600 on type 12 gives 400 − 160 = 240 px down.
                if (SPType == 12)
                {
                    e.Graphics.DrawRectangle(pen, (int) (this.srcX[i] / 64f), ((int) (this.srcY[i] / 64f)) - 160, 5, 5);
                    e.Graphics.DrawString("P" + (i + 1).ToString(), font, redBrush, new PointF((((int) (this.srcX[i] / 64f)) + labelOffset), ((((int) (this.srcY[i] / 64f)) + labelOffset) - 160)));
                }
                else
                {
                    e.Graphics.DrawRectangle(pen, (int) (this.srcX[i] / 64f), ((int) (this.srcY[i] / 64f)) - 200, 5, 5);
                    e.Graphics.DrawString("P" + (i + 1).ToString(), font, redBrush, new PointF((((int) (this.srcX[i] / 64f)) + labelOffset), ((((int) (this.srcY[i] / 64f)) + labelOffset) - 200)));
                }
            }
            pen.Dispose();
            font.Dispose();
            whiteBrush.Dispose();
            redBrush.Dispose();
        }

        private void manualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This runs ManualCalibration with whatever driver and mask states are set.
            // calibrationToolStripMenuItem_Click sets those two check boxes first.
            this.ManualCalibration();
        }

        private void comboBoxS2_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // With the device off, the combo selection changes but PenMode and the device settings
            // stay as they are.
            if (this.b_IsDeviceOn)
            {
                // Index 0 gives pen mode 0, and any other index gives touch mode 1.
                if (this.comboBoxS2.SelectedIndex == 0)
                {
                    this.PenMode = 0;
                }
                else
                {
                    this.PenMode = 1;
                }
                // PenMode is set before this call because the timer tick reads PenMode, not the
                // mode argument. The settings themselves are applied later, on the tick.
                this.SwitchPenTouchMode(this.PenMode, true);
            }
        }

        private void TimerUIPenTouch_Tick(object sender, EventArgs e)
        {
            ((System.Windows.Forms.Timer) sender).Stop();
            // The mode is saved to user settings first, and then the matching threshold, exposure,
            // gain and check-box states are applied.
            HIDSP15.Properties.Settings.Default.PenOrTouch = this.PenMode;
            HIDSP15.Properties.Settings.Default.Save();
            if (this.PenMode == 0)
            {
                if (SPType == 12)
                {
                    this.THMode = this.THModeSP12_Pen;
                }
                else
                {
                    this.THMode = this.THModeSP15_Pen;
                }
                // The threshold comes from the chosen table at the trackbar position, so
                // ThresholdtrackBar.Value must be a valid index in every table. Setting a
                // NumericUpDown value outside its Minimum/Maximum throws
                // ArgumentOutOfRangeException.
                this.numeric_TH.Value = this.THMode[this.ThresholdtrackBar.Value];
                this.numeric_exposure.Value = this.PenModeExposure;
                if (SPType == 15)
                {
                    // On type 15 the gain goes to numericUpGAGC2; on other types it goes to
                    // numeric_AGain.
                    this.numericUpGAGC2.Value = this.PenModeGain;
                }
                else
                {
                    this.numeric_AGain.Value = this.PenModeGain;
                }
                // Pen mode turns background, laser sync and region gain off and keeps the mask on.
                this.checkBoxBG.Checked = this.checkBoxLaserSync.Checked = this.checkBoxRegionGain.Checked = false;
                this.checkBoxRegionGain.Checked = false;
                this.checkBoxMask.Checked = true;
                // Desktop and Ceiling are always kept opposite: pen mode checks Desktop and touch
                // mode checks Ceiling.
                this.DesktopToolStripMenuItem.Checked = true;
                this.CeilingToolStripMenuItem.Checked = !this.DesktopToolStripMenuItem.Checked;
                // The tray icon is loaded from an embedded resource found relative to this form's
                // type, so the resource name must match exactly.
                this.notifyIcon1.Icon = new System.Drawing.Icon(this.GetType(), "ConnectPen.ico");
            }
            else
            {
                if (SPType == 12)
                {
                    // Type 12 uses the EDI touch table only when CurtainType is 1. Every other
                    // type uses a single touch table.
                    if (this.CurtainType == 1)
                    {
                        this.THMode = this.THModeSP12_Touch_EDI;
                    }
                    else
                    {
                        this.THMode = this.THModeSP12_Touch;
                    }
                }
                else
                {
                    this.THMode = this.THModeSP15_Touch;
                }
                this.numeric_TH.Value = this.THMode[this.ThresholdtrackBar.Value];
                this.numeric_exposure.Value = this.TouchModeExposure;
                if (SPType == 15)
                {
                    this.numericUpGAGC2.Value = this.TouchModeGain;
                }
                else
                {
                    this.numeric_AGain.Value = this.TouchModeGain;
                }
                // Touch mode turns background, laser sync and region gain on and sets the
                // background value to 1.
                this.checkBoxBG.Checked = true;
                this.checkBoxLaserSync.Checked = true;
                this.checkBoxRegionGain.Checked = true;
                this.numeric_Background.Value = 1;
                this.DesktopToolStripMenuItem.Checked = false;
                this.CeilingToolStripMenuItem.Checked = !this.DesktopToolStripMenuItem.Checked;
                this.checkBoxMask.Checked = true;
                this.notifyIcon1.Icon = new System.Drawing.Icon(this.GetType(), "ConnectTouch.ico");
            }
            // Both modes end by checking Driver and running jobSave on a new thread, so the save
            // does not hold up the UI thread that runs this tick.
            this.checkBoxDriver.Checked = true;
            System.Threading.Thread thread = new System.Threading.Thread(new ThreadStart(this.jobSave));
            thread.Start();
        }

        private void SwitchPenTouchMode(int mode, bool showinfo)
        {
            // A new timer is created on every call and stops itself on its first tick. The mode
            // settings are therefore applied about 100 ms later on the UI thread, after this
            // method has returned.
            this._TimersTimerUI = new System.Windows.Forms.Timer();
            this._TimersTimerUI.Interval = 100;
            this._TimersTimerUI.Tick += new System.EventHandler(this.TimerUIPenTouch_Tick);
            this._TimersTimerUI.Start();
            if (showinfo)
            {
                // The notice box opens only if no window with that title already exists, so
                // repeated switches do not stack a second notice. StartKiller3(250) runs either
                // way.
                IntPtr handle = Win32Api.FindWindow(null, "Syvebex Info.");
                this.StartKiller3(250);
                if (handle == IntPtr.Zero)
                {
                    if (mode == 0)
                    {
                        UserPenTouchBoxOK("Syvebex Info.", this.PenModeStr, this.OKStr, this.CancelStr, false, this.Language, EDIGeneric);
                        // The size menu item is hidden in pen mode and shown in touch mode, but it
                        // changes only when the notice is shown.
                        this.toolStripMenuItemSize.Visible = false;
                    }
                    else
                    {
                        UserPenTouchBoxOK("Syvebex Info.", this.TouchModeStr, this.OKStr, this.CancelStr, false, this.Language, EDIGeneric);
                        this.toolStripMenuItemSize.Visible = true;
                    }
                }
            }
        }

        private void notifyIcon1_MouseClick(object sender, MouseEventArgs e)
        {
            // Only the left button is handled here, and other buttons fall through untouched.
            if (e.Button == MouseButtons.Left)
            {
                // NotifyIcon shows its context menu only on right click. Left click reaches the
                // non-public ShowContextMenu method by reflection. Where that member is not there,
                // the icon's context menu is shown at the pointer, as the member does.
                System.Reflection.MethodInfo info = typeof(System.Windows.Forms.NotifyIcon).GetMethod("ShowContextMenu", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                if (info != null) info.Invoke(this.notifyIcon1, null); else this.notifyIcon1.ContextMenuStrip.Show(Cursor.Position);
            }
        }

        private void radioButtonAC_High_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void radioButtonAC_High_Click(object sender, EventArgs e)
        {
            // The accuracy levels map to CalibrationAccuracyUI values: High is 2, Medium is 1 and
            // Low is 0.
            this.CalibrationAccuracyUI(2);
        }

        private void radioButtonAC_Medium_Click(object sender, EventArgs e)
        {
            this.CalibrationAccuracyUI(1);
        }

        private void radioButtonAC_Low_Click(object sender, EventArgs e)
        {
            this.CalibrationAccuracyUI(0);
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            // This tick runs once: it restores full opacity, resets displaypercent to 0 and stops
            // the timer.
            base.Opacity = 1.0;
            displaypercent = 0;
            timer2.Stop();
        }

        private void toolStripComboBoxSensitivity_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void numericUpDownX_ValueChanged(object sender, EventArgs e)
        {
            // Nothing is sent unless a device is listed. The first entry is selected and the
            // device list is rebuilt before the worker is built on OpenHIDHandle.
            if (this.VID_List.Items.Count > 0)
            {
                this.VID_List.SelectedIndex = 0;
                this.ListForHidDevice(this.CompareDevice, this.DeviceType_List.Text, Win32Api.GENERIC_READ | Win32Api.GENERIC_WRITE, 3, false, false, 1);
                // Each box value is split into a low and a high byte. For example, X = 300 gives
                // 0x2C, 0x01, and X = −5 gives 0xFB, 0xFF because the masks keep the
                // two's-complement bits.
                Worker worker = new Worker(this.OpenHIDHandle, (byte) (((int) this.numericUpDownX.Value) & 0xff), (byte) ((((int) this.numericUpDownX.Value) >> 8) & 0xff), (byte) (((int) this.numericUpDownY.Value) & 0xff), (byte) ((((int) this.numericUpDownY.Value) >> 8) & 0xff));
                System.Threading.Thread thread = new System.Threading.Thread(new ThreadStart(worker.DoSetOffsetXYWork));
                thread.Start();
                // This spins until the worker thread is running or has already ended, so polling
                // never starts before the work does.
                while (!thread.IsAlive && !thread.Join(0))
                {
                }
                byte status = 0;
                // RequestWait is polled about every 1 ms until it returns 0xFF. When i reaches
                // CmdTimeout the worker is told to stop; for example, CmdTimeout = 100 allows at
                // most 101 polls.
                for (int i = 0; status != 0xff; i++)
                {
                    status = worker.RequestWait();
                    System.Threading.Thread.Sleep(1);
                    if (i >= this.CmdTimeout)
                    {
                        worker.RequestStop();
                        break;
                    }
                }
                byte XOffsetL = 0;
                byte XOffsetH = 0;
                byte YOffsetL = 0;
                byte YOffsetH = 0;
                // The four reply bytes are read back even after a timeout.
                worker.RequestSetValue(ref XOffsetL, ref XOffsetH, ref YOffsetL, ref YOffsetH);
                int XOffset = 0;
                int YOffset = 0;
                // The two reply bytes form a little-endian 16-bit value, and anything from 0x8000
                // up is read as negative by subtracting 0x10000. For example, bytes 0xFB, 0xFF give
                // 65531, shown as -5, and 0x8000 shows as -32768.
                XOffset = ((XOffsetH * 0x100) + XOffsetL) >= 0x8000 ? (((XOffsetH * 0x100) + XOffsetL) - 0x10000) : ((XOffsetH * 0x100) + XOffsetL);
                YOffset = ((YOffsetH * 0x100) + YOffsetL) >= 0x8000 ? (((YOffsetH * 0x100) + YOffsetL) - 0x10000) : ((YOffsetH * 0x100) + YOffsetL);
                // The same text goes into both message boxes.
                this.textBoxXYMSG.Text = this.textBoxMSG.Text = "X Offset >> " + XOffset.ToString() + " , Y Offset >> " + YOffset.ToString();
                thread.Abort();
            }
        }

        /// <summary>
        /// Sends the offsets by USBDevicePID. The reply values are shown as signed 16-bit
        /// numbers, as the X and Y boxes hold them.
        /// </summary>
        private void LensOffset()
        {
            // Unlike numericUpDownX_ValueChanged, this builds the worker on USBDevicePID and does
            // not rebuild the device list first.
            Worker worker = new Worker(this.USBDevicePID, (byte) (((int) this.numericUpDownX.Value) & 0xff), (byte) ((((int) this.numericUpDownX.Value) >> 8) & 0xff), (byte) (((int) this.numericUpDownY.Value) & 0xff), (byte) ((((int) this.numericUpDownY.Value) >> 8) & 0xff));
            System.Threading.Thread thread = new System.Threading.Thread(new ThreadStart(worker.DoSetLensOffsetWork));
            thread.Start();
            while (!thread.IsAlive && !thread.Join(0))
            {
            }
            byte status = 0;
            for (int i = 0; status != 0xff; i++)
            {
                status = worker.RequestWait();
                System.Threading.Thread.Sleep(1);
                if (i >= this.CmdTimeout)
                {
                    worker.RequestStop();
                    break;
                }
            }
            byte XOffsetL = 0;
            byte XOffsetH = 0;
            byte YOffsetL = 0;
            byte YOffsetH = 0;
            worker.RequestSetValue(ref XOffsetL, ref XOffsetH, ref YOffsetL, ref YOffsetH);
            // Casting to short reads the 16-bit value as signed. For example, bytes H = 0xFF and L
            // = 0xFB give 65531, shown as −5.
            this.textBoxMSG.Text = "XY Offset >> X :" + ((short) ((XOffsetH * 0x100) + XOffsetL)).ToString() + " Y :" + ((short) ((YOffsetH * 0x100) + YOffsetL)).ToString();
            thread.Abort();
        }

        private void tabPage6_Click(object sender, EventArgs e)
        {
        }

        private void pictureBoxS4_Click(object sender, EventArgs e)
        {
            // In mode 4, a click here leaves that mode: it resets to 0, closes the language dialog
            // and re-enables functions only if the device is on.
            if (this.MaskOrCalibration == 4)
            {
                this.MaskOrCalibration = 0;
                this.multilangDialog.Close();
                if (this.b_IsDeviceOn)
                {
                    this.EnableFunction(true);
                }
            }
            // The window titled with ModelName is brought to the front whatever the mode was.
            IntPtr handle = Win32Api.FindWindow(null, this.ModelName);
            if (handle != IntPtr.Zero)
            {
                Win32Api.SetForegroundWindow(handle);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // A new TestForm is built on each click, so each instance gets its handlers attached
            // only once. KeyPreview lets the form see Escape before the focused control does.
            this.NewTest = new TestForm();
            this.NewTest.KeyPreview = true;
            this.NewTest.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            this.NewTest.Load += new System.EventHandler(this.NewTest_Load);
            this.NewTest.KeyUp += new System.Windows.Forms.KeyEventHandler(this.NewTest_KeyUp);
            this.NewTest.pictureBG.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBG_Paint);
            this.NewTest.buttonXP.Click += new System.EventHandler(this.buttonXP_Click);
            this.NewTest.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            this.NewTest.pictureBG.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBG_MouseDown);
            this.NewTest.pictureBG.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBG_MouseMove);
            this.NewTest.pictureBG.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBG_MouseUp);
            this.NewTest.radioButtonAuto.CheckedChanged += new System.EventHandler(this.radioButtonAuto_CheckedChanged);
            this.NewTest.radioButtonM.CheckedChanged += new System.EventHandler(this.radioButtonM_CheckedChanged);
            this.NewTest.buttonUPP.Click += new System.EventHandler(this.buttonUPP_Click);
            this.NewTest.buttonNextP.Click += new System.EventHandler(this.buttonNextP_Click);
            // ShowDialog blocks until the test form closes, and then the form is disposed. NewTest
            // still refers to it afterwards.
            this.NewTest.ShowDialog(this);
            this.NewTest.Dispose();
        }

        private void buttonXP_Click(object sender, EventArgs e)
        {
            // The test form's XP button reuses the main form's mouse-mode handler, with null
            // sender and arguments.
            this.buttonMouseMode_Click(null, null);
        }

        private void pictureBG_MouseMove(object sender, MouseEventArgs e)
        {
            // Pointer moves are tracked only while downflag is set.
            if (this.downflag)
            {
                // The hit test is a square: the pointer must be within Max on both axes to get
                // flag 1, and otherwise the flag is 2.
                if ((Math.Abs(e.X - this.CheckPointPos[this.pindex].X) <= Max) && (Math.Abs(e.Y - this.CheckPointPos[this.pindex].Y) <= Max))
                {
                    this.checkPointflag[this.pindex] = 1;
                }
                else
                {
                    this.checkPointflag[this.pindex] = 2;
                }
                // Maxdelta is the larger of the two axis distances. For example, point (100, 100)
                // and pointer (104, 93) give 7, and with Max = 5 the flag becomes 2.
                this.Maxdelta = (Math.Abs(e.X - this.CheckPointPos[this.pindex].X) >= Math.Abs(e.Y - this.CheckPointPos[this.pindex].Y)) ? Math.Abs(e.X - this.CheckPointPos[this.pindex].X) : Math.Abs(e.Y - this.CheckPointPos[this.pindex].Y);
                this.deltarecord[this.pindex] = this.Maxdelta;
                // Refresh repaints the test picture at once, so the new flag and delta show while
                // dragging.
                this.NewTest.pictureBG.Refresh();
            }
        }

        private void NewTest_KeyUp(object sender, KeyEventArgs e)
        {
            // 27 is the Escape key code. Escape closes the test form.
            if (((byte) e.KeyCode) == 27)
            {
                this.buttonClose_Click(null, null);
            }
        }

        private void tabPage3_Click(object sender, EventArgs e)
        {
        }

        private void buttonRegionGain_Click(object sender, EventArgs e)
        {
            // An upload needs the device on and listed. The device list is rebuilt before the
            // upload thread uses OpenHIDHandle.
            if (this.b_IsDeviceOn && (this.VID_List.Items.Count > 0))
            {
                this.VID_List.SelectedIndex = 0;
                this.ListForHidDevice(this.CompareDevice, this.DeviceType_List.Text, Win32Api.GENERIC_READ | Win32Api.GENERIC_WRITE, 3, false, false, 1);
                // GainTableProcess runs on its own thread, so the click returns at once and the
                // file read and upload happen off the UI thread.
                System.Threading.Thread thread = new System.Threading.Thread(new ThreadStart(this.GainTableProcess));
                thread.Start();
            }
        }

        private void GainTableProcess()
        {
            string widePath = System.Windows.Forms.Application.StartupPath + @"\binarydata2.dat";
            string defaultPath = System.Windows.Forms.Application.StartupPath + @"\binarydata.dat";
            // gainPath's starting value is always replaced in the file branch below.
            string gainPath = System.Windows.Forms.Application.StartupPath + @"\binarydata.dat";
            // The table holds 0x2000 = 8192 bytes, read as a 128 by 64 grid in
            // buttonGetRegionGain_Click. NewRegionGain must not hold more elements than that, or
            // index runs past data.
            byte[] data = new byte[0x2000];
            if (this.DynamaicGain)
            {
                int index = 0;
                if (SPType == 12)
                {
                    // Type 12 copies NewRegionGain row by row into the flat table unchanged.
                    for (int i = 0; i < this.NewRegionGain.GetLength(0); i++)
                    {
                        for (int m = 0; m < this.NewRegionGain.GetLength(1); m++)
                        {
                            data[index] = this.NewRegionGain[i, m];
                            index++;
                        }
                    }
                }
                else
                {
                    for (int j = 0; j < this.NewRegionGain.GetLength(0); j++)
                    {
                        for (int k = 0; k < this.NewRegionGain.GetLength(1); k++)
                        {
                            // Other types scale each entry by DataArrayCitrine at the same flat
                            // index and cast the product to byte, so DataArrayCitrine needs at
                            // least as many entries.
                            data[index] = (byte) (this.NewRegionGain[j, k] * this.DataArrayCitrine[index]);
                            index++;
                        }
                    }
                }
                // The built table is sent at address 0 with WriteandSave false.
                this.SetRegionGainTable(0, data, false);
            }
            else
            {
                // The wide file is chosen only for an exact 1920 by 720 screen, and every other
                // size uses the default file.
                if ((screenWidth == 1920f) && (screenHeight == 720f))
                {
                    gainPath = widePath;
                }
                else
                {
                    gainPath = defaultPath;
                }
                // If the chosen file is missing, FileStream throws on this worker thread.
                // ReadBytes returns fewer than 8192 bytes when the file is shorter.
                using (System.IO.FileStream input = new System.IO.FileStream(gainPath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    System.IO.BinaryReader reader = new System.IO.BinaryReader(input);
                    data = reader.ReadBytes(0x2000);
                    input.Close();
                    this.SetRegionGainTable(0, data, false);
                }
            }
        }

        public void SetRegionGainTable(int address, byte[] Data32bytes, bool WriteandSave)
        {
            // The upload sleeps CmdTimeout ms between polls and stops after 201 polls, so
            // CmdTimeout = 10 waits about 2 s at most. This differs from the 1 ms polls in the
            // other commands.
            Worker worker = new Worker(this.OpenHIDHandle, address, Data32bytes, WriteandSave);
            System.Threading.Thread thread = new System.Threading.Thread(new ThreadStart(worker.DoSetRegionGainTable));
            thread.Start();
            while (!thread.IsAlive && !thread.Join(0))
            {
            }
            byte status = 0;
            for (int i = 0; status != 0xff; i++)
            {
                status = worker.RequestWait();
                System.Threading.Thread.Sleep(this.CmdTimeout);
                if (i >= 200)
                {
                    worker.RequestStop();
                    break;
                }
            }
            thread.Abort();
        }

        private byte[] GetRegionGainByteValue()
        {
            // The worker is given 0x40 = 64 as its length, while the returned table always has
            // 8192 bytes.
            byte length = 0x40;
            byte[] table = new byte[0x2000];
            Worker worker = new Worker(this.USBDevicePID, length);
            // With the device off, an all-zero table is returned and the device is not contacted.
            if (this.b_IsDeviceOn)
            {
                System.Threading.Thread thread = new System.Threading.Thread(new ThreadStart(worker.DoGetRegionGainTable));
                thread.Start();
                while (!thread.IsAlive && !thread.Join(0))
                {
                }
                byte status = 0;
                for (int i = 0; status != 0xff; i++)
                {
                    status = worker.RequestWait();
                    System.Threading.Thread.Sleep(this.CmdTimeout);
                    if (i >= 200)
                    {
                        worker.RequestStop();
                        break;
                    }
                }
                // The message shows the length value, not the table contents.
                this.textBoxMSG.Text = "GetRegionGainTable >> raw:" + length.ToString();
                // The raw reply from the worker is copied into table before the thread is aborted.
                worker.RequestRawValue(ref table);
                thread.Abort();
            }
            return table;
        }

        private void buttonGetRegionGain_Click(object sender, EventArgs e)
        {
            string outputPath = System.Windows.Forms.Application.StartupPath + @"\outputbinarydata.dat";
            // The image is 128 by 64 pixels, with one pixel for each of the 8192 table bytes.
            System.Drawing.Bitmap image = new System.Drawing.Bitmap(0x80, 0x40, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            int index = 0;
            byte length = 0x40;
            Worker worker = new Worker(this.USBDevicePID, length);
            if (this.b_IsDeviceOn)
            {
                System.Threading.Thread thread = new System.Threading.Thread(new ThreadStart(worker.DoGetRegionGainTable));
                thread.Start();
                while (!thread.IsAlive && !thread.Join(0))
                {
                }
                byte status = 0;
                for (int i = 0; status != 0xff; i++)
                {
                    status = worker.RequestWait();
                    System.Threading.Thread.Sleep(this.CmdTimeout);
                    if (i >= 200)
                    {
                        worker.RequestStop();
                        break;
                    }
                }
                this.textBoxMSG.Text = "GetRegionGainTable >> raw:" + length.ToString();
                byte[] data = new byte[0x2000];
                worker.RequestRawValue(ref data);
                thread.Abort();
                // The bytes fill the image row by row, 128 per row, so byte 130 lands at column 2
                // of row 1. Each pixel is a gray whose R, G and B all equal that byte.
                for (int j = 0; j < 0x40; j++)
                {
                    for (int m = 0; m < 0x80; m++)
                    {
                        image.SetPixel(m, j, System.Drawing.Color.FromArgb(data[index], data[index], data[index]));
                        index++;
                    }
                }
                // The image is shown and the finish box appears only when the device is on, and
                // nothing happens otherwise.
                this.pictureBoxGray.Image = image;
                System.Windows.Forms.MessageBox.Show("finish");
            }
        }

        private void buttonGetTH_Click_1(object sender, EventArgs e)
        {
            this.GetTH();
        }

        private void buttonDebugViewer_Click(object sender, EventArgs e)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            // Each selected list item becomes one line ending in CR LF, in selection order.
            foreach (object selectedItem in this.listBox2.SelectedItems)
            {
                builder.Append(selectedItem.ToString() + "\r\n");
            }
            // The clipboard is left alone when nothing is selected, because Clipboard.SetText
            // rejects an empty string.
            if (builder.Length > 0)
            {
                System.Windows.Forms.Clipboard.SetText(builder.ToString());
            }
        }

        private void numericUpDownSM_ValueChanged(object sender, EventArgs e)
        {
            if (this.VID_List.Items.Count > 0)
            {
                this.VID_List.SelectedIndex = 0;
                this.ListForHidDevice(this.CompareDevice, this.DeviceType_List.Text, Win32Api.GENERIC_READ | Win32Api.GENERIC_WRITE, 3, false, false, 1);
                // The worker carries the lens and driver check states, the smooth value cast to
                // byte and MouseorPoint.
                Worker worker = new Worker(this.OpenHIDHandle, this.checkBoxLens.Checked, this.checkBoxDriver.Checked, (byte) this.numericUpDownSM.Value, this.MouseorPoint);
                System.Threading.Thread thread = new System.Threading.Thread(new ThreadStart(worker.DoDriverModeWork));
                thread.Start();
                while (!thread.IsAlive && !thread.Join(0))
                {
                }
                byte status = 0;
                for (int i = 0; status != 0xff; i++)
                {
                    status = worker.RequestWait();
                    System.Threading.Thread.Sleep(1);
                    if (i >= this.CmdTimeout)
                    {
                        worker.RequestStop();
                        break;
                    }
                }
                byte gain = 0;
                byte smooth = 0;
                // Smooth and gain come back from the worker, but only smooth is shown.
                worker.RequestSetValue(ref smooth, ref gain);
                this.textBoxMSG.Text = "Smooth >> :" + smooth.ToString();
                thread.Abort();
            }
        }

        private void buttonWriteSN_Click(object sender, EventArgs e)
        {
            byte[] m_SerialNumber = new byte[60];
            string s = this.textBoxSerial.Text;
            // The text is encoded as ASCII, so any non-ASCII character becomes '?'. Text longer
            // than 60 bytes is cut at 60, and shorter text leaves the rest as zeros.
            byte[] bytes = System.Text.Encoding.ASCII.GetBytes(s);
            for (int i = 0; i < 60; i++)
            {
                m_SerialNumber[i] = System.Convert.ToByte(0);
            }
            for (int j = 0; (j < bytes.Length) && (j < m_SerialNumber.Length); j++)
            {
                m_SerialNumber[j] = bytes[j];
            }
            this.SaveDeviceSerial(m_SerialNumber);
        }

        public void SaveDeviceSerial(byte[] m_SerialNumber)
        {
            // Nothing is written unless a device is listed.
            if (this.VID_List.Items.Count > 0)
            {
                this.VID_List.SelectedIndex = 0;
                this.ListForHidDevice(this.CompareDevice, this.DeviceType_List.Text, Win32Api.GENERIC_READ | Win32Api.GENERIC_WRITE, 3, false, false, 1);
                Worker worker = new Worker(this.OpenHIDHandle, m_SerialNumber);
                System.Threading.Thread thread = new System.Threading.Thread(new ThreadStart(worker.DoSaveDeviceSerial));
                thread.Start();
                while (!thread.IsAlive && !thread.Join(0))
                {
                }
                byte status = 0;
                for (int i = 0; status != 0xff; i++)
                {
                    status = worker.RequestWait();
                    System.Threading.Thread.Sleep(1);
                    if (i >= this.CmdTimeout)
                    {
                        worker.RequestStop();
                        break;
                    }
                }
                // The reply is 65 bytes. Sixteen serial bytes are copied from offset 5 only when
                // byte 1 is 0xFE, and otherwise serial stays all zero.
                byte[] reply = new byte[0x41];
                byte[] serial = new byte[60];
                string serialText = string.Empty;
                worker.RequestValue(ref reply);
                if (reply[1] == 0xfe)
                {
                    System.Array.Copy(reply, 5, serial, 0, 0x10);
                }
                // All 60 bytes are decoded, so the shown text carries trailing NUL characters
                // after the 16 copied bytes.
                serialText = System.Text.Encoding.Default.GetString(serial);
                this.textBoxMSG.Text = "SaveDeviceSerial >> :" + serialText;
                thread.Abort();
            }
        }

        public void GetDeviceSerial(ref byte[] m_SerialNumber)
        {
            // If no device is listed, the caller's array comes back unchanged.
            if (this.VID_List.Items.Count > 0)
            {
                this.VID_List.SelectedIndex = 0;
                this.ListForHidDevice(this.CompareDevice, this.DeviceType_List.Text, Win32Api.GENERIC_READ | Win32Api.GENERIC_WRITE, 3, false, false, 1);
                Worker worker = new Worker(this.OpenHIDHandle, m_SerialNumber);
                System.Threading.Thread thread = new System.Threading.Thread(new ThreadStart(worker.DoGetDeviceSerial));
                thread.Start();
                while (!thread.IsAlive && !thread.Join(0))
                {
                }
                byte status = 0;
                for (int i = 0; status != 0xff; i++)
                {
                    status = worker.RequestWait();
                    System.Threading.Thread.Sleep(1);
                    if (i >= this.CmdTimeout)
                    {
                        worker.RequestStop();
                        break;
                    }
                }
                byte[] reply = new byte[0x41];
                byte[] serial = new byte[60];
                string serialText = string.Empty;
                worker.RequestValue(ref reply);
                if (reply[1] == 0xfe)
                {
                    System.Array.Copy(reply, 5, serial, 0, 0x10);
                }
                // The caller's reference is replaced by the new 60-byte array. Only its first 16
                // bytes can be non-zero.
                m_SerialNumber = serial;
                serialText = System.Text.Encoding.Default.GetString(serial);
                this.textBoxMSG.Text = "GetDeviceSerial >> :" + serialText;
                thread.Abort();
            }
        }

        private void buttonReadSN_Click(object sender, EventArgs e)
        {
            byte[] m_SerialNumber = new byte[60];
            this.GetDeviceSerial(ref m_SerialNumber);
            string s = string.Empty;
            // The whole 60-byte buffer is decoded, trailing zeros included, so the text box gets
            // NUL characters after the serial.
            s = System.Text.Encoding.Default.GetString(m_SerialNumber);
            this.textBoxSerial.Text = s;
        }

        private void textBoxSerial_MouseClick(object sender, MouseEventArgs e)
        {
            // Clicking the serial box brings the window titled with this form's text to the front.
            IntPtr handle = Win32Api.FindWindow(null, this.Text);
            if (handle != IntPtr.Zero)
            {
                Win32Api.SetForegroundWindow(handle);
            }
        }

        private void button2_Click_2(object sender, EventArgs e)
        {
        }

        private void pictureBoxCalibration25_Paint(object sender, PaintEventArgs e)
        {
            Pen pen = new Pen(Brushes.Green, 2f);
            Font font = new Font("Arial", 10f);
            SolidBrush whiteBrush = new SolidBrush(Color.White);
            SolidBrush redBrush = new SolidBrush(Color.Red);
            int labelOffset = 10;
            // Twenty-five points are drawn, always shifted 200 px up whatever the type, so srcX
            // and srcY need at least 25 entries.
            for (int i = 0; i < 25; i++)
            {
                e.Graphics.DrawRectangle(pen, (int) (this.srcX[i] / 64f), ((int) (this.srcY[i] / 64f)) - 200, 5, 5);
                e.Graphics.DrawString("P" + (i + 1).ToString(), font, redBrush, new PointF((((int) (this.srcX[i] / 64f)) + labelOffset), ((((int) (this.srcY[i] / 64f)) + labelOffset) - 200)));
            }
            pen.Dispose();
            font.Dispose();
            whiteBrush.Dispose();
            redBrush.Dispose();
        }

        private void buttonGet25Point_Click(object sender, EventArgs e)
        {
            // Get25Point is called three times, with 0, 10 and 20, and then the 25-point box is
            // repainted so it draws the current srcX and srcY.
            this.Get25Point(0);
            this.Get25Point(10);
            this.Get25Point(20);
            this.pictureBoxCalibration25.Refresh();
        }

        private void toolStripMenuItemLanguage_Click(object sender, EventArgs e)
        {
            // The language menu opens only when MaskOrCalibration is 0, and otherwise the click
            // does nothing.
            if (this.MaskOrCalibration == 0)
            {
                this.CallLangsMenu();
            }
        }

        private void calibrationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Driver is unchecked and Mask is checked before ManualCalibration runs, unlike the
            // plain manual menu item.
            this.checkBoxDriver.Checked = false;
            this.checkBoxMask.Checked = true;
            this.ManualCalibration();
        }

        private void penToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void touchToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
    }
}
