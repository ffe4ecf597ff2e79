using System;
using System.Windows.Forms;

namespace CfgAuthJurPersonsExt
{
    /// <summary>
    /// Runs the form as a standalone application outside the host, keeping the built-in connection
    /// string because Applay is never called.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new AuthJurPersonForm());
        }
    }
}
