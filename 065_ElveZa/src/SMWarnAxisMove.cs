/*
 * Shows a fixed-size warning dialog with a red message label, a reset button and a "hide message"
 * check box, all with text from the form's resources. The form has no control box, so the reset
 * button, whose DialogResult is OK, is the visible way to close it. Callers read hideMessage
 * afterwards to learn the user's choice.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Timers;

using Microsoft.Samples;

namespace ElveZa
{
    public class SMWarnAxisMove : System.Windows.Forms.Form
    {
        private ConsoleButton resetButton;
        private ConsoleLabel consoleLabel1;
        /// <summary>
        /// Public so the caller can read its checked state after the dialog closes.
        /// </summary>
        public ConsoleCheckBox hideMessage;
        private Microsoft.Samples.LocalizationFilter localizationFilter1;
        private ConsoleButton helpButton;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public SMWarnAxisMove()
        {
            //
            // Required for Windows Form Designer support
            //
            try
            {
                // Any exception here is swallowed with no logging, so a failed initialization
                // leaves a partly built form with no trace.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMWarnAxisMove));
            this.resetButton = new ElveZa.ConsoleButton();
            this.consoleLabel1 = new ElveZa.ConsoleLabel();
            this.hideMessage = new ElveZa.ConsoleCheckBox();
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            this.helpButton = new ElveZa.ConsoleButton();
            ((System.ComponentModel.ISupportInitialize)(this.resetButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hideMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
            this.SuspendLayout();
            // 
            // resetButton
            // 
            this.resetButton.BackColor = System.Drawing.Color.GreenYellow;
            this.resetButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Advisory;
            this.resetButton.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
            this.resetButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.resetButton.Exclusive = false;
            this.resetButton.FlatStyle = FlatStyle.System;
            this.resetButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);
            this.resetButton.ForeColor = System.Drawing.Color.Black;
            this.resetButton.HasError = false;
            this.resetButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.resetButton, "resetButton");
            this.resetButton.Name = "resetButton";
            this.resetButton.Offline = false;
            this.resetButton.TabIndex = 6;
            this.resetButton.ToolTip = "";
            this.resetButton.UseVisualStyleBackColor = false;
            // 
            // consoleLabel1
            // 
            this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
            this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.InstrumentValue;
            this.consoleLabel1.DecimalPlaces = -1;
            this.consoleLabel1.Exclusive = false;
            this.consoleLabel1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.consoleLabel1.ForeColor = System.Drawing.Color.Red;
            this.consoleLabel1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
            this.consoleLabel1.Name = "consoleLabel1";
            this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.f;
            this.consoleLabel1.Offline = false;
            this.consoleLabel1.TabIndex = 7;
            this.consoleLabel1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.consoleLabel1.WordWrap = false;
            // 
            // hideMessage
            // 
            this.hideMessage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.hideMessage.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
            this.hideMessage.ConsoleFontStyle = ElveZa.FontStyleType.Advisory;
            this.hideMessage.Exclusive = false;
            this.hideMessage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.hideMessage.ForeColor = System.Drawing.Color.Navy;
            this.hideMessage.HasError = false;
            this.hideMessage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.hideMessage, "hideMessage");
            this.hideMessage.Name = "hideMessage";
            this.hideMessage.Offline = false;
            this.hideMessage.TabIndex = 8;
            this.hideMessage.ToolTip = "";
            this.hideMessage.UseVisualStyleBackColor = false;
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
            this.helpButton.TabIndex = 253;
            this.helpButton.ToolTip = "";
            this.helpButton.UseVisualStyleBackColor = false;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            this.helpButton.Visible = false;
            // 
            // SMWarnAxisMove
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.ClientSize = new System.Drawing.Size(502, 102);
            this.ControlBox = false;
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.hideMessage);
            this.Controls.Add(this.consoleLabel1);
            this.Controls.Add(this.resetButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SMWarnAxisMove";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.resetButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hideMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// helpButton starts hidden, so this handler runs only after it is made visible.
        /// </summary>
        private void helpButton_Click(object sender, EventArgs e)
        {
            F1HelpFilter.ShowContextHelp();
        }

    }
}
