/*
 * Presents a dialog for browsing and editing a solvent library kept in a SolventManager. Each
 * rebuild copies the manager's solvents into nameList, keyed by display name, so primary names and
 * aliases each get their own row. The rebuild drops disabled entries when they are hidden and
 * drops types outside the active filter, then fills the ListView in sorted order and restores the
 * selection. The toolbar, key and label-edit handlers change the manager first, then call
 * RefreshSolventList, so the list always mirrors the manager. The flags
 * ignoreSelectedIndexChanged, ignoreCheckedChanged and solventListLock mute handlers while code
 * changes the list.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Menus;
using Crownwood.DotNetMagic.Common;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml;
using ElveZa.Sol;

namespace ElveZa
{
	/// <summary>
	/// Form defines the solvent library dialog.
	/// </summary>
	public class SolventLibraryForm : PersistentForm
	{
		/// <summary>
		/// Win32 EM_LIMITTEXT message, sent to the in-place edit box in solventList_BeforeLabelEdit
		/// so a rename cannot exceed MaxSolventNameLength characters.
		/// </summary>
		private const int EM_LIMITTEXT = 197;

		public const int MaxSolventNameLength = 50;
		private const int LVM_FIRST = 0x1000;
		/// <summary>
		/// 0x1000 + 24 = 0x1018, the list-view message that returns the handle of the label edit
		/// box.
		/// </summary>
		private const int LVM_GETEDITCONTROL = (LVM_FIRST + 24);
		/// <summary>
		/// Used only for the two messages above.
		/// </summary>
		[DllImport("User32", EntryPoint = "SendMessage")]
		private static extern IntPtr SendMessage(IntPtr hWnd, Int32 msg, Int32 wParam, IntPtr lParam);

		/// <summary>
		/// Returns the primary Name even when an alias row is selected, because alias rows carry
		/// the same Solvent in their Tag; empty string when nothing has been selected yet.
		/// </summary>
		public string CurrentSolvent
		{
			get
			{
				if (currentSolvent == null)
					return string.Empty;
				return currentSolvent.Name;
			}
		}

		public bool HasBufferSystems 
		{
			get {return hasBufferSystems;}
			// Only a real change rebuilds the filter drop-down and the list; assigning the current
			// value does nothing, which is what ends the nested call made from RefreshFilters.
			set 
			{ 
				bool changed = (value != hasBufferSystems);
				hasBufferSystems = value;
				if (changed)
				{
					RefreshFilters();
					RefreshSolventList();
				}
			}
		}
		//----- Private class data -----
		private SolventManager solventManager = new SolventManager();
		/// <summary>
		/// Taken from the Tag of the selected row, so it is the shared Solvent object for a name
		/// and all its aliases.
		/// </summary>
		private Solvent currentSolvent = null;
		/// <summary>
		/// Index of the last single selection; reset to -1 on a filter change, and
		/// detailSolvent_Click skips saving while it is -1.
		/// </summary>
		private int lastIndex = -1;
		private bool ignoreSelectedIndexChanged = false;
		/// <summary>
		/// Starts true so ItemChecked events raised while the first list is built do not write
		/// Enabled into solvent records.
		/// </summary>
		private bool ignoreCheckedChanged = true;
		/// <summary>
		/// When true, disabled solvents are left out and checkboxes are hidden; when false, every
		/// solvent is shown with a checkbox for its enabled state.
		/// </summary>
		private bool hideDisabledEntries = true;
		private bool useMFCColors = false;
		/// <summary>
		/// Holds an invariant key of filters such as "Acid"; "None" shows every type.
		/// </summary>
		private string activeFilter = "None";
		/// <summary>
		/// Maps invariant type keys to localized display names; the filter drop-down holds the
		/// display names, so handlers compare against these values to get back to a key.
		/// </summary>
		private Hashtable filters = new Hashtable();
		/// <summary>
		/// Set only by the FILTER=BUFFERSYSTEM option; the list then accepts any type that is a key
		/// of filters, but not "None".
		/// </summary>
		private bool restrictedToFilters = false;
		private bool hasBufferSystems = false;

		/// <summary>
		/// Display name to Solvent, sorted by key; AddToSolventList keeps the first solvent seen
		/// for a given name and drops later ones.
		/// </summary>
		private SortedList<string, Solvent> nameList = new SortedList<string, Solvent>();
		/// <summary>
		/// Set while a loop walks solventList.Items; a re-entrant call made from an event fired by
		/// that loop finds it set and skips its own loop.
		/// </summary>
		private bool solventListLock = false;
		private string initialOption = "";
		private bool detailView = false;

		/// <summary>
		/// Rebuilds the list groups and the filter drop-down from the option string. For example,
		/// "facade=hplc filter=acid" sets useMFCColors and activeFilter "Acid". The drop-down then
		/// gets All, Acid, Base, Salt, Aqueous and Modifier, plus BufferSystem when
		/// HasBufferSystems is set. Groups follow Hashtable enumeration order, not insertion order.
		/// </summary>
		void RefreshFilters()
		{
			solventList.Groups.Clear();
			foreach (string k in filters.Keys)
				solventList.Groups.Add(new ListViewGroup((string)filters[k]));
			// Leaves only the "All" entry, so the additions below start from a known state.
			ClearFilters();
			bool filterByBufferSystems = false;

			// Check for special initialization options
			string[] options = initialOption.Split(' ');
			foreach (string o in options)
			{
				// Tokens are upper-cased before matching, so option case does not matter;
				// initialOption ends up holding the last token.
				initialOption = o.ToUpper();
				if(initialOption == "FACADE=HPLC")
					useMFCColors = true;
				else if (initialOption == "FILTER=BUFFERSYSTEM")
				{
					// When the flag was false, the setter re-enters this method and refreshes the
					// list; AddFilter skips names already present, so the calls below add nothing
					// twice.
					HasBufferSystems = true;
					AddFilter("BufferSystem");
					AddFilter("BufferSalt");
					AddFilter("BufferOrganic");
					AddFilter("Acid");
					AddFilter("Base");
					AddFilter("Salt");
					AddFilter("Aqueous");
					AddFilter("Modifier");
					// Buffer-system mode starts on the BufferSystem filter and restricts the list
					// to the typed solvents.
					activeFilter = "BufferSystem";
					filterByBufferSystems = true;
					restrictedToFilters = true;
				}
				else if (initialOption == "FILTER=ACID")
					activeFilter = "Acid";
				else if (initialOption == "FILTER=BASE")
					activeFilter = "Base";
				else if (initialOption == "FILTER=SALT")
					activeFilter = "Salt";
				else if (initialOption == "FILTER=AQUEOUS")
					activeFilter = "Aqueous";
				else if (initialOption == "FILTER=ORGANIC")
					activeFilter = "Modifier";
			}
			// The standard filter set, used unless buffer-system mode was requested; BufferSystem
			// appears only when HasBufferSystems is set.
			if (!filterByBufferSystems)
			{
				if (HasBufferSystems)
					AddFilter("BufferSystem");
				AddFilter("Acid");
				AddFilter("Base");
				AddFilter("Salt");
				AddFilter("Aqueous");
				AddFilter("Modifier");
			}
		}
		/// <summary>
		/// Constructor.
		/// </summary>
		public SolventLibraryForm()
		{
			// Controls must exist before Initialize touches filter and solventList, and Init needs
			// the list view created.
			InitializeComponent();
			Initialize("");
			Init();
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public SolventLibraryForm(string option)
		{
			InitializeComponent();
			Initialize(option);
			Init();
		}

		private void Init()
		{
			// Setting SelectedIndex to 0 here picks the plain list view to match the designer's
			// View.List.
			toolStrip1.BackColor = ConsoleStyles.GetColor(BackgroundStyleType.MoveCenter); ;
			viewOptions.DropDownClosed += new EventHandler(viewOptions_DropDownClosed);
			viewOptions.SelectedIndex = 0;
			solventList.ListViewItemSorter = new ListViewColumnSorter();
		}
		
		/// <summary>
		/// Called to initialize form contents.
		/// </summary>
		/// <param name="option">Parameter to use for initialization.</param>
		private void Initialize(string option)
		{
			initialOption = option;
			string settingString = AcquitySettings.LoadPersistentSetting(this.Name, "HideDisabledLibraryEntries");
			// Any stored value other than exactly "false", including a missing one, hides disabled
			// entries.
			hideDisabledEntries = (settingString != "false");
            string windowLocation = AcquitySettings.LoadPersistentSetting(this.Name, "Window");
            if (!string.IsNullOrEmpty(windowLocation))
            {
                // Stored as "X,Y,Width,Height" by okButton_Click, e.g. "100,50,640,480"; a value
                // with another field count is ignored.
                string[] loc = windowLocation.Split(',');
                if (loc.Length == 4)
                {
                    this.Location = new Point(Convert.ToInt32(loc[0]), Convert.ToInt32(loc[1]));
                    this.Size = new Size(Convert.ToInt32(loc[2]), Convert.ToInt32(loc[3]));
                }
            }
			// Checkboxes exist only while disabled entries are shown, since a check mark then
			// edits Enabled.
			solventList.CheckBoxes = !hideDisabledEntries;
			// Filled before RefreshFilters, because AddFilter and ClearFilters look up display
			// names here.
			filters.Add("Acid", Resources.GetString("SolventTypeAcid"));
			filters.Add("Base", Resources.GetString("SolventTypeBase"));
			filters.Add("Salt", Resources.GetString("SolventTypeSalt"));
			filters.Add("Aqueous", Resources.GetString("SolventTypeAqueous"));
			filters.Add("BufferSystem", Resources.GetString("SolventTypeBufferSystem"));
			filters.Add("BufferSalt", Resources.GetString("SolventTypeBufferSalt"));
			filters.Add("BufferOrganic", Resources.GetString("SolventTypeBufferOrganic"));
			filters.Add("Modifier", Resources.GetString("SolventTypeModifier"));
			filters.Add("None", Resources.GetString("SolventTypeAll"));
			RefreshFilters();
			// A single-type option locks the drop-down and appends the localized type name to the
			// title, e.g. title plus ": " plus the acid label.
			if (activeFilter != "None" && activeFilter != "BufferSystem")
			{
				filter.Enabled = false;
				Text = Text + ": " + (string)filters[activeFilter];
			}
			// Decide if we want to use MFC colors or not
			if(useMFCColors)
			{
				ConsoleFontDef.Facade = ConsoleFacadeType.Dynamics2;
				ConsoleStyles.ChangeBackground(this, BackgroundStyleType.MoveCenter);
				filterLabel.BackColor = this.BackColor;
			}
			else
				ConsoleStyles.ChangeBackground(this, BackgroundStyleType.MoveCenter);

			// Builds the list without restoring the factory database, then selects the active
			// filter in the drop-down and sizes the columns.
			FillSolventList(false);
			ApplyFilter();
			// Selects the first row when the filtered list holds any.
			if (solventList.Items.Count > 0)
				solventList.Items[0].Selected = true;
		}

		public void ClearFilters()
		{
			filter.Items.Clear();
			filter.Items.Add((string)filters["None"]);
		}

		/// <summary>
		/// Takes an invariant key and adds its display name once; a repeated key is ignored.
		/// </summary>
		public void AddFilter(string filterName)
		{
			if (!filter.Items.Contains((string)filters[filterName]))
			{
				filter.Items.Add((string)filters[filterName]);
			}
		}

		/// <summary>
		/// Apply the currently selected filter
		/// </summary>
		private void ApplyFilter()
		{
			filter.SelectedItem = (string)filters[activeFilter];
			if (solventList.View == System.Windows.Forms.View.List) 
				solventList.Columns[0].Width = solventList.Width;
			for (int i = 0; i < solventList.Columns.Count; i++)
				solventList.AutoResizeColumn(i, ColumnHeaderAutoResizeStyle.HeaderSize);
		}

		private void viewOptions_DropDownClosed(object sender, EventArgs e)
		{
			if (sender is ToolStripComboBox)
			{
				int index = ((ToolStripComboBox)sender).SelectedIndex;
				// Index 1 is the details view, which shows the type, summary and comment columns;
				// any other index uses the plain list.
				detailView = index == 1;
				solventList.View = detailView ? View.Details : View.List;
				ApplyFilter();
			}
		}

		private void solventList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (ignoreSelectedIndexChanged)
				return;
			// Only a single selection updates currentSolvent and lastIndex; a multiple selection
			// leaves the previous values.
			if (solventList.SelectedItems.Count == 1)
			{
				string solventName = solventList.SelectedItems[0].Text;
				currentSolvent = (Solvent)solventList.SelectedItems[0].Tag;
				this.LastIndex = solventList.SelectedIndices[0];
				EnableDisableButtons();
			}
		}
		/// <summary>
		/// Enable/disable toolbar buttons that rely on selection in the list of solvents
		/// </summary>
		private void EnableDisableButtons()
		{
			if (solventList.SelectedItems.Count == 1)
			{
				string nameInList = solventList.SelectedItems[0].Text;
				Solvent solvent = currentSolvent;

				// Enable what we can based on the current selection
				addButton.Enabled = true;
				copyButton.Enabled = true;
				removeButton.Enabled = (solvent != null) && (solvent.Aliases.Contains(nameInList) ||!solvent.Permanent);
				renameButton.Enabled = (solvent != null) && (solvent.Aliases.Contains(nameInList) || !solvent.Permanent);
				detailButton.Enabled = true;
				printButton.Enabled = true;
			}
			else if (solventList.SelectedItems.Count > 1)
			{
				printButton.Enabled = true;
			}
			else
			{
				// Disable buttons that don't make sense when no selection
				addButton.Enabled = true;
				copyButton.Enabled = false;
				removeButton.Enabled = false;
				renameButton.Enabled = false;
				detailButton.Enabled = false;
				printButton.Enabled = false;
			}
		}

		private void copySolvent_Click(object sender, EventArgs e)
		{
			// The copy is added with overwrite, given a default name for its type, and opened in
			// the details dialog; cancelling there removes it again, because sender is copyButton.
			if (currentSolvent != null && solventList.SelectedItems.Count == 1)
			{
				Solvent copy = (Solvent)currentSolvent.Clone();
				copy.MakeCloneUnique();
				copy.Name = DefaultSolventName(copy.Type);
				solventManager.AddSolvent(copy, true);

				RefreshSolventList();
				SelectByName(copy.Name, false);
				detailSolvent_Click(sender, e);
			}
		}

		/// <summary>
		/// Pick a solvent name based on the type we've been given
		/// </summary>
		/// <param name="solventType"></param>
		/// <returns></returns>
		private string DefaultSolventName(string solventType)
		{
			string name;
			if (solventType == (string)filters["BufferSystem"] || solventType == "BufferSystem")
				name = Resources.GetString("NewBufferSystemName");
			else if (solventType == (string)filters["Acid"] || solventType == "Acid")
				name = Resources.GetString("NewAcidName");
			else if (solventType == (string)filters["Base"] || solventType == "Base")
				name = Resources.GetString("NewBaseName");
			else if (solventType == (string)filters["Salt"] || solventType == "Salt")
				name = Resources.GetString("NewSaltName");
			else if (solventType == (string)filters["Aqueous"] || solventType == "Aqueous")
				name = Resources.GetString("NewAqueousName");
			else if (solventType == (string)filters["Modifier"] || solventType == "Modifier")
				name = Resources.GetString("NewOrganicName");
			else
				name = SolventDetailsForm.NewSolventName;
			return name;
		}

		/// <summary>
		/// Either a buffer system is created directly or AddSolventForm is shown. The form's answer
		/// creates a new solvent, adds an alias with a name taken from the form, or adds one asked
		/// for in a separate AddAlias dialog. A specified name without an alias adds nothing, and
		/// cancelling returns at once.
		/// </summary>
		private void addSolvent_Click(object sender, EventArgs e)
		{
			Solvent solvent = null;
			string solventNameForAlias = null;
			string aliasName = null;

			// SelectedItem is a localized display name, or null when nothing is chosen.
			string solventType = (string)filter.SelectedItem;

			if (solventType == null || solventType == (string)filters["None"])
				solventType = "None";

			if (solventType == (string)filters["BufferSystem"])
			{
				solvent = new BufferSystemSolvent();
				solvent.Name = Resources.GetString("NewBufferSystemName");
				solventType = "BufferSystem";
			}
			else
			{
				// Localize solvent type --> English
				if (solventType == (string)filters["Acid"])
					solventType = "Acid";
				else if (solventType == (string)filters["Base"])
					solventType = "Base";
				else if (solventType == (string)filters["Salt"])
					solventType = "Salt";
				else if (solventType == (string)filters["Aqueous"])
					solventType = "Aqueous";
				else if (solventType == (string)filters["Modifier"])
					solventType = "Modifier";
				else if (solventType == (string)filters["BufferSystem"])
					solventType = "BufferSystem";
				else
					solventType = "None";

				// nameList is handed over so the dialog can see the names currently listed.
				AddSolventForm form = new AddSolventForm(nameList, HasBufferSystems);
				string oldType = solventType;
				form.SolventType = solventType;
				form.SpecifyName = false;
				if (form.ShowDialog() == DialogResult.OK)
				{
					if (form.SpecifyName)
					{
						if (form.AddAlias)
						{
							solventNameForAlias = form.SolventNameForAlias;
							aliasName = form.SpecifiedName;
						}
					}
					else
					{
						if (form.AddAlias)
						{
							solventNameForAlias = form.SolventNameForAlias;
							AddAlias aliasDlg = new AddAlias();
							if (aliasDlg.ShowDialog() == DialogResult.OK)
								aliasName = aliasDlg.Alias;
						}
						else
						{
							if (form.SolventType == "BufferSystem")
								solvent = new BufferSystemSolvent();
							else
								solvent = new Solvent();
							solventType = form.SolventType;
							// When the user picked a type other than the active filter, the filter
							// falls back to All so the new solvent will be visible.
							if (solventType != oldType)
							{
								activeFilter = "None";
								ApplyFilter();
							}
							solvent.Name = DefaultSolventName(solventType);
						}
					}
				}
				else return; // canceled the dialog
			}

			if (solvent != null)
			{
				// Added without overwrite, then selected and opened in the details dialog;
				// cancelling that dialog removes it, because sender is addButton or the Insert
				// key's KeyEventArgs.
				solvent.Type = solventType;
				solvent.Enabled = true;
				solventManager.AddSolvent(solvent, false);

				RefreshSolventList();
				SelectByName(solvent.Name, false);
				// SelectByName mutes the selection event, so it is raised here to update
				// currentSolvent and the buttons.
				solventList_SelectedIndexChanged(null, null);
				detailSolvent_Click(sender, e);
			}
			else if (solventNameForAlias != null && aliasName != null)
			{
				solventManager.AddSolventAlias(solventNameForAlias, aliasName);
				RefreshSolventList();
				SelectByName(aliasName, false);
			}
		}

		/// <summary>
		/// Refuses, with an information box, when the name is the acid, base, salt/organic or
		/// aqueous component of any buffer system; otherwise asks yes/no and returns true only on
		/// Yes.
		/// </summary>
		private bool OkToDelete(string solventName)
		{
			// If this is a buffer system element, we need to get confirmation
			List<Solvent> bufferSystems = solventManager.GetSolventsByType("BufferSystem");
			if (bufferSystems.Count > 0)
			{
				foreach (BufferSystemSolvent bufferSystem in bufferSystems)
				{
					if (solventName == bufferSystem.AcidName
						|| solventName == bufferSystem.BaseName
						|| solventName == bufferSystem.SaltOrOrganicName
						|| solventName == bufferSystem.AqueousName)
					{
						SolMessageBox.Show(string.Format(Resources.GetString("Prompt_RequiredByBufferSystem"), 
							bufferSystem.Name),
							Resources.GetString("Caption_OKToDelete"), 
							MessageBoxButtons.OK, SolMessageBox.MessageType.Inform);
						return false;
					}
				}
			}
			return SolMessageBox.Show(string.Format(Resources.GetString("Prompt_OKToDelete"), 
			solventName),
			Resources.GetString("Caption_OKToDelete"), 
			MessageBoxButtons.YesNo, SolMessageBox.MessageType.Ask) == DialogResult.Yes;
		}


		private void removeSolvent_Click(object sender, EventArgs e)
		{
			// Only allow us to do this if we have a single selection
			if (solventList.SelectedIndices.Count == 1)
			{
				int index = solventList.SelectedIndices[0];
				string name = solventList.SelectedItems[0].Text;
				// If it's from a delete button or a keystroke, keystrokes will pass in a KeyEventArgs
				if (sender == addButton || sender == copyButton 
					|| e is KeyEventArgs && ((KeyEventArgs)e).KeyCode == Keys.Insert
					|| OkToDelete(name))
				{
					ignoreSelectedIndexChanged = true;
					solventManager.RemoveSolvent(name);
					RefreshSolventList();
					// Clamps to the new last row, e.g. removing index 4 of 5 rows selects index 3;
					// an emptied list gives -1 and nothing is selected.
					if (index >= solventList.Items.Count)
						index = solventList.Items.Count - 1;
					if (index >= 0)
					{
						lastIndex = index;
						solventList.Items[index].Selected = true;
						ignoreSelectedIndexChanged = false;
						currentSolvent = (Solvent)solventList.Items[index].Tag;
					}
					ignoreSelectedIndexChanged = false;
					EnableDisableButtons();
				}
			}
		}

		/// <summary>
		/// Selects the first row whose text matches exactly and makes its Solvent current; does
		/// nothing while another loop holds solventListLock.
		/// </summary>
		private void SelectByName(string solventName, bool multiSelect)
		{
            if (!multiSelect)
                solventList.SelectedItems.Clear();
			ignoreSelectedIndexChanged = true;
			if (!solventListLock)
			{
				solventListLock = true;
				foreach (ListViewItem item in solventList.Items)
				{
					if (item.Text == solventName)
					{
						LastIndex = item.Index;
                        this.solventList.Items[item.Index].Selected = true;
						currentSolvent = (Solvent)solventList.Items[item.Index].Tag;
					break;
					}
				}
				solventListLock = false;
			}
			ignoreSelectedIndexChanged = false;
		}

		/// <summary>
		/// Rebuilds the list from the manager. It remembers the single selected row, applies the
		/// type rules, then collects names and aliases into nameList. Rows are added in sorted key
		/// order, and the old row is reselected by name or else by index. ignoreCheckedChanged
		/// stays set throughout, so filling checkboxes does not write back to solvents.
		/// </summary>
		private void RefreshSolventList()
		{
			// Restore the selection if we can
			int previousSelection = -1;
			string previousName = null;
			ignoreCheckedChanged = true;

			if (solventList.SelectedIndices.Count == 1)
			{
				previousSelection = solventList.SelectedIndices[0];
				previousName = solventList.SelectedItems[0].Text;
			}
			nameList.Clear();
			solventList.Items.Clear();
			foreach (Solvent solvent in solventManager.GetSolvents())
			{
				string solventType = solvent.Type;
				bool allowed = false;
				// In buffer-system mode a solvent passes when its type is a filters key other than
				// "None"; otherwise buffer systems pass only when HasBufferSystems is set.
				if (restrictedToFilters)
				{
					if(solventType != "None")
					{
						foreach (string k in filters.Keys)
						{
							if (k == solventType)
							{
								allowed = true;
								break;
							}
						}
					}
				}
				else if (HasBufferSystems || solventType != "BufferSystem")
					allowed = true;
			
				if (allowed)
				{
					// The primary name and then each alias are added under their own keys, so one
					// solvent can yield several rows.
					AddToSolventList(solvent, solvent.Name);
					if (solvent.Aliases != null)
					{
						foreach (string alias in solvent.Aliases)
							AddToSolventList(solvent, alias);
					}
				}
			}
			bool newAlreadyInList = false;
			foreach (string name in nameList.Keys)
			{
				if (name == SolventDetailsForm.NewSolventName)
					newAlreadyInList = true;
				int i = nameList.IndexOfKey(name);
				// Rows come out in nameList's sorted order, and item.Name is set so Items.Find can
				// locate a row by its text.
				ListViewItem item = solventList.Items.Add(name);
				item.Name = name;
				Solvent solvent = nameList[name];
				if (solvent.Type == "None")
					item.SubItems.Add(Resources.GetString("SolventTypeNone"));
				else item.SubItems.Add((string)filters[solvent.Type]);
				item.SubItems.Add(solvent.Summary);
				item.SubItems.Add(solvent.Comment);
				// Bold italic marks any row whose text differs from the solvent's Name, which
				// covers aliases and localized default names.
				if (solvent.Name != name)
					item.Font = new Font(item.Font, FontStyle.Italic | FontStyle.Bold);
				item.Tag = nameList.Values[i];
				item.Checked = nameList.Values[i].Enabled;
			}
			// If we have too many 'New Solvent' solvents, block adding more
			addButton.Enabled = !newAlreadyInList;

			// Try to reselect something sensible
			if (solventList.Items.Count > 0)
			{
				bool found = false;
				// Hack - grab the alias if it's what we had
				if (previousName != null)
				{
					// Finds the row by its key, so the same name is reselected even when its index
					// moved; more than one match falls back to the index.
					ListViewItem[] searchResults = solventList.Items.Find(previousName, false);
					if (searchResults.Length == 1)
					{
						searchResults[0].Selected = true;
						found = true;
					}
				}
				if (!found)
				{
					// Falls back to the old index, or to 0 when it is past the new end.
					if (previousSelection < 0 || previousSelection >= solventList.Items.Count)
						previousSelection = 0;
					solventList.Items[previousSelection].Selected = true;
				}
			}
			// Raised directly so currentSolvent and the buttons follow the new selection.
			solventList_SelectedIndexChanged(null, null);
			ignoreCheckedChanged = false;
			ApplyFilter();
		}

		#region Manipulating the solvent list

        /// <summary>
        /// Passing true resets the manager's database to its defaults before rebuilding.
        /// </summary>
        private void FillSolventList(bool factoryDefaults)
		{
            if (factoryDefaults)
                solventManager.RestoreSolventDatabaseToDefaults();
			RefreshSolventList();
		}

		/// <summary>
		/// Adds one row candidate to nameList. Existing keys are skipped, disabled solvents are
		/// skipped while hidden, and invariant default and new names are shown localized. Empty
		/// names and types outside the active filter are dropped.
		/// </summary>
		private void AddToSolventList(Solvent s, string name)
		{
			string solventType = s.Type;
			if (nameList.ContainsKey(name))
				return;
			if (!hideDisabledEntries || s.Enabled)
			{
				if (name == SolventDetailsForm.DefaultSolventNameInvariant)
					name = SolventDetailsForm.DefaultSolventName;
				else if (name == SolventDetailsForm.NewSolventNameInvariant)
					name = SolventDetailsForm.NewSolventName;
				if (!string.IsNullOrEmpty(name))
				{
					bool allowed = false;
					if (activeFilter == "None" || activeFilter == solventType)
						allowed = true;
					if (allowed)
						nameList.Add(name, s);
				}
			}
		}
		#endregion

        private void okButton_Click(object sender, EventArgs e)
        {
            // Enabled states are written back only while checkboxes are visible; the window
            // rectangle saved below is read back by Initialize.
            if (!hideDisabledEntries)
                SaveEnabledStates();
            AcquitySettings.StorePersistentSetting(this.Name, "HideDisabledLibraryEntries",
                (hideDisabledEntries ? "true" : "false"));
            AcquitySettings.StorePersistentSetting(this.Name, "Window",
                string.Format("{0},{1},{2},{3}", this.Location.X, this.Location.Y, this.Size.Width, this.Size.Height));
        }

        private void solventList_SizeChanged(object sender, EventArgs e)
        {
        }
		private int LastIndex
		{
			get {return lastIndex;}
			set 
			{
				lastIndex = value;
				// Keeps the newly selected row scrolled into view.
				solventList.EnsureVisible(lastIndex);
            }
		}

		#region Alias list

		private void solventDetail_Load(object sender, EventArgs e)
		{
		}

        private void removeAliasButton_Click(object sender, EventArgs e)
        {
        }
		#endregion

		private void hideDisabled_Update(object sender, EventArgs e)
		{
			// Check mark mirrors hideDisabledEntries.
			MenuCommand cmd = sender as MenuCommand;
			cmd.Checked = hideDisabledEntries;
		}

		/// <summary>
		/// If we are about to change the display mode so as to no longer show disabled entries, update the
		/// solvent library and save the enabled states of all entries
		/// </summary>
		private void SaveEnabledStates()
		{
			if (!solventListLock)
			{
				solventListLock = true;
				foreach (ListViewItem item in solventList.Items)
				{
					string itemName = item.Text;
					Solvent solvent = solventManager.GetSolventByName(itemName);
					if (solvent != null)
					{
						if (solvent.Enabled != item.Checked)
						{
							solvent.Enabled = item.Checked;
							solventManager.AddSolvent(solvent, true);
						}
					}
				}
				solventListLock = false;
			}
		}

		private void viewHideDisabled_Click(object sender, EventArgs e)
		{
			ignoreCheckedChanged = true;
			// Coming out of hide state ==> we need to save the current state of enables
			if (!hideDisabledEntries)
				SaveEnabledStates();

			hideDisabledEntries = !hideDisabledEntries;
			solventList.CheckBoxes = !hideDisabledEntries;

			// Refresh and select the first entry in the list
			RefreshSolventList();
			ignoreCheckedChanged = false;
		}

		private void filter_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Reset so detailSolvent_Click does not save against a row index from the old list.
			lastIndex = -1;

			// If there's a new solvent entry in the list, remove it
			if (!solventListLock)
			{
				solventListLock = true;
				foreach (ListViewItem item in solventList.Items)
				{
					// Removes only the first row with an empty or new-solvent name, and only from
					// the ListView; the rebuild below reloads from the manager.
					if (string.IsNullOrEmpty(item.Text) || item.Text == SolventDetailsForm.NewSolventName)
					{
						solventList.Items.Remove(item);
						break;
					}
				}
				solventListLock = false;
			}

			activeFilter = "None";
			string selText = (string)filter.SelectedItem;
			// Maps the chosen display name back to its key; no match leaves "None".
			foreach (string k in filters.Keys)
				if (selText == (string)filters[k])
				{
					activeFilter = k;
					break;
				}
			RefreshSolventList();
			EnableDisableButtons();
		}
		private void aliasList_Load(object sender, EventArgs e)
		{

		}

		#region Details dialog launch for double click, detail button, or keystroke

		/// <summary>
		/// Opens the details dialog for the current solvent. A buffer system is edited together
		/// with its four component solvents, looked up by name; any of them may be null. On OK with
		/// a valid lastIndex the solvent is saved with overwrite, the old row's name is removed
		/// when renamed, and for buffer systems each edited component is saved too.
		/// </summary>
		private void detailSolvent_Click(object sender, EventArgs e)
		{
			if (currentSolvent != null && solventList.SelectedItems.Count == 1)
			{
				Form form = null;
				BufferSystemSolvent buffer;
				Solvent acid = null;
				Solvent baseSolvent = null;
				Solvent aqueous = null;
				Solvent saltOrOrganic = null;
				if (currentSolvent is BufferSystemSolvent)
				{
					BufferSystemDetailsForm sf = new BufferSystemDetailsForm();
					buffer = (BufferSystemSolvent)currentSolvent;
					acid = solventManager.GetSolventByName(buffer.AcidName);
					baseSolvent = solventManager.GetSolventByName(buffer.BaseName);
					aqueous = solventManager.GetSolventByName(buffer.AqueousName);
					saltOrOrganic = solventManager.GetSolventByName(buffer.SaltOrOrganicName);
					sf.SetSolvents(buffer, acid, baseSolvent, saltOrOrganic, aqueous);
					sf.LaunchedByLibraryForm = true;
					form = sf;
				}
				else
				{
					SolventDetailsForm sf = new SolventDetailsForm();
					sf.SetSolvent(currentSolvent);
					form = sf;
				}
				((ISolventDetail)form).SetBackgroundColor(this.BackColor);
				if (form.ShowDialog() == DialogResult.OK)
				{
					if (lastIndex != -1)
					{
						solventManager.AddSolvent(currentSolvent, true);
						if (((ISolventDetail)form).Renamed)
						{
							// If we need to delete an existing entry, blow it away
							string name = solventList.Items[lastIndex].Text;
							// The row at lastIndex still carries the old name, since the list has
							// not been rebuilt yet.
							solventManager.RemoveSolvent(name);
						}
						// If we have a buffer system, get the rest of the new buffer elements
						// and save those as well
						if (currentSolvent is BufferSystemSolvent)
						{
							BufferSystemDetailsForm bsf = (BufferSystemDetailsForm)form;
							bsf.GetSolvents(out buffer, out acid,
								out baseSolvent, out saltOrOrganic, out aqueous);

							solventManager.AddSolvent(acid, true);
							solventManager.AddSolvent(baseSolvent, true);
							solventManager.AddSolvent(saltOrOrganic, true);
							solventManager.AddSolvent(aqueous, true);
						}
					}
					RefreshSolventList();
					solventList_SelectedIndexChanged(null, null);
				}
				else
				{
					// If called from adding a solvent and we cancelled, delete what we added
					if (sender == addButton || sender == copyButton || e is KeyEventArgs)
						removeSolvent_Click(sender, e);
				}
			}
		}
		#endregion

		private void renameSolvent_Click(object sender, EventArgs e)
		{
			if (solventList.SelectedItems.Count == 1)
			{
				// LabelEdit is switched on only for this edit; while it is on, ProcessCmdKey
				// leaves Delete and Insert to the edit box.
				solventList.LabelEdit = true;
				// Allow the label edit to be edited - basic click will start edit
				solventList.SelectedItems[0].BeginEdit();
			}
		}

		/// <summary>
		/// Label is null when the edit ends without a new value. A trimmed valid name that no other
		/// solvent uses is applied: an alias is swapped within Aliases, otherwise Name changes. The
		/// entry is then removed under the old name and re-added. The edit itself is always
		/// cancelled because the rebuilt list already shows the result.
		/// </summary>
		private void solventList_AfterLabelEdit(object sender, LabelEditEventArgs e)
		{
			if (e.Label == null)
				e.CancelEdit = true;
			else
			{
				string oldName = solventList.Items[e.Item].Text;
				string newName = e.Label.Trim();
				if (!SolventDetailsControl.IsValidSolventName(newName))
					e.CancelEdit = true;
				else
				{
					Solvent solvent = solventManager.GetSolventByName(oldName);
					// Something changed - migrate data from old name to the new name we received
					if (solvent != null)
					{
						Solvent sCheck = solventManager.GetSolventByName(newName);
						if (sCheck != null)
						{
							SolMessageBox.Show(1f, Resources.GetString("Error_NameExists"), this.Text, MessageBoxButtons.OK, SolMessageBox.MessageType.Error, this.BackColor);
							e.CancelEdit = true;
						}
						else
						{
							if (solvent.Aliases.Contains(oldName))
							{
								solvent.Aliases.Remove(oldName);
								solvent.Aliases.Add(newName);
							}
							else
								solvent.Name = newName;
							solventManager.RemoveSolvent(oldName);
							solventManager.AddSolvent(solvent, true);
						}
						RefreshSolventList();
						// The rebuilt list already shows the current names.
						e.CancelEdit = true;
					}
					solventList.LabelEdit = false;
				}
			}
		}

		private void solventList_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// Only launch if we're in hide mode
			if (hideDisabledEntries)
				if (e.Button == MouseButtons.Left && e.Clicks == 2)
					detailSolvent_Click(sender, e);
		}

		/// <summary>
		/// Sets the check mark on the first row with that text; skipped while another loop holds
		/// the lock.
		/// </summary>
		private void SetCheck(string name, bool c)
		{
			if (!solventListLock)
			{
				solventListLock = true;
				foreach (ListViewItem item in solventList.Items)
				{
					if (item.Text == name)
					{
						item.Checked = c;
						break;
					}

				}
				solventListLock = false;
			}
		}

		/// <summary>
		/// Update disabled/enabled status on list changes, to allow their use in methods
		/// </summary>
		private void solventList_ItemChecked(object sender, ItemCheckedEventArgs e)
		{
			// Propagates a check change to the primary row and all alias rows, so every row of one
			// solvent agrees. Nested ItemChecked events raised by SetCheck find the lock set and
			// do not loop again. The change stays in the Solvent object until SaveEnabledStates
			// stores it.
			if (!ignoreCheckedChanged && !hideDisabledEntries)
			{
				// Find the class for this solvent name, includes searching all aliases
				Solvent newValue = solventManager.GetSolventByName(e.Item.Text);
				newValue.Enabled = e.Item.Checked;
				SetCheck(newValue.Name, newValue.Enabled);
				if (newValue.Aliases != null)
				{
					foreach (string name in newValue.Aliases)
						SetCheck(name, e.Item.Checked);
				}
			}
		}

		private void solventList_ItemMouseHover(object sender, ListViewItemMouseHoverEventArgs e)
		{
			string tip = null;

			Solvent solvent = solventManager.GetSolventByName(e.Item.Text);
			if (solvent != null)
				tip = solvent.Comment;
			// A null tip clears the balloon when the solvent or its comment is missing.
			toolTip1.SetToolTip(solventList, tip);
		}

		protected override bool ProcessCmdKey(ref Message message, Keys keys)
		{
			// Delete removes only a non-permanent solvent found by the row's text, yet the key is
			// consumed either way. Insert starts an add, and its KeyEventArgs lets a cancelled
			// details dialog roll the new solvent back without confirmation.
			if (!solventList.LabelEdit)
			{
				KeyEventArgs e = new KeyEventArgs(keys);
				if (e.KeyCode == Keys.Delete)
				{
					string name = null;
					Solvent s = null;
					if (solventList.SelectedItems.Count == 1)
					{
						name = solventList.SelectedItems[0].Text;
						s = solventManager.GetSolventByName(name);
					}
					if (s != null && !s.Permanent)
						removeSolvent_Click(null, e);
					return true;
				}
				else if (e.KeyCode == Keys.Insert)
				{
					addSolvent_Click(null, e);
					return true;
				}
			}
			return false;
		}

		private void solventList_BeforeLabelEdit(object sender, LabelEditEventArgs e)
		{
			IntPtr hwnd = IntPtr.Zero;
			// Runs before the edit box takes input, capping it at MaxSolventNameLength characters.
			hwnd = SendMessage(solventList.Handle, LVM_GETEDITCONTROL, 0, IntPtr.Zero);
			SendMessage(hwnd, EM_LIMITTEXT, SolventLibraryForm.MaxSolventNameLength, IntPtr.Zero);
		}

		private void invertSelectionClick(object sender, System.EventArgs e)
		{
			// Mutes the per-row SelectedIndexChanged so currentSolvent is not rewritten for each
			// toggled row.
			ignoreSelectedIndexChanged = true;
			for (int i = 0; i < solventList.Items.Count; i++)
				solventList.Items[i].Selected = !solventList.Items[i].Selected;
			ignoreSelectedIndexChanged = false;
			EnableDisableButtons();
		}

		private void solventList_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			EnableDisableButtons();
		}

		private void importButton_Click(object sender, EventArgs e)
		{
			// The import dialog works on the list and manager directly; the list is rebuilt only
			// on OK.
			ImportExportSolvents ies = new ImportExportSolvents(solventList, solventManager);
			if (ies.ShowDialog() == DialogResult.OK)
				RefreshSolventList();
		}

		/// <summary>
		/// Appends the units attribute when present, e.g. a Value of 5 with units "mL" gives "5
		/// mL".
		/// </summary>
		string ValueWithUnits(XmlNode n)
		{
			string text = n.InnerText;
			XmlAttribute units = n.Attributes["units"];
			if (units != null)
				text = string.Format("{0} {1}", text, units.InnerText);
			return text;
		}

		/// <summary>
		/// Wraps each selected solvent's PrintXml fragment raw in one PrintSolventCatalog element,
		/// parses the result, and lays out every Table found. Each table is read with its fixed,
		/// boldheaders, prefix and rowNumbers attributes. The print dialog is shown last, and the
		/// document prints only on OK.
		/// </summary>
		private void printButton_Click(object sender, EventArgs e)
		{
			// Take all the XML fragments for the selected solvents and combine them
			// into a single XML string
			StringBuilder xml = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.ConformanceLevel = ConformanceLevel.Fragment;
            settings.OmitXmlDeclaration = true;
            settings.Indent = true;

            XmlWriter xw = XmlWriter.Create(xml, settings);
			xw.WriteStartElement("PrintSolventCatalog");
			foreach (ListViewItem item in solventList.SelectedItems)
			{
				Solvent solvent = item.Tag as Solvent;
				if (solvent != null)
					xw.WriteRaw(solvent.PrintXml);
			}
			xw.WriteEndElement();
			xw.Flush();
			xw.Close();
			string s = xml.ToString();

			// Set up the formatter
			PrintFormatter doc = new PrintFormatter(this.Text);
			Font titleFont = new Font("Arial", 12.0F, FontStyle.Bold);
			Font rowLabelFont = new Font("Arial", 11.0F, FontStyle.Italic);
			Font underlinedFont = new Font("Arial", 11.0F, FontStyle.Underline);
			float lineSkip = 15.0F;

			XmlDocument xml_doc = new XmlDocument();
			xml_doc.LoadXml(s);

			// Loop through the tables and format individual tables based
			// on the hints given
			XmlNodeList tableList = xml_doc.SelectNodes("//Table");
			// We have to delay setting printer settings parameters so we can have
			// heterogenous settings across tables
			foreach (XmlNode xtable in tableList)
			{
				XmlAttribute width = xtable.Attributes["fixed"];
				float fixedWidth = 0;
				// Convert.ToInt32 requires the "fixed" attribute to be integer text.
				if (width != null)
					fixedWidth = Convert.ToInt32(width.InnerText);
				XmlAttribute boldheaders = xtable.Attributes["boldheaders"];
				bool boldHeaders = boldheaders != null && boldheaders.InnerText == "true";
				XmlAttribute prefix = xtable.Attributes["prefix"];
				string prefixString = prefix == null ? "" : prefix.InnerText;
				XmlAttribute rowNumberAttr = xtable.Attributes["rowNumbers"];
				bool rowNumbers = rowNumberAttr != null && rowNumberAttr.InnerText == "true";

				// Print the title above the table
				XmlNode titleNode = xtable["Title"];
				if (titleNode != null)
				{
					string titleText = titleNode.InnerText;
					if (!string.IsNullOrEmpty(prefixString))
						titleText = string.Format("{0}: {1}", prefixString, titleText);

					doc.AddText(titleText, titleFont);
				}
				// Print the table rows
				XmlNodeList rowList = xtable.SelectNodes("Row");
				if (rowList.Count > 0)
				{
					// Table is organized logically vertically (down is varying quantity)
					int major = rowList.Count;
					// The column count comes from the first Row's Value count, plus one when row
					// numbers are on.
					XmlNodeList firstRowValues = rowList[0].SelectNodes("Value");
					// minor is logically the row length; whatever the maximum is
					int minor = firstRowValues.Count;
					if (rowNumbers)
						minor++;
					// We have to transpose the attributes because the table is logically vertical
					Array arrData = Array.CreateInstance(typeof(string), minor, major);
					for (int i = 0; i < major; i++)
					{
						XmlNodeList nl = rowList[i].SelectNodes("Value");
						if (rowNumbers)
						{
							if (i == 0)
								arrData.SetValue("", 0, i);
							else 
								arrData.SetValue(i.ToString(), 0, i);
							for (int j = 1; j < minor; j++)
								arrData.SetValue(ValueWithUnits(nl[j - 1]), j, i);
						}
						else
						{
							for (int j = 0; j < minor; j++)
								arrData.SetValue(ValueWithUnits(nl[j]), j, i); 
						}
					}
					if (fixedWidth > 0)
						doc.FixedColumnWidths = new float[]{fixedWidth };

					// If we have a fixed width it's because we have an entire table sequence, so make
					// sure that we don't break up into straggling individual tables at the end of a column
					doc.AddTable(arrData, fixedWidth > 0, boldHeaders);
				}
				else if (titleNode != null)
					doc.AddText(" ", titleFont);
			}

			// Start up the print dialog
			System.Windows.Forms.PrintDialog pd = new System.Windows.Forms.PrintDialog();
			DialogResult result = pd.ShowDialog();
			if (result == DialogResult.OK)
			{
				// Let the document print itself using the settings from the dialog
				doc.PrinterSettings = pd.PrinterSettings;
				doc.Print();
			}
		}

		private void helpButton_Click(object sender, EventArgs e)
		{
			F1HelpFilter.ShowContextHelp();
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// The name, type, detail and comment columns match the order of the subitems added in
		/// RefreshSolventList.
		/// </summary>
		private ConsoleListView solventList;
		private ConsoleButton okButton;
		private System.Windows.Forms.ColumnHeader name;
		private ConsoleButton cancelButton;
		private ConsoleDropdown filter;
		private ConsoleLabel filterLabel;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton addButton;
		private System.Windows.Forms.ToolStripButton removeButton;
		private System.Windows.Forms.ToolStripButton copyButton;
		private System.Windows.Forms.ToolStripButton renameButton;
		private System.Windows.Forms.ToolStripButton detailButton;
		private System.Windows.Forms.ToolStripButton invertButton;
		private System.Windows.Forms.ToolStripButton viewButton;
		private System.Windows.Forms.ToolStripMenuItem listOptionItem;
		private System.Windows.Forms.ToolStripMenuItem detailOptionItem;
		private System.Windows.Forms.ColumnHeader type;
		private System.Windows.Forms.ColumnHeader detail;
		private System.Windows.Forms.ToolStripComboBox viewOptions;
		private System.Windows.Forms.ColumnHeader comment;
		private System.Windows.Forms.ToolStripButton importButton;
		private System.Windows.Forms.ToolStripButton printButton;
		private ConsoleButton helpButton;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolventLibraryForm));
			this.filter = new ConsoleDropdown();
			this.filterLabel = new ConsoleLabel();
			this.cancelButton = new ConsoleButton();
			this.okButton = new ConsoleButton();
			this.solventList = new ConsoleListView();
			this.name = new System.Windows.Forms.ColumnHeader();
			this.type = new System.Windows.Forms.ColumnHeader();
			this.detail = new System.Windows.Forms.ColumnHeader();
			this.comment = new System.Windows.Forms.ColumnHeader();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.addButton = new System.Windows.Forms.ToolStripButton();
			this.removeButton = new System.Windows.Forms.ToolStripButton();
			this.copyButton = new System.Windows.Forms.ToolStripButton();
			this.renameButton = new System.Windows.Forms.ToolStripButton();
			this.detailButton = new System.Windows.Forms.ToolStripButton();
			this.viewButton = new System.Windows.Forms.ToolStripButton();
			this.invertButton = new System.Windows.Forms.ToolStripButton();
			this.importButton = new System.Windows.Forms.ToolStripButton();
			this.printButton = new System.Windows.Forms.ToolStripButton();
			this.viewOptions = new System.Windows.Forms.ToolStripComboBox();
			this.listOptionItem = new System.Windows.Forms.ToolStripMenuItem();
			this.detailOptionItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpButton = new ConsoleButton();
			((System.ComponentModel.ISupportInitialize)(this.filter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.filterLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.solventList)).BeginInit();
			this.toolStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// filter
			// 
			this.filter.BackColor = System.Drawing.Color.White;
			this.filter.ConsoleBackStyle = BackgroundStyleType.ControlWhite;
			this.filter.ConsoleFontStyle = FontStyleType.DropdownText;
			this.filter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.filter.Exclusive = false;
			resources.ApplyResources(this.filter, "filter");
			this.filter.ForeColor = System.Drawing.Color.Navy;
			this.filter.FormattingEnabled = true;
			this.filter.HasError = false;
			this.filter.Images = null;
			this.filter.Name = "filter";
			this.filter.Offline = false;
			this.filter.ToolTip = "";
			this.filter.SelectedIndexChanged += new System.EventHandler(this.filter_SelectedIndexChanged);
			// 
			// filterLabel
			// 
			this.filterLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
			this.filterLabel.ConsoleBackStyle = BackgroundStyleType.MoveCenter;
			this.filterLabel.ConsoleFontStyle = FontStyleType.LabelText;
			this.filterLabel.DecimalPlaces = -1;
			this.filterLabel.Exclusive = false;
			resources.ApplyResources(this.filterLabel, "filterLabel");
			this.filterLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.filterLabel.Name = "filterLabel";
			this.filterLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
			this.filterLabel.Offline = false;
			this.filterLabel.WordWrap = false;
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.BackColor = System.Drawing.Color.White;
			this.cancelButton.ConsoleBackStyle = BackgroundStyleType.ControlWhite;
			this.cancelButton.ConsoleFontStyle = FontStyleType.ButtonText;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Exclusive = false;
			this.cancelButton.ForeColor = System.Drawing.Color.Black;
			this.cancelButton.HasError = false;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Offline = false;
			this.cancelButton.ToolTip = "";
			this.cancelButton.UseVisualStyleBackColor = false;
			// 
			// okButton
			// 
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.BackColor = System.Drawing.Color.White;
			this.okButton.ConsoleBackStyle = BackgroundStyleType.ControlWhite;
			this.okButton.ConsoleFontStyle = FontStyleType.ButtonText;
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
			// solventList
			// 
			resources.ApplyResources(this.solventList, "solventList");
			this.solventList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.solventList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.name,
			this.type,
			this.detail,
			this.comment});
			this.solventList.ConsoleBackStyle = BackgroundStyleType.ListBackground;
			this.solventList.ConsoleFontStyle = FontStyleType.ListText;
			this.solventList.DefaultCustomDraw = false;
			this.solventList.Exclusive = false;
			this.solventList.ForeColor = System.Drawing.Color.Navy;
			this.solventList.FullRowSelect = true;
			this.solventList.FullyCustomHeader = false;
			this.solventList.GridLines = true;
			this.solventList.HeaderHeight = 0;
			this.solventList.HideSelection = false;
			this.solventList.IncreaseHeaderHeight = 0;
			this.solventList.Name = "solventList";
			this.solventList.Offline = false;
			this.solventList.ShowGroups = false;
			this.solventList.ShowScrollBars = true;
			this.solventList.UseCompatibleStateImageBehavior = false;
			this.solventList.View = System.Windows.Forms.View.List;
			this.solventList.VScrollbar = null;
			this.solventList.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.solventList_AfterLabelEdit);
			this.solventList.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.solventList_BeforeLabelEdit);
			this.solventList.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.solventList_ItemChecked);
			this.solventList.ItemMouseHover += new System.Windows.Forms.ListViewItemMouseHoverEventHandler(this.solventList_ItemMouseHover);
			this.solventList.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.solventList_ItemSelectionChanged);
			this.solventList.SelectedIndexChanged += new System.EventHandler(this.solventList_SelectedIndexChanged);
			this.solventList.SizeChanged += new System.EventHandler(this.solventList_SizeChanged);
			this.solventList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.solventList_MouseDoubleClick);
			// 
			// name
			// 
			resources.ApplyResources(this.name, "name");
			// 
			// type
			// 
			resources.ApplyResources(this.type, "type");
			// 
			// detail
			// 
			resources.ApplyResources(this.detail, "detail");
			// 
			// comment
			// 
			resources.ApplyResources(this.comment, "comment");
			// 
			// toolTip1
			// 
			this.toolTip1.IsBalloon = true;
			// 
			// toolStrip1
			// 
			resources.ApplyResources(this.toolStrip1, "toolStrip1");
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.addButton,
			this.removeButton,
			this.copyButton,
			this.renameButton,
			this.detailButton,
			this.viewButton,
			this.invertButton,
			this.importButton,
			this.printButton,
			this.viewOptions});
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			// 
			// addButton
			// 
			this.addButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.addButton, "addButton");
			this.addButton.Name = "addButton";
			this.addButton.Click += new System.EventHandler(this.addSolvent_Click);
			// 
			// removeButton
			// 
			this.removeButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.removeButton, "removeButton");
			this.removeButton.Name = "removeButton";
			this.removeButton.Click += new System.EventHandler(this.removeSolvent_Click);
			// 
			// copyButton
			// 
			this.copyButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.copyButton, "copyButton");
			this.copyButton.Name = "copyButton";
			this.copyButton.Click += new System.EventHandler(this.copySolvent_Click);
			// 
			// renameButton
			// 
			this.renameButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.renameButton, "renameButton");
			this.renameButton.Name = "renameButton";
			this.renameButton.Click += new System.EventHandler(this.renameSolvent_Click);
			// 
			// detailButton
			// 
			this.detailButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.detailButton, "detailButton");
			this.detailButton.Name = "detailButton";
			this.detailButton.Click += new System.EventHandler(this.detailSolvent_Click);
			// 
			// viewButton
			// 
			this.viewButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.viewButton, "viewButton");
			this.viewButton.Name = "viewButton";
			this.viewButton.Click += new System.EventHandler(this.viewHideDisabled_Click);
			// 
			// invertButton
			// 
			this.invertButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.invertButton, "invertButton");
			this.invertButton.Name = "invertButton";
			this.invertButton.Click += new System.EventHandler(this.invertSelectionClick);
			// 
			// importButton
			// 
			this.importButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.importButton, "importButton");
			this.importButton.Name = "importButton";
			this.importButton.Click += new System.EventHandler(this.importButton_Click);
			// 
			// printButton
			// 
			this.printButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.printButton, "printButton");
			this.printButton.Name = "printButton";
			this.printButton.Click += new System.EventHandler(this.printButton_Click);
			// 
			// viewOptions
			// 
			this.viewOptions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.viewOptions.Items.AddRange(new object[] {
			resources.GetString("viewOptions.Items"),
			resources.GetString("viewOptions.Items1")});
			this.viewOptions.Name = "viewOptions";
			resources.ApplyResources(this.viewOptions, "viewOptions");
			// 
			// listOptionItem
			// 
			resources.ApplyResources(this.listOptionItem, "listOptionItem");
			this.listOptionItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.listOptionItem.Name = "listOptionItem";
			// 
			// detailOptionItem
			// 
			resources.ApplyResources(this.detailOptionItem, "detailOptionItem");
			this.detailOptionItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.detailOptionItem.Name = "detailOptionItem";
			// 
			// helpButton
			// 
			resources.ApplyResources(this.helpButton, "helpButton");
			this.helpButton.BackColor = System.Drawing.Color.White;
			this.helpButton.ConsoleBackStyle = BackgroundStyleType.ControlWhite;
			this.helpButton.ConsoleFontStyle = FontStyleType.ButtonText;
			this.helpButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.helpButton.Exclusive = false;
			this.helpButton.ForeColor = System.Drawing.Color.Black;
			this.helpButton.HasError = false;
			this.helpButton.Name = "helpButton";
			this.helpButton.Offline = false;
			this.helpButton.ToolTip = "";
			this.helpButton.UseVisualStyleBackColor = false;
			this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
			this.helpButton.Visible = false;
			// 
			// SolventLibraryForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ControlBox = false;
			this.Controls.Add(this.helpButton);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.filter);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.filterLabel);
			this.Controls.Add(this.solventList);
			this.Name = "SolventLibraryForm";
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.filter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.filterLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.solventList)).EndInit();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
