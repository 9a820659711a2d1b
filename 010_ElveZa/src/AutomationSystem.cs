/*
 * Lists the solvents and columns described by an automation XML string in a two-column list view
 * with one group per section. On load, the list is filled only when Globals.Remote implements
 * IAutomationServer and automationXml holds text. Group captions and row labels come from
 * Resources strings. The OK and Cancel buttons close the form through their DialogResult values.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using ElveZa.Remote;

namespace ElveZa
{
	/// <summary>
	/// Summary description for AutomationSystem.
	/// </summary>
	public class AutomationSystem : Form
	{
		/// <summary>
		/// Solvents/Solvent and Columns/Column elements are looked for anywhere in this document,
		/// since both queries start with //.
		/// </summary>
		private String automationXml = null;
		private ElveZa.Remote.IAutomationServer automation = Globals.Remote as ElveZa.Remote.IAutomationServer;

		private ConsoleButton consoleButton2;
		private ConsoleButton consoleButton1;
		private ConsoleListView list;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public AutomationSystem()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Bottom);
		}

		private void AutomationSystem_Load(object sender, System.EventArgs e)
		{
			// The list stays empty when Globals.Remote is not an IAutomationServer or no XML was fetched.
			if (null != automation && null != automationXml)
			{
				InitializeFromXml();
			}
		}

		private void consoleButton1_Click(object sender, System.EventArgs e)
		{
		}

		private void consoleButton2_Click(object sender, System.EventArgs e)
		{
		}

		private void InitializeFromXml()
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml( automationXml );
			// Clearing first means a repeat call rebuilds the list instead of appending
			// duplicates.
			list.Groups.Clear();
			list.Items.Clear();

			XmlNodeList solvents = doc.SelectNodes("//Solvents/Solvent");
			// A group is created only when at least one node matched, so an empty section gets no
			// header.
			if (solvents.Count > 0)
			{
				ListViewGroup solventsGroup = new ListViewGroup("Solvents", Resources.GetString("List_Solvents"));
				list.Groups.Add(solventsGroup);

				foreach (XmlNode solvent in solvents)
				{
					String label = String.Format(Resources.GetString("Solvent_Label"), solvent["Label"].InnerText);
					String nInlets = solvent["Selections"].InnerText;
					// Selections must parse as an integer or Convert throws, and nothing here
					// catches it; a missing Label or Selections child throws too.
					int i = Convert.ToInt32(nInlets);
					// A count of 4 shows SSV_Type formatted with 4, while 1, 0 or a negative value
					// shows No_SSV.
					if (i > 1)
						nInlets = String.Format(Resources.GetString("SSV_Type"), i);
					else
						nInlets = Resources.GetString("No_SSV");
					ListViewItem s = new ListViewItem(new String[] { label, nInlets});
					solventsGroup.Items.Add(s);
					// Group membership alone does not display an item; it must also be in the
					// list's Items.
					list.Items.Add(s);
				}
			}

			//*************************************************************
			//
			// Columns.
			//
			//*************************************************************
			XmlNodeList columns = doc.SelectNodes("//Columns/Column");
			if (columns.Count > 0)
			{
				ListViewGroup columnsGroup = new ListViewGroup("Columns", Resources.GetString("List_Columns"));
				list.Groups.Add(columnsGroup);

				foreach (XmlNode column in columns)
				{
					String label = String.Format(Resources.GetString("Column_Label"), column["Label"].InnerText );
					// The empty second cell keeps column rows the same width as solvent rows.
					ListViewItem s = new ListViewItem(new String[] { label, "" });
					columnsGroup.Items.Add(s);
					list.Items.Add(s);
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutomationSystem));
			this.consoleButton2 = new ElveZa.ConsoleButton();
			this.consoleButton1 = new ElveZa.ConsoleButton();
			this.list = new ElveZa.ConsoleListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			((System.ComponentModel.ISupportInitialize)(this.consoleButton2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleButton1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.list)).BeginInit();
			this.SuspendLayout();
			// 
			// consoleButton2
			// 
			resources.ApplyResources(this.consoleButton2, "consoleButton2");
			this.consoleButton2.BackColor = System.Drawing.Color.White;
			this.consoleButton2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inside;
			this.consoleButton2.ConsoleFontStyle = ElveZa.FontStyleType.HeaderFontInvertedNavy;
			this.consoleButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.consoleButton2.Exclusive = false;
			this.consoleButton2.ForeColor = System.Drawing.Color.Black;
			this.consoleButton2.HasError = false;
			this.consoleButton2.Name = "consoleButton2";
			this.consoleButton2.Offline = false;
			this.consoleButton2.ToolTip = "";
			this.consoleButton2.UseVisualStyleBackColor = false;
			this.consoleButton2.Click += new System.EventHandler(this.consoleButton2_Click);
			// 
			// consoleButton1
			// 
			resources.ApplyResources(this.consoleButton1, "consoleButton1");
			this.consoleButton1.BackColor = System.Drawing.Color.White;
			this.consoleButton1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Inside;
			this.consoleButton1.ConsoleFontStyle = ElveZa.FontStyleType.HeaderFontInvertedNavy;
			this.consoleButton1.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.consoleButton1.Exclusive = false;
			this.consoleButton1.ForeColor = System.Drawing.Color.Black;
			this.consoleButton1.HasError = false;
			this.consoleButton1.Name = "consoleButton1";
			this.consoleButton1.Offline = false;
			this.consoleButton1.ToolTip = "";
			this.consoleButton1.UseVisualStyleBackColor = false;
			this.consoleButton1.Click += new System.EventHandler(this.consoleButton1_Click);
			// 
			// list
			// 
			resources.ApplyResources(this.list, "list");
			this.list.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
			this.list.ConsoleBackStyle = ElveZa.BackgroundStyleType.Middle;
			this.list.ConsoleFontStyle = ElveZa.FontStyleType.NumericTextBoldInvertedNavy;
			this.list.Exclusive = false;
			this.list.ForeColor = System.Drawing.Color.Navy;
			this.list.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.list.Name = "list";
			this.list.Offline = false;
			this.list.ToolTip = "";
			this.list.UseCompatibleStateImageBehavior = false;
			this.list.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			resources.ApplyResources(this.columnHeader1, "columnHeader1");
			// 
			// columnHeader2
			// 
			resources.ApplyResources(this.columnHeader2, "columnHeader2");
			// 
			// AutomationSystem
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ControlBox = false;
			this.Controls.Add(this.list);
			this.Controls.Add(this.consoleButton2);
			this.Controls.Add(this.consoleButton1);
			this.Name = "AutomationSystem";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.AutomationSystem_Load);
			((System.ComponentModel.ISupportInitialize)(this.consoleButton2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleButton1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.list)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
