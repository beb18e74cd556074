using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using AForge.Video.DirectShow;

namespace HIDSP15
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Opens every HID device with the given access and share flags and lists its IDs through
        /// ShowHIDAttributes. Mode 0 only lists. Mode 1 also keeps the device whose path holds
        /// USBDevicePID open in OpenHIDHandle, and reads its capabilities into OpenCapabilities. The
        /// handle kept before stays open, since a worker that was handed it may still be using it.
        /// Every other handle is closed again. The handles are
        /// synchronous, so a ReadFile on OpenHIDHandle returns only when a report is there.
        /// </summary>
        private void ListForHidDevice(Win32Api.HIDD_ATTRIBUTES compareDevice, string deviceType, uint desiredAccess, uint shareMode, bool showDeviceType, bool showDescriptor, int mode)
        {
            if (mode == 1)
            {
                OpenHIDHandle = IntPtr.Zero;
            }

            List<HIDInfo> infos = HIDBrowse.Browse();
            foreach (HIDInfo info in infos)
            {
                IntPtr handle = Win32Api.CreateFile(info.Path, desiredAccess, shareMode, IntPtr.Zero, Win32Api.OPEN_EXISTING, 0, IntPtr.Zero);
                if (handle == Win32Api.INVALID_HANDLE_VALUE)
                {
                    continue;
                }

                bool keep = false;
                Win32Api.HIDD_ATTRIBUTES attributes = new Win32Api.HIDD_ATTRIBUTES();
                attributes.Size = Marshal.SizeOf(attributes);
                if (Win32Api.HidD_GetAttributes(handle, ref attributes))
                {
                    ShowHIDAttributes(compareDevice, attributes, showDeviceType);

                    if (mode == 1 && OpenHIDHandle == IntPtr.Zero && info.Path.Contains(USBDevicePID))
                    {
                        OpenHIDHandle = handle;
                        GetDeviceCapabilities(OpenHIDHandle, ref OpenCapabilities);
                        if (showDescriptor)
                        {
                            ShowHIDDescriptrData(OpenHIDHandle, OpenCapabilities);
                        }
                        keep = true;
                    }
                }

                if (!keep)
                {
                    Win32Api.CloseHandle(handle);
                }
            }
        }

        /// <summary>
        /// Enables or disables the user panel's function controls. The picture boxes stay enabled,
        /// because a click on them is what closes the language menu again.
        /// </summary>
        private void EnableFunction(bool enable)
        {
            comboBoxS1.Enabled = enable;
            comboBoxS2.Enabled = enable;
            comboBoxS5.Enabled = enable;
            ThresholdtrackBar.Enabled = enable;
            buttonStart.Enabled = enable;
            radioButtonAuto.Enabled = enable;
            radioButtonManual.Enabled = enable;
        }

        /// <summary>
        /// The camera choice and connect are available while no camera runs; disconnect only while
        /// one does.
        /// </summary>
        private void EnableConnectionControls(bool enable)
        {
            devicesCombo.Enabled = enable;
            videoResolutionsCombo.Enabled = enable;
            snapshotResolutionsCombo.Enabled = enable;
            connectButton.Enabled = enable;
            disconnectButton.Enabled = !enable;
        }

        /// <summary>
        /// Lists the cameras in devicesCombo and selects the one whose moniker holds
        /// USBUVCDevicePID. The selection creates videoDevice and lists its frame sizes
        /// (devicesCombo_SelectedIndexChanged). Returns false when the device's camera is not
        /// there.
        /// </summary>
        private bool LoadUVC()
        {
            videoDevices = new FilterInfoCollection(FilterCategory.VideoInputDevice);

            int index = -1;
            devicesCombo.Items.Clear();
            for (int i = 0; i < videoDevices.Count; i++)
            {
                devicesCombo.Items.Add(videoDevices[i].Name);
                if (index < 0 && videoDevices[i].MonikerString.Contains(USBUVCDevicePID))
                {
                    index = i;
                }
            }

            if (index < 0)
            {
                return false;
            }

            devicesCombo.SelectedIndex = index;
            return true;
        }

        /// <summary>
        /// Marks the reported touch points on the camera picture, on top of its current image.
        /// Points come in sensor units, 16 per camera pixel (640 x 480 on SP15, 1280 wide on SP12).
        /// An empty report only clears the marks.
        /// </summary>
        private void DrawPoint(Point[] points, byte count)
        {
            int sensorWidth = (SPType == 12) ? 20480 : 10240;
            int sensorHeight = 7680;

            pictureBox1.Refresh();
            using (Graphics g = pictureBox1.CreateGraphics())
            {
                for (int i = 0; i < count; i++)
                {
                    int px = points[i].X * pictureBox1.ClientSize.Width / sensorWidth;
                    int py = points[i].Y * pictureBox1.ClientSize.Height / sensorHeight;
                    g.DrawEllipse(Pens.Red, px - 6, py - 6, 12, 12);
                    g.DrawString((i + 1).ToString(), this.Font, Brushes.Red, px + 7, py + 7);
                }
            }
        }

        /// <summary>
        /// The start-up settings that Form1_Load does not send itself. A build for EDI curtains
        /// only sets a device that reports a CT curtain to the EDI type.
        /// </summary>
        private void InitialMCUSetting(bool ediOnly)
        {
            if (ediOnly && CurtainType != 1)
            {
                CurtainType = 1;
                SetLaserSyncType(CurtainType);
            }
        }

        #region Accuracy test (TestForm)

        /// <summary>
        /// Every test starts at the first check point with no results, and with the tolerance of
        /// the mode radio that is checked.
        /// </summary>
        private void NewTest_Load(object sender, EventArgs e)
        {
            pindex = 0;
            downflag = false;
            Maxdelta = 0;
            Array.Clear(checkPointflag, 0, checkPointflag.Length);
            Array.Clear(deltarecord, 0, deltarecord.Length);
            Max = NewTest.radioButtonAuto.Checked ? RectWmax : RectWmin;
        }

        /// <summary>
        /// Draws the 15 check points as crosses: blue not tested, green within Max, red outside.
        /// The current point gets a box of Max around it. Tested points show their delta, and the
        /// largest delta is shown under the buttons.
        /// </summary>
        private void pictureBG_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Font font = new Font("Arial", 12);
            int largest = 0;

            for (int i = 0; i < CheckPointPos.Length; i++)
            {
                Point p = CheckPointPos[i];
                Color color = Color.DodgerBlue;
                if (checkPointflag[i] == 1)
                {
                    color = Color.LimeGreen;
                }
                else if (checkPointflag[i] == 2)
                {
                    color = Color.Red;
                }

                Pen pen = new Pen(color, (i == pindex) ? 3 : 1);
                g.DrawLine(pen, p.X - 15, p.Y, p.X + 15, p.Y);
                g.DrawLine(pen, p.X, p.Y - 15, p.X, p.Y + 15);
                if (i == pindex)
                {
                    g.DrawRectangle(pen, p.X - Max, p.Y - Max, Max * 2, Max * 2);
                }
                pen.Dispose();

                if (checkPointflag[i] != 0)
                {
                    // The delta is written towards the middle of the screen, so the points on the
                    // edges keep theirs on screen.
                    int tx = (p.X < 960) ? p.X + 18 : p.X - 60;
                    int ty = (p.Y < 540) ? p.Y + 18 : p.Y - 36;
                    Brush brush = new SolidBrush(color);
                    g.DrawString(deltarecord[i].ToString(), font, brush, tx, ty);
                    brush.Dispose();
                    if (deltarecord[i] > largest)
                    {
                        largest = deltarecord[i];
                    }
                }
            }

            g.DrawString("Point " + (pindex + 1).ToString() + "/" + CheckPointPos.Length.ToString() + "    Max delta : " + largest.ToString() + "    Range : " + Max.ToString(), font, Brushes.DodgerBlue, 560, 370);
            font.Dispose();
        }

        /// <summary>
        /// A press starts a measurement at the current check point; it is recorded at once, so a
        /// tap without movement counts too.
        /// </summary>
        private void pictureBG_MouseDown(object sender, MouseEventArgs e)
        {
            downflag = true;
            pictureBG_MouseMove(sender, e);
        }

        private void buttonUPP_Click(object sender, EventArgs e)
        {
            if (pindex > 0)
            {
                pindex--;
            }
            NewTest.pictureBG.Refresh();
        }

        private void buttonNextP_Click(object sender, EventArgs e)
        {
            if (pindex < CheckPointPos.Length - 1)
            {
                pindex++;
            }
            NewTest.pictureBG.Refresh();
        }

        /// <summary>
        /// Writes the result of every check point to a text file in the documents folder and
        /// shows its name.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            string fileName = Path.Combine(MyDocumentsfildir, "AccuracyTest_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".txt");
            int largest = 0;

            StreamWriter streamWriter = new StreamWriter(fileName, false);
            streamWriter.WriteLine("Range," + Max.ToString());
            streamWriter.WriteLine("Point,X,Y,Result,Delta");
            for (int i = 0; i < CheckPointPos.Length; i++)
            {
                string result = "-";
                if (checkPointflag[i] == 1)
                {
                    result = "OK";
                }
                else if (checkPointflag[i] == 2)
                {
                    result = "NG";
                }
                if (checkPointflag[i] != 0 && deltarecord[i] > largest)
                {
                    largest = deltarecord[i];
                }
                streamWriter.WriteLine((i + 1).ToString() + "," + CheckPointPos[i].X.ToString() + "," + CheckPointPos[i].Y.ToString() + "," + result + "," + deltarecord[i].ToString());
            }
            streamWriter.WriteLine("Max delta," + largest.ToString());
            streamWriter.Close();

            MessageBox.Show(NewTest, fileName);
        }

        /// <summary>
        /// Also called directly, with null arguments, when Escape is released on the test form.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            NewTest.Close();
        }

        #endregion

        #region Engineer dialog (PasswordForm)

        /// <summary>
        /// Desktop mounting, as the tray menu sets it. The dialog's green button then follows the
        /// mode read back from the device.
        /// </summary>
        private void buttonDT_Click(object sender, EventArgs e)
        {
            DesktopToolStripMenuItem_Click(null, null);

            // DT or CL is green, as ENGMode colours them, by CMOSProjectorMode (0 desktop).
            PasswordForm dialog = (PasswordForm)((Control)sender).FindForm();
            dialog.buttonDT.BackColor = (CMOSProjectorMode == 0) ? Color.Green : SystemColors.Control;
            dialog.buttonCL.BackColor = (CMOSProjectorMode == 0) ? SystemColors.Control : Color.Green;
        }

        /// <summary>
        /// Ceiling mounting, as the tray menu sets it.
        /// </summary>
        private void buttonCL_Click(object sender, EventArgs e)
        {
            CeilingToolStripMenuItem_Click(null, null);

            PasswordForm dialog = (PasswordForm)((Control)sender).FindForm();
            dialog.buttonDT.BackColor = (CMOSProjectorMode == 0) ? Color.Green : SystemColors.Control;
            dialog.buttonCL.BackColor = (CMOSProjectorMode == 0) ? SystemColors.Control : Color.Green;
        }

        /// <summary>
        /// Factory default, the same as the engineer Default button: the device is reset now and
        /// the default mask and sensitivity follow on the next start.
        /// </summary>
        private void buttonFdefault_Click(object sender, EventArgs e)
        {
            buttonDefault_Click(null, null);
        }

        #endregion
    }
}
