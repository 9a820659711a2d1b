using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElveZa
{
    /// <summary>
    /// Development mode of the AMT screen: names a link just drawn in the diagram: the module it belongs to
    /// ("System" or a flow module) and its name (one of the module's links, or a new one).
    /// </summary>
    public class DevModeNewLink : Form
    {
        public ComboBox module;
        public ComboBox name;

        public DevModeNewLink()
        {
            module = new ComboBox();
            module.DropDownStyle = ComboBoxStyle.DropDownList;
            module.SetBounds(90, 12, 200, 21);
            name = new ComboBox();
            name.DropDownStyle = ComboBoxStyle.DropDown;
            name.SetBounds(90, 42, 200, 21);
            Label moduleLabel = new Label();
            moduleLabel.Text = "Module";
            moduleLabel.SetBounds(12, 15, 75, 18);
            Label nameLabel = new Label();
            nameLabel.Text = "Name";
            nameLabel.SetBounds(12, 45, 75, 18);
            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(134, 78, 75, 23);
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(215, 78, 75, 23);
            Controls.AddRange(new Control[] { moduleLabel, module, nameLabel, name, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new Size(302, 112);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Text = "New link";
        }
    }
}
