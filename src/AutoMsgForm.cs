using System;
using System.Windows.Forms;

namespace HIDSP15
{
    /// <summary>
    /// Borderless "ready" box shown modally before auto calibration. buttonStart closes it with OK;
    /// Esc closes it with Cancel, and calibration does not start.
    /// </summary>
    public partial class AutoMsgForm : Form
    {
        public AutoMsgForm()
        {
            InitializeComponent();
        }

        private void AutoMsgForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }
    }
}
