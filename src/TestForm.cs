using System;
using System.Windows.Forms;

namespace HIDSP15
{
    /// <summary>
    /// Touch-accuracy test screen. pictureBG fills the borderless form, which covers the primary
    /// screen from (0,0), so mouse positions on it are screen positions. MainForm wires every
    /// event.
    /// </summary>
    public partial class TestForm : Form
    {
        public TestForm()
        {
            InitializeComponent();
            this.Bounds = Screen.PrimaryScreen.Bounds;
        }
    }
}
