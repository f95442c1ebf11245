using System;
using System.Windows.Forms;

namespace WismdDesktopAppWF
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the SLTD program.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new SltdMainForm());
        }
    }
}
