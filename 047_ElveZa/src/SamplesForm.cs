/*
 * Edits and runs sample lists: a DataGridView bound to a DataSet read from sample-list XML, in
 * which each Injection element is one grid row. Edits that change the list's structure (insert,
 * delete, cut, paste, drag) work on the DataSet's XML as an XmlDocument and then rebind through
 * UpdateGrid and BindSamples, which restore method names, row styles and validation. Files are
 * saved with invariant numbers and fixed English sample-type words, and loaded back into the
 * application's numeric format and the resource texts. Starting a run reads the saved file,
 * expands well ranges in FillSampleList and passes the result, with the method files it
 * references, to the instrument system. A realtime thread then drives UpdateSampleListState, which
 * locks the grid and highlights the running row, while the caption text in currentFile holds both
 * the file name and the unsaved-changes mark.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Printing;

using System.Drawing;
using AcquityMessageBox = ElveZa.AcquityMessageBox;

namespace ElveZa
{

    /// <summary>
    /// Form for editing and running sample lists.
    /// </summary>
    public class SamplesForm: ConsoleForm, IMRUClient
    {

        #region Control Variables
        /// <summary>
        /// File extension of sample lists. It is appended to currentFile when the form saves or
        /// starts a run, and it is passed twice into the file dialogs' filter format.
        /// </summary>
        private const string SamplesExtension = ".samples";
        /// <summary>
        /// Extension that PopulateMethods searches for in ProjectDirectory to fill the Method
        /// column's choices; pasteRow_Click also appends the same text to rebuild a path from a
        /// bare name.
        /// </summary>
        private const string MethodsExtension = ".method";

        /// <summary>
        /// The hosting form, cast from the constructor's parent. SetFormCaption writes the visible
        /// caption through it, so the cast must succeed before any caption is set.
        /// </summary>
        private IParentForm iParentForm;

        private Crownwood.DotNetMagic.Menus.MenuControl topMenu;                                  // the top menu (if any)
        private Crownwood.DotNetMagic.Menus.PopupMenu rowHeaderPopupMenu;
        /// <summary>
        /// Holds the location where the mouse was clicked as needed to position popup menu
        /// </summary>
        private Point mouseDownPoint;      

        /// <summary>
        /// Holds the directory where the usr wants to store samples.
        /// </summary>
		private static string projectDirectory;

        /// <summary>
        /// Holds an array of the method files.  Is used to populate the combo box that is placed
        /// in the method cell.
        /// </summary>
        private string[] methods;

        /// <summary>
        /// Filter for the open and save dialogs, built once in the constructor from a resource
        /// format with SamplesExtension as both arguments.
        /// </summary>
        private string fileFilter;

        /// <summary>
        /// Area around the mouse-down point that the pointer must leave before a row drag starts.
        /// It is Rectangle.Empty when the press was not on the header of a data row, and that
        /// blocks dragging.
        /// </summary>
        private Rectangle dragBoxFromMouseDown;
        /// <summary>
        /// Grid row under the last mouse press. Dragging, inserting, pasting, the row menu's Update
        /// handlers and the current cell after a rebind all use it, so it must point at an existing
        /// row when the menu opens.
        /// </summary>
        private int rowIndexFromMouseDown;
        /// <summary>
        /// Row under the pointer when a drag is dropped. It can equal the number of data rows when
        /// the drop lands on the new row, and DragDrop clamps it.
        /// </summary>
        private int rowIndexOfItemUnderMouseToDrop;
        /// <summary>
        /// Most-recent-file list, created in SamplesForm_Load. file_PopupStart copies its entries
        /// into the File menu, and OpenFile adds to it or removes from it.
        /// </summary>
        private MRUManager mruManager;
        /// <summary>
        /// File menu, kept so that file_PopupStart can rewrite its MRU section each time the menu
        /// opens.
        /// </summary>
        private Crownwood.DotNetMagic.Menus.MenuCommand file;
        /// <summary>
        /// Separators that bracket the MRU entries in the File menu. file_PopupStart finds them by
        /// their Tag values "1" and "2", not by position, because the entries between them change
        /// in number.
        /// </summary>
        private Crownwood.DotNetMagic.Menus.MenuCommand mnu_separator1;
        private Crownwood.DotNetMagic.Menus.MenuCommand mnu_separator2;
        private DataGridView dataGridView1;
        private FlowLayoutPanel controlPanelPanel;
        private DataSet dataSet1;
        private ConsoleLabel sampleListStatus;
        private System.Windows.Forms.Timer timer1;
        private SplitContainer splitContainer1;
        private ConsoleLabel sampleListError;
        private DataGridViewTextBoxColumn location;
        private DataGridViewTextBoxColumn sampleName;
        private DataGridViewTextBoxColumn volume;
        private DataGridViewTextBoxColumn injections;
        private DataGridViewComboBoxColumn sampleType;
        private DataGridViewComboBoxColumn method;
        private DataGridViewTextBoxColumn runTime;
        private DataGridViewTextBoxColumn MethodFile;
        
#pragma warning disable 414
		/// <summary>
		/// Toolbar built by AddToolbar. UpdateSampleListState switches its Start, Stop and Pause
		/// buttons by name, and the realtime display handler switches its Stop Flow button.
		/// </summary>
		public ConsoleToolBar toolbar = null;                          // the toolbar for the form
        /// <summary>
        /// Set on the first activation so that the blank list and the realtime updates are set up
        /// only once.
        /// </summary>
        private bool activated = false;
        private InstrumentSystemClient instrumentSystemClient = null;
        private IInternalInstrumentSystem internalInstrumentSystem = null;
        /// <summary>
        /// Cell styles shared by all rows. UpdateSingleRowStyle assigns these instances directly
        /// and compares against highlightedRowStyle by reference to tell the running row apart.
        /// </summary>
        private DataGridViewCellStyle normalRowStyle = new DataGridViewCellStyle();
        private DataGridViewCellStyle highlightedRowStyle = new DataGridViewCellStyle();
        private DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
        private DataGridViewCellStyle disabledStyle = new DataGridViewCellStyle();
        /// <summary>
        /// Shown name of the open list. SetModified appends the modified indicator to it and
        /// IsModified looks for that indicator, so this one string also serves as the
        /// unsaved-changes flag.
        /// </summary>
        private string currentFile = string.Empty;
        private DataGridViewCell currentCell = null;




        /// <summary>
        /// Sample-set state seen at the previous status update. UpdateSampleListState acts on the
        /// change from this state to the current one, and it starts as Unknown so the first update
        /// counts as a change.
        /// </summary>
        private SampleSetState lastSampleSetState = SampleSetState.Unknown;
        /// <summary>
        /// Row number of the running injection as reported by GetInjectionStatus, counting from 1.
        /// 0 means no run; any other value makes UpdateSingleRowStyle lock every row.
        /// </summary>
        private int currentlyRunningRow = 0;
        /// <summary>
        /// Running row already restyled. It is -1 before a run so that the first status update
        /// restyles from the top.
        /// </summary>
        private int lastRow = -1;

        /// <summary>
        /// True if the mouse button is down on the grid view
        /// </summary>
        private bool isMouseDown = false;
        /// <summary>
        /// Keeps the running row scrolled into view. It is cleared when the user scrolls with the
        /// mouse button down and set again when a new run starts.
        /// </summary>
        private bool scrollWithCurrentRow = true;

        /// <summary>
        /// object dispatch popup menu handling with a thread
        /// </summary>
        private RealtimeThread realtimeThread = null;

        /// <summary>
        /// Holds an instance of the sample type combox used in the grid.  Note that the drop down of this
        /// control will be destroyed and recreated after VR control with a different grid cell selected.
        /// </summary>
        private ComboBox sampleTypeComobBox = null;

        /// <summary>
        /// Holds an instance of the method combox used in the grid.  Note that the drop down of this
        /// control will be destroyed and recreates after VR control with a different grid cell selected.
        /// </summary>
        private ComboBox methodComboBox = null;

        /// <summary>
        /// Holds the control that was focused when the mouse was down for use
        /// when the the splitter is finally released.
        /// </summary>
        private Control focusedControl = null;


        /// <summary>
        /// True while OpenFile loads a list, so that dataGridView1_RowsAdded does not fill defaults
        /// into the rows being read.
        /// </summary>
        private bool bloadSample = false;


        /// <summary>
        /// Plate layouts keyed by plate position, rebuilt on each activation from the instrument's
        /// plate setup. When it is empty, any Location text passes validation and new rows get a
        /// plain row number.
        /// </summary>
        private Dictionary<int, PlateDefinition> platesDictionary = new Dictionary<int, PlateDefinition>();


        /// <summary>
        /// In .NET the display order is set when a column is moved.  Therefore the old cell->
        /// column mapping is lost.  To solve this this array will be populated with the display
        /// order prior to the column movement.
        /// </summary>
        private ArrayList columnOrderArray = new ArrayList();

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        #endregion
        #region Constructor
        /// <summary>
		/// Constructor 
		/// </summary>
		public SamplesForm(Form parent)
        {

            // Any failure during setup is shown, and the form opens with whatever was set up
            // before the failure.
            try
            {
                // Designer setup must run first, because the columns, grid and data set it creates
                // are used by every step below.
                InitializeComponent();

                // The client is also published through SamplesGlobals so that code outside this
                // form can reach it.
                instrumentSystemClient = new InstrumentSystemClient();
                SamplesGlobals.instrumentSystemClient = instrumentSystemClient;

                //Add a Sample Type combo columns
                sampleType.Items.Add(Properties.Resources.Samples);
                // The four sample-type choices are resource texts. SaveXml maps them to fixed
                // English words and LoadSampleList maps them back, so the file content does not
                // depend on the display language.
                sampleType.Items.Add(Properties.Resources.Standards);
                sampleType.Items.Add(Properties.Resources.Equilibrate);
                sampleType.Items.Add(Properties.Resources.ConditionColumn);

                // The resource format receives SamplesExtension for both of its arguments.
                fileFilter = String.Format(Properties.Resources.Samples_FileFilter, SamplesExtension, SamplesExtension);

                // Options XML for the instrument system. The machine name serves as both machine
                // and system name, and one Instrument element is added per remote interface in
                // their order, so two instruments give two Instrument elements.
                string instrumentSystemXml =
                     @"<Options>" +
                      @"<MachineName>" + Environment.MachineName + @"</MachineName>" +
                      @"<SystemName>" + Environment.MachineName + @"</SystemName>" +
                      @"<Instruments>";
                ElveZa.Remote.IInstrumentBase[] instruments = Globals.s_IRemote.RemoteInterfaces;
                foreach (ElveZa.Remote.IInstrumentBase instrument in instruments)
                {
                    instrumentSystemXml = instrumentSystemXml + @"<Instrument>" + instrument.Name + @"</Instrument>";
                }
                instrumentSystemXml = instrumentSystemXml + @"</Instruments>" +
                      @"<HideAdditionalDataTabs>true</HideAdditionalDataTabs>" +
                      @"<RunTimeInMethod>false</RunTimeInMethod>" +
                      @"</Options>";
                // The client gets the remote interface and these options before any other call is
                // made on it.
                instrumentSystemClient.Initialize(Globals.s_IRemote, instrumentSystemXml);
                internalInstrumentSystem = instrumentSystemClient;

                // The parent must implement IParentForm. If the cast fails, setup stops here and
                // the catch below shows the error.
                iParentForm = (IParentForm)parent;

                // create the top menu items
                topMenu = AddMenu(this);

                // create the toolbar items
                toolbar = AddToolbar(this);

                //set up the popup menu
                rowHeaderPopupMenu = new Crownwood.DotNetMagic.Menus.PopupMenu();
                // Order matters here. Index 1 is Delete, 2 is a separator, and 3, 4 and 5 are Cut,
                // Copy and Paste; the Update handlers below are attached by those indexes.
                rowHeaderPopupMenu.MenuCommands.AddRange(new Crownwood.DotNetMagic.Menus.MenuCommand[] {
                    new Crownwood.DotNetMagic.Menus.MenuCommand(Properties.Resources.Popup_InsertRow, new EventHandler(insertRow_Click)),
                    new Crownwood.DotNetMagic.Menus.MenuCommand(Properties.Resources.Popup_DeleteRow, new EventHandler(deleteRow_Click)),
                    new Crownwood.DotNetMagic.Menus.MenuCommand("-"),
                    new Crownwood.DotNetMagic.Menus.MenuCommand(Properties.Resources.Popup_CutRow, new EventHandler(cutRow_Click)),
                    new Crownwood.DotNetMagic.Menus.MenuCommand(Properties.Resources.Popup_CopyRow, new EventHandler(copyRow_Click)),
                    new Crownwood.DotNetMagic.Menus.MenuCommand(Properties.Resources.Popup_PasteRow, new EventHandler(pasteRow_Click))});

                rowHeaderPopupMenu.MenuCommands[5].Update +=
                    new System.EventHandler(pasteRow_Update);
                rowHeaderPopupMenu.MenuCommands[3].Update +=
                    new System.EventHandler(cutRow_Update);
                rowHeaderPopupMenu.MenuCommands[4].Update +=
                    new System.EventHandler(copyRow_Update);
                rowHeaderPopupMenu.MenuCommands[1].Update +=
                    new System.EventHandler(deleteRow_Update);

                // The project directory is read from the settings file, with the instruments'
                // Methods folder as the default.
                XmlSettings instrumentSettings = new XmlSettings(AcquitySettings.SettingsFilePath);
                try
                {
                    // Assigning through the property writes the value straight back to the
                    // settings file, so on a first run the default gets stored.
                    ProjectDirectory = instrumentSettings.GetSetting("/Settings/Samples/MethodDirectory", 
                        AcquitySettings.InstrumentsDirectory + @"\Methods");
                }
                finally
                {
                    if (instrumentSettings != null) instrumentSettings.Dispose();
                }
                // A missing directory is created so that PopulateMethods and the file dialogs can
                // use it.
                if (!Directory.Exists(ProjectDirectory)) Directory.CreateDirectory(ProjectDirectory);

                //Setup the grid view
                dataGridView1.AutoGenerateColumns = false;
                // The trailing new row is where the user starts a row and RowsAdded fills
                // defaults. UpdateGrid and OpenFile skip it by looping only to Rows.Count - 1.
                dataGridView1.AllowUserToAddRows = true;
                // Rows carry the grid's font themselves: under Mono a row inherits none, and
                // RowPostPaint draws the row number with the row's font.
                dataGridView1.RowTemplate.DefaultCellStyle.Font = dataGridView1.DefaultCellStyle.Font;
                dataGridView1.BackgroundColor = ConsoleStyles.GetColor(BackgroundStyleType.WizardBack);

                //setup the form controls
                ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Control);
                ConsoleStyles.ChangeBackground(topMenu, BackgroundStyleType.Control);
                ConsoleStyles.ChangeFont(topMenu, FontStyleType.Large);

                // Setup the default style for the row headers and how rows are highlighted
                normalRowStyle.BackColor = Color.White;
                normalRowStyle.SelectionBackColor = Color.White;
                normalRowStyle.SelectionForeColor = Color.Black;
                disabledStyle.BackColor = ConsoleStyles.GetColor(BackgroundStyleType.WizardBack);

                highlightedRowStyle.BackColor = Color.PaleGreen;
                highlightedRowStyle.SelectionBackColor = Color.PaleGreen;
                highlightedRowStyle.SelectionForeColor = Color.Black;
                // The running row is bold on pale green. Its selection colours equal its
                // background, so selecting it does not hide the highlight.
                Font currentFont = new Font(dataGridView1.DefaultCellStyle.Font,FontStyle.Bold);
                highlightedRowStyle.Font = currentFont;

                // Setup the default style for the headers
                dataGridView1.EnableHeadersVisualStyles = false;
                headerStyle.BackColor = ConsoleStyles.GetColor(BackgroundStyleType.Toolbar);
                headerStyle.ForeColor = ConsoleStyles.Fonts[(int)FontStyleType.Edit].color;
                headerStyle.Font = ConsoleStyles.GetFont(FontStyleType.Edit);
                dataGridView1.RowHeadersDefaultCellStyle = headerStyle;
                // Every column and row header shares the single headerStyle object.
                foreach (DataGridViewColumn column in dataGridView1.Columns)
                    column.HeaderCell.Style = headerStyle;
                foreach (DataGridViewRow row in dataGridView1.Rows)
                    row.HeaderCell.Style = headerStyle;

                // start up the page update thread
                realtimeThread = new RealtimeThread(this);
                realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
                realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);


                // Each instrument form manager can supply a control panel, which is shown beside
                // the grid. A manager that throws is skipped so that the others still load.
                for (int i = 0; i < Globals.InstrumentFormList.Keys.Count; i++)
                {
                    try
                    {
                        IFormManager formManager = (IFormManager)Globals.InstrumentFormList.GetByIndex(i);
                        UserControl pf = formManager.ControlPanel;
                        if (pf != null)
                        {
                            controlPanelPanel.Controls.Add(pf);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                
                // Hooked here rather than in the designer code so that method names are put back
                // after a column sort.
                dataGridView1.Sorted += new System.EventHandler(dataGridView1_Sorted);
            }
            catch (Exception ex)
            {
                AcquityMessageBox.Show(ex.Message, Properties.Resources.Caption_Samples, MessageBoxButtons.OK, AcquityMessageBox.MessageType.Error);
            }
        }
        #endregion

        /// <summary>
        /// Recomputes the method display name in the Method column from the full path in the
        /// MethodFilePath column for every row.
        /// </summary>
        private void dataGridView1_Sorted(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                // The Method column has no data property, so its names do not move with the rows
                // when they are reordered. Rows without a path are left unchanged.
                if (row.Cells[(int)Column.MethodFilePath].Value == null) continue;
                row.Cells[(int)Column.Method].Value = GetFileName(row.Cells[(int)Column.MethodFilePath].Value.ToString());
            }
        }

        /// <summary>
        /// Supplies an empty status object. The real state is read in UpdateSampleListState when
        /// the status is displayed.
        /// </summary>
        private void realtimeThread_RealTimeThreadEvent(out Object statusObject)
        {
            statusObject = string.Empty;
        }

        private void realtimeThread_DisplayStatusDataEvent(Object statusObject)
        {
            try
            {
                // Stop Flow follows the system's flow state. If reading that state fails, the
                // button stays as it was and the sample state is still updated.
                bool b = Globals.HasSystemFlow;
                toolbar.EnableButton(ConsoleToolBar.ToolButton.StopFlow, b);
            }
            catch
            {
            }
            UpdateSampleListState();
        }

        #region Properties
        /// <summary>
		/// Set the application's working directory.  This will be the dircetory
		/// where samples files are read from and written.  The samples file contains reference
        /// to the method.  This will also be where methods for this instrument are stored.
        /// In addition to this the console utlities need to have the same method directory
        /// so that Autoblend and other commands that take a file name parameter can
        /// work with methods from this instruments.
		/// </summary>
		public static string ProjectDirectory
		{
			// Every assignment is saved to the settings file, including the one made in the
			// constructor and each folder chosen in OnFileOpenProject.
			set
			{
				projectDirectory = value;

				// Write directory to INI file
                using (XmlSettings instrumentSettings = new XmlSettings(AcquitySettings.SettingsFilePath))
                {
                    instrumentSettings.SetSetting("/Settings/Samples/MethodDirectory", projectDirectory);
                }
			}
			get
			{
				return projectDirectory;
			}
		}
        #endregion
        

        /// <summary>
        /// Add the required menus to the menu bar
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public Crownwood.DotNetMagic.Menus.MenuControl AddMenu(Form f)
        {
            // Builds the menu bar and adds it to the given form; the constructor keeps the result
            // as topMenu.
            Crownwood.DotNetMagic.Menus.MenuControl menuControl = Globals.CreateMenu();
            menuControl.BackColor = f.BackColor;

            // Create the file menu and preload with a few items
            file = new Crownwood.DotNetMagic.Menus.MenuCommand(Properties.Resources.Menu_File);

            // Load up some more useful items
            mnu_separator1 = new Crownwood.DotNetMagic.Menus.MenuCommand("-");
            mnu_separator2 = new Crownwood.DotNetMagic.Menus.MenuCommand("-");
            // The tags let file_PopupStart find the separators again after MRU entries have
            // shifted their positions.
            mnu_separator1.Tag = "1";
            mnu_separator2.Tag = "2";
            Crownwood.DotNetMagic.Menus.MenuCommand popSamples = new Crownwood.DotNetMagic.Menus.MenuCommand(Properties.Resources.Menu_Samples);
            Crownwood.DotNetMagic.Menus.MenuCommand configure = new Crownwood.DotNetMagic.Menus.MenuCommand(Properties.Resources.Menu_Configure);
            Crownwood.DotNetMagic.Menus.MenuCommand maintain = new Crownwood.DotNetMagic.Menus.MenuCommand(Properties.Resources.Menu_Maintain);
            Crownwood.DotNetMagic.Menus.MenuCommand troubleshoot = new Crownwood.DotNetMagic.Menus.MenuCommand(Properties.Resources.Menu_Troubleshoot);
            // Configure and Maintain are shown but disabled. EnableControls later refers to File
            // and Troubleshoot by their positions 0 and 3 in this list.
            menuControl.MenuCommands.AddRange(new Crownwood.DotNetMagic.Menus.MenuCommand[] {
                    file,
                    configure,
                    maintain,
                    troubleshoot});
            configure.Enabled = false;
            maintain.Enabled = false;

            //File
            file.MenuCommands.AddRange(new Crownwood.DotNetMagic.Menus.MenuCommand[] {
                    new Crownwood.DotNetMagic.Menus.MenuCommand(Properties.Resources.Menu_NewSampleList, new System.EventHandler(this.OnFileNew)),
                    new Crownwood.DotNetMagic.Menus.MenuCommand(Properties.Resources.Menu_OpenSampleList, new System.EventHandler(this.OnFileOpen)),
                    new Crownwood.DotNetMagic.Menus.MenuCommand("-"),
                    new Crownwood.DotNetMagic.Menus.MenuCommand(Properties.Resources.Menu_SaveSampleList, new System.EventHandler(this.OnFileSave)),
                    new Crownwood.DotNetMagic.Menus.MenuCommand(Properties.Resources.Menu_SaveAsSampleList, new System.EventHandler(this.OnFileSaveAs)),
                    new Crownwood.DotNetMagic.Menus.MenuCommand(Properties.Resources.Menu_FilePrintSamples, new System.EventHandler(this.OnFilePrint)),
                    mnu_separator1,
                    new Crownwood.DotNetMagic.Menus.MenuCommand(Properties.Resources.Menu_OpenProject, new System.EventHandler(this.OnFileOpenProject))});

            // File menu generation.
			file.PopupStart += new Crownwood.DotNetMagic.Menus.CommandHandler(file_PopupStart);

            //Samples Menu
            popSamples.MenuCommands.AddRange(new Crownwood.DotNetMagic.Menus.MenuCommand[] {
                    new Crownwood.DotNetMagic.Menus.MenuCommand(Properties.Resources.Menu_SamplesStart, new System.EventHandler(this.OnSamplesStart)),
                    new Crownwood.DotNetMagic.Menus.MenuCommand(Properties.Resources.Menu_SamplesPause, new System.EventHandler(OnSamplesPause)),
                    new Crownwood.DotNetMagic.Menus.MenuCommand(Properties.Resources.Menu_SamplesStop, new System.EventHandler(OnSamplesStop))});

            //Maintenance Menu
            troubleshoot.MenuCommands.AddRange(new Crownwood.DotNetMagic.Menus.MenuCommand[] {
                    new Crownwood.DotNetMagic.Menus.MenuCommand(Properties.Resources.Menu_ResetSystem, new System.EventHandler(this.OnResetSystem)),
                    new Crownwood.DotNetMagic.Menus.MenuCommand("-")});

            // Troubleshoot gets the shared service items after Reset System, and a help menu is
            // added after the four menus.
            Globals.AddServiceMenuItems(troubleshoot);
            Globals.AddHelpMenu(menuControl);




            // make it show up...

            f.Controls.Add(menuControl);

            return menuControl;
        }


        /// <summary>
        /// Rebuilds the MRU section each time the File menu opens. Take the first opening, with
        /// eight items (New, Open, separator, Save, Save As, Print, separator 1, Open Project):
        /// separator 1 is found at 6, separator 2 is missing, so it is inserted at 7 before Open
        /// Project. Nothing lies between the separators to remove, and the MRU paths are inserted
        /// from 7 on.
        /// </summary>
        private void file_PopupStart(Crownwood.DotNetMagic.Menus.MenuCommand item)
        {
            // Nothing changes until the MRU manager exists, and an empty MRU list leaves the menu
            // as it is.
            if (mruManager == null || mruManager.mruList == null) return;

            if (mruManager.mruList.Count > 0)
            {
                // find indexes for separators and find MRU paths
                Crownwood.DotNetMagic.Menus.MenuCommandCollection mcc = file.MenuCommands;
                int iSep1 = -1;
                int iSep2 = -1;
                int i;
                for (i = 0; i < mcc.Count; ++i)
                    if ((string)mcc[i].Tag == "1") 
                    {
                        iSep1 = i;
                        break;
                    }
                // The search for separator 2 starts just after separator 1. If separator 2 is
                // missing, it is placed before the last item.
                if (++i < mcc.Count)
                {
                    for (; i < mcc.Count; ++i)
                        if ((string)mcc[i].Tag == "2") 
                        {
                            iSep2 = i;
                            break;
                        }
                    if (iSep2 < 0)
                    {
                        iSep2 = mcc.Count - 1;
                        mcc.Insert(iSep2, mnu_separator2);
                    }
                }

                // if there are old MRU entries, remove them
                for (i = iSep1 + 1; i < mcc.Count && ((string)mcc[i].Tag != "2"); )
                    file.MenuCommands.RemoveAt(i);

                // add MRU entries
				i = iSep1 + 1;
				// Entries are added in list order, and each opens its own text as a path through
				// onMRUSelected.
				foreach (string s in mruManager.mruList)
					file.MenuCommands.Insert(i++, new Crownwood.DotNetMagic.Menus.MenuCommand(s, new System.EventHandler(this.onMRUSelected)));
            }
        }



        /// <summary>
        /// Starts a run, or resumes one when the last state seen was Paused.
        /// </summary>
        private void OnSamplesStart(object sender, System.EventArgs e)
        {
            int queuePosition = 0;
            SystemState systemState = SystemState.Offline;
            instrumentSystemClient.GetState(out systemState, out queuePosition);

            // An overflowed fluidics state blocks the start; the message tells the user to reset
            // the system, which is offered in the Troubleshoot menu.
            if (systemState == SystemState.FluidicsOverflow)
            {
                string msgString = String.Format("{0}\n\n{1}", Properties.Resources.SamplesCannotStart,
                    Properties.Resources.TellUserToResetSystem);
                AcquityMessageBox.Show(this, msgString,
                    Properties.Resources.SamplesCannotStartCaption, MessageBoxButtons.OK,
                    AcquityMessageBox.MessageType.Information);
                return;
            }

            // A modified list must be saved first. A successful save retitles the caption without
            // the modified mark, so a mark that is still there means the dialog was cancelled or
            // the grid had errors, and the run does not start.
            if (IsModified())
            {
                // save the file first
                OnFileSaveAs(null, null);
                
                if (IsModified()) return; 
            }

            // Start the run
            if (lastSampleSetState == SampleSetState.Paused) internalInstrumentSystem.ResumeSampleSet();
            else
            {
                // A fresh run follows the running row again and restyles from the first row.
                scrollWithCurrentRow = true;
                lastRow = -1;

                // Get all the methods referenced in the sample set
                Dictionary<string, string> methods = new Dictionary<string, string>();
                
                // Each distinct method path used by a row is read once into methods, keyed by
                // path. Missing files and empty paths are left out.
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    if (row.Cells[(int)Column.MethodFilePath].Value == null) continue;
                    string fileName = row.Cells[(int)Column.MethodFilePath].Value.ToString();
                    if (methods.ContainsKey(fileName) || string.IsNullOrEmpty(fileName)) continue;
                    string xml = null;
                    if (File.Exists(fileName))
                    {
                        xml = File.ReadAllText(fileName);
                        methods.Add(fileName, xml);
                    }
                }
                // The saved file in ProjectDirectory named after the caption is what runs, not the
                // grid's contents. If that file does not exist, nothing is started.
                string samplesFileName = ProjectDirectory + "\\" + currentFile + SamplesExtension;
                if( File.Exists(samplesFileName))
                {
                    // Well ranges are expanded before the run XML and the method texts are handed
                    // to the instrument system.
                    string xml = FillSampleList( File.ReadAllText(samplesFileName));
                    internalInstrumentSystem.RunSampleSet(methods, xml);
                }                
            }
        }

        /// <summary>
        /// Stop, Pause and Resume go straight to the instrument system. The toolbar follows once
        /// UpdateSampleListState sees the new state.
        /// </summary>
        private void OnSamplesStop(object sender, System.EventArgs e)
        {
            internalInstrumentSystem.StopSampleSet();
        }

        private void OnSamplesPause(object sender, System.EventArgs e)
        {
            internalInstrumentSystem.PauseSampleSet();
        }

        private void OnSamplesResume(object sender, System.EventArgs e)
        {
            internalInstrumentSystem.ResumeSampleSet();
        }

        private void OnFileSave(object sender, System.EventArgs e)
        {
            // An untitled list goes through Save As. Otherwise the list is written to
            // ProjectDirectory plus the caption name, and only when no cell shows an error.
            if (currentFile.StartsWith(Properties.Resources.Samples_Untitled)) OnFileSaveAs(null,null);
            else if (CheckForErrors()) SaveXml(ProjectDirectory + "\\" + currentFile + SamplesExtension);
        }

        /// <summary>
        /// Validates before asking for a name. A cancelled dialog saves nothing and leaves the
        /// modified mark in place.
        /// </summary>
        private void OnFileSaveAs(object sender, System.EventArgs e)
        {
            if (CheckForErrors())
            {
                SaveFileDialog fileDialog = new SaveFileDialog();
                fileDialog.Filter = fileFilter;
                fileDialog.InitialDirectory = ProjectDirectory;
                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    SaveXml(fileDialog.FileName);
                    // The saved path also goes to the MRU list, so it appears in the File menu the
                    // next time the menu opens.
                    mruManager.Add(fileDialog.FileName);
                }
            }
        }

        private void OnResetSystem(object sender, System.EventArgs e)
        {
            instrumentSystemClient.Reset();
        }
        #region Read/Write methods
        /// <summary>
        /// Checks to see if the grid has any errors.
        /// </summary>
        private bool CheckForErrors()
        {
            // Validate and EndEdit commit the value being edited, so its validation runs and sets
            // ErrorText before the scan.
            Validate();
            dataGridView1.EndEdit();

            bool valid = true;
            // Check grid for errors
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                // The new row is ignored. The first cell with error text ends the scan, and one
                // message covers all errors.
                if (!row.IsNewRow)
                {
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        if (cell.ErrorText != string.Empty)
                        {
                            valid = false;
                            break;
                        }
                    }
                    if (!valid) break;
                }
            }
            if (!valid) //there are errors so inform the user
                AcquityMessageBox.Show(Properties.Resources.Samples_SaveError, Properties.Resources.Error_Caption, MessageBoxButtons.OK, AcquityMessageBox.MessageType.Error);

            return valid;
        }

        /// <summary>
		/// Save the grid data to the provided xml file.
		/// </summary>
		private void SaveXml(string fileName)
		{
            // While the list is modified, any modified indicator in the path is removed before the
            // path is used.
            if (IsModified())
            {
                fileName = fileName.Replace(Properties.Resources.ModifiedIndicator, string.Empty);
            }

            // Create the file if necessary and get rid of any old files
            string name = fileName.Substring(fileName.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
            name = name.Substring(0, name.LastIndexOf("."));
            SetFormCaption(name);
            // File.CreateText replaces any existing file of that name.
            StreamWriter sampleStreamWriter = File.CreateText(fileName);

            // Get the current document and add an attribute indicating its path name
            XmlDocument xmlDociment = new XmlDocument();
            xmlDociment.LoadXml(dataSet1.GetXml());
            // The document element records the full path it was saved to in a name attribute.
            xmlDociment.DocumentElement.SetAttribute("name", fileName);

            //Set RowNumber values & Format Volume numbers
            XmlNodeList rows = xmlDociment.DocumentElement.ChildNodes;
            int rowCount = 0;
            foreach (XmlNode row in rows)
            {
                rowCount++;
                XmlNode rowNumberNode = row.SelectSingleNode("RowNumber");
                if (rowNumberNode == null)
                {
                    rowNumberNode = xmlDociment.CreateElement("RowNumber");
                    row.AppendChild(rowNumberNode);
                }
                rowNumberNode.InnerText = rowCount.ToString();

                XmlNode volumeNode = row.SelectSingleNode("Volume");
                if (volumeNode != null)
                {
                    float number = 0;
                    // Volume and RunTime are parsed in the application's numeric format and
                    // written invariant with three decimals, so 12.5 becomes 12.500. Text that
                    // does not parse is written unchanged.
                    if (float.TryParse(volumeNode.InnerText, System.Globalization.NumberStyles.Any, AcquityResources.NumericFormat, out number))
                    {
                        volumeNode.InnerText = String.Format(System.Globalization.NumberFormatInfo.InvariantInfo, "{0:N3}", number);
                    }
                }

                XmlNode runTimeNode = row.SelectSingleNode("RunTime");
                if (runTimeNode != null)
                {
                    float number = 0;
                    if (float.TryParse(runTimeNode.InnerText, System.Globalization.NumberStyles.Any, AcquityResources.NumericFormat, out number))
                    {
                        runTimeNode.InnerText = String.Format(System.Globalization.NumberFormatInfo.InvariantInfo, "{0:N3}", number);
                    }
                }

                XmlNode sampleTypeNode = row.SelectSingleNode("SampleType");
                if (sampleTypeNode != null)
                {
                    // Localized sample-type texts are stored as fixed English words. Any other
                    // text is kept as it is.
                    string value = sampleTypeNode.InnerText;
                    if (value == Properties.Resources.Samples)
                        sampleTypeNode.InnerText = "Samples";
                    else if (value == Properties.Resources.Standards)
                        sampleTypeNode.InnerText = "Standards";
                    else if (value == Properties.Resources.Equilibrate)
                        sampleTypeNode.InnerText = "Equilibrate";
                    else if (value == Properties.Resources.ConditionColumn)
                        sampleTypeNode.InnerText = "Condition Column";
                }
            }

            // Create the file and write the new XML
            sampleStreamWriter.WriteLine(xmlDociment.OuterXml);
            sampleStreamWriter.Close();
        }
        #endregion

        private void onMRUSelected(object sender, System.EventArgs e)
		{
			// The MRU item's text is the file path itself.
			Crownwood.DotNetMagic.Menus.MenuCommand item = sender as Crownwood.DotNetMagic.Menus.MenuCommand;
			if (item != null) OpenFile(item.Text);
		}

        private void OnFileOpen(object sender, System.EventArgs e)
        {
            // Offers to save unsaved changes before the dialog opens. The rows are restyled and
            // revalidated afterwards, even when the dialog is cancelled.
            SaveModifiedMethod();
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = fileFilter;
            openFileDialog.InitialDirectory = ProjectDirectory;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                OpenFile(openFileDialog.FileName);
            }

            UpdateAllRowsStyle();
        }

        /// <summary>
        /// Loads a list from a path, then sets the caption and updates the MRU list. Any failure,
        /// such as a missing or unreadable file, only removes the path from the MRU list; no
        /// message is shown.
        /// </summary>
        private void OpenFile(string fileName)
        {
            try
            {
                string name = fileName.Substring(fileName.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
                name = name.Substring(0, name.LastIndexOf("."));
                // Loading raises RowsAdded for each row read. The flag keeps SetRowDefaults out,
                // and the finally clears it even when the load throws.
                bloadSample = true;
                try
                {
                    LoadSampleList(fileName);
                }
                finally
                {
                    bloadSample = false;
                }
               // The last row is the new row and is skipped. Each loaded row's Method name is
               // derived from its stored path.
               for( int i =0; i< (dataGridView1.Rows.Count - 1);i++)
               {
                  dataGridView1.Rows[i].Cells[(int)Column.Method].Value = GetFileName(dataGridView1.Rows[i].Cells[(int)Column.MethodFilePath].Value.ToString());
               	}                
                SetFormCaption(name);
				mruManager.Add(fileName);
            }
            catch (Exception)
            {
                mruManager.Remove(fileName);
            }
        }

		/// <summary>
		/// A chosen folder is saved to the settings by the property. The grid is not reloaded;
		/// PopulateMethods reads the new folder on the next row entry.
		/// </summary>
		private void OnFileOpenProject(object sender, System.EventArgs e)
		{
			FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();

			folderBrowserDialog.SelectedPath = ProjectDirectory;
			folderBrowserDialog.Description = Properties.Resources.Prompt_WorkingDirectory;

			if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
				ProjectDirectory = folderBrowserDialog.SelectedPath;
		}

        /// <summary>
        /// Binds straight to the data set, without the rebinding steps of BindSamples.
        /// SamplesForm_Load uses it for the embedded template.
        /// </summary>
        private void LoadSampleList(StreamReader samplesReader)
        {
            dataSet1.Clear();
            dataSet1.ReadXml(samplesReader);
            dataGridView1.DataSource = dataSet1;
            dataGridView1.DataMember = "Injection";
        }

        /// <summary>
        /// Reads a saved list, converts it back to display form and binds it. A null XmlResolver
        /// stops external resources named in the document from being fetched while it loads.
        /// </summary>
        private void LoadSampleList(string samplesXml)
        {
            XmlDocument xmlDociment = new XmlDocument();
            xmlDociment.XmlResolver = null;
            // XmlDocument.Load takes a file path or URI, so samplesXml is a path here, not XML
            // text.
            xmlDociment.Load(samplesXml);

            XmlNodeList rows = xmlDociment.DocumentElement.ChildNodes;
            foreach (XmlNode row in rows)
            {
                XmlNode volumeNode = row.SelectSingleNode("Volume");
                if (volumeNode != null)
                {
                    float number = 0;
                    // Numbers are parsed as invariant and written in the application's numeric
                    // format, Volume with three decimals and RunTime with two, so a stored RunTime
                    // of 1.500 shows as 1.50.
                    if (float.TryParse(volumeNode.InnerText, System.Globalization.NumberStyles.Any,
                        System.Globalization.NumberFormatInfo.InvariantInfo, out number))
                    {
                        volumeNode.InnerText = String.Format(AcquityResources.NumericFormat, "{0:N3}", number);
                        
                    }
                }

                XmlNode runTimeNode = row.SelectSingleNode("RunTime");
                if (runTimeNode != null)
                {
                    float number = 0;
                    if (float.TryParse(runTimeNode.InnerText, System.Globalization.NumberStyles.Any,
                        System.Globalization.NumberFormatInfo.InvariantInfo, out number))
                    {
                        runTimeNode.InnerText = String.Format(AcquityResources.NumericFormat, "{0:N2}", number);
                    }
                }

                XmlNode sampleTypeNode = row.SelectSingleNode("SampleType");
                if (sampleTypeNode != null)
                {
                    string value = sampleTypeNode.InnerText;
                    // Fixed English sample types become their resource texts, the reverse of the
                    // mapping in SaveXml.
                    if (value == "Samples")
                        sampleTypeNode.InnerText = Properties.Resources.Samples;
                    else if (value == "Standards")
                        sampleTypeNode.InnerText = Properties.Resources.Standards;
                    else if (value == "Equilibrate")
                        sampleTypeNode.InnerText = Properties.Resources.Equilibrate;
                    else if (value == "Condition Column")
                        sampleTypeNode.InnerText = Properties.Resources.ConditionColumn;
                }
            }

            // The adjusted document goes to BindSamples as text.
            StringReader samplesReader = new StringReader(xmlDociment.OuterXml);
            BindSamples(samplesReader);
        }

        /// <summary>
        /// Binds the grid afresh to the samples read: under Mono the grid misses rows read into the table it is bound
        /// to. No cell stays current over the rebinding (Mono's grid would leave the old cell on the next click and
        /// fail), and the current cell's editor shows the value read in.
        /// </summary>
        private void BindSamples(TextReader samples)
        {
            dataGridView1.CurrentCell = null;
            dataGridView1.DataSource = null;
            dataSet1.Clear();
            dataSet1.ReadXml(samples);
            dataGridView1.DataSource = dataSet1;
            // Injection is the table that ReadXml builds from the Injection elements, one row per
            // element.
            dataGridView1.DataMember = "Injection";
            dataGridView1.Update();
            dataGridView1.RefreshEdit();
        }

        /// <summary>
        /// Clears all rows after offering to save. The caption is reset to the untitled name, which
        /// also removes the modified mark.
        /// </summary>
        private void OnFileNew(object sender, System.EventArgs e)
        {
            SaveModifiedMethod();
            dataSet1.Clear();
            dataGridView1.Refresh();
            SetFormCaption(Properties.Resources.Method_Untitled);
        }

        /// <summary>
        /// Stores the caption text that IsModified reads and shows it, through the resource format,
        /// in the parent window.
        /// </summary>
        void SetFormCaption(string caption)
        {
            currentFile = caption;
            iParentForm.SetFormCaption(string.Format(Properties.Resources.SamplesForm_Caption, caption));
        }

        /// <summary>
        /// Add the Toolbar
        /// </summary>
        /// <param name="f">VeriEzForm</param>
        /// <returns>ConsoleToolBar</returns>
        public ConsoleToolBar AddToolbar(Form f)
        {
            // Start has two images, off and on; Stop and Pause have one each.
            Bitmap[] BmpUp = new Bitmap[2]; // Was m_AnalyzeButton
            Bitmap[] StopUp = new Bitmap[1];
            Bitmap[] PauseUp = new Bitmap[1];
            Point pt = new Point(39, 0);
            Type tp = this.GetType();

            BmpUp[0] = Crownwood.DotNetMagic.Common.ResourceHelper.LoadBitmap(tp, "ElveZa.Images.StartSamplesOff.gif", pt);
            BmpUp[1] = Crownwood.DotNetMagic.Common.ResourceHelper.LoadBitmap(tp, "ElveZa.Images.StartSamplesOn.gif", pt);
            StopUp[0] = Crownwood.DotNetMagic.Common.ResourceHelper.LoadBitmap(tp, "ElveZa.Images.StopSamples.gif", pt);
            PauseUp[0] = Crownwood.DotNetMagic.Common.ResourceHelper.LoadBitmap(tp, "ElveZa.Images.PauseSamples.gif", pt);


            // Add the 3 buttons
            // Had to override the virtual property - so cannot do in one step.
            ConsoleToolBar tb = new ConsoleToolBar(this.Size, new ConsoleToolBar.ToolButton[1]);

            // Start, Stop and Pause are the names that SetButtonDelegate and EnableButton use
            // later, here and in UpdateSampleListState.
            tb.AddButton(BmpUp, Properties.Resources.ToolBarButton_Start, Properties.Resources.ToolBarButton_Start_Tooltip, "Start");
            tb.AddButton(StopUp, Properties.Resources.ToolBarButton_Stop, Properties.Resources.ToolBarButton_Stop_Tooltip, "Stop");
            tb.AddButton(PauseUp, Properties.Resources.ToolBarButton_Pause, Properties.Resources.ToolBarButton_Pause_Tooltip, "Pause");
            tb.AddButton(ConsoleToolBar.ToolButton.StopFlow);
            tb.AddButton(ConsoleToolBar.ToolButton.ReturnHome);

            // have to set these delegates before attached to the form
            tb.SetButtonDelegate("Start", new ConsoleToolBar.ToolButtonDelegate(OnSamplesStart));
            tb.SetButtonDelegate("Stop", new ConsoleToolBar.ToolButtonDelegate(OnSamplesStop));
            tb.SetButtonDelegate("Pause", new ConsoleToolBar.ToolButtonDelegate(OnSamplesPause));
            tb.SetButtonDelegate(ConsoleToolBar.ToolButton.StopFlow, new ConsoleToolBar.ToolButtonDelegate(Globals.StopFlow_click));
            tb.SetButtonDelegate(ConsoleToolBar.ToolButton.ReturnHome, new ConsoleToolBar.ToolButtonDelegate(Globals.ReturnHome_Click));

            // Before any run only Start can be used; UpdateSampleListState changes this as the
            // sample-set state changes.
            tb.EnableButton("Start", true);
            tb.EnableButton("Stop", false);
            tb.EnableButton("Pause", false);

            f.Controls.Add(tb);

            return tb;
        }

        /// <summary>
        /// The data grid view contains an empty row that is used to add new
        /// rows.  The actual count of rows should exclude this blank row.
        /// </summary>
        /// <returns></returns>
        private int ActualRowCount()
        {
            // Three data rows plus the new row give a Rows.Count of 4 and a result of 3; an empty
            // grid gives 0.
            int rowCount = dataGridView1.Rows.Count;
            // if there are rows in the grid, then subtract 1 if the last is empty
            if (rowCount > 0)
            {
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    if (row.IsNewRow == true) rowCount--;
                }
            }
            return rowCount;
        }

        /// <summary>
        /// Sets default values since these values are not part of the setup screens.  Note that
        /// at time of writing this they are all Site Defaults.  These can be changed to be based
        /// instrument defaults if the Resource Manager UI is changed.
        /// </summary>
        private void SetRowDefaults(int rowIndex)
        {
            // Fills only cells whose value is not non-empty text: null, DBNull and empty text are
            // all filled, so existing entries stay. An index outside the grid does nothing.
            if (rowIndex >= 0 && rowIndex < dataGridView1.Rows.Count)
            {
                foreach (DataGridViewCell cell in dataGridView1.Rows[rowIndex].Cells)
                {                    
                    if (string.IsNullOrEmpty(cell.Value as string))
                    {
                        DataGridViewRow prevRow = null;
                        // The row above supplies copied values. For the first row, the row below
                        // is used when there are at least two data rows; otherwise built-in
                        // defaults apply.
                        if (rowIndex > 0) prevRow = dataGridView1.Rows[rowIndex - 1];
                        else if (rowIndex == 0 && ActualRowCount() > 1) prevRow = dataGridView1.Rows[1];

                        switch (cell.ColumnIndex)
                        {
                            case (int)Column.Location:
                                if (!cell.ReadOnly)
                                {
                                    // Without plates, the location is the row number counting from
                                    // 1, so index 3 gives 4. With plates, a fixed plate-and-well
                                    // text is used.
                                    if (platesDictionary.Count == 0)
                                    {
                                        // the grid is locked while running so user cannot modify cell
                                        int location = rowIndex + 1;
                                        cell.Value = location.ToString();
                                    }
                                    else
                                    {
                                        // Temporary default value.
                                        cell.Value = "1:A,1";
                                    }
                                }
                                break;
                            case (int)Column.Volume:
                                if (!cell.ReadOnly)
                                    cell.Value = prevRow == null ? 10f : prevRow.Cells[cell.ColumnIndex].Value;
                                break;
                            case (int)Column.Injections:
                                if (!cell.ReadOnly)
                                    cell.Value = prevRow == null ? 1 : prevRow.Cells[cell.ColumnIndex].Value;
                                break;
                            case (int)Column.Method:
                                // When method files are listed, the neighbour's path is used, or
                                // else the first file in PopulateMethods order.
                                if (methods.Length > 0)
                                {
                                    string fileName;
                                    if (prevRow == null || prevRow.Cells[(int)Column.MethodFilePath].Value == null)
                                        fileName = (string)methods.GetValue(0);
                                    else
                                        fileName = (string)prevRow.Cells[(int)Column.MethodFilePath].Value;
                                    // The path and name go to the row of the current cell. Callers
                                    // make that the row being filled: insertRow_Click sets
                                    // CurrentCell first, and RowsAdded passes
                                    // CurrentCell.RowIndex.
                                    dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex].Cells[(int)Column.MethodFilePath].Value = fileName;
                                    dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex].Cells[(int)Column.Method].Value = GetFileName(fileName);
                                }
                                break;
                            case (int)Column.RunTime:
                                cell.Value = prevRow == null ? 1f : prevRow.Cells[cell.ColumnIndex].Value;
                                break;
                            case (int)Column.SampleName:
                                // Sample Name must be unique so use a unique name standard
                                if (!cell.ReadOnly)
                                    cell.Value = String.Format(Properties.Resources.SampleNameFormat, rowIndex + 1);
                                break;
                            case (int)Column.SampleType:
                                // The sample type defaults to Samples or copies the neighbour's
                                // type.
                                cell.Value = prevRow == null ? Properties.Resources.Samples : prevRow.Cells[cell.ColumnIndex].Value;
                                break;
                        }
                        // Each filled cell is validated at once so that its error text matches the
                        // new value.
                        ValidateCell(cell);
                    }
                }
            }
        }

        private void SamplesForm_Load(object sender, System.EventArgs e)
        {
            // The MRU list keeps up to four recent files.
            mruManager = new MRUManager();
            mruManager.Initialize(this, @"Software\Talrelor\Instruments\Samples");
            mruManager.MaxMRULength = 4;

            Assembly assembly = Assembly.GetExecutingAssembly();
            // An embedded sample list is bound first, so the grid starts bound to an Injection
            // table before any file is opened.
            Stream sampleStream = assembly.GetManifestResourceStream("ElveZa.SampleList.xml");

            StreamReader samplesStreamReader = new StreamReader(sampleStream);
            LoadSampleList(samplesStreamReader);

            SetFormCaption(Properties.Resources.Method_Untitled);

            //Get the saved splitter distance
            XmlSettings instrumentSettings = new XmlSettings(AcquitySettings.SettingsFilePath);
            // The splitter position and each column's width and display order are read back, with
            // the current values as defaults. SamplesForm_FormClosed writes the same keys.
            try
            {
                splitContainer1.SplitterDistance = Convert.ToInt32(instrumentSettings.GetSetting("/Settings/Samples/SplitterDistance", splitContainer1.SplitterDistance.ToString()));
                location.Width = Convert.ToInt32(instrumentSettings.GetSetting("/Settings/Samples/Columns/Location/Width", location.Width.ToString()));
                sampleName.Width = Convert.ToInt32(instrumentSettings.GetSetting("/Settings/Samples/Columns/SampleName/Width", sampleName.Width.ToString()));
                volume.Width = Convert.ToInt32(instrumentSettings.GetSetting("/Settings/Samples/Columns/Volume/Width", volume.Width.ToString()));
                injections.Width = Convert.ToInt32(instrumentSettings.GetSetting("/Settings/Samples/Columns/Injections/Width", injections.Width.ToString()));
                sampleType.Width = Convert.ToInt32(instrumentSettings.GetSetting("/Settings/Samples/Columns/SampleType/Width", sampleType.Width.ToString()));
                method.Width = Convert.ToInt32(instrumentSettings.GetSetting("/Settings/Samples/Columns/Method/Width", method.Width.ToString()));
                runTime.Width = Convert.ToInt32(instrumentSettings.GetSetting("/Settings/Samples/Columns/RunTime/Width", runTime.Width.ToString()));
                location.DisplayIndex = Convert.ToInt32(instrumentSettings.GetSetting("/Settings/Samples/Columns/Location/DisplayIndex", location.DisplayIndex.ToString()));
                sampleName.DisplayIndex = Convert.ToInt32(instrumentSettings.GetSetting("/Settings/Samples/Columns/SampleName/DisplayIndex", sampleName.DisplayIndex.ToString()));
                volume.DisplayIndex = Convert.ToInt32(instrumentSettings.GetSetting("/Settings/Samples/Columns/Volume/DisplayIndex", volume.DisplayIndex.ToString()));
                injections.DisplayIndex = Convert.ToInt32(instrumentSettings.GetSetting("/Settings/Samples/Columns/Injections/DisplayIndex", injections.DisplayIndex.ToString()));
                sampleType.DisplayIndex = Convert.ToInt32(instrumentSettings.GetSetting("/Settings/Samples/Columns/SampleType/DisplayIndex", sampleType.DisplayIndex.ToString()));
                method.DisplayIndex = Convert.ToInt32(instrumentSettings.GetSetting("/Settings/Samples/Columns/Method/DisplayIndex", method.DisplayIndex.ToString()));
                runTime.DisplayIndex = Convert.ToInt32(instrumentSettings.GetSetting("/Settings/Samples/Columns/RunTime/DisplayIndex", runTime.DisplayIndex.ToString()));
            }
            finally
            {
                if (instrumentSettings != null) instrumentSettings.Dispose();
            }
            // The path column is placed last after the saved order is applied. With eight columns
            // that is position 7, which the copy, cut and print code skips.
            MethodFile.DisplayIndex = dataGridView1.ColumnCount - 1;

            //update column display order array
            columnOrderArray.Clear();
            foreach (DataGridViewColumn column in dataGridView1.Columns)
                columnOrderArray.Add(column.DisplayIndex);
        }

        /// <summary>
        /// Repaints the row header and draws the row number counting from 1, so index 0 shows 1.
        /// The number is drawn 20 pixels right of and 4 pixels below the row's top-left corner, in
        /// the row's font and the header's text colour.
        /// </summary>
        private void dataGridView1_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            e.PaintHeader(DataGridViewPaintParts.Background | DataGridViewPaintParts.Border |
                DataGridViewPaintParts.ContentForeground | DataGridViewPaintParts.ErrorIcon |
                DataGridViewPaintParts.Focus | DataGridViewPaintParts.SelectionBackground);
            using (SolidBrush b = new SolidBrush(dataGridView1.RowHeadersDefaultCellStyle.ForeColor))
            {
                int rowNumber = e.RowIndex + 1;
                e.Graphics.DrawString(rowNumber.ToString(System.Globalization.CultureInfo.InvariantCulture), e.InheritedRowStyle.Font, b, e.RowBounds.Location.X + 20, e.RowBounds.Location.Y + 4);
            }
        }

        #region Cell Events
        /// <summary>
        /// Remembers the cell being edited; a lookup failure is only logged.
        /// </summary>
        private void dataGridView1_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                currentCell = dataGridView1[e.ColumnIndex, e.RowIndex];    
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex, "dataGridView1_CellBeginEdit");
            }
        }

        private void dataGridView1_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex, "dataGridView1_CellClick");
            }
        }

        /// <summary>
        /// Refills the Method column's choices from the method files in ProjectDirectory. methods
        /// keeps the full paths and the combo gets the bare names in the same order, so
        /// SelectedIndex in cb_SelectedValueChanged picks the matching path; a file Grad.method
        /// adds the item Grad.
        /// </summary>
        private void PopulateMethods()
        {
            method.Items.Clear();
            methods = Directory.GetFiles(ProjectDirectory, "*" + MethodsExtension);
            string[] fileNames = new string[methods.Length];
            for (int i = 0; i < methods.Length; i++)
            {
                int nameStart = methods[i].LastIndexOfAny(new char[] { '\\', '/' }) + 1;
                int nameEnd = methods[i].LastIndexOf(".");
                fileNames[i] = methods[i].Substring(nameStart, nameEnd - nameStart);
            }
            method.Items.AddRange(fileNames);
        }

        /// <summary>
        /// Detaches the combo handlers added in EditingControlShowing when editing in that column
        /// ends, so a reused editing control does not report into another cell.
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
            catch (Exception ex)
            {
                TraceLog.WriteException(ex, "dataGridView1_CellEndEdit");
            }
        }

        /// <summary>
        /// DBNull and empty text count as empty.
        /// </summary>
        private bool IsCellEmpty(object o)
        {
            if (o is DBNull) return true;
            else if ((string)o == "") return true;
            else if (o == null) return true;
            else return false;
        }
        #endregion

        /// <summary>
        /// Handle the entering of a row
        /// </summary>
        private void dataGridView1_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // The entered row shows drop-down buttons on its combo cells; dataGridView1_RowLeave
            // hides them again.
            try
            {
                foreach (DataGridViewCell cell in dataGridView1.Rows[e.RowIndex].Cells)
                {
                    DataGridViewComboBoxCell cbc = cell as DataGridViewComboBoxCell;
                    if (cbc != null)
                    {
                        cbc.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
                    }
                }

                // The method list is read from disk again on every row entry, so files added in
                // the meantime show up.
                PopulateMethods();
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex, "dataGridView1_RowEnter");
            }
        }

        #region ComboBox Control Editing Event

        /// <summary>
        /// Handle the showing of the editor, needed to handle the combo boxes.  
		/// Note:The .NET combo box editing control gives us this event when the user
		/// enters the edit mode for a cell.  We can then get events from the combo box
		/// when the user changes its value.  
		/// </summary>
		private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
            // The grid hands the same editing control back for later edits, so each handler is
            // removed before it is added, keeping exactly one subscription.
            ComboBox cb = e.Control as ComboBox;

			//We are editing the method column
            if (cb != null && dataGridView1.CurrentCell.ColumnIndex == (int)Column.Method)
            {
				if (dataGridView1.CurrentCell.ColumnIndex == (int)Column.Method)
				{
					methodComboBox = cb;
					methodComboBox.SelectedValueChanged -= new EventHandler(cb_SelectedValueChanged);
					methodComboBox.SelectedValueChanged += new EventHandler(cb_SelectedValueChanged);
				}
            }
			//We are editing the sample type column
			else if (cb != null && dataGridView1.CurrentCell.ColumnIndex == (int)Column.SampleType)
			{
				if (dataGridView1.CurrentCell.ColumnIndex == (int)Column.SampleType)
				{
					sampleTypeComobBox = cb;
					sampleTypeComobBox.SelectedValueChanged -= new EventHandler(sampleType_SelectedValueChanged);
					sampleTypeComobBox.SelectedValueChanged += new EventHandler(sampleType_SelectedValueChanged);
				}
			}

            // Key handling is attached to every editing control, not only the combo boxes.
            e.Control.KeyDown -= new KeyEventHandler(Control_KeyDown);
            e.Control.KeyDown += new KeyEventHandler(Control_KeyDown);
        }

        /// <summary>
        /// Any key pressed in an editor marks the list modified, even a key that changes nothing.
        /// </summary>
        private void Control_KeyDown(object sender, KeyEventArgs e)
        {
            SetModified();
            // fill down if ctrl key down and D key pressed
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.D)
            {
                FillDown();
                // SuppressKeyPress keeps the D from reaching the editor.
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Copies the current cell's edited text into the same column of every later data row that
        /// is not read-only. Editing row 1 of five data rows fills rows 2, 3 and 4; the new row is
        /// skipped.
        /// </summary>
        private void FillDown()
        {
            // fill down with value from above cell
            int rowIndex = dataGridView1.CurrentCell.RowIndex;
            int colIndex = dataGridView1.CurrentCell.ColumnIndex;
            string value = dataGridView1.CurrentCell.EditedFormattedValue.ToString();
            int targetRowIndex = rowIndex + 1;
            while (targetRowIndex < dataGridView1.Rows.Count)
            {
                if (!(dataGridView1.Rows[targetRowIndex].IsNewRow || dataGridView1[colIndex, targetRowIndex].ReadOnly))
                {
                    dataGridView1[colIndex, targetRowIndex].Value = value;
                    // Each filled cell is validated so that its error text follows the copied
                    // value.
                    ValidateCell(dataGridView1[colIndex, targetRowIndex]);
                    if (colIndex == (int)Column.Method)
                    {
                        // For the method column, the path comes from the row directly above, which
                        // the loop has just filled, so the current row's path carries down row by
                        // row. A skipped read-only row passes on its own path.
                        dataGridView1[(int)Column.MethodFilePath, targetRowIndex].Value = dataGridView1[(int)Column.MethodFilePath, targetRowIndex - 1].Value;
                    }
                }
                targetRowIndex++;
            }
        }

        /// <summary>
        /// Handle the SelectedValueChanged event for the method combo box.  This
		/// causes the grid data to be updated.
        /// </summary>
        private void cb_SelectedValueChanged(object sender, EventArgs e)
        {
            // The handler is detached while it sets the cells and the combo's SelectedItem, which
            // would otherwise raise this event again. It is reattached after the try, even when a
            // step fails.
            try
            {
                ComboBox comboBox = sender as ComboBox;
                methodComboBox.SelectedValueChanged -= new EventHandler(cb_SelectedValueChanged);
                // The index into methods matches the combo items built by PopulateMethods. With no
                // selection the index is -1, which throws, and the exception is swallowed.
                string methodName = methods[comboBox.SelectedIndex];
                // The full path goes to the bound path column and the bare name to the display
                // column.
                dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex].Cells[(int)Column.MethodFilePath].Value = methodName;
                dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex].Cells[(int)Column.Method].Value = GetFileName(methodName);
                methodComboBox.SelectedItem = GetFileName(methodName);
                SetModified();
            }
            catch (Exception)
            {

            }
            methodComboBox.SelectedValueChanged += new EventHandler(cb_SelectedValueChanged);
        }

        /// <summary>
        /// Handle the SelectedValueChanged event for the sample type combo box.  This
		/// refreshes the UI to ensure that the UI is always consistent with the sample
		/// type in the grid.
        /// </summary>
        private void sampleType_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                ComboBox comboBox = sender as ComboBox;
                sampleTypeComobBox.SelectedValueChanged -= new EventHandler(sampleType_SelectedValueChanged);

                // Restyles the row at once, so choosing Equilibrate or Condition Column greys,
                // clears and locks location, name, volume and injections while the sample type
                // cell keeps its editing style.
                UpdateSingleRowStyle(dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex], true);
				//This is wasteful but it was the only way to get the validation to surface correctly without
				//clicking off the cell. 
				ValidateRow(dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex]);
                SetModified();
            }
            catch (Exception)
            {

            }
            sampleTypeComobBox.SelectedValueChanged += new EventHandler(sampleType_SelectedValueChanged);
        }

        #endregion
        private void dataGridView1_DefaultValuesNeeded(object sender, DataGridViewRowEventArgs e)
        {
        }

        /// <summary>
        /// Gets the file name
        /// </summary>
        /// <param name="filePath">file path and name</param>
        /// <returns>name of file stripped off path and attribute</returns>
        private string GetFileName(string filePath)
        {
            // Null or empty input gives empty text.
            if (string.IsNullOrEmpty(filePath)) return "";

            // C:\Methods\Grad.method gives Grad. A path with no dot is returned whole, directory
            // included.
            int nameStart = filePath.LastIndexOfAny(new char[] { '\\', '/' }) + 1;
            int nameEnd = filePath.LastIndexOf(".");
            string fileNameOnly = string.Empty;
            if (nameEnd >= 0) fileNameOnly = filePath.Substring(nameStart, nameEnd - nameStart);
            else fileNameOnly = filePath;

            return fileNameOnly;
        }

        private void SamplesForm_Activated(object sender, System.EventArgs e)
        {
            // The first activation starts a blank list and turns on realtime status updates; later
            // activations skip this.
            if (!activated)
            {
                // add in a blank row
                OnFileNew(null, null);
				activated = true;
                realtimeThread.EnableUpdates = true;
            }
            //load up the plate 
            platesDictionary.Clear();

            // The plate layouts are rebuilt on every activation, so a changed plate setup applies
            // to the next validation.
            XmlDocument plateSetupXmldocument = new XmlDocument();
            string strPlateSetupXml = instrumentSystemClient.PlateSetup;
            // A null or empty setup leaves no plates, which turns off location checks. Each plate
            // under Plates supplies Position, PlateDef/Rows and PlateDef/Columns; positions must
            // differ, because Dictionary.Add throws on a repeated key.
            if (strPlateSetupXml != string.Empty && strPlateSetupXml != null)
            {
                plateSetupXmldocument.LoadXml(instrumentSystemClient.PlateSetup);
                XmlNode plates = plateSetupXmldocument.DocumentElement.SelectSingleNode("Plates");
                foreach (XmlNode plate in plates)
                {
                    XmlNode position = plate.SelectSingleNode("Position");
                    int positionInt = Convert.ToInt32(position.InnerText);
                    XmlNode rows = plate.SelectSingleNode("PlateDef/Rows");
                    int rowsInt = Convert.ToInt32(rows.InnerText);
                    XmlNode columns = plate.SelectSingleNode("PlateDef/Columns");
                    int columnsInt = Convert.ToInt32(columns.InnerText);
                    //Put the rows/columns in a dictionary indexed by position
                    platesDictionary.Add(positionInt, new PlateDefinition(rowsInt, columnsInt));
                }
            }

            // Shows this list's caption in the parent window again.
            SetFormCaption(currentFile);

            //F1 Help ID filter. Use the nano help file on a nano build.
            string helpFileName = string.Empty;
            // The F1 help file depends on the IsNano system parameter.
            if (SystemParameters.ToBool("IsNano"))
                helpFileName = "nanoacqsa.chm";
            else
                helpFileName = "acqsa.chm";
            F1HelpFilter.SetHelpID(this, helpFileName, "::/Operating_with_the_console/planning_sample_sets.htm");
        }

        private void button1_Click(object sender, System.EventArgs e)
        {
            // Commits the edit in progress to the bound data.
            dataGridView1.EndEdit();
        }

        private void button2_Click(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// Handle the mouse button on the grid row header.
        /// </summary>
        private void dataGridView1_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {

				//Validate so the context menu works on the committed cell values.
				this.Validate();
				dataGridView1.EndEdit();

				// The menu opens only for a right click on a selected row. Its commands then act
				// on the current row and on rowIndexFromMouseDown.
				if (e.Button == MouseButtons.Right
                    && dataGridView1.Rows[e.RowIndex].Selected)
                {
                    //We used to use e.Location for the row header this is no longer available
                    //so use mouse point stored during MouseDown.  We add 10 pixels to indent
                    //the popup menu so the row is visible under the context menu.
                    Point p = new Point((e.X + 10) , mouseDownPoint.Y);
                    rowHeaderPopupMenu.TrackPopup(this.PointToScreen(p));
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex, "dataGridView1_RowHeaderMouseClick");
            }
        }

        private void dataGridView1_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                //Get the point
                if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
                {
                    // A drag starts once the left button is held and the pointer leaves the box
                    // set at mouse-down. The data being dragged is the row object itself.
                    if (dragBoxFromMouseDown != Rectangle.Empty &&
                            !dragBoxFromMouseDown.Contains(e.X, e.Y))
                    {
                        DragDropEffects dropEffect = dataGridView1.DoDragDrop(
                        dataGridView1.Rows[rowIndexFromMouseDown],
                        DragDropEffects.Move);
                    }
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex, "dataGridView1_MouseMove");
            }
        }

        private void dataGridView1_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // The stored point gives the vertical position of the row menu.
                mouseDownPoint = new Point(e.X, e.Y);

                // Get the index of the item the mouse is below.
                rowIndexFromMouseDown = dataGridView1.HitTest(e.X, e.Y).RowIndex;
                int colIndexFromMouseDown = dataGridView1.HitTest(e.X, e.Y).ColumnIndex;
                isMouseDown = true;
                //Only allow dragging from the row header of a row that is not the empty row
                if ((colIndexFromMouseDown < 0 && rowIndexFromMouseDown != -1)
                        &&
                    !dataGridView1.Rows[rowIndexFromMouseDown].IsNewRow)
                {
                    Size dragSize = SystemInformation.DragSize;

                    // The drag box is the system drag size, centred on the press point.
                    dragBoxFromMouseDown = new Rectangle(new Point(
                              e.X - (dragSize.Width / 2),
                              e.Y - (dragSize.Height / 2)), dragSize);
                }
                else
                {
                    dragBoxFromMouseDown = Rectangle.Empty;

                }
            }
            catch (Exception)
            { }
        }

        private void dataGridView1_DragOver(object sender, DragEventArgs e)
        {
            // Any drag over the grid is accepted as a move.
            e.Effect = DragDropEffects.Move;
        }

        private void dataGridView1_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                // The mouse locations are relative to the screen, so they must be
                // converted to client coordinates.
                Point clientPoint = dataGridView1.PointToClient(
                    new Point(e.X, e.Y));

                // Get the row index of the item the mouse is below.
                rowIndexOfItemUnderMouseToDrop =
                    dataGridView1.HitTest(clientPoint.X, clientPoint.Y).RowIndex;

                // If the drag operation was a move then re order the rows
                if (e.Effect == DragDropEffects.Move)
                {
                    // The move is made in the data set's XML and the grid is then rebuilt. With
                    // five rows, dragging row 1 onto row 3: removing row 1 leaves four nodes,
                    // dropIndex is min(3, 4) = 3, and inserting after node 2 (the old row 3) puts
                    // the row at index 3.
                    SetModified();
					DataGridViewRow rowToMove = e.Data.GetData(typeof(DataGridViewRow)) as DataGridViewRow;

					string samplesXml = dataSet1.GetXml();
					XmlDocument samplesDoc = new XmlDocument();
					samplesDoc.LoadXml(samplesXml);
					XmlNode newCollection = samplesDoc.DocumentElement;
					// The mouse-down grid index is used directly as the node position.
					XmlNode removedItem = newCollection.RemoveChild(newCollection.ChildNodes[rowIndexFromMouseDown]);
                    // A drop on the new row gives an index past the last node; min clamps it, so
                    // the row goes to the end. A drop on row 0 gives a null reference node, and
                    // InsertAfter with null inserts at the start.
                    int dropIndex = Math.Min(rowIndexOfItemUnderMouseToDrop, newCollection.ChildNodes.Count);
                    newCollection.InsertAfter(removedItem, newCollection.ChildNodes[dropIndex - 1]);
					UpdateGrid(newCollection.OuterXml);
                    ValidateRows();
				}
			}
			catch(Exception ex)
			{
                TraceLog.WriteException(ex);
			}
		}

        private void timer1_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Compares the last state seen with the current one and acts on the change. Starting locks
        /// the list, ending unlocks it and clears the highlight, running updates the status line
        /// and the highlighted row, and pausing allows resume. A failure is logged and leaves
        /// lastSampleSetState as it was, so the same change is tried again at the next update.
        /// </summary>
        private void UpdateSampleListState()
        {
            try
            {
                SampleSetState currentState = internalInstrumentSystem.CurrentSampleSetState;
                // Start from idle: grid rows, the File and Troubleshoot items and the row menu are
                // disabled, and only Stop and Pause are offered.
                if ((lastSampleSetState == SampleSetState.Unknown || lastSampleSetState == SampleSetState.Inactive) 
                    && currentState == SampleSetState.Running)
                {
                    EnableControls(false);
                    toolbar.EnableButton("Start", false);
                    toolbar.EnableButton("Stop", true);
                    toolbar.EnableButton("Pause", true);
                }
                else if ((lastSampleSetState == SampleSetState.Running || lastSampleSetState == SampleSetState.Paused) 
                    && currentState == SampleSetState.Inactive)
                {
                    EnableControls(true);
                    toolbar.EnableButton("Start", true);
                    toolbar.EnableButton("Stop", false);
                    toolbar.EnableButton("Pause", false);
                    sampleListStatus.Text = "";
                    currentlyRunningRow = 0;
                    UpdateAllRowsStyle();
                    
                }
                else if ((lastSampleSetState == SampleSetState.Running || lastSampleSetState == SampleSetState.Paused)
                    && currentState == SampleSetState.Running)
                {
                    // Coming back from Paused, the buttons return to their running set.
                    if (lastSampleSetState == SampleSetState.Paused)
                    {
                        toolbar.EnableButton("Start", false);
                        toolbar.EnableButton("Stop", true);
                        toolbar.EnableButton("Pause", true);
                    }
                    string currentSample;
                    int injectionCurrentCount, injectionTotalCount;

                    internalInstrumentSystem.GetInjectionStatus(out currentlyRunningRow, out currentSample,
                        out injectionCurrentCount, out injectionTotalCount);
                    // When the injection total is known, the status shows row, sample and
                    // injection counts; otherwise it shows only the row.
                    if (injectionTotalCount > 0)
                        sampleListStatus.Text = String.Format(Properties.Resources.Samples_InjectionStatus, currentlyRunningRow, currentSample,
                            injectionCurrentCount, injectionTotalCount, string.Empty);
                    else
                        sampleListStatus.Text = String.Format(Properties.Resources.Samples_InjectionStatusShort, currentlyRunningRow, string.Empty);
					if (lastRow != currentlyRunningRow)                                    
					{
                        // Every row from the previous running row up to the current one is
                        // restyled, with row numbers counting from 1. lastRow 2 and a current row
                        // of 4 restyle grid rows 1, 2 and 3, and the last one gets the highlight;
                        // at the start lastRow is -1, and the i - 1 check skips indexes below 0.
                        for (int i = lastRow; i <= currentlyRunningRow; i++)
                        {
                            if ((i - 1) >= 0) UpdateSingleRowStyle(dataGridView1.Rows[i - 1], false);
                        }
                        //In some cases we get a current row of zero, so don't try to set first row of -1
                        if (scrollWithCurrentRow)
                        {
                            if (currentlyRunningRow > 0)
                            {
                                // The running row is scrolled to the top unless the user has
                                // scrolled away during this run.
                                dataGridView1.FirstDisplayedScrollingRowIndex = currentlyRunningRow - 1;
                            }
                        }
					}
					lastRow = currentlyRunningRow;
				}
                else if (currentState == SampleSetState.Paused)
                {
                    // Paused: Start resumes, Stop stays available, and the status text gets the
                    // paused word.
                    toolbar.EnableButton("Start", true);
                    toolbar.EnableButton("Stop", true);
                    toolbar.EnableButton("Pause", false);

                    string currentSample;
                    int injectionCurrentCount, injectionTotalCount;

                    internalInstrumentSystem.GetInjectionStatus(out currentlyRunningRow, out currentSample,
                            out injectionCurrentCount, out injectionTotalCount);
                    if (injectionTotalCount > 0)
                        sampleListStatus.Text = String.Format(Properties.Resources.Samples_InjectionStatus, currentlyRunningRow, currentSample,
                            injectionCurrentCount, injectionTotalCount, Properties.Resources.SamplesPaused);
                    else
                        sampleListStatus.Text = String.Format(Properties.Resources.Samples_InjectionStatusShort, currentlyRunningRow,
                            Properties.Resources.SamplesPaused);
 

                }
                else if (currentState == SampleSetState.Inactive && lastSampleSetState != SampleSetState.Inactive)
                {
                    // Becoming idle from any other state, such as Unknown at startup, allows
                    // editing only while the remote side is connected.
                    if (Globals.s_IRemote.IsConnected)
                    {
                        EnableControls(true);
                        toolbar.EnableButton("Start", true);
                        toolbar.EnableButton("Stop", false);
                        toolbar.EnableButton("Pause", false);
                    }
                    else
                    {
                        EnableControls(false);
                        toolbar.EnableButton("Start", false);
                        toolbar.EnableButton("Stop", false);
                        toolbar.EnableButton("Pause", false);
                    }
                }

                lastSampleSetState = currentState;
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex, "UpdateSampleListState");
            }
        }

        /// <summary>
        /// Locks or unlocks editing around a run: every grid row, the items of the File and
        /// Troubleshoot menus (positions 0 and 3 in AddMenu's order) and all row menu items.
        /// </summary>
        private void EnableControls(bool enable)
        {
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                row.ReadOnly = !enable;
            }

            foreach (Crownwood.DotNetMagic.Menus.MenuCommand item in topMenu.MenuCommands[0].MenuCommands)
            {
                item.Enabled = enable;
            }

            foreach (Crownwood.DotNetMagic.Menus.MenuCommand item in topMenu.MenuCommands[3].MenuCommands)
            {
                item.Enabled = enable;
            }


            foreach (Crownwood.DotNetMagic.Menus.MenuCommand item in rowHeaderPopupMenu.MenuCommands)
            {
                item.Enabled = enable;
            }
        }

        /// <summary>
        /// Builds the RunInformation XML for the instrument from saved list XML. Rows are
        /// renumbered from 1, and a row whose Location is a plate and well range becomes one row
        /// per well; other rows are copied unchanged. A row with Location 1:3-5 gives three rows
        /// with 1:3, 1:4 and 1:5, each with the same RowNumber and other values.
        /// </summary>
        private string FillSampleList(string samples)
        {
            XmlDocument currentXmlDoc = new XmlDocument();
            currentXmlDoc.XmlResolver = null;
            currentXmlDoc.LoadXml(samples);

            // Create a run info document
            XmlDocument runXmlDoc = new XmlDocument();
            XmlNode runXmlNode = runXmlDoc.CreateElement("RunInformation");
            runXmlDoc.AppendChild(runXmlNode);

            // Find the correct start position then copy entire rows
            // Expand the rows if it has a synergy location/ inj count
            XmlNodeList rows = currentXmlDoc.DocumentElement.ChildNodes;
            int rowCount = 0;
            foreach (XmlNode row in rows)
            {
                rowCount++;
                XmlNode rowNumberNode = row.SelectSingleNode("RowNumber");
                if (rowNumberNode == null)
                {
                    rowNumberNode = currentXmlDoc.CreateElement("RowNumber");
                    row.AppendChild(rowNumberNode);
                }
                rowNumberNode.InnerText = rowCount.ToString();

                XmlNode locationNode = row.SelectSingleNode("Location");
                XmlNode injCountNode = row.SelectSingleNode("Injections");
                // Rows without Location or Injections, or with empty values in them, are copied as
                // they are.
                if (locationNode != null  && injCountNode!= null && !string.IsNullOrEmpty(injCountNode.InnerText))
                {
                    if (!string.IsNullOrEmpty(locationNode.InnerText))
                    {
                        // Injections must parse as an integer here; otherwise Convert throws out
                        // of this method and the run is not started.
                        int injCount = Convert.ToInt32(injCountNode.InnerText);
                        // The pattern is anchored only at the end, so text before the plate number
                        // still matches.
                        Regex plateWellCheckRegex = new Regex(@"(\d+):(\d+)-(\d+)$");

                        if (plateWellCheckRegex.IsMatch(locationNode.InnerText))
                        {
                            Match match = plateWellCheckRegex.Match(locationNode.InnerText);
                            GroupCollection groups = match.Groups;
                            CaptureCollection cc = groups[0].Captures;
                            int plateNumber = Convert.ToInt32(groups[1].Captures[0].Value);
                            int startWell = Convert.ToInt32(groups[2].Captures[0].Value);
                            int endWell = Convert.ToInt32(groups[3].Captures[0].Value);
                            // The range limits are inclusive, and a start above the end produces
                            // no rows for that entry.
                            for (int i = startWell; i <= endWell; i++)
                            {
                                //Build the new node
                                XmlNode newRow = runXmlDoc.ImportNode(row, true);
                                newRow["Location"].InnerText = String.Format("{0}:{1}", plateNumber, i);
                                runXmlNode.AppendChild(newRow);
                            }
                        }
                        else
                        {
                            runXmlNode.AppendChild(runXmlDoc.ImportNode(row, true));
                        }
                    }
                    else
                    {
                        runXmlNode.AppendChild(runXmlDoc.ImportNode(row, true));
                    }
                }
                else
                {
                    runXmlNode.AppendChild(runXmlDoc.ImportNode(row, true));
                }
            }
            return runXmlDoc.OuterXml;
        }

        /// <summary>
        /// Handle the custom validation.  Column specific tasks are different.  
        /// Valid Sample types are Sample//Stanards/Equilibrate/Condition Column. Sometimes the 
        /// value can appear to be empty when navigating back on the cell.
        /// As a shortcut we ignore empty rows.
        /// </summary>
        private void dataGridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Only sets error text through ValidateCell. e.Cancel is never set, so the user can
            // leave an invalid cell; CheckForErrors blocks saving instead.
            try
            {
                bool valid = false;
                DataGridViewCell cell = dataGridView1[e.ColumnIndex, e.RowIndex];
                valid = ValidateCell(cell);
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex, "dataGridView1_CellValidating");
            }
        }

        /// <summary>
        /// Sets or clears cell.ErrorText by column and writes a normalized value back when the
        /// value is valid. New rows, read-only cells and rows whose cells all show empty text count
        /// as valid with no error. Only Location, Volume, Injections, Method and RunTime are
        /// checked; other columns, and any exception, return false without touching ErrorText.
        /// </summary>
        private bool ValidateCell(DataGridViewCell cell)
        {
            bool valid = false;
            try
            {
                if (dataGridView1.Rows[cell.RowIndex].IsNewRow) return true;

                if (cell.ReadOnly)
                {
                    cell.ErrorText = string.Empty;
                    return true;
                }

                // A row without any values is not validated
                bool rowIsEmpty = true;
                foreach (DataGridViewCell rowCell in cell.OwningRow.Cells)
                {
                    if (!string.IsNullOrEmpty(rowCell.FormattedValue.ToString()))
                    {
                        rowIsEmpty = false;
                        break;
                    }
                }
                if (rowIsEmpty)
                {
                    cell.ErrorText = string.Empty;
                    return true;
                }

                // A cell whose edited text differs from its committed text marks the list
                // modified.
                if (cell.FormattedValue.ToString() != cell.EditedFormattedValue.ToString())
                    SetModified();

                switch (cell.ColumnIndex)
                {
                    case (int)Column.Location:

                        #region Handle Location
                        //There are three formats allowed for the Location column.
                        //1) Single number Example: 1
                        //2) Plate Well  
                        string tempString = cell.EditedFormattedValue.ToString().ToUpper();
                        // Location is upper-cased and trimmed, so " 1:b,3 " becomes "1:B,3", and
                        // that text is stored when valid.
                        tempString = tempString.Trim();
                        //a) Single Well Plate Example: 1:5
                        Regex plateRegex = new Regex(@"^(\d+):(\d+)-(\d+)$");
                        //b) Multi Well plate with discrete sample Example: 1:A,2
                        Regex discretePoint = new Regex(@"^(\d+):(\d+)$");
                        //c) Multi Well plate with range of samples Example: 1:A,2-5
                        Regex plateWellRegex = new Regex(@"^(\d+):([A-Z]),(\d+)$");
                        //3) Vial designator Example: V1 through V4
                        Regex vialRegex = new Regex(@"^V[1-4]$");
                        //Check for an empty plate dictionary
                        if (platesDictionary.Count == 0)
                            valid = true;
                        else
                        {
                            // Plate with a well range: with plate 1 at 8 rows and 12 columns,
                            // 1:5-96 passes because 96 does not exceed 96 wells, 1:5-97 fails, and
                            // an unknown plate fails. Only the end well is checked.
                            if (plateRegex.IsMatch(tempString))
                            {
                                Match match = plateRegex.Match(tempString);
                                GroupCollection groups = match.Groups;
                                CaptureCollection cc = groups[0].Captures;
                                int plateNumber = Convert.ToInt32(groups[1].Captures[0].Value);
                                int startWell = Convert.ToInt32(groups[2].Captures[0].Value);
                                int endWell = Convert.ToInt32(groups[3].Captures[0].Value);
                                if (!platesDictionary.ContainsKey(plateNumber))
                                {
                                    valid = false;
                                }
                                else if (endWell > (platesDictionary[plateNumber].Rows * platesDictionary[plateNumber].Columns))
                                {
                                    valid = false;
                                }
                                else
                                {
                                    valid = true;
                                }
                            }
                            else if (discretePoint.IsMatch(tempString))
                            {
                                // Plate with a single well number, checked against rows times
                                // columns in the same way, so 1:97 fails on that plate.
                                Match match = discretePoint.Match(tempString);
                                GroupCollection groups = match.Groups;
                                CaptureCollection cc = groups[0].Captures;
                                int plateNumber = Convert.ToInt32(groups[1].Captures[0].Value);
                                int wellNumber = Convert.ToInt32(groups[2].Captures[0].Value);
                                if (!platesDictionary.ContainsKey(plateNumber))
                                {
                                    valid = false;
                                }
                                else if (wellNumber > (platesDictionary[plateNumber].Rows * platesDictionary[plateNumber].Columns))
                                {
                                    valid = false;
                                }
                                else
                                {
                                    valid = true;
                                }
                            }
                            else if (plateWellRegex.IsMatch(tempString))
                            {

                                Match match = plateWellRegex.Match(tempString);
                                GroupCollection groups = match.Groups;
                                CaptureCollection cc = groups[0].Captures;
                                int plateNumber = Convert.ToInt32(groups[1].Captures[0].Value);
                            //Convert from ASCII. Since this is a letter we need to subract 64.
                                int startRow = (char.ConvertToUtf32(groups[2].Captures[0].Value, 0) - 64);
                                int wellNumber = Convert.ToInt32(groups[3].Captures[0].Value);
                                // Letter row and column number: with 8 rows and 12 columns, 1:H,12
                                // passes (H gives 72 - 64 = row 8), 1:I,1 fails on the row and
                                // 1:A,13 fails on the column.
                                if (!platesDictionary.ContainsKey(plateNumber))
                                {
                                    valid = false;
                                }
                                else if (startRow > platesDictionary[plateNumber].Rows)
                                {
                                    valid = false;
                                }
                                else if (wellNumber > platesDictionary[plateNumber].Columns)
                                {
                                    valid = false;
                                }
                                else
                                {
                                    valid = true;
                                }
                            }
                            //We need a way to expose this as valid, when the type is Equil/column Wash
                            else if (vialRegex.IsMatch(tempString))
                            {
                                // The vial texts V1 to V4 pass whatever plates are defined.
                                valid = true;
                            }
                            //Since we set empty cells to be valid this allows the typed stuff to come back.
                            else if (cell.ReadOnly)
                            {
                                valid = true;
                            }
                        }
                        //Reformat value
                        if (valid)
                        {
                            cell.Value = tempString;
                            cell.ErrorText = string.Empty;
                            valid = true;
                        }
                        else
                        {
                            cell.ErrorText = Properties.Resources.Error_InvalidLocation;
                        }
                        #endregion
                        break;
                    case (int)Column.Volume:
                        #region Handle Volume
                        float i = 0;
                        if (float.TryParse(cell.EditedFormattedValue.ToString(),
                            System.Globalization.NumberStyles.Any, AcquityResources.NumericFormat, out i))
                        {
                            // Volume must be 0 to 1000 inclusive. It is stored with three decimals
                            // in the application's numeric format, so 12.5 becomes 12.500, and the
                            // error text shows the range.
                            if ((i >= 0f) && (i <= 1000f))
                            {
                                cell.Value = String.Format(AcquityResources.NumericFormat, "{0:N3}", i);
                                cell.ErrorText = string.Empty;
                                valid = true;
                            }
                        }
                        if (!valid)  cell.ErrorText = String.Format(AcquityResources.NumericFormat, 
                            Properties.Resources.Error_InjectionVolume, 0.0F, 1000.0F);
                        #endregion
                        break;
                    case (int)Column.Injections:
                        #region Handle Injections
                        int n = 0;
                        if (int.TryParse(cell.EditedFormattedValue.ToString(),
                            System.Globalization.NumberStyles.Any, AcquityResources.NumericFormat, out n))
                        {
                            // Injections must be 1 to 100 and are stored as a whole number; 0 and
                            // 101 fail.
                            if ((n >= 1) && (n <= 100))
                            {
                                cell.Value = String.Format(AcquityResources.NumericFormat, "{0:N0}", n);
                                cell.ErrorText = string.Empty;
                                valid = true;
                            }
                        }
                        if (!valid)  cell.ErrorText = String.Format(AcquityResources.NumericFormat, 
							Properties.Resources.Error_InjectionCount, 1, 100);
                        #endregion
                        break;
                    // The method cell only has to be non-empty. The path in MethodFilePath is not
                    // checked here.
                    case (int)Column.Method:
                        #region Handle Method
                        //Force them to pick a method
                        if (string.IsNullOrEmpty(cell.EditedFormattedValue.ToString()))
                        {
                            cell.ErrorText = Properties.Resources.Error_Method;
                            valid = false;
                        }
                        else
                        {
                            cell.ErrorText = string.Empty;
                            valid = true;
                        }
                        #endregion
                        break;
                    case (int)Column.RunTime:
                        #region Handle RunTime
                        float j = 0;
                        if (float.TryParse(cell.EditedFormattedValue.ToString(),
                            System.Globalization.NumberStyles.Any, AcquityResources.NumericFormat, out j))
                        {
                            // Run time must be 0.01 to 599.99 inclusive and is stored with two
                            // decimals, so 0.005 fails and 5 becomes 5.00 in the application's
                            // format.
                            if ((j >= 0.01f) && (j <= 599.99f))
                            {
                                cell.Value = String.Format(AcquityResources.NumericFormat, "{0:N2}", j);
                                cell.ErrorText = string.Empty;
                                valid = true;
                            }
                        }
                        if (!valid)  cell.ErrorText = String.Format(AcquityResources.NumericFormat, 
							Properties.Resources.Error_RunTime, 0.01f, 599.99f);
                        #endregion
                        break;
                }
            }
            catch (Exception)
            {
            }
            return valid;
        }

        private void SamplesForm_Deactivate(object sender, System.EventArgs e)
        {
            F1HelpFilter.SetDefaultHelpID();
        }

        private void SamplesForm_Leave(object sender, EventArgs e)
        {
        }

        private void SamplesForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops the realtime updates and detaches both handlers, so no status update reaches
            // the closing form.
            if (realtimeThread != null)
            {
                realtimeThread.EnableUpdates = false;
                realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
                realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(realtimeThread_DisplayStatusDataEvent);
            }
        }

        private void SamplesForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Writes back the splitter and column layout that SamplesForm_Load reads.
            using ( XmlSettings instrumentSettings = new XmlSettings(AcquitySettings.SettingsFilePath))
            {
                instrumentSettings.SetSetting("/Settings/Samples/SplitterDistance", splitContainer1.SplitterDistance.ToString());
                instrumentSettings.SetSetting("/Settings/Samples/Columns/Location/Width", location.Width.ToString());
                instrumentSettings.SetSetting("/Settings/Samples/Columns/SampleName/Width", sampleName.Width.ToString());
                instrumentSettings.SetSetting("/Settings/Samples/Columns/Volume/Width", volume.Width.ToString());
                instrumentSettings.SetSetting("/Settings/Samples/Columns/Injections/Width", injections.Width.ToString());
                instrumentSettings.SetSetting("/Settings/Samples/Columns/SampleType/Width", sampleType.Width.ToString());
                instrumentSettings.SetSetting("/Settings/Samples/Columns/Method/Width", method.Width.ToString());
                instrumentSettings.SetSetting("/Settings/Samples/Columns/RunTime/Width", runTime.Width.ToString());
                instrumentSettings.SetSetting("/Settings/Samples/Columns/Location/DisplayIndex", location.DisplayIndex.ToString());
                instrumentSettings.SetSetting("/Settings/Samples/Columns/SampleName/DisplayIndex", sampleName.DisplayIndex.ToString());
                instrumentSettings.SetSetting("/Settings/Samples/Columns/Volume/DisplayIndex", volume.DisplayIndex.ToString());
                instrumentSettings.SetSetting("/Settings/Samples/Columns/Injections/DisplayIndex", injections.DisplayIndex.ToString());
                instrumentSettings.SetSetting("/Settings/Samples/Columns/SampleType/DisplayIndex", sampleType.DisplayIndex.ToString());
                instrumentSettings.SetSetting("/Settings/Samples/Columns/Method/DisplayIndex", method.DisplayIndex.ToString());
                instrumentSettings.SetSetting("/Settings/Samples/Columns/RunTime/DisplayIndex", runTime.DisplayIndex.ToString());
            }
        }
        /// <summary>
        /// Insert row in the grid.
        /// Two cases:
        /// 1) There's a selected cell.  Blank row is inserted before the selected cell
        /// 2) There's no selected cell since user right clicked row header.  
        /// Blank row is inserted above.
        /// </summary>
        private void insertRow_Click(object sender, EventArgs e)
        {
            SetModified();
            // Inserts through the data set's XML and rebuilds the grid, so row order and bound
            // values stay in step.
            string samplesXml = dataSet1.GetXml();
            XmlDocument samplesDoc = new XmlDocument();
            samplesDoc.LoadXml(samplesXml);
            //Create an extra list w/in the list
            XmlNode newCollection = samplesDoc.DocumentElement;
            //We need to filter this.
            if (!dataGridView1.Rows[rowIndexFromMouseDown].IsNewRow)
            {
                // The blank Injection goes before the current cell's row, or before row 0 when
                // there is no current cell; the grid index is used as the node position.
                int rowIndex = 0;
                if (dataGridView1.CurrentCell != null)
                    rowIndex = dataGridView1.CurrentCell.RowIndex;

                XmlNode injection = samplesDoc.CreateElement("Injection");
                newCollection.InsertBefore(injection, newCollection.ChildNodes[rowIndex]);
            }
            UpdateGrid(newCollection.OuterXml);
            // The current cell moves to the row under the mouse, which SetRowDefaults then fills
            // from its neighbours.
            dataGridView1.CurrentCell = dataGridView1[0, rowIndexFromMouseDown];
            // The current cell's editor is closed: its empty text would be read back over the default location (Mono).
            dataGridView1.EndEdit();

            SetRowDefaults(rowIndexFromMouseDown);
        }

        #region Row Edit Popup Methods
        /// <summary>
        /// Handle the click on delete row popup menu item.  Called from the row edit popup
        /// </summary>
        private void deleteRow_Click(object sender, System.EventArgs e)
        {
            SetModified();
            // Removes the current row. On the new row nothing changes, but the list is still
            // marked modified.
            int rowIndex = dataGridView1.CurrentCell.RowIndex;
            if (!dataGridView1.Rows[rowIndex].IsNewRow)
            {
                string samplesXml = dataSet1.GetXml();
                XmlDocument samplesDoc = new XmlDocument();
                samplesDoc.LoadXml(samplesXml);
                //Create an extra list w/in the list
                XmlNode newCollection = samplesDoc.DocumentElement;
                // The row's place in the list, which a sorted grid does not show in order.
                XmlNode removedItem = newCollection.RemoveChild(newCollection.ChildNodes[dataSet1.Tables["Injection"].Rows.IndexOf(((DataRowView)dataGridView1.Rows[rowIndex].DataBoundItem).Row)]);
                // Rebinding renumbers the rows. The current cell then goes to the index under the
                // mouse, so the same position stays selected.
                UpdateGrid(newCollection.OuterXml);
                //Try to maintain contextual position.
                dataGridView1.CurrentCell = dataGridView1[0, rowIndexFromMouseDown];
            }
        }

        /// <summary>
        /// Handle the click on cut row popup menu item.  Called from the row edit popup
        /// At time of writing this we write to the clipboard row data around the first (left most)
        /// visible cell.  However, after that the row is deleted.  This could be the same behavior
        /// as Excel for deleting the row.
        /// </summary>
        private void cutRow_Click(object sender, System.EventArgs e)
        {
            SetModified();
            // Puts the current row on the clipboard as text, as copyRow_Click does, and then
            // removes it from the list.
            string samplesXml = dataSet1.GetXml();
            XmlDocument samplesDoc = new XmlDocument();
            samplesDoc.LoadXml(samplesXml);
            //Create an extra list w/in the list
            int rowIndex = dataGridView1.CurrentCell.RowIndex;
            XmlNode newCollection = samplesDoc.DocumentElement;
            string dataString = string.Empty;

            // Build up a hash of all the columns by index
            Dictionary<int, int> colIndex = new Dictionary<int, int>();
            DataGridViewColumn col;
            // Maps each display position to its column index; after the user drags Volume to the
            // front, position 0 maps to column 2.
            foreach (DataGridViewColumn column in dataGridView1.Columns)
            {
                colIndex.Add(column.DisplayIndex, column.Index);
            }

            // Build up a hash of all the data cells by actual index
            Dictionary<int, string> cellText = new Dictionary<int, string>();
            DataGridViewCell cell;
            foreach (DataGridViewCell c in dataGridView1.Rows[rowIndex].Cells)
                cellText.Add(c.ColumnIndex, c.Value.ToString());

            // Build up a return string, skipping the method path column
            int i;
            // Cells are written in display order, each followed by a tab, skipping display
            // position 7, where SamplesForm_Load places the path column. A row therefore gives its
            // seven shown values, each ending in a tab.
            for (i = 0; i < colIndex.Count; i++)
                if (i != (int)Column.MethodFilePath)
                    dataString = dataString + cellText[colIndex[i]] + "\t";
            //Remove row from grid
            XmlNode removedItem = newCollection.RemoveChild(newCollection.ChildNodes[dataSet1.Tables["Injection"].Rows.IndexOf(((DataRowView)dataGridView1.Rows[rowIndex].DataBoundItem).Row)]);
            //Copy row to clipboard.
            Clipboard.SetDataObject(dataString);
            UpdateGrid(newCollection.OuterXml);
            dataGridView1.CurrentCell = dataGridView1[0, rowIndexFromMouseDown];
        }

        /// <summary>
        /// Handle the click on copy row popup menu item.  Called from the row edit popup
        /// At time of writing this we write to the clipboard row data around the first (left most)
        /// visible cell.
        /// </summary>
        private void copyRow_Click(object sender, System.EventArgs e)
        {
            // Any failure, such as a cell whose Value is null, leaves the clipboard unchanged.
            try
            {
                string samplesXml = dataSet1.GetXml();
                XmlDocument samplesDoc = new XmlDocument();
                samplesDoc.LoadXml(samplesXml);
                //Create an extra list w/in the list
                int rowIndex = dataGridView1.CurrentCell.RowIndex;
                XmlNode newCollection = samplesDoc.DocumentElement;
                string dataString = string.Empty;

                // Build up a hash of all the columns by index
                Dictionary<int, int> colIndex = new Dictionary<int, int>();
                DataGridViewColumn col;
                foreach (DataGridViewColumn column in dataGridView1.Columns)
                {
                    colIndex.Add(column.DisplayIndex, column.Index);
                }

                // Build up a hash of all the data cells by actual index
                Dictionary<int, string> cellText = new Dictionary<int, string>();
                DataGridViewCell cell;
                foreach (DataGridViewCell c in dataGridView1.Rows[rowIndex].Cells)
                    cellText.Add(c.ColumnIndex, c.Value.ToString());

                // Build up a return string, skipping the method path column
                int i;
                for (i = 0; i < colIndex.Count; i++)
                    if (i != (int)Column.MethodFilePath)
                        dataString = dataString + cellText[colIndex[i]] + "\t";
                Clipboard.SetDataObject(dataString);


            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Handle the click on paste row popup menu item.  Called from the row edit popup
        /// At time of writing this we take the entire line of text that was previously written
        /// to the clipboard (using Copy Row or Cut Row) and write it to the grid.
        /// </summary>
        private void pasteRow_Click(object sender, System.EventArgs e)
        {
            // Turns each clipboard line into an Injection element. On a data row the pasted rows
            // replace that row; on the new row they are appended.
            SetModified();
            string samplesXml = dataSet1.GetXml();
            XmlDocument samplesDoc = new XmlDocument();
            samplesDoc.LoadXml(samplesXml);
            //Create an extra list w/in the list
            int rowIndex = rowIndexFromMouseDown;
            // On the blank add row the lines are added at the end and no row is replaced; else
            // the row's place in the list, which a sorted grid does not show in order.
            bool pasteAtEnd = dataGridView1.Rows[rowIndex].IsNewRow;
            if (!pasteAtEnd)
                rowIndex = dataSet1.Tables["Injection"].Rows.IndexOf(((DataRowView)dataGridView1.Rows[rowIndex].DataBoundItem).Row);
            XmlNode newCollection = samplesDoc.DocumentElement;
            IDataObject clipboardObject = Clipboard.GetDataObject();
            string clipboardData = (string)clipboardObject.GetData(DataFormats.Text);
            try
            {
                //get the column names
                Dictionary<int, int> columnDictionary = new Dictionary<int,int>();
                string[] delim = { "\t" };
                // Lines are split on \n only. Empty lines are skipped but still count in t.
                string[] lines = clipboardData.Split(new string[] { "\n" }, StringSplitOptions.None);
                string methodFile = string.Empty;
                for (int t = 0; t < lines.Length; t++)
                {
                    if (lines[t] == string.Empty)
                    {
                        //Skip this
                    }
                    else
                    {
                        string line = lines[t];
                        string[] tabs = line.Split(delim, StringSplitOptions.None);
                        XmlNode injection = samplesDoc.CreateElement("Injection");
                        int k = 0; //row data counter
                        // Fields are read in order with k and matched to visible columns by
                        // display position; columnOrderArray.IndexOf(j) gives the column shown at
                        // position j.
                        for (int j = 0; j < dataGridView1.Columns.Count; j++)
                        {
                            try
                            {
                                if (!dataGridView1.Columns[j].Visible) continue;

								// The field at the method's display position is a bare name. It
								// becomes a path in ProjectDirectory with the .method extension.
								if (columnOrderArray.IndexOf(j) == (int)Column.Method)
                                {
									XmlNode methodNode = injection.SelectSingleNode("Method");
									methodFile = ProjectDirectory + "\\" + tabs[k] + ".method";
									if (methodNode != null)
									{
										methodNode.InnerText = methodFile;
									}
									else
									{
                                        methodNode = samplesDoc.CreateElement("Method");
										methodNode.InnerText = methodFile;
										injection.AppendChild(methodNode);
									}
                                }

                                // Each field goes into an element named by that column's data
                                // property. Columns without one add nothing, and a missing field
                                // is skipped by the inner catch.
                                string name = dataGridView1.Columns[columnOrderArray.IndexOf(j)].DataPropertyName;
                                if (name != string.Empty)
                                {
                                    XmlNode node = samplesDoc.CreateElement(name);
                                    node.InnerText = tabs[k];
                                    injection.AppendChild(node);
                                }
                            }
                            catch(Exception)
                            { }
                            k++;
                        }
                        // Line t goes after node rowIndex + t, that is, right after the previous
                        // pasted line. Pasting two lines on row 2 puts them at 3 and 4; then the
                        // original row 2 is removed, so they become rows 2 and 3.
                        if (pasteAtEnd)
                            newCollection.AppendChild(injection);
                        else
                            newCollection.InsertAfter(injection, newCollection.ChildNodes[rowIndex + t]);
                    }
                }
                if (!pasteAtEnd)
                    newCollection.RemoveChild(newCollection.ChildNodes[rowIndex]);
            }
            catch(Exception)
            {}
            // The grid is rebuilt even when parsing failed part way, keeping the lines already
            // added.
            UpdateGrid(newCollection.OuterXml);
            dataGridView1.CurrentCell = dataGridView1[0, rowIndexFromMouseDown];
        }

        private void dataGridView1_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                // Every cell of a data row is checked when the row is left; this validation never
                // cancels leaving the row.
                foreach (DataGridViewCell cell in dataGridView1.Rows[e.RowIndex].Cells)
                {
                    if (!dataGridView1.Rows[e.RowIndex].IsNewRow) ValidateCell(cell);
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex, "dataGridView1_RowValidating");
            }
        }

        private void ValidateRows()
        {
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                ValidateRow(row);
            }
        }

        /// <summary>
        /// Run validation on a row
        /// </summary>
        /// <param name="row"></param>
        private void ValidateRow(DataGridViewRow row)
        {
            // The new row is skipped.
            foreach (DataGridViewCell cell in row.Cells)
            {
                if (!row.IsNewRow) ValidateCell(cell);
            }
        }

        /// <summary>
        /// Refresh the grid with the new grid data.  This should be used after moving, cutting,
        /// copying, inserting row to ensure grid is properly refreshed.
        /// </summary>
        private void UpdateGrid(string xml)
        {
            // Remembers the top visible row so that rebuilding does not scroll the view.
            int topDisplayedRow = dataGridView1.FirstDisplayedScrollingRowIndex;
            BindSamples(new StringReader(xml));
            for( int i =0; i< (dataGridView1.Rows.Count - 1);i++)
            {
               // Column 7 is the path column, whatever its display position.
               dataGridView1.Rows[i].Cells[(int)Column.Method].Value = GetFileName( dataGridView1.Rows[i].Cells[(int)Column.MethodFilePath].Value.ToString());
            	}                
            // UpdateAllRowsStyle already validates every row; ValidateRows below runs the same
            // checks again.
            UpdateAllRowsStyle();
            ValidateRows();
            //Scroll the grid back to the top displayed row
            dataGridView1.FirstDisplayedScrollingRowIndex = topDisplayedRow;
        }

        ///<summary>
        /// When to enable paste
        /// If there is text in the clipboard
        ///</summary>
        private void pasteRow_Update(object sender, EventArgs e)
        {
            // Paste is enabled when the clipboard's text is not empty. Any exception leaves it
            // disabled.
            Crownwood.DotNetMagic.Menus.MenuCommand mc =
                ((Crownwood.DotNetMagic.Menus.MenuCommand)(sender));
            bool pasteEnabled = false;
            try
            {
                // Mono gives no data object for an empty clipboard: Paste then stays disabled.
                IDataObject clipboardObject = Clipboard.GetDataObject();
                string clipboardData = (string)clipboardObject.GetData(DataFormats.Text);
                if (clipboardData != string.Empty)
                {
                    pasteEnabled = true;
                }
            }
            catch (Exception)
            {
            }
            mc.Enabled = pasteEnabled;
        }

        ///<summary>
        /// When to enable cut
        /// If this is not a blank line
        ///</summary>
        private void cutRow_Update(object sender, EventArgs e)
        {
            // Cut, Copy and Delete are disabled on the new row, judged by the row under the last
            // mouse press.
            Crownwood.DotNetMagic.Menus.MenuCommand mc =
                ((Crownwood.DotNetMagic.Menus.MenuCommand)(sender));
            mc.Enabled = !dataGridView1.Rows[rowIndexFromMouseDown].IsNewRow;
        }

        ///<summary>
        /// When to enable copy
        /// If this is not a blank line
        ///</summary>
        private void copyRow_Update(object sender, EventArgs e)
        {
            Crownwood.DotNetMagic.Menus.MenuCommand mc =
                ((Crownwood.DotNetMagic.Menus.MenuCommand)(sender));
            mc.Enabled = !dataGridView1.Rows[rowIndexFromMouseDown].IsNewRow;
        }

        ///<summary>
        /// When to enable delete
        /// If there is an existing line to delete
        ///</summary>
        private void deleteRow_Update(object sender, EventArgs e)
        {
            Crownwood.DotNetMagic.Menus.MenuCommand mc =
                ((Crownwood.DotNetMagic.Menus.MenuCommand)(sender));
            mc.Enabled = !dataGridView1.Rows[rowIndexFromMouseDown].IsNewRow;
        }
        #endregion

        private void dataGridView1_Scroll(object sender, ScrollEventArgs e)
        {
            // if we are scrolling under the user's mouse then turn off auto scroll with current row
            if ((e.ScrollOrientation == ScrollOrientation.VerticalScroll) && isMouseDown)
            {
                scrollWithCurrentRow = false;
            }
        }

        private void dataGridView1_MouseUp(object sender, MouseEventArgs e)
        {
            isMouseDown = false;
            // A click on a row header opens the row menu from here: Mono's grid raises no RowHeaderMouseClick
            // and leaves the current cell in another row, while the menu's commands work on the current row.
            DataGridView.HitTestInfo hit = dataGridView1.HitTest(e.X, e.Y);
            if (hit.Type == DataGridViewHitTestType.RowHeader)
            {
                // The row's selection is kept across the change of current cell, because
                // dataGridView1_RowHeaderMouseClick opens the menu only for a selected row.
                bool selected = dataGridView1.Rows[hit.RowIndex].Selected;
                dataGridView1.CurrentCell = dataGridView1[0, hit.RowIndex];
                dataGridView1.Rows[hit.RowIndex].Selected = selected;
                dataGridView1.Capture = false;  // the menu gets the next click, not the grid
                // Column -1 marks a row header in this synthetic event, as the grid's own row
                // header events do.
                dataGridView1_RowHeaderMouseClick(sender, new DataGridViewCellMouseEventArgs(-1, hit.RowIndex, e.X, e.Y, e));
            }
        }

        #region Restore Grid State Visibility
        /// <summary>    
        /// Handle the leaving of a row.  Remove the drop down button from the combo box.
        /// Something seems to be causing the buttons to be left in a state where they
        /// stick around (at least visually) after a row is left but then no longer 
        /// editable.  The result is a grid that gets more cluttered as more rows
        /// are left.
        /// </summary>
        private void dataGridView1_RowLeave(object sender, DataGridViewCellEventArgs e)
        {
            foreach (DataGridViewCell cell in dataGridView1.Rows[e.RowIndex].Cells)
            {
                DataGridViewComboBoxCell cbc = cell as DataGridViewComboBoxCell;
                if (cbc != null)
                {
                    cbc.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                }
            }
        }
        #endregion


        #region Event handlers to ensure focus remains on grid
        /// <summary>
        /// Handle mouse down notification on splitter.  
        /// This function fixes the splitter and stores the current
        /// focused control to be restored when the splitter is released.
        /// </summary>
        private void splitContainer1_MouseDown(object sender, MouseEventArgs e)
        {
            // Fixing the splitter turns off the container's own dragging.
            // splitContainer1_MouseMove moves it instead, and MouseUp gives focus back to the
            // stored control.
            focusedControl = GetFocusedControl(Controls);
            ((SplitContainer)sender).IsSplitterFixed = true;
        }

        /// <summary>
        /// Handle mouse up notification on splitter.  
        /// This function releases the fixed splitter and 
        /// restores the previously focused control.
        /// </summary>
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
        /// Handle mouse move notification on splitter.  
        /// This function checks to see if the splitter is fixed,
        /// and if the mouse button is left down and moves the 
        /// splitter as required when the mouse moves.
        /// </summary>
        private void splitContainer1_MouseMove(object sender, MouseEventArgs e)
        {
            if (((SplitContainer)sender).IsSplitterFixed)
            {
                if (e.Button.Equals(MouseButtons.Left))
                {
                    if (((SplitContainer)sender).Orientation.Equals(Orientation.Vertical))
                    {
                        // Positions on or past either edge are ignored, so with a width of 800
                        // only 1 to 799 are applied.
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
                    // If the user releases the mouse button outside the
                    // bounds of the splitter, the splitter will be fixed
                    // but the MouseUp event will not be triggered.  Here,
                    // we check for this case and unfix the splitter.
                    ((SplitContainer)sender).IsSplitterFixed = false;
                }
            }
        }

        /// <summary>
        /// Gets the currently focused control by recursively checking
        /// each control collection for focus.
        /// </summary>
        private Control GetFocusedControl(Control.ControlCollection controls)
        {
            // Returns the first control that has focus itself, descending into a container that
            // only contains the focus. Returns null when nothing in the collection has focus.
            foreach (Control c in controls)
            {
                if (c.Focused)
                {
                    return c;
                }
                else if (c.ContainsFocus)
                {
                    return GetFocusedControl(c.Controls);
                }
            }
            return null;
        }

        #endregion



        #region Print
        public void OnFilePrint(object sender, EventArgs e)
        {
            // This is a nice looking control that makes it easy to set up the printing process
            // Just pass it a plain text file and some margins.
            AcquityPrintDocument pdoc = new AcquityPrintDocument(ElveZa.Properties.Resources.PrintTitle);
            pdoc.DefaultPageSettings.Landscape = true;

            string text = string.Empty;
            foreach (DataGridViewColumn col in dataGridView1.Columns)
            {
                // Index 7 is Column.MethodFilePath.
                if (col.Index == 7) continue; //Skip method path column

                text += col.HeaderText + "    ";
            }
            text += "\r\n";
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    if (cell.ColumnIndex == (int)Column.MethodFilePath) continue; //Skip method path column
                    
                    text += cell.FormattedValue + "    ";
                }
                text += "\r\n";
            }
            pdoc.AddText(text);

            PrintDialog dialog = new PrintDialog();
            dialog.Document = pdoc;

            DialogResult result = dialog.ShowDialog();

            // Printing happens only when the dialog is confirmed, and it uses the printer settings
            // chosen there.
            if (result == DialogResult.OK)
            {
                // duplicate printer settings
                pdoc.PrinterSettings = dialog.PrinterSettings;

                // print
                pdoc.Print();
            }



        }
        #endregion

        /// <summary>
        /// Check the title of the file to determine of there are unsaved data.
        /// I suppose this is not the best way to do this, it works though.
        /// </summary>
        private bool IsModified()
        {
            {
                return (currentFile.Contains(Properties.Resources.ModifiedIndicator));
            }
        }

        /// <summary>
        /// Checks for data modifications and prompts user if they'd like to save their work.
        /// </summary>
        private void SaveModifiedMethod()
        {
            // Asks only when the caption shows the modified mark. Answering No continues without
            // saving, and a cancelled save dialog also lets the caller go on.
            if (IsModified())
            {
                string msgString = Properties.Resources.SamplesChanged + System.Environment.NewLine + System.Environment.NewLine + Properties.Resources.SaveChanges;
                if (AcquityMessageBox.Show(msgString, Properties.Resources.Caption_Samples, MessageBoxButtons.YesNo, AcquityMessageBox.MessageType.Question) == DialogResult.Yes)
                {
                    OnFileSave(null, null);
                }
            }
        }

        /// <summary>
        /// Having a DataError handler stops the grid from showing its own error dialog; the errors
        /// are dropped here.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        private void UpdateAllRowsStyle()
        {
            // Restyles every row, including the sample type cell, and then revalidates so that the
            // error texts match the new read-only states.
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                UpdateSingleRowStyle(row, false);
            }
            ValidateRows();
        }

        /// <summary>
        /// Sets the styles, read-only state and values of one row from the run state and its sample
        /// type.
        /// </summary>
        private void UpdateSingleRowStyle(DataGridViewRow row, bool leaveSampleTypeAlone)
        {
            DataGridViewCellStyle rowStyle = normalRowStyle;
            bool isHighlighted = false;
            // During a run every row is locked, not only the running one. The running row gets the
            // highlight, so a currentlyRunningRow of 3 highlights grid row 2.
            if (currentlyRunningRow != 0)
            {
                isHighlighted = true;
                if ((currentlyRunningRow - 1) == row.Index)
                {
                    rowStyle = highlightedRowStyle;
                }
            }

            bool equilibrateOrConditionColumn = false;
            string sampleType = row.Cells[(int)Column.SampleType].EditedFormattedValue.ToString();
            // For Equilibrate and Condition Column rows, the location, name, volume and injection
            // cells are greyed, locked and emptied.
            if ((sampleType == Properties.Resources.Equilibrate) ||
                (sampleType == Properties.Resources.ConditionColumn))
                    equilibrateOrConditionColumn = true;

                
            row.Cells[(int)Column.Injections].Style = equilibrateOrConditionColumn ? disabledStyle : rowStyle;
            row.Cells[(int)Column.Location].Style = equilibrateOrConditionColumn ? disabledStyle : rowStyle;
            row.Cells[(int)Column.Method].Style = rowStyle;
            row.Cells[(int)Column.MethodFilePath].Style = rowStyle;
            row.Cells[(int)Column.RunTime].Style = rowStyle;
            row.Cells[(int)Column.SampleName].Style = equilibrateOrConditionColumn ? disabledStyle : rowStyle;
            // The sample type cell keeps its style when the call comes while its combo is in use.
            if (!leaveSampleTypeAlone)
                row.Cells[(int)Column.SampleType].Style = rowStyle;
            row.Cells[(int)Column.Volume].Style = equilibrateOrConditionColumn ? disabledStyle : rowStyle;

            // If the row is highlighted, then fix the bolding of injection count, location and volume
            if (rowStyle == highlightedRowStyle)
            {
                // The highlighted row's style replaces the grey style on those four cells, so the
                // running row stays bold throughout.
                row.Cells[(int)Column.Injections].Style = rowStyle;
                row.Cells[(int)Column.Location].Style = rowStyle;
                row.Cells[(int)Column.Volume].Style = rowStyle;
                row.Cells[(int)Column.SampleName].Style = rowStyle;
            }

            bool b = ((equilibrateOrConditionColumn) || isHighlighted);
            row.Cells[(int)Column.Injections].ReadOnly = b;
            row.Cells[(int)Column.Location].ReadOnly = b;
            row.Cells[(int)Column.Volume].ReadOnly = b;
            row.Cells[(int)Column.SampleName].ReadOnly = b;

            if (equilibrateOrConditionColumn)
            {
                // Because these cells are read-only, ValidateCell clears their error text and does
                // not check the emptied values.
                row.Cells[(int)Column.Injections].Value = string.Empty;
                row.Cells[(int)Column.Location].Value = string.Empty;
                row.Cells[(int)Column.Volume].Value = string.Empty;
                row.Cells[(int)Column.SampleName].Value = string.Empty;
            }
        }

        /// <summary>
        /// Appends the modified indicator once; repeated calls leave the caption as it is.
        /// </summary>
        void SetModified()
        {
            if (!IsModified())
                SetFormCaption(currentFile + Properties.Resources.ModifiedIndicator);
        }

        /// <summary>
        /// Rebuilds columnOrderArray after the user moves a column; entry i is the display position
        /// of column i.
        /// </summary>
        private void dataGridView1_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            columnOrderArray.Clear();
            foreach (DataGridViewColumn column in dataGridView1.Columns)
                columnOrderArray.Add(column.DisplayIndex);
        }

        private void dataGridView1_NewRowNeeded(object sender, DataGridViewRowEventArgs e)
        {
        }

		/// <summary>
		/// BindSamples clears the current cell before rebinding, so rows added by a rebind get no
		/// defaults; only rows added while a cell is current, and no file is loading, are filled.
		/// </summary>
		private void dataGridView1_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
		{
			//we don't want to do this each time the grid is built during MRU selection
            if (dataGridView1.CurrentCell != null && !bloadSample) SetRowDefaults(dataGridView1.CurrentCell.RowIndex);
		}

		/// <summary>
		/// Part of the MRU implementation.  This is what gets called to open
		/// the file on the parent form.
		/// </summary>
		/// <param name="fileName"></param>
		public void OpenMRUFile(string fileName)
		{
			OpenFile(fileName);
		}

        #region Clean up

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Form initialization

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SamplesForm));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.location = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sampleName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.volume = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.injections = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sampleType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.method = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.runTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MethodFile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.controlPanelPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.dataSet1 = new System.Data.DataSet();
            this.sampleListStatus = new ConsoleLabel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.sampleListError = new ConsoleLabel();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sampleListStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sampleListError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.Color.SteelBlue;
            this.splitContainer1.Panel1.Controls.Add(this.dataGridView1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.controlPanelPanel);
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.TabStop = false;
            this.splitContainer1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.splitContainer1_MouseMove);
            this.splitContainer1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.splitContainer1_MouseDown);
            this.splitContainer1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.splitContainer1_MouseUp);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowDrop = true;
            this.dataGridView1.AllowUserToOrderColumns = true;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Navy;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.ActiveCaption;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.location,
            this.sampleName,
            this.volume,
            this.injections,
            this.sampleType,
            this.method,
            this.runTime,
            this.MethodFile});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridView1.EnableHeadersVisualStyles = false;
            this.dataGridView1.GridColor = System.Drawing.Color.Silver;
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridView1.ShowEditingIcon = false;
            this.dataGridView1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dataGridView1_Scroll);
            this.dataGridView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseDown);
            this.dataGridView1.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridView1_CellBeginEdit);
            this.dataGridView1.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_RowEnter);
            this.dataGridView1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseMove);
            this.dataGridView1.RowValidating += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridView1_RowValidating);
            this.dataGridView1.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dataGridView1_RowPostPaint);
            this.dataGridView1.ColumnDisplayIndexChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridView1_ColumnDisplayIndexChanged);
            this.dataGridView1.DragOver += new System.Windows.Forms.DragEventHandler(this.dataGridView1_DragOver);
            this.dataGridView1.RowLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_RowLeave);
            this.dataGridView1.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridView1_CellValidating);
            this.dataGridView1.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataGridView1_RowsAdded);
            this.dataGridView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseUp);
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.DefaultValuesNeeded += new System.Windows.Forms.DataGridViewRowEventHandler(this.dataGridView1_DefaultValuesNeeded);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            this.dataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            this.dataGridView1.NewRowNeeded += new System.Windows.Forms.DataGridViewRowEventHandler(this.dataGridView1_NewRowNeeded);
            this.dataGridView1.DragDrop += new System.Windows.Forms.DragEventHandler(this.dataGridView1_DragDrop);
            // 
            // location
            // 
            this.location.DataPropertyName = "Location";
            resources.ApplyResources(this.location, "location");
            this.location.Name = "location";
            this.location.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // sampleName
            // 
            this.sampleName.DataPropertyName = "SampleName";
            resources.ApplyResources(this.sampleName, "sampleName");
            this.sampleName.Name = "sampleName";
            // 
            // volume
            // 
            this.volume.DataPropertyName = "Volume";
            dataGridViewCellStyle4.Format = "N3";
            dataGridViewCellStyle4.NullValue = null;
            this.volume.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.volume, "volume");
            this.volume.Name = "volume";
            this.volume.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // injections
            // 
            this.injections.DataPropertyName = "Injections";
            dataGridViewCellStyle5.Format = "N0";
            dataGridViewCellStyle5.NullValue = null;
            this.injections.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.injections, "injections");
            this.injections.Name = "injections";
            this.injections.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // sampleType
            // 
            this.sampleType.DataPropertyName = "SampleType";
            this.sampleType.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            resources.ApplyResources(this.sampleType, "sampleType");
            this.sampleType.Name = "sampleType";
            // 
            // method
            // 
            this.method.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.method.DropDownWidth = 200;
            resources.ApplyResources(this.method, "method");
            this.method.Name = "method";
            // 
            // runTime
            // 
            this.runTime.DataPropertyName = "RunTime";
            dataGridViewCellStyle6.Format = "N2";
            dataGridViewCellStyle6.NullValue = null;
            this.runTime.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this.runTime, "runTime");
            this.runTime.Name = "runTime";
            this.runTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // MethodFile
            // 
            this.MethodFile.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            this.MethodFile.DataPropertyName = "Method";
            resources.ApplyResources(this.MethodFile, "MethodFile");
            this.MethodFile.Name = "MethodFile";
            this.MethodFile.ReadOnly = true;
            this.MethodFile.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // controlPanelPanel
            // 
            resources.ApplyResources(this.controlPanelPanel, "controlPanelPanel");
            this.controlPanelPanel.Name = "controlPanelPanel";
            // 
            // dataSet1
            // 
            this.dataSet1.DataSetName = "RunInformation";
            // 
            // sampleListStatus
            // 
            this.sampleListStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.sampleListStatus.ConsoleBackStyle = BackgroundStyleType.Control;
            this.sampleListStatus.ConsoleFontStyle = FontStyleType.LargeBold;
            this.sampleListStatus.DecimalPlaces = -1;
            this.sampleListStatus.Exclusive = false;
            resources.ApplyResources(this.sampleListStatus, "sampleListStatus");
            this.sampleListStatus.ForeColor = System.Drawing.Color.Navy;
            this.sampleListStatus.Name = "sampleListStatus";
            this.sampleListStatus.NumericFormat = ConsoleLabel.NumericFormatEnum.Normal;
            this.sampleListStatus.Offline = false;
            this.sampleListStatus.WordWrap = false;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // sampleListError
            // 
            this.sampleListError.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.sampleListError.ConsoleBackStyle = BackgroundStyleType.Control;
            this.sampleListError.ConsoleFontStyle = FontStyleType.ErrorBold;
            this.sampleListError.DecimalPlaces = -1;
            this.sampleListError.Exclusive = false;
            resources.ApplyResources(this.sampleListError, "sampleListError");
            this.sampleListError.ForeColor = System.Drawing.Color.Red;
            this.sampleListError.Name = "sampleListError";
            this.sampleListError.NumericFormat = ConsoleLabel.NumericFormatEnum.Normal;
            this.sampleListError.Offline = false;
            this.sampleListError.WordWrap = false;
            // 
            // SamplesForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.Controls.Add(this.sampleListError);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.sampleListStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SamplesForm";
            this.Deactivate += new System.EventHandler(this.SamplesForm_Deactivate);
            this.Load += new System.EventHandler(this.SamplesForm_Load);
            this.Activated += new System.EventHandler(this.SamplesForm_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SamplesForm_FormClosed);
            this.Leave += new System.EventHandler(this.SamplesForm_Leave);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SamplesForm_FormClosing);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sampleListStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sampleListError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Column indexes as added in InitializeComponent. Method is the unbound method name and
        /// MethodFilePath the full method path bound to the Method element.
        /// </summary>
        private enum Column : int
        {
            /// <summary>
            /// Values follow the order of Columns.AddRange in InitializeComponent, 0 to 7, and
            /// cells are looked up by these numbers. Display order is separate and can differ after
            /// the user moves columns.
            /// </summary>
            Location = 0,
            SampleName,
            Volume,
            Injections,
            SampleType,
            Method,
            RunTime,
            MethodFilePath
        }
    }
}
