/*
 * ShowDialog blocks until the registration window closes, whatever its result, and only then does
 * Application.Run start the employee window's message loop.
 */
using System;
using System.Windows.Forms;

namespace POS.Win
{
    static class Program
    {
        /// <summary>
        /// 先显示注册窗口，关闭（试用或注册后）再进入职员管理
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            new frmRegister().ShowDialog();
            Application.Run(new EmployeeForm());
        }
    }
}
