// Stand-in for nanoMethodAdv.exe (outside program): shows the method the method editor wrote to
// <instruments>\Methods\TempMethod.xml (the instruments folder is the parent of the registry's HTMLDirectory,
// HKLM\SOFTWARE\Talrelor\Instruments) for editing; OK writes the edited method back, Cancel leaves the file as it was.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace NanoMethodAdv
{
    static class Program
    {
        [STAThread]
        static int Main()
        {
            string file = TempMethodFile();
            if (file == null || !File.Exists(file))
                return 1;

            Form form = new Form { Text = "Advanced method parameters", ClientSize = new Size(560, 420) };
            TextBox method = new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill,
                Font = new Font(FontFamily.GenericMonospace, 9f), Text = File.ReadAllText(file).Trim() };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            form.Controls.Add(method);
            form.Controls.Add(buttons);
            form.AcceptButton = ok;
            form.CancelButton = cancel;
            if (form.ShowDialog() == DialogResult.OK)
                File.WriteAllText(file, method.Text);
            return 0;
        }

        static string TempMethodFile()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Talrelor\Instruments"))
            {
                string html = key == null ? null : key.GetValue("HTMLDirectory") as string;
                if (string.IsNullOrEmpty(html))
                    return null;
                DirectoryInfo instruments = new DirectoryInfo(html.TrimEnd(' ', '\\', '/')).Parent;
                return Path.Combine(Path.Combine(instruments.FullName, "Methods"), "TempMethod.xml");
            }
        }
    }
}
