// Stand-in for user32 ChangeDisplaySettings, which MainForm imports for itself. The display of
// this machine has one fixed mode: the size of the primary screen. Asking for that size succeeds,
// any other size is a mode the display does not have, and nothing is ever changed.
namespace HIDSP15
{
    using System.Windows.Forms;

    public partial class MainForm
    {
        internal static int ChangeDisplaySettings(ref DEVMODE lpDevMode, int dwFlags)
        {
            const int DISP_CHANGE_SUCCESSFUL = 0;
            const int DISP_CHANGE_BADMODE = -2;
            System.Drawing.Rectangle bounds = Screen.PrimaryScreen.Bounds;
            if (lpDevMode.dmPelsWidth == bounds.Width && lpDevMode.dmPelsHeight == bounds.Height)
            {
                return DISP_CHANGE_SUCCESSFUL;
            }
            return DISP_CHANGE_BADMODE;
        }
    }
}
