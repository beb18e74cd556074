using System;
using System.Windows.Forms;

namespace HIDSP15
{
    /// <summary>
    /// Manual calibration screen ("CalibrationForm"). MainForm sizes and places the target, the
    /// pen/touch picture and the labels, and wires every event.
    /// </summary>
    public partial class MyCalibrationForm : Form
    {
        public MyCalibrationForm()
        {
            InitializeComponent();
        }
    }
}
