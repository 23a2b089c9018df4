/*
 * Starts the updater with the FrmUpdate window as the main form.
 */
using System;
using System.Windows.Forms;

namespace updateMelsania
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new FrmUpdate());
        }
    }
}
