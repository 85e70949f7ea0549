/*
 * Starts the setup window, passing an optional download address taken from the command line.
 */
using System;
using System.Windows.Forms;

namespace DalraTo
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Uri uri = null;
            // Only exactly one argument is used; with any other count, uri stays null and the form
            // uses its built-in download address.
            if (args != null && args.Length == 1)
            {
                uri = new Uri(args[0], true);
            }

            Application.Run(new RallaLinForm(uri));
        }
    }
}
