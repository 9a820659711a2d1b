/*
 * Edits draw definition XML as plain text. The caller assigns xmlDrawDef2D before showing the
 * dialog, OnLoad copies it into the text box, and OnClosed copies the text back only when the
 * dialog closed with OK. grobs and xmlDrawDef2DSchema are held for the caller and never read here.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElveZa.TalriLia
{
	/// <summary>
	/// The plot's own properties window: shows the draw definition XML for editing. On OK the
	/// caller takes back grobs and xmlDrawDef2D.
	/// </summary>
	public class PropertiesDialog : Form
	{
		public Grobs grobs;
		public string xmlDrawDef2DSchema;
		public string xmlDrawDef2D;

		private TextBox textDrawDef = new TextBox();
		private Button buttonOK = new Button();
		private Button buttonCancel = new Button();

		public PropertiesDialog()
		{
			Text = Resources.GetString("Plot2DControl_PropertiesWindows");
			ClientSize = new Size(480, 360);
			textDrawDef.Multiline = true;
			textDrawDef.ScrollBars = ScrollBars.Both;
			textDrawDef.WordWrap = false;
			textDrawDef.SetBounds(8, 8, 464, 312);
			textDrawDef.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			buttonOK.Text = "OK";
			buttonOK.DialogResult = DialogResult.OK;
			buttonOK.SetBounds(316, 328, 75, 24);
			buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			buttonCancel.Text = "Cancel";
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.SetBounds(397, 328, 75, 24);
			buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			Controls.AddRange(new Control[] { textDrawDef, buttonOK, buttonCancel });
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
		}

		protected override void OnLoad(EventArgs e)
		{
			// Filled in OnLoad rather than in the constructor because the caller sets xmlDrawDef2D
			// after construction.
			textDrawDef.Text = xmlDrawDef2D;
			base.OnLoad(e);
		}

		protected override void OnClosed(EventArgs e)
		{
			// Closing with Cancel or the close box leaves xmlDrawDef2D exactly as the caller gave
			// it.
			if (DialogResult == DialogResult.OK)
				xmlDrawDef2D = textDrawDef.Text;
			base.OnClosed(e);
		}
	}
}
