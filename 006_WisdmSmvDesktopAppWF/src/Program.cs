using System;
using System.Windows.Forms;

namespace WisdmSmvDesktopAppWF
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the SMV program.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new SmvMainForm());
        }
    }
}
