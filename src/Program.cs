using System;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Cyberpunk2020Chargen
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            RegistryKey ndpKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP");
            string[] names = ndpKey.GetSubKeyNames();
            // Subkey names look like "v4.0.30319"; the three characters after the "v" give the
            // version. This relies on the last name in the list being the newest version.
            double ndpver = Convert.ToDouble(names[names.Length - 1].Substring(1, 3), CultureInfo.InvariantCulture);
            int patch = Convert.ToInt32(ndpKey.OpenSubKey(names[names.Length - 1]).GetValue("SP", 0));
            if (ndpver < 4)
            {
                MessageBox.Show("This program requires .NET framework of v4.0 or above, while your system has v" + Math.Round(ndpver, 1) + " (SP " + patch + ")", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            MainForm frm = new MainForm();
            // The form may dispose itself in its constructor, and running a disposed form would
            // throw.
            if (!frm.IsDisposed)
            {
                Application.Run(frm);
            }
        }
    }
}
