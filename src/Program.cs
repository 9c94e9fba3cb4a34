using System;
using System.Windows.Forms;

namespace NBNL
{
    static class Program
    {
        /// <summary>
        /// 해당 애플리케이션의 주 진입점입니다.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            SSL_Connect.RunClient();
            Login.login = new Login();
            Application.Run(Login.login);
            Environment.Exit(0);
        }
    }
}
