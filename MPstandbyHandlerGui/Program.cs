/*
 * Runs MainForm as the application's window on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace MPstandbyHandlerGui
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}
