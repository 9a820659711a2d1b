/*
 * Shows the instrument's service history as text in a fixed-size dialog that has no control box.
 * The constructor that takes the remote interface fills the text box from the instrument's service
 * record. The close button's DialogResult of Cancel closes the dialog when it is shown modally.
 */
namespace ElveZa
{
    using Crownwood.DotNetMagic.Controls;
    using Crownwood.DotNetMagic.Docking;
    using Crownwood.DotNetMagic.Forms;
    using Crownwood.DotNetMagic.Menus;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml.XPath;
    using ElveZa.Remote;
    using Crownwood.DotNetMagic.Common;

    /// <summary>
    /// Dialog that shows the service history of the instrument.
    /// </summary>
    internal class ServiceHistoryForm : ConsoleForm
    {
        private const string UserServiceSettingsFile = "MSServiceDetails.dat";

        private ConsoleButton closeButton;
        private Container components;
        private ConsoleTextBox serviceHistory;
        private ConsoleLabel historyLabel;

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceHistoryForm"/> class.
        /// </summary>
        public ServiceHistoryForm()
        {
            this.InitializeComponent();
            // Runs after InitializeComponent, so the form and its controls already exist when the
            // background style is applied.
            ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Form);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceHistoryForm"/> class.
        /// </summary>
        /// <param name="iRemoteMS">The remote MS interface that supplies the service record.</param>
        public ServiceHistoryForm(IRemoteMS iRemoteMS)
        {
            // iRemoteMS must not be null, because its GetServiceRecord call would then throw.
            this.InitializeComponent();
            ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Form);

            // The service record comes back through this ref string.
            string content = "";
            // The text box is filled only when the call reports success. On failure it keeps
            // whatever text InitializeComponent gave it.
            if (iRemoteMS.GetServiceRecord(ref content))
            {
                this.serviceHistory.Text = content;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">disposing</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ServiceHistoryForm));
            this.closeButton = new ConsoleButton();
            this.serviceHistory = new ConsoleTextBox();
            this.historyLabel = new ConsoleLabel();

            ((ISupportInitialize)(this.closeButton)).BeginInit();
            ((ISupportInitialize)(this.serviceHistory)).BeginInit();
            ((ISupportInitialize)(this.historyLabel)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();

            componentResourceManager.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.BackColor = Color.GreenYellow;
            this.closeButton.ConsoleBackStyle = BackgroundStyleType.None;
            this.closeButton.ConsoleFontStyle = FontStyleType.SubAccentLabel;
            this.closeButton.DialogResult = DialogResult.Cancel;
            this.closeButton.Exclusive = false;
            this.closeButton.ForeColor = Color.Black;
            this.closeButton.HasError = false;
            this.closeButton.Name = "closeButton";
            this.closeButton.Offline = false;
            this.closeButton.ToolTip = "";
            this.closeButton.UseVisualStyleBackColor = false;

            this.serviceHistory.BackColor = Color.White;
            this.serviceHistory.BorderStyle = BorderStyle.FixedSingle;
            this.serviceHistory.ConsoleBackStyle = BackgroundStyleType.SolidBackground;
            this.serviceHistory.ConsoleFontStyle = FontStyleType.BoldHeadline;
            this.serviceHistory.DecimalPlaces = 2;
            this.serviceHistory.Exclusive = false;
            componentResourceManager.ApplyResources(this.serviceHistory, "serviceHistory");
            this.serviceHistory.ForeColor = Color.Navy;
            this.serviceHistory.HasError = false;
            this.serviceHistory.InitializationType = ConsoleTextBox.InitializationTypeEnum.NotInitialized;
            this.serviceHistory.InvariantText = "";
            this.serviceHistory.IsSimpleText = true;
            this.serviceHistory.Name = "serviceHistory";
            this.serviceHistory.OffIsZero = false;
            this.serviceHistory.Offline = false;
            this.serviceHistory.ToolTip = "";
            this.serviceHistory.ValidationElement = null;
            this.serviceHistory.ValidationSchema = null;
            this.serviceHistory.ValidationXPath = null;
            this.serviceHistory.Value = 0F;

            this.historyLabel.BackColor = Color.FromArgb(213, 223, 238);
            this.historyLabel.ConsoleBackStyle = BackgroundStyleType.Form;
            this.historyLabel.ConsoleFontStyle = FontStyleType.MenuText;
            this.historyLabel.DecimalPlaces = -1;
            this.historyLabel.Exclusive = false;
            componentResourceManager.ApplyResources(this.historyLabel, "historyLabel");
            this.historyLabel.ForeColor = Color.SlateGray;
            this.historyLabel.Name = "historyLabel";
            this.historyLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
            this.historyLabel.Offline = false;
            this.historyLabel.WordWrap = false;

            componentResourceManager.ApplyResources(this, "$this");
            this.BackColor = Color.FromArgb(213, 223, 238);
            this.ControlBox = false;
            this.Controls.Add(this.historyLabel);
            this.Controls.Add(this.serviceHistory);
            this.Controls.Add(this.closeButton);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ServiceHistoryForm";
            this.SizeGripStyle = SizeGripStyle.Hide;
            ((ISupportInitialize)(this.closeButton)).EndInit();
            ((ISupportInitialize)(this.serviceHistory)).EndInit();
            ((ISupportInitialize)(this.historyLabel)).EndInit();
            ((ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
