/*
 * Builds small fixed-size dialogs in three steps that must come in order: Begin sets the title, a
 * fixed border and a 300 by 40 client area, each AddRow stacks one control under the last and
 * grows the form, and End places OK and Cancel at the bottom right. The client height is the only
 * shared state, since every row and both buttons are placed from it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ElveZa
{
    /// <summary>
    /// Lays out the small MS set-up dialogs: a column of rows, then OK and Cancel.
    /// </summary>
    internal static class MSDialogLayout
    {
        internal static void Begin(Form form, string title)
        {
            form.Text = title;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.StartPosition = FormStartPosition.CenterParent;
            form.ClientSize = new Size(300, 40);
            ConsoleStyles.ChangeBackground(form, BackgroundStyleType.Provisional);
        }

        internal static void AddRow(Form form, Control control)
        {
            // Each row sits 28 pixels above the current bottom. With the first height of 40 the
            // first row lands at y 12, and the height then becomes that row's bottom plus 36.
            control.Location = new Point(12, form.ClientSize.Height - 28);
            // Labels, radio buttons and check boxes are skipped here because the next step forces
            // them to 276 by 22. Other controls are only widened, never narrowed.
            if (control.Width < 276 && !(control is RadioButton) && !(control is CheckBox) && !(control is Label))
                control.Width = 276;
            if (control is Label || control is RadioButton || control is CheckBox)
                control.Size = new Size(276, 22);
            form.Controls.Add(control);
            form.ClientSize = new Size(300, control.Bottom + 36);
        }

        internal static void End(Form form, System.EventHandler okClick)
        {
            ConsoleButton ok = new ConsoleButton();
            ok.Name = "okButton";
            ok.Text = Resources.GetString("OK");
            ok.Size = new Size(80, 26);
            // With a client width of 300, OK spans x 120 to 200 and Cancel 208 to 288, which
            // leaves an 8 pixel gap and a 12 pixel right margin.
            ok.Location = new Point(form.ClientSize.Width - 180, form.ClientSize.Height - 34);
            // With no handler OK closes the dialog through its DialogResult. With a handler,
            // closing is left to that handler.
            if (okClick == null)
                ok.DialogResult = DialogResult.OK;
            else
                ok.Click += okClick;
            ConsoleButton cancel = new ConsoleButton();
            cancel.Name = "cancelButton";
            cancel.Text = Resources.GetString("Cancel");
            cancel.Size = new Size(80, 26);
            cancel.Location = new Point(form.ClientSize.Width - 92, form.ClientSize.Height - 34);
            cancel.DialogResult = DialogResult.Cancel;
            form.Controls.Add(ok);
            form.Controls.Add(cancel);
            form.AcceptButton = ok;
            form.CancelButton = cancel;
            // The buttons end 8 pixels above the old bottom, so adding 8 leaves 16 pixels below
            // them.
            form.ClientSize = new Size(form.ClientSize.Width, form.ClientSize.Height + 8);
        }

        internal static Label NewLabel(string text)
        {
            Label l = new Label();
            l.Text = text;
            l.BackColor = Color.Transparent;
            return l;
        }
    }
}
