/*
 * Shows remote instruments as checkboxes in a top-down, scrolling panel. The constructor walks the
 * hashtable by integer key and makes one box per usable entry, keeping its RoleDelegate in Tag.
 * Callers adjust the boxes through CheckBoxes, and SelectedItems later maps the checked, enabled
 * boxes back to their remote objects.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using ElveZa.Remote;

namespace ElveZa
{
	/// <summary>
	/// Lets the user pick several instruments, one checkbox each. The items are RoleDelegates keyed
	/// 0, 1, 2, ... in display order; each checkbox carries its RoleDelegate in Tag. Callers set the
	/// boxes' Checked/Enabled before showing the form and read SelectedItems after OK.
	/// </summary>
	public class MultiSelectForm : Form
	{
		private ConsoleLabel prompt;
		private FlowLayoutPanel boxPanel;
		private Button okButton;
		private Button cancelButton;
		private ArrayList checkBoxes = new ArrayList();

		public MultiSelectForm(Hashtable items)
		{
			InitializeComponent();
			ConsoleStyles.ChangeBackground(this, BackgroundStyleType.PanelColor);

			// Lookups use the keys 0 to Count-1, so any other key is never reached. An entry that
			// is missing, is not a RoleDelegate, or has no remote gets no box.
			for (int i = 0; i < items.Count; i++)
			{
				RoleDelegate rd = items[i] as RoleDelegate;
				if (rd == null || rd.remote == null) continue;
				ConsoleCheckBox box = new ConsoleCheckBox();
				box.Tag = rd;
				box.Text = rd.remote.Name;
				box.AutoSize = true;
				box.ForeColor = Color.Navy;
				checkBoxes.Add(box);
				boxPanel.Controls.Add(box);
			}
		}

		private void InitializeComponent()
		{
			this.prompt = new ConsoleLabel();
			this.boxPanel = new FlowLayoutPanel();
			this.okButton = new Button();
			this.cancelButton = new Button();
			this.SuspendLayout();
			this.prompt.Location = new Point(12, 9);
			this.prompt.Size = new Size(300, 32);
			this.prompt.ForeColor = Color.Navy;
			this.boxPanel.Location = new Point(12, 44);
			this.boxPanel.Size = new Size(300, 150);
			this.boxPanel.FlowDirection = FlowDirection.TopDown;
			this.boxPanel.AutoScroll = true;
			this.okButton.DialogResult = DialogResult.OK;
			this.okButton.Location = new Point(156, 204);
			this.okButton.Size = new Size(75, 25);
			this.okButton.Text = Resources.GetString("AcquityMessageBox_OK");
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Location = new Point(237, 204);
			this.cancelButton.Size = new Size(75, 25);
			this.cancelButton.Text = Resources.GetString("AcquityMessageBox_Cancel");
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.BackColor = Color.FromArgb(213, 223, 238);
			this.ClientSize = new Size(324, 240);
			this.Controls.Add(this.prompt);
			this.Controls.Add(this.boxPanel);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Name = "MultiSelectForm";
			this.ResumeLayout(false);
		}

		public string Caption
		{
			get { return Text; }
			set { Text = value; }
		}

		public string Prompt
		{
			get { return prompt.Text; }
			set { prompt.Text = value; }
		}

		/// <summary>
		/// The ConsoleCheckBox of every item, in display order.
		/// </summary>
		public ArrayList CheckBoxes
		{
			get { return checkBoxes; }
		}

		/// <summary>
		/// The instruments whose boxes are checked and enabled.
		/// </summary>
		public ArrayList SelectedItems
		{
			get
			{
				// Each call builds a new list, and it holds the remote objects, not the
				// RoleDelegates.
				ArrayList selected = new ArrayList();
				foreach (ConsoleCheckBox box in checkBoxes)
				{
					if (box.Checked && box.Enabled)
						selected.Add(((RoleDelegate)box.Tag).remote);
				}
				return selected;
			}
		}
	}
}
