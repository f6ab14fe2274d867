/*
 * Initializes the application state, runs the main form's message loop until it closes, then tears
 * that state down.
 */
using System;
using System.Windows.Forms;

namespace Gallerex
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            stApp.InitAll();
            Application.Run(new FrmMain());
            stApp.TermAll();
        }
    }
}
