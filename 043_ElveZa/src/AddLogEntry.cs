/*
 * Shows a fixed-size dialog for adding a log entry, with the user name, a category and a comment
 * of up to 500 characters. The constructor prefills the user name and fills the category list from
 * the remote instrument interfaces. The OK handler writes the entry through a LogWriter built from
 * the remote system context. Activation events swap the F1 help context in and back out. Callers
 * can preselect a category through SelectedInstrument.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

using Talrelor.Controls;
using ElveZa.Remote;

namespace ElveZa
{
	/// <summary>
	/// Summary description for AddLogEntry.
	/// </summary>
	public class AddLogEntry : Talrelor.Controls.ConsoleForm
	{
		private ConsoleLabel label1;
		private ConsoleLabel label2;
		private ConsoleLabel label3;
		private ConsoleButton okButton;
		private ConsoleButton cancelButton;

		private ConsoleDropdown category;
		private ConsoleTextBox userName;
        private ConsoleTextBox comment;

        /// <summary>
        /// Label for the catch-all category; it is added after every instrument name and is the
        /// default selection.
        /// </summary>
        private string systemString = Resources.GetString("AddLogEntry_System");

        private IInstrumentBase[] iInstrumentBases;

        private string filename;
        private string keyword;

        private Microsoft.Samples.LocalizationFilter localizationFilter1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public AddLogEntry()
		{
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

				userName.Text = Globals.User;

				iInstrumentBases = Globals.s_IRemote.RemoteInterfaces;
				foreach (IInstrumentBase ib in iInstrumentBases)
				{
				    // Instruments with an empty name are skipped so the list has no blank entries.
				    if (ib.Name.Length > 0)
					    category.Items.Add(ib.Name);
				}
				category.Items.Add(systemString);
				// With DropDownList style this default keeps category.Text non-empty unless
				// construction failed before this point.
				category.SelectedItem = systemString;
			}
			catch (Exception ex)
			{
				// A failure here is logged and the dialog still opens, with whatever items were
				// added before it.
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
            ((System.ComponentModel.ISupportInitialize)(this.category)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // category
            // 
            this.category.BackColor = System.Drawing.Color.White;
            this.category.ConsoleBackStyle = ElveZa.BackgroundStyleType.InputArea;
            this.category.ConsoleFontStyle = ElveZa.FontStyleType.ModuleView;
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
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.label1.ConsoleBackStyle = ElveZa.BackgroundStyleType.ThemeThinBorder;
            this.label1.ConsoleFontStyle = ElveZa.FontStyleType.TabControl;
            this.label1.DecimalPlaces = -1;
            this.label1.Exclusive = false;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.Navy;
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.label1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
            this.label1.Offline = false;
            this.label1.TabIndex = 1;
            this.label1.WordWrap = false;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.label2.ConsoleBackStyle = ElveZa.BackgroundStyleType.ThemeThinBorder;
            this.label2.ConsoleFontStyle = ElveZa.FontStyleType.TabControl;
            this.label2.DecimalPlaces = -1;
            this.label2.Exclusive = false;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.Navy;
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.label2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
            this.label2.Offline = false;
            this.label2.TabIndex = 2;
            this.label2.WordWrap = false;
            // 
            // userName
            // 
            this.userName.BackColor = System.Drawing.Color.White;
            this.userName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.userName.ConsoleBackStyle = ElveZa.BackgroundStyleType.InputArea;
            this.userName.ConsoleFontStyle = ElveZa.FontStyleType.ModuleView;
            this.userName.Exclusive = false;
            this.userName.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.userName.ForeColor = System.Drawing.Color.Navy;
            this.userName.HasError = false;
            this.userName.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.NullString;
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
            this.userName.Value = 0F;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.label3.ConsoleBackStyle = ElveZa.BackgroundStyleType.ThemeThinBorder;
            this.label3.ConsoleFontStyle = ElveZa.FontStyleType.TabControl;
            this.label3.DecimalPlaces = -1;
            this.label3.Exclusive = false;
            this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.Navy;
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.label3.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Standard;
            this.label3.Offline = false;
            this.label3.TabIndex = 4;
            this.label3.WordWrap = false;
            // 
            // comment
            // 
            this.comment.BackColor = System.Drawing.Color.White;
            this.comment.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.comment.ConsoleBackStyle = ElveZa.BackgroundStyleType.InputArea;
            this.comment.ConsoleFontStyle = ElveZa.FontStyleType.ModuleView;
            this.comment.Exclusive = false;
            this.comment.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.comment.ForeColor = System.Drawing.Color.Navy;
            this.comment.HasError = false;
            this.comment.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.NullString;
            this.comment.InvariantText = "";
            this.comment.IsSimpleText = true;
            resources.ApplyResources(this.comment, "comment");
            this.comment.MaxLength = 500;
            this.comment.Multiline = true;
            this.comment.Name = "comment";
            this.comment.OffIsZero = false;
            this.comment.Offline = false;
            this.comment.TabIndex = 5;
            this.comment.ToolTip = "";
            this.comment.ValidationElement = null;
            this.comment.ValidationSchema = null;
            this.comment.ValidationXPath = null;
            this.comment.Value = 0F;
            // 
            // okButton
            // 
            this.okButton.BackColor = System.Drawing.Color.GreenYellow;
            this.okButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Flat;
            this.okButton.ConsoleFontStyle = ElveZa.FontStyleType.Button;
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
            this.cancelButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Flat;
            this.cancelButton.ConsoleFontStyle = ElveZa.FontStyleType.Button;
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
            // AddLogEntry
            // 
            this.AcceptButton = this.okButton;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(354, 280);
            this.ControlBox = false;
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
            this.Deactivate += new System.EventHandler(this.AddLogEntry_Deactivate);
            this.Activated += new System.EventHandler(this.AddLogEntry_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.category)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			LogWriter w = new LogWriter(Globals.s_IRemote.RemoteSystem.GetContext());

			string cat = category.Text;
			// The fallback covers an empty selection, for example when the constructor threw
			// before the default was set.
			if (cat == null || cat.Length == 0)
				cat = Globals.systemStyle.Name;

			// Runs in the click handler before the dialog closes, since okButton's DialogResult is
			// OK.
			w.Log(userName.Text, cat, comment.Text);
		}

		private void AddLogEntry_Activated(object sender, System.EventArgs e)
		{
			// The current help target is saved into filename and keyword first, so Deactivate can
			// put it back.
			F1HelpFilter.GetHelpID(ref filename, ref keyword);
			F1HelpFilter.SetContextID(this, "HelpID_CreateLogEntry");
		}

		private void AddLogEntry_Deactivate(object sender, System.EventArgs e)
		{
			F1HelpFilter.SetPreviousHelpID(filename, keyword);
		}

		public string SelectedInstrument
		{
			set
			{
				try
				{
					string temp;
					// Items are matched by their ToString text, so a name that is not in the list
					// leaves the selection unchanged.
					foreach (Object o in category.Items)
					{
						temp = o.ToString();
						if (temp == value)
						{
							category.SelectedItem = value;
							break;
						}
					}
				}
				catch(Exception)
				{
					return;
				}
			}
		}
	}
}
