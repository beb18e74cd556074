using System;
using System.Windows.Forms;

namespace HIDSP15
{
    /// <summary>
    /// Full-screen camera viewer: the preview and its exposure controls sit in panel1, which
    /// MainForm centres on Load and places the four example pictures under. MainForm wires every
    /// event and fills in the text.
    /// </summary>
    public partial class TroubleViewerForm : Form
    {
        public TroubleViewerForm()
        {
            InitializeComponent();
            // The form covers the primary screen; its Paint draws over the screen bounds.
            this.Bounds = Screen.PrimaryScreen.Bounds;
        }
    }
}
