using System;
using System.Windows.Forms;

namespace SpecMerge
{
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
            // Closing Form1 after a successful write ends the message loop and the program.
            Application.Run(new Form1());
        }
    }
}
