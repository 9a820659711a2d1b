/*
 * Lets the user choose which diagnostics in the shared diagnostics configuration are enabled. The
 * constructor fills a checkbox list from the configuration's items and tags each row with its
 * translation id, which every handler later uses as the key to look the item up again. OK copies
 * each row's check state into the configuration and writes it, while Cancel closes without that
 * step. Mandatory items are listed only in service mode, and outside it the ItemCheck handler
 * forces them to stay checked. Properties edits the selected item's configurable value in a child
 * dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace ElveZa
{
	public class EditDiagnostics : ConsoleForm	{
		/// <summary>
		/// Shared instance: the properties dialog edits this same object, and saveChanges writes
		/// it.
		/// </summary>
		DiagnosticsConfig diagnosticsConfig = DiagnosticConfigAccessor.Instance();

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private ConsoleButton cancelButton;
		private ConsoleListView listView;
		private System.Windows.Forms.PictureBox logoPictureBox;
		private ConsoleButton propertiesButton;
		private ConsoleButton okButton;
		private ColumnHeader Checks;

		public EditDiagnostics() {
			// Required designer support.
			InitializeComponent();
			ConsoleStyles.ChangeBackground(this, BackgroundStyleType.FormBlue);

			// Set up list view.
			ListViewItem lvItem;
			foreach (DiagItem item in diagnosticsConfig.Items) {
				lvItem = new ListViewItem(Resources.GetICSEnumeration(item.translation_id, "name"));
				lvItem.Tag = item.translation_id;
				lvItem.Checked = item.enabled;
				if (item.mandatory && !Globals.isServiceMode) {
					lvItem.ForeColor = Color.Gray;
				} else {
					lvItem.ForeColor = Color.Black;
				}

				// Mandatory tests not displayed to user except in service mode.
				if (!item.mandatory || Globals.isServiceMode) {
					listView.Items.Add(lvItem);
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if (disposing) {
				if( components != null )
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows 
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditDiagnostics));
			this.cancelButton = new ConsoleButton();
			this.logoPictureBox = new System.Windows.Forms.PictureBox();
			this.propertiesButton = new ConsoleButton();
			this.okButton = new ConsoleButton();
			this.listView = new ConsoleListView();
			this.Checks = new System.Windows.Forms.ColumnHeader();
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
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
			this.cancelButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.ButtonGreenIdle;
			this.cancelButton.ConsoleFontStyle = ElveZa.FontStyleType.ConfigurationButton;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Exclusive = false;
			this.cancelButton.ForeColor = System.Drawing.Color.Black;
			this.cancelButton.HasError = false;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Offline = false;
			this.cancelButton.ToolTip = "";
			this.cancelButton.UseVisualStyleBackColor = false;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// logoPictureBox
			// 
			resources.ApplyResources(this.logoPictureBox, "logoPictureBox");
			this.logoPictureBox.Name = "logoPictureBox";
			this.logoPictureBox.TabStop = false;
			// 
			// propertiesButton
			// 
			resources.ApplyResources(this.propertiesButton, "propertiesButton");
			this.propertiesButton.BackColor = System.Drawing.Color.GreenYellow;
			this.propertiesButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.ButtonGreenIdle;
			this.propertiesButton.ConsoleFontStyle = ElveZa.FontStyleType.ConfigurationButton;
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
			this.okButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.ButtonGreenIdle;
			this.okButton.ConsoleFontStyle = ElveZa.FontStyleType.ConfigurationButton;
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
			this.listView.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.listView.CheckBoxes = true;
			this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					   this.Checks});
			this.listView.ConsoleBackStyle = ElveZa.BackgroundStyleType.Table;
			this.listView.ConsoleFontStyle = ElveZa.FontStyleType.ConfigurationBox;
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
			// EditDiagnostics
			// 
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.ControlBox = false;
			this.Controls.Add(this.listView);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.propertiesButton);
			this.Controls.Add(this.logoPictureBox);
			this.Controls.Add(this.cancelButton);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditDiagnostics";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Deactivate += new System.EventHandler(this.EditDiagnostics_Deactivate);
			this.Activated += new System.EventHandler(this.EditDiagnostics_Activated);
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.propertiesButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.listView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	

		private void cancelButton_Click(object sender, System.EventArgs e)
		{
		}


		/// <summary>
		/// Only rows present in the list are updated, so mandatory items hidden outside service
		/// mode keep their stored enabled value.
		/// </summary>
		private void saveChanges() {
			string translation_name;
			foreach (ListViewItem item in this.listView.Items) {
				translation_name = (String) item.Tag;
				diagnosticsConfig.setEnable(translation_name, item.Checked);
			}
			diagnosticsConfig.Write();
		}

		private void appplyButton_Click(object sender, System.EventArgs e) {
			saveChanges();

		}

		private void okButton_Click(object sender, System.EventArgs e) {
			saveChanges();
		}

		private void listView_ItemCheck(object sender, ItemCheckEventArgs e) {
			// Mandatory diagnostics cannot be unchecked in normal user mode.
			// Service mode overrides and allows changes
			if (Globals.isServiceMode) {
				return;
			}
			ItemCheckEventArgs cee = e;
			string trans_name = (string) this.listView.Items[cee.Index].Tag;
			DiagItem item = diagnosticsConfig.getItem(trans_name);
			if (item.mandatory) {
				// Setting NewValue overrides the uncheck before the list applies it.
				cee.NewValue = CheckState.Checked;
			}
		}

		private void propertiesButton_Click(object sender, System.EventArgs e) {
			ListView.SelectedListViewItemCollection selected = this.listView.SelectedItems;
			if (selected.Count > 0) {
				// Only the first selected row is used. The value is stored only if the child
				// dialog returns OK and the item is configurable, and this handler does not call
				// Write.
				using (DiagnosticProperties form = new DiagnosticProperties(diagnosticsConfig.getItem((string) selected[0].Tag))) {
					if (DialogResult.OK == form.ShowDialog()) {
						if (form.DiagnosticItem.configurable){
							diagnosticsConfig.setConfigurableTestValue(form.ItemTranslationId, form.ConfVal);
						}
					}
				}
			}
		}

		#region F1 Help
		string filename;
		string keyword;

		private void EditDiagnostics_Activated(object sender, System.EventArgs e)
		{
			// Saves the help id that was active before this form so Deactivate can restore it,
			// then points F1 at this form's topic.
			F1HelpFilter.GetHelpID(ref filename, ref keyword);
			F1HelpFilter.SetHelpID(this, MSGlobals.HelpFile(), MSGlobals.HelpLink("MSConsole_IntelliStart"), MSGlobals.HelpFileChm());
		}

		private void EditDiagnostics_Deactivate(object sender, System.EventArgs e)
		{
			// set to the original help when deselecting
			F1HelpFilter.SetPreviousHelpID(filename, keyword);
		}
		#endregion
	}
}
