// Stand-in for the camera library's AForge.IntRange: the integer range that LevelsLinear
// takes for each colour channel (MainForm.ImageCalibrationProcess16.cs,
// MainForm.ImageCalibrationProcess.cs).

namespace AForge
{
    public struct IntRange
    {
        private int min;
        private int max;

        public IntRange(int min, int max)
        {
            this.min = min;
            this.max = max;
        }

        public int Min
        {
            get { return min; }
            set { min = value; }
        }

        public int Max
        {
            get { return max; }
            set { max = value; }
        }
    }
}
