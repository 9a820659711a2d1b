/*
 * Collects a lamp serial number in a modal dialog. OK copies the text into SerialNumberString and
 * closes with OK, while Cancel closes with Cancel. While the dialog is active, F1 help points at
 * the lamp-change topic, and the help ids saved on activation are restored on deactivation.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using ElveZa.Remote;

namespace ElveZa
{
	/// <summary>
	/// Dialog for entering the serial number of a new lamp.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class ELSDSetLampSerialNumber : Form
	{
		/// <summary>
		/// Set only when OK is pressed; otherwise it stays null.
		/// </summary>
		public string SerialNumberString;
		private ConsoleLabel consoleLabel10;
		private ConsoleButton cancelButton;
		private ConsoleButton okButton;
		private ConsoleTextBox serialNumber;
		private string filename;
		private string keyword;
		private IRemoteELSD iRemoteELSD = null;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private Container components = null;

		public ELSDSetLampSerialNumber()
		{
			try
			{
				InitializeComponent();
			}
			catch (Exception)
			{
			}
		}

		public ELSDSetLampSerialNumber(IRemoteELSD remoteELSD)
		{
			try
			{
				InitializeComponent();
				iRemoteELSD = remoteELSD;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ResourceManager resources = new ResourceManager(typeof(ELSDSetLampSerialNumber));
			this.cancelButton = new ConsoleButton();
			this.okButton = new ConsoleButton();
			this.consoleLabel10 = new ConsoleLabel();
			this.serialNumber = new ConsoleTextBox();
			((ISupportInitialize)(this.cancelButton)).BeginInit();
			((ISupportInitialize)(this.okButton)).BeginInit();
			((ISupportInitialize)(this.consoleLabel10)).BeginInit();
			((ISupportInitialize)(this.serialNumber)).BeginInit();
			this.SuspendLayout();
			// 
			// cancelButton
			// 
			this.cancelButton.AccessibleDescription = resources.GetString("cancelButton.AccessibleDescription");
			this.cancelButton.AccessibleName = resources.GetString("cancelButton.AccessibleName");
			this.cancelButton.Anchor = (AnchorStyles)resources.GetObject("cancelButton.Anchor");
			this.cancelButton.BackColor = Color.GreenYellow;
			this.cancelButton.BackgroundImage = (Image)resources.GetObject("cancelButton.BackgroundImage");
			this.cancelButton.ConsoleBackStyle = BackgroundStyleType.Button;
			this.cancelButton.ConsoleFontStyle = FontStyleType.ButtonText;
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Dock = (DockStyle)resources.GetObject("cancelButton.Dock");
			this.cancelButton.Enabled = (bool)resources.GetObject("cancelButton.Enabled");
			this.cancelButton.Exclusive = false;
			this.cancelButton.FlatStyle = (FlatStyle)resources.GetObject("cancelButton.FlatStyle");
			this.cancelButton.Font = (Font)resources.GetObject("cancelButton.Font");
			this.cancelButton.ForeColor = Color.Brown;
			this.cancelButton.HasError = false;
			this.cancelButton.Image = (Image)resources.GetObject("cancelButton.Image");
			this.cancelButton.ImageAlign = (ContentAlignment)resources.GetObject("cancelButton.ImageAlign");
			this.cancelButton.ImageIndex = (int)resources.GetObject("cancelButton.ImageIndex");
			this.cancelButton.ImeMode = (ImeMode)resources.GetObject("cancelButton.ImeMode");
			this.cancelButton.Location = (Point)resources.GetObject("cancelButton.Location");
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Offline = false;
			this.cancelButton.RightToLeft = (RightToLeft)resources.GetObject("cancelButton.RightToLeft");
			this.cancelButton.Size = (Size)resources.GetObject("cancelButton.Size");
			this.cancelButton.TabIndex = (int)resources.GetObject("cancelButton.TabIndex");
			this.cancelButton.Text = resources.GetString("cancelButton.Text");
			this.cancelButton.TextAlign = (ContentAlignment)resources.GetObject("cancelButton.TextAlign");
			this.cancelButton.ToolTip = "";
			this.cancelButton.Visible = (bool)resources.GetObject("cancelButton.Visible");
			this.cancelButton.Click += new EventHandler(this.button1_Click);
			// 
			// okButton
			// 
			this.okButton.AccessibleDescription = resources.GetString("okButton.AccessibleDescription");
			this.okButton.AccessibleName = resources.GetString("okButton.AccessibleName");
			this.okButton.Anchor = (AnchorStyles)resources.GetObject("okButton.Anchor");
			this.okButton.BackColor = Color.GreenYellow;
			this.okButton.BackgroundImage = (Image)resources.GetObject("okButton.BackgroundImage");
			this.okButton.ConsoleBackStyle = BackgroundStyleType.Button;
			this.okButton.ConsoleFontStyle = FontStyleType.ButtonText;
			this.okButton.Dock = (DockStyle)resources.GetObject("okButton.Dock");
			this.okButton.Enabled = (bool)resources.GetObject("okButton.Enabled");
			this.okButton.Exclusive = false;
			this.okButton.FlatStyle = (FlatStyle)resources.GetObject("okButton.FlatStyle");
			this.okButton.Font = (Font)resources.GetObject("okButton.Font");
			this.okButton.ForeColor = Color.Brown;
			this.okButton.HasError = false;
			this.okButton.Image = (Image)resources.GetObject("okButton.Image");
			this.okButton.ImageAlign = (ContentAlignment)resources.GetObject("okButton.ImageAlign");
			this.okButton.ImageIndex = (int)resources.GetObject("okButton.ImageIndex");
			this.okButton.ImeMode = (ImeMode)resources.GetObject("okButton.ImeMode");
			this.okButton.Location = (Point)resources.GetObject("okButton.Location");
			this.okButton.Name = "okButton";
			this.okButton.Offline = false;
			this.okButton.RightToLeft = (RightToLeft)resources.GetObject("okButton.RightToLeft");
			this.okButton.Size = (Size)resources.GetObject("okButton.Size");
			this.okButton.TabIndex = (int)resources.GetObject("okButton.TabIndex");
			this.okButton.Text = resources.GetString("okButton.Text");
			this.okButton.TextAlign = (ContentAlignment)resources.GetObject("okButton.TextAlign");
			this.okButton.ToolTip = "";
			this.okButton.Visible = (bool)resources.GetObject("okButton.Visible");
			this.okButton.Click += new EventHandler(this.button2_Click);
			// 
			// consoleLabel10
			// 
			this.consoleLabel10.AccessibleDescription = resources.GetString("consoleLabel10.AccessibleDescription");
			this.consoleLabel10.AccessibleName = resources.GetString("consoleLabel10.AccessibleName");
			this.consoleLabel10.Anchor = (AnchorStyles)resources.GetObject("consoleLabel10.Anchor");
			this.consoleLabel10.AutoSize = (bool)resources.GetObject("consoleLabel10.AutoSize");
			this.consoleLabel10.BackColor = Color.FromArgb(226, 234, 243);
			this.consoleLabel10.ConsoleBackStyle = BackgroundStyleType.Dialog;
			this.consoleLabel10.ConsoleFontStyle = FontStyleType.DialogLabel;
			this.consoleLabel10.DecimalPlaces = -1;
			this.consoleLabel10.Dock = (DockStyle)resources.GetObject("consoleLabel10.Dock");
			this.consoleLabel10.Enabled = (bool)resources.GetObject("consoleLabel10.Enabled");
			this.consoleLabel10.Exclusive = false;
			this.consoleLabel10.Font = (Font)resources.GetObject("consoleLabel10.Font");
			this.consoleLabel10.ForeColor = Color.Sienna;
			this.consoleLabel10.Image = (Image)resources.GetObject("consoleLabel10.Image");
			this.consoleLabel10.ImageAlign = (ContentAlignment)resources.GetObject("consoleLabel10.ImageAlign");
			this.consoleLabel10.ImageIndex = (int)resources.GetObject("consoleLabel10.ImageIndex");
			this.consoleLabel10.ImeMode = (ImeMode)resources.GetObject("consoleLabel10.ImeMode");
			this.consoleLabel10.Location = (Point)resources.GetObject("consoleLabel10.Location");
			this.consoleLabel10.Name = "consoleLabel10";
			this.consoleLabel10.Offline = false;
			this.consoleLabel10.RightToLeft = (RightToLeft)resources.GetObject("consoleLabel10.RightToLeft");
			this.consoleLabel10.Size = (Size)resources.GetObject("consoleLabel10.Size");
			this.consoleLabel10.TabIndex = (int)resources.GetObject("consoleLabel10.TabIndex");
			this.consoleLabel10.Text = resources.GetString("consoleLabel10.Text");
			this.consoleLabel10.TextAlign = (ContentAlignment)resources.GetObject("consoleLabel10.TextAlign");
			this.consoleLabel10.Visible = (bool)resources.GetObject("consoleLabel10.Visible");
			this.consoleLabel10.WordWrap = false;
			// 
			// serialNumber
			// 
			this.serialNumber.AccessibleDescription = resources.GetString("serialNumber.AccessibleDescription");
			this.serialNumber.AccessibleName = resources.GetString("serialNumber.AccessibleName");
			this.serialNumber.Anchor = (AnchorStyles)resources.GetObject("serialNumber.Anchor");
			this.serialNumber.AutoSize = (bool)resources.GetObject("serialNumber.AutoSize");
			this.serialNumber.BackColor = Color.White;
			this.serialNumber.BackgroundImage = (Image)resources.GetObject("serialNumber.BackgroundImage");
			this.serialNumber.BorderStyle = BorderStyle.FixedSingle;
			this.serialNumber.ConsoleBackStyle = BackgroundStyleType.Edit;
			this.serialNumber.ConsoleFontStyle = FontStyleType.EditText;
			this.serialNumber.Dock = (DockStyle)resources.GetObject("serialNumber.Dock");
			this.serialNumber.Enabled = (bool)resources.GetObject("serialNumber.Enabled");
			this.serialNumber.Exclusive = false;
			this.serialNumber.Font = (Font)resources.GetObject("serialNumber.Font");
			this.serialNumber.ForeColor = Color.Green;
			this.serialNumber.HasError = false;
			this.serialNumber.ImeMode = (ImeMode)resources.GetObject("serialNumber.ImeMode");
			this.serialNumber.InitializationType = ConsoleTextBox.InitializationTypeEnum.None;
			this.serialNumber.InvariantText = "";
			this.serialNumber.IsSimpleText = true;
			this.serialNumber.Location = (Point)resources.GetObject("serialNumber.Location");
			this.serialNumber.MaxLength = (int)resources.GetObject("serialNumber.MaxLength");
			this.serialNumber.Multiline = (bool)resources.GetObject("serialNumber.Multiline");
			this.serialNumber.Name = "serialNumber";
			this.serialNumber.OffIsZero = false;
			this.serialNumber.Offline = false;
			this.serialNumber.PasswordChar = (char)resources.GetObject("serialNumber.PasswordChar");
			this.serialNumber.RightToLeft = (RightToLeft)resources.GetObject("serialNumber.RightToLeft");
			this.serialNumber.ScrollBars = (ScrollBars)resources.GetObject("serialNumber.ScrollBars");
			this.serialNumber.Size = (Size)resources.GetObject("serialNumber.Size");
			this.serialNumber.TabIndex = (int)resources.GetObject("serialNumber.TabIndex");
			this.serialNumber.Text = resources.GetString("serialNumber.Text");
			this.serialNumber.TextAlign = (HorizontalAlignment)resources.GetObject("serialNumber.TextAlign");
			this.serialNumber.ToolTip = "";
			this.serialNumber.ValidationElement = null;
			this.serialNumber.ValidationSchema = null;
			this.serialNumber.ValidationXPath = null;
			this.serialNumber.Value = 0f;
			this.serialNumber.Visible = (bool)resources.GetObject("serialNumber.Visible");
			this.serialNumber.WordWrap = (bool)resources.GetObject("serialNumber.WordWrap");
			this.serialNumber.TextChanged += new EventHandler(this.serialNumber_TextChanged);
			// 
			// ELSDSetLampSerialNumber
			// 
			this.AcceptButton = this.okButton;
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = (Size)resources.GetObject("$this.AutoScaleBaseSize");
			this.AutoScroll = (bool)resources.GetObject("$this.AutoScroll");
			this.AutoScrollMargin = (Size)resources.GetObject("$this.AutoScrollMargin");
			this.AutoScrollMinSize = (Size)resources.GetObject("$this.AutoScrollMinSize");
			this.BackColor = Color.FromArgb(226, 234, 243);
			this.BackgroundImage = (Image)resources.GetObject("$this.BackgroundImage");
			this.CancelButton = this.cancelButton;
			this.ClientSize = (Size)resources.GetObject("$this.ClientSize");
			this.ControlBox = false;
			this.Controls.Add(this.serialNumber);
			this.Controls.Add(this.consoleLabel10);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.Enabled = (bool)resources.GetObject("$this.Enabled");
			this.Font = (Font)resources.GetObject("$this.Font");
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.ImeMode = (ImeMode)resources.GetObject("$this.ImeMode");
			this.Location = (Point)resources.GetObject("$this.Location");
			this.MaximizeBox = false;
			this.MaximumSize = (Size)resources.GetObject("$this.MaximumSize");
			this.MinimizeBox = false;
			this.MinimumSize = (Size)resources.GetObject("$this.MinimumSize");
			this.Name = "ELSDSetLampSerialNumber";
			this.RightToLeft = (RightToLeft)resources.GetObject("$this.RightToLeft");
			this.SizeGripStyle = SizeGripStyle.Hide;
			this.StartPosition = (FormStartPosition)resources.GetObject("$this.StartPosition");
			this.Text = resources.GetString("$this.Text");
			this.Activated += new EventHandler(this.ELSDSetLampSerialNumber_Activated);
			this.Deactivate += new EventHandler(this.ELSDSetLampSerialNumber_Deactivate);
			((ISupportInitialize)(this.cancelButton)).EndInit();
			((ISupportInitialize)(this.okButton)).EndInit();
			((ISupportInitialize)(this.consoleLabel10)).EndInit();
			((ISupportInitialize)(this.serialNumber)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// button1 is wired to cancelButton and button2 to okButton.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void button2_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			SerialNumberString = serialNumber.Text;
			Close();
		}

		private void ELSDSetLampSerialNumber_Activated(object sender, EventArgs e)
		{
			serialNumber.Focus();
			// Saves the current help ids for Deactivate to restore, so this must run first.
			F1HelpFilter.GetHelpID(ref filename, ref keyword);
			F1HelpFilter.SetHelpID(identityInfo, this, "Changing_the_Lamp");
		}

		private void ELSDSetLampSerialNumber_Deactivate(object sender, EventArgs e)
		{
			F1HelpFilter.SetPreviousHelpID(filename, keyword);
		}

		private void serialNumber_TextChanged(object sender, EventArgs e)
		{
			// OK becomes enabled only once the text changes to something non-empty; until then its
			// state comes from the resources.
			okButton.Enabled = serialNumber.Text.Length > 0;
		}

		private static IdentityInfo identityInfo = Identity.Info();
	}
}
