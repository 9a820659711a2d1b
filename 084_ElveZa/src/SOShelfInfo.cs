/*
 * Builds a fixed-size tool window holding one explanatory label and one OK button, laid out by
 * hand in pixels.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ElveZa
{
    /// <summary>
    /// The interactive display's shelf information: how the organizer's shelves are numbered and what their
    /// colours mean.
    /// </summary>
    public class SOShelfInfo : Form
    {
        public SOShelfInfo()
        {
            Text = Resources.GetString("SO_ShelfInfo");
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Label text = new Label();
            text.Text = Resources.GetString("SO_ShelfInfo_Text");
            text.SetBounds(12, 9, 300, 80);
            Button ok = new Button();
            ok.Text = Resources.GetString("Button_OK");
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(237, 95, 75, 25);
            Controls.AddRange(new Control[] { text, ok });
            // The same button serves as both accept and cancel, so Enter and Esc each close the
            // window with OK.
            AcceptButton = CancelButton = ok;
            ClientSize = new Size(324, 130);
        }
    }
}
