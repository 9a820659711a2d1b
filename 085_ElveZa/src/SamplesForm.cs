/*
 * Edits a list of injections in a grid bound to the "Injection" table of dataSet1, stores the list
 * as XML files with the .samples extension, and starts, pauses and stops runs of the saved list
 * through an instrument-system client. Reading a file converts volumes and run times from
 * invariant culture to the console's numeric format and sample types to localized names; saving
 * reverses both conversions. Insert, delete, cut, paste and drag each take dataSet1.GetXml, edit
 * the XML nodes and reload them through UpdateGrid, which refills method names, restyles and
 * revalidates every row. ValidateCell writes per-cell ErrorText, and CheckForErrors checks it
 * before any save. A realtime-thread callback polls the sample-set state, and
 * UpdateSampleListState locks editing and highlights the running row while a run is active.
 * Unsaved changes are tracked only by a marker appended to the caption held in currentFile.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Xml;
using System.Text.RegularExpressions;
using System.IO;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Collections.Generic;

using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Menus;

using ElveZa.Remote;
using AxInterop.InstrumentEditorControlEDITMGRLib;


namespace ElveZa
{
    public partial class SamplesForm : ConsoleForm, IMRUClient
    {
        /// <summary>
        /// These values equal the grid column indexes in the order InitializeComponent adds the
        /// columns. Method is the displayed method name and MethodFilePath the full method path.
        /// Reordering the designer columns must keep these in step.
        /// </summary>
        enum Column : int
        {
            Location,
            SampleName,
            Volume,
            Injections,
            SampleType,
            /// <summary>
            /// Unbound combo column with no DataPropertyName, so its text (the method file name
            /// without folder or extension) is not part of dataSet1. GetFileName refills it from
            /// the path column after every load, sort and rebuild.
            /// </summary>
            Method,
            RunTime,
            /// <summary>
            /// Read-only column bound to the "Method" element, so the saved XML holds the full
            /// method path. Load forces this column to the last display position, and the copy and
            /// cut code skips that position.
            /// </summary>
            MethodFilePath
        }

        /// <summary>
        /// Created in the constructor by AddToolbar. The realtime callbacks switch its Start, Stop,
        /// Pause and StopFlow buttons, so it must exist before the first activation turns realtime
        /// updates on.
        /// </summary>
        public ConsoleToolBar toolbar = null;
        /// <summary>
        /// False until the first Activated event, which starts an empty list and turns on realtime
        /// updates exactly once.
        /// </summary>
        bool activated = false;
        /// <summary>
        /// Same object as internalInstrumentSystem below. This reference is used for state, plate
        /// setup and reset; the other is used for running, pausing, stopping and injection status.
        /// </summary>
        InstrumentSystemClient instrumentSystemClient = null;
        IInternalInstrumentSystem internalInstrumentSystem = null;
        /// <summary>
        /// Cell styles shared by all rows: normal, bold pale green for the row being injected, and
        /// a shaded style for cells that do not apply to Equilibrate and Condition Column rows. The
        /// constructor fills in their colours.
        /// </summary>
        private DataGridViewCellStyle normalRowStyle = new DataGridViewCellStyle();
        private DataGridViewCellStyle highlightedRowStyle = new DataGridViewCellStyle();
        private DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
        private DataGridViewCellStyle disabledStyle = new DataGridViewCellStyle();
        /// <summary>
        /// Caption name of the list, not a path. OnFileSave and OnSamplesStart build
        /// ProjectDirectory\currentFile.samples from it, and IsModified looks for the modified
        /// marker appended to it.
        /// </summary>
        private string currentFile = String.Empty;
        /// <summary>
        /// Set only when a cell begins editing.
        /// </summary>
        private DataGridViewCell currentCell = null;
        /// <summary>
        /// State seen on the previous poll. UpdateSampleListState acts on the change from this
        /// value to the new one, and OnSamplesStart resumes instead of reloading when this is
        /// Paused.
        /// </summary>
        SampleSetState lastSampleSetState = SampleSetState.Unloaded;
        /// <summary>
        /// One-based number of the row being injected, as reported by GetInjectionStatus, and 0
        /// when no run is active. Any nonzero value makes UpdateSingleRowStyle lock the editable
        /// cells of every row and highlight row index currentlyRunningRow - 1.
        /// </summary>
        int currentlyRunningRow = 0;
        /// <summary>
        /// Running row shown on the previous poll. It is set to -1 on each new start so the first
        /// status update restyles from the top.
        /// </summary>
        int lastRow = -1;
        /// <summary>
        /// True between MouseDown and MouseUp on the grid, so only scrolling with a mouse button
        /// held stops the grid from following the running row.
        /// </summary>
        bool isMouseDown = false;
        /// <summary>
        /// Reset to true on each new start and cleared by a user scroll, so the view then stays
        /// where the user put it.
        /// </summary>
        bool scrollWithCurrentRow = true;
        const string SamplesExtension = ".samples";
        const string MethodsExtension = ".method";
        /// <summary>
        /// Parent form that displays the caption, cast from the constructor's parent argument.
        /// </summary>
        private IParentForm iParentForm;

        RealtimeThread realtimeThread = null;
        /// <summary>
        /// Editing controls captured in EditingControlShowing, so that CellEndEdit can detach the
        /// handlers attached to them.
        /// </summary>
        ComboBox sampleTypeComobBox = null;
        ComboBox methodComboBox = null;
        /// <summary>
        /// Control that had focus when the splitter was pressed; focus goes back to it on mouse up.
        /// </summary>
        System.Windows.Forms.Control focusedControl = null;
        /// <summary>
        /// True only while OpenFile loads a file, so RowsAdded does not fill defaults into rows
        /// arriving from that file.
        /// </summary>
        bool bloadSample = false;
        /// <summary>
        /// Plate layouts keyed by position number, rebuilt from PlateSetup on every activation.
        /// While it is empty, location text is not checked and new rows get a plain row number as
        /// their location instead of "1:A,1".
        /// </summary>
        private Dictionary<int, PlateDefinition> platesDictionary = new Dictionary<int,PlateDefinition>();
        /// <summary>
        /// Entry i holds the DisplayIndex of column i, refreshed on load and whenever a column is
        /// moved. IndexOf(d) therefore returns the column shown at display position d, which paste
        /// uses to map tab-separated fields back to columns.
        /// </summary>
        private ArrayList columnOrderArray = new ArrayList();

        /// <summary>
        /// Builds the designer controls, creates and initializes the instrument-system client, and
        /// adds the menu, toolbar and row-header popup. It then applies console styles and hosts
        /// each instrument's control panel. Any exception is shown in a message box, and
        /// construction stops at that point with the later steps undone.
        /// </summary>
        public SamplesForm(Form parent)
        {
            try
            {
                InitializeComponent();

                instrumentSystemClient = new InstrumentSystemClient();

                // Shares the client through SamplesGlobals so other code works with the same
                // instance.
                SamplesGlobals.instrumentSystemClient = instrumentSystemClient;

                // The combo holds localized names while files store fixed English names. SaveXml
                // and LoadSampleList(string) translate between the two, so all four entries must
                // stay matched in both places.
                this.sampleType.Items.Add(Properties.Resources.Samples);
                this.sampleType.Items.Add(Properties.Resources.Standards);
                this.sampleType.Items.Add(Properties.Resources.Equilibrate);
                this.sampleType.Items.Add(Properties.Resources.ConditionColumn);
                // Both placeholders of the filter resource receive the same extension.
                fileFilter = string.Format(Properties.Resources.Samples_FileFilter, SamplesExtension, SamplesExtension);
                // Options XML for Initialize. The machine name serves as both the machine name and
                // the system name, followed by one Instrument element per remote interface name.
                // The text is built by concatenation, so each name is inserted as it is.
                string options = "";
                options += "<Options>";
                options += "<MachineName>" + Environment.MachineName + "</MachineName>";
                options += "<SystemName>" + Environment.MachineName + "</SystemName>";
                options += "<Instruments>";
                ElveZa.Remote.IInstrumentBase[] insts = Globals.s_IRemote.RemoteInterfaces;
                foreach (ElveZa.Remote.IInstrumentBase inst in insts)
                    options += "<Instrument>" + inst.Name + "</Instrument>";
                options += "</Instruments>";
                options += "<HideAdditionalDataTabs>true</HideAdditionalDataTabs>";
                options += "<RunTimeInMethod>false</RunTimeInMethod>";
                options += "</Options>";

                // Runs only after the options text is complete. The client is then stored again
                // under its internal interface for run control.
                instrumentSystemClient.Initialize(Globals.s_IRemote, options);
                internalInstrumentSystem = instrumentSystemClient;
                // The parent must implement IParentForm; otherwise the cast throws and the catch
                // below reports the failure.
                iParentForm = (IParentForm)parent;
                this.topMenu = AddMenu(this);
                this.toolbar = AddToolbar(this);
                // Popup entries by index: 0 insert, 1 delete, 2 separator, 3 cut, 4 copy, 5 paste.
                // The Update hookups below use these indexes, so reordering the array means
                // changing them as well.
                rowHeaderPopupMenu = new PopupMenu();
                rowHeaderPopupMenu.MenuCommands.AddRange(
                    new MenuCommand[] {
                            new MenuCommand(Properties.Resources.Popup_InsertRow, new EventHandler(insertRow_Click)),
                            new MenuCommand(Properties.Resources.Popup_DeleteRow, new EventHandler(deleteRow_Click)),
                            new MenuCommand("-"),
                            new MenuCommand(Properties.Resources.Popup_CutRow, new EventHandler(cutRow_Click)),
                            new MenuCommand(Properties.Resources.Popup_CopyRow, new EventHandler(copyRow_Click)), 
                            new MenuCommand(Properties.Resources.Popup_PasteRow, new EventHandler(pasteRow_Click)) });
                // Update handlers run before the popup shows and enable each entry based on the
                // clipboard or the mouse-down row.
                rowHeaderPopupMenu.MenuCommands[5].Update += new EventHandler(pasteRow_Update);
                rowHeaderPopupMenu.MenuCommands[3].Update += new EventHandler(cutRow_Update);
                rowHeaderPopupMenu.MenuCommands[4].Update += new EventHandler(copyRow_Update);
                rowHeaderPopupMenu.MenuCommands[1].Update += new EventHandler(deleteRow_Update);

                // Reads the method directory, defaulting to a Methods folder under the instruments
                // directory. Assigning through the property writes the value straight back to the
                // settings file.
                using (XmlSettings settings = new XmlSettings(AcquitySettings.SettingsFilePath))
			    {
                    ProjectDirectory = settings.GetSetting("/Settings/Samples/MethodDirectory", AcquitySettings.InstrumentsDirectory + "\\Methods");
                }  
                // Creating the folder here lets PopulateMethods call Directory.GetFiles on it
                // without a missing-folder error.
                if (!Directory.Exists(ProjectDirectory))
                {
                    Directory.CreateDirectory(ProjectDirectory);
                }
                // Without this the grid would add a column for every field of the bound table
                // alongside the designer columns.
                dataGridView1.AutoGenerateColumns = false;
                this.dataGridView1.AllowUserToAddRows = true;
                this.dataGridView1.BackgroundColor = ConsoleStyles.GetColor(BackgroundStyleType.ControlShadow);
                ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Control);
                ConsoleStyles.ChangeBackground(topMenu, BackgroundStyleType.Control);
                ConsoleStyles.ChangeFont(topMenu, FontStyleType.Tab);
                // Selection colours equal the back colours, so selecting a cell does not change
                // how a normal or running row looks.
                normalRowStyle.BackColor = Color.White;
                normalRowStyle.SelectionBackColor = Color.White;
                normalRowStyle.SelectionForeColor = Color.Black;
                disabledStyle.BackColor = ConsoleStyles.GetColor(BackgroundStyleType.ControlShadow);
                highlightedRowStyle.BackColor = Color.PaleGreen;
                highlightedRowStyle.SelectionBackColor = Color.PaleGreen;
                highlightedRowStyle.SelectionForeColor = Color.Black;
                // Bold copy of the grid font, used for the running row.
                Font boldFont = new Font(dataGridView1.DefaultCellStyle.Font, FontStyle.Bold);
                highlightedRowStyle.Font = boldFont;
                dataGridView1.EnableHeadersVisualStyles = false;
                headerStyle.BackColor = ConsoleStyles.GetColor(BackgroundStyleType.ToolBarInset);
                headerStyle.ForeColor = ConsoleStyles.Fonts[(int)FontStyleType.ColumnHeader].color;
                headerStyle.Font = ConsoleStyles.GetFont(FontStyleType.ColumnHeader);
                dataGridView1.RowHeadersDefaultCellStyle = headerStyle;
                // The header style is applied to each column header and each existing row header
                // so all headers share the console look.
                foreach (DataGridViewColumn c in dataGridView1.Columns)
                {
                    c.HeaderCell.Style = headerStyle;
                }
                foreach (DataGridViewRow r in dataGridView1.Rows)
                {
                    r.HeaderCell.Style = headerStyle;
                } 
                // The realtime thread raises RealTimeThreadEvent to get a status object and
                // DisplayStatusDataEvent to show it. Updates stay off until the first activation.
                realtimeThread = new RealtimeThread(this);
                realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
                realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
                // Each instrument form manager may supply a control panel for the right-hand pane.
                // A failure for one manager is ignored so the remaining panels are still added.
                for (int i = 0; i < Globals.InstrumentFormList.Keys.Count; i++)
                {
                    try
                    {
                        IFormManager iFormManager = (IFormManager)Globals.InstrumentFormList.GetByIndex(i);
                        UserControl objPanel = iFormManager.ControlPanel;
                        if (objPanel != null)
                        {
                            controlPanelPanel.Controls.Add(objPanel);
                        }
                    }
                    catch (Exception e)
                    {

                    }
                }
                // Hooked here rather than in the designer; a sort needs the method names refilled.
                this.dataGridView1.Sorted += new EventHandler(dataGridView1_Sorted);
            }
            catch (Exception ex)
            {
                AcquityMessageBox.Show(ex.Message, Properties.Resources.Caption_Samples, MessageBoxButtons.OK, AcquityMessageBox.MessageType.Error);
            }
        }

        /// <summary>
        /// Refills the unbound method-name cell of every row from its stored path after a sort.
        /// Rows without a path keep what they already have.
        /// </summary>
        void dataGridView1_Sorted(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                if (row.Cells[(int)Column.MethodFilePath].Value == null)
                {
                    continue;
                }
                row.Cells[(int)Column.Method].Value = GetFileName(row.Cells[(int)Column.MethodFilePath].Value.ToString());
            }
        }

        #region Real-time

        /// <summary>
        /// Supplies an empty string as the status object; the display handler does not read it.
        /// </summary>
        void realtimeThread_RealTimeThreadEvent(out object statusObject)
        {
            statusObject = string.Empty;
        }

        /// <summary>
        /// Runs on each realtime update. It enables StopFlow from Globals.HasSystemFlow and ignores
        /// any failure there, so the sample-list update below still runs.
        /// </summary>
        void realtimeThread_DisplayStatusDataEvent(object statusObject)
        {
            try
            {
                bool val = Globals.HasSystemFlow;
                toolbar.EnableButton(ConsoleToolBar.ToolButton.StopFlow, val);
            }
            catch
            {
            }

            UpdateSampleListState();
        }
        #endregion

        /// <summary>
        /// Static, so every instance of the form shares one project directory.
        /// </summary>
        static string projectDirectory;

        /// <summary>
        /// Folder holding methods and sample lists. The setter saves each new value under
        /// /Settings/Samples/MethodDirectory immediately, so no separate save step is needed.
        /// </summary>
        public static string ProjectDirectory
        {
            get
            {
                return projectDirectory;
            }
            set
            {
                projectDirectory = value;
                using (XmlSettings settings = new XmlSettings(AcquitySettings.SettingsFilePath))
                {
                    settings.SetSetting("/Settings/Samples/MethodDirectory", projectDirectory);
                }
            }
        }

        /// <summary>
        /// Full method paths from PopulateMethods, in the same order as the method combo items.
        /// cb_SelectedValueChanged maps SelectedIndex into this array, and SetRowDefaults uses
        /// entry 0 as the default method.
        /// </summary>
        string[] methods;
        /// <summary>
        /// Filter for the open and save dialogs, built in the constructor.
        /// </summary>
        string fileFilter;
        ///  Drag/Drop variables
        private Rectangle dragBoxFromMouseDown;
        /// <summary>
        /// Grid row index under the mouse at the last MouseDown, or -1 when the press was off the
        /// rows. The popup commands, drag and paste all act on this row.
        /// </summary>
        private int rowIndexFromMouseDown;                  // Remember the data row index of event
        private int rowIndexOfItemUnderMouseToDrop;         // Remember the data row index of event
        
        // Pop-up menu for row header
        private PopupMenu rowHeaderPopupMenu;
        /// <summary>
        /// Client point of the last MouseDown on the grid; its Y value positions the row-header
        /// popup.
        /// </summary>
        private Point mouseDownPoint;

        /// <summary>
        /// Menu bar. EnableControls addresses its entries by index.
        /// </summary>
        private MenuControl topMenu;
        private MRUManager mruManager;
        /// <summary>
        /// File menu, kept so file_PopupStart can rewrite its recent-file entries.
        /// </summary>
        private MenuCommand file;
        /// <summary>
        /// Separators tagged "1" and "2" bound the recent-file entries inside the File menu, and
        /// file_PopupStart finds them by their Tag.
        /// </summary>
        private MenuCommand mnu_separator1;
        private MenuCommand mnu_separator2;

        /// <summary>
        /// Builds the menu bar with File, Configure, Maintain and Troubleshoot, wires each command
        /// to its handler and adds the bar to the form.
        /// </summary>
        public MenuControl AddMenu(Form f)
        {
            MenuControl mc = Globals.CreateMenu();
            mc.BackColor = f.BackColor;

            file = new MenuCommand(Properties.Resources.Menu_File);
            mnu_separator1 = new MenuCommand("-");
            mnu_separator2 = new MenuCommand("-");
            mnu_separator1.Tag = "1";
            mnu_separator2.Tag = "2";
            MenuCommand samples = new MenuCommand(Properties.Resources.Menu_Samples);
            MenuCommand configure = new MenuCommand(Properties.Resources.Menu_Configure);
            MenuCommand maintain = new MenuCommand(Properties.Resources.Menu_Maintain);
            MenuCommand troubleshoot = new MenuCommand(Properties.Resources.Menu_Troubleshoot);

            // EnableControls relies on this order: index 0 is File and index 3 is Troubleshoot.
            mc.MenuCommands.AddRange(new MenuCommand[] { file, configure, maintain, troubleshoot });
            configure.Enabled = false;
            maintain.Enabled = false;          
            
            // Recent files are inserted after mnu_separator1, so they appear between Print and
            // Open Project.
            file.MenuCommands.AddRange(new MenuCommand[]{
                new MenuCommand(Properties.Resources.Menu_NewSampleList, new EventHandler(OnFileNew)),
                new MenuCommand(Properties.Resources.Menu_OpenSampleList, new EventHandler(OnFileOpen)),
                new MenuCommand("-"),
                new MenuCommand(Properties.Resources.Menu_SaveSampleList, new EventHandler(OnFileSave)),
                new MenuCommand(Properties.Resources.Menu_SaveAsSampleList, new EventHandler(OnFileSaveAs)),
                new MenuCommand(Properties.Resources.Menu_FilePrintSamples,new EventHandler(OnFilePrint)),
                            mnu_separator1,
                new MenuCommand(Properties.Resources.Menu_OpenProject, new EventHandler(OnFileOpenProject))
                });
            // The recent-file entries are rebuilt each time the File menu opens.
            file.PopupStart += new CommandHandler(file_PopupStart);
            
            samples.MenuCommands.AddRange(new MenuCommand[]{ 
                new MenuCommand(Properties.Resources.Menu_SamplesStart, new EventHandler(OnSamplesStart)),
                new MenuCommand(Properties.Resources.Menu_SamplesPause, new EventHandler(OnSamplesPause)),
                new MenuCommand(Properties.Resources.Menu_SamplesStop, new EventHandler(OnSamplesStop))
                });

            troubleshoot.MenuCommands.AddRange(new MenuCommand[]{
                new MenuCommand(Properties.Resources.Menu_ResetSystem, new EventHandler(OnResetSystem)),
                new MenuCommand("-")
                });

            // Global service entries are added to Troubleshoot, and the help menu to the bar.
            Globals.AddServiceMenuItems(troubleshoot);
            Globals.AddHelpMenu(mc);

            f.Controls.Add(mc);

            return mc;
        }

        /// <summary>
        /// Rewrites the recent-file entries between the two tagged separators. In the initial menu,
        /// separator "1" is at index 6 and Open Project at 7, so separator "2" is inserted at 7.
        /// With nothing between the separators, two files are inserted at 7 and 8, pushing
        /// separator "2" to 9. On later openings the entries between index 6 and separator "2" are
        /// removed and inserted again.
        /// </summary>
        void file_PopupStart(MenuCommand item)
        {
            // Nothing changes until the manager and its list exist. With an empty list the menu is
            // left as it is.
            if(mruManager == null || mruManager.mruList == null) return;
            
            if (mruManager.mruList.Count > 0)
            {
                MenuCommandCollection commands = file.MenuCommands;
                int insertIndex;
                int mruStartIndex = -1;
                int mruEndIndex = -1;

                // Find the separator that comes before the MRU list
                for (insertIndex = 0; insertIndex < commands.Count; insertIndex++)
                {
                    // Commands without a Tag yield null here, which compares unequal to "1".
                    if ((string)commands[insertIndex].Tag == "1")
                    {
                        mruStartIndex = insertIndex;    // check this when the loop is done
                        break;
                    }
                }
                // Points just past the first separator, where the recent entries start.
                insertIndex++;

                // If we still have more commands to go and there is no separator at the end of the MRU list (possibly empty)
                // then append one.
                if (insertIndex < commands.Count)
                {
                    // See where the existing MRU items end (if any)
                    for (; insertIndex < commands.Count; insertIndex++)
                    {
                        if ((string)commands[insertIndex].Tag == "2")
                        {
                            mruEndIndex = insertIndex;
                            break;
                        }
                    }
                    // If there is no separator at the end of the MRU list, add one
                    if (mruEndIndex < 0)
                    {
                        // When there is no end separator yet, it is placed before the last command
                        // (Open Project), so that command stays after the list.
                        mruEndIndex = commands.Count - 1;
                        commands.Insert(mruEndIndex, mnu_separator2);
                    }
                }
                insertIndex = mruStartIndex + 1;
 
                // Delete what's currently there, up to the separator that ends the MRU list
                while (insertIndex < commands.Count && (string)commands[insertIndex].Tag != "2")
                {
                    // Removing at the same index walks forward through the old entries until the
                    // end separator moves into that slot.
                    commands.RemoveAt(insertIndex);
                }

                // Add the MRU list
                foreach (String mruFile in mruManager.mruList)
                    this.file.MenuCommands.Insert(insertIndex++, new MenuCommand(mruFile, new EventHandler(onMRUSelected)));
            }
        }

        /// <summary>
        /// Starts the list or resumes it. A system in fault-inhibit only gets an error message. A
        /// modified list must first be saved through Save As. From Paused the run resumes;
        /// otherwise the saved file is read, expanded by FillSampleList and sent with the text of
        /// each method file it uses.
        /// </summary>
        private void OnSamplesStart(object sender, EventArgs e)
        {
              SystemState sysstate = SystemState.Ready;
            int runState;
            // Only the system state decides whether the list may start.
            instrumentSystemClient.GetState(out sysstate, out runState);
            if (sysstate == SystemState.SystemFaultInhibit)
            {
                string message = String.Format("{0}\n\n{1}", Properties.Resources.SamplesCannotStart, Properties.Resources.TellUserToResetSystem);
                AcquityMessageBox.Show(2, message, Properties.Resources.SamplesCannotStartCaption, 
                    MessageBoxButtons.OK, AcquityMessageBox.MessageType.Error);
            }
            else
            {
                if (IsModified())
                {
                    OnFileSaveAs(null, null);
                    // A cancelled dialog or failed validation leaves the marker in the caption, so
                    // the run does not start with unsaved changes.
                    if (IsModified()) return;
                }
                // Resume continues the list already sent to the instrument system.
                if (lastSampleSetState == SampleSetState.Paused)
                {
                    internalInstrumentSystem.ResumeSampleSet();
                }
                else
                {
                    // A fresh run follows the running row again and restyles from the first row.
                    scrollWithCurrentRow = true;
                    lastRow = -1;
                    // build dictionary of method keys and file names
                    Dictionary<string, string> methodDictionary = new Dictionary<string, string>();
                    foreach (DataGridViewRow r in dataGridView1.Rows)
                    {
                        if (r.Cells[(int)Column.MethodFilePath].Value == null)
                        {
                            continue;
                        }
                        string filePath = r.Cells[(int)Column.MethodFilePath].Value.ToString();
                        if (!methodDictionary.ContainsKey(filePath) && !String.IsNullOrEmpty(filePath))
                        {
                            string methodXml = null;
                            if (File.Exists(filePath))
                            {
                                methodXml = File.ReadAllText(filePath);
                                methodDictionary.Add(filePath, methodXml);
                            }
                        }
                    }
                    // The run comes from the saved file in ProjectDirectory named after the
                    // caption, not from the grid. When that file does not exist, nothing is sent.
                    string sampleFileName = ProjectDirectory + "\\" + currentFile + SamplesExtension;
                    if (File.Exists(sampleFileName))
                    {
                        // Expands location ranges into one injection node per position before the
                        // run is handed over.
                        string runNodeXml = FillSampleList(File.ReadAllText(sampleFileName));

                        internalInstrumentSystem.RunSampleSet( methodDictionary, runNodeXml );
                    }
                }
            }
        }

        /// <summary>
        /// Stop, pause and resume are passed straight to the instrument system. The toolbar follows
        /// on the next poll in UpdateSampleListState.
        /// </summary>
        private void OnSamplesStop(object sender, EventArgs e)
        {
            internalInstrumentSystem.StopSampleSet();
        }

        private void OnSamplesPause(object sender, EventArgs e)
        {
            internalInstrumentSystem.PauseSampleSet();
        }

        private void OnSamplesResume(object sender, EventArgs e)
        {
            internalInstrumentSystem.ResumeSampleSet();
        }

        /// <summary>
        /// Untitled lists go through Save As. Other lists are validated and written to
        /// ProjectDirectory\currentFile.samples, and SaveXml drops the modified marker from that
        /// path.
        /// </summary>
        private void OnFileSave(object sender, EventArgs e)
        {
            if (currentFile.StartsWith(Properties.Resources.Samples_Untitled))
            {
                OnFileSaveAs(null, null);
            }
            else if (CheckForErrors())
            {
                SaveXml(ProjectDirectory + "\\" + currentFile + SamplesExtension);
            }
        }

        /// <summary>
        /// Asks for a name only when the grid has no errors, then saves and records the path in the
        /// recent-file list. Cancelling changes nothing.
        /// </summary>
        private void OnFileSaveAs(object sender, EventArgs e)
        {
            if (CheckForErrors())
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Filter = fileFilter;
                dlg.InitialDirectory = ProjectDirectory;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    SaveXml(dlg.FileName);
                    mruManager.Add(dlg.FileName);
                }
            }
        }

        /// <summary>
        /// Resets the instrument system through the client.
        /// </summary>
        private void OnResetSystem(object sender, EventArgs e)
        {
            instrumentSystemClient.Reset();
        }

        /// <summary>
        /// Returns false when any cell of a real row has an error, and in that case tells the user
        /// the list cannot be saved.
        /// </summary>
        private bool CheckForErrors()
        {
            // Validate and EndEdit commit the cell being edited, so its validation runs and its
            // ErrorText is counted.
            Validate();
            dataGridView1.EndEdit();
            bool result = true;
            foreach (DataGridViewRow r in dataGridView1.Rows)
            {
                // The trailing new row is never validated, so it is skipped.
                if (!r.IsNewRow)
                {
                    foreach (DataGridViewCell c in r.Cells)
                    {
                        if (c.ErrorText != String.Empty)
                        {
                            result = false;
                            break;
                        }
                    }
                    if (!result)
                    {
                        break;
                    }
                }
            }
            if (!result)
            {
                AcquityMessageBox.Show(
                    Properties.Resources.Samples_SaveError,Properties.Resources.Error_Caption , 
                          MessageBoxButtons.OK, AcquityMessageBox.MessageType.Information);
            }
            return result;
        }

        /// <summary>
        /// Writes dataSet1 to the file as a single line of XML, converting values to a
        /// culture-independent form. It also sets the caption to the file name, which clears the
        /// modified marker.
        /// </summary>
        private void SaveXml(string fileName)
        {
            if (IsModified())
            {
                // currentFile can carry the marker and OnFileSave builds the path from it, so the
                // marker is stripped from the name before writing.
                fileName = fileName.Replace(Properties.Resources.ModifiedIndicator, string.Empty);
            }
            // The caption is the bare name, so "C:\Lists\Run1.samples" gives "Run1".
            string name = fileName.Substring(fileName.LastIndexOf("\\") + 1);
            name = name.Substring(0, name.LastIndexOf("."));
            SetFormCaption(name);
            // Creates or truncates the file before the XML is built.
            StreamWriter writer = System.IO.File.CreateText(fileName);
            XmlDocument doc = new XmlDocument();
            // dataSet1's XML has the RunInformation root with one child per Injection row.
            doc.LoadXml(dataSet1.GetXml());
            // Records the file's full path as the root's name attribute.
            doc.DocumentElement.SetAttribute("name", fileName);
            XmlNodeList nl = doc.DocumentElement.ChildNodes;
            Int32 i = 0;
            foreach (XmlNode n in nl) // iterate through all of the rows
            {
                // add empty node to hold row number
                i++;
                // Adds a one-based RowNumber in document order, replacing any number a row already
                // had.
                XmlNode rowNumber = n.SelectSingleNode("RowNumber");
                if (rowNumber == null)
                {
                    rowNumber = doc.CreateElement("RowNumber");
                    n.AppendChild(rowNumber);
                }
                rowNumber.InnerText = i.ToString();
                XmlNode volume = n.SelectSingleNode("Volume");
                if (volume != null)
                {
                    Single val = 0;
                    // Volume is read in the console's numeric format and written invariant with
                    // three decimals and group separators, so 12.5 becomes "12.500" and 1000
                    // becomes "1,000.000". Text that does not parse is kept unchanged.
                    if (Single.TryParse(volume.InnerText, NumberStyles.Any, AcquityResources.NumericFormat, out val))
                    {
                        volume.InnerText = String.Format(CultureInfo.InvariantCulture, "{0:N3}", val);
                    }
                }
                XmlNode runtime = n.SelectSingleNode("RunTime");
                if (runtime != null)
                {
                    Single rt = 0;
                    // Run time is written the same way with three decimals, although the grid
                    // shows two.
                    if (Single.TryParse(runtime.InnerText, NumberStyles.Any, AcquityResources.NumericFormat, out rt))
                    {
                        runtime.InnerText = String.Format(CultureInfo.InvariantCulture, "{0:N3}", rt);
                    }
                }
                XmlNode sampleType = n.SelectSingleNode("SampleType");
                if (sampleType != null)
                {
                    // Localized sample-type names become fixed English names; any other text is
                    // written unchanged.
                    string typeValue = sampleType.InnerText;
                    if (typeValue == Properties.Resources.Samples)
                        sampleType.InnerText = "Samples";
                    else if (typeValue == Properties.Resources.Standards)
                        sampleType.InnerText = "Standards";
                    else if (typeValue == Properties.Resources.Equilibrate)
                        sampleType.InnerText = "Equilibrate";
                    else if (typeValue == Properties.Resources.ConditionColumn)
                        sampleType.InnerText = "Condition Column";
                }
            }
                // The whole document goes out as one line, then the file is closed.
                writer.WriteLine(doc.OuterXml);
                writer.Close();
        }

        /// <summary>
        /// Recent-file entries carry the full path as their text.
        /// </summary>
        void onMRUSelected(Object sender, EventArgs e)
        {
            MenuCommand command = sender as MenuCommand;
            if (command != null) OpenFile(command.Text);
        }

        /// <summary>
        /// Offers to save changes, lets the user pick a file and opens it. All rows are restyled
        /// afterwards, even when the dialog is cancelled.
        /// </summary>
        private void OnFileOpen(object sender, EventArgs e)
        {
            SaveModifiedMethod();

            System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog();
            dlg.Filter = fileFilter;
            dlg.InitialDirectory = ProjectDirectory;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                OpenFile(dlg.FileName);
            }

            UpdateAllRowsStyle();
        }


        /// <summary>
        /// Loads a sample list file, refills the method names, sets the caption and adds the file
        /// to the recent list. Any exception removes the path from the recent list instead, and the
        /// grid keeps whatever state the failure left.
        /// </summary>
        private void OpenFile(string fileName)
        {
            try
            {
                // "C:\Lists\Run1.samples" gives "Run1". A name without a dot throws here and
                // counts as a failed open.
                string name = fileName.Substring(fileName.LastIndexOf("\\") + 1);
                name = name.Substring(0, name.LastIndexOf("."));

                // Set for the duration of the load and cleared in finally, so RowsAdded does not
                // fill defaults into loaded rows even when the load fails.
                bloadSample = true;
                try
                {
                    LoadSampleList(fileName);
                }
                finally
                {
                    bloadSample = false;
                }

                // Count - 1 leaves out the trailing new row. Each loaded row needs a method path
                // here; a missing one throws and ends the open as failed.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    dataGridView1.Rows[i].Cells[(int)Column.Method].Value = GetFileName(dataGridView1.Rows[i].Cells[(int)Column.MethodFilePath].Value.ToString());
                }
                SetFormCaption(name);
                mruManager.Add(fileName);
            }
            catch (Exception exc)
            {
                mruManager.Remove(fileName);
            }
        }

        /// <summary>
        /// Changes the project directory. The property setter saves it, and the method list picks
        /// up the change on the next row entry through PopulateMethods.
        /// </summary>
        private void OnFileOpenProject(object sender, EventArgs e)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.SelectedPath = ProjectDirectory;
            dlg.Description = Properties.Resources.Prompt_WorkingDirectory;
            if (dlg.ShowDialog() == DialogResult.OK)
                ProjectDirectory = dlg.SelectedPath;
        }

        /// <summary>
        /// Reads a list from a stream without any value conversion and binds the grid to its
        /// Injection table. It is used for the embedded template at load.
        /// </summary>
        private void LoadSampleList(StreamReader samplesReader)
        {
            dataSet1.Clear();
            dataSet1.ReadXml(samplesReader);
            dataGridView1.DataSource = dataSet1;
            dataGridView1.DataMember = "Injection";
        }

        /// <summary>
        /// The parameter is a file path. The file is read, each row's numbers are converted from
        /// invariant culture to the console format and sample types to localized names, and
        /// dataSet1 is reloaded from the converted XML.
        /// </summary>
        private void LoadSampleList(string samplesXml)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, external DTDs or entities referenced by the file are not fetched.
            doc.XmlResolver = null;
            doc.Load(samplesXml);
            XmlNodeList nl = doc.DocumentElement.ChildNodes;
            foreach (XmlNode n in nl) // iterate through all of the rows
            {
                XmlNode volume = n.SelectSingleNode("Volume");
                if (volume != null)
                {
                    Single val = 0;
                    // Volume goes to three decimals and run time to two, matching the grid formats
                    // N3 and N2. With a point decimal separator, invariant "1.5" becomes "1.500"
                    // as a volume and "1.50" as a run time.
                    if (Single.TryParse(
                        volume.InnerText,
                        NumberStyles.Any,
                        CultureInfo.InvariantCulture,
                        out val))
                    {
                        volume.InnerText = String.Format(AcquityResources.NumericFormat, "{0:N3}", val);
                    }
                }
                XmlNode runtime = n.SelectSingleNode("RunTime");
                if (runtime != null)
                {
                    Single rt = 0;
                    if (Single.TryParse(runtime.InnerText,
                        NumberStyles.Any,
                        CultureInfo.InvariantCulture,
                        out rt))
                    {
                        runtime.InnerText = String.Format(AcquityResources.NumericFormat, "{0:N2}", rt);
                    }
                }

                XmlNode sampleType = n.SelectSingleNode("SampleType");
                if (sampleType != null)
                {
                    string typeValue = sampleType.InnerText;
                    // Names other than the four known ones stay as they are and will not match a
                    // combo item.
                    if (typeValue == "Samples")
                        sampleType.InnerText = Properties.Resources.Samples;
                    else if (typeValue == "Standards")
                        sampleType.InnerText = Properties.Resources.Standards;
                    else if (typeValue == "Equilibrate")
                        sampleType.InnerText = Properties.Resources.Equilibrate;
                    else if (typeValue == "Condition Column")
                        sampleType.InnerText = Properties.Resources.ConditionColumn;
                }

            }
            // Reading the converted text keeps the table named after the Injection elements, which
            // DataMember expects.
            StringReader reader = new StringReader(doc.OuterXml);
            dataSet1.Clear();
            dataSet1.ReadXml(reader);
            dataGridView1.DataSource = dataSet1;
            dataGridView1.DataMember = "Injection";
            dataGridView1.Update();
        }

        /// <summary>
        /// Offers to save changes, empties the list and sets the untitled caption, which also
        /// clears the modified marker.
        /// </summary>
        private void OnFileNew(object sender, EventArgs e)
        {
            SaveModifiedMethod();

            dataSet1.Clear();
            dataGridView1.Refresh();
            SetFormCaption(Properties.Resources.Method_Untitled);
        }

        /// <summary>
        /// Stores the caption, marker included, as the current file name and shows it, formatted,
        /// on the parent form.
        /// </summary>
        private void SetFormCaption(string caption)
        {
            currentFile = caption;
            iParentForm.SetFormCaption(string.Format(Properties.Resources.SamplesForm_Caption, caption));
        }

        /// <summary>
        /// Builds the toolbar with Start, Stop, Pause, a separator and Return Home, and wires the
        /// buttons to the run handlers and global actions. Only Start is enabled at first;
        /// UpdateSampleListState switches the three run buttons as the state changes.
        /// </summary>
        public ConsoleToolBar AddToolbar(Form f)
        {
            ConsoleToolBar cToolBar;
            Bitmap[] bmps = new Bitmap[2];
            Bitmap[] stopBmps = new Bitmap[1];
            Bitmap[] pauseBmps = new Bitmap[1];
            Point bmpOffset = new Point(39, 0);
            Type type = this.GetType();
            // load toolbar bitmaps from the embedded resources
            // with offset to get the required bitmap for this toolbar button

            bmps[0] = ResourceHelper.LoadBitmap(type, "ElveZa.Images.StartSamplesOff.gif", bmpOffset);
            // Start has an off image and an on image; the other buttons have one each, all loaded
            // with the same offset.
            bmps[1] = ResourceHelper.LoadBitmap(type, "ElveZa.Images.StartSamplesOn.gif", bmpOffset);
            stopBmps[0] = ResourceHelper.LoadBitmap(type, "ElveZa.Images.StopSamples.gif", bmpOffset);
            pauseBmps[0] = ResourceHelper.LoadBitmap(type, "ElveZa.Images.PauseSamples.gif", bmpOffset);

            cToolBar = new ConsoleToolBar(this.Size, new ConsoleToolBar.ToolButton[1] );

            cToolBar.AddButton(bmps, Properties.Resources.ToolBarButton_Start, Properties.Resources.ToolBarButton_Start_Tooltip, "Start");
            cToolBar.AddButton(stopBmps, Properties.Resources.ToolBarButton_Stop, Properties.Resources.ToolBarButton_Stop_Tooltip, "Stop");
            cToolBar.AddButton(pauseBmps, Properties.Resources.ToolBarButton_Pause, Properties.Resources.ToolBarButton_Pause_Tooltip, "Pause");
            cToolBar.AddButton(ConsoleToolBar.ToolButton.Separator);
            cToolBar.AddButton(ConsoleToolBar.ToolButton.ReturnHome);
            
            // Start, Stop and Pause are looked up by the key given to AddButton.
            cToolBar.SetButtonDelegate("Start", new ConsoleToolBar.ToolButtonDelegate(OnSamplesStart));
            cToolBar.SetButtonDelegate("Stop", new ConsoleToolBar.ToolButtonDelegate(OnSamplesStop));
            cToolBar.SetButtonDelegate("Pause", new ConsoleToolBar.ToolButtonDelegate(OnSamplesPause));
            cToolBar.SetButtonDelegate(ConsoleToolBar.ToolButton.StopFlow, new ConsoleToolBar.ToolButtonDelegate(Globals.StopFlow_click));
            cToolBar.SetButtonDelegate(ConsoleToolBar.ToolButton.ReturnHome, new ConsoleToolBar.ToolButtonDelegate(Globals.ReturnHome_Click));

            cToolBar.EnableButton("Start", true);
            cToolBar.EnableButton("Stop", false);
            cToolBar.EnableButton("Pause", false);
            
            f.Controls.Add(cToolBar);

            return cToolBar;
        }

        /// <summary>
        /// Row count without the new row: three data rows plus the new row give 3, and an empty
        /// grid gives 0.
        /// </summary>
        private int ActualRowCount()
        {
            int c = dataGridView1.Rows.Count;
            if (c > 0)
            {
                foreach (DataGridViewRow r in dataGridView1.Rows)
                {
                    if (r.IsNewRow) c--;
                }
            }
            return c;
        }

        /// <summary>
        /// Fills each empty cell of the row with a default, then validates it. Defaults copy the
        /// row above, or row 1 when filling row 0 of a list with more rows. With no neighbour the
        /// fixed values apply: volume 10, one injection, run time 1, type Samples and the first
        /// method file. Null, DBNull and any non-string value count as empty. methods must already
        /// be filled by PopulateMethods.
        /// </summary>
        private void SetRowDefaults(int rowIndex)
        {
            if (rowIndex >= 0 && rowIndex < dataGridView1.Rows.Count)
            {
                foreach (DataGridViewCell c in dataGridView1.Rows[rowIndex].Cells)
                {
                    if (String.IsNullOrEmpty(c.Value as string))
                    {
                        DataGridViewRow r = null;
                        // For a lone first row, r stays null and the fixed defaults apply.
                        if (rowIndex > 0)
                            r = dataGridView1.Rows[rowIndex - 1];
                        else if (rowIndex == 0 && ActualRowCount() > 1)
                            r = dataGridView1.Rows[1];
                        switch (c.ColumnIndex)
                        {
                            case (int)Column.Location:
                                if (!c.ReadOnly)
                                {
                                    // Without plate definitions the location is the one-based row
                                    // number, so row index 4 gets "5". With plates it is the first
                                    // well of position 1.
                                    if (this.platesDictionary.Count == 0)
                                    {
                                        int val = rowIndex + 1;
                                        c.Value = val.ToString();
                                    }
                                    else
                                    {
                                        c.Value = "1:A,1";
                                    }
                                }
                                break;
                            case (int)Column.Volume:
                                if (!c.ReadOnly) c.Value = (r == null) ? (Single)10 : r.Cells[c.ColumnIndex].Value;
                                break;
                            case (int)Column.Injections:
                                if (!c.ReadOnly) c.Value = (r == null) ? 1 : r.Cells[c.ColumnIndex].Value;
                                break;
                            case (int)Column.Method:
                                // The method name and path go to the row of the grid's current
                                // cell, and callers set that cell to this row before calling. With
                                // no method files, nothing is set.
                                if (methods.Length > 0 )
                                {
                                    string methodFile;
                                    // A neighbour without a path falls back to the first file
                                    // found in the project directory.
                                    if (r == null || r.Cells[(int)Column.MethodFilePath].Value == null)
                                        methodFile = (string)methods.GetValue(0);
                                    else
                                        methodFile = (string)r.Cells[(int)Column.MethodFilePath].Value;
                                    dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex].Cells[(int)Column.MethodFilePath].Value = methodFile;
                                    dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex].Cells[(int)Column.Method].Value = GetFileName(methodFile);
                                }
                                break;
                            case (int)Column.RunTime:
                                // Run time and sample type are filled even in read-only cells,
                                // unlike volume and injections.
                                c.Value = (r == null) ? (Single)1 : r.Cells[c.ColumnIndex].Value;
                                break;
                            case (int)Column.SampleName:
                                // The name comes from a format resource with the one-based row
                                // number.
                                if (!c.ReadOnly)
                                    c.Value = string.Format(Properties.Resources.SampleNameFormat, rowIndex + 1);

                                break;
                            case (int)Column.SampleType:
                                c.Value = (r == null) ? Properties.Resources.Samples : r.Cells[c.ColumnIndex].Value;
                                break;
                        }
                        // Validation reformats the value and sets or clears its error text.
                        ValidateCell(c);
                    }
                }
            }
        }

        /// <summary>
        /// Sets up the recent-file manager and loads the embedded template list, so the table
        /// exists before any file is opened. It then restores the splitter distance, column widths
        /// and column order saved by FormClosed, using the current values as defaults.
        /// </summary>
        private void SamplesForm_Load(object sender, EventArgs e)
        {
            mruManager = new MRUManager();
            mruManager.Initialize(this, "Software\\Talrelor\\Instruments\\Samples");
            // Keeps at most four recent files.
            mruManager.MaxMRULength = 4;
            Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            Stream sampleListStream = assembly.GetManifestResourceStream("ElveZa.SampleList.xml");
            StreamReader reader = new StreamReader(sampleListStream);
            LoadSampleList(reader);
            this.SetFormCaption(Properties.Resources.Method_Untitled);
            using (XmlSettings settings = new XmlSettings(AcquitySettings.SettingsFilePath))
			{
                splitContainer1.SplitterDistance = Convert.ToInt32(settings.GetSetting("/Settings/Samples/SplitterDistance", splitContainer1.SplitterDistance.ToString()));
                location.Width = Convert.ToInt32(settings.GetSetting("/Settings/Samples/Columns/Location/Width", location.Width.ToString()));
                sampleName.Width = Convert.ToInt32(settings.GetSetting("/Settings/Samples/Columns/SampleName/Width", sampleName.Width.ToString()));
                volume.Width = Convert.ToInt32(settings.GetSetting("/Settings/Samples/Columns/Volume/Width", volume.Width.ToString()));
                injections.Width = Convert.ToInt32(settings.GetSetting("/Settings/Samples/Columns/Injections/Width", injections.Width.ToString()));
                sampleType.Width = Convert.ToInt32(settings.GetSetting("/Settings/Samples/Columns/SampleType/Width", sampleType.Width.ToString()));
                method.Width = Convert.ToInt32(settings.GetSetting("/Settings/Samples/Columns/Method/Width", method.Width.ToString()));
                runTime.Width = Convert.ToInt32(settings.GetSetting("/Settings/Samples/Columns/RunTime/Width", runTime.Width.ToString()));
                location.DisplayIndex = Convert.ToInt32(settings.GetSetting("/Settings/Samples/Columns/Location/DisplayIndex", location.DisplayIndex.ToString()));
                sampleName.DisplayIndex = Convert.ToInt32(settings.GetSetting("/Settings/Samples/Columns/SampleName/DisplayIndex", sampleName.DisplayIndex.ToString()));
                volume.DisplayIndex = Convert.ToInt32(settings.GetSetting("/Settings/Samples/Columns/Volume/DisplayIndex", volume.DisplayIndex.ToString()));
                injections.DisplayIndex = Convert.ToInt32(settings.GetSetting("/Settings/Samples/Columns/Injections/DisplayIndex", injections.DisplayIndex.ToString()));
                sampleType.DisplayIndex = Convert.ToInt32(settings.GetSetting("/Settings/Samples/Columns/SampleType/DisplayIndex", sampleType.DisplayIndex.ToString()));
                method.DisplayIndex = Convert.ToInt32(settings.GetSetting("/Settings/Samples/Columns/Method/DisplayIndex", method.DisplayIndex.ToString()));
                runTime.DisplayIndex = Convert.ToInt32(settings.GetSetting("/Settings/Samples/Columns/RunTime/DisplayIndex", runTime.DisplayIndex.ToString()));
            }
            // The path column is moved last after the saved order is applied; copy and cut skip
            // that display position.
            this.MethodFile.DisplayIndex = dataGridView1.ColumnCount - 1;
            // Snapshot of the display order for paste.
            columnOrderArray.Clear();
            foreach (DataGridViewColumn col in this.dataGridView1.Columns)
            {
                columnOrderArray.Add(col.DisplayIndex);
            }
        }

        /// <summary>
        /// After each row paints, draws the one-based row number in its header, 20 pixels right and
        /// 4 pixels down from the row's top-left corner.
        /// </summary>
        private void dataGridView1_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            e.PaintHeader(DataGridViewPaintParts.Background | DataGridViewPaintParts.Border |
                                DataGridViewPaintParts.ContentForeground | DataGridViewPaintParts.ErrorIcon | DataGridViewPaintParts.Focus |
                                DataGridViewPaintParts.SelectionBackground);
            using (SolidBrush brush = new SolidBrush(this.dataGridView1.RowHeadersDefaultCellStyle.ForeColor)) 
            {
                int rowNumber = e.RowIndex + 1;
                e.Graphics.DrawString(rowNumber.ToString(System.Globalization.CultureInfo.InvariantCulture), e.InheritedRowStyle.Font, brush, e.RowBounds.Location.X + 20, e.RowBounds.Location.Y + 4);
            }
        }

        private void dataGridView1_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                currentCell = dataGridView1[e.ColumnIndex, e.RowIndex];
            }
            catch (System.Exception exc)
            {
                TraceLog.WriteException(exc, "dataGridView1_CellBeginEdit");
            }
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                {
                    return;
                }
            }
            catch (System.Exception exc)
            {
                TraceLog.WriteException(exc, "dataGridView1_CellClick");
            }
        }

        /// <summary>
        /// Puts the *.method files in ProjectDirectory (top level only) into methods and their bare
        /// names into the combo, in the same order, so "D:\M\Gradient A.method" shows as "Gradient
        /// A". It is called on every row entry, so new files show up.
        /// </summary>
        private void PopulateMethods()
        {
            method.Items.Clear();
            methods = Directory.GetFiles(ProjectDirectory, "*.method");
            string[] arr = new string[methods.Length];
            for (int i = 0; i < methods.Length; i++)
            {
                int a = methods[i].LastIndexOf("\\")+1;
                int b = methods[i].LastIndexOf(".");
                arr[i] = methods[i].Substring(a, b - a);
            }
            method.Items.AddRange(arr);
        }

        /// <summary>
        /// Detaches the selection handler from the combo whose edit ended, so a reused editing
        /// control does not report changes for another cell.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (methodComboBox != null && e.ColumnIndex == (int)Column.Method)
                {
                    methodComboBox.SelectedValueChanged -= new EventHandler(cb_SelectedValueChanged);
                }
                else if (sampleTypeComobBox != null && e.ColumnIndex == (int)Column.SampleType)
                {
                    sampleTypeComobBox.SelectedValueChanged -= new EventHandler(sampleType_SelectedValueChanged);
                }
            }
            catch (System.Exception exc)
            {
                TraceLog.WriteException(exc, "dataGridView1_CellEndEdit");
            }
        }

        /// <summary>
        /// DBNull is tested first because casting it to string would throw. A null passes the cast,
        /// fails the "" test and is caught by the null test.
        /// </summary>
        private bool IsCellEmpty(object o)
        {
            if (o is DBNull) return true;
            else if ((string)o == "") return true;
            else if (o == null) return true;
            else
                return false;
        }

        /// <summary>
        /// Shows the drop-down buttons on the combo cells of the entered row (RowLeave hides them
        /// again) and refreshes the method list.
        /// </summary>
        private void dataGridView1_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                foreach (DataGridViewCell c in this.dataGridView1.Rows[e.RowIndex].Cells)
                {
                    DataGridViewComboBoxCell cc = c as DataGridViewComboBoxCell;
                    if (cc != null)
                    {
                        cc.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
                    }
                }
                PopulateMethods();
            }
            catch (System.Exception exc)
            {
                TraceLog.WriteException(exc, "dataGridView1_RowEnter");
            }
        }

        /// <summary>
        /// The grid reuses editing controls, so each handler is removed before being added to keep
        /// it attached only once.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            ComboBox cb = e.Control as ComboBox;
            if (cb != null && dataGridView1.CurrentCell.ColumnIndex == (int)Column.Method)
            {
                methodComboBox = cb;
                methodComboBox.SelectedValueChanged -= new EventHandler(cb_SelectedValueChanged);
                methodComboBox.SelectedValueChanged += new EventHandler(cb_SelectedValueChanged);
            }
            else if (cb != null && dataGridView1.CurrentCell.ColumnIndex == (int)Column.SampleType)
            {
                sampleTypeComobBox = cb;
                sampleTypeComobBox.SelectedValueChanged -= new EventHandler(sampleType_SelectedValueChanged);
                sampleTypeComobBox.SelectedValueChanged += new EventHandler(sampleType_SelectedValueChanged);
            }

            // This uses any other keystroke as a trigger that the contents of this sample have changed.
            // Of course, tabbing off the cell will not generate this and will make clicking save as the
            // only way the user can be prompted to save the file as if there has been a change.
            e.Control.KeyDown -= new KeyEventHandler(Control_KeyDown);
            e.Control.KeyDown += new KeyEventHandler(Control_KeyDown);
        }

        /// <summary>
        /// Any key in an editing control marks the list modified. Ctrl+D fills down, and
        /// SuppressKeyPress keeps the letter out of the cell.
        /// </summary>
        private void Control_KeyDown(object sender, KeyEventArgs e)
        {
            SetModified();
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.D)
            {
                FillDown();
                e.SuppressKeyPress = true;
            }
        }
        /// <summary>
        /// Copies the current cell's edited text into the same column of every row below, skipping
        /// the new row and read-only cells, and validates each one. For the method column the path
        /// is copied from the row above each target, so it passes down row by row from the current
        /// row.
        /// </summary>
        private void FillDown()
        {
            int row = dataGridView1.CurrentCell.RowIndex;
            int col = dataGridView1.CurrentCell.ColumnIndex;
            string val = dataGridView1.CurrentCell.EditedFormattedValue.ToString();
            for (int i = row+1; i < dataGridView1.Rows.Count; i++)
            {
                if (!dataGridView1.Rows[i].IsNewRow && !dataGridView1[col, i].ReadOnly)
                {
                    dataGridView1[col, i].Value = val;
                    ValidateCell(dataGridView1[col, i]);
                    if (col == (int)Column.Method)
                    {
                        dataGridView1[(int)Column.MethodFilePath, i].Value = dataGridView1[(int)Column.MethodFilePath, i - 1].Value;
                    }
                }
            }
        }

        /// <summary>
        /// Maps the chosen combo index into methods, writes the path and name into the current row
        /// and marks the list modified. The handler is detached while it sets the selection itself,
        /// so it is not re-entered. A failure, such as no selection giving index -1, is ignored,
        /// and the handler is reattached either way.
        /// </summary>
        private void cb_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                ComboBox senderCB = sender as ComboBox;

                methodComboBox.SelectedValueChanged -= new EventHandler(cb_SelectedValueChanged);
                string methodFile = methods[senderCB.SelectedIndex];
                dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex].Cells[(int)Column.MethodFilePath].Value = methodFile;
                dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex].Cells[(int)Column.Method].Value = GetFileName(methodFile);
                methodComboBox.SelectedItem = GetFileName(methodFile);
                SetModified();
            }
            catch (System.Exception exc)
            {
            }
            methodComboBox.SelectedValueChanged += new EventHandler(cb_SelectedValueChanged);
        }

        /// <summary>
        /// Restyles the current row for the new type without touching the type cell's own style,
        /// revalidates it and marks the list modified. Choosing Equilibrate or Condition Column
        /// clears and locks injections, location, volume and name.
        /// </summary>
        private void sampleType_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                ComboBox senderCB = sender as ComboBox;

                sampleTypeComobBox.SelectedValueChanged -= new EventHandler(sampleType_SelectedValueChanged);
                UpdateSingleRowStyle(dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex], true);
                ValidateRow(dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex]);
                SetModified();
            }
            catch (System.Exception exc)
            {
            }
            sampleTypeComobBox.SelectedValueChanged += new EventHandler(sampleType_SelectedValueChanged);
        }

        private void dataGridView1_DefaultValuesNeeded(object sender, DataGridViewRowEventArgs e)
        {
        }

        /// <summary>
        /// Returns the text between the last backslash and the last dot, so "C:\M\Iso.method" gives
        /// "Iso". Without a dot the whole text is returned, and null or empty input gives "".
        /// </summary>
        private string GetFileName(string filePath)
        {
            if (string.IsNullOrEmpty(filePath)) return "";
            int a = filePath.LastIndexOf("\\") + 1;
            int b = filePath.LastIndexOf(".");
            string fileName = string.Empty;
            if (b >= 0)
                fileName = filePath.Substring(a, b - a);
            else
                fileName = filePath;
            return fileName;
        }

        /// <summary>
        /// On the first activation, starts an empty list and turns on realtime updates. Every
        /// activation rebuilds the plate dictionary from the client's PlateSetup XML, re-sends the
        /// caption to the parent and sets the help topic.
        /// </summary>
        private void SamplesForm_Activated(object sender, EventArgs e)
        {
            if (!activated)
            {
                OnFileNew(null, null);
                activated = true;
                
                realtimeThread.EnableUpdates = true;
            }

            platesDictionary.Clear();
            XmlDocument doc = new XmlDocument();
            string s = instrumentSystemClient.PlateSetup;
            // With no plate setup the dictionary stays empty, locations are not checked and new
            // rows get numeric locations.
            if (s != String.Empty && s != null)
            {
                doc.LoadXml(instrumentSystemClient.PlateSetup);
                XmlNode platesNode = doc.DocumentElement.SelectSingleNode("Plates");
                // Each child of Plates gives a position key with its row and column counts.
                foreach (XmlNode n in platesNode)
                {
                    XmlNode posNode = n.SelectSingleNode("Position");
                    Int32 pos = Convert.ToInt32(posNode.InnerText);
                    XmlNode rowsNode = n.SelectSingleNode("PlateDef/Rows");
                    Int32 rows = Convert.ToInt32(rowsNode.InnerText);
                    XmlNode colsNode = n.SelectSingleNode("PlateDef/Columns");
                    Int32 cols = Convert.ToInt32(colsNode.InnerText);
                    platesDictionary.Add(pos, new PlateDefinition(rows, cols));
                }
            }

            SetFormCaption(currentFile);

            string helpFilter = "";
            // The help file depends on the IsNano system parameter.
            if (SystemParameters.ToBool("IsNano"))
                helpFilter = "nanoacqsa.chm::";
            else
                helpFilter = "acqsa.chm::";
            F1HelpFilter.SetHelpID(this, helpFilter, "Operating_with_the_console/planning_sample_sets.htm");
        }

        /// <summary>
        /// Commits any edit, then, on a right click on a selected row's header, shows the popup.
        /// Its position is the click's X plus 10 and the Y from the last mouse-down, converted from
        /// form to screen coordinates.
        /// </summary>
        private void dataGridView1_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                Validate();
                dataGridView1.EndEdit();
                if (e.Button == System.Windows.Forms.MouseButtons.Right && dataGridView1.Rows[e.RowIndex].Selected)
                {
                    Point popupPoint = new Point(e.X + 10, mouseDownPoint.Y);
                    rowHeaderPopupMenu.TrackPopup(this.PointToScreen(popupPoint));
                }
            }
            catch (System.Exception exc)
            {
                TraceLog.WriteException(exc, "dataGridView1_RowHeaderMouseClick");
            }
        }

        private void dataGridView1_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
                {
                    // Start dragging once the mouse leaves the drag box
                    if (dragBoxFromMouseDown != Rectangle.Empty && !dragBoxFromMouseDown.Contains(e.X, e.Y))
                    {
                        // Starts a move drag of the row pressed at mouse-down once the pointer
                        // leaves the drag box with the left button held. The drag box is empty
                        // unless the press was on a real row's header.
                        DragDropEffects dropEffect = dataGridView1.DoDragDrop(dataGridView1.Rows[rowIndexFromMouseDown], DragDropEffects.Move);
                    }
                }
            }
            catch (System.Exception exc)
            {
                TraceLog.WriteException(exc, "dataGridView1_MouseMove");
            }
        }

        /// <summary>
        /// Records the press point and the row under it for drag, popup and paste. Only a press on
        /// the header (column -1) of a non-new row gets a drag box: a DragSize rectangle centred on
        /// the press. With a 4 by 4 size, a press at (30, 50) gives a box starting at (28, 48).
        /// Exceptions are ignored.
        /// </summary>
        private void dataGridView1_MouseDown(object sender, MouseEventArgs e)
        {
            // Get the index of the item the mouse is below.
            try
            {
                mouseDownPoint = new Point(e.X, e.Y);
                rowIndexFromMouseDown = dataGridView1.HitTest(e.X, e.Y).RowIndex;
                int columnIndexFromMouseDown = dataGridView1.HitTest(e.X, e.Y).ColumnIndex;
                isMouseDown = true;

                if (columnIndexFromMouseDown < 0 && rowIndexFromMouseDown != -1 && !dataGridView1.Rows[rowIndexFromMouseDown].IsNewRow)
                {
                    // Remember the point where the mouse down occurred.
                    // The DragSize indicates the size that the mouse can move
                    // before a drag event should be started.  
                    Size dragSize = SystemInformation.DragSize;

                    // Create a rectangle using the DragSize, with the mouse position being
                    // at the center of the rectangle.
                    dragBoxFromMouseDown = new Rectangle(new Point(e.X - (dragSize.Width / 2),
                                                                    e.Y - (dragSize.Height / 2)),
                                                            dragSize);
                }
                else
                    // Reset the rectangle if the mouse is not over a row header.
                    dragBoxFromMouseDown = Rectangle.Empty;
            }
            catch (System.Exception) { }
        }

        /// <summary>
        /// Every drag over the grid is accepted as a move.
        /// </summary>
        private void dataGridView1_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        private void dataGridView1_DragDrop(object sender, DragEventArgs e)
        {
            // Moves the dragged row in the XML rather than in the grid. The node at the source
            // index is removed and reinserted after node i - 1, where i is the target row clamped
            // to the remaining node count. With five rows, dragging row 0 onto row 3 places it at
            // index 3, and dropping it on the new row (index 5) makes it last.
            try
            {
                // The mouse locations are relative to the screen, so they must be converted to client coordinates.
                Point pointOfMouseToDrop = dataGridView1.PointToClient(new Point(e.X, e.Y));
                // Get the row index of the item the mouse is below.
                rowIndexOfItemUnderMouseToDrop = dataGridView1.HitTest(pointOfMouseToDrop.X, pointOfMouseToDrop.Y).RowIndex;
                if (e.Effect == DragDropEffects.Move)
                {
                    SetModified();
                    DataGridViewRow rowToMove = e.Data.GetData(typeof(DataGridViewRow)) as DataGridViewRow;
                    string oldXml = dataSet1.GetXml();
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(oldXml);
                    XmlNode root = doc.DocumentElement;
                    // Grid indexes are used as XML positions, and the source index comes from the
                    // mouse-down, not from the drag data.
                    XmlNode copy = root.RemoveChild(root.ChildNodes[rowIndexFromMouseDown]);
                    int i = Math.Min(rowIndexOfItemUnderMouseToDrop, root.ChildNodes.Count);
                    root.InsertAfter(copy, root.ChildNodes[i - 1]);
                    UpdateGrid(root.OuterXml);
                    ValidateRows();

                }
            }
            catch (System.Exception exc)
            {
                TraceLog.WriteException(exc);
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Compares the polled state with the last one. Unloaded or Paused to Running locks editing
        /// and enables Stop and Pause. Paused or Running to Unloaded unlocks, clears the status and
        /// restyles. Running to Running updates the status and the highlight, and any Paused poll
        /// offers resume and stop. The first matching branch wins, so a Paused-to-Running poll does
        /// not read injection status until the next poll.
        /// </summary>
        private void UpdateSampleListState()
        {
            try
            {
                SampleSetState state = internalInstrumentSystem.CurrentSampleSetState;
                if ((lastSampleSetState == SampleSetState.Unloaded || lastSampleSetState == SampleSetState.Paused) && state == SampleSetState.Running)       // start..
                {
                    EnableControls(false);
                    toolbar.EnableButton("Start", false);
                    toolbar.EnableButton("Stop", true);
                    toolbar.EnableButton("Pause", true);
                }
                else if ((lastSampleSetState == SampleSetState.Paused || lastSampleSetState == SampleSetState.Running) && state == SampleSetState.Unloaded)        // stop..
                {
                    EnableControls(true);
                    toolbar.EnableButton("Start", true);
                    toolbar.EnableButton("Stop", false);
                    toolbar.EnableButton("Pause", false);
                    sampleListStatus.Text = "";
                    currentlyRunningRow = 0;
                    UpdateAllRowsStyle();
                }
                else if ((lastSampleSetState == SampleSetState.Paused || lastSampleSetState == SampleSetState.Running) && state == SampleSetState.Running)
                {
                    string sampleName;
                    int injected;
                    int injectionCount;
                    // The status formats get the row number, sample name, injections done and
                    // total, plus a paused note or nothing. The short form, used when the count is
                    // 0, gets only the row number and that note.
                    internalInstrumentSystem.GetInjectionStatus(out currentlyRunningRow, out sampleName, out injected, out injectionCount);
                    if (injectionCount > 0)
                        sampleListStatus.Text = String.Format(Properties.Resources.Samples_InjectionStatus, currentlyRunningRow, sampleName, injected, injectionCount, String.Empty);
                    else
                        sampleListStatus.Text = String.Format(Properties.Resources.Samples_InjectionStatusShort, currentlyRunningRow, String.Empty);
                    if (lastRow != currentlyRunningRow)
                    {
                        // Restyles the rows from the last running row through the new one. From
                        // lastRow -1 to 1, only row index 0 is touched and highlighted; from 2 to
                        // 4, indexes 1 and 2 return to normal and 3 is highlighted.
                        for (int i = lastRow; i <= currentlyRunningRow; i++)
                        {
                            if (i - 1 >= 0)
                                UpdateSingleRowStyle(dataGridView1.Rows[i - 1], false);
                        }
                        if (scrollWithCurrentRow)
                        {
                            if (currentlyRunningRow > 0)                        // scroll the grid view..
                            {
                                // Scrolls the running row to the top unless the user has scrolled
                                // with the mouse since the start.
                                dataGridView1.FirstDisplayedScrollingRowIndex = currentlyRunningRow - 1;
                            }
                        }
                    }
                    lastRow = currentlyRunningRow;
                }
                else if (state == SampleSetState.Paused)
                {
                    toolbar.EnableButton("Start", true);
                    toolbar.EnableButton("Stop", true);
                    toolbar.EnableButton("Pause", false);
                    string sampleName;
                    int injected;
                    int injectionCount;
                    internalInstrumentSystem.GetInjectionStatus(out currentlyRunningRow, out sampleName, out injected, out injectionCount);
                    if (injectionCount > 0)
                        sampleListStatus.Text = String.Format(Properties.Resources.Samples_InjectionStatus, currentlyRunningRow, sampleName, injected, injectionCount, Properties.Resources.SamplesPaused);
                    else
                        sampleListStatus.Text = String.Format(Properties.Resources.Samples_InjectionStatusShort, currentlyRunningRow, Properties.Resources.SamplesPaused);
                }
                else if (state == SampleSetState.Unloaded && lastSampleSetState != SampleSetState.Unloaded)
                {
                    // Reached for Unloaded after any state other than Paused or Running, since
                    // those cases were handled above. Editing and Start are restored without
                    // restyling.
                    EnableControls(true);
                    toolbar.EnableButton("Start", true);
                    toolbar.EnableButton("Stop", false);
                    toolbar.EnableButton("Pause", false);
                }
                // Stored on every successful poll. An exception is logged and leaves the old state
                // in place, so the same change is seen again on the next poll.
                lastSampleSetState = state;
            }
            catch (System.Exception exc)
            {
                TraceLog.WriteException(exc, "UpdateSampleListState");
            }
        }


        /// <summary>
        /// Locks or unlocks every row, and enables or disables the File and Troubleshoot items and
        /// all popup entries. Unlocking clears ReadOnly on whole rows, and UpdateSingleRowStyle
        /// sets the cell locks again when rows are restyled.
        /// </summary>
        private void EnableControls(bool enable)
        {
            foreach (DataGridViewRow r in dataGridView1.Rows)
            {
                r.ReadOnly = !enable;
            }
            foreach (MenuCommand c in topMenu.MenuCommands[0].MenuCommands)
            {
                c.Enabled = enable;
            }
            foreach (MenuCommand c in topMenu.MenuCommands[3].MenuCommands)
            {
                c.Enabled = enable;
            }
            foreach (MenuCommand c in rowHeaderPopupMenu.MenuCommands)
            {
                c.Enabled = enable;
            }
        }

        /// <summary>
        /// Builds the run document: each source row gets a one-based RowNumber and is copied under
        /// a new RunInformation root. A row with injections set and a location of the form
        /// "position:start-end" becomes one copy per position number. For example, "2:1-3" gives
        /// locations "2:1", "2:2" and "2:3", all with the same row number and other fields.
        /// </summary>
        private string FillSampleList(string samples)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(samples);
            XmlDocument newDoc = new XmlDocument();
            XmlNode root = newDoc.CreateElement("RunInformation");
            newDoc.AppendChild(root);
            XmlNodeList nl = doc.DocumentElement.ChildNodes;
            Int32 i = 0;
            foreach (XmlNode n in nl)
            {
                i++;
                XmlNode rowNumber = n.SelectSingleNode("RowNumber");
                if (rowNumber == null)
                {
                    // The RowNumber element is created in the source document, and ImportNode
                    // copies it along with the row.
                    rowNumber = doc.CreateElement("RowNumber");
                    n.AppendChild(rowNumber);
                }
                rowNumber.InnerText = i.ToString();
                //Update rows with multiple injections..
                XmlNode Location = n.SelectSingleNode("Location");
                XmlNode Injections = n.SelectSingleNode("Injections");
                if (Location != null && Injections!=null && !String.IsNullOrEmpty(Injections.InnerText) && !String.IsNullOrEmpty(Location.InnerText))
                {
                    int intInjections = Convert.ToInt32(Injections.InnerText);
                    Regex rangeRegex = new Regex(@"(\d+):(\d+)-(\d+)$");
                    if (rangeRegex.IsMatch(Location.InnerText))
                    {
                        Match rangeMatch = rangeRegex.Match(Location.InnerText);
                        GroupCollection groups = rangeMatch.Groups;
                        CaptureCollection cc = groups[0].Captures;
                        int startPos = Convert.ToInt32(groups[1].Captures[0].Value);
                        int startRow = Convert.ToInt32(groups[2].Captures[0].Value);
                        int endRow = Convert.ToInt32(groups[3].Captures[0].Value);
                        // A start greater than the end gives no copies, so that row is absent from
                        // the run.
                        for (int j = startRow; j <= endRow; j++)
                        {
                            XmlNode copy = newDoc.ImportNode(n, true);
                            copy["Location"].InnerText = String.Format("{0}:{1}", startPos, j);
                            root.AppendChild(copy);
                        }
                    }
                    else
                    {
                        // Other locations, and rows missing a location or injections, are copied
                        // once.
                        root.AppendChild(newDoc.ImportNode(n, true));
                    }
                }
                else
                {
                    root.AppendChild(newDoc.ImportNode(n, true));
                }
                
                
           }
                return newDoc.OuterXml;

            
            }

        /// <summary>
        /// Validates the cell but never cancels, so the user can leave an invalid cell. The error
        /// stays in ErrorText, and CheckForErrors then blocks saving.
        /// </summary>
        private void dataGridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                bool validationResult = false;
                DataGridViewCell dc = dataGridView1[e.ColumnIndex, e.RowIndex];
                validationResult = ValidateCell(dc);
            }
            catch (System.Exception exc)
            {
                TraceLog.WriteException(exc, "dataGridView1_CellValidating");
            }

        }

        /// <summary>
        /// Checks and normalizes one cell, writing its ErrorText and returning whether it is valid.
        /// The new row, read-only cells and rows whose cells all show empty text pass, with errors
        /// cleared. Columns without a rule (name, sample type, path) return false without touching
        /// ErrorText, and any exception also returns false.
        /// </summary>
        private bool ValidateCell(DataGridViewCell cell)
        {
            bool result = false;
            try
            {
                // Don't validate the empty, new row.
                if (dataGridView1.Rows[cell.RowIndex].IsNewRow) return true;
                // Don't validate read-only cells
                if (cell.ReadOnly)
                {
                    cell.ErrorText = String.Empty;
                    return true;
                }
                // Don't validate empty unsaved rows
                bool empty = true;
                // empty ends true only when every cell of the row shows empty text.
                foreach (DataGridViewCell c in cell.OwningRow.Cells)
                {
                    if (String.IsNullOrEmpty(c.FormattedValue.ToString()))
                    {
                        empty = true;
                    }
                    else
                    {
                        empty = false;
                        break;
                    }
                }
                if (empty)
                {
                    cell.ErrorText = String.Empty;
                    return true;
                }
                // Editing marks the list modified only when the edited text differs from the
                // stored value.
                if (cell.FormattedValue.ToString() != cell.EditedFormattedValue.ToString())
                    SetModified();		// set only if data changed
                switch (cell.ColumnIndex)
                {

                    case (int)Column.Location:
                        // Location is compared upper-cased and trimmed, and stored that way when
                        // valid.
                        string val = cell.EditedFormattedValue.ToString().ToUpper();
                        val = val.Trim();
                        // Accepted forms are a range such as "1:1-96", a single numbered position
                        // such as "1:5", a well such as "1:H,12", and V1 to V4.
                        Regex rangeRegex = new Regex(@"^(\d+):(\d+)-(\d+)$");
                        Regex posRegex = new Regex(@"^(\d+):(\d+)$");
                        Regex plateRegex = new Regex(@"^(\d+):([A-Z]),(\d+)$");
                        Regex volumeRegex = new Regex(@"^V[1-4]$");
                        // validate the location against the current plate definition
                        if (this.platesDictionary.Count == 0)
                            result = true;
                        else if (rangeRegex.IsMatch(val))
                        {
                            Match match = rangeRegex.Match(val);
                            GroupCollection groups = match.Groups;
                            CaptureCollection cc = groups[0].Captures;
                            // For a range, the position must have a plate and the end number must
                            // not exceed rows times columns. On an 8 by 12 plate, "1:1-96" passes
                            // and "1:1-97" fails.
                            int pos = Convert.ToInt32(groups[1].Captures[0].Value);
                            int start = Convert.ToInt32(groups[2].Captures[0].Value);
                            int end = Convert.ToInt32(groups[3].Captures[0].Value);
                            if (!this.platesDictionary.ContainsKey(pos))
                            {
                                result = false;
                            }
                            else if (end > platesDictionary[pos].Rows * platesDictionary[pos].Columns)
                            {
                                result = false;
                            }
                            else
                            {
                                result = true;
                            }
                        }
                        else if (posRegex.IsMatch(val))
                        {
                            Match match = posRegex.Match(val);
                            GroupCollection groups = match.Groups;
                            CaptureCollection cc = groups[0].Captures;
                            int pos = Convert.ToInt32(groups[1].Captures[0].Value);
                            int pl = Convert.ToInt32(groups[2].Captures[0].Value);
                            if (!this.platesDictionary.ContainsKey(pos))
                            {
                                result = false;
                            }
                            else if (pl > platesDictionary[pos].Rows * platesDictionary[pos].Columns)
                            {
                                result = false;
                            }
                            else
                            {
                                result = true;
                            }
                        }
                        else if (plateRegex.IsMatch(val))
                        {
                            Match match = plateRegex.Match(val);
                            GroupCollection groups = match.Groups;
                            CaptureCollection cc = groups[0].Captures;
                            int pos = Convert.ToInt32(groups[1].Captures[0].Value);
                            // The row letter becomes a number by character code, so A is 1 and H
                            // is 8. On an 8 by 12 plate, "1:H,12" passes and "1:I,1" fails.
                            int row = groups[2].Captures[0].Value[0] - 64;
                            int col = Convert.ToInt32(groups[3].Captures[0].Value);
                            if (!this.platesDictionary.ContainsKey(pos))
                            {
                                result = false;
                            }
                            else if (row > platesDictionary[pos].Rows)
                            {
                                result = false;
                            }
                            else if (col > platesDictionary[pos].Columns)
                            {
                                result = false;
                            }
                            else
                            {
                                result = true;
                            }
                        }
                        else if (volumeRegex.IsMatch(val))
                        {
                            result = true;
                        }
                        else if (cell.ReadOnly)
                        {
                            result = true;
                        }
                        if (result)
                        {
                            cell.Value = val;
                            cell.ErrorText = String.Empty;
                            result = true;
                        }
						else
						{
                            // Invalid text stays in the cell alongside the error.
                            cell.ErrorText = Properties.Resources.Error_InvalidLocation;
						}
                        break;
                    case (int)Column.Volume:
                        // Volume must be from 0 to 1000 inclusive and is stored with three
                        // decimals in the console format, so "5" becomes "5.000" and "1001" fails.
                        Single min = 0;
                        Single max = 1000;
                        Single val1 = 0;
                        if (Single.TryParse(
                            cell.EditedFormattedValue.ToString(),
                            NumberStyles.Any,
                            AcquityResources.NumericFormat,
                            out val1))
                        {
                            if ((val1 >= min && val1 <= max))
                            {
                                cell.Value = String.Format(AcquityResources.NumericFormat, "{0:N3}", val1);
                                cell.ErrorText = String.Empty;
                                result = true;
                            }
                        }
                        if (!result)
                        {
                            cell.ErrorText = String.Format(AcquityResources.NumericFormat, Properties.Resources.Error_InjectionVolume, min, max);
                        }
                        break;
                    case (int)Column.Injections:
                        // Injections must be from 1 to 100 and are stored without decimals.
                        int minCount = 1;
                        int maxCount = 100;
                        int val2;
                        if (Int32.TryParse(cell.EditedFormattedValue.ToString(),
                            NumberStyles.Any,
                            AcquityResources.NumericFormat,
                            out val2))
                        {
                            if ((val2 >= minCount && val2 <= maxCount))
                            {
                                cell.Value = String.Format(AcquityResources.NumericFormat, "{0:N0}", val2);
                                cell.ErrorText = String.Empty;
                                result = true;
                            }
                        }
                        if (!result)
                        {
                            cell.ErrorText = String.Format(AcquityResources.NumericFormat, Properties.Resources.Error_InjectionCount, minCount, maxCount);
                        }
                        break;
                    case (int)Column.Method:
                        // Method only needs a non-empty name.
                        if (String.IsNullOrEmpty(cell.EditedFormattedValue.ToString()))
                        {
                            cell.ErrorText = Properties.Resources.Error_Method;
                            result = false;
                        }
                        else
                        {
                            cell.ErrorText = String.Empty;
                            result = true;
                        }
                        break;
                    case (int)Column.RunTime:
                        // Run time must be from 0.01 to 599.99 and is stored with two decimals, so
                        // "12" becomes "12.00" and "600" fails.
                        Single min3 = 0.01f;
                        Single max3 = 599.99f;
                        Single val3 = 0;
                        if (Single.TryParse(
                            cell.EditedFormattedValue.ToString(),
                            NumberStyles.Any,
                            AcquityResources.NumericFormat,
                            out val3))
                        {
                            if ((val3 >= min3 && val3 <= max3))
                            {
                                cell.Value = String.Format(AcquityResources.NumericFormat, "{0:N2}", val3);
                                cell.ErrorText = String.Empty;
                                result = true;
                            }
                        }
                        if (!result)
                        {
                            cell.ErrorText = String.Format(AcquityResources.NumericFormat, Properties.Resources.Error_RunTime, min3, max3);
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
            }
            return result;
        }

        /// <summary>
        /// Restores the default help topic when another form becomes active.
        /// </summary>
        private void SamplesForm_Deactivate(object sender, EventArgs e)
        {
            F1HelpFilter.SetDefaultHelpID();
        }

        private void SamplesForm_Leave(object sender, EventArgs e)
        {
       
        }

        /// <summary>
        /// Stops realtime updates and unhooks both handlers so no callback reaches the form while
        /// it closes.
        /// </summary>
        private void SamplesForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (realtimeThread != null)
            {
                realtimeThread.EnableUpdates = false;
                realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
                realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
            }
        }

        /// <summary>
        /// Saves the splitter distance and the width and display index of seven columns. The path
        /// column is left out because Load always puts it last.
        /// </summary>
        private void SamplesForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            using (XmlSettings settings = new XmlSettings(AcquitySettings.SettingsFilePath))
			{
                settings.SetSetting("/Settings/Samples/SplitterDistance", splitContainer1.SplitterDistance.ToString());
                settings.SetSetting("/Settings/Samples/Columns/Location/Width", location.Width.ToString());
                settings.SetSetting("/Settings/Samples/Columns/SampleName/Width", sampleName.Width.ToString());
                settings.SetSetting("/Settings/Samples/Columns/Volume/Width", volume.Width.ToString());
                settings.SetSetting("/Settings/Samples/Columns/Injections/Width", injections.Width.ToString());
                settings.SetSetting("/Settings/Samples/Columns/SampleType/Width", sampleType.Width.ToString());
                settings.SetSetting("/Settings/Samples/Columns/Method/Width", method.Width.ToString());
                settings.SetSetting("/Settings/Samples/Columns/RunTime/Width", runTime.Width.ToString());
                settings.SetSetting("/Settings/Samples/Columns/Location/DisplayIndex", location.DisplayIndex.ToString());
                settings.SetSetting("/Settings/Samples/Columns/SampleName/DisplayIndex", sampleName.DisplayIndex.ToString());
                settings.SetSetting("/Settings/Samples/Columns/Volume/DisplayIndex", volume.DisplayIndex.ToString());
                settings.SetSetting("/Settings/Samples/Columns/Injections/DisplayIndex", injections.DisplayIndex.ToString());
                settings.SetSetting("/Settings/Samples/Columns/SampleType/DisplayIndex", sampleType.DisplayIndex.ToString());
                settings.SetSetting("/Settings/Samples/Columns/Method/DisplayIndex", method.DisplayIndex.ToString());
                settings.SetSetting("/Settings/Samples/Columns/RunTime/DisplayIndex", runTime.DisplayIndex.ToString());
            }
        }

        #region Context Menus

        /// <summary>
        /// Inserts an empty Injection before the current cell's row, unless the pressed row is the
        /// new row. It then rebuilds the grid, makes column 0 of the pressed row current and fills
        /// its empty cells with defaults. The list is marked modified even when no row is inserted.
        /// </summary>
        private void insertRow_Click(object sender, System.EventArgs e)
        {
            SetModified();
            string oldXml = dataSet1.GetXml();
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(oldXml);
            XmlNode root = doc.DocumentElement;
            if (!dataGridView1.Rows[rowIndexFromMouseDown].IsNewRow)
            {
                int i = 0;
                if (dataGridView1.CurrentCell != null)
                    i = dataGridView1.CurrentCell.RowIndex;
                XmlNode newNode = doc.CreateElement("Injection");
                // Elements missing from the new node show as empty cells, which SetRowDefaults
                // then fills.
                root.InsertBefore(newNode, root.ChildNodes[i]);
            }
            UpdateGrid(root.OuterXml);
            dataGridView1.CurrentCell = dataGridView1[0, rowIndexFromMouseDown];
            SetRowDefaults(rowIndexFromMouseDown);
        }

        /// <summary>
        /// Removes the current row's node. The index is found through the bound DataRow in the
        /// Injection table, so it matches the XML position even in a sorted grid.
        /// </summary>
        private void deleteRow_Click(object sender, EventArgs e)
        {
            SetModified();
            Int32 myRow = dataGridView1.CurrentCell.RowIndex;
            if (!dataGridView1.Rows[myRow].IsNewRow)
            {
                string oldXml = dataSet1.GetXml();
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(oldXml);
                XmlNode root = doc.DocumentElement;
                root.RemoveChild(root.ChildNodes[dataSet1.Tables["Injection"].Rows.IndexOf(((DataRowView)dataGridView1.Rows[myRow].DataBoundItem).Row)]);
                UpdateGrid(root.OuterXml);
                dataGridView1.CurrentCell = dataGridView1[0, rowIndexFromMouseDown];
            }
        }

        /// <summary>
        /// Copies the current row to the clipboard as tab-separated text, then removes it. Fields
        /// follow display order with the path column's position skipped, giving seven fields, each
        /// followed by a tab. The row is removed from the XML as in deleteRow_Click and the grid is
        /// rebuilt.
        /// </summary>
        private void cutRow_Click(object sender, EventArgs e)
        {
            SetModified();
            string oldXml = dataSet1.GetXml();
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(oldXml);
            Int32 myRow = dataGridView1.CurrentCell.RowIndex;
            XmlNode root = doc.DocumentElement;
            string copyText = string.Empty;
            Dictionary<int, int> displayDict = new Dictionary<int, int>();
            foreach (DataGridViewColumn col in dataGridView1.Columns)
            {
                // Maps display index to column index, so position 0 is whichever column the user
                // put first.
                displayDict.Add(col.DisplayIndex, col.Index);
            }
            Dictionary<int, string> copyDict = new Dictionary<int, string>();
            foreach (DataGridViewCell cell in dataGridView1.Rows[myRow].Cells)
            {
                copyDict.Add(cell.ColumnIndex, cell.Value.ToString());
            }
            for (int i = 0; i < displayDict.Count; i++)
            {
                if (i == (int)Column.MethodFilePath)
                {
                    continue;
                }
                copyText += copyDict[displayDict[i]] + "\t";
            }
            root.RemoveChild(root.ChildNodes[dataSet1.Tables["Injection"].Rows.IndexOf(((DataRowView)dataGridView1.Rows[myRow].DataBoundItem).Row)]);
            Clipboard.SetDataObject(copyText);
            UpdateGrid(root.OuterXml);
            dataGridView1.CurrentCell = dataGridView1[0, rowIndexFromMouseDown];
        }

        /// <summary>
        /// Produces the same text as cutRow_Click without removing the row. Failures, such as a
        /// null cell value, are ignored and leave the clipboard unchanged.
        /// </summary>
        private void copyRow_Click(object sender, EventArgs e)
        {
            try
            {
                string oldXml = dataSet1.GetXml();
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(oldXml);
                Int32 myRow = dataGridView1.CurrentCell.RowIndex;
                XmlNode root = doc.DocumentElement;
                string copyText = string.Empty;
                Dictionary<int, int> displayDict = new Dictionary<int, int>();
                foreach (DataGridViewColumn col in dataGridView1.Columns)
                {
                    displayDict.Add(col.DisplayIndex, col.Index);
                }
                Dictionary<int, string> copyDict = new Dictionary<int, string>();
                foreach (DataGridViewCell cell in dataGridView1.Rows[myRow].Cells)
                {
                    copyDict.Add(cell.ColumnIndex, cell.Value.ToString());
                }
                for (int i = 0; i < displayDict.Count; i++)
                {
                    if (i == (int)Column.MethodFilePath)
                    {
                        continue;
                    }
                    copyText += copyDict[displayDict[i]] + "\t";
                }
                Clipboard.SetDataObject(copyText);
            }
            catch (Exception exc)
            {
            }
        }

        /// <summary>
        /// Turns clipboard text into Injection nodes, one per non-empty line, taking fields in
        /// display order as copyRow_Click writes them. On the new row the nodes are appended; on
        /// any other row they are inserted after it and the row itself is removed, so the paste
        /// replaces it. The method name field becomes a full path, so "Iso" gives
        /// ProjectDirectory\Iso.method.
        /// </summary>
        private void pasteRow_Click(object sender, EventArgs e)
        {
            SetModified();
            string oldXml = dataSet1.GetXml();
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(oldXml);
            Int32 myRow = rowIndexFromMouseDown;
            bool pasteAtEnd = dataGridView1.Rows[myRow].IsNewRow;
            // The row's place in the list, which a sorted grid does not show in order.
            if (!pasteAtEnd)
                myRow = dataSet1.Tables["Injection"].Rows.IndexOf(((DataRowView)dataGridView1.Rows[myRow].DataBoundItem).Row);
            XmlNode root = doc.DocumentElement;

            IDataObject iData = Clipboard.GetDataObject();
            String pasteText = (String)iData.GetData(DataFormats.Text);
            try
            {
                Dictionary<int, int> displayDict = new Dictionary<int, int>();
                string[] seperator = { "\t" };
                // Lines are split on '\n' only.
                string[] pasteRows = pasteText.Split('\n');
                string method = string.Empty;
                for (int r = 0; r < pasteRows.Length; r++)
                {
                    //skip empty rows
                    if (pasteRows[r] == string.Empty)
                    {
                        continue;
                    }
                    string row = pasteRows[r];
                    string[] cells = row.Split(seperator, StringSplitOptions.None);
                    XmlNode rowNode = doc.CreateElement("Injection");
                    int index = 0;
                    for (int c = 0; c < dataGridView1.Columns.Count; c++)
                    {
                        try
                        {
                            if (dataGridView1.Columns[c].Visible == false)
                                continue;

                            // columnOrderArray.IndexOf(c) is the column shown at display position
                            // c, so the field index counts visible columns in display order.
                            if (columnOrderArray.IndexOf((int)c) == (int)Column.Method)
                            {
                                XmlNode methodNode = rowNode.SelectSingleNode("Method");
                                method = ProjectDirectory + "\\" + cells[index] + MethodsExtension;
                                if (methodNode != null)
                                {
                                    methodNode.InnerText = method;
                                }
                                else
                                {
                                    methodNode = doc.CreateElement("Method");
                                    methodNode.InnerText = method;
                                    rowNode.AppendChild(methodNode);
                                }
                            }
                            // Columns without a DataPropertyName, such as the method-name column,
                            // add no element.
                            string text = dataGridView1.Columns[columnOrderArray.IndexOf((int)c)].DataPropertyName;
                            if (text != String.Empty)
                            {
                                XmlNode node = doc.CreateElement(text);
                                node.InnerText = cells[index];
                                rowNode.AppendChild(node);
                            }
                        }
                        catch (Exception exc) { }
                        // The field index advances even when a column throws, keeping later fields
                        // aligned.
                        index++;
                    }
                    // Pasting two lines onto list position 2 inserts them at positions 3 and 4;
                    // removing row 2 then leaves them at 2 and 3.
                    if (pasteAtEnd)
                        root.AppendChild(rowNode);
                    else
                        root.InsertAfter(rowNode, root.ChildNodes[myRow + r]);
                }
                if (!pasteAtEnd)
                    root.RemoveChild(root.ChildNodes[myRow]);
            }
            catch (Exception ex) { }
            // Failures are ignored, and the grid is rebuilt from whatever XML resulted.
            UpdateGrid(root.OuterXml);
            dataGridView1.CurrentCell = dataGridView1[0, rowIndexFromMouseDown];
        }

        /// <summary>
        /// Validates every cell of a real row when the row loses focus, without cancelling.
        /// </summary>
        private void dataGridView1_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                foreach (DataGridViewCell c in dataGridView1.Rows[e.RowIndex].Cells)
                {
                    if ((!dataGridView1.Rows[e.RowIndex].IsNewRow))
                        ValidateCell(c);
                }
            }
            catch (System.Exception exc)
            {
                TraceLog.WriteException(exc, "dataGridView1_RowValidating");
            }
        }

        private void ValidateRows()
        {
            foreach (DataGridViewRow r in dataGridView1.Rows)
            {
                ValidateRow(r);
            }
        }

        /// <summary>
        /// ValidateCell runs for every cell except those of the new row.
        /// </summary>
        private void ValidateRow(DataGridViewRow row)
        {
            foreach (DataGridViewCell cell in row.Cells)
            {
                // Don't validate the empty, new row.
                if (!row.IsNewRow) ValidateCell(cell);
            }
        }

        /// <summary>
        /// Reloads dataSet1 from the XML while keeping the grid's scroll position. It then refills
        /// method names from their paths (each data row needs one), restyles and validates every
        /// row. The grid stays bound, so clearing and reading the dataset refreshes its rows.
        /// </summary>
        private void UpdateGrid(string xml)
        {
            // Captured before the reload resets the scroll position.
            int first = dataGridView1.FirstDisplayedScrollingRowIndex;
            dataSet1.Clear();
            dataSet1.ReadXml(new StringReader(xml));
            dataGridView1.Update();
            for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
            {
                // The path column, whatever its display position.
                dataGridView1.Rows[i].Cells[(int)Column.Method].Value = GetFileName(dataGridView1.Rows[i].Cells[(int)Column.MethodFilePath].Value.ToString());
            }
            UpdateAllRowsStyle();
            this.ValidateRows();
            // Puts the row that was at the top before the rebuild back at the top.
            dataGridView1.FirstDisplayedScrollingRowIndex = first;
        }

        /// <summary>
        /// Paste is offered whenever the clipboard holds non-empty text, not only text copied from
        /// this grid.
        /// </summary>
        private void pasteRow_Update(Object sender, EventArgs e)
        {
            MenuCommand command = (MenuCommand)sender;
            bool enabled = false;
            IDataObject iData = Clipboard.GetDataObject();
            String pasteText = (String)iData.GetData(DataFormats.Text);
            try
            {
                if (!String.IsNullOrEmpty(pasteText))
                    enabled = true;
            }
            catch (Exception exc) { }
            command.Enabled = enabled;
        }

        /// <summary>
        /// Cut, copy and delete are disabled on the new row.
        /// </summary>
        private void cutRow_Update(Object sender, EventArgs e)
        {
            MenuCommand command = (MenuCommand)sender;
            command.Enabled = !dataGridView1.Rows[rowIndexFromMouseDown].IsNewRow;
        }

        private void copyRow_Update(Object sender, EventArgs e)
        {
            MenuCommand command = (MenuCommand)sender;
            command.Enabled = !dataGridView1.Rows[rowIndexFromMouseDown].IsNewRow;
        }

        private void deleteRow_Update(Object sender, EventArgs e)
        {
            MenuCommand command = (MenuCommand)sender;
            command.Enabled = !dataGridView1.Rows[rowIndexFromMouseDown].IsNewRow;
        }
        #endregion

        /// <summary>
        /// Vertical scrolling with a mouse button held on the grid stops the view from following
        /// the running row until the next start.
        /// </summary>
        private void dataGridView1_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.ScrollOrientation == ScrollOrientation.VerticalScroll && isMouseDown)
                scrollWithCurrentRow = false;
        }

        private void dataGridView1_MouseUp(object sender, MouseEventArgs e)
        {
            isMouseDown = false;
        }

        /// <summary>
        /// Hides the combo buttons again when leaving the row.
        /// </summary>
        private void dataGridView1_RowLeave(object sender, DataGridViewCellEventArgs e)
        {
            foreach (DataGridViewCell c in this.dataGridView1.Rows[e.RowIndex].Cells)
            {
                DataGridViewComboBoxCell cc = c as DataGridViewComboBoxCell;
                if (cc != null)
                {
                    cc.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                }
            }
        }

        /// <summary>
        /// Pressing the splitter fixes it, which turns off the built-in drag. MouseMove then moves
        /// it by hand, and MouseUp returns focus to the control that had it.
        /// </summary>
        private void splitContainer1_MouseDown(object sender, MouseEventArgs e)
        {
            focusedControl = GetFocusedControl(this.Controls);
            ((SplitContainer)sender).IsSplitterFixed = true;
        }

        private void splitContainer1_MouseUp(object sender, MouseEventArgs e)
        {
            if (focusedControl != null)
            {
                focusedControl.Focus();
                focusedControl = null;
            }
            ((SplitContainer)sender).IsSplitterFixed = false;
        }

        /// <summary>
        /// While the splitter is fixed and the left button is held, it follows the pointer within
        /// the container, excluding both edges. If the button was released elsewhere, the splitter
        /// is unfixed.
        /// </summary>
        private void splitContainer1_MouseMove(object sender, MouseEventArgs e)
        {
            if (((SplitContainer)sender).IsSplitterFixed)
            {
                if (e.Button.Equals(MouseButtons.Left))
                {
                    if (((SplitContainer)sender).Orientation.Equals(Orientation.Vertical))
                    {
                        if (e.X > 0 && e.X < ((SplitContainer)sender).Width)
                        {
                            ((SplitContainer)sender).SplitterDistance = e.X;
                        }
                    }
                    else
                    {
                        if (e.Y > 0 && e.Y < ((SplitContainer)sender).Height)
                        {
                            ((SplitContainer)sender).SplitterDistance = e.Y;
                        }
                    }
                }
                else
                {
                    ((SplitContainer)sender).IsSplitterFixed = false;
                }
            }
        }

        /// <summary>
        /// Depth-first search for the focused control, following only the child that contains
        /// focus. Returns null when no control has focus.
        /// </summary>
        private Control GetFocusedControl(Control.ControlCollection controls)
        {
            // Runs recursivly through the Controls-Collection 
            // to find the focused Control.
            foreach (Control control in controls)
            {
                if (control.Focused)
                {
                    return control;
                }
                if (control.ContainsFocus == true)
                {
                    return GetFocusedControl(control.Controls);
                }
            }
            return null;
        }

        /// <summary>
        /// Prints the grid as plain text in landscape: headers, then every row including the new
        /// row, in column index order. Values are separated by four spaces, and the path column is
        /// left out. Printing happens only after the print dialog returns OK.
        /// </summary>
        public void OnFilePrint(object sender, EventArgs e)
        {
            AcquityPrintDocument pr = new AcquityPrintDocument(Properties.Resources.PrintTitle);
            pr.DefaultPageSettings.Landscape = true;
            string titles = string.Empty;
            foreach (DataGridViewColumn theColumn in this.dataGridView1.Columns)
            {
                if (theColumn.Index == (int)Column.MethodFilePath)
                    continue;
                titles += theColumn.HeaderText + "    ";
            }
            titles += "\r\n";
            foreach (DataGridViewRow gridRow in this.dataGridView1.Rows)
            {
                foreach (DataGridViewCell gridCell in gridRow.Cells)
                {
                    if (gridCell.ColumnIndex == (int)Column.MethodFilePath)
                        continue;
                    titles += gridCell.FormattedValue + "    ";
                }
                titles += "\r\n";
            }
            pr.AddText(titles);

            PrintDialog printDialog = new PrintDialog();
            printDialog.Document = pr;
            DialogResult PrinterSettingsResult = printDialog.ShowDialog();
            if (PrinterSettingsResult == System.Windows.Forms.DialogResult.OK)
            {
                pr.PrinterSettings = printDialog.PrinterSettings;
                pr.Print();
            }
        }

        /// <summary>
        /// The caption marker is the only modified flag.
        /// </summary>
        bool IsModified()
        {
            return currentFile.Contains(Properties.Resources.ModifiedIndicator);
        }

        /// <summary>
        /// Asks whether to save a modified list. Yes saves through OnFileSave (Save As for untitled
        /// lists); No drops the changes.
        /// </summary>
        private void SaveModifiedMethod()
        {
            if (IsModified())
            {
                string body = Properties.Resources.SamplesChanged + Environment.NewLine +
                                       Environment.NewLine + Properties.Resources.SaveChanges;
                if (AcquityMessageBox.Show(body, Properties.Resources.Caption_Samples,
                    MessageBoxButtons.YesNo, AcquityMessageBox.MessageType.Question) == DialogResult.Yes)
                {
                    OnFileSave(null, null);
                }
            }
        }

        /// <summary>
        /// Having a handler, even an empty one, keeps DataGridView from showing its default error
        /// dialog, so data errors are dropped.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// Restyles and then revalidates every row, since restyling can clear or lock cells.
        /// </summary>
        private void UpdateAllRowsStyle()
        {
            foreach (DataGridViewRow r in dataGridView1.Rows)
            {
                UpdateSingleRowStyle(r, false);
            }
            this.ValidateRows();
        }

        /// <summary>
        /// Sets the style and read-only state of the editable cells, and empties them for
        /// Equilibrate and Condition Column rows. While any row runs (currentlyRunningRow is not
        /// 0), those cells are locked in every row, and the running row gets the highlight, which
        /// overrides the disabled shading.
        /// </summary>
        private void UpdateSingleRowStyle(DataGridViewRow row, bool leaveSampleTypeAlone)
        {
            DataGridViewCellStyle style = normalRowStyle;
            bool isFocused = false;
            // set style of all cells in the row unless the cell is the sample type 
            if (currentlyRunningRow != 0)
            {
                isFocused = true;
                if (currentlyRunningRow - 1 == row.Index)
                {
                    style = highlightedRowStyle;
                }
            }
            bool disabled = false;
            // Uses the edited text, so a type just chosen in the combo counts.
            string type = row.Cells[(int)Column.SampleType].EditedFormattedValue.ToString();
            if (type == Properties.Resources.Equilibrate || type == Properties.Resources.ConditionColumn)
                disabled = true;
            row.Cells[(int)Column.Injections].Style = (disabled ? disabledStyle : style);
            row.Cells[(int)Column.Location].Style = (disabled ? disabledStyle : style);
            row.Cells[(int)Column.Method].Style = style;
            row.Cells[(int)Column.MethodFilePath].Style = style;
            row.Cells[(int)Column.RunTime].Style = style;
            row.Cells[(int)Column.SampleName].Style = (disabled ? disabledStyle : style);
            // leaveSampleTypeAlone keeps the type cell's style unchanged while its combo is being
            // edited.
            if (!leaveSampleTypeAlone)
                row.Cells[(int)Column.SampleType].Style = style;
            row.Cells[(int)Column.Volume].Style = (disabled ? disabledStyle : style);
            if (style == highlightedRowStyle)
            {
                row.Cells[(int)Column.Injections].Style = style;
                row.Cells[(int)Column.Location].Style = style;
                row.Cells[(int)Column.Volume].Style = style;
                row.Cells[(int)Column.SampleName].Style = style;
            }
            // ro is false when neither condition applies, so cells locked by a run or by the type
            // become editable again.
            bool ro = (disabled || isFocused);
            row.Cells[(int)Column.Injections].ReadOnly = ro; row.Cells[(int)Column.Location].ReadOnly = ro;
            row.Cells[(int)Column.Volume].ReadOnly = ro; row.Cells[(int)Column.SampleName].ReadOnly = ro;
            if (disabled)
            {
                // The cleared values reach the bound data and are saved empty; ValidateCell passes
                // these cells because they are read-only.
                row.Cells[(int)Column.Injections].Value = string.Empty;
                row.Cells[(int)Column.Location].Value = string.Empty;
                row.Cells[(int)Column.Volume].Value = string.Empty;
                row.Cells[(int)Column.SampleName].Value = string.Empty;
            }
        }

        /// <summary>
        /// Adds the marker once; later calls see it and do nothing.
        /// </summary>
        void SetModified()
        {
            if (!IsModified()) SetFormCaption(currentFile + Properties.Resources.ModifiedIndicator);
        }

        /// <summary>
        /// Refreshes the display-order snapshot that paste relies on.
        /// </summary>
        private void dataGridView1_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            columnOrderArray.Clear();
            foreach (DataGridViewColumn col in dataGridView1.Columns) columnOrderArray.Add(col.DisplayIndex);

        }
        private void dataGridView1_NewRowNeeded(object sender, DataGridViewRowEventArgs e)
        {

        }

        /// <summary>
        /// Fills defaults for the current row when rows are added outside a file load.
        /// SetRowDefaults fills only empty cells, so rows restored by UpdateGrid keep their values.
        /// </summary>
        private void dataGridView1_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if (dataGridView1.CurrentCell != null && !bloadSample)
            {
                    SetRowDefaults(dataGridView1.CurrentCell.RowIndex);
            }
        }

        /// <summary>
        /// IMRUClient entry point for opening a recent file; it behaves like choosing the file from
        /// the File menu.
        /// </summary>
        public void OpenMRUFile(string fileName)
        {
            OpenFile(fileName);
        }
    }
}
