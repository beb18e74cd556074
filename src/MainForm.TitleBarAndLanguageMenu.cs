/*
 * Handles the main form's title bar, language popup, window drag, calibration choice, HID
 * parameter writes and the camera start. Every device write follows one pattern: build a Worker
 * with the values, run one of its Do…Work methods on a new thread, poll RequestWait until it
 * reports 0xFF or CmdTimeout polls pass, read the result back, then abort the thread. The UI
 * thread is blocked for that whole wait. MaskOrCalibration is shared state: CallLangsMenu sets it
 * to LANG_MODE, and every path that closes the popup or leaves a mode resets it to NORMAL. The
 * mask routines move MaskBuffer points with DistortionCorrection before sending them to the
 * device.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using AForge.Video;
using AForge.Video.DirectShow;
using AForge.Imaging.Filters;
using AForge.Imaging;

using HIDSP15.Properties;

namespace HIDSP15
{
    public partial class MainForm : Form
    {
        private void numericUpAWBHigh_ValueChanged(object sender, EventArgs e)
        {
            // Runs only when VID_List has an entry. The Worker is built after the ListForHidDevice
            // call, so it takes whatever OpenHIDHandle holds once that listing has run.
            if (VID_List.Items.Count > 0)
            {
                VID_List.SelectedIndex = 0;

                ListForHidDevice(CompareDevice, DeviceType_List.Text, 0xC0000000u, 3u, false, false, 1);



                // Splits the spinner value into a low byte and a high byte. For example, 300 gives
                // 300 & 0xFF = 44 and (300 >> 8) & 0xFF = 1. Any bits above 16 are dropped.
                Worker f = new Worker(OpenHIDHandle, (byte)((int)numericUpAWBHigh.Value & 0xFF), (byte)(((int)numericUpAWBHigh.Value >> 8) & 0xFF));
                Thread testThread = new Thread(new ThreadStart(f.DoSetAWBGainWork));

                testThread.Start();

                // Busy-waits until the worker thread is running or has already finished. Join(0)
                // returns at once, so this loop only spins and never blocks.
                do { } while (!testThread.IsAlive && !testThread.Join(0));

                byte value = 0;
                int timeout = 0;

                // Polls the worker about once per millisecond until it reports 0xFF. After
                // CmdTimeout polls it asks the worker to stop and leaves the loop, so the wait
                // lasts at least about CmdTimeout milliseconds.
                while (value != 0xFF)
                {
                    value = f.RequestWait();

                    Thread.Sleep(1);

                    timeout++;

                    if (timeout > CmdTimeout)
                    {
                        f.RequestStop();
                        break;
                    }
                }

                byte data1 = 0;
                byte data2 = 0;

                // The display treats the first ref as the low byte and the second as the high
                // byte, so 44 and 1 show as 300.
                f.RequestSetValue(ref data1, ref data2);

                textBoxMSG.Text = "AWB Gain >> " + (data2 * 256 + data1);

                // Ends the worker thread whether or not it completed. On .NET Framework this
                // raises ThreadAbortException inside that thread.
                testThread.Abort();
            }
        }

        private void numericUpSNRGain_ValueChanged(object sender, EventArgs e)
        {
            // Each numeric control is cast straight from decimal to byte, which throws
            // OverflowException for values outside 0 to 255. The controls' ranges must stay inside
            // that span.
            Worker f = new Worker(USBDevicePID, (byte)numericUpSNRGain.Value, (byte)numericUpSNRGain2.Value);
            Thread testThread = new Thread(new ThreadStart(f.DoSetSNRGainModeWork));

            testThread.Start();

            do { } while (!testThread.IsAlive && !testThread.Join(0));

            byte value = 0;
            int timeout = 0;

            while (value != 0xFF)
            {
                value = f.RequestWait();

                Thread.Sleep(1);

                timeout++;

                if (timeout > CmdTimeout)
                {
                    f.RequestStop();
                    break;
                }
            }

            byte data1 = 0;
            byte data2 = 0;

            // As in the AWB handler, the first ref is shown as the low gain and the second as the
            // high gain.
            f.RequestSetValue(ref data2, ref data1);

            textBoxMSG.Text = "SNR Gain >> Gain (high) :" + data1.ToString() + " Gain (low) :" + data2.ToString();

            testThread.Abort();
        }

        private void numericUpGAGC_ValueChanged(object sender, EventArgs e)
        {
            if (VID_List.Items.Count > 0)
            {
                // Uses the same select-first-entry, list-device, then build-Worker order as the
                // AWB handler, so the Worker picks up OpenHIDHandle after the listing.
                VID_List.SelectedIndex = 0;

                ListForHidDevice(CompareDevice, DeviceType_List.Text, 0xC0000000u, 3u, false, false, 1);

                // Both values are cast directly from decimal to byte, so each control must stay
                // within 0 to 255 to avoid OverflowException.
                Worker f = new Worker(OpenHIDHandle, (byte)numericUpGAGC.Value, (byte)numericUpGAGC2.Value);
                Thread testThread = new Thread(new ThreadStart(f.DoSetGAGCGainWork));

                testThread.Start();

                do { } while (!testThread.IsAlive && !testThread.Join(0));

                byte value = 0;
                int timeout = 0;

                while (value != 0xFF)
                {
                    value = f.RequestWait();

                    Thread.Sleep(1);

                    timeout++;

                    if (timeout > CmdTimeout)
                    {
                        f.RequestStop();
                        break;
                    }
                }

                byte data1 = 0;
                byte data2 = 0;

                f.RequestSetValue(ref data2, ref data1);

                textBoxMSG.Text = "GAGC Gain >> Gain (high) :" + data1.ToString() + " Gain (low) :" + data2.ToString();

                testThread.Abort();
            }
        }
        private void Userpanel_Paint(object sender, PaintEventArgs e)
        {

        }

        private void pictureBoxTouchModeBar_MouseDown(object sender, MouseEventArgs e)
        {

        }

        private void labelTouchMode_MouseDown(object sender, MouseEventArgs e)
        {

        }

        private void labelTouchModeSelect_Click(object sender, EventArgs e)
        {

        }

        private void labelTouchAreaSelect_Click(object sender, EventArgs e)
        {

        }

        private void autopopupDialg_Load(object sender, EventArgs e)
        {

        }

        private void pictureBoxS1_Click(object sender, EventArgs e)
        {
            // If the language popup is open, it is closed first. Its FormClosed handler then
            // re-enables the controls when a device is on.
            if (MaskOrCalibration == (int)MaskOrCalibrationState.LANG_MODE)
            {
                MaskOrCalibration = (int)MaskOrCalibrationState.NORMAL;
                multilangDialog.Close();
            }

            // Brings to the front the top-level window whose title equals ModelName. If no such
            // window exists, FindWindow returns zero and nothing happens.
            IntPtr hwnd = Win32Api.FindWindow(null, this.ModelName);
            if (hwnd != IntPtr.Zero)
            {
                Win32Api.SetForegroundWindow(hwnd);
            }
        }

        private void pictureBoxSensitivitySelect_Click(object sender, EventArgs e)
        {

        }

        private void labelSensivity_Click(object sender, EventArgs e)
        {

        }

        private void pictureBoxS2_Click(object sender, EventArgs e)
        {
            if (MaskOrCalibration == (int)MaskOrCalibrationState.LANG_MODE)
            {
                MaskOrCalibration = (int)MaskOrCalibrationState.NORMAL;
                multilangDialog.Close();
            }

            IntPtr hwnd = Win32Api.FindWindow(null, this.ModelName);
            if (hwnd != IntPtr.Zero)
            {
                Win32Api.SetForegroundWindow(hwnd);
            }
        }

        private void comboBoxS1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void pictureBoxS1_Click_1(object sender, EventArgs e)
        {

        }

        private void pictureBoxS3_Click(object sender, EventArgs e)
        {
            // Toggles the language popup. In NORMAL it opens the popup and disables device
            // functions. In LANG_MODE it closes the popup. In any other mode the click only raises
            // the window.
            IntPtr hwnd = Win32Api.FindWindow(null, this.ModelName);
            if (hwnd != IntPtr.Zero)
            {
                Win32Api.SetForegroundWindow(hwnd);
            }

            if (MaskOrCalibration == (int)MaskOrCalibrationState.NORMAL)
            {
                CallLangsMenu();
                EnableFunction(false);
            }
            else if (MaskOrCalibration == (int)MaskOrCalibrationState.LANG_MODE)
            {
                MaskOrCalibration = (int)MaskOrCalibrationState.NORMAL;
                multilangDialog.Close();
            }
        }

        /// <summary>
        /// Builds a fresh LangsForm on every call and places it relative to the pictureBoxS3 icon.
        /// It wires one click handler per language button and shows the popup owned by this form.
        /// It marks LANG_MODE last, so callers see that state only once the popup is up.
        /// </summary>
        private void CallLangsMenu()
        {
            float dpi;

            // Reads the horizontal DPI from a temporary Graphics object, which is disposed at
            // once.
            Graphics g = this.CreateGraphics();
            dpi = g.DpiX;
            g.Dispose();


            multilangDialog = new LangsForm();

            multilangDialog.StartPosition = FormStartPosition.Manual;

            // On a 120 DPI screen with a 720-pixel-high primary screen, or on any 480-pixel-high
            // primary screen, the popup is pinned to the top edge. Otherwise it opens 50 pixels
            // below the icon's top. In both cases it sits 50 pixels left of the icon.
            if ((dpi == 120 && (Screen.PrimaryScreen.Bounds).Height == 720) || (Screen.PrimaryScreen.Bounds).Height == 480)
            {
                multilangDialog.Location = new Point(pictureBoxS3.PointToScreen(new Point(0, 0)).X - 50, 0);
            }
            else
            {
                multilangDialog.Location = new Point(pictureBoxS3.PointToScreen(new Point(0, 0)).X - 50, 0 + pictureBoxS3.PointToScreen(new Point(0, 0)).Y + 50);
            }

            multilangDialog.LangENG.Click += new EventHandler(this.LangENG_Click);
            multilangDialog.LangTC.Click += new EventHandler(this.LangTC_Click);
            multilangDialog.LangSC.Click += new EventHandler(this.LangSC_Click);
            multilangDialog.LangJap.Click += new EventHandler(this.LangJap_Click);
            multilangDialog.LangKO.Click += new EventHandler(this.LangKO_Click);
            multilangDialog.LangRU.Click += new EventHandler(this.LangRU_Click);
            multilangDialog.LangPort.Click += new EventHandler(this.LangPort_Click);
            multilangDialog.LangDutch.Click += new EventHandler(this.LangDutch_Click);
            multilangDialog.Langswidish.Click += new EventHandler(this.Langswidish_Click);
            multilangDialog.LangPolish.Click += new EventHandler(this.LangPolish_Click);
            multilangDialog.LangSpanish.Click += new EventHandler(this.LangSpanish_Click);
            multilangDialog.LangItali.Click += new EventHandler(this.LangItali_Click);
            multilangDialog.LangFrench.Click += new EventHandler(this.LangFrench_Click);
            multilangDialog.LangGerman.Click += new EventHandler(this.LangGerman_Click);
            multilangDialog.LangTR.Click += new EventHandler(this.LangTR_Click);
            multilangDialog.LangNO.Click += new EventHandler(this.LangNO_Click);
            multilangDialog.LangAR.Click += new EventHandler(this.LangAR_Click);

            multilangDialog.Load += new EventHandler(multilangDialog_Load);
            // KeyPreview lets the popup form see Escape before its child controls do, so
            // multilangDialog_KeyDown can close it.
            multilangDialog.KeyPreview = true;
            multilangDialog.KeyDown += new System.Windows.Forms.KeyEventHandler(multilangDialog_KeyDown);
            multilangDialog.FormClosed += new FormClosedEventHandler(multilangDialog_FormClosed);

            multilangDialog.Show(this);
            // timershow is started only after Show, so its timer runs while the popup is visible.
            multilangDialog.timershow.Enabled = true;
            MaskOrCalibration = (int)MaskOrCalibrationState.LANG_MODE;
        }

        private void multilangDialog_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the popup, returns to NORMAL, and re-enables device functions only
            // while a device is on.
            if (e.KeyCode == Keys.Escape)
            {
                multilangDialog.Close();
                MaskOrCalibration = (int)MaskOrCalibrationState.NORMAL;
                if (this.b_IsDeviceOn)
                {
                    EnableFunction(true);
                }
            }
        }

        /// <summary>
        /// Runs for every way the popup closes, including a language click, Escape, or a click
        /// elsewhere. This is the common point where device controls come back, but only if a
        /// device is on.
        /// </summary>
        private void multilangDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.b_IsDeviceOn)
            {
                EnableFunction(true);
            }
        }

        /// <summary>
        /// Stores the current Language and the Auto radio button state in application settings,
        /// then saves them. Each language handler calls this before reloading the UI text.
        /// </summary>
        public void writeSettingToINI()
        {
            string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

            Settings.Default.ActiveLanguage = Language;
            Settings.Default.AutoSetting = radioButtonAuto.Checked ? true : false;
            Settings.Default.Save();
        }

        /// <summary>
        /// The language handlers all share one order: close the popup, which re-enables controls
        /// through FormClosed, then return to NORMAL, set Language, save it, and finally reload the
        /// UI strings for that language.
        /// </summary>
        private void LangPort_Click(object sender, EventArgs e)
        {
            multilangDialog.Close();
            MaskOrCalibration = (int)MaskOrCalibrationState.NORMAL;
            Language = (int)LanguageMode.Portuguese;
            writeSettingToINI();
            LoadMLanguageUI(Language);
        }
        private void LangAR_Click(object sender, EventArgs e)
        {
            multilangDialog.Close();
            MaskOrCalibration = (int)MaskOrCalibrationState.NORMAL;
            Language = (int)LanguageMode.Arabic;
            writeSettingToINI();
            LoadMLanguageUI(Language);
        }
        private void LangNO_Click(object sender, EventArgs e)
        {
            multilangDialog.Close();
            MaskOrCalibration = (int)MaskOrCalibrationState.NORMAL;
            Language = (int)LanguageMode.Norwegian;
            writeSettingToINI();
            LoadMLanguageUI(Language);
        }
        private void LangTR_Click(object sender, EventArgs e)
        {
            multilangDialog.Close();
            MaskOrCalibration = (int)MaskOrCalibrationState.NORMAL;
            Language = (int)LanguageMode.Turkish;
            writeSettingToINI();
            LoadMLanguageUI(Language);
        }
        private void LangGerman_Click(object sender, EventArgs e)
        {
            multilangDialog.Close();
            MaskOrCalibration = (int)MaskOrCalibrationState.NORMAL;
            Language = (int)LanguageMode.German;
            writeSettingToINI();
            LoadMLanguageUI(Language);
        }
        private void LangFrench_Click(object sender, EventArgs e)
        {
            multilangDialog.Close();
            MaskOrCalibration = (int)MaskOrCalibrationState.NORMAL;
            Language = (int)LanguageMode.French;
            writeSettingToINI();
            LoadMLanguageUI(Language);
        }
        private void LangItali_Click(object sender, EventArgs e)
        {
            multilangDialog.Close();
            MaskOrCalibration = (int)MaskOrCalibrationState.NORMAL;
            Language = (int)LanguageMode.Italian;
            writeSettingToINI();
            LoadMLanguageUI(Language);
        }
        private void LangSpanish_Click(object sender, EventArgs e)
        {
            multilangDialog.Close();
            MaskOrCalibration = (int)MaskOrCalibrationState.NORMAL;
            Language = (int)LanguageMode.Spanish;
            writeSettingToINI();
            LoadMLanguageUI(Language);
        }
        private void Langswidish_Click(object sender, EventArgs e)
        {
            multilangDialog.Close();
            MaskOrCalibration = (int)MaskOrCalibrationState.NORMAL;
            Language = (int)LanguageMode.Swidish;
            writeSettingToINI();
            LoadMLanguageUI(Language);
        }
        private void LangDutch_Click(object sender, EventArgs e)
        {
            multilangDialog.Close();
            MaskOrCalibration = (int)MaskOrCalibrationState.NORMAL;
            Language = (int)LanguageMode.Dutch;
            writeSettingToINI();
            LoadMLanguageUI(Language);
        }
        private void LangPolish_Click(object sender, EventArgs e)
        {
            multilangDialog.Close();
            MaskOrCalibration = (int)MaskOrCalibrationState.NORMAL;
            Language = (int)LanguageMode.Polish;
            writeSettingToINI();
            LoadMLanguageUI(Language);
        }
        private void LangRU_Click(object sender, EventArgs e)
        {
            multilangDialog.Close();
            MaskOrCalibration = (int)MaskOrCalibrationState.NORMAL;
            Language = (int)LanguageMode.Russian;
            writeSettingToINI();


            LoadMLanguageUI(Language);
        }

        private void LangKO_Click(object sender, EventArgs e)
        {
            multilangDialog.Close();
            MaskOrCalibration = (int)MaskOrCalibrationState.NORMAL;
            Language = (int)LanguageMode.Korean;
            writeSettingToINI();


            LoadMLanguageUI(Language);
        }

        private void LangENG_Click(object sender, EventArgs e)
        {
            multilangDialog.Close();
            MaskOrCalibration = (int)MaskOrCalibrationState.NORMAL;
            Language = (int)LanguageMode.English;
            writeSettingToINI();

            LoadMLanguageUI(Language);
        }

        private void LangJap_Click(object sender, EventArgs e)
        {
            multilangDialog.Close();
            MaskOrCalibration = (int)MaskOrCalibrationState.NORMAL;
            Language = (int)LanguageMode.Japanese;
            writeSettingToINI();

            LoadMLanguageUI(Language);
        }

        private void LangSC_Click(object sender, EventArgs e)
        {
            multilangDialog.Close();
            MaskOrCalibration = (int)MaskOrCalibrationState.NORMAL;
            Language = (int)LanguageMode.SChinese;
            writeSettingToINI();


            LoadMLanguageUI(Language);
        }

        private void LangTC_Click(object sender, EventArgs e)
        {
            multilangDialog.Close();
            MaskOrCalibration = (int)MaskOrCalibrationState.NORMAL;
            Language = (int)LanguageMode.TChinese;
            writeSettingToINI();


            LoadMLanguageUI(Language);
        }

        /// <summary>
        /// Marks the active language by giving its button the pressed image. NoneSelected and any
        /// value not listed fall back to the English button, so exactly one button is highlighted.
        /// </summary>
        private void multilangDialog_Load(object sender, EventArgs e)
        {
            if (Language == (int)LanguageMode.NoneSelected)
            {
                multilangDialog.LangENG.Image = Resources.ico_lang_eng_p;
            }
            else if (Language == (int)LanguageMode.English)
            {
                multilangDialog.LangENG.Image = Resources.ico_lang_eng_p;
            }
            else if (Language == (int)LanguageMode.TChinese)
            {
                multilangDialog.LangTC.Image = Resources.ico_lang_tc_p;
            }
            else if (Language == (int)LanguageMode.Japanese)
            {
                multilangDialog.LangJap.Image = Resources.ico_lang_jp_p;
            }
            else if (Language == (int)LanguageMode.SChinese)
            {
                multilangDialog.LangSC.Image = Resources.ico_lang_sc_p;
            }
            else if (Language == (int)LanguageMode.Korean)
            {
                multilangDialog.LangKO.Image = Resources.ico_lang_kr_p;
            }
            else if (Language == (int)LanguageMode.Russian)
            {
                multilangDialog.LangRU.Image = Resources.ico_lang_rus_p;
            }
            else if (Language == (int)LanguageMode.Portuguese)
            {
                multilangDialog.LangPort.Image = Resources.ico_lang_port_p;
            }
            else if (Language == (int)LanguageMode.Dutch)
            {
                multilangDialog.LangDutch.Image = Resources.ico_lang_ned_p;
            }
            else if (Language == (int)LanguageMode.Swidish)
            {
                multilangDialog.Langswidish.Image = Resources.ico_lang_swe_p;
            }
            else if (Language == (int)LanguageMode.Polish)
            {
                multilangDialog.LangPolish.Image = Resources.ico_lang_po_p;
            }
            else if (Language == (int)LanguageMode.Spanish)
            {
                multilangDialog.LangSpanish.Image = Resources.ico_lang_es_p;
            }
            else if (Language == (int)LanguageMode.Italian)
            {
                multilangDialog.LangItali.Image = Resources.ico_lang_it_p;
            }
            else if (Language == (int)LanguageMode.French)
            {
                multilangDialog.LangFrench.Image = Resources.ico_lang_fr_p;
            }
            else if (Language == (int)LanguageMode.German)
            {
                multilangDialog.LangGerman.Image = Resources.ico_lang_ger_p;
            }
            else if (Language == (int)LanguageMode.Turkish)
            {
                multilangDialog.LangTR.Image = Resources.ico_lang_tuk_p;
            }
            else if (Language == (int)LanguageMode.Norwegian)
            {
                multilangDialog.LangNO.Image = Resources.ico_lang_nor_p;
            }
            else if (Language == (int)LanguageMode.Arabic)
            {
                multilangDialog.LangAR.Image = Resources.ico_lang_arb_p;
            }
            else
            {
                multilangDialog.LangENG.Image = Resources.ico_lang_eng_p;
            }
            // Looks up the popup by the window title "LangsForm" and brings it to the front if
            // found.
            IntPtr hwnd = Win32Api.FindWindow(null, "LangsForm");
            if (hwnd != IntPtr.Zero)
            {
                Win32Api.SetForegroundWindow(hwnd);
            }
        }

        private void pictureBoxmin_Click(object sender, EventArgs e)
        {
            // Leaves any non-normal mode before minimizing. The popup is closed only in LANG_MODE,
            // while other modes, such as calibration, just have their flag reset. Controls come
            // back only if a device is on.
            if (MaskOrCalibration != (int)MaskOrCalibrationState.NORMAL)
            {
                if (MaskOrCalibration == (int)MaskOrCalibrationState.LANG_MODE)
                {
                    multilangDialog.Close();
                }

                if (b_IsDeviceOn)
                {
                    EnableFunction(true);
                }

                MaskOrCalibration = (int)MaskOrCalibrationState.NORMAL;
            }

            WindowState = FormWindowState.Minimized;
        }

        private void notifyIcon1_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Normal;
        }

        private void pictureBoxclose_Click(object sender, EventArgs e)
        {
            Exit();
        }



        /// <summary>
        /// Starts a window drag from the custom title panel. It first drops any popup or mode, then
        /// records the window position and the click point inside the panel for
        /// Userpanel_MouseMove.
        /// </summary>
        private void Userpanel_MouseDown(object sender, MouseEventArgs e)
        {
            if (MaskOrCalibration != (int)MaskOrCalibrationState.NORMAL)
            {
                if (MaskOrCalibration == (int)MaskOrCalibrationState.LANG_MODE)
                {
                    multilangDialog.Close();
                }

                if (b_IsDeviceOn)
                {
                    EnableFunction(true);
                }

                MaskOrCalibration = (int)MaskOrCalibrationState.NORMAL;
            }

            IntPtr hwnd = Win32Api.FindWindow(null, this.ModelName);
            if (hwnd != IntPtr.Zero)
            {
                Win32Api.SetForegroundWindow(hwnd);
            }

            nOldWndLeft = this.Left;
            nOldWndTop = this.Top;

            nClickX = e.X;
            nClickY = e.Y;
        }

        private void Userpanel_MouseMove(object sender, MouseEventArgs e)
        {
            // Moves the window while the panel holds mouse capture. For example, a click at
            // (30,10) with the window at left 200, top 100, followed by a move to (40,15), gives
            // left 200 + 40 - 30 = 210 and top 100 + 15 - 10 = 105.
            if (Userpanel.Capture)
            {
                this.Top = e.Y + nOldWndTop - nClickY;
                this.Left = e.X + nOldWndLeft - nClickX;

                // The panel moves with the window, so later mouse coordinates are relative to the
                // new spot. Updating the stored origin keeps the next step from adding the offset
                // twice.
                nOldWndLeft = this.Left;
                nOldWndTop = this.Top;
            }
        }

        private void comboBoxS1_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Acts only while a device is on. Index 0 starts automatic calibration and any other
            // index starts manual calibration.
            if (b_IsDeviceOn)
            {
                if (comboBoxS1.SelectedIndex == 0)
                {
                    // Creates and starts a new one-second UI timer on each such selection. It also
                    // sets AUTO_CALIBARTION before StartKiller3 and the process box run.
                    _TimersTimerUI = new System.Windows.Forms.Timer();
                    _TimersTimerUI.Interval = 1000;
                    _TimersTimerUI.Tick += new EventHandler(TimerUI_Tick);
                    _TimersTimerUI.Start();

                    MaskOrCalibration = (int)MaskOrCalibrationState.AUTO_CALIBARTION;

                    StartKiller3(800);

                    UserProcessBoxOK("Anto Info.", ProcessStr, OKStr, CancelStr, false, Language, EDIGeneric);
                }
                else
                {
                    // Before manual calibration, the driver box is cleared and the mask box is
                    // checked in both pen modes.
                    checkBoxDriver.Checked = false;

                    if (PenMode == (int)PenState.PEN_TOUCH)
                    {
                        checkBoxMask.Checked = true;
                    }
                    else
                    {
                        checkBoxMask.Checked = true;
                    }

                    ManualCalibration();
                }
            }
        }

        /// <summary>
        /// entering picks the sign of N passed to DistortionCorrection: true gives +10, false gives
        /// -10. SPType 15 corrects 8 points on a 10240 x 7680 area. SPType 12 corrects only the
        /// first 4 on 20480 x 7680. Any other SPType sends MaskBuffer unchanged.
        /// </summary>
        private void ManualReduceMask(bool entering)
        {
            // Because distanceC is -10, N is +10 when entering and -10 otherwise. See
            // DistortionCorrection for how the sign moves points.
            int distanceC = -10;

            Point Origin = new Point(0, 0);

            float pOriginX = 0.0f, pOriginY = 0.0f;

            Point[] bufv = new Point[8];

            int i;

            if (SPType == 15)
            {
                for (i = 0; i < 8; i++)
                {
                    if (entering)
                    {
                        DistortionCorrection(10240, 7680,
                            Origin.X - 00,
                            Origin.Y - 00,
                            MaskBuffer[i].X,
                            MaskBuffer[i].Y,
                            -distanceC, ref pOriginX, ref pOriginY);
                    }
                    else
                    {
                        DistortionCorrection(10240, 7680,
                            Origin.X - 00,
                            Origin.Y - 00,
                            MaskBuffer[i].X,
                            MaskBuffer[i].Y,
                            distanceC, ref pOriginX, ref pOriginY);
                    }

                    // Results are truncated to int and then kept on the panel. Overshoot past the
                    // right or bottom edge is pinned to that edge, while a negative value becomes
                    // 16. For example, an entering corner at (10240,7680) comes out near
                    // (10528,7896) and is pinned back to (10240,7680).
                    MaskBuffer[i].X = (int)pOriginX;
                    MaskBuffer[i].Y = (int)pOriginY;

                    if (MaskBuffer[i].X > 10240)
                    {
                        MaskBuffer[i].X = 10240;
                    }
                    if (MaskBuffer[i].X < 0)
                    {
                        MaskBuffer[i].X = 16;
                    }
                    if (MaskBuffer[i].Y < 0)
                    {
                        MaskBuffer[i].Y = 16;
                    }
                    if (MaskBuffer[i].Y > 7680)
                    {
                        MaskBuffer[i].Y = 7680;
                    }
                }
            }
            else if (SPType == 12)
            {
                for (i = 0; i < 4; i++)
                {
                    if (entering)
                    {
                        DistortionCorrection(20480, 7680,
                            Origin.X - 00,
                            Origin.Y - 00,
                            MaskBuffer[i].X,
                            MaskBuffer[i].Y,
                            -distanceC, ref pOriginX, ref pOriginY);
                    }
                    else
                    {
                        DistortionCorrection(20480, 7680,
                            Origin.X - 00,
                            Origin.Y - 00,
                            MaskBuffer[i].X,
                            MaskBuffer[i].Y,
                            distanceC, ref pOriginX, ref pOriginY);
                    }

                    MaskBuffer[i].X = (int)pOriginX;
                    MaskBuffer[i].Y = (int)pOriginY;

                    // The same clamping applies on the 20480-wide area used for SPType 12.
                    if (MaskBuffer[i].X > 20480)
                    {
                        MaskBuffer[i].X = 20480;
                    }
                    if (MaskBuffer[i].X < 0)
                    {
                        MaskBuffer[i].X = 16;
                    }
                    if (MaskBuffer[i].Y < 0)
                    {
                        MaskBuffer[i].Y = 16;
                    }
                    if (MaskBuffer[i].Y > 7680)
                    {
                        MaskBuffer[i].Y = 7680;
                    }
                }
            }

            // Sends the whole MaskBuffer, together with the mask check box state, even when SPType
            // 12 corrected only its first four points.
            Worker f = new Worker(OpenHIDHandle, checkBoxMask.Checked, MaskBuffer);
            Thread testThread = new Thread(new ThreadStart(f.DoSetMaskWork));

            testThread.Start();

            do { } while (!testThread.IsAlive && !testThread.Join(0));

            byte value = 0;
            int timeout = 0;

            while (value != 0xFF)
            {
                value = f.RequestWait();

                Thread.Sleep(1);

                timeout++;

                if (timeout > CmdTimeout)
                {
                    f.RequestStop();
                    break;
                }
            }

            f.RequestMask(ref bufv);

            testThread.Abort();
        }

        private void ManualCalibrationReduceMaskSP12()
        {
            // distanceC of -5 makes N equal +5. Results go into bufv, so MaskBuffer itself is left
            // unchanged.
            int distanceC = -5;

            Point Origin = new Point(0, 0);

            float pOriginX = 0.0f, pOriginY = 0.0f;

            Point[] bufv = new Point[8];

            // Corrects four points on a 20480 x 7680 area, with no clamping. For example, corner
            // (20480,7680) gives dX 10240, dY 3840, C about 1.00703, and a result near
            // (20552,7707). bufv entries 4 to 7 stay at (0,0) and are sent as they are.
            for (int i = 0; i < 4; i++)
            {
                DistortionCorrection(20480, 7680,
                    Origin.X,
                    Origin.Y,
                    MaskBuffer[i].X,
                    MaskBuffer[i].Y,
                    -distanceC, ref pOriginX, ref pOriginY);

                bufv[i].X = (int)pOriginX;
                bufv[i].Y = (int)pOriginY;
            }

            Worker f = new Worker(OpenHIDHandle, checkBoxMask.Checked, bufv);
            Thread testThread = new Thread(new ThreadStart(f.DoSetMaskWork));

            testThread.Start();

            do { } while (!testThread.IsAlive && !testThread.Join(0));

            byte value = 0;
            int timeout = 0;

            while (value != 0xFF)
            {
                value = f.RequestWait();

                Thread.Sleep(1);

                timeout++;

                if (timeout > CmdTimeout)
                {
                    f.RequestStop();
                    break;
                }
            }

            f.RequestMask(ref bufv);

            testThread.Abort();
        }

        private void ManualCalibrationReduceMaskSP15()
        {
            int distanceC = -5;

            Point Origin = new Point(0, 0);

            float pOriginX = 0.0f, pOriginY = 0.0f;

            Point[] bufv = new Point[8];

            // Corrects all eight points on a 10240 x 7680 area with N = +5, without clamping. For
            // example, corner (10240,7680) gives C = 1.028125 and a result near (10384,7788).
            for (int i = 0; i < 8; i++)
            {
                DistortionCorrection(10240, 7680,
                    Origin.X - 00,
                    Origin.Y - 00,
                    MaskBuffer[i].X,
                    MaskBuffer[i].Y,
                    -distanceC, ref pOriginX, ref pOriginY);

                bufv[i].X = (int)pOriginX;
                bufv[i].Y = (int)pOriginY;
            }

            Worker f = new Worker(OpenHIDHandle, checkBoxMask.Checked, bufv);
            Thread testThread = new Thread(new ThreadStart(f.DoSetMaskWork));

            testThread.Start();

            do { } while (!testThread.IsAlive && !testThread.Join(0));

            byte value = 0;
            int timeout = 0;

            while (value != 0xFF)
            {
                value = f.RequestWait();

                Thread.Sleep(1);

                timeout++;

                if (timeout > CmdTimeout)
                {
                    f.RequestStop();
                    break;
                }
            }

            f.RequestMask(ref bufv);

            testThread.Abort();
        }

        /// <summary>
        /// Applies a radial correction around the area's centre, moved by offsetx and offsety. Each
        /// point's offset from the centre is scaled by C = (1 - N/100) + (N/100) * r^2 / refX^2.
        /// Points at distance refX from the centre stay put, while other points move inward or
        /// outward depending on the sign of N and their distance.
        /// </summary>
        public void DistortionCorrection(int Swidth, int Sheight, int offsetx, int offsety,
          float disX, float disY, int N, ref float PreoriX, ref float PreoriY)
        {
            int screenwidth = Swidth;
            int screenheight = Sheight;

            int dX;
            int dY;

            float TouchX, TouchY;

            float ReOriginx, ReOriginy;

            ReOriginx = offsetx;
            ReOriginy = offsety;

            float refX = (float)(0.5 * screenwidth);
            float refY = (float)(0.5 * screenheight);

            float original_refX = ReOriginx + refX;
            float original_refY = ReOriginy + refY;

            // The offsets from the centre are truncated to int before scaling, so fractional input
            // positions lose their fraction here.
            dX = (int)(disX - original_refX);
            dY = (int)(disY - original_refY);

            double C, S;
            double K1, K2;

            // Worked example with a width of 10240 and N = 10: refX is 5120, so K1 = 0.9 and K2 =
            // 0.1 / 26214400.
            K1 = (float)(1 - N * 0.01);
            K2 = (float)((N * 0.01) / Math.Pow(refX, 2));

            // For corner (10240,7680) with refY 3840, dX is 5120 and dY is 3840. S is then
            // 40960000, and C = 0.9 + 0.15625 = 1.05625. With N = -10 the same corner gives C =
            // 0.94375.
            S = Math.Pow(dX, 2) + Math.Pow(dY, 2);

            C = K1 + K2 * S;

            // The corner then maps to 5120 + 5120 * 1.05625 = 10528 and 3840 + 3840 * 1.05625 =
            // 7896. The centre itself always maps to itself because its offset is zero.
            double x1 = original_refX + dX * C;
            double y1 = original_refY + dY * C;

            PreoriX = (float)x1;

            PreoriY = (float)y1;
        }

        private bool UVCConnect()
        {
            bool started = false;

            // Configures and starts the camera only if LoadUVC reports success. The resolutions
            // are taken from the entries selected in the two combo boxes.
            if (LoadUVC() == true)
            {
                if (videoDevice != null)
                {
                    if ((videoCapabilities != null) && (videoCapabilities.Length != 0))
                    {
                        videoDevice.VideoResolution = videoCapabilities[videoResolutionsCombo.SelectedIndex];
                    }

                    if ((snapshotCapabilities != null) && (snapshotCapabilities.Length != 0))
                    {
                        // In this branch snapshots are turned off, while the other branch turns
                        // them on.
                        videoDevice.ProvideSnapshots = false;
                        videoDevice.SnapshotResolution = snapshotCapabilities[snapshotResolutionsCombo.SelectedIndex];
                    }

                    textBoxMSG.Text = "UVC ON >>";

                    this.EnableConnectionControls(false);
                    label14.Text = "裝置運作中...";

                    // The frame handler is attached just before Start, so frames go to
                    // videoDevice_NewFrame from the first one onward. timer1 is enabled only after
                    // capture has begun.
                    videoDevice.NewFrame += new NewFrameEventHandler(videoDevice_NewFrame);
                    videoDevice.Start();

                    this.timer1.Enabled = true;

                    started = true;
                }
                else
                {
                    bool Control_Empty = false;

                    // Calls LoadUVC a second time, and shows the no-device warning when that call
                    // returns false.
                    Control_Empty = LoadUVC();

                    if (Control_Empty == false)
                    {
                        UserAboutBox(this.Text, NoDevice, "OK", (int)DialogType.Warning);
                    }
                    else
                    {
                        if ((videoCapabilities != null) && (videoCapabilities.Length != 0))
                        {
                            videoDevice.VideoResolution = videoCapabilities[videoResolutionsCombo.SelectedIndex];
                        }

                        if ((snapshotCapabilities != null) && (snapshotCapabilities.Length != 0))
                        {
                            videoDevice.ProvideSnapshots = true;
                            videoDevice.SnapshotResolution = snapshotCapabilities[snapshotResolutionsCombo.SelectedIndex];
                        }

                        textBoxMSG.Text = "UVC ON >>";

                        this.EnableConnectionControls(false);
                        label14.Text = "裝置運作中...";

                        videoDevice.NewFrame += new NewFrameEventHandler(videoDevice_NewFrame);
                        videoDevice.Start();

                        // Waits 100 ms after starting capture before enabling timer1.
                        Thread.Sleep(100);

                        this.timer1.Enabled = true;

                        started = true;
                    }
                }
            }

            return started;
        }

        private void pictureBox2_Click(object sender, EventArgs e)
        {
            string DeviceInfo = "";

            string ver1 = "5.1.1";

            // The LE suffix is added to both version strings when SimpleCalibrationMode is set.
            if (SimpleCalibrationMode)
            {
                ver1 += " LE";
            }

            string ver2 = "3.3.6 ";

            if (SimpleCalibrationMode)
            {
                ver2 += " LE";
            }

            string version = "";

            // With a device on, the version string is chosen by SPType: 15 picks the first, 12
            // picks the second, and any other value leaves it empty. The firmware text is then
            // fetched from the device.
            if (b_IsDeviceOn)
            {
                if (SPType == 15)
                {
                    version = ver1;
                }
                else if (SPType == 12)
                {
                    version = ver2;
                }

                // PID1 must contain at least one '&'. The segment after the first '&' is appended,
                // and without an '&' indexing pidParts[1] throws.
                string[] pidParts = this.PID1.Split(new char[] { '&' });

                if (CurtainType == 1)
                {
                    version = version + "  " + pidParts[1];
                }
                else
                {
                    version = version + "  " + pidParts[1];
                }

                DeviceInfo = GetFWVersion(false);
            }
            else
            {
                // With no device on, only the first version string is shown, and the device info
                // stays empty.
                version = ver1;
            }

            UserAboutBox(this.VerStr, DeviceInfo, version, OKStr, Language);
        }

        private void autoToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void buttonStart_MouseUp(object sender, MouseEventArgs e)
        {

        }

        private void buttonStart_MouseDown(object sender, MouseEventArgs e)
        {

        }
    }
}
