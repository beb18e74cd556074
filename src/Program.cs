using System;
using System.Threading;
using System.Windows.Forms;

namespace HIDSP15
{
    static class Program
    {
        /// <summary>
        /// The single-instance mutex, held while the program runs. btn_reload_Click closes it
        /// before Application.Restart, so the new instance can take it.
        /// </summary>
        public static Mutex Run;

        /// <summary>
        /// The main entry point for the application. A second start while an instance runs ends
        /// at once.
        /// </summary>
        [STAThread]
        static void Main()
        {
            bool createdNew;
            Run = new Mutex(true, "HIDSP15", out createdNew);
            if (!createdNew)
            {
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
