/*
 * A modal dialog that collects one alias string. The text box takes focus each time the form is
 * activated, and the caller reads the trimmed text through Alias. Pressing OK with blank or
 * whitespace-only input closes the dialog as Cancel, so an empty alias gives the same result as
 * cancelling.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace ElveZa
{
	/// <summary>
	/// Dialog for entering an alias.
	/// </summary>
	public class AddAlias : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;

		private ElveZa.ConsoleButton	cancelButton;
		private ElveZa.ConsoleButton	okButton;
		private ElveZa.ConsoleLabel		consoleLabel1;
		private ElveZa.ConsoleTextBox	alias;

		/// <summary>
		/// Constructor
		/// </summary>
		public AddAlias()
		{
			InitializeComponent();

			ConsoleStyles.ChangeBackground(this, BackgroundStyleType.BackgroundBlue);
		}

		/// <summary>
		/// Control the displayed alias.
		/// </summary>
		public string Alias
		{
			get
			{
				// Trims on read, so "  x " comes back as "x" even if it was set with the spaces.
				return alias.Text.Trim();
			}
			set
			{
				alias.Text = value;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddAlias));
			this.cancelButton = new ElveZa.ConsoleButton();
			this.okButton = new ElveZa.ConsoleButton();
			this.consoleLabel1 = new ElveZa.ConsoleLabel();
			this.alias = new ElveZa.ConsoleTextBox();
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.alias)).BeginInit();
			this.SuspendLayout();
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.BackColor = System.Drawing.Color.White;
			this.cancelButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.PromptBlue;
			this.cancelButton.ConsoleFontStyle = ElveZa.FontStyleType.PromptUnchangeable;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Exclusive = false;
			this.cancelButton.ForeColor = System.Drawing.Color.Black;
			this.cancelButton.HasError = false;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Offline = false;
			this.cancelButton.ToolTip = "";
			this.cancelButton.UseVisualStyleBackColor = false;
			// 
			// okButton
			// 
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.BackColor = System.Drawing.Color.White;
			this.okButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.PromptBlue;
			this.okButton.ConsoleFontStyle = ElveZa.FontStyleType.PromptUnchangeable;
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Exclusive = false;
			this.okButton.ForeColor = System.Drawing.Color.Black;
			this.okButton.HasError = false;
			this.okButton.Name = "okButton";
			this.okButton.Offline = false;
			this.okButton.ToolTip = "";
			this.okButton.UseVisualStyleBackColor = false;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// consoleLabel1
			// 
			this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.PromptGray;
			this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.Text;
			this.consoleLabel1.DecimalPlaces = -1;
			this.consoleLabel1.Exclusive = false;
			resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
			this.consoleLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.consoleLabel1.Name = "consoleLabel1";
			this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Float;
			this.consoleLabel1.Offline = false;
			this.consoleLabel1.WordWrap = false;
			// 
			// alias
			// 
			this.alias.BackColor = System.Drawing.Color.White;
			this.alias.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.alias.ConsoleBackStyle = ElveZa.BackgroundStyleType.PromptBlue;
			this.alias.ConsoleFontStyle = ElveZa.FontStyleType.Unchangeable;
			this.alias.Exclusive = false;
			resources.ApplyResources(this.alias, "alias");
			this.alias.ForeColor = System.Drawing.Color.Navy;
			this.alias.HasError = false;
			this.alias.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.None;
			this.alias.InvariantText = "";
			this.alias.IsSimpleText = true;
			this.alias.Name = "alias";
			this.alias.OffIsZero = false;
			this.alias.Offline = false;
			this.alias.ToolTip = "";
			this.alias.ValidationElement = null;
			this.alias.ValidationSchema = null;
			this.alias.ValidationXPath = null;
			this.alias.Value = 0F;
			// 
			// AddAlias
			// 
			this.AcceptButton = this.okButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ControlBox = false;
			this.Controls.Add(this.alias);
			this.Controls.Add(this.consoleLabel1);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "AddAlias";
			this.ShowInTaskbar = false;
			this.Activated += new System.EventHandler(this.AddAlias_Activated);
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.alias)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void AddAlias_Activated(object sender, System.EventArgs e)
		{
			alias.Focus();
		}

		private void okButton_Click(object sender, System.EventArgs e)
		{
			// Writes the trimmed text back before the length check, so input made only of spaces
			// counts as empty.
			alias.Text	= alias.Text.Trim();

			// The button's own result is OK, and this handler then sets the form's result, so an
			// empty alias ends the dialog as Cancel.
			if(alias.Text.Length == 0)
				DialogResult	= DialogResult.Cancel;
		}
	}
}
