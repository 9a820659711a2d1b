// Stand-in for the WPC modules' diagnostics programs (outside programs): the control panel starts
// 25X5Diagnostics.exe for a W2525 pump and FODiagnostics.exe for the fluidic organizer, with no arguments, so
// the module it was started for is read from the name it was started under. It only says so in a window.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace WPCDiagnostics
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            string program = Path.GetFileNameWithoutExtension(System.Reflection.Assembly.GetEntryAssembly().Location.Replace('\\', '/'));
            string module = program.StartsWith("FO", StringComparison.OrdinalIgnoreCase) ? "Fluidic Organizer" : "W2525 pump";
            Form form = new Form { Text = program, ClientSize = new Size(360, 80), StartPosition = FormStartPosition.CenterScreen };
            form.Controls.Add(new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter,
                Text = "Diagnostics stand-in started for the " + module + "." });
            Application.Run(form);
        }
    }
}
