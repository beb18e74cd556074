using System;
using System.Windows.Forms;

namespace HIDSP15
{
    /// <summary>
    /// Language picker ("LangsForm"): one picture per language. MainForm places the window,
    /// marks the current language and wires every event.
    /// </summary>
    public partial class LangsForm : Form
    {
        public LangsForm()
        {
            InitializeComponent();
        }
    }
}
