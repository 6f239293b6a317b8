/*
 * Starts the Windows Forms application and shows the main window.
 */
using System;
using System.Windows.Forms;

namespace ParaLab
{
    /// <summary>
    /// The main program class.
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
            // Run processes window messages and returns only when FormMain closes.
            Application.Run(new FormMain());
        }
    }
}
