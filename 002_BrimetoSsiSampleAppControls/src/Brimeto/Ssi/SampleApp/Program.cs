/*
 * Starts the sample application on an STA thread with visual styles.
 * SetCompatibleTextRenderingDefault must be called before the first window is created.
 */
using System;
using System.Windows.Forms;

namespace Brimeto.Ssi.SampleApp
{
    internal static class Program
    {
        /// <summary>
        /// The application-wide settings that the main window reads.
        /// </summary>
        internal static readonly MyApplication TheApplication = new MyApplication();

        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
