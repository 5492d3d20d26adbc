/*
 * Enables visual styles, sets the default text rendering before any form exists, and runs the game
 * form until it closes.
 */
using System;
using System.Windows.Forms;

namespace SnakeKI
{
    internal static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Main());
        }
    }
}
