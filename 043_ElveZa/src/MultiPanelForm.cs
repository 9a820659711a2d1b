/*
 * Hosts a tool-window dialog with one tab for each RoleDelegate control, opened near the mouse
 * pointer but kept on the primary screen. AddPanel establishes each UserControl, puts it on a tab
 * below a role-name label, stores the delegate in the tab's Tag, and grows the form to fit. OK
 * first checks every tab's control for HasError. Only when none has an error does it call OnOk on
 * each control, leaving one master multi-form control until last. Switching tabs refreshes the
 * label from the remote role name and calls OnActivate; toolbar clicks are dispatched by their
 * string tag.
 */
namespace ElveZa
{
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using System;
	using ElveZa.Remote;
	using Crownwood.DotNetMagic.Controls;
	using TabPage = Crownwood.DotNetMagic.Controls.TabPage;

	/// <summary>
	/// Form used to display multiple tabbed panels configured for system editing.
	/// </summary>
	public class MultiPanelForm : ConsoleForm
	{
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button okButton;

		private ParameterToolbar toolBar1;
		public ConsoleTabControl tabControl;

		private IRemote iRemote = Globals.s_IRemote;

		/// <summary>
		/// Constructor to initialize main panel GUI form.
		/// </summary>
		public MultiPanelForm()
		{
			try
			{
				InitializeComponent();
				ConsoleStyles.ChangeBackground(this, BackgroundStyleType.ConsoleReversed);

				// position near mouse but ensure we're on-screen
				int x = Control.MousePosition.X - Width/2;
				int y = Control.MousePosition.Y + 16;
				Rectangle rect = Screen.PrimaryScreen.WorkingArea;
				int minLeft = rect.Left + 10;
				int maxLeft = rect.Right - Width - 10;
				int minTop = rect.Top + 10;
				int maxTop = rect.Bottom - Height - 10;
				if (x < minLeft) x = minLeft; else if (x > maxLeft) x = maxLeft;
				if (y < minTop) y = minTop; else if (y > maxTop) y = maxTop;
				Location = new Point(x, y);
			}
			catch (Exception ex)
			{
				// A failure during layout or placement is logged, and the form is still created.
				TraceLog.WriteException(ex);
			}
		}

		/// <summary>
		/// Dispose form.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		/// <summary>
		/// Initiaze panel.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultiPanelForm));
			this.cancelButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.tabControl = new ConsoleTabControl();
			this.toolBar1 = new ParameterToolbar();
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
			this.tabControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.toolBar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// cancelButton
			// 
			this.cancelButton.CausesValidation = false;
			this.cancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(239)), ((System.Byte)(239)), ((System.Byte)(222)));
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.TabStop = false;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// okButton
			// 
			this.okButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(239)), ((System.Byte)(239)), ((System.Byte)(222)));
			this.okButton.Name = "okButton";
			this.okButton.TabStop = false;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// tabControl
			// 
			this.tabControl.AllowDragReorder = false;
			this.tabControl.AllowDrop = false;
			resources.ApplyResources(this.tabControl, "tabControl");
			tabControl.Appearance = VisualAppearance.MultiDocument;
			this.tabControl.BackColor = Color.FromArgb(213, 223, 238);
			this.tabControl.ConsoleBackStyle = ElveZa.BackgroundStyleType.ConsoleReversed;
			this.tabControl.ConsoleFontStyle = ElveZa.FontStyleType.ButtonControl;
			this.tabControl.Cursor = System.Windows.Forms.Cursors.Default;
			this.tabControl.Exclusive = false;
			this.tabControl.ForeColor = Color.Black;
			tabControl.Multiline = true;
			this.tabControl.Name = "tabControl";
			this.tabControl.Offline = false;
			tabControl.ShowArrows = false;
			tabControl.ShowClose = false;
			tabControl.TextColor = Color.Black;
			tabControl.TextTips = true;
			this.tabControl.ToolTip = "";
			this.tabControl.SelectionChanged += new SelectTabHandler(tabControl_SelectionChanged);
			// 
			// toolBar1
			// 
			resources.ApplyResources(this.toolBar1, "toolBar1");
			this.toolBar1.AutoValidate = AutoValidate.Disable;
			this.toolBar1.BackColor = Color.FromArgb(213, 223, 238);
			this.toolBar1.CausesValidation = false;
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.Load += new System.EventHandler(this.toolBar1_Load);
			this.toolBar1.Click += new System.EventHandler(this.toolBar1_Click);
			// 
			// MultiPanelForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = Color.FromArgb(213, 223, 238);
			resources.ApplyResources(this, "$this");
			this.ControlBox = false;
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.toolBar1);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.ForeColor = Color.FromArgb(213, 223, 238);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MultiPanelForm";
			this.ShowInTaskbar = false;
			this.TopMost = true;
			this.Load += new System.EventHandler(this.MultiPanelForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
			this.tabControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.toolBar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Remove all panel from current form.
		/// </summary>
		public void RemovePanels()
		{
			this.tabControl.TabPages.Clear();
		}

		/// <summary>
		/// Add a Panel to this form.
		/// </summary>
		/// <param name="title">Panel title.</param>
		/// <param name="r">Panel description.</param>
		public void AddPanel(string title, RoleDelegate r)
		{
			// Controls that are not UserControls are skipped without adding a tab.
			UserControl ctl = r.control as UserControl;
			if (ctl != null)
			{
				r.control.Establish();
				string formTitle = title;
				// When the delegate has a remote, its RoleID replaces the caller's title as the
				// tab text.
				if (r.remote != null)
					formTitle = r.remote.RoleID;
				TabPage page = new TabPage(formTitle);
				// okButton_Click and MultiPanelForm_Activated read the delegate back from this
				// Tag.
				page.Tag = r;

				#region Add the truncated role name label
				// The label is added before the control so it is Controls[0], which
				// MultiPanelForm_Activated looks up to set the role name.
				ConsoleLabel roleLabel = new ConsoleLabel();
				roleLabel.Location = new Point(5, 5);
				roleLabel.Size = new Size(300, 20);
				roleLabel.BackColor = ConsoleStyles.GetColor(BackgroundStyleType.ConsoleReversed);
				roleLabel.Font = ConsoleStyles.GetFont(FontStyleType.RoleNameHeading);
				roleLabel.Name = "roleNameLabel";
				roleLabel.WordWrap = false;
				page.Controls.Add(roleLabel);
				#endregion

				// Placed at y 20, just below the 20-pixel-high label.
				ctl.Location = new Point(0, 20);
				page.Controls.Add(ctl);

				this.tabControl.TabPages.Add(page);

				//Adjust this panel to display the elements without scrolling
				int headerHeight = this.tabControl.Height - this.tabControl.TabPages[0].Height; //account for presence of tabs and headers bar
				int buttonBarHeight = this.Height - this.tabControl.Height;
				int leftRightGap = this.Width - this.tabControl.Width;
				int adjustHeight = ctl.Height + headerHeight + buttonBarHeight;
				if (adjustHeight > this.Height)
					this.Height = adjustHeight; //panel is as tall as needed to display all elements
				int adjustWidth = ctl.Width + leftRightGap;
				if (adjustWidth > this.Width)
					this.Width = adjustWidth; //panel is as wide as needed to display all the elements
			}
		}

		/// <summary>
		/// OK  request on this form: iterate all sub panels and call OnOk method on the panel if this panel implements IParameterControl interface.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		private void okButton_Click(object sender, System.EventArgs e)
		{
			// The OK button's DialogResult has already set the form's result to OK before this
			// handler runs; resetting it to None keeps the form open while errors remain.
			this.DialogResult = DialogResult.None;
			//We must not allow this to be closed if anything on the form has an error
			bool hasError = false;
			foreach (TabPage c in this.tabControl.TabPages)
			{
				RoleDelegate rd = c.Tag as RoleDelegate;
				if (rd != null && rd.control.HasError) hasError = true;
			}
			if (!hasError) //if no error proceed with the OK event
			{
				IParameterMultiForm master = null;
				foreach (TabPage c in this.tabControl.TabPages)
				{
					RoleDelegate rd = c.Tag as RoleDelegate;
					if (rd != null)
					{
						IParameterMultiForm pmf = rd.control as IParameterMultiForm;
						// A control gets OnOk now unless it is an IParameterMultiForm2 with Use
						// set. Among those that are, only the first master that is also an
						// IParameterControl is kept, and the rest get no OnOk call.
						if (pmf == null || !(pmf is IParameterMultiForm2) || !((IParameterMultiForm2)pmf).Use)
							rd.control.OnOk();
						else if (master == null && pmf.IsMaster && pmf is IParameterControl)
							master = pmf;
					}
				}
				// The master's OnOk runs after every other control's OnOk.
				if (master != null)
					((IParameterControl)master).OnOk();
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		/// <summary>
		/// Cancel button handler:ignore changes and close the form.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		#region Refresh Panel
		/// <summary>
		/// Activated event: refresh the current sub-panel.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		private void MultiPanelForm_Activated(object sender, System.EventArgs e)
		{
			// SelectedIndex may be outside the page range, for example when no tab exists, so it
			// is checked first.
			int selIndex = this.tabControl.SelectedIndex;
			if (selIndex >= 0 && selIndex < this.tabControl.TabPages.Count)
			{
				TabPage page = this.tabControl.TabPages[selIndex];
				RoleDelegate rd = (RoleDelegate)page.Tag;
				IInstrumentBase2 remote = rd.remote;
				if (remote != null)
				{
					// A page's first control is the role label added in AddPanel; it shows the
					// remote's RoleName.
					ConsoleLabel label = page.Controls[0] as ConsoleLabel;
					if (label != null) label.TruncatedText = remote.RoleName;
				}
				rd.control.OnActivate();
			}
		}
		#endregion

		private void toolBar1_Click(object sender, System.EventArgs e)
		{
			ParameterToolbar tb = sender as ParameterToolbar;
			if (tb != null)
			{
				// The toolbar's Tag names the action; a null or unrecognized tag does nothing.
				string tag = (string)tb.Tag;
				if (tag != null) switch (tag)
				{
					case "ok":
						this.okButton.Focus();	// shift focus to the OK button
						// The OK path runs the same error check as a button click; the null
						// EventArgs are not read.
						this.okButton_Click(sender, null);
						break;
					case "cancel":
						this.cancelButton_Click(sender, null);
						break;
					case "help":
						F1HelpFilter.ShowContextHelp();
						break;
				}
			}
		}

		private void MultiPanelForm_Deactivate(object sender, System.EventArgs e)
		{
		}

		private void MultiPanelForm_Load(object sender, System.EventArgs e)
		{
		}

        private void toolBar1_Load(object sender, EventArgs e)
        {

        }

		void tabControl_SelectionChanged(Crownwood.DotNetMagic.Controls.TabControl sender, Crownwood.DotNetMagic.Controls.TabPage oldPage, Crownwood.DotNetMagic.Controls.TabPage newPage)
		{
			// A tab change runs the same refresh as activation, so the new page's label and
			// control are updated.
			MultiPanelForm_Activated(null, null);
		}
	}
}
