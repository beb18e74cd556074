namespace HIDSP15
{
    /// <summary>
    /// The worker's finish value: 0 while busy, 0xFF once the command has completed.
    /// </summary>
    public enum Command : byte
    {
        Stop = 0xFF
    }

    /// <summary>
    /// First index of each group of the 25-point calibration data: 0-9, 10-19 and 20-24.
    /// </summary>
    public enum Calibration25Points : byte
    {
        Point25P_1 = 0,
        Point25P_2 = 10,
        Point25P_3 = 20
    }

    /// <summary>
    /// The values of MainForm.Language, as adjustCulture and LoadMLanguageUI number them.
    /// </summary>
    public enum LanguageMode
    {
        NoneSelected = 0,
        English = 1,
        TChinese = 2,
        SChinese = 3,
        Japanese = 4,
        Korean = 5,
        Russian = 6,
        Portuguese = 7,
        Dutch = 8,
        Swidish = 9,
        Polish = 10,
        Spanish = 11,
        Italian = 12,
        French = 13,
        German = 14,
        Turkish = 15,
        Norwegian = 16,
        Arabic = 17
    }

    /// <summary>
    /// The values of MainForm.MaskOrCalibration: 0 idle, 1 manual mask, 2 auto calibration,
    /// 4 language menu.
    /// </summary>
    public enum MaskOrCalibrationState
    {
        NORMAL = 0,
        AUTO_CALIBARTION = 2,
        LANG_MODE = 4
    }

    public enum MaskCalibrationMode
    {
        NOTHING_MODE = 0,
        CALIBRATION_MODE = 4
    }

    /// <summary>
    /// The values of MainForm.PenMode: 0 is pen.
    /// </summary>
    public enum PenState
    {
        PEN_TOUCH = 0
    }

    public enum DialogType
    {
        Warning = 1
    }

    public static class Strings
    {
        public enum Language
        {
            KOREAN = 5
        }

        public enum ProcedureModeStep
        {
            None = 0
        }
    }

    public static class DefineV
    {
        public enum Languages
        {
            KOREAN = 5
        }
    }

    public delegate void HIDProcDelegate(byte[] buffer);

    public delegate void MyDelegate();

    public delegate void SaveHandler();

    public delegate void ChgLabelHandler(bool value);

    public delegate void RedomaskHandler();
}
