/*
 * Runs a dialog that either exports the solvents selected in a caller's list view to an XML file
 * or imports solvents from such a file into the catalog held by a SolventManager. It opens as a
 * compact strip with two links: the export link asks for a target file and writes the file at
 * once, while the import link loads a file, expands the form into a checkable list and waits for
 * the go button. In import mode the check boxes keep each buffer system and its component solvents
 * together, and Import asks before adding anything whose Id or name is already in the catalog. The
 * isImport flag and the go button's visibility are the shared state that decides which mode the
 * form is in.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using System.Xml;


namespace ElveZa
{
	/// <summary>
	/// Summary description for ImportExportSolvents.
	/// </summary>
	public class ImportExportSolvents : ElveZa.ConsoleForm
	{
		#region data members

		private ElveZa.ConsoleButton cancelButton;
		private ElveZa.ConsoleListView solventList;

		private System.Windows.Forms.ColumnHeader name;
		private System.Windows.Forms.ColumnHeader type;
		private System.Windows.Forms.ColumnHeader info;
		private System.Windows.Forms.ColumnHeader comment;
		private ElveZa.ConsoleLabel filePath;
		private ElveZa.ConsoleButton goButton;
		private ElveZa.ConsoleLabel exportLink;
		private ElveZa.ConsoleLabel importLink;
		private ElveZa.ConsoleButton helpButton;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// The caller's list view; its selected items, whose Tag holds a Solvent, are what Export
		/// writes.
		/// </summary>
		private ElveZa.ConsoleListView sourceList = null; 
		/// <summary>
		/// Raw text of the last file read by SelectFile.
		/// </summary>
		private string importXml = null;
		/// <summary>
		/// Maps the type keys used in solvent XML ("Acid", "BufferSystem", ...) to the localized
		/// text shown in the type column.
		/// </summary>
		private Hashtable solventTypes = null;
		private SolventManager solventManager = null;

		/// <summary>
		/// Set by the link handlers; SelectFile reads nothing unless it is true.
		/// </summary>
		private bool isImport = false;
		/// <summary>
		/// The form opens at this height and grows to expandedWidth by expandedHeight once an
		/// import file is loaded.
		/// </summary>
		int compactHeight = 90;
		int expandedHeight = 400;
		int expandedWidth = 500;

		#endregion

		#region constructors

		private ImportExportSolvents() { }

		/// <summary>
		/// Basic constructor.
		/// </summary>
		public ImportExportSolvents(ElveZa.ConsoleListView source, SolventManager solMgr)
		{
			sourceList = source;
			solventManager = solMgr;

			InitializeComponent();

			// Keeps the designer width but shrinks the form to the compact strip that shows only
			// the links.
			this.Size = new Size(this.Size.Width, compactHeight);
			ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Standard);

			// With no selection there is nothing to export, so only the import link stays usable.
			if (source.SelectedItems.Count == 0 )
				exportLink.Enabled = false;

			solventTypes = new Hashtable();
			solventTypes.Add("Acid", Resources.GetString("SolventTypeAcid"));
			solventTypes.Add("Base", Resources.GetString("SolventTypeBase"));
			solventTypes.Add("Salt", Resources.GetString("SolventTypeSalt"));
			solventTypes.Add("Aqueous", Resources.GetString("SolventTypeAqueous"));
			solventTypes.Add("BufferSystem", Resources.GetString("SolventTypeBufferSystem"));
			solventTypes.Add("Modifier", Resources.GetString("SolventTypeModifier"));
			solventTypes.Add("None", Resources.GetString("SolventTypeNone"));
		}
		#endregion

		#region helper methods

		/// <summary>
		/// Copies the selected items from the source list view to the solvent ListView.
		/// </summary>
		private bool FillFromSource()
		{
			// Clones rather than moves the items, so the caller's list view keeps its own entries;
			// returns false when there is no source list or nothing is selected.
			solventList.Items.Clear();

			if (sourceList != null && sourceList.SelectedItems.Count > 0 )
			{
				foreach(ListViewItem item in sourceList.SelectedItems)
					solventList.Items.Add((ListViewItem)item.Clone());

				AutoSizeColumns();
				return true;
			}

			return false;
		}

		private void AutoSizeColumns()
		{
			// Sizes each column to fit its header text.
			for(int i=0; i < solventList.Columns.Count; i++)
				solventList.AutoResizeColumn(i, ColumnHeaderAutoResizeStyle.HeaderSize);
		}

		#endregion

		#region public properties

		public bool IsExport
		{
			get { return !isImport; }
		}

		public bool IsImport
		{
			get { return isImport; }
		}
		#endregion

		#region form prep methods

		/// <summary>
		/// Re-used both when importing and exporting.
		/// </summary>
		/// <param name="n">
		/// XmlNode that contains the xml for the solvent.
		/// </param>
		private bool AddSolventToList(XmlNode n)
		{
			// Adds a checked row only when the XML parses and the solvent is enabled; returns
			// whether a row was added. The columns are filled in order: name, localized type,
			// summary and comment, with the Solvent kept in Tag.
			bool added = false;
			Solvent sol = new Solvent();

			if (sol.ReadFromXml(n.OuterXml) && sol.Enabled)
			{
				// we need to fix up BufferSystems because they look different
				if (sol.Type == "BufferSystem")
				{
					// Parses the same XML again as a BufferSystemSolvent, so every "BufferSystem"
					// row carries that subtype, which solventList_ItemCheck relies on when it
					// casts.
					sol = new BufferSystemSolvent();
					sol.ReadFromXml(n.OuterXml);
				}

				ListViewItem item = solventList.Items.Add(sol.Name);
				item.Checked = true;
				item.SubItems.Add((string)solventTypes[sol.Type]);
				item.Tag = sol;
				item.SubItems.Add(sol.Summary);
				item.SubItems.Add(sol.Comment);
				added = true;
			}

			return added;
		}

		/// <summary>
		/// shared by browse and choosing from the source ListView.
		/// </summary>
		private bool SelectFile(string fileName)
		{
			bool selected = false;

			if ( IsImport )
			{
				// read it in now so we can clear it later if we want
				try
				{
				// Reads the whole file; an empty file skips parsing and leaves the count test
				// below to return false.
				importXml = File.ReadAllText(fileName);
				if(null != importXml && importXml.Length > 0)
				{
					XmlDocument xmldoc = new XmlDocument();
					// With no resolver, LoadXml does not fetch DTDs or other external resources
					// named in the file.
					xmldoc.XmlResolver = null;
					xmldoc.LoadXml(importXml);
					// Selects Solvent elements at any depth, not just children of the root.
					XmlNodeList list = xmldoc.DocumentElement.SelectNodes("//Solvent");
					if (list != null )
					{
						solventList.Items.Clear();

						foreach(XmlNode n in list)
							AddSolventToList(n);
						
						AutoSizeColumns();
					}
				}
				}
				catch (IOException)
				{
					solventList.Items.Clear();
				}
				catch (UnauthorizedAccessException)
				{
					solventList.Items.Clear();
				}
				catch (XmlException)
				{
					solventList.Items.Clear();
				}

				// False when the file is empty, unreadable or holds no enabled solvent, which makes
				// ChooseImportFile report an error.
				selected = solventList.Items.Count > 0;
			}

			return selected;
		}

		/// <summary>
		/// See if the solvents selected already exist in the solvent catalog.
		/// </summary>
		private int SolventsAlreadyExist()
		{
			// Counts checked rows whose solvent matches a catalog entry by Id or by name; a row
			// matching both ways still counts once.
			int count = 0;

			foreach(ListViewItem item in solventList.Items)
			{
				if(item.Checked)
				{
					Solvent sol = item.Tag as Solvent;
					if (sol != null && ((solventManager.GetSolventById(sol.Id) != null)
						|| (solventManager.GetSolventByName(sol.Name) != null))) 
						count ++;
				}
			}

			return count;
		}
		
		/// <summary>
		/// Creates a dialog to let the user pick an export file.
		/// </summary>
		private bool ChooseExportFile()
		{
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.Title = Resources.GetString("Caption_Export");
			dialog.Filter = Resources.GetString("FileFilter");
			// Allows a file name that does not exist yet, since export creates it.
			dialog.CheckFileExists = false;
						
			if (dialog.ShowDialog() == DialogResult.OK)
			{
                filePath.Text = dialog.FileName;
				return true;
			}

			return false;
		}

		/// <summary>
		/// Creates a dialog for the user to choose the import file.
		/// </summary>
		private bool ChooseImportFile()
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Title = Resources.GetString("Caption_Import");
			dialog.Filter = Resources.GetString("FileFilter");
			dialog.Multiselect = false;
			dialog.CheckFileExists = true;
						
			// Shows the dialog again after each failed file until the user either picks a file
			// with at least one importable solvent or cancels; on cancel it returns false.
			while (dialog.ShowDialog() == DialogResult.OK)
			{
				filePath.Text = dialog.FileName;

				bool selected = SelectFile(filePath.Text);

				if (selected)
					return true;
				else
				{
					AcquityMessageBox.Show(Resources.GetString("Error_NothingToImport"), dialog.Title, 
						MessageBoxButtons.OK , AcquityMessageBox.MessageType.Error);
					solventList.Items.Clear();
					filePath.Text = "";
				}
			}

			return false;
		}


		#endregion

		#region event handlers

		/// <summary>
		/// Something to import and we should leave the dialog.
		/// </summary>
		private void goButton_Click(object sender, System.EventArgs e)
		{
			// Acts only in import mode; if Import returns false because the user declined to
			// overwrite, the dialog stays open.
			if (IsImport)
			{
				if (Import())
				{
					DialogResult = System.Windows.Forms.DialogResult.OK;
					Close();
				}
			}
		}

		/// <summary>
		/// WRITE SOLVENT INFO TO XML
		/// </summary>
		private void Export()
		{
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.ConformanceLevel = ConformanceLevel.Document;
			settings.OmitXmlDeclaration = false;
			settings.Indent = true;

			// Writes a SolventLibrary root stamped with the export flag, the local time formatted
			// with en-US conventions and the machine name.
			XmlWriter w = XmlWriter.Create(filePath.Text, settings);
			w.WriteStartElement("SolventLibrary");
			w.WriteAttributeString("exported", "true");
			w.WriteAttributeString("date", DateTime.Now.ToString(new System.Globalization.CultureInfo("en-US", false).DateTimeFormat));
			w.WriteAttributeString("machine", System.Environment.MachineName);
			
			// For example, selecting buffer B, which uses acid A and base C, together with A
			// itself gives dependents = [C]; the file then holds B, A and C in that order.
			if (sourceList != null)
			{
				// first scan through and pull out the dependents of BufferSystems
				List<Solvent> dependents = new List<Solvent>();
				foreach(ListViewItem item in sourceList.SelectedItems)
				{
					Solvent sol = item.Tag as Solvent;
					if (sol is BufferSystemSolvent)
					{
						BufferSystemSolvent bs = sol as BufferSystemSolvent;
						// Components are looked up by name in the catalog; one that is not found
						// comes back null and is skipped by AddSolventToList.
						Solvent acid = solventManager.GetSolventByName(bs.AcidName);
						Solvent basee = solventManager.GetSolventByName(bs.BaseName);
						Solvent salt = solventManager.GetSolventByName(bs.SaltOrOrganicName);
						Solvent aqueous = solventManager.GetSolventByName(bs.AqueousName);

						AddSolventToList(dependents, acid, true);
						AddSolventToList(dependents, basee, true);
						AddSolventToList(dependents, salt, true);
						AddSolventToList(dependents, aqueous, true);
					}
				}

				// Write the solvents
				foreach(ListViewItem item in sourceList.SelectedItems)
				{
					Solvent sol = item.Tag as Solvent;
					if (sol != null)
						sol.WriteToXml(ref w, true, true);
				}

				// and any others we missed
				foreach(Solvent dep in dependents)
					dep.WriteToXml(ref w, true, true);
			}
			
			w.WriteEndElement();
			w.Flush();
			w.Close();
			
		}

		/// <summary>
		/// Helper for the exporter. Cleanup dependent solvents in case the user selected
		/// some and a BufferSolvent without selecting the dependent or vice-versa.
		/// </summary>
		private void AddSolventToList(List<Solvent> list, Solvent addSolvent, bool excludeListView)
		{
			// Adds addSolvent only if no entry in list has the same Id and, when excludeListView
			// is true, no selected source row has that Id either, so each solvent is written only
			// once.
			if (addSolvent != null)
			{
				// don't add twice
				foreach(Solvent s in list)
				{
					if (s.Id == addSolvent.Id)
						return;
				}

				// don't add if it is selected
				if (excludeListView)
				{
					foreach(ListViewItem item in sourceList.SelectedItems)
					{
						Solvent s = item.Tag as Solvent;
						if (s != null && s.Id == addSolvent.Id)
							return;
					}
				}

				list.Add(addSolvent);
			}
		}

		private bool Import()
		{
			// see if we are going to overwrite any existing solvents
			int count = SolventsAlreadyExist();

			// One clash uses a fixed message; more clashes insert the count into a format string.
			// Answering anything but Yes returns false and imports nothing.
			if (count > 0)
			{
				string question = "";
				if (count == 1)
					question = Resources.GetString("Question_OneSolventExists");
				else
					question = string.Format(Resources.GetString("Question_SolventsAlreadyExist"), count);

				if (AcquityMessageBox.Show(question, this.Text, MessageBoxButtons.YesNo,
					AcquityMessageBox.MessageType.Warning) != DialogResult.Yes)
				{
					return false;
				}
			}

			// OK Import away
			foreach(ListViewItem item in solventList.Items)
			{
				// Only checked rows are passed to the catalog, each through AddSolvent with true
				// as its second argument.
				if(item.Checked)
				{
					Solvent sol = item.Tag as Solvent;
					if(sol != null)
						solventManager.AddSolvent(sol, true);
				}
			}

			return true;
		}

		/// <summary>
		/// Clicked on the export link
		/// </summary>
		private void exportLink_Click(object sender, System.EventArgs e)
		{
			// Once import mode has shown the go button, clicks on either link do nothing.
			if (!goButton.Visible)
			{			
				isImport = false;

				// If the user cancels the save dialog, the form stays open in its compact state.
				if (ChooseExportFile())
				{
					Export();
					DialogResult = System.Windows.Forms.DialogResult.OK;
					Close();
				}
			}
		}

		/// <summary>
		/// Clicked on the import link.
		/// </summary>
		private void importLink_Click(object sender, System.EventArgs e)
		{
			if (!goButton.Visible)
			{
				// Set before ChooseImportFile because SelectFile reads the file only when IsImport
				// is true.
				isImport = true;
				goButton.Visible = isImport; // just to be safe

				if (ChooseImportFile())
				{
					// Reads the file again and rebuilds the list, so all rows start checked.
					SelectFile(filePath.Text);
					this.Size = new Size(expandedWidth, expandedHeight);
					this.MinimumSize = this.Size;
					exportLink.Visible = false;

					// Restyles the import link as a plain bold heading now that the form is in
					// import mode.
					importLink.Font = new Font(importLink.Font.FontFamily, 10, FontStyle.Bold);
					importLink.ForeColor = Color.Navy;
					importLink.Cursor = Cursors.Default;
				}
				else
				{
					// On cancel the form goes back to export mode if export is possible. With
					// nothing selected it stays in import mode, and the go button stays visible.
					isImport = !exportLink.Enabled;
					goButton.Visible = isImport; // just to be safe
				}
			}
		}

		/// <summary>
		/// Check or uncheck related solvnets.
		/// </summary>
		private void solventList_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			// ItemCheck fires before the change takes effect, so e.CurrentValue and the other
			// rows' Checked values are their old states.
			int index = e.Index;
			ListViewItem item = solventList.Items[index];
			Solvent sol = item.Tag as Solvent;

			// Vetoes an uncheck by putting back the current value when another checked buffer
			// system in the list uses this solvent as a component and that component is not in the
			// catalog yet.
			if(e.CurrentValue == CheckState.Checked && e.NewValue == CheckState.Unchecked)
			{
				// don't uncheck this if it is required by a BufferSolvent that is checked
				foreach(ListViewItem o in solventList.Items)
				{
					if(o.Index != index && o.Checked)
					{
						Solvent other = o.Tag as Solvent;
						if (other.Type == "BufferSystem")
						{
							BufferSystemSolvent bss = other as BufferSystemSolvent;

							Solvent acid = GetSolventByNameIfNotInCatalog(bss.AcidName);
							Solvent basee = GetSolventByNameIfNotInCatalog(bss.BaseName);
							Solvent solvent = GetSolventByNameIfNotInCatalog(bss.SaltOrOrganicName);
							Solvent aqueous = GetSolventByNameIfNotInCatalog(bss.AqueousName);

							if ((acid != null && acid.Id == sol.Id)
								|| (basee != null && basee.Id == sol.Id)
								|| (solvent != null && solvent.Id == sol.Id)
								|| (aqueous != null && aqueous.Id == sol.Id))
								e.NewValue = e.CurrentValue;
						}
					}
				}
			}
			else if(e.CurrentValue == CheckState.Unchecked && e.NewValue == CheckState.Checked)
			{
				// if it is a BufferSolvent and it isn't already in the catalog check the dependents checked - if any
				if(sol is BufferSystemSolvent)
				{
					BufferSystemSolvent bss = sol as BufferSystemSolvent;

					Solvent acid = GetSolventByNameIfNotInCatalog(bss.AcidName);
					Solvent basee = GetSolventByNameIfNotInCatalog(bss.BaseName);
					Solvent solvent = GetSolventByNameIfNotInCatalog(bss.SaltOrOrganicName);
					Solvent aqueous = GetSolventByNameIfNotInCatalog(bss.AqueousName);

					foreach(ListViewItem o in solventList.Items)
					{
						if(o.Index != index && !o.Checked)
						{
							Solvent other = o.Tag as Solvent;
							if ((acid != null && acid.Id == other.Id)
								|| (basee != null && basee.Id == other.Id)
								|| (solvent != null && solvent.Id == other.Id)
								|| (aqueous != null && aqueous.Id == other.Id))
								o.Checked = true;
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns the list row's solvent with the given name only when the catalog has no solvent
		/// of that name, so components already in the catalog never tie rows together; returns null
		/// otherwise.
		/// </summary>
		private Solvent GetSolventByNameIfNotInCatalog(string name)
		{
			foreach(ListViewItem item in solventList.Items)
			{
				Solvent sol = item.Tag as Solvent;
				if (sol.Name == name)
				{
					if (solventManager.GetSolventByName(name) == null)
						return sol;
				}
			}
			return null;
		}

		#endregion

		private void helpButton_Click(object sender, System.EventArgs e)
		{
			// Shows the context help; the designer code creates this button hidden.
			F1HelpFilter.ShowContextHelp();  
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Releases designer components only on explicit disposal, then lets the base form
			// dispose.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportExportSolvents));
            this.cancelButton = new ElveZa.ConsoleButton();
            this.solventList = new ElveZa.ConsoleListView();
            this.name = new System.Windows.Forms.ColumnHeader();
            this.type = new System.Windows.Forms.ColumnHeader();
            this.info = new System.Windows.Forms.ColumnHeader();
            this.comment = new System.Windows.Forms.ColumnHeader();
            this.filePath = new ElveZa.ConsoleLabel();
            this.goButton = new ElveZa.ConsoleButton();
            this.exportLink = new ElveZa.ConsoleLabel();
            this.importLink = new ElveZa.ConsoleLabel();
            this.helpButton = new ElveZa.ConsoleButton();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.solventList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filePath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.goButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exportLink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.importLink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.BackColor = System.Drawing.Color.White;
            this.cancelButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Ternary;
            this.cancelButton.ConsoleFontStyle = ElveZa.FontStyleType.PeptideA;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Exclusive = false;
            this.cancelButton.ForeColor = System.Drawing.Color.Black;
            this.cancelButton.HasError = false;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Offline = false;
            this.cancelButton.ToolTip = "";
            this.cancelButton.UseVisualStyleBackColor = false;
            // 
            // solventList
            // 
            resources.ApplyResources(this.solventList, "solventList");
            this.solventList.BackColor = System.Drawing.Color.White;
            this.solventList.CheckBoxes = true;
            this.solventList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.name,
            this.type,
            this.info,
            this.comment});
            this.solventList.ConsoleBackStyle = ElveZa.BackgroundStyleType.Ternary;
            this.solventList.ConsoleFontStyle = ElveZa.FontStyleType.PeptideC;
            this.solventList.DefaultCustomDraw = false;
            this.solventList.Exclusive = false;
            this.solventList.ForeColor = System.Drawing.Color.Navy;
            this.solventList.FullyCustomHeader = false;
            this.solventList.HeaderHeight = 0;
            this.solventList.IncreaseHeaderHeight = 0;
            this.solventList.Name = "solventList";
            this.solventList.Offline = false;
            this.solventList.ShowScrollBars = true;
            this.solventList.UseCompatibleStateImageBehavior = false;
            this.solventList.View = System.Windows.Forms.View.Details;
            this.solventList.VScrollbar = null;
            this.solventList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.solventList_ItemCheck);
            // 
            // name
            // 
            resources.ApplyResources(this.name, "name");
            // 
            // type
            // 
            resources.ApplyResources(this.type, "type");
            // 
            // info
            // 
            resources.ApplyResources(this.info, "info");
            // 
            // comment
            // 
            resources.ApplyResources(this.comment, "comment");
            // 
            // filePath
            // 
            resources.ApplyResources(this.filePath, "filePath");
            this.filePath.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.filePath.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
            this.filePath.ConsoleFontStyle = ElveZa.FontStyleType.PeptideCLabels;
            this.filePath.DecimalPlaces = -1;
            this.filePath.Exclusive = false;
            this.filePath.ForeColor = System.Drawing.Color.Navy;
            this.filePath.Name = "filePath";
            this.filePath.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Exponential;
            this.filePath.Offline = false;
            this.filePath.WordWrap = false;
            // 
            // goButton
            // 
            resources.ApplyResources(this.goButton, "goButton");
            this.goButton.BackColor = System.Drawing.Color.White;
            this.goButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Ternary;
            this.goButton.ConsoleFontStyle = ElveZa.FontStyleType.PeptideA;
            this.goButton.Exclusive = false;
            this.goButton.ForeColor = System.Drawing.Color.Black;
            this.goButton.HasError = false;
            this.goButton.Name = "goButton";
            this.goButton.Offline = false;
            this.goButton.ToolTip = "";
            this.goButton.UseVisualStyleBackColor = false;
            this.goButton.Click += new System.EventHandler(this.goButton_Click);
            // 
            // exportLink
            // 
            this.exportLink.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.exportLink.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
            this.exportLink.ConsoleFontStyle = ElveZa.FontStyleType.LinkPeptideBC;
            this.exportLink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.exportLink.DecimalPlaces = -1;
            this.exportLink.Exclusive = false;
            resources.ApplyResources(this.exportLink, "exportLink");
            this.exportLink.ForeColor = System.Drawing.Color.Blue;
            this.exportLink.Name = "exportLink";
            this.exportLink.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Exponential;
            this.exportLink.Offline = false;
            this.exportLink.WordWrap = false;
            this.exportLink.Click += new System.EventHandler(this.exportLink_Click);
            // 
            // importLink
            // 
            this.importLink.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.importLink.ConsoleBackStyle = ElveZa.BackgroundStyleType.Standard;
            this.importLink.ConsoleFontStyle = ElveZa.FontStyleType.LinkPeptideBC;
            this.importLink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.importLink.DecimalPlaces = -1;
            this.importLink.Exclusive = false;
            resources.ApplyResources(this.importLink, "importLink");
            this.importLink.ForeColor = System.Drawing.Color.Blue;
            this.importLink.Name = "importLink";
            this.importLink.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Exponential;
            this.importLink.Offline = false;
            this.importLink.WordWrap = false;
            this.importLink.Click += new System.EventHandler(this.importLink_Click);
            // 
            // helpButton
            // 
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.BackColor = System.Drawing.Color.White;
            this.helpButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Ternary;
            this.helpButton.ConsoleFontStyle = ElveZa.FontStyleType.PeptideA;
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
            // ImportExportSolvents
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.importLink);
            this.Controls.Add(this.exportLink);
            this.Controls.Add(this.filePath);
            this.Controls.Add(this.solventList);
            this.Controls.Add(this.goButton);
            this.Controls.Add(this.cancelButton);
            this.Name = "ImportExportSolvents";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.solventList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filePath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.goButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exportLink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.importLink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
		#endregion
	}
}
