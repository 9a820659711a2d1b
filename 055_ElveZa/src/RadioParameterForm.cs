/*
 * Shows a top-most dialog that offers two or three radio choices and takes part in F1 help. Each
 * constructor first saves the current help ID and sets the form's own ID when a keyword is found.
 * Activated reapplies this form's ID and Deactivate restores the saved one, so help follows
 * whichever window has focus. Setting maps the checked radio button to its index.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElveZa
{
	/// <summary>
	/// Asks for one of two or three choices. Setting is the index of the chosen option (0 for
	/// Option1); Option3 shows a third choice only when it is given text.
	/// </summary>
	public class RadioParameterForm : Form
	{
		private string filename = "", prefilename = "";
		private string keyword = "", prekeyword = "";
		private string prechmfilename = "";
		private string tocchmfilename = string.Empty;
		private ConsoleLabel prompt;
		private RadioButton[] options;
		private Button okButton;
		private Button cancelButton;
		private Button helpButton;

		public RadioParameterForm(string filename, string keyword)
		{
			// Any failure while building the form or reading help data is logged and swallowed, so
			// the form is still returned, possibly only partly set up.
			try
			{
				InitializeComponent();
				ConsoleStyles.ChangeBackground(this, BackgroundStyleType.PanelColor);
				F1HelpFilter.GetHelpID(ref prefilename, ref prekeyword, ref prechmfilename);
				// With an empty keyword the help fields stay empty, and those empty values are
				// what Activated later passes on.
				if (keyword.Length > 0)
				{
					this.filename = filename;
					this.keyword = keyword;
					F1HelpFilter.SetHelpID(this, filename, keyword);
				}
			}
			catch (System.Exception e)
			{
				TraceLog.WriteException(e);
			}
		}

		public RadioParameterForm(IdentityInfo identInfo, string helpTopicIdentifier)
		{
			try
			{
				InitializeComponent();
				ConsoleStyles.ChangeBackground(this, BackgroundStyleType.PanelColor);
				F1HelpFilter.GetHelpID(ref prefilename, ref prekeyword, ref prechmfilename);
				// Only a valid identity with a non-empty keyword for this topic sets the help ID.
				// The table-of-contents file name is the help file name plus .chm.
				if (identInfo != null && identInfo.IsValid && identInfo.HelpKeyword(helpTopicIdentifier).Length > 0)
				{
					filename = identInfo.HelpFileFullName(helpTopicIdentifier);
					keyword = identInfo.HelpKeyword(helpTopicIdentifier);
					tocchmfilename = identInfo.HelpFile + ".chm";
					F1HelpFilter.SetHelpID(this, filename, keyword, tocchmfilename);
				}
			}
			catch (System.Exception e)
			{
				TraceLog.WriteException(e);
			}
		}

		private void InitializeComponent()
		{
			this.prompt = new ConsoleLabel();
			this.options = new RadioButton[] { new RadioButton(), new RadioButton(), new RadioButton() };
			this.okButton = new Button();
			this.cancelButton = new Button();
			this.helpButton = new Button();
			this.SuspendLayout();
			this.prompt.Location = new Point(12, 9);
			this.prompt.Size = new Size(260, 32);
			this.prompt.ForeColor = Color.Navy;
			this.Controls.Add(this.prompt);
			for (int i = 0; i < options.Length; i++)
			{
				options[i].Location = new Point(24, 44 + 26 * i);
				options[i].Size = new Size(248, 24);
				options[i].ForeColor = Color.Navy;
				options[i].Name = "option" + (i + 1);
				this.Controls.Add(options[i]);
			}
			options[0].Checked = true;
			options[2].Visible = false;
			this.okButton.DialogResult = DialogResult.OK;
			this.okButton.Location = new Point(36, 128);
			this.okButton.Size = new Size(75, 25);
			this.okButton.Text = Resources.GetString("AcquityMessageBox_OK");
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Location = new Point(117, 128);
			this.cancelButton.Size = new Size(75, 25);
			this.cancelButton.Text = Resources.GetString("AcquityMessageBox_Cancel");
			this.helpButton.Location = new Point(198, 128);
			this.helpButton.Size = new Size(75, 25);
			this.helpButton.Text = Resources.GetString("AcquityMessageBox_Help");
			this.helpButton.Click += new EventHandler(this.helpButton_Click);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.helpButton);
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.BackColor = Color.FromArgb(213, 223, 238);
			this.ClientSize = new Size(284, 164);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.TopMost = true;
			this.Name = "RadioParameterForm";
			this.Activated += new EventHandler(this.RadioParameterForm_Activated);
			this.Deactivate += new EventHandler(this.RadioParameterForm_Deactivate);
			this.ResumeLayout(false);
		}

		private void helpButton_Click(object sender, EventArgs e)
		{
			F1HelpFilter.ShowContextHelp();
		}

		private void RadioParameterForm_Activated(object sender, EventArgs e)
		{
			F1HelpFilter.SetHelpID(this, filename, keyword, tocchmfilename);
		}

		private void RadioParameterForm_Deactivate(object sender, EventArgs e)
		{
			F1HelpFilter.SetPreviousHelpID(prefilename, prekeyword, prechmfilename);
		}

		public string Prompt
		{
			get { return prompt.Text; }
			set { prompt.Text = value; }
		}

		public string Option1
		{
			get { return options[0].Text; }
			set { options[0].Text = value; }
		}

		public string Option2
		{
			get { return options[1].Text; }
			set { options[1].Text = value; }
		}

		public string Option3
		{
			get { return options[2].Text; }
			set
			{
				options[2].Text = value;
				options[2].Visible = !string.IsNullOrEmpty(value);
			}
		}

		/// <summary>
		/// The index of the checked option: 0, 1 or 2.
		/// </summary>
		public int Setting
		{
			get
			{
				for (int i = 0; i < options.Length; i++)
					if (options[i].Checked) return i;
				// Returns 0 when no button is checked, the same value as for Option1.
				return 0;
			}
			set
			{
				if (value >= 0 && value < options.Length)
					options[value].Checked = true;
			}
		}
	}
}
