using System;
using System.Windows.Forms;

namespace TelnoVel
{
    /// <summary>
    /// [STAThread] is needed because WinForms and its dialogs require a single-threaded apartment.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
