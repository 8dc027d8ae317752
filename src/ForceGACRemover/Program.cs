/*
 * Starts the Windows Forms message loop with AssemblyRemoverUI as the main form.
 */
using System;
using System.Windows.Forms;

namespace ForceGACRemover
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            startAssemblyRemoverUI();
        }

        private static void startAssemblyRemoverUI()
        {
            Application.EnableVisualStyles();
            // Must run before any window is created.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new AssemblyRemoverUI());
        }
    }
}
