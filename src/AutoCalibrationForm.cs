using System;
using System.Windows.Forms;

namespace HIDSP15
{
    /// <summary>
    /// Camera auto-calibration screen with the nine targets. MainForm sizes, places and shows
    /// them; the W/S/H keys it sends with SendKeys reach its KeyDown handler through KeyPreview.
    /// </summary>
    public partial class AutoCalibrationForm : Form
    {
        public AutoCalibrationForm()
        {
            InitializeComponent();
        }
    }
}
