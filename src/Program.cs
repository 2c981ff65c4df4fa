/*
 * Starts the application by running MainForm's message loop until it closes.
 */
using System;
using System.Windows.Forms;

namespace SanitizerApp {
    static class Program {
        [STAThread]
        static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}
