using System;
using System.Windows.Forms;

namespace HIDSP15
{
    /// <summary>
    /// Editor for the device PID and the camera (UVC) PID. buttonSavePID closes it with OK;
    /// MainForm checks textPassword before it saves the two values.
    /// </summary>
    public partial class FormDevice : Form
    {
        public FormDevice()
        {
            InitializeComponent();
        }

        public string PIDBoxMsg
        {
            get { return textBoxPID.Text; }
            set { textBoxPID.Text = value; }
        }

        public string UVCPIDBoxMsg
        {
            get { return textBoxUVCPID.Text; }
            set { textBoxUVCPID.Text = value; }
        }
    }
}
