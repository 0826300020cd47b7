using System;
using System.Windows.Forms;

namespace Brimeto.Ssi.SampleApp
{
    internal static class Program
    {
        /// <summary>
        /// The application-wide settings that the main window reads.
        /// </summary>
        internal static MyApplication TheApplication { get; private set; }

        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            TheApplication = new MyApplication();
            Application.Run(new MainForm());
        }
    }
}
