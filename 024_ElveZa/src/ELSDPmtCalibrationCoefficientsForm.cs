/*
 * Modal dialog for viewing and editing seven numeric values (A0 to A4, Normalization and Factor),
 * each held as text in its own text box. Values go in through the property setters, which format
 * them into the boxes, and come out through the getters, which parse the box text. The OK and
 * Cancel buttons close the dialog through their DialogResult settings. While the form is active it
 * installs its own F1 help topic, and it restores the previous topic when deactivated.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using ElveZa;

namespace ElveZa
{
	public class ELSDPmtCalibrationCoefficientsForm : System.Windows.Forms.Form
	{
		private ConsoleLabel a0Label;
		private ConsoleTextBox a0;
		private ConsoleLabel a1Label;
		private ConsoleTextBox a1;
		private ConsoleTextBox a2;
		private System.Windows.Forms.Button ok;
		private System.Windows.Forms.Button canel;
		private ConsoleLabel a2Label;
		private ConsoleLabel a3Label;
		private ConsoleLabel a4Label;
		private ConsoleLabel normalizationLabel;
		private ConsoleTextBox normalization;
		private ConsoleTextBox a4;
		private ConsoleTextBox a3;
		private System.ComponentModel.Container components = null;

		public float A0
		{
			get
			{
				// Parses with the current culture and narrows the double to float, so empty or
				// non-numeric text throws FormatException here.
				return (float)Double.Parse(a0.Text);
			}
			set
			{
				// Always writes seven decimals, for example 1.5 becomes "1.5000000".
				a0.Text = String.Format("{0:0.0000000}", value);
			}
		}

		public float A1
		{
			get
			{
				return (float)Double.Parse(a1.Text);
			}
			set
			{
				a1.Text = String.Format("{0:0.0000000}", value);
			}
		}

		public float A2
		{
			get
			{
				return (float)Double.Parse(a2.Text);
			}
			set
			{
				a2.Text = String.Format("{0:0.0000000}", value);
			}
		}


		public float A3
		{
			get
			{
				return (float)Double.Parse(a3.Text);
			}
			set
			{
				a3.Text = String.Format("{0:0.0000000}", value);
			}
		}

		public float A4
		{
			get
			{
				return (float)Double.Parse(a4.Text);
			}
			set
			{
				a4.Text = String.Format("{0:0.0000000}", value);
			}
		}

		public float Normalization
		{
			get
			{
				return (float)Double.Parse(normalization.Text);
			}
			set
			{
				// The "0." format rounds to a whole number, so 12.6 is shown as "13" and reads
				// back as 13.
				normalization.Text = String.Format("{0:0.}", value);
			}
		}
		private ConsoleLabel factorLabel;
		private ConsoleTextBox factor;
		public float Factor
		{
			get
			{
				return (float)Double.Parse(factor.Text);
			}
			set
			{
				factor.Text = String.Format("{0:0.0000000}", value);
			}
		}
		/// <summary>
		/// Passed to the help filter when the form is activated.
		/// </summary>
		private IdentityInfo identityInfo = Identity.Info();
		/// <summary>
		/// Together with keyword, this holds the help ID that was active before this form took
		/// over.
		/// </summary>
		private string filename;
		private string keyword;

		public ELSDPmtCalibrationCoefficientsForm()
		{
			//
			// Windows Form Designer support
			//
			try
			{
				// Any exception during control setup is swallowed.
				InitializeComponent();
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

	#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ELSDPmtCalibrationCoefficientsForm));
			this.a0Label = new ConsoleLabel();
			this.a0 = new ConsoleTextBox();
			this.a1Label = new ConsoleLabel();
			this.a1 = new ConsoleTextBox();
			this.a2Label = new ConsoleLabel();
			this.a2 = new ConsoleTextBox();
			this.a3Label = new ConsoleLabel();
			this.a4Label = new ConsoleLabel();
			this.normalizationLabel = new ConsoleLabel();
			this.normalization = new ConsoleTextBox();
			this.ok = new System.Windows.Forms.Button();
			this.canel = new System.Windows.Forms.Button();
			this.a4 = new ConsoleTextBox();
			this.a3 = new ConsoleTextBox();
			this.factorLabel = new ConsoleLabel();
			this.factor = new ConsoleTextBox();
			((System.ComponentModel.ISupportInitialize)(this.a0Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.a0)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.a1Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.a1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.a2Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.a2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.a3Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.a4Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.normalizationLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.normalization)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.a4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.a3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.factorLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.factor)).BeginInit();
			this.SuspendLayout();
			// 
			// a0Label
			// 
			this.a0Label.AccessibleDescription = ((string)(resources.GetObject("a0Label.AccessibleDescription")));
			this.a0Label.AccessibleName = ((string)(resources.GetObject("a0Label.AccessibleName")));
			this.a0Label.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("a0Label.Anchor")));
			this.a0Label.AutoSize = ((bool)(resources.GetObject("a0Label.AutoSize")));
			this.a0Label.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.a0Label.ConsoleBackStyle = ElveZa.BackgroundStyleType.transparent;
			this.a0Label.ConsoleFontStyle = ElveZa.FontStyleType.black_12_bold;
			this.a0Label.DecimalPlaces = -1;
			this.a0Label.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("a0Label.Dock")));
			this.a0Label.Enabled = ((bool)(resources.GetObject("a0Label.Enabled")));
			this.a0Label.Exclusive = false;
			this.a0Label.Font = ((System.Drawing.Font)(resources.GetObject("a0Label.Font")));
			this.a0Label.ForeColor = System.Drawing.Color.Navy;
			this.a0Label.Image = ((System.Drawing.Image)(resources.GetObject("a0Label.Image")));
			this.a0Label.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("a0Label.ImageAlign")));
			this.a0Label.ImageIndex = ((int)(resources.GetObject("a0Label.ImageIndex")));
			this.a0Label.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("a0Label.ImeMode")));
			this.a0Label.Location = ((System.Drawing.Point)(resources.GetObject("a0Label.Location")));
			this.a0Label.Name = "a0Label";
			this.a0Label.Offline = false;
			this.a0Label.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("a0Label.RightToLeft")));
			this.a0Label.Size = ((System.Drawing.Size)(resources.GetObject("a0Label.Size")));
			this.a0Label.TabIndex = ((int)(resources.GetObject("a0Label.TabIndex")));
			this.a0Label.Text = resources.GetString("a0Label.Text");
			this.a0Label.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("a0Label.TextAlign")));
			this.a0Label.Visible = ((bool)(resources.GetObject("a0Label.Visible")));
			this.a0Label.WordWrap = false;
			// 
			// a0
			// 
			this.a0.AccessibleDescription = ((string)(resources.GetObject("a0.AccessibleDescription")));
			this.a0.AccessibleName = ((string)(resources.GetObject("a0.AccessibleName")));
			this.a0.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("a0.Anchor")));
			this.a0.AutoSize = ((bool)(resources.GetObject("a0.AutoSize")));
			this.a0.BackColor = System.Drawing.Color.White;
			this.a0.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("a0.BackgroundImage")));
			this.a0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.a0.ConsoleBackStyle = ElveZa.BackgroundStyleType.white;
			this.a0.ConsoleFontStyle = ElveZa.FontStyleType.blue;
			this.a0.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("a0.Dock")));
			this.a0.Enabled = ((bool)(resources.GetObject("a0.Enabled")));
			this.a0.Exclusive = false;
			this.a0.Font = ((System.Drawing.Font)(resources.GetObject("a0.Font")));
			this.a0.ForeColor = System.Drawing.Color.Navy;
			this.a0.HasError = false;
			this.a0.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("a0.ImeMode")));
			this.a0.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.tag;
			this.a0.InvariantText = "";
			this.a0.IsSimpleText = true;
			this.a0.Location = ((System.Drawing.Point)(resources.GetObject("a0.Location")));
			this.a0.MaxLength = ((int)(resources.GetObject("a0.MaxLength")));
			this.a0.Multiline = ((bool)(resources.GetObject("a0.Multiline")));
			this.a0.Name = "a0";
			this.a0.OffIsZero = false;
			this.a0.Offline = false;
			this.a0.PasswordChar = ((char)(resources.GetObject("a0.PasswordChar")));
			this.a0.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("a0.RightToLeft")));
			this.a0.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("a0.ScrollBars")));
			this.a0.Size = ((System.Drawing.Size)(resources.GetObject("a0.Size")));
			this.a0.TabIndex = ((int)(resources.GetObject("a0.TabIndex")));
			this.a0.Text = resources.GetString("a0.Text");
			this.a0.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("a0.TextAlign")));
			this.a0.ToolTip = "";
			this.a0.ValidationElement = null;
			this.a0.ValidationSchema = null;
			this.a0.ValidationXPath = null;
			this.a0.Value = 0F;
			this.a0.Visible = ((bool)(resources.GetObject("a0.Visible")));
			this.a0.WordWrap = ((bool)(resources.GetObject("a0.WordWrap")));
			// 
			// a1Label
			// 
			this.a1Label.AccessibleDescription = ((string)(resources.GetObject("a1Label.AccessibleDescription")));
			this.a1Label.AccessibleName = ((string)(resources.GetObject("a1Label.AccessibleName")));
			this.a1Label.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("a1Label.Anchor")));
			this.a1Label.AutoSize = ((bool)(resources.GetObject("a1Label.AutoSize")));
			this.a1Label.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.a1Label.ConsoleBackStyle = ElveZa.BackgroundStyleType.transparent;
			this.a1Label.ConsoleFontStyle = ElveZa.FontStyleType.black_12_bold;
			this.a1Label.DecimalPlaces = -1;
			this.a1Label.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("a1Label.Dock")));
			this.a1Label.Enabled = ((bool)(resources.GetObject("a1Label.Enabled")));
			this.a1Label.Exclusive = false;
			this.a1Label.Font = ((System.Drawing.Font)(resources.GetObject("a1Label.Font")));
			this.a1Label.ForeColor = System.Drawing.Color.Navy;
			this.a1Label.Image = ((System.Drawing.Image)(resources.GetObject("a1Label.Image")));
			this.a1Label.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("a1Label.ImageAlign")));
			this.a1Label.ImageIndex = ((int)(resources.GetObject("a1Label.ImageIndex")));
			this.a1Label.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("a1Label.ImeMode")));
			this.a1Label.Location = ((System.Drawing.Point)(resources.GetObject("a1Label.Location")));
			this.a1Label.Name = "a1Label";
			this.a1Label.Offline = false;
			this.a1Label.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("a1Label.RightToLeft")));
			this.a1Label.Size = ((System.Drawing.Size)(resources.GetObject("a1Label.Size")));
			this.a1Label.TabIndex = ((int)(resources.GetObject("a1Label.TabIndex")));
			this.a1Label.Text = resources.GetString("a1Label.Text");
			this.a1Label.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("a1Label.TextAlign")));
			this.a1Label.Visible = ((bool)(resources.GetObject("a1Label.Visible")));
			this.a1Label.WordWrap = false;
			// 
			// a1
			// 
			this.a1.AccessibleDescription = ((string)(resources.GetObject("a1.AccessibleDescription")));
			this.a1.AccessibleName = ((string)(resources.GetObject("a1.AccessibleName")));
			this.a1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("a1.Anchor")));
			this.a1.AutoSize = ((bool)(resources.GetObject("a1.AutoSize")));
			this.a1.BackColor = System.Drawing.Color.White;
			this.a1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("a1.BackgroundImage")));
			this.a1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.a1.ConsoleBackStyle = ElveZa.BackgroundStyleType.white;
			this.a1.ConsoleFontStyle = ElveZa.FontStyleType.blue;
			this.a1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("a1.Dock")));
			this.a1.Enabled = ((bool)(resources.GetObject("a1.Enabled")));
			this.a1.Exclusive = false;
			this.a1.Font = ((System.Drawing.Font)(resources.GetObject("a1.Font")));
			this.a1.ForeColor = System.Drawing.Color.Navy;
			this.a1.HasError = false;
			this.a1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("a1.ImeMode")));
			this.a1.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.tag;
			this.a1.InvariantText = "";
			this.a1.IsSimpleText = true;
			this.a1.Location = ((System.Drawing.Point)(resources.GetObject("a1.Location")));
			this.a1.MaxLength = ((int)(resources.GetObject("a1.MaxLength")));
			this.a1.Multiline = ((bool)(resources.GetObject("a1.Multiline")));
			this.a1.Name = "a1";
			this.a1.OffIsZero = false;
			this.a1.Offline = false;
			this.a1.PasswordChar = ((char)(resources.GetObject("a1.PasswordChar")));
			this.a1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("a1.RightToLeft")));
			this.a1.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("a1.ScrollBars")));
			this.a1.Size = ((System.Drawing.Size)(resources.GetObject("a1.Size")));
			this.a1.TabIndex = ((int)(resources.GetObject("a1.TabIndex")));
			this.a1.Text = resources.GetString("a1.Text");
			this.a1.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("a1.TextAlign")));
			this.a1.ToolTip = "";
			this.a1.ValidationElement = null;
			this.a1.ValidationSchema = null;
			this.a1.ValidationXPath = null;
			this.a1.Value = 0F;
			this.a1.Visible = ((bool)(resources.GetObject("a1.Visible")));
			this.a1.WordWrap = ((bool)(resources.GetObject("a1.WordWrap")));
			// 
			// a2Label
			// 
			this.a2Label.AccessibleDescription = ((string)(resources.GetObject("a2Label.AccessibleDescription")));
			this.a2Label.AccessibleName = ((string)(resources.GetObject("a2Label.AccessibleName")));
			this.a2Label.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("a2Label.Anchor")));
			this.a2Label.AutoSize = ((bool)(resources.GetObject("a2Label.AutoSize")));
			this.a2Label.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.a2Label.ConsoleBackStyle = ElveZa.BackgroundStyleType.transparent;
			this.a2Label.ConsoleFontStyle = ElveZa.FontStyleType.black_12_bold;
			this.a2Label.DecimalPlaces = -1;
			this.a2Label.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("a2Label.Dock")));
			this.a2Label.Enabled = ((bool)(resources.GetObject("a2Label.Enabled")));
			this.a2Label.Exclusive = false;
			this.a2Label.Font = ((System.Drawing.Font)(resources.GetObject("a2Label.Font")));
			this.a2Label.ForeColor = System.Drawing.Color.Navy;
			this.a2Label.Image = ((System.Drawing.Image)(resources.GetObject("a2Label.Image")));
			this.a2Label.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("a2Label.ImageAlign")));
			this.a2Label.ImageIndex = ((int)(resources.GetObject("a2Label.ImageIndex")));
			this.a2Label.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("a2Label.ImeMode")));
			this.a2Label.Location = ((System.Drawing.Point)(resources.GetObject("a2Label.Location")));
			this.a2Label.Name = "a2Label";
			this.a2Label.Offline = false;
			this.a2Label.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("a2Label.RightToLeft")));
			this.a2Label.Size = ((System.Drawing.Size)(resources.GetObject("a2Label.Size")));
			this.a2Label.TabIndex = ((int)(resources.GetObject("a2Label.TabIndex")));
			this.a2Label.Text = resources.GetString("a2Label.Text");
			this.a2Label.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("a2Label.TextAlign")));
			this.a2Label.Visible = ((bool)(resources.GetObject("a2Label.Visible")));
			this.a2Label.WordWrap = false;
			// 
			// a2
			// 
			this.a2.AccessibleDescription = ((string)(resources.GetObject("a2.AccessibleDescription")));
			this.a2.AccessibleName = ((string)(resources.GetObject("a2.AccessibleName")));
			this.a2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("a2.Anchor")));
			this.a2.AutoSize = ((bool)(resources.GetObject("a2.AutoSize")));
			this.a2.BackColor = System.Drawing.Color.White;
			this.a2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("a2.BackgroundImage")));
			this.a2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.a2.ConsoleBackStyle = ElveZa.BackgroundStyleType.white;
			this.a2.ConsoleFontStyle = ElveZa.FontStyleType.blue;
			this.a2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("a2.Dock")));
			this.a2.Enabled = ((bool)(resources.GetObject("a2.Enabled")));
			this.a2.Exclusive = false;
			this.a2.Font = ((System.Drawing.Font)(resources.GetObject("a2.Font")));
			this.a2.ForeColor = System.Drawing.Color.Navy;
			this.a2.HasError = false;
			this.a2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("a2.ImeMode")));
			this.a2.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.tag;
			this.a2.InvariantText = "";
			this.a2.IsSimpleText = true;
			this.a2.Location = ((System.Drawing.Point)(resources.GetObject("a2.Location")));
			this.a2.MaxLength = ((int)(resources.GetObject("a2.MaxLength")));
			this.a2.Multiline = ((bool)(resources.GetObject("a2.Multiline")));
			this.a2.Name = "a2";
			this.a2.OffIsZero = false;
			this.a2.Offline = false;
			this.a2.PasswordChar = ((char)(resources.GetObject("a2.PasswordChar")));
			this.a2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("a2.RightToLeft")));
			this.a2.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("a2.ScrollBars")));
			this.a2.Size = ((System.Drawing.Size)(resources.GetObject("a2.Size")));
			this.a2.TabIndex = ((int)(resources.GetObject("a2.TabIndex")));
			this.a2.Text = resources.GetString("a2.Text");
			this.a2.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("a2.TextAlign")));
			this.a2.ToolTip = "";
			this.a2.ValidationElement = null;
			this.a2.ValidationSchema = null;
			this.a2.ValidationXPath = null;
			this.a2.Value = 0F;
			this.a2.Visible = ((bool)(resources.GetObject("a2.Visible")));
			this.a2.WordWrap = ((bool)(resources.GetObject("a2.WordWrap")));
			// 
			// a3Label
			// 
			this.a3Label.AccessibleDescription = ((string)(resources.GetObject("a3Label.AccessibleDescription")));
			this.a3Label.AccessibleName = ((string)(resources.GetObject("a3Label.AccessibleName")));
			this.a3Label.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("a3Label.Anchor")));
			this.a3Label.AutoSize = ((bool)(resources.GetObject("a3Label.AutoSize")));
			this.a3Label.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.a3Label.ConsoleBackStyle = ElveZa.BackgroundStyleType.transparent;
			this.a3Label.ConsoleFontStyle = ElveZa.FontStyleType.black_12_bold;
			this.a3Label.DecimalPlaces = -1;
			this.a3Label.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("a3Label.Dock")));
			this.a3Label.Enabled = ((bool)(resources.GetObject("a3Label.Enabled")));
			this.a3Label.Exclusive = false;
			this.a3Label.Font = ((System.Drawing.Font)(resources.GetObject("a3Label.Font")));
			this.a3Label.ForeColor = System.Drawing.Color.Navy;
			this.a3Label.Image = ((System.Drawing.Image)(resources.GetObject("a3Label.Image")));
			this.a3Label.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("a3Label.ImageAlign")));
			this.a3Label.ImageIndex = ((int)(resources.GetObject("a3Label.ImageIndex")));
			this.a3Label.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("a3Label.ImeMode")));
			this.a3Label.Location = ((System.Drawing.Point)(resources.GetObject("a3Label.Location")));
			this.a3Label.Name = "a3Label";
			this.a3Label.Offline = false;
			this.a3Label.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("a3Label.RightToLeft")));
			this.a3Label.Size = ((System.Drawing.Size)(resources.GetObject("a3Label.Size")));
			this.a3Label.TabIndex = ((int)(resources.GetObject("a3Label.TabIndex")));
			this.a3Label.Text = resources.GetString("a3Label.Text");
			this.a3Label.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("a3Label.TextAlign")));
			this.a3Label.Visible = ((bool)(resources.GetObject("a3Label.Visible")));
			this.a3Label.WordWrap = false;
			// 
			// a4Label
			// 
			this.a4Label.AccessibleDescription = ((string)(resources.GetObject("a4Label.AccessibleDescription")));
			this.a4Label.AccessibleName = ((string)(resources.GetObject("a4Label.AccessibleName")));
			this.a4Label.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("a4Label.Anchor")));
			this.a4Label.AutoSize = ((bool)(resources.GetObject("a4Label.AutoSize")));
			this.a4Label.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.a4Label.ConsoleBackStyle = ElveZa.BackgroundStyleType.transparent;
			this.a4Label.ConsoleFontStyle = ElveZa.FontStyleType.black_12_bold;
			this.a4Label.DecimalPlaces = -1;
			this.a4Label.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("a4Label.Dock")));
			this.a4Label.Enabled = ((bool)(resources.GetObject("a4Label.Enabled")));
			this.a4Label.Exclusive = false;
			this.a4Label.Font = ((System.Drawing.Font)(resources.GetObject("a4Label.Font")));
			this.a4Label.ForeColor = System.Drawing.Color.Navy;
			this.a4Label.Image = ((System.Drawing.Image)(resources.GetObject("a4Label.Image")));
			this.a4Label.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("a4Label.ImageAlign")));
			this.a4Label.ImageIndex = ((int)(resources.GetObject("a4Label.ImageIndex")));
			this.a4Label.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("a4Label.ImeMode")));
			this.a4Label.Location = ((System.Drawing.Point)(resources.GetObject("a4Label.Location")));
			this.a4Label.Name = "a4Label";
			this.a4Label.Offline = false;
			this.a4Label.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("a4Label.RightToLeft")));
			this.a4Label.Size = ((System.Drawing.Size)(resources.GetObject("a4Label.Size")));
			this.a4Label.TabIndex = ((int)(resources.GetObject("a4Label.TabIndex")));
			this.a4Label.Text = resources.GetString("a4Label.Text");
			this.a4Label.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("a4Label.TextAlign")));
			this.a4Label.Visible = ((bool)(resources.GetObject("a4Label.Visible")));
			this.a4Label.WordWrap = false;
			// 
			// normalizationLabel
			// 
			this.normalizationLabel.AccessibleDescription = ((string)(resources.GetObject("normalizationLabel.AccessibleDescription")));
			this.normalizationLabel.AccessibleName = ((string)(resources.GetObject("normalizationLabel.AccessibleName")));
			this.normalizationLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("normalizationLabel.Anchor")));
			this.normalizationLabel.AutoSize = ((bool)(resources.GetObject("normalizationLabel.AutoSize")));
			this.normalizationLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.normalizationLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.transparent;
			this.normalizationLabel.ConsoleFontStyle = ElveZa.FontStyleType.black_12_bold;
			this.normalizationLabel.DecimalPlaces = -1;
			this.normalizationLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("normalizationLabel.Dock")));
			this.normalizationLabel.Enabled = ((bool)(resources.GetObject("normalizationLabel.Enabled")));
			this.normalizationLabel.Exclusive = false;
			this.normalizationLabel.Font = ((System.Drawing.Font)(resources.GetObject("normalizationLabel.Font")));
			this.normalizationLabel.ForeColor = System.Drawing.Color.Navy;
			this.normalizationLabel.Image = ((System.Drawing.Image)(resources.GetObject("normalizationLabel.Image")));
			this.normalizationLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("normalizationLabel.ImageAlign")));
			this.normalizationLabel.ImageIndex = ((int)(resources.GetObject("normalizationLabel.ImageIndex")));
			this.normalizationLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("normalizationLabel.ImeMode")));
			this.normalizationLabel.Location = ((System.Drawing.Point)(resources.GetObject("normalizationLabel.Location")));
			this.normalizationLabel.Name = "normalizationLabel";
			this.normalizationLabel.Offline = false;
			this.normalizationLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("normalizationLabel.RightToLeft")));
			this.normalizationLabel.Size = ((System.Drawing.Size)(resources.GetObject("normalizationLabel.Size")));
			this.normalizationLabel.TabIndex = ((int)(resources.GetObject("normalizationLabel.TabIndex")));
			this.normalizationLabel.Text = resources.GetString("normalizationLabel.Text");
			this.normalizationLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("normalizationLabel.TextAlign")));
			this.normalizationLabel.Visible = ((bool)(resources.GetObject("normalizationLabel.Visible")));
			this.normalizationLabel.WordWrap = false;
			// 
			// normalization
			// 
			this.normalization.AccessibleDescription = ((string)(resources.GetObject("normalization.AccessibleDescription")));
			this.normalization.AccessibleName = ((string)(resources.GetObject("normalization.AccessibleName")));
			this.normalization.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("normalization.Anchor")));
			this.normalization.AutoSize = ((bool)(resources.GetObject("normalization.AutoSize")));
			this.normalization.BackColor = System.Drawing.Color.White;
			this.normalization.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("normalization.BackgroundImage")));
			this.normalization.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.normalization.ConsoleBackStyle = ElveZa.BackgroundStyleType.white;
			this.normalization.ConsoleFontStyle = ElveZa.FontStyleType.blue;
			this.normalization.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("normalization.Dock")));
			this.normalization.Enabled = ((bool)(resources.GetObject("normalization.Enabled")));
			this.normalization.Exclusive = false;
			this.normalization.Font = ((System.Drawing.Font)(resources.GetObject("normalization.Font")));
			this.normalization.ForeColor = System.Drawing.Color.Navy;
			this.normalization.HasError = false;
			this.normalization.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("normalization.ImeMode")));
			this.normalization.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.tag;
			this.normalization.InvariantText = "";
			this.normalization.IsSimpleText = true;
			this.normalization.Location = ((System.Drawing.Point)(resources.GetObject("normalization.Location")));
			this.normalization.MaxLength = ((int)(resources.GetObject("normalization.MaxLength")));
			this.normalization.Multiline = ((bool)(resources.GetObject("normalization.Multiline")));
			this.normalization.Name = "normalization";
			this.normalization.OffIsZero = false;
			this.normalization.Offline = false;
			this.normalization.PasswordChar = ((char)(resources.GetObject("normalization.PasswordChar")));
			this.normalization.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("normalization.RightToLeft")));
			this.normalization.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("normalization.ScrollBars")));
			this.normalization.Size = ((System.Drawing.Size)(resources.GetObject("normalization.Size")));
			this.normalization.TabIndex = ((int)(resources.GetObject("normalization.TabIndex")));
			this.normalization.Text = resources.GetString("normalization.Text");
			this.normalization.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("normalization.TextAlign")));
			this.normalization.ToolTip = "";
			this.normalization.ValidationElement = null;
			this.normalization.ValidationSchema = null;
			this.normalization.ValidationXPath = null;
			this.normalization.Value = 0F;
			this.normalization.Visible = ((bool)(resources.GetObject("normalization.Visible")));
			this.normalization.WordWrap = ((bool)(resources.GetObject("normalization.WordWrap")));
			// 
			// ok
			// 
			this.ok.AccessibleDescription = ((string)(resources.GetObject("ok.AccessibleDescription")));
			this.ok.AccessibleName = ((string)(resources.GetObject("ok.AccessibleName")));
			this.ok.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ok.Anchor")));
			this.ok.BackColor = System.Drawing.SystemColors.Control;
			this.ok.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ok.BackgroundImage")));
			this.ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ok.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ok.Dock")));
			this.ok.Enabled = ((bool)(resources.GetObject("ok.Enabled")));
			this.ok.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("ok.FlatStyle")));
			this.ok.Font = ((System.Drawing.Font)(resources.GetObject("ok.Font")));
			this.ok.Image = ((System.Drawing.Image)(resources.GetObject("ok.Image")));
			this.ok.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ok.ImageAlign")));
			this.ok.ImageIndex = ((int)(resources.GetObject("ok.ImageIndex")));
			this.ok.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ok.ImeMode")));
			this.ok.Location = ((System.Drawing.Point)(resources.GetObject("ok.Location")));
			this.ok.Name = "ok";
			this.ok.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ok.RightToLeft")));
			this.ok.Size = ((System.Drawing.Size)(resources.GetObject("ok.Size")));
			this.ok.TabIndex = ((int)(resources.GetObject("ok.TabIndex")));
			this.ok.Text = resources.GetString("ok.Text");
			this.ok.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ok.TextAlign")));
			this.ok.Visible = ((bool)(resources.GetObject("ok.Visible")));
			this.ok.Click += new System.EventHandler(this.ok_Click);
			// 
			// canel
			// 
			this.canel.AccessibleDescription = ((string)(resources.GetObject("canel.AccessibleDescription")));
			this.canel.AccessibleName = ((string)(resources.GetObject("canel.AccessibleName")));
			this.canel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("canel.Anchor")));
			this.canel.BackColor = System.Drawing.SystemColors.Control;
			this.canel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("canel.BackgroundImage")));
			this.canel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.canel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("canel.Dock")));
			this.canel.Enabled = ((bool)(resources.GetObject("canel.Enabled")));
			this.canel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("canel.FlatStyle")));
			this.canel.Font = ((System.Drawing.Font)(resources.GetObject("canel.Font")));
			this.canel.Image = ((System.Drawing.Image)(resources.GetObject("canel.Image")));
			this.canel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("canel.ImageAlign")));
			this.canel.ImageIndex = ((int)(resources.GetObject("canel.ImageIndex")));
			this.canel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("canel.ImeMode")));
			this.canel.Location = ((System.Drawing.Point)(resources.GetObject("canel.Location")));
			this.canel.Name = "canel";
			this.canel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("canel.RightToLeft")));
			this.canel.Size = ((System.Drawing.Size)(resources.GetObject("canel.Size")));
			this.canel.TabIndex = ((int)(resources.GetObject("canel.TabIndex")));
			this.canel.Text = resources.GetString("canel.Text");
			this.canel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("canel.TextAlign")));
			this.canel.Visible = ((bool)(resources.GetObject("canel.Visible")));
			this.canel.Click += new System.EventHandler(this.canel_Click);
			// 
			// a4
			// 
			this.a4.AccessibleDescription = ((string)(resources.GetObject("a4.AccessibleDescription")));
			this.a4.AccessibleName = ((string)(resources.GetObject("a4.AccessibleName")));
			this.a4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("a4.Anchor")));
			this.a4.AutoSize = ((bool)(resources.GetObject("a4.AutoSize")));
			this.a4.BackColor = System.Drawing.Color.White;
			this.a4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("a4.BackgroundImage")));
			this.a4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.a4.ConsoleBackStyle = ElveZa.BackgroundStyleType.white;
			this.a4.ConsoleFontStyle = ElveZa.FontStyleType.blue;
			this.a4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("a4.Dock")));
			this.a4.Enabled = ((bool)(resources.GetObject("a4.Enabled")));
			this.a4.Exclusive = false;
			this.a4.Font = ((System.Drawing.Font)(resources.GetObject("a4.Font")));
			this.a4.ForeColor = System.Drawing.Color.Navy;
			this.a4.HasError = false;
			this.a4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("a4.ImeMode")));
			this.a4.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.tag;
			this.a4.InvariantText = "";
			this.a4.IsSimpleText = true;
			this.a4.Location = ((System.Drawing.Point)(resources.GetObject("a4.Location")));
			this.a4.MaxLength = ((int)(resources.GetObject("a4.MaxLength")));
			this.a4.Multiline = ((bool)(resources.GetObject("a4.Multiline")));
			this.a4.Name = "a4";
			this.a4.OffIsZero = false;
			this.a4.Offline = false;
			this.a4.PasswordChar = ((char)(resources.GetObject("a4.PasswordChar")));
			this.a4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("a4.RightToLeft")));
			this.a4.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("a4.ScrollBars")));
			this.a4.Size = ((System.Drawing.Size)(resources.GetObject("a4.Size")));
			this.a4.TabIndex = ((int)(resources.GetObject("a4.TabIndex")));
			this.a4.Text = resources.GetString("a4.Text");
			this.a4.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("a4.TextAlign")));
			this.a4.ToolTip = "";
			this.a4.ValidationElement = null;
			this.a4.ValidationSchema = null;
			this.a4.ValidationXPath = null;
			this.a4.Value = 0F;
			this.a4.Visible = ((bool)(resources.GetObject("a4.Visible")));
			this.a4.WordWrap = ((bool)(resources.GetObject("a4.WordWrap")));
			// 
			// a3
			// 
			this.a3.AccessibleDescription = ((string)(resources.GetObject("a3.AccessibleDescription")));
			this.a3.AccessibleName = ((string)(resources.GetObject("a3.AccessibleName")));
			this.a3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("a3.Anchor")));
			this.a3.AutoSize = ((bool)(resources.GetObject("a3.AutoSize")));
			this.a3.BackColor = System.Drawing.Color.White;
			this.a3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("a3.BackgroundImage")));
			this.a3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.a3.ConsoleBackStyle = ElveZa.BackgroundStyleType.white;
			this.a3.ConsoleFontStyle = ElveZa.FontStyleType.blue;
			this.a3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("a3.Dock")));
			this.a3.Enabled = ((bool)(resources.GetObject("a3.Enabled")));
			this.a3.Exclusive = false;
			this.a3.Font = ((System.Drawing.Font)(resources.GetObject("a3.Font")));
			this.a3.ForeColor = System.Drawing.Color.Navy;
			this.a3.HasError = false;
			this.a3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("a3.ImeMode")));
			this.a3.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.tag;
			this.a3.InvariantText = "";
			this.a3.IsSimpleText = true;
			this.a3.Location = ((System.Drawing.Point)(resources.GetObject("a3.Location")));
			this.a3.MaxLength = ((int)(resources.GetObject("a3.MaxLength")));
			this.a3.Multiline = ((bool)(resources.GetObject("a3.Multiline")));
			this.a3.Name = "a3";
			this.a3.OffIsZero = false;
			this.a3.Offline = false;
			this.a3.PasswordChar = ((char)(resources.GetObject("a3.PasswordChar")));
			this.a3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("a3.RightToLeft")));
			this.a3.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("a3.ScrollBars")));
			this.a3.Size = ((System.Drawing.Size)(resources.GetObject("a3.Size")));
			this.a3.TabIndex = ((int)(resources.GetObject("a3.TabIndex")));
			this.a3.Text = resources.GetString("a3.Text");
			this.a3.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("a3.TextAlign")));
			this.a3.ToolTip = "";
			this.a3.ValidationElement = null;
			this.a3.ValidationSchema = null;
			this.a3.ValidationXPath = null;
			this.a3.Value = 0F;
			this.a3.Visible = ((bool)(resources.GetObject("a3.Visible")));
			this.a3.WordWrap = ((bool)(resources.GetObject("a3.WordWrap")));
			// 
			// factorLabel
			// 
			this.factorLabel.AccessibleDescription = ((string)(resources.GetObject("factorLabel.AccessibleDescription")));
			this.factorLabel.AccessibleName = ((string)(resources.GetObject("factorLabel.AccessibleName")));
			this.factorLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("factorLabel.Anchor")));
			this.factorLabel.AutoSize = ((bool)(resources.GetObject("factorLabel.AutoSize")));
			this.factorLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.factorLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.transparent;
			this.factorLabel.ConsoleFontStyle = ElveZa.FontStyleType.black_12_bold;
			this.factorLabel.DecimalPlaces = -1;
			this.factorLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("factorLabel.Dock")));
			this.factorLabel.Enabled = ((bool)(resources.GetObject("factorLabel.Enabled")));
			this.factorLabel.Exclusive = false;
			this.factorLabel.Font = ((System.Drawing.Font)(resources.GetObject("factorLabel.Font")));
			this.factorLabel.ForeColor = System.Drawing.Color.Navy;
			this.factorLabel.Image = ((System.Drawing.Image)(resources.GetObject("factorLabel.Image")));
			this.factorLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("factorLabel.ImageAlign")));
			this.factorLabel.ImageIndex = ((int)(resources.GetObject("factorLabel.ImageIndex")));
			this.factorLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("factorLabel.ImeMode")));
			this.factorLabel.Location = ((System.Drawing.Point)(resources.GetObject("factorLabel.Location")));
			this.factorLabel.Name = "factorLabel";
			this.factorLabel.Offline = false;
			this.factorLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("factorLabel.RightToLeft")));
			this.factorLabel.Size = ((System.Drawing.Size)(resources.GetObject("factorLabel.Size")));
			this.factorLabel.TabIndex = ((int)(resources.GetObject("factorLabel.TabIndex")));
			this.factorLabel.Text = resources.GetString("factorLabel.Text");
			this.factorLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("factorLabel.TextAlign")));
			this.factorLabel.Visible = ((bool)(resources.GetObject("factorLabel.Visible")));
			this.factorLabel.WordWrap = false;
			// 
			// factor
			// 
			this.factor.AccessibleDescription = ((string)(resources.GetObject("factor.AccessibleDescription")));
			this.factor.AccessibleName = ((string)(resources.GetObject("factor.AccessibleName")));
			this.factor.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("factor.Anchor")));
			this.factor.AutoSize = ((bool)(resources.GetObject("factor.AutoSize")));
			this.factor.BackColor = System.Drawing.Color.White;
			this.factor.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("factor.BackgroundImage")));
			this.factor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.factor.ConsoleBackStyle = ElveZa.BackgroundStyleType.white;
			this.factor.ConsoleFontStyle = ElveZa.FontStyleType.blue;
			this.factor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("factor.Dock")));
			this.factor.Enabled = ((bool)(resources.GetObject("factor.Enabled")));
			this.factor.Exclusive = false;
			this.factor.Font = ((System.Drawing.Font)(resources.GetObject("factor.Font")));
			this.factor.ForeColor = System.Drawing.Color.Navy;
			this.factor.HasError = false;
			this.factor.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("factor.ImeMode")));
			this.factor.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.tag;
			this.factor.InvariantText = "";
			this.factor.IsSimpleText = true;
			this.factor.Location = ((System.Drawing.Point)(resources.GetObject("factor.Location")));
			this.factor.MaxLength = ((int)(resources.GetObject("factor.MaxLength")));
			this.factor.Multiline = ((bool)(resources.GetObject("factor.Multiline")));
			this.factor.Name = "factor";
			this.factor.OffIsZero = false;
			this.factor.Offline = false;
			this.factor.PasswordChar = ((char)(resources.GetObject("factor.PasswordChar")));
			this.factor.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("factor.RightToLeft")));
			this.factor.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("factor.ScrollBars")));
			this.factor.Size = ((System.Drawing.Size)(resources.GetObject("factor.Size")));
			this.factor.TabIndex = ((int)(resources.GetObject("factor.TabIndex")));
			this.factor.Text = resources.GetString("factor.Text");
			this.factor.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("factor.TextAlign")));
			this.factor.ToolTip = "";
			this.factor.ValidationElement = null;
			this.factor.ValidationSchema = null;
			this.factor.ValidationXPath = null;
			this.factor.Value = 0F;
			this.factor.Visible = ((bool)(resources.GetObject("factor.Visible")));
			this.factor.WordWrap = ((bool)(resources.GetObject("factor.WordWrap")));
			// 
			// ELSDPmtCalibrationCoefficientsForm
			// 
			this.AcceptButton = this.ok;
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.canel;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.ControlBox = false;
			this.Controls.Add(this.factorLabel);
			this.Controls.Add(this.factor);
			this.Controls.Add(this.a3);
			this.Controls.Add(this.a4);
			this.Controls.Add(this.canel);
			this.Controls.Add(this.ok);
			this.Controls.Add(this.normalizationLabel);
			this.Controls.Add(this.normalization);
			this.Controls.Add(this.a4Label);
			this.Controls.Add(this.a3Label);
			this.Controls.Add(this.a2Label);
			this.Controls.Add(this.a2);
			this.Controls.Add(this.a1Label);
			this.Controls.Add(this.a1);
			this.Controls.Add(this.a0Label);
			this.Controls.Add(this.a0);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "ELSDPmtCalibrationCoefficientsForm";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Deactivate += new System.EventHandler(this.ELSDPmtCalibrationCoefficientsForm_Deactivate);
			this.Activated += new System.EventHandler(this.ELSDPmtCalibrationCoefficientsForm_Activated);
			((System.ComponentModel.ISupportInitialize)(this.a0Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.a0)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.a1Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.a1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.a2Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.a2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.a3Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.a4Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.normalizationLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.normalization)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.a4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.a3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.factorLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.factor)).EndInit();
			this.ResumeLayout(false);

		}
	#endregion

		/// <summary>
		/// Left empty because the button's DialogResult already closes the dialog with OK.
		/// </summary>
		private void ok_Click(object sender, System.EventArgs e)
		{
			
		}

		private void canel_Click(object sender, System.EventArgs e)
		{
			
		}
		
		private void ELSDPmtCalibrationCoefficientsForm_Activated(object sender, System.EventArgs e)
		{
			// Saves the current help ID before it is replaced, so that Deactivate can put it back.
			F1HelpFilter.GetHelpID(ref filename, ref keyword);
			F1HelpFilter.SetHelpID(identityInfo, this, @"Calibrate_PMT_and_Lamp");
		}

		private void ELSDPmtCalibrationCoefficientsForm_Deactivate(object sender, System.EventArgs e)
		{
			F1HelpFilter.SetPreviousHelpID(filename, keyword);
		}
	}
}
