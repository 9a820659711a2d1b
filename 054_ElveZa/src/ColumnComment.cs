using System.Drawing;
using System.Windows.Forms;
using ElveZa.Remote;

namespace ElveZa
{
    /// <summary>
    /// The eCord column's user comment (the column page's Comment menu): shows the comment the column holds; on OK
    /// the caller writes the text of comment to the column.
    /// </summary>
    public class ColumnComment : Form
    {
        public TextBox comment = new TextBox();

        public ColumnComment(IRemoteSM iRemoteSM)
        {
            Text = Resources.GetString("ColumnComment_Caption");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(340, 150);

            string text;
            ((IRemoteSmartColumn)iRemoteSM).GetSmartColumnUserComment(out text);
            comment.Multiline = true;
            comment.MaxLength = 255;
            comment.Text = text;
            comment.SetBounds(10, 10, 320, 90);

            Button ok = new Button();
            ok.Text = Resources.GetString("Button_OK");
            ok.SetBounds(170, 110, 75, 28);
            ok.DialogResult = DialogResult.OK;
            Button cancel = new Button();
            cancel.Text = Resources.GetString("Button_Cancel");
            cancel.SetBounds(255, 110, 75, 28);
            cancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { comment, ok, cancel });
            CancelButton = cancel;
        }
    }
}
