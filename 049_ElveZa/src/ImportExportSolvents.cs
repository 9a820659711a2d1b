using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;

namespace ElveZa
{
    /// <summary>
    /// This form allows the user to pick one or more solvents from a list and export them to a file.
    /// The file can then be imported into another system.
    /// The user can also import a file of solvents into their current system.
    /// </summary>
    public partial class ImportExportSolvents : ConsoleForm
    {
        #region Fields

        /// <summary>
        /// List of Solvents to export or import.
        /// </summary>
        ConsoleListView sourceList = null;

        /// <summary>
        /// Complete value of XML file we are importing.
        /// </summary>
        string importXml = null;

        /// <summary>
        /// What are the possible solvent types?
        /// </summary>
        Hashtable solventTypes = null;

        /// <summary>
        /// This is the solvent library we are importing to
        /// </summary>
        SolventManager solventManager = null;

        /// <summary>
        /// This is how we know  whether a file has been selected or if we are adding solvents
        /// </summary>
        bool isImport = false;

        // These determine the size of the form.
        private int compactHeight = 90;
        private int expandedHeight = 400;
        private int expandedWidth = 500;

        #endregion

        #region Constructors
        private ImportExportSolvents()
            : base()
        {

        }

        public ImportExportSolvents(ConsoleListView source,
                                    SolventManager solMgr)
            : base()
        {
            sourceList = source;
            solventManager = solMgr;

            InitializeComponent();

            // Start compact so only the export and import links show until a file is chosen.
            Size = new Size(Size.Width, compactHeight);

            ConsoleStyles.ChangeBackground(this, BackgroundStyleType.GradientBlueTop);
            // Nothing selected in the source list means nothing to export.
            if (source.SelectedItems.Count == 0)
                exportLink.Enabled = false;

            // Used to display user friendly string for solvent types.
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

        #region Private Methods

        /// <summary>
        ///  Put the source solvents into the dialog so we can see them, 
        ///  check/uncheck them, etc.
        /// </summary>
        /// <returns>false, nothing to export</returns>
        private bool FillFromSource()
        {
            solventList.Items.Clear();

            if (sourceList != null)
            {
                if (sourceList.SelectedItems.Count > 0)
                {
                    foreach (ListViewItem item in sourceList.SelectedItems)
                    {
                        // Clones are added so checking rows here does not change the source list's
                        // items.
                        solventList.Items.Add((ListViewItem)item.Clone());
                    }

                    AutoSizeColumns();
                    return true;
                }
            }
            // Returns false when there is no source list or nothing is selected in it.
            return false;
        }

        /// <summary>
        ///  We want the solvent list columns to fit the content of the data.
        /// </summary>
        private void AutoSizeColumns()
        {
            // HeaderSize fits each column to the wider of its header and its content.
            for (int i = 0; i < solventList.Columns.Count; i++)
                solventList.AutoResizeColumn(i, ColumnHeaderAutoResizeStyle.HeaderSize);

        }

        /// <summary>
        /// Helper for other code to know if we are exporting.
        /// </summary>
        public bool IsExport
        {
            get { return !isImport; }
        }
        /// <summary>
        /// Helper for other code to know if we are importing.
        /// </summary>
        public bool IsImport
        {
            get { return isImport; }
        }

        /// <summary>
        /// This is the XML node for one solvent read from the file we are importing.
        /// It's given to the list view as one line in the display.
        /// </summary>
        /// <param name="n">node we need to put into the form.</param>
        private bool AddSolventToList(XmlNode n)
        {
            bool res = false;

            Solvent s = new Solvent();
            // Disabled entries and nodes that fail to parse are skipped and add no row.
            if (s.ReadFromXml(n.OuterXml) && s.Enabled)
            {
                if (s.Type == "BufferSystem")
                {
                    // Re-read buffer systems as BufferSystemSolvent so the ItemCheck handler and
                    // the overwrite logic can cast the Tag. The first read only decides whether
                    // the node is usable and what its type is.
                    s = new BufferSystemSolvent();
                    s.ReadFromXml(n.OuterXml);
                }

                ListViewItem item = solventList.Items.Add(s.Name);
                item.Checked = true;
                // Type keys missing from solventTypes give a null lookup, so that column is left
                // blank.
                item.SubItems.Add((String)solventTypes[s.Type]);
                item.Tag = s;
                item.SubItems.Add(s.Summary);
                item.SubItems.Add(s.Comment);

                res = true;
            }
            return res;
        }

        /// <summary>
        /// We have a file so we do an import.
        /// </summary>
        /// <param name="f">file name to import</param>
        private bool SelectFile(string f)
        {
            bool res = false;
            if (IsImport)
            {
                importXml = System.IO.File.ReadAllText(f);  // this must be loaded before we can add a viewitems properly. 
                if (!string.IsNullOrEmpty(importXml)) // maybe this solvent file was empty.
                {
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, external DTDs and entities referenced by the file are not
                    // fetched.
                    doc.XmlResolver = null;
                    // Malformed XML throws here, before the current list is cleared.
                    doc.LoadXml(importXml);

                    // Matches Solvent elements at any depth, not just children of the root.
                    XmlNodeList n = doc.DocumentElement.SelectNodes("//Solvent"); // these would be the things we need to add to our source view 


                    if (n != null)
                    {
                        solventList.Items.Clear();
                        foreach (XmlNode node in n)
                        {
                            AddSolventToList(node);
                        }

                        AutoSizeColumns();

                    }
                }
                // True only when at least one enabled solvent made it into the list, so an empty
                // or all-disabled file counts as nothing to import.
                res = solventList.Items.Count > 0;
            }
            return res;
        }


        /// <summary>
        /// Count how many solvents in the file already exist in this library.
        /// </summary>
        /// <returns>How many of the checked solvents already exist.</returns>
        private int SolventsAlreadyExist()
        {
            int count = 0;

            foreach (ListViewItem item in solventList.Items)
            {
                if (item.Checked)
                {
                    Solvent s = item.Tag as Solvent;

                    // Matching by Id or by name counts a solvent once even if it matches both
                    // ways.
                    if (s != null && (solventManager.GetSolventById(s.Id) != null ||
                                solventManager.GetSolventByName(s.Name) != null))
                        count++;
                }
            }

            return count;
        }


        /// <summary>
        /// Put up dialog to determine location for export file.
        /// </summary>
        /// <returns>true if a file was chosen</returns>
        private bool ChooseExportFile()
        {
            SaveFileDialog ofd = new SaveFileDialog();

            ofd.Title = Resources.GetString("Caption_Export");
            ofd.Filter = Resources.GetString("FileFilter");
            ofd.CheckFileExists = false;

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                filePath.Text = ofd.FileName;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Put up dialog to allow user to select a file
        /// to import.
        /// </summary>
        /// <returns>true if a file with something to import was chosen</returns>
        private bool ChooseImportFile()
        {
            OpenFileDialog ofd = new OpenFileDialog();

            ofd.Title = Resources.GetString("Caption_Import");
            ofd.Filter = Resources.GetString("FileFilter");
            ofd.Multiselect = false;
            ofd.CheckFileExists = true;

            // Reopens the dialog until a file yields something to import or the user cancels.
            // After a rejected file, the list and path are cleared.
            while (ofd.ShowDialog() == DialogResult.OK)
            {
                filePath.Text = ofd.FileName;

                bool assigned = false;
                try
                {
                    assigned = SelectFile(this.filePath.Text);
                }
                catch (XmlException) { }
                catch (IOException) { }
                catch (UnauthorizedAccessException) { }
                if (assigned)
                    return true;
                else
                    AcquityMessageBox.Show(Resources.GetString("Error_NothingToImport"), ofd.Title,
                        MessageBoxButtons.OK, AcquityMessageBox.MessageType.Info);

                solventList.Items.Clear();
                this.filePath.Text = "";
            }
            return false;
        }

        /// <summary>
        /// Import the checked solvents and leave the page.
        /// </summary>
        /// <param name="sender">who called me</param>
        /// <param name="e">no import</param>
        private void goButton_Click(object sender, EventArgs e)
        {
            // The dialog closes only after an import that was not declined at the overwrite
            // prompt.
            if (IsImport && Import())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        ///  Generate the XML representation of the list selected by the user.
        /// </summary>
        private void Export()
        {
            XmlWriterSettings set = new XmlWriterSettings();

            set.ConformanceLevel = ConformanceLevel.Document;
            set.OmitXmlDeclaration = false;
            set.Indent = true;

            XmlWriter xw = XmlWriter.Create(filePath.Text, set);


            xw.WriteStartElement("SolventLibrary");
            xw.WriteAttributeString("exported", "true");
            // Formatted with en-US patterns so the attribute does not depend on the operator's
            // culture.
            xw.WriteAttributeString("date", DateTime.Now.ToString(new CultureInfo("en-US", false).DateTimeFormat));
            xw.WriteAttributeString("machine", Environment.MachineName);

            if (sourceList != null)
            {
                List<Solvent> solToExport = new List<Solvent>();

                foreach (ListViewItem item in sourceList.SelectedItems)
                {
                    Solvent solEntry = item.Tag as Solvent;
                    // Buffer systems are exported with their component solvents, looked up by name
                    // in the library. Components that are not found come back null and are
                    // dropped.
                    if (solEntry is BufferSystemSolvent)
                    {
                        BufferSystemSolvent bss = solEntry as BufferSystemSolvent;

                        Solvent acid = solventManager.GetSolventByName(bss.AcidName);
                        Solvent _base = solventManager.GetSolventByName(bss.BaseName);
                        Solvent salt = solventManager.GetSolventByName(bss.SaltOrOrganicName);
                        Solvent aqueous = solventManager.GetSolventByName(bss.AqueousName);

                        AddSolventToList(solToExport, acid, true);
                        AddSolventToList(solToExport, _base, true);
                        AddSolventToList(solToExport, salt, true);
                        AddSolventToList(solToExport, aqueous, true);
                    }
                }

                // Selected solvents are written first and the extra components after them, so each
                // Id appears once in the file.
                foreach (ListViewItem item in sourceList.SelectedItems)
                {
                    Solvent solEntry = item.Tag as Solvent;
                    if (solEntry != null)
                        solEntry.WriteToXml(ref xw, true, true);
                }

                foreach (Solvent solEntry in solToExport)
                {
                    solEntry.WriteToXml(ref xw, true, true);
                }
            }


            xw.WriteEndElement();  // solvent library
            xw.Flush();
            xw.Close();
        }

        /// <summary>
        /// Add solvents to the list of solvents.
        /// </summary>
        /// <param name="list">current list</param>
        /// <param name="addSolvent">solvent to add</param>
        private void AddSolventToList(List<Solvent> list, Solvent addSolvent, bool excludeListView)
        {
            Solvent n;
            if (addSolvent != null)
            {
                foreach (Solvent s in list)
                {
                    if (s.Id == addSolvent.Id)
                        return;
                }

                if (excludeListView)
                {
                    foreach (ListViewItem item in sourceList.SelectedItems)
                    {
                        n = item.Tag as Solvent;
                        if (n != null && n.Id == addSolvent.Id)
                            return;
                    }
                }


                list.Add(addSolvent);
            }
        }


        /// <summary>
        /// Put the new solvents in the selected list into the system.
        /// Maybe prompt to overwrite if there are conflicts.
        /// </summary>
        /// <returns></returns>
        private bool Import()
        {
            int count = SolventsAlreadyExist();

            if (count > 0)
            {
                string msg = "";
                // One solvent has its own message text, while larger counts are passed into the
                // format string.
                if (count == 1)
                    msg = Resources.GetString("Question_OneSolventExists");
                else
                    msg = string.Format(Resources.GetString("Question_SolventsAlreadyExist"), count);

                // Declining returns false, which keeps the dialog open with its checks intact.
                if (AcquityMessageBox.Show(msg, this.Text, MessageBoxButtons.YesNo, AcquityMessageBox.MessageType.Warning) != DialogResult.Yes)
                    return false;
            }

            // We have selected everything we want to import and are now going to add it.
            foreach (ListViewItem item in solventList.Items)
            {
                if (item.Checked)
                {
                    Solvent s = item.Tag as Solvent;
                    if (s != null)
                    {
                        // replace existing, can't import overrides for type (role), must overwrite
                        solventManager.AddSolvent(s, true);
                    }
                }
            }

            return true;
        }
        #endregion

        #region Events


        /// <summary>
        /// This is the routine that handles the Export click event.
        /// It opens a file dialog to choose the export file and exports the selected solvents.
        /// </summary>
        /// <param name="sender">who called me?</param>
        /// <param name="e">no export</param>
        private void exportLink_Click(object sender, EventArgs e)
        {
            // A visible go button means the import view is showing, and the links then do nothing.
            if (!goButton.Visible)
            {
                isImport = false;

                if (ChooseExportFile())  // get the export file
                {
                    Export();
                    DialogResult = DialogResult.OK;
                    Close();
                }

            }
        }

        /// <summary>
        /// This is the routine that handles the Import click event.
        /// </summary>
        /// <param name="sender">who called me?</param>
        /// <param name="e">no import</param>
        private void importLink_Click(object sender, EventArgs e)
        {
            if (!goButton.Visible)
            {
                isImport = true;
                goButton.Visible = isImport;
                if (ChooseImportFile())  // get the import file
                {
                    SelectFile(filePath.Text);

                    // Display Result set.
                    this.Size = new Size(expandedWidth, expandedHeight);
                    this.MinimumSize = new Size(expandedWidth, expandedHeight);
                    exportLink.Visible = false;
                    importLink.Font = new Font(importLink.Font.FontFamily, 10.0F, FontStyle.Bold);
                    importLink.ForeColor = System.Drawing.Color.Navy;
                    importLink.Cursor = System.Windows.Forms.Cursors.Default;
                }
                else
                {
                    // On cancel, the dialog stays in import mode only when export is unavailable
                    // because nothing was selected in the source list.
                    isImport = !exportLink.Enabled;
                    goButton.Visible = isImport;
                }

            }
        }

        private void solventList_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            int index = e.Index;
            
            ListViewItem item = solventList.Items[index];
            Solvent s = item.Tag as Solvent;

            if (e.CurrentValue == CheckState.Checked && e.NewValue == CheckState.Unchecked)
            {
                // see if any BufferSystemSolvent objects are checked that require this solvent
                foreach (ListViewItem checkItem in solventList.Items)
                {
                    int checkIndex = checkItem.Index;
                    if (checkIndex != index && checkItem.Checked)
                    {
                        Solvent checkSolvent = checkItem.Tag as Solvent;
                        if (checkSolvent.Type == "BufferSystem")
                        {
                            BufferSystemSolvent bss = checkSolvent as BufferSystemSolvent;

                            Solvent acid = GetSolventByNameIfNotInCatalog(bss.AcidName);
                            Solvent _base = GetSolventByNameIfNotInCatalog(bss.BaseName);
                            Solvent salt = GetSolventByNameIfNotInCatalog(bss.SaltOrOrganicName);
                            Solvent aqueous = GetSolventByNameIfNotInCatalog(bss.AqueousName);

                            // Keep this solvent checked while any other checked buffer system
                            // names it as its acid, base, salt or aqueous component. Components
                            // already in the library do not count, because the lookup returns null
                            // for them.
                            if ((acid != null && acid.Id == s.Id) || 
                                (_base != null && _base.Id == s.Id) ||
                                (salt != null && salt.Id == s.Id) ||
                                (aqueous != null && aqueous.Id == s.Id))
                                e.NewValue = e.CurrentValue;
                        }
                    }
                }
            }
            else if (e.CurrentValue == CheckState.Unchecked && e.NewValue == CheckState.Checked)
            {
                if (s is BufferSystemSolvent)
                {
                    // ensure all subsolvents are also checked
                    BufferSystemSolvent bss = s as BufferSystemSolvent;

                    // Only components that come from the file and are missing from the library are
                    // forced on. Setting Checked below raises ItemCheck again for that item, so a
                    // buffer that is itself a component cascades in the same way.
                    Solvent acid = GetSolventByNameIfNotInCatalog(bss.AcidName);
                    Solvent _base = GetSolventByNameIfNotInCatalog(bss.BaseName);
                    Solvent salt = GetSolventByNameIfNotInCatalog(bss.SaltOrOrganicName);
                    Solvent aqueous = GetSolventByNameIfNotInCatalog(bss.AqueousName);

                    foreach (ListViewItem checkItem in solventList.Items)
                    {
                        int checkIndex = checkItem.Index;
                        if (checkIndex != index && !checkItem.Checked)
                        {
                            Solvent checkSolvent = checkItem.Tag as Solvent;
                            if ((acid != null && acid.Id == checkSolvent.Id) ||
                                (_base != null && _base.Id == checkSolvent.Id) ||
                                (salt != null && salt.Id == checkSolvent.Id) ||
                                (aqueous != null && aqueous.Id == checkSolvent.Id))
                            {
                                checkItem.Checked = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the list entry with this name only when the library has no solvent of that name.
        /// A buffer therefore depends on a file entry only when the import is the one that would
        /// supply it.
        /// </summary>
        private Solvent GetSolventByNameIfNotInCatalog(string name)
        {
            foreach (ListViewItem item in solventList.Items)
            {
                Solvent s = item.Tag as Solvent;
                if (s.Name == name)
                {
                    if (solventManager.GetSolventByName(name) == null)
                        return s;
                }
            }

            return null;
        }

        #endregion


    }
}
