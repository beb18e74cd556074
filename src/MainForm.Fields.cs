/*
 * Holds the shared state of the partial MainForm class: localized UI strings, mode flags,
 * per-model exposure, gain and threshold presets, mask and calibration point buffers, the child
 * dialogs, and the HID and video device handles. No field gets a value here, so each one starts as
 * null, false or zero. The arrays stay null until something assigns them, and the handlers that
 * index them need that done first. The gain-calibration handlers and the device-command handlers
 * read and write these fields directly, so their values carry from one call to the next.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using AForge.Video.DirectShow;

namespace HIDSP15
{
    public partial class MainForm : Form
    {
        private const int CP_NOCLOSE_BUTTON = 0x200;
        private const int WS_EX_NOACTIVATE = 0x08000000;
        private const uint WM_AP = 0x8000;

        private string defaultKOLangFont, defaultLangFont, detectlanguage, ModelName, MyDocumentsfildir, NoDevice;
        private string PID1, PID2, TempStr, USBDevicePID, USBUVCDevicePID, UVCDevicePID1, UVCDevicePID2;
        private string WellaroSP12, WellaroSP15;

        private string AboutStr, AreaStr, AutoCaliStr, AutoFailStr, AutoFinishStr, AutoProcess2Str, AutoProcess3Str;
        private string AutoProcessStr, AutoRedoFailStr, BrightnessStr, CaliStr, CancelStr, ClickStr, CloseStr;
        private string DarknessStr, defaultStr, ESCStr, FWStr, LightModeStr, ManualCaliStr, Msg_UVCERROR, NoSupportStr;
        private string OKStr, PenModeStr, ProcessStr, RedoCalibrationStr, StartRunStr, StartStr, TouchconnecStr;
        private string TouchModeStr, USBErrorStr, VeiwerStr, VerStr, WaitStr;

        /// <summary>
        /// b_IsDeviceOn gates the auto calibration menu item, which does nothing while it is false.
        /// </summary>
        private bool b_IsDeviceOn, buttonDown, cursorControl, displayuiflag, DoCheckit, Doit, downflag, DynamaicGain;
        /// <summary>
        /// InProcess stays true while a ten-sample gain run is collecting. timerCheckDownLoop_Tick
        /// clears it after the tenth sample, then stops itself on the next tick that has no
        /// reading.
        /// </summary>
        private bool EDIGeneric, EDIOnly, EnableStretchfilter, FixFlag, HD, imageshift, InitialUI, InProcess;
        private bool IntoCalibration, KitModle, MouseorPoint, NewDistortion, NewEDICurtainOnly, OpenModifyPIDUI;
        private bool OutputResult, Passflag, ReadyforAuto, RedoCaliflag, RTLactive, Savedone, SimpleCalibrationMode;
        /// <summary>
        /// TouchDown is one flag shared by all gain targets. It is true from the first press on a
        /// target until that target's second press, and while it is true only the target in
        /// DownPintIndex responds.
        /// </summary>
        private bool StartOK, TouchDeviceFlag, TouchDown, Trigerflag, UpdateMask;

        /// <summary>
        /// CmdTimeout is the number of 1 ms polls a device command gets before the Worker is told
        /// to stop.
        /// </summary>
        private int CalibrationAccuracy, calibrationPencount, calibrationState, CmdTimeout, CTProjector;
        /// <summary>
        /// DetectAvgGray is the latest brightness reading, with 0 meaning none, and the sampling
        /// timer stores and then clears it. DownPercent counts the samples in the current run, from
        /// 0 to 10. DownPintIndex is the target being sampled, from 1 to 24.
        /// </summary>
        private int DefaultSensivity, defaultx, defaulty, DetectAvgGray, displaypercent, DownPercent, DownPintIndex;
        private int errorcounter, f32_ADJUST_X, f32_ADJUST_Y, FPGAVersion, imagedelta, imagefilter, Language;
        private int ManualMaskPointIndex, MaskOrCalibration, Max, Maxdelta, nClickX, nClickY, nOldWndLeft, nOldWndTop;
        private int OSVersionNum, PenMode, PenModeExposure, PenModeExposureSP12, PenModeExposureSP15, PenModeGain;
        private int PenModeGainSP12, PenModeGainSP15, PenModeThreshold, PenModeThresholdSP12, PenModeThresholdSP15;
        private int pindex, PixelsTH, pointcount, pointindex, RectWmax, RectWmin, redpoints, Sensitivity, SPType;
        private int StartQX, StartQY, TouchModeExposure, TouchModeExposureSP12CT, TouchModeExposureSP12CTLaser;
        private int TouchModeExposureSP12CTNormal, TouchModeExposureSP12EDI, TouchModeExposureSP15CT;
        private int TouchModeExposureSP15EDI, TouchModeGain, TouchModeGainSP12CT, TouchModeGainSP12CTLaser;
        private int TouchModeGainSP12CTNormal, TouchModeGainSP12EDI, TouchModeGainSP15CT, TouchModeGainSP15EDI;
        private int TouchModeThresholdSP12CT, TouchModeThresholdSP12EDI, TouchModeThresholdSP15CT;
        /// <summary>
        /// UserMode 0, 1 or 2 picks the sensitivity preset from ExposuseMode and is saved to
        /// settings.
        /// </summary>
        private int TouchModeThresholdSP15EDI, UserMode, x, y;
        private int FirstX, FirstY, SecondX, SecondY, ThirdX, ThirdY, FourthX, FourthY, FifthX, FifthY;
        private int SixthX, SixthY, SeventhX, SeventhY, EighthX, EighthY, NinthX, NinthY, TenthX, TenthY;

        private byte BGFlag, CMOSProjectorMode, CurtainType, GainMax, GainMaxCT, GainMaxEDI, GainMin, GainMinCT, GainMinEDI;

        private float calibrationMargin, CircleRadius, screenHeight, screenWidth;
        private double f32_INV_NORM_LENS, f32_NORM_LENS, f32_PA, f32_PB, f32_PC, f32_PD, f32_PE, f32_PF;

        /// <summary>
        /// ArrayTouchDownCount holds one run's samples in slots 1 to 10, so it needs at least 11
        /// elements. ArrayTouchDownTotal and PArrayDown are indexed by target number. PArrayDown is
        /// 1 while busy, 2 when no sample was valid and 3 when at least one was.
        /// </summary>
        private int[] ArrayTouchDownCount, ArrayTouchDownTotal, checkPointflag, deltarecord, ExposuseMode, PArrayDown;
        private int[] SMMode, SMModeSP12, SMModeSP15, THMode, THModeSP12_Pen, THModeSP12_Touch, THModeSP12_Touch_EDI;
        private int[] THModeSP15_Pen, THModeSP15_Touch;
        private float[] AutoMaskArrayRatioX, AutoMaskArrayRatioXD, AutoMaskArrayRatioXDSP12, AutoMaskArrayRatioXDSP15;
        private float[] AutoMaskArrayRatioXSP12, AutoMaskArrayRatioXSP15, AutoMaskArrayRatioY, AutoMaskArrayRatioYD;
        private float[] AutoMaskArrayRatioYDSP12, AutoMaskArrayRatioYDSP15, AutoMaskArrayRatioYSP12, AutoMaskArrayRatioYSP15;
        private float[] DataArrayCitrine, dstX, dstY, srcX, srcY;
        private byte[] DataArray, InputPacketBufferUART;
        private byte[,] NewRegionGain;
        private Point[] AutoPoints, CheckPointPos, flagArr, GainMaskBuffer, GainMaskBufferCitrine, MaskBuffer;
        private Point[] MaskBufferDraw, NewPoint;
        private VideoCapabilities[] snapshotCapabilities, videoCapabilities;

        /// <summary>
        /// last_Point is the cursor position saved on a target's first press, and the sampling
        /// timer clicks there again when sampling ends.
        /// </summary>
        private Point last_Point, MaskBufferTemp;
        private Rectangle Active_recs;
        private Bitmap _UVCnoPointBmp, _UVCPointBmp, _UVCPointBmp2, _UVCPointBmp3, _UVCPointBmpTemp1, _UVCPointBmpTemp2;
        private Bitmap _UVCPointBmpTemp3, _UVCPointBmpTempFinal, _UVCWhiteBmp, bmpDOWN, bmpMode, bmpUP, NewFrameTest;
        private Bitmap ResearchPIC, ResearchPICGain;

        private AutoMsgForm autoMsgDialg;
        private MyCalibrationForm CalibrationForm;
        private AutoCalibrationForm ImageCalibrationForm;
        private TInstallForm installationDialg;
        private GainCalibrationForm installGainDialog;
        private LangsForm multilangDialog;
        private TestForm NewTest;
        private TroubleViewerForm troubleDialg;
        private ONOFFClass PMONOFFObject;
        private TweenLibrary tween1;
        private CalibrationMapping warper;

        private HIDDev Globaldev;
        private List<HIDInfo> DevList;
        private Win32Api.HIDD_ATTRIBUTES CompareDevice;
        private Win32Api.HidCaps OpenCapabilities;
        /// <summary>
        /// OpenHIDHandle is copied into each Worker when it is constructed, so it must already name
        /// the intended device at that moment.
        /// </summary>
        private IntPtr OpenHIDHandle;
        private Thread Read_Write_Thread;
        private HIDProcDelegate ShowData;
        /// <summary>
        /// _TimersTimerUI is replaced by a new timer each time auto calibration starts.
        /// </summary>
        private System.Windows.Forms.Timer _TimersRedo, _TimersTimer, _TimersTimerUI;
        private System.Timers.Timer timersTimer;
        private VideoCaptureDevice videoDevice;
        private FilterInfoCollection videoDevices;
    }
}
