/*
 * Asks for a needle wash time in a modal dialog and exposes the accepted value through WashTime.
 * OK validates the text box and stores its value before closing. Cancel closes without storing
 * anything. While the form is active, F1 help points at this dialog's topic, and the previous help
 * context is put back when it deactivates.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

using System.ComponentModel;
using System.IO.Ports;
using System.Windows.Forms;

using Microsoft.Samples;

namespace ElveZa
{
    [ComVisible(false)]
    public class rFTNWashNeedle : ElveZa.ConsoleForm
    {
        private Microsoft.Samples.LocalizationFilter localizationFilter1;
        /// <summary>
        /// Public so the caller can preset or inspect the entry; the box allows 0 to 99 with no
        /// decimals and starts at 6.
        /// </summary>
        public ElveZa.ConsoleTextBox washTimeTb;
        private ElveZa.ConsoleLabel consoleLabel1;
        private ElveZa.ConsoleLabel consoleLabel2;
        private ElveZa.ConsoleButton cancelButton;
        private ElveZa.ConsoleButton oKButton;

        /// <summary>
        /// Stays 0 unless OK accepts a value, so after Cancel WashTime returns 0.
        /// </summary>
        private float washTime = 0.0f;
        private IdentityInfo identityInfo = Identity.Info();
        /// <summary>
        /// These three fields hold the help context captured on activation so that Deactivate can
        /// restore it.
        /// </summary>
        private string filename;
        private string keyword;
        private string chmfilename;
        private ConsoleButton helpButton;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public rFTNWashNeedle()
        {
            //
            // Required for Windows Form Designer support
            //
            try
            {
                InitializeComponent();
                this.TopMost = true;
            }
            catch (Exception e)
            {
                // Initialization failures are logged and the form is still returned.
                TraceLog.WriteException(e);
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(rFTNWashNeedle));
            this.cancelButton = new ElveZa.ConsoleButton();
            this.oKButton = new ElveZa.ConsoleButton();
            this.washTimeTb = new ElveZa.ConsoleTextBox();
            this.consoleLabel1 = new ElveZa.ConsoleLabel();
            this.consoleLabel2 = new ElveZa.ConsoleLabel();
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            this.helpButton = new ElveZa.ConsoleButton();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oKButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.washTimeTb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.BackColor = System.Drawing.Color.GreenYellow;
            this.cancelButton.CausesValidation = false;
            this.cancelButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Advisory;
            this.cancelButton.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Exclusive = false;
            this.cancelButton.FlatStyle = FlatStyle.System;
            this.cancelButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);
            this.cancelButton.ForeColor = System.Drawing.Color.Black;
            this.cancelButton.HasError = false;
            this.cancelButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Offline = false;
            this.cancelButton.TabIndex = 4;
            this.cancelButton.ToolTip = "";
            this.cancelButton.UseVisualStyleBackColor = false;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // oKButton
            // 
            this.oKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.oKButton.BackColor = System.Drawing.Color.GreenYellow;
            this.oKButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Advisory;
            this.oKButton.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.oKButton.Exclusive = false;
            this.oKButton.FlatStyle = FlatStyle.System;
            this.oKButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);
            this.oKButton.ForeColor = System.Drawing.Color.Black;
            this.oKButton.HasError = false;
            this.oKButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.oKButton, "oKButton");
            this.oKButton.Name = "oKButton";
            this.oKButton.Offline = false;
            this.oKButton.TabIndex = 3;
            this.oKButton.ToolTip = "";
            this.oKButton.UseVisualStyleBackColor = false;
            this.oKButton.Click += new System.EventHandler(this.oKButton_Click);
            // 
            // washTimeTb
            // 
            this.washTimeTb.BackColor = System.Drawing.Color.White;
            this.washTimeTb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.washTimeTb.ConsoleBackStyle = ElveZa.BackgroundStyleType.EditableValue;
            this.washTimeTb.ConsoleFontStyle = ElveZa.FontStyleType.Advisory;
            this.washTimeTb.DecimalPlaces = 0;
            this.washTimeTb.Exclusive = false;
            this.washTimeTb.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.washTimeTb.ForeColor = System.Drawing.Color.Navy;
            this.washTimeTb.HasError = false;
            this.washTimeTb.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Invariant;
            this.washTimeTb.InvariantText = "6";
            resources.ApplyResources(this.washTimeTb, "washTimeTb");
            this.washTimeTb.Maximum = 99F;
            this.washTimeTb.Minimum = 0F;
            this.washTimeTb.Name = "washTimeTb";
            this.washTimeTb.OffIsZero = false;
            this.washTimeTb.Offline = true;
            this.washTimeTb.TabIndex = 17;
            this.washTimeTb.ToolTip = "";
            this.washTimeTb.ValidationElement = "";
            this.washTimeTb.ValidationSchema = "";
            this.washTimeTb.ValidationXPath = null;
            this.washTimeTb.Value = 6F;
            // 
            // consoleLabel1
            // 
            this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
            this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.Advisory;
            this.consoleLabel1.DecimalPlaces = -1;
            this.consoleLabel1.Exclusive = false;
            this.consoleLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.consoleLabel1.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
            this.consoleLabel1.Name = "consoleLabel1";
            this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.f;
            this.consoleLabel1.Offline = false;
            this.consoleLabel1.TabIndex = 16;
            this.consoleLabel1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.consoleLabel1.WordWrap = false;
            // 
            // consoleLabel2
            // 
            this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
            this.consoleLabel2.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
            this.consoleLabel2.DecimalPlaces = -1;
            this.consoleLabel2.Exclusive = false;
            this.consoleLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.consoleLabel2.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
            this.consoleLabel2.Name = "consoleLabel2";
            this.consoleLabel2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.f;
            this.consoleLabel2.Offline = false;
            this.consoleLabel2.TabIndex = 19;
            this.consoleLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.consoleLabel2.WordWrap = false;
            // 
            // helpButton
            // 
            this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
            this.helpButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Advisory;
            this.helpButton.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.helpButton.Exclusive = false;
            this.helpButton.FlatStyle = FlatStyle.System;
            this.helpButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);
            this.helpButton.ForeColor = System.Drawing.Color.Black;
            this.helpButton.HasError = false;
            this.helpButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.Name = "helpButton";
            this.helpButton.Offline = false;
            this.helpButton.TabIndex = 252;
            this.helpButton.ToolTip = "";
            this.helpButton.UseVisualStyleBackColor = false;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            this.helpButton.Visible = false;
            // 
            // rFTNWashNeedle
            // 
            this.AcceptButton = this.oKButton;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(270, 126);
            this.ControlBox = false;
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.consoleLabel2);
            this.Controls.Add(this.washTimeTb);
            this.Controls.Add(this.consoleLabel1);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.oKButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "rFTNWashNeedle";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            resources.ApplyResources(this, "$this");
            this.Activated += new System.EventHandler(this.SMWashNeedle_Activated);
            this.Deactivate += new System.EventHandler(this.SMWashNeedle_Deactivate);
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oKButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.washTimeTb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void oKButton_Click(object sender, System.EventArgs e)
        {
            // A blank or error-flagged entry shows an error and returns without closing, so the
            // user can correct it.
            if (this.washTimeTb.HasError || this.washTimeTb.IsBlank)
            {
                // TRANS : Please enter a valid wash time.
				AcquityMessageBox.Show(Resources.GetString("PleaseEnterValidWashTime"),Resources.GetString("SM_Error"),MessageBoxButtons.OK, AcquityMessageBox.MessageType.Error);
				return;
			}
			else
			{
                // An accepted entry of 6 makes WashTime return 6 once the dialog closes with OK.
                this.washTime = this.washTimeTb.Value;
                DialogResult = DialogResult.OK;
                Close();
			}
		}

        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            // cancelButton's DialogResult is Cancel, so the caller sees Cancel and washTime keeps
            // its last stored value.
            this.Close(); 
        }

        private void SMWashNeedle_Activated(object sender, System.EventArgs e)
        {
            // The current help context must be read before SetDriverHelp replaces it, or
            // Deactivate would have nothing to restore.
            F1HelpFilter.GetHelpID(ref filename, ref keyword, ref chmfilename);
            F1HelpFilter.SetDriverHelp(Identity.Info(), this, "HelpID_Washing_Needle");
        }

        private void SMWashNeedle_Deactivate(object sender, System.EventArgs e)
        {
            F1HelpFilter.SetPreviousHelpID(filename, keyword, chmfilename);
        }

        /// <summary>
        /// Read-only result, meaningful only when the dialog closed with OK.
        /// </summary>
        public float WashTime
        {
            get { return washTime; }
        }

        private void helpButton_Click(object sender, EventArgs e)
        {
            F1HelpFilter.ShowContextHelp();
        }
    }
}
