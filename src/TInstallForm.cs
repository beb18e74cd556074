using System;
using System.Drawing;
using System.Windows.Forms;

namespace HIDSP15
{
    /// <summary>
    /// Full-screen manual mask ("Installation") screen: the camera preview, the exposure slider
    /// with its dark/light steps, and the point buttons P1 to P8 around the selected number.
    /// MainForm wires every event and fills in the text and images.
    /// </summary>
    public partial class TInstallForm : Form
    {
        public TInstallForm()
        {
            InitializeComponent();
            // The form covers the primary screen; its Paint frames the screen bounds.
            this.Bounds = Screen.PrimaryScreen.Bounds;
            // MainForm draws and reads the mask at a 0.7 scale on screens of 800x600 or less,
            // so the 640x360 preview shrinks to match.
            if ((Screen.PrimaryScreen.Bounds.Width <= 800) || (Screen.PrimaryScreen.Bounds.Height <= 600))
            {
                this.picturePreviewBox.Size = new Size(448, 252);
            }
        }
    }
}
