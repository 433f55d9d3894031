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
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            // Closing Form1 after a successful write ends the message loop and the program.
            System.Windows.Forms.Application.Run(new Form1());
        }
    }
}
