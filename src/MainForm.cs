/*
 * Runs the main window of a camera-based touch and pen device tool. The constructor fills default
 * values and per-model tables. The load handler Form1_Load then picks a UI language and scans HID
 * device paths for two model strings. For the model it finds, it copies that model's tables into
 * the active fields, starts the reader thread, reads the device status, sets the calibration
 * target and finally sets StartOK. timersTimer_Elapsed reads StartOK to decide whether startup
 * stalled; it retries through a reload or exits on the third try, keeping the count in saved
 * settings. f32_Undistort_Center_32 corrects a raw point with a radial polynomial around 0x4000.
 */
namespace HIDSP15
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Threading;
    using System.Timers;
    using System.Windows.Forms;

    public partial class MainForm : Form
    {
        /// <summary>
        /// Corrects one raw point for radial distortion and writes the result, as an offset from
        /// 0x4000 on each axis, to cal_x and cal_y. The corrected squared radius is f32_PF·r² +
        /// f32_PE·r⁴ + f32_PD·r⁶ + f32_PC·r⁸ + f32_PB·r¹⁰ + f32_PA·r¹², where r is the adjusted
        /// offset scaled by f32_NORM_LENS. Worked case: PF = 1, the other terms 0, both lens
        /// factors 1, adjust 0, input (3, -4). Then r² = 25 and the x share is 0.36, so 9 and 16
        /// give offsets 3 and 4, and the result is (16387, 16380).
        /// </summary>
        private void f32_Undistort_Center_32(int row_x, int row_y, ref int cal_x, ref int cal_y)
        {
            bool negativeX = false;
            bool negativeY = false;

            // The polynomial sum starts from this constant term, so with every other coefficient
            // at zero the radius is only scaled by f32_PF.
            double r_r = f32_PF;

            double adjust_x = f32_ADJUST_X;
            double adjust_y = f32_ADJUST_Y;

            // Both outputs start from 0x4000 (16384), and the corrected offsets are added to or
            // taken from that value.
            double x_res = 0x4000;
            double y_res = 0x4000;

            double pa = f32_PA;
            double pb = f32_PB;
            double pc = f32_PC;
            double pd = f32_PD;
            double pe = f32_PE;

            double dx = row_x;
            double dy = row_y;

            // The adjustment moves the correction centre, so the sign test below sees the offset
            // after the shift and not the raw coordinate.
            dx += adjust_x;
            dy += adjust_y;

            // The sign is saved here because squaring below drops it, and the square roots at the
            // end only give magnitudes; the flags put the direction back when the offsets are
            // applied.
            if (dx < 0.0)
            {
                negativeX = true;
            }

            if (dy < 0.0)
            {
                negativeY = true;
            }

            dx *= f32_NORM_LENS;
            dy *= f32_NORM_LENS;

            // From here dx and dy hold squared components, which the x share needs to split the
            // corrected radius back out.
            dx *= dx;
            dy *= dy;

            double rSquared = dx + dy;
            // The x share of r² keeps the point's direction, so the corrected radius can be split
            // back into x and y. If both offsets are zero, rSquared is zero and the share is taken
            // as 0, so the point stays on the centre instead of 0/0 giving NaN.
            double xShare = rSquared == 0.0 ? 0.0 : dx / rSquared;

            // Every even power up to r¹² (r² times r10) comes from repeated products of r², so no
            // Pow call is needed; r10 holds r¹⁰ as r⁴·r⁶.
            double r4 = rSquared * rSquared;
            double r6 = r4 * rSquared;
            double r8 = r4 * r4;
            double r10 = r4 * r6;

            r_r += (pa * r10) + (pb * r8) + (pc * r6);
            r_r += (pd * r4) + (pe * rSquared);
            // Multiplying the polynomial by r² turns the scale factor into a corrected squared
            // radius, which is why the components are square-rooted afterwards.
            r_r *= rSquared;

            // The corrected r² is split in the same ratio as the original squared components, so
            // the point keeps its direction and only its distance from the centre changes.
            dx = xShare * r_r;
            dy = r_r - dx;
            dx = System.Math.Sqrt(dx);
            dy = System.Math.Sqrt(dy);

            // Undoes the earlier normalisation so the offsets return to raw coordinate units
            // before they are applied around 0x4000.
            dx *= f32_INV_NORM_LENS;
            dy *= f32_INV_NORM_LENS;

            if (negativeX)
            {
                x_res -= dx;
            }
            else
            {
                x_res += dx;
            }
            if (negativeY)
            {
                y_res -= dy;
            }
            else
            {
                y_res += dy;
            }
            // The cast truncates toward zero, so a fractional result such as 16387.9 becomes
            // 16387.
            cal_x = (int)x_res;
            cal_y = (int)y_res;
        }

        /// <summary>
        /// Sets every default before InitializeComponent runs. Many of these values are only
        /// working copies: Form1_Load replaces the active threshold, gain, exposure and mask tables
        /// with the SP15 or SP12 set once it finds a device.
        /// </summary>
        public MainForm()
        {
            // Stay as a single space when no listed device path matches, because Form1_Load only
            // fills them on a match.
            USBDevicePID = " ";
            USBUVCDevicePID = " ";

            // Form1_Load tests each HID device path for these substrings: the first pair selects
            // the SP15 setup and the second pair the SP12 setup. The PID1 pair can be replaced
            // from saved settings when OpenModifyPIDUI is set.
            PID1 = "hid#vid_1c4d&pid_0503&mi_01";
            UVCDevicePID1 = "vid_1c4d&pid_0503&mi_03";
            PID2 = "hid#vid_1c4d&pid_0407&mi_01";
            UVCDevicePID2 = "vid_1c4d&pid_0407&mi_03";

            WellaroSP15 = "";
            WellaroSP12 = "";

            // Form1_Load uses ModelName as the window text, and as the title prefix when
            // EDIGeneric is true.
            ModelName = "Optical Touch 16";

            NewEDICurtainOnly = true;
            EDIGeneric = true;
            CurtainType = 1;
            EDIOnly = true;

            NewDistortion = true;
            KitModle = true;

            // The per-model pen values are copied into PenModeThreshold, PenModeExposure and
            // PenModeGain by whichever model branch matches in Form1_Load.
            PenModeThresholdSP15 = 230;
            PenModeExposureSP15 = 180;
            PenModeGainSP15 = 60;

            PenModeThresholdSP12 = 200;
            PenModeExposureSP12 = 35;
            PenModeGainSP12 = 35;

            TouchModeThresholdSP15CT = 57;
            TouchModeThresholdSP15EDI = 120;
            TouchModeThresholdSP12CT = 0x2a;
            TouchModeThresholdSP12EDI = 0x4b;

            TouchModeExposureSP15CT = 300;
            TouchModeExposureSP15EDI = 215;
            TouchModeExposureSP12CTLaser = 30;
            TouchModeExposureSP12CTNormal = 40;
            TouchModeExposureSP12EDI = 100;

            TouchModeGainSP15CT = 100;
            TouchModeGainSP15EDI = 195;
            TouchModeGainSP12CTLaser = 85;
            TouchModeGainSP12CTNormal = 90;
            TouchModeGainSP12EDI = 230;

            // Form1_Load copies one of these two gain ranges into GainMax and GainMin, according
            // to the curtain type it reads from the device.
            GainMaxEDI = 140;
            GainMinEDI = 40;
            GainMaxCT = 230;
            GainMinCT = 24;

            // Indexed by UserMode in Form1_Load for SP15 with curtain type 0, so it needs one
            // entry for each user mode value 0 to 2.
            ExposuseMode = new int[] { 150, 220, 300 };

            // SMMode and THMode start as placeholders; Form1_Load points them at the model table
            // that matches the detected device and pen setting.
            SMModeSP15 = new int[] { 3, 3, 3, 3, 3 };
            SMModeSP12 = new int[] { 6, 6, 6, 6, 6 };
            SMMode = new int[] { 3, 3, 3, 3, 3 };

            // Each threshold table holds five entries, the same length as SMMode and THMode, which
            // point at one of them.
            THModeSP12_Touch = new int[] { 110, 70, 55, 45, 30 };
            THModeSP12_Touch_EDI = new int[] { 130, 110, 90, 70, 45 };

            THModeSP12_Pen = new int[] { 150, 140, 90, 55, 30 };
            THModeSP15_Pen = new int[] { 220, 180, 130, 100, 80 };

            THModeSP15_Touch = new int[] { 140, 130, 120, 110, 100 };
            THMode = new int[] { 1, 1, 1, 1, 1 };

            DefaultSensivity = 5;
            CTProjector = 1;

            PixelsTH = 4;
            CircleRadius = 20f;

            CmdTimeout = 180;
            Globaldev = new HIDDev();
            MaskBuffer = new Point[8];
            MaskBufferDraw = new Point[8];
            MaskBufferTemp = new Point();
            GainMaskBuffer = new Point[8];
            GainMaskBufferCitrine = new Point[8];
            // 0x1e is 30, the same length as dstX and dstY below, so the source and destination
            // coordinate arrays can be paired index by index.
            srcX = new float[0x1e];
            srcY = new float[0x1e];
            // 0x41 is 65 bytes; button4 hands this buffer to its Worker.
            InputPacketBufferUART = new byte[0x41];
            // All capture buffers share the same 0x500 width and 0x200 height.
            _UVCPointBmpTemp1 = new Bitmap(0x500, 0x200, PixelFormat.Format24bppRgb);
            this._UVCPointBmpTemp2 = new Bitmap(0x500, 0x200, PixelFormat.Format24bppRgb);
            this._UVCPointBmpTemp3 = new Bitmap(0x500, 0x200, PixelFormat.Format24bppRgb);
            this._UVCPointBmpTempFinal = new Bitmap(0x500, 0x200, PixelFormat.Format24bppRgb);
            calibrationMargin = .05f;
            this.autoMsgDialg = new AutoMsgForm();
            dstX = new float[30];
            dstY = new float[30];
            AutoPoints = new Point[0x1a];
            this.ResearchPIC = new Bitmap(0x500, 0x200, PixelFormat.Format24bppRgb);
            this.ResearchPICGain = new Bitmap(0x500, 0x200, PixelFormat.Format24bppRgb);
            this._UVCnoPointBmp = new Bitmap(0x500, 0x200, PixelFormat.Format24bppRgb);
            this._UVCPointBmp = new Bitmap(0x500, 0x200, PixelFormat.Format24bppRgb);
            this._UVCPointBmp2 = new Bitmap(0x500, 0x200, PixelFormat.Format24bppRgb);
            this._UVCPointBmp3 = new Bitmap(0x500, 0x200, PixelFormat.Format24bppRgb);
            this._UVCWhiteBmp = new Bitmap(0x500, 0x200, PixelFormat.Format24bppRgb);
            // A 0x40 by 0x80 grid, that is 64 rows of 128 bytes.
            NewRegionGain = new byte[0x40, 0x80];
            MyDocumentsfildir = "";
            detectlanguage = "HIDSP15.Res.LangStr." + System.Globalization.CultureInfo.CurrentCulture.Name;
            NoDevice = "No TouchDriver+ devices found.";
            screenWidth = Screen.PrimaryScreen.Bounds.Width;
            screenHeight = Screen.PrimaryScreen.Bounds.Height;
            // int.Parse throws FormatException if GetOS returns anything that is not a plain
            // integer, which would stop construction.
            OSVersionNum = int.Parse(GetOS());
            CalibrationAccuracy = 1;

            NewPoint = new Point[30];

            //AutoMask ratio
            AutoMaskArrayRatioX = new float[] { 0.06f, 0.0f, 0.06f, 0.05f, 0.10f, 0.0f, 0.10f, 0.05f };
            // Each ratio array holds eight entries, the same count as MaskBuffer. The unsuffixed
            // arrays are defaults; Form1_Load later points them at the SP15 or SP12 set, so after
            // detection they share those array objects.
            AutoMaskArrayRatioY = new float[] { 0.05f, 0.05f, 0.05f, 0.0f, 0.06f, 0.07f, 0.06f, 0.0f };
            AutoMaskArrayRatioXD = new float[] { 0.07f, 0.0f, 0.07f, 0.10f, 0.10f, 0.0f, 0.10f, 0.10f };
            AutoMaskArrayRatioYD = new float[] { 0.06f, 0.05f, 0.06f, 0.0f, 0.05f, 0.07f, 0.05f, 0.0f };

            // The SP12 ratios, assigned to the active AutoMask fields when an SP12 device path
            // matches.
            AutoMaskArrayRatioXSP12 = new float[] { (float)0.095, (float)0, (float)0.097, (float)0.05, (float)0.18, (float)0, (float)0.18, (float)0.05 };
            AutoMaskArrayRatioYSP12 = new float[] { (float)0.04, (float)0.05, (float)0.04, (float)0, (float)0.09, (float)0.07, (float)0.09, (float)0 };
            AutoMaskArrayRatioXDSP12 = new float[] { (float)0.085, (float)0, (float)0.078, (float)0.1, (float)0.18, (float)0, (float)0.2, (float)0.1 };
            AutoMaskArrayRatioYDSP12 = new float[] { (float)0.045, (float)0.05, (float)0.045, (float)0, (float)0.065, (float)0.07, (float)0.07, (float)0 };

            // The SP15 ratios, assigned to the active AutoMask fields when an SP15 device path
            // matches.
            AutoMaskArrayRatioXSP15 = new float[] { (float)0.07, (float)0, (float)0.075, (float)0.065, (float)0.17, (float)0, (float)0.15, (float)0.065 };
            AutoMaskArrayRatioYSP15 = new float[] { (float)0.055, (float)0.065, (float)0.055, (float)0, (float)0.085, (float)0.10, (float)0.083, (float)0 };
            AutoMaskArrayRatioXDSP15 = new float[] { (float)0.07, (float)0, (float)0.07, (float)0.1, (float)0.13, (float)0, (float)0.13, (float)0.13 };
            AutoMaskArrayRatioYDSP15 = new float[] { (float)0.06, (float)0.07, (float)0.06, (float)0, (float)0.08, (float)0.12, (float)0.08, (float)0 };

            imagedelta = 40;
            imagefilter = 4;

            warper = new CalibrationMapping();
            this.troubleDialg = new TroubleViewerForm();
            installationDialg = new TInstallForm();
            ManualMaskPointIndex = 1;
            Passflag = true;
            TouchDeviceFlag = true;
            TouchconnecStr = "Light Curtain is ready to use.";
            ClickStr = "The driver software installed successfully.";
            timersTimer = new System.Timers.Timer();
            // Starts from the bare defaults; Form1_Load adds the numericUpDownX and numericUpDownY
            // values once the controls exist.
            f32_ADJUST_X = defaultx;
            f32_ADJUST_Y = defaulty;

            RectWmax = 10;
            RectWmin = 6;
            // 0xf is 15, one slot for each entry of CheckPointPos.
            deltarecord = new int[0xf];
            checkPointflag = new int[0xf];
            // A grid of five columns (x = 30, 495, 960, 1425, 1890) by three rows (y = 30, 540,
            // 1050), giving 15 points.
            CheckPointPos = new Point[]{ new Point(30, 30), new Point(30, 540), new Point(30, 0x41a), new Point(0x1ef, 30), new Point(0x1ef, 540), new Point(0x1ef, 0x41a), new Point(960, 30),
                             new Point(960, 540), new Point(960, 0x41a), new Point(0x591, 30), new Point(0x591, 540), new Point(0x591, 0x41a), new Point(0x762, 30), new Point(0x762, 540), new Point(0x762, 0x41a) };
            TempStr = "The display mode has been changed.Please do calibration again.";
            PMONOFFObject = new ONOFFClass();
            OpenCapabilities = new Win32Api.HidCaps();
            CompareDevice = new Win32Api.HIDD_ATTRIBUTES();
            NewFrameTest = new Bitmap(640, 480);
            DynamaicGain = true;
            this.defaultLangFont = "Arial";
            this.defaultKOLangFont = "新細明體";
            DataArray = new byte[8192];
            DataArrayCitrine = new float[8192];
            // 0x19 is 25 entries in each of the three touch-down arrays.
            PArrayDown = new int[0x19];
            ArrayTouchDownCount = new int[0x19];
            ArrayTouchDownTotal = new int[0x19];
            // Runs last, so the controls do not exist while the fields above are set; anything
            // that touches controls, such as LoadMLanguageUI, has to wait for Form1_Load.
            this.InitializeComponent();
        }

        /// <summary>
        /// Sets Language and RTLactive from the current culture, using the same numbering that
        /// LoadMLanguageUI maps to resource names; only Arabic sets RTLactive to true.
        /// </summary>
        private void adjustCulture()
        {
            // Only the two-letter language prefix is compared, so any region of a language maps
            // the same way, apart from Chinese, which is split below.
            string currentlang = System.Globalization.CultureInfo.CurrentCulture.Name.Substring(0, 2);
            switch (currentlang)
            {
                case "zh":
                    // Only the exact name zh-CN gives 3; every other zh culture gives 2.
                    if ((System.Globalization.CultureInfo.CurrentCulture.Name == "zh-CN"))
                    {
                        Language = 3;
                    }
                    else
                    {
                        Language = 2;
                    }
                    RTLactive = false;
                    break;
                case "en":
                    Language = 1;
                    RTLactive = false;
                    break;
                case "ja":
                    Language = 4;
                    RTLactive = false;
                    break;
                case "fr":
                    Language = 13;
                    RTLactive = false;
                    break;
                case "de":
                    Language = 14;
                    RTLactive = false;
                    break;
                case "es":
                    Language = 11;
                    RTLactive = false;
                    break;
                case "it":
                    Language = 12;
                    RTLactive = false;
                    break;
                case "ar":
                    Language = 17;
                    RTLactive = true;
                    break;
                case "ko":
                    Language = 5;
                    RTLactive = false;
                    break;
                case "pt":
                    Language = 7;
                    RTLactive = false;
                    break;
                case "ru":
                    Language = 6;
                    RTLactive = false;
                    break;
                case "nl":
                    Language = 8;
                    RTLactive = false;
                    break;
                case "pl":
                    Language = 10;
                    RTLactive = false;
                    break;
                case "tr":
                    Language = 15;
                    RTLactive = false;
                    break;
                // Both Norwegian codes give 16, which LoadMLanguageUI loads as the "no" resource.
                // A culture with no case falls back to 1, the English resource.
                case "nn":
                case "nb":
                    Language = 16;
                    RTLactive = false;
                    break;
                default:
                    Language = 1;
                    RTLactive = false;
                    break;
            }
        }

        /// <summary>
        /// Startup watchdog. If the timer fires before Form1_Load has set StartOK and a known
        /// device was found, it counts a failed start in saved settings. The first two failures
        /// reload; the third resets the count, shows Msg_UVCERROR and exits. Trace: GGcounter 0
        /// becomes 1 and reloads, 1 becomes 2 and reloads, 2 becomes 3 and exits.
        /// </summary>
        private void timersTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Stopping first keeps the handler from firing again while it reloads or exits.
            this.timersTimer.Stop();
            // When startup has not finished and PIDFIND is false, nothing happens and the timer
            // stays stopped.
            if (StartOK == false)
            {
                if (HIDSP15.Properties.Settings.Default.PIDFIND == true)
                {
                    // The count is saved before the comparison, so the attempt is recorded even if
                    // the reload or exit that follows never returns here.
                    HIDSP15.Properties.Settings.Default.GGcounter++;
                    HIDSP15.Properties.Settings.Default.Save();
                    if (HIDSP15.Properties.Settings.Default.GGcounter < 3)
                    {

                        // The timer is closed before the reload rather than only stopped.
                        timersTimer.Close();

                        btn_reload_Click(null, null);
                        return;
                    }
                    else
                    {
                        // The counter is cleared before exiting, so the next launch starts again
                        // with two reload attempts.
                        StartKiller3(2000);
                        HIDSP15.Properties.Settings.Default.GGcounter = 0;
                        HIDSP15.Properties.Settings.Default.Save();
                        UserResetBoxFail("Anto Info.", Msg_UVCERROR, OKStr, CancelStr, false, Language);
                        Thread.Sleep(2000);
                        Exit();
                        return;
                    }

                }
            }
            else
            {
                // A startup that completed clears the failure count.
                HIDSP15.Properties.Settings.Default.GGcounter = 0;
                HIDSP15.Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Startup order matters: language, then device detection by path, then the reader thread.
        /// When a device is found it reads the curtain type, gain and exposure, background and MCU
        /// setup, and the display refresh. After that come the UI setup, an optional reset to
        /// defaults, the calibration target and the adjust offsets. StartOK is set only at the end,
        /// which tells timersTimer_Elapsed that loading finished.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {

            this.Text = ModelName;

            string strTemp = CheckAspectRatio();
            label17.Text = strTemp;

            label18.Text = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width.ToString() + "x" + System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height.ToString();
            MyDocumentsfildir = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);


            // Lets the saved PID strings replace the SP15 pair before the device scan uses them.
            if (this.OpenModifyPIDUI)
            {
                PID1 = HIDSP15.Properties.Settings.Default.SP15DevicePID;
                UVCDevicePID1 = HIDSP15.Properties.Settings.Default.SP15DeviceUVCPID;
            }
            Language = HIDSP15.Properties.Settings.Default.ActiveLanguage;
            PenMode = HIDSP15.Properties.Settings.Default.PenOrTouch;
            Sensitivity = HIDSP15.Properties.Settings.Default.Sensitivity;
            // UserMode 0, 1 and 2 each check one size menu item; any other value checks none.
            UserMode = HIDSP15.Properties.Settings.Default.UserMode; switch (UserMode)
            {
                case 0:
                    this.toolStripMenuItemsmall.Checked = true;
                    break;
                case 1:
                    this.toolStripMenuItemmiddle.Checked = true;
                    break;
                case 2:
                    this.toolStripMenuItemLarge.Checked = true;
                    break;
            }

            // A saved Language of 0 means none was chosen yet, so it is taken from the system
            // culture and then written back through writeSettingToINI.
            if (Language != 0)
            {
                LoadMLanguageUI(Language);
            }
            else
            {
                adjustCulture();
                LoadMLanguageUI(Language);
                writeSettingToINI();
            }

            // Each listed device path is tested in turn. The loop breaks on the first SP15 or SP12
            // match; each path before that match sets PIDFIND to false and SPType to 0, and the
            // match then overwrites them. If nothing matches, b_IsDeviceOn keeps its previous
            // value.
            DevList = HIDBrowse.Browse();
            foreach (HIDInfo test in DevList)
            {
                if ((test.Path.Contains(PID1)))
                {
                    HIDSP15.Properties.Settings.Default.PIDFIND = true;
                    HIDSP15.Properties.Settings.Default.Save();

                    USBDevicePID = PID1;
                    USBUVCDevicePID = UVCDevicePID1;

                    if (!EDIGeneric)
                    {
                        labelTitle.Text = WellaroSP15;
                    }
                    else
                    {
                        labelTitle.Text = ModelName + WellaroSP15;
                    }
                    b_IsDeviceOn = true;
                    SPType = 15;

                    // These are reference assignments, so SMMode, THMode and the AutoMask fields
                    // now share the SP15 array objects rather than holding copies.
                    SMMode = SMModeSP15;
                    if (PenMode == 0)
                    {
                        THMode = THModeSP15_Pen;
                        // The size menu item is shown only for SP15 in touch mode; the SP12 branch
                        // leaves its visibility unchanged.
                        this.toolStripMenuItemSize.Visible = false;
                    }
                    else
                    {
                        THMode = THModeSP15_Touch;
                        this.toolStripMenuItemSize.Visible = true;
                    }
                    PenModeThreshold = PenModeThresholdSP15;
                    PenModeExposure = PenModeExposureSP15;
                    PenModeGain = PenModeGainSP15;
                    this.notifyIcon1.Text = labelTitle.Text;
                    AutoMaskArrayRatioX = AutoMaskArrayRatioXSP15;
                    AutoMaskArrayRatioY = AutoMaskArrayRatioYSP15;
                    AutoMaskArrayRatioXD = AutoMaskArrayRatioXDSP15;
                    AutoMaskArrayRatioYD = AutoMaskArrayRatioYDSP15;

                    break;

                }
                else if (test.Path.Contains(PID2))
                {
                    HIDSP15.Properties.Settings.Default.PIDFIND = true;
                    HIDSP15.Properties.Settings.Default.Save();

                    USBDevicePID = PID2;
                    USBUVCDevicePID = UVCDevicePID2;

                    if (!EDIGeneric)
                    {
                        labelTitle.Text = WellaroSP12;
                    }
                    else
                    {
                        labelTitle.Text = ModelName + WellaroSP12;
                    }
                    b_IsDeviceOn = true;

                    SPType = 12;

                    // Only the SP12 branch changes these two numeric controls.
                    numeric_AGain.Enabled = true;
                    numericUpGAGC2.Enabled = false;

                    SMMode = SMModeSP12;
                    if (PenMode == 0)
                    {
                        THMode = THModeSP12_Pen;
                    }
                    else
                    {
                        THMode = THModeSP12_Touch;
                    }
                    PenModeThreshold = PenModeThresholdSP12;
                    PenModeExposure = PenModeExposureSP12;
                    PenModeGain = PenModeGainSP12;
                    this.notifyIcon1.Text = labelTitle.Text;
                    AutoMaskArrayRatioX = AutoMaskArrayRatioXSP12;
                    AutoMaskArrayRatioY = AutoMaskArrayRatioYSP12;
                    AutoMaskArrayRatioXD = AutoMaskArrayRatioXDSP12;
                    AutoMaskArrayRatioYD = AutoMaskArrayRatioYDSP12;

                    break;

                }
                else
                {
                    this.notifyIcon1.Text = labelTitle.Text = ModelName; //no pid
                    SPType = 0;
                    HIDSP15.Properties.Settings.Default.PIDFIND = false;
                    HIDSP15.Properties.Settings.Default.Save();
                }
            }

            // The reader thread starts even when no device was found.
            ShowData = new HIDProcDelegate(ShowHIDData);
            Read_Write_Thread = new Thread(new ThreadStart(ReadDataThread));
            Read_Write_Thread.Start();

            if (b_IsDeviceOn)
            {
                ListForHidDevice(CompareDevice, string.Empty, 0, 3, false, false, 0);
                if (VID_List.Items.Count > 0)
                {
                    VID_List.SelectedIndex = 0;
                }

                // Curtain type 0 selects the CT gain range and exposure; any other value selects
                // the EDI settings.
                CurtainType = GetLaserStatus();

                if (SPType == 12)
                {
                    // For SP12 with curtain type 0, the laser exposure and gain first replace the
                    // SP12 CT values, which then become the active touch values.
                    if (CurtainType == 0)
                    {
                        TouchModeExposureSP12CT = TouchModeExposureSP12CTLaser;
                        TouchModeGainSP12CT = TouchModeGainSP12CTLaser;
                        GainMax = GainMaxCT;
                        GainMin = GainMinCT;
                        TouchModeExposure = TouchModeExposureSP12CT;
                        TouchModeGain = TouchModeGainSP12CT;
                    }
                    else
                    {
                        GainMax = GainMaxEDI;
                        GainMin = GainMinEDI;
                        TouchModeExposure = TouchModeExposureSP12EDI;
                        TouchModeGain = TouchModeGainSP12EDI;
                    }


                }
                else if (SPType == 15)
                {
                    if (CurtainType == 0)
                    {
                        GainMax = GainMaxCT;
                        GainMin = GainMinCT;
                        // ExposuseMode[UserMode] throws IndexOutOfRangeException unless UserMode
                        // is 0, 1 or 2; for example, UserMode 1 gives exposure 220.
                        TouchModeExposureSP15CT = ExposuseMode[UserMode];
                        TouchModeExposure = TouchModeExposureSP15CT;
                        TouchModeGain = TouchModeGainSP15CT;
                    }
                    else
                    {
                        GainMax = GainMaxEDI;
                        GainMin = GainMinEDI;
                        TouchModeExposure = TouchModeExposureSP15EDI;
                        TouchModeGain = TouchModeGainSP15EDI;
                    }
                }

                // Device setup runs only when a device was found, after the touch values above
                // have been chosen.
                BGFlag = GetBackGround();
                EnableFunction(true);
                InitialMCUSetting(EDIOnly);

                // Set60HZ also reloads screenWidth and screenHeight from the primary screen, which
                // the calibration target below uses.
                Set60HZ();


            }
            // With no device the whole tab control is disabled.
            tabControl1.Enabled = b_IsDeviceOn;

            initializeUserUI();
            initializeUsertoolStrip();
            DisplayEngineerMode(displayuiflag);

            #region Default Button Event
            // A pending reset applies the default mask, then clears the saved flag so the reset
            // runs only once. It then sets the slider from the saved sensitivity and starts
            // timerSTriger.
            if (b_IsDeviceOn && HIDSP15.Properties.Settings.Default.ResetDefault)
            {
                this.DoDefaultMask(FPGAVersion);
                this.checkBoxMask_CheckedChanged(null, null);
                // Waits three command timeouts, 540 ms with the default CmdTimeout of 180, before
                // saving and going on.
                System.Threading.Thread.Sleep(CmdTimeout * 3);
                HIDSP15.Properties.Settings.Default.ResetDefault = false;
                HIDSP15.Properties.Settings.Default.Save();
                // The slider runs from zero while the saved sensitivity starts at one, so 1 is
                // subtracted; a saved sensitivity of 5 gives slider value 4.
                ThresholdtrackBar.Value = HIDSP15.Properties.Settings.Default.Sensitivity - 1;

                this.timerSTriger.Enabled = true;
                this.timerSTriger.Start();
            }
            #endregion

            // The calibration target corners are inset from each screen edge by calibrationMargin.
            // With a 1920x1080 screen and 0.05 they are (96, 54), (1824, 54), (96, 1026) and
            // (1824, 1026).
            warper.setDestination(
                                    screenWidth * calibrationMargin,
                                    screenHeight * calibrationMargin,
                                    screenWidth * (1f - calibrationMargin),
                                    screenHeight * calibrationMargin,
                                    screenWidth * calibrationMargin,
                                    screenHeight * (1f - calibrationMargin),
                                    screenWidth * (1f - calibrationMargin),
                                    screenHeight * (1f - calibrationMargin)
                                    );

            // The numeric controls hold user offsets that are added to the defaults the
            // constructor used; the values are truncated to int.
            f32_ADJUST_X = defaultx + (int)this.numericUpDownX.Value;
            f32_ADJUST_Y = defaulty + (int)this.numericUpDownY.Value;

            // Set last, so the startup watchdog treats any failure before this line as an
            // incomplete start.
            StartOK = true;
        }

        /// <summary>
        /// change is called once, for the primary screen with its size.
        /// </summary>
        public void Set60HZ()
        {
            // Only the screen whose Primary flag is set updates the width and height; other
            // screens are skipped.
            foreach (Screen screen in Screen.AllScreens)
            {
                if (screen.Primary == true)
                {
                    screenWidth = screen.Bounds.Width;
                    screenHeight = screen.Bounds.Height;
                    change((int)screenWidth, (int)screenHeight, 60);
                }
            }

        }


        /// <summary>
        /// When a device entry exists, it opens the handle with read and write access, runs
        /// DoGetProjectorScaleWork on a worker thread and polls for completion. ProjectorDisable
        /// runs whether or not the list is empty.
        /// </summary>
        private void button4()
        {
            if (VID_List.Items.Count > 0)
            {
                VID_List.SelectedIndex = 0;
                int OpenFileAttributes = -1073741824;   // GENERIC_READ | GENERIC_WRITE
                ListForHidDevice(CompareDevice, DeviceType_List.Text, (uint)OpenFileAttributes, 3, false, false, 1);

                // The worker shares InputPacketBufferUART with the form rather than getting a
                // buffer of its own.
                Worker w = new Worker(this.OpenHIDHandle, this.InputPacketBufferUART, true);
                Thread t = new Thread(new ThreadStart(w.DoGetProjectorScaleWork));
                t.Start();
                while (!t.IsAlive && !t.Join(0)) ;

                // Polls until the worker reports 0xFF or the loop passes CmdTimeout rounds. Each
                // round sleeps 1 ms, so with the default 180 the wait is at least about 180 ms
                // before RequestStop.
                byte progress = 0;
                int i = 0;

                while (progress != 0xFF)
                {
                    progress = w.RequestWait();
                    Thread.Sleep(1);
                    if (++i > CmdTimeout)
                    {
                        w.RequestStop();
                        break;
                    }
                }

                this.textBoxMSG.Text = "DisableProjectorScale >> ";
                t.Abort();
            }
            ProjectorDisable();

        }



        /// <summary>
        /// Chooses a resource set from the Language field, not from its parameter, and reloads
        /// every UI string, menu text and combo box from it.
        /// </summary>
        private void LoadMLanguageUI(int langsindex)
        {

            string detect = "HIDSP15.Res.LangStr." + System.Globalization.CultureInfo.CurrentCulture.Name;
            System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);


            // Value 9 maps to the sv resource, a value that adjustCulture never produces, so it
            // can only come from a saved setting. Values with no case load the English resource.
            switch (Language)
            {
                case 1:
                    detect = "HIDSP15.Res.LangStr.en";
                    RTLactive = false;
                    break;
                case 2:
                    detect = "HIDSP15.Res.LangStr.zh-TW";
                    RTLactive = false;
                    break;
                case 3:
                    detect = "HIDSP15.Res.LangStr.zh-CN";
                    RTLactive = false;
                    break;
                case 4:
                    detect = "HIDSP15.Res.LangStr.ja";
                    RTLactive = false;
                    break;
                case 5:
                    detect = "HIDSP15.Res.LangStr.ko";
                    RTLactive = false;
                    break;
                case 6:
                    detect = "HIDSP15.Res.LangStr.ru";
                    RTLactive = false;
                    break;
                case 7:
                    detect = "HIDSP15.Res.LangStr.pt";
                    RTLactive = false;
                    break;
                case 8:
                    detect = "HIDSP15.Res.LangStr.nl";
                    RTLactive = false;
                    break;
                case 9:
                    detect = "HIDSP15.Res.LangStr.sv";
                    RTLactive = false;
                    break;
                case 10:
                    detect = "HIDSP15.Res.LangStr.pl";
                    RTLactive = false;
                    break;
                case 11:
                    detect = "HIDSP15.Res.LangStr.es";
                    RTLactive = false;
                    break;
                case 12:
                    detect = "HIDSP15.Res.LangStr.it";
                    RTLactive = false;
                    break;
                case 13:
                    detect = "HIDSP15.Res.LangStr.fr";
                    RTLactive = false;
                    break;
                case 14:
                    detect = "HIDSP15.Res.LangStr.de";
                    RTLactive = false;
                    break;
                case 15:
                    detect = "HIDSP15.Res.LangStr.tr";
                    RTLactive = false;
                    break;
                case 16:
                    detect = "HIDSP15.Res.LangStr.no";
                    RTLactive = false;
                    break;
                case 17:
                    detect = "HIDSP15.Res.LangStr.ar";
                    RTLactive = true;
                    break;
                default:
                    detect = "HIDSP15.Res.LangStr.en";
                    RTLactive = false;
                    break;
            }

            // The resource name chosen above is looked up in this form's own assembly.
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager(detect, typeof(MainForm).Assembly);

            this.Msg_UVCERROR = rm.GetString("Msg_New_Replug");
            this.TouchconnecStr = rm.GetString("SP12LPinuse").ToString();
            this.ClickStr = rm.GetString("SP12SoftinstallOK").ToString();

            this.toolStripMenuItemExit.Text = rm.GetString("Menu_Exit").ToString();
            this.AutoCaliStr = rm.GetString("Msg_New_Auto");
            this.ManualCaliStr = rm.GetString("Msg_New_Manual");
            this.ESCStr = rm.GetString("Msg_LaserExit");
            this.mouseToolStripMenuItem.Text = rm.GetString("Msg_Mouse");
            this.oFFToolStripMenuItem.Text = rm.GetString("Msg_OFF");
            this.oNToolStripMenuItem.Text = rm.GetString("Msg_ON");
            toolStripMenuItemMode.Text = rm.GetString("Menu_installation");
            //comboBoxS1
            if (comboBoxS1.Items.Count >= 1)
            {
                comboBoxS1.Items.Clear();
            }
            // comboBoxS1 is rebuilt and always goes back to its first entry, the auto calibration
            // text.
            comboBoxS1.Items.Insert(0, this.AutoCaliStr);
            comboBoxS1.Items.Insert(1, this.ManualCaliStr);
            comboBoxS1.SelectedIndex = 0;


            this.TouchModeStr = rm.GetString("SP12TouchMode");
            this.PenModeStr = rm.GetString("SP12PenMode");

            // Unlike comboBoxS1, comboBoxS2 keeps the index selected before the rebuild, so
            // changing language does not change the pen or touch choice. The order is fixed: pen
            // at 0, touch at 1.
            int comboBoxS2Index = 0;
            bool comboBoxS2Flag = false;
            if (comboBoxS2.Items.Count >= 1)
            {
                comboBoxS2Flag = true;
                comboBoxS2Index = comboBoxS2.SelectedIndex;
                comboBoxS2.Items.Clear();

            }
            comboBoxS2.Items.Insert(0, this.PenModeStr);
            comboBoxS2.Items.Insert(1, this.TouchModeStr);

            if (comboBoxS2Flag)
            {
                comboBoxS2.SelectedIndex = comboBoxS2Index;
            }


            this.CloseStr = rm.GetString("btnExit");

            this.toolStripMenuItemSize.Text = rm.GetString("Menu_SysSetting");
            // Language 5 uses the Korean font at size 11; every other language uses the default
            // font at size 10.
            if (Language != 5)
            {
                labelTouchMode.Font = new Font(defaultLangFont, 10);
                labelTouchArea.Font = new Font(defaultLangFont, 10);
                labelsensitivity.Font = new Font(defaultLangFont, 10);
                labelCalibration.Font = new Font(defaultLangFont, 10);
                labelViewer.Font = new Font(defaultLangFont, 10);

                labelLanguage.Font = new Font(defaultLangFont, 10);
                comboBoxS1.Font = comboBoxS2.Font = new Font(defaultLangFont, 10);
                contextMainMenu.Font = new Font(defaultLangFont, 10);
                radioButtonAuto.Font = new Font(defaultLangFont, 10);
                radioButtonManual.Font = new Font(defaultLangFont, 10);
                buttonStart.Font = new Font(defaultLangFont, 10);
                labelAuto.Font = new Font(defaultLangFont, 10);
                labelManual.Font = new Font(defaultLangFont, 10);

            }
            else
            {
                labelTouchMode.Font = new Font(defaultKOLangFont, 11);
                labelTouchArea.Font = new Font(defaultKOLangFont, 11);
                labelsensitivity.Font = new Font(defaultKOLangFont, 11);
                labelCalibration.Font = new Font(defaultKOLangFont, 11);
                labelViewer.Font = new Font(defaultKOLangFont, 11);

                labelLanguage.Font = new Font(defaultKOLangFont, 11);
                comboBoxS1.Font = comboBoxS2.Font = new Font(defaultKOLangFont, 11);
                contextMainMenu.Font = new Font(defaultKOLangFont, 11);
                radioButtonAuto.Font = new Font(defaultKOLangFont, 11);
                radioButtonManual.Font = new Font(defaultKOLangFont, 11);
                buttonStart.Font = new Font(defaultKOLangFont, 11);
                labelAuto.Font = new Font(defaultKOLangFont, 11);
                labelManual.Font = new Font(defaultKOLangFont, 11);
            }

            labelTouchMode.Text = rm.GetString("Msg_Mode");
            AreaStr = labelTouchArea.Text = rm.GetString("Msg_New_ActiveArea");
            CaliStr = labelCalibration.Text = rm.GetString("Menu_Calibration");
            labelsensitivity.Text = rm.GetString("Msg_New_Sensitivity");
            this.VeiwerStr = labelViewer.Text = rm.GetString("SP12TroubleView");
            this.WaitStr = rm.GetString("Msg_check_environment");
            this.defaultStr = rm.GetString("Msg_New_Default");
            labelLanguage.Text = rm.GetString("SP12Langs");

            AboutStr = this.aboutToolStripMenuItem.Text = rm.GetString("Menu_About");
            this.StartStr = rm.GetString("btnOK");
            OKStr = rm.GetString("btnOK");
            CancelStr = rm.GetString("btnCancel");

            this.BrightnessStr = rm.GetString("Msg_New_mode_Bright");
            this.DarknessStr = rm.GetString("Msg_New_mode_Dim");
            this.LightModeStr = rm.GetString("Msg_New_mode_selection");

            this.AutoFailStr = rm.GetString("Menu_AutoCalibrationFail");
            this.AutoProcessStr = rm.GetString("SP12AutoProcess1");
            this.AutoProcess2Str = rm.GetString("SP12AutoProcess2");
            this.AutoProcess3Str = rm.GetString("SP12AutoProcess3");
            this.AutoFinishStr = rm.GetString("SP12AutoComplete");
            this.NoSupportStr = rm.GetString("SP12800600NoSupport");
            this.VerStr = rm.GetString("Label_Version");
            this.FWStr = rm.GetString("SP12FW_Version");
            this.AutoRedoFailStr = rm.GetString("Msg_New_AutoCaliFail");
            this.USBErrorStr = rm.GetString("Msg_Error").ToString();
            StartRunStr = rm.GetString("SP12Start").ToString();
            this.buttonStart.Text = StartRunStr;
            this.ProcessStr = rm.GetString("Msg_New_Process").ToString();

            this.labelAuto.Text = this.AutoCaliStr;
            this.labelManual.Text = this.ManualCaliStr;

            this.radioButtonAuto.Text = "";
            this.radioButtonManual.Text = "";

            this.RedoCalibrationStr = rm.GetString("Menu_ReCalibration").ToString();

            this.autoCalibrationToolStripMenuItem.Text = rm.GetString("Menu_AutoCalibration");
            this.DesktopToolStripMenuItem.Text = rm.GetString("SP16Desktop");
            this.CeilingToolStripMenuItem.Text = rm.GetString("SP16Wall");
        }



        private void initializeUsertoolStrip()
        {
        }

        /// <summary>
        /// Stores the given value in CalibrationAccuracy, which the constructor starts at 1.
        /// </summary>
        private void CalibrationAccuracyUI(int type)
        {
            this.CalibrationAccuracy = type;
        }
    }
}
