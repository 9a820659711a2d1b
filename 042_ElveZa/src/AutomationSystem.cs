/*
 * Shows the solvents and columns from an automation XML string as grouped rows in a two-column
 * list view. On load, when both the remote server and the XML text are present, the XML is parsed,
 * the list is emptied, and each section with at least one element gets a group with one row per
 * element.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using DotNetMagicLocal;
using ElveZa.Remote;
using System.Xml;


namespace ElveZa
{
	public partial class AutomationSystem : System.Windows.Forms.Form
	{
		string      automationXml = null;
		/// <summary>
		/// The as-cast yields null when the shared remote object is not an IAutomationServer, which
		/// skips filling the list on load.
		/// </summary>
		IAutomationServer automation = Globals.s_IRemote as IAutomationServer;

		#region Constructors and Destructors
		public AutomationSystem()
		{
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			ConsoleStyles.ChangeBackground(this, BackgroundStyleType.MainForm);
		}

		#endregion

		#region Event Handling
		private void AutomationSystem_Load(object sender, System.EventArgs e)
		{
			if (automation != null && automationXml != null)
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
			// With no resolver, loading does not fetch external DTDs or entities.
			doc.XmlResolver = null;
			doc.LoadXml(automationXml);

			// Clearing first keeps a repeated fill from adding duplicate groups and rows.
			list.Groups.Clear();
			list.Items.Clear();

			XmlNodeList nodes = doc.SelectNodes("//Solvents/Solvent");
			if (nodes.Count > 0)
			{
				ListViewGroup group = new ListViewGroup("Solvents", Resources.GetString("List_Solvents"));
				list.Groups.Add(group);
				foreach(XmlNode node in nodes)
				{
					string label = string.Format(Resources.GetString("Solvent_Label"), node["Label"].InnerText);
					string selections = node["Selections"].InnerText;
					// Non-numeric text throws here; "3" gives the SSV_Type text with 3, while "1"
					// or "0" gives No_SSV.
					int type = Convert.ToInt32(selections);
					selections = (type > 1 ? string.Format(Resources.GetString("SSV_Type"),type) : Resources.GetString("No_SSV"));
					ListViewItem item = new ListViewItem(new string[] {label, selections});
					group.Items.Add(item);
					list.Items.Add(item);
				}
			}

			XmlNodeList cols = doc.SelectNodes("//Columns/Column");
			if (cols.Count > 0)
			{
				ListViewGroup group = new ListViewGroup("Columns", Resources.GetString("List_Columns"));
				list.Groups.Add(group);
				foreach(XmlNode col in cols)
				{
					string label = string.Format(Resources.GetString("Column_Label"), col["Label"].InnerText);
					// An empty second cell keeps each column row aligned with the two list
					// columns.
					ListViewItem item = new ListViewItem(new string[] {label, ""});
					group.Items.Add(item);
					list.Items.Add(item);
				}
			}
		}
		#endregion
	}
}
