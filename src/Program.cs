using System;
using System.IO;
using System.Windows.Forms;

namespace RadioBox
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt: beim ersten Start der Einrichtungsassistent, sonst der Player.
        /// Main entry point: the setup wizard on first start, else the player.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (!File.Exists("settings.ini")) Application.Run(new wizard());
            else Application.Run(new netradio());
        }
    }
}
