using System;
using System.Windows.Forms;

namespace HIDSP15
{
    /// <summary>
    /// Engineer tool ("engineer Tool"): projector mode buttons, curtain and light source choices,
    /// factory default, and a password box that button1 (OK) hands back through TextBoxMsg.
    /// MainForm wires every event and shrinks the window for the reduced mode.
    /// </summary>
    public partial class PasswordForm : Form
    {
        public PasswordForm()
        {
            InitializeComponent();
        }

        public string TextBoxMsg
        {
            get { return textBox1.Text; }
            set { textBox1.Text = value; }
        }
    }
}
