/*
 * Starts the Windows Forms app, handing command-line arguments to the main form.
 */
using System;
using System.Windows.Forms;

namespace taldafen
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // Runs the message loop until this form closes.
            Application.Run(new Form1(args));
        }
    }
}
