/*
 * Shows a dialog where the user writes a comment into the log under a chosen category. The
 * constructor fills the category list from the remote interfaces plus a system entry. Clicking OK
 * sends the user name, category and comment through a LogWriter built from the remote system's
 * context. Activated saves the current help ID into three fields and sets this dialog's own ID.
 * Deactivate puts the saved ID back, so those two handlers share that state.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;
using ElveZa.Remote;

namespace ElveZa
{
	/// <summary>
	/// Dialog for adding a user entry to the system log.
	/// </summary>
    public class AddLogEntry : ElveZa.ConsoleForm
	{
        private ElveZa.ConsoleLabel label1;
        private ElveZa.ConsoleLabel label2;
        private ElveZa.ConsoleLabel label3;
        private ElveZa.ConsoleButton okButton;
        private ElveZa.ConsoleButton cancelButton;
		private ElveZa.ConsoleDropdown category;
        private ElveZa.ConsoleTextBox userName;
        private ElveZa.ConsoleTextBox comment;
		private System.String systemString = Resources.GetString("AddLogEntry_System");
		private System.ComponentModel.Container components = null;
		private IInstrumentBase[] iInstrumentBases;
		private String filename = null;
		private String keyword = null;
		private String chmfilename = null;

		private Microsoft.Samples.LocalizationFilter localizationFilter1;
        private ElveZa.ConsoleButton helpButton;

		public AddLogEntry()
		{
			try
			{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The user name starts as the current global user but can be edited.
			userName.Text = Globals.User;

			iInstrumentBases = Globals.Remote.RemoteInterfaces;
			foreach (ElveZa.Remote.IInstrumentBase iInstrumentBase in iInstrumentBases)
			{
				// Interfaces with an empty name are skipped, so they never appear as categories.
				if (iInstrumentBase.Name.Length > 0)
					category.Items.Add(iInstrumentBase.Name);
			}
			// The system entry is added last and selected by default; a caller can change the
			// choice afterwards through SelectedInstrument.
			category.Items.Add(this.systemString);
			category.SelectedItem = this.systemString;

			}
			catch (Exception ex)
			{
				// A failure is only logged, so the dialog still opens, perhaps with a partial
				// category list.
				TraceLog.WriteException(ex);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddLogEntry));
            this.category = new ElveZa.ConsoleDropdown();
            this.label1 = new ElveZa.ConsoleLabel();
            this.label2 = new ElveZa.ConsoleLabel();
            this.userName = new ElveZa.ConsoleTextBox();
            this.label3 = new ElveZa.ConsoleLabel();
            this.comment = new ElveZa.ConsoleTextBox();
            this.okButton = new ElveZa.ConsoleButton();
            this.cancelButton = new ElveZa.ConsoleButton();
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            this.helpButton = new ElveZa.ConsoleButton();
            ((System.ComponentModel.ISupportInitialize)(this.category)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // category
            // 
            this.category.BackColor = System.Drawing.Color.White;
            this.category.ConsoleBackStyle = ElveZa.BackgroundStyleType.Window;
            this.category.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.category.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.category.Exclusive = false;
            this.category.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.category.ForeColor = System.Drawing.Color.Navy;
            this.category.HasError = false;
            this.category.Images = null;
            this.category.ItemHeight = 13;
            resources.ApplyResources(this.category, "category");
            this.category.Name = "category";
            this.category.Offline = false;
            this.category.TabIndex = 0;
            this.category.ToolTip = "";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.label1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
            this.label1.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
            this.label1.DecimalPlaces = -1;
            this.label1.Exclusive = false;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.Navy;
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.label1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.None;
            this.label1.Offline = false;
            this.label1.TabIndex = 1;
            this.label1.WordWrap = false;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.label2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
            this.label2.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
            this.label2.DecimalPlaces = -1;
            this.label2.Exclusive = false;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.Navy;
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.label2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.None;
            this.label2.Offline = false;
            this.label2.TabIndex = 2;
            this.label2.WordWrap = false;
            // 
            // userName
            // 
            this.userName.BackColor = System.Drawing.Color.White;
            this.userName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.userName.ConsoleBackStyle = ElveZa.BackgroundStyleType.Window;
            this.userName.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.userName.Exclusive = false;
            this.userName.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.userName.ForeColor = System.Drawing.Color.Navy;
            this.userName.HasError = false;
            this.userName.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Value;
            this.userName.InvariantText = "";
            this.userName.IsSimpleText = true;
            resources.ApplyResources(this.userName, "userName");
            this.userName.Name = "userName";
            this.userName.OffIsZero = false;
            this.userName.Offline = false;
            this.userName.TabIndex = 3;
            this.userName.ToolTip = "";
            this.userName.ValidationElement = null;
            this.userName.ValidationSchema = null;
            this.userName.ValidationXPath = null;
            this.userName.Value = ((float)(0));
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.label3.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
            this.label3.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
            this.label3.DecimalPlaces = -1;
            this.label3.Exclusive = false;
            this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.Navy;
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.label3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.None;
            this.label3.Offline = false;
            this.label3.TabIndex = 4;
            this.label3.WordWrap = false;
            // 
            // comment
            // 
            this.comment.BackColor = System.Drawing.Color.White;
            this.comment.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.comment.ConsoleBackStyle = ElveZa.BackgroundStyleType.Window;
            this.comment.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.comment.Exclusive = false;
            this.comment.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.comment.ForeColor = System.Drawing.Color.Navy;
            this.comment.HasError = false;
            this.comment.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Value;
            this.comment.InvariantText = "";
            this.comment.IsSimpleText = true;
            resources.ApplyResources(this.comment, "comment");
            this.comment.Multiline = true;
            this.comment.Name = "comment";
            this.comment.OffIsZero = false;
            this.comment.Offline = false;
            this.comment.TabIndex = 5;
            this.comment.ToolTip = "";
            this.comment.ValidationElement = null;
            this.comment.ValidationSchema = null;
            this.comment.ValidationXPath = null;
            this.comment.Value = ((float)(0));
            // 
            // okButton
            // 
            this.okButton.BackColor = System.Drawing.Color.GreenYellow;
            this.okButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Pattern;
            this.okButton.ConsoleFontStyle = (ElveZa.FontStyleType)(ElveZa.FontStyleType.Normal | ElveZa.FontStyleType.Italic | ElveZa.FontStyleType.Bold);
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Exclusive = false;
            this.okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.okButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.okButton.ForeColor = System.Drawing.Color.Black;
            this.okButton.HasError = false;
            this.okButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.Offline = false;
            this.okButton.TabIndex = 6;
            this.okButton.ToolTip = "";
            this.okButton.UseVisualStyleBackColor = false;
            this.okButton.Click += new System.EventHandler(this.button1_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.BackColor = System.Drawing.Color.GreenYellow;
            this.cancelButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Pattern;
            this.cancelButton.ConsoleFontStyle = (ElveZa.FontStyleType)(ElveZa.FontStyleType.Normal | ElveZa.FontStyleType.Italic | ElveZa.FontStyleType.Bold);
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Exclusive = false;
            this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cancelButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cancelButton.ForeColor = System.Drawing.Color.Black;
            this.cancelButton.HasError = false;
            this.cancelButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Offline = false;
            this.cancelButton.TabIndex = 7;
            this.cancelButton.ToolTip = "";
            this.cancelButton.UseVisualStyleBackColor = false;
            // 
            // helpButton
            // 
            this.helpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
            this.helpButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Pattern;
            this.helpButton.ConsoleFontStyle = (ElveZa.FontStyleType)(ElveZa.FontStyleType.Normal | ElveZa.FontStyleType.Italic | ElveZa.FontStyleType.Bold);
            this.helpButton.Exclusive = false;
            this.helpButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.helpButton.ForeColor = System.Drawing.Color.Black;
            this.helpButton.HasError = false;
            this.helpButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.Name = "helpButton";
            this.helpButton.Offline = false;
            this.helpButton.TabIndex = 253;
            this.helpButton.ToolTip = "";
            this.helpButton.UseVisualStyleBackColor = false;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            this.helpButton.Visible = false;
            // 
            // AddLogEntry
            // 
            this.AcceptButton = this.okButton;
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(354, 280);
            this.ControlBox = false;
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.comment);
            this.Controls.Add(this.userName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.category);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddLogEntry";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            resources.ApplyResources(this, "$this");
            this.Activated += new System.EventHandler(this.AddLogEntry_Activated);
            this.Deactivate += new System.EventHandler(this.AddLogEntry_Deactivate);
            ((System.ComponentModel.ISupportInitialize)(this.category)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion

		private void button1_Click(object sender, System.EventArgs e)
		{
			LogWriter logWriter = new LogWriter(Globals.Remote.RemoteSystem.GetContext());
			String categoryName = this.category.Text;
			// An empty category falls back to the system style's name.
			if (categoryName == null || categoryName.Length == 0)
				categoryName = Globals.systemStyle.Name;

			logWriter.Log(userName.Text, categoryName, this.comment.Text);
		}

		public string SelectedInstrument
		{
			set
			{
				try
				{
					foreach(Object comboItem in this.category.Items)
					{
						String categoryName = comboItem.ToString();

						// Only an exact, case-sensitive match is selected; an unknown name leaves
						// the selection as it was.
						if (categoryName == value)
						{
							this.category.SelectedItem = value;
							break;
						}
					}
				}
				catch(Exception)
				{
				}
			}
		}

		private void AddLogEntry_Activated(object sender, EventArgs e)
		{
			// Saving must come before SetContextID, or Deactivate would restore this dialog's own
			// ID.
			F1HelpFilter.GetHelpID(ref filename, ref keyword, ref chmfilename);
			F1HelpFilter.SetContextID(this, "HelpID_CreateLogEntry");
		}

		#region context sensitive help
		private void helpButton_Click(object sender, EventArgs e)
		{
			F1HelpFilter.ShowContextHelp();
		}
		#endregion
		private void AddLogEntry_Deactivate(object sender, EventArgs e)
		{
			F1HelpFilter.SetPreviousHelpID(filename, keyword, chmfilename);
		}
	}
}
