/*
 * Runs the main window on an STA message loop, passing it the command-line arguments.
 */
using System;
using System.Windows.Forms;

namespace DMX512control
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.Run(new FormMain(args));
        }
    }
}
