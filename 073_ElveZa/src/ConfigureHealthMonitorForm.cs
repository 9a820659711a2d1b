/*
 * A dialog that lists the diagnostic checks from the shared DiagnosticsConfig as checkboxes,
 * hiding service-only checks outside service mode and keeping mandatory ones checked. The
 * properties button edits one selected check's configurable value. OK copies every listed checkbox
 * state back into the config, writes it, and asks the remote object to reload its checks.
 */
using System;
using System.Windows.Forms;


using ElveZa;
using ElveZa.Remote;


namespace ElveZa
{
    public class ConfigureHealthMonitorForm : ConsoleForm
    {
        #region data

        /// <summary>
        /// One config instance backs the list, the check guard, the properties dialog and the final
        /// write.
        /// </summary>
        private readonly DiagnosticsConfig diagnosticsConfig = DiagnosticConfigAccessor.Instance();
        private ConsoleButton cancelButton;
        private ConsoleListView listView;
        private ConsoleButton propertiesButton;
        private ConsoleButton okButton;
        private ColumnHeader Checks;

        /// <summary>
        /// The remote MS object.
        /// </summary>
        private IRemoteMS remoteMS;

        #endregion

        #region constructors

        public ConfigureHealthMonitorForm()
        {
            InitializeComponent();
            ConsoleStyles.ChangeBackground(this, BackgroundStyleType.BackgroundImage);

            foreach (DiagItem item in diagnosticsConfig.Items)
            {
                ListViewItem lvi = new ListViewItem(Resources.GetICSEnumeration(item.translation_id, "name"));
                // The translation id in Tag is the key that every handler uses to find the
                // matching DiagItem.
                lvi.Tag = item.translation_id;
                lvi.Checked = item.enabled;
                lvi.ForeColor = item.service_only && !Globals.isServiceMode ?
                    System.Drawing.Color.Gray :
                    System.Drawing.Color.Black;
                // Mandatory items always start checked and gray, whatever their enabled flag says.
                if (item.mandatory)
                {
                    lvi.Checked = true;
                    lvi.ForeColor = System.Drawing.Color.Gray;
                }
                else
                {
                    lvi.Checked = item.enabled;
                    lvi.ForeColor = item.service_only && !Globals.isServiceMode ?
                        System.Drawing.Color.Gray :
                        System.Drawing.Color.Black;
                }
                // Hidden service-only items never enter the list, so okButton_Click never calls
                // setEnable for them.
                if (item.service_only && !Globals.isServiceMode)
                {
                    continue;
                }
                listView.Items.Add(lvi);
            }

            remoteMS = RemoteMSAccessor.Instance;
        }

        #endregion

        #region event handlers

        /// <summary>
        /// The OK button's DialogResult closes the modal form once this handler has run. The reload
        /// request is sent only after Write.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem lvi in listView.Items)
            {
                String translation_id = (String)lvi.Tag;
                diagnosticsConfig.setEnable(translation_id, lvi.Checked);
            }
            diagnosticsConfig.Write();
            remoteMS.ReloadHealthMonitorChecks();
        }

        ///<summary>
        ///Do not allow mandatory items to be un-checked
        ///</summary>
        ///
        private void listView_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the state changes. Forcing NewValue back to Checked turns any
            // attempt to uncheck a mandatory item into a no-op.
            ItemCheckEventArgs args = e;
            String translation_id = (String)listView.Items[args.Index].Tag;
            DiagItem di = diagnosticsConfig.getItem(translation_id);
            if (di.mandatory)
            {
                args.NewValue = CheckState.Checked;
            }
        }

        private void propertiesButton_Click(object sender, EventArgs e)
        {
            ListView.SelectedListViewItemCollection items = listView.SelectedItems;
            // Nothing happens when no item is selected. With several items selected, only the
            // first one is edited.
            if (items.Count > 0)
            {
                using (DiagnosticProperties diagnosticProperties = new DiagnosticProperties(diagnosticsConfig.getItem((String)items[0].Tag)))
                {
                    diagnosticProperties.Text = Resources.GetString("HealthMonitorPropertiesTitle");
                    if (DialogResult.OK == diagnosticProperties.ShowDialog())
                    {
                        // The new value is stored only when the dialog returns OK and the item is
                        // configurable.
                        if (diagnosticProperties.DiagnosticItem.configurable)
                        {
                            diagnosticsConfig.setConfigurableTestValue(diagnosticProperties.ItemTranslationId,
                                diagnosticProperties.ConfVal);

                        }
                    }
                }
            }
        }

        #endregion

        #region Windows Forms Designer generated code

        /// <summary>
        /// Setting DialogResult on okButton and cancelButton makes either one close the dialog.
        /// Only okButton also saves.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigureHealthMonitorForm));
			this.cancelButton = new ConsoleButton();
			this.propertiesButton = new ConsoleButton();
			this.okButton = new ConsoleButton();
			this.listView = new ConsoleListView();
			this.Checks = new ColumnHeader();
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.propertiesButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.listView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.BackColor = System.Drawing.Color.GreenYellow;
			this.cancelButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Normal;
			this.cancelButton.ConsoleFontStyle = ElveZa.FontStyleType.ConfirmButton;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Exclusive = false;
			this.cancelButton.ForeColor = System.Drawing.Color.Black;
			this.cancelButton.HasError = false;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Offline = false;
			this.cancelButton.ToolTip = "";
			this.cancelButton.UseVisualStyleBackColor = false;
			// 
			// propertiesButton
			// 
			resources.ApplyResources(this.propertiesButton, "propertiesButton");
			this.propertiesButton.BackColor = System.Drawing.Color.GreenYellow;
			this.propertiesButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Normal;
			this.propertiesButton.ConsoleFontStyle = ElveZa.FontStyleType.ConfirmButton;
			this.propertiesButton.Exclusive = false;
			this.propertiesButton.ForeColor = System.Drawing.Color.Black;
			this.propertiesButton.HasError = false;
			this.propertiesButton.Name = "propertiesButton";
			this.propertiesButton.Offline = false;
			this.propertiesButton.ToolTip = "";
			this.propertiesButton.UseVisualStyleBackColor = false;
			this.propertiesButton.Click += new System.EventHandler(this.propertiesButton_Click);
			// 
			// okButton
			// 
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.BackColor = System.Drawing.Color.GreenYellow;
			this.okButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Normal;
			this.okButton.ConsoleFontStyle = ElveZa.FontStyleType.ConfirmButton;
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
			// listView
			// 
			resources.ApplyResources(this.listView, "listView");
			this.listView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.listView.CheckBoxes = true;
			this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			Checks});
			this.listView.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
			this.listView.ConsoleFontStyle = ElveZa.FontStyleType.ListBox;
			this.listView.Exclusive = false;
			this.listView.ForeColor = System.Drawing.Color.SlateGray;
			this.listView.Name = "listView";
			this.listView.Offline = false;
			this.listView.ToolTip = "";
			this.listView.UseCompatibleStateImageBehavior = false;
			this.listView.View = System.Windows.Forms.View.Details;
			this.listView.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listView_ItemCheck);
			// 
			// Checks
			// 
			resources.ApplyResources(this.Checks, "Checks");
			// 
			// ConfigureHealthMonitorForm
			// 
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.ControlBox = false;
			this.Controls.Add(this.listView);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.propertiesButton);
			this.Controls.Add(this.cancelButton);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConfigureHealthMonitorForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.propertiesButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.listView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

        }
        #endregion Windows Forms Designer generated code
    }
}
