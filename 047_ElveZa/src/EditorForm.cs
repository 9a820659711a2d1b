/*
 * Hosts an instrument method editor control inside a console form and surrounds it with a File
 * menu, a toolbar and a recently used file list. The control's Method property holds the method as
 * text: opening a file reads it into that property, saving writes it back out, and printing and
 * setup hand it to the instrument system client. The caption text kept in currentFile also serves
 * as the modified state. A one-second timer, running only while the form is active, appends the
 * modified indicator when the control reports changes, and IsModified reads that indicator back.
 * New, Open and deactivation offer to save first, and the MRU manager created on Load supplies
 * file names to the File menu each time it opens.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Windows.Forms;

using Crownwood.DotNetMagic.Menus;

namespace ElveZa
{
    /// <summary>
    /// This sample form shows how to use the instrument to create a simple instrument method.
    /// This form shows the a template method in a format suitable for editing by the
    /// build-in instrument editor.
    /// 
    /// The very basic use of the editor is to show the data model as a collapsible
    /// tree with icons and editing boxes to change values supplied by the instrument.
    /// 
    /// There are a few things to note about this editor.
    /// 
    ///  1. It is up to the instrument to decide what to show and how to show it. This sample editor
    ///     shows all values editable with edit boxes and drop downs. Edits may also
    ///     be restricted to simple ranges.
    ///     
    ///  2. The template file must be version checked - you need to do this before
    ///     you make the instrument public.
    ///     
    ///  3. Remember: the method may be used by an external astm system - you should
    ///     ensure that the documentation explains what remote fields/values may be set.
    ///     
    /// </summary>
    public class EditorForm : ConsoleForm, IMRUClient
    {
        /// <summary>
        /// Extension appended when building default save paths and print titles, and used twice in
        /// the dialog filter string.
        /// </summary>
        private const string MethodsExtension = ".method";

        /// <summary>
        /// Parent cast to its interface so SetFormCaption can push this form's caption up to the
        /// host window.
        /// </summary>
        IParentForm iParentForm;
        /// <summary>
        /// Menu separators tagged "1" and "2" so file_PopupStart can find where the MRU entries
        /// start and end in the File menu.
        /// </summary>
        MenuCommand mnu_separator1;
        MenuCommand mnu_separator2;

        // Toolbar
        public ConsoleToolBar toolbar = null;

        MenuControl topMenu;
        MRUManager mruManager;

        /// <summary>
        /// Built once in the constructor from a resource format and shared by the Open and Save As
        /// dialogs.
        /// </summary>
        string fileFilter = string.Empty;
        /// <summary>
        /// Caption text without the outer format; it may end with the modified indicator, and
        /// IsModified and OnFileSave decide from it.
        /// </summary>
        string currentFile = string.Empty;
        /// <summary>
        /// Full path of the file last opened or saved; it is empty for a new method, so OnFileSave
        /// falls back to a path in the project directory.
        /// </summary>
        string currentPath = string.Empty;

        /// <summary>
        /// Kept as a field because file_PopupStart edits its child commands every time the menu
        /// opens.
        /// </summary>
        MenuCommand file;

        private AxInstrumentEditorControlEDITMGR1Lib.AxInstrumentEditorControlEditMgr1 axInstrumentEditorControlEditMgr1;
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Parameterless constructor only builds the designer components; no menu, toolbar or
        /// parent is set, so later calls to SetFormCaption need the other constructor.
        /// </summary>
        public EditorForm()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Any exception here is swallowed, so a parent that does not implement IParentForm stops
        /// the constructor before the menu, toolbar and editor initialisation run.
        /// </summary>
        public EditorForm(Form parent)
        {
            try
            {
                InitializeComponent();
                iParentForm = (IParentForm)parent;

                string instrType = string.Empty;

                // Loop through forms until we find active form
                IFormManager form = null;
                // Scans the instrument forms in index order; the first one whose instrument type
                // matches resizes the editor to 650 by 480 and ends the scan, and forms with no
                // instrument are skipped.
                for (int i = 0; i < Globals.InstrumentFormList.Keys.Count; i++)
                {
                    form = (IFormManager)Globals.InstrumentFormList.GetByIndex(i);
                    if (form.Instrument != null)
                    {
                        instrType = form.Instrument.InstrumentType;

                        if (instrType == "ACQ-FLR")
                        {
                            // Change size of new editor to nanoacquity size
                            this.axInstrumentEditorControlEditMgr1.ClientSize = new System.Drawing.Size(650, 480);
                            break;
                        }
                    }
                }

                // Add the top menu
                topMenu = AddMenu(this);

                // Add a toolbar
                toolbar = AddToolbar(this);

                // set the backcolours etc
                ConsoleStyles.ChangeBackground(this, BackgroundStyleType.LightGradient);
                ConsoleStyles.ChangeBackground(topMenu, BackgroundStyleType.LightGradient);
                ConsoleStyles.ChangeFont(topMenu, FontStyleType.NormalText);

                // Create file filter for OpenFileDialog and SaveFileDialog
                fileFilter = String.Format(Properties.Resources.Methods_FileFilter, new object[] { MethodsExtension, MethodsExtension });

                // Initialise the editor object
                string option = "<Options><RunTimeInMethod>false</RunTimeInMethod><HideAdditionalDataTabs>true</HideAdditionalDataTabs></Options>";
                // Passes the options XML string to the editor control before the form loads.
                this.axInstrumentEditorControlEditMgr1.Initialize(option);

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds a toolbar with a two-image Setup button, a separator and a Return Home button,
        /// adds it to the given form and returns it.
        /// </summary>
        public ConsoleToolBar AddToolbar(Form f)
        {
            // set up the toolbar
            Bitmap[] bmpSetupSamples = new Bitmap[2];
            string prefix = "ElveZa.Samples";
            // Index 0 and index 1 hold the two images for the Setup button's states.
            bmpSetupSamples[0] = ConsoleToolBar.LoadBitmap(prefix, "ElveZa.Images.StartSamplesOff.gif");
            bmpSetupSamples[1] = ConsoleToolBar.LoadBitmap(prefix, "ElveZa.Images.StartSamplesOn.gif");

            ConsoleToolBar toolbar = new ConsoleToolBar(this.Size, new ConsoleToolBar.ToolButton[1]);

            // Add the various tool bar buttons
            toolbar.AddButton(bmpSetupSamples,
                Properties.Resources.ToolBarButton_Setup,
                Properties.Resources.ToolBarButton_Setup_Tooltip, "Setup");
            toolbar.AddButton(ConsoleToolBar.ToolButton.Separator);
            toolbar.AddButton(ConsoleToolBar.ToolButton.ReturnHome);

            toolbar.SetButtonDelegate("Setup", new ConsoleToolBar.ToolButtonDelegate(this.OnSetupMethod));
            toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.StopFlow, new ConsoleToolBar.ToolButtonDelegate(Globals.StopFlow_click));
            toolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.ReturnHome, new ConsoleToolBar.ToolButtonDelegate(Globals.ReturnHome_Click));

            // Setup starts disabled; timer1_Tick enables it only once the method is named and
            // unmodified.
            toolbar.EnableButton("Setup", false);

            f.Controls.Add(toolbar);
            return toolbar;
        }

        /// <summary>
        /// Builds the top menu: a File menu with method commands, three disabled submenus and the
        /// shared help menu.
        /// </summary>
        public MenuControl AddMenu(Form f)
        {
            MenuControl menuManager = Globals.CreateMenu();

            menuManager.BackColor = f.BackColor;

            file = new MenuCommand(global::ElveZa.Properties.Resources.Menu_File);
            mnu_separator1 = new MenuCommand("-");
            mnu_separator2 = new MenuCommand("-");
            mnu_separator1.Tag = "1";
            mnu_separator2.Tag = "2";

            // Add file menu
            menuManager.MenuCommands.Add(file);

            MenuCommandCollection mcc = file.MenuCommands;

            mcc.AddRange(new MenuCommand[] {
                new MenuCommand(global::ElveZa.Properties.Resources.Menu_NewMethod, new EventHandler(this.OnFileNew)),
                new MenuCommand(global::ElveZa.Properties.Resources.Menu_OpenMethod, new EventHandler(this.OnFileOpen)),
                new MenuCommand("-"),
                new MenuCommand(global::ElveZa.Properties.Resources.Menu_SaveMethod, new EventHandler(this.OnFileSave)),
                new MenuCommand(global::ElveZa.Properties.Resources.Menu_SaveMethodAs, new EventHandler(this.OnFileSaveAs)),
                mnu_separator1
                , new MenuCommand(global::ElveZa.Properties.Resources.Menu_FilePrintMethod, new EventHandler(this.OnFilePrint))});

            // Tags the last item added so far, the Print command, with "2", which makes it the end
            // marker for MRU entries when separator2 is absent.
            MenuCommand c = mcc[mcc.Count - 1];
            c.Tag = "2";

            // The extra parameters command is added after the tagging, so it stays below Print and
            // outside the MRU region.
            if (SystemParameters.ToBool("IsNano"))
                file.MenuCommands.Add(new MenuCommand(global::ElveZa.Properties.Resources.Menu_nanoACQUITY_Parameters, new EventHandler(this.OnNanoParameters)));

            // Register command event handlers
            file.PopupStart += new CommandHandler(file_PopupStart);

            // add the extra sub-menus
            MenuCommand mnu_Configure = new MenuCommand(Properties.Resources.Menu_Configure);
				mnu_Configure.Enabled = false; //we have no configure param
            menuManager.MenuCommands.Add(mnu_Configure);

            MenuCommand mnu_Maintain = new MenuCommand(Properties.Resources.Menu_Maintain);
				mnu_Maintain.Enabled = false; //we have no maintain param commands for this instrument
            menuManager.MenuCommands.Add(mnu_Maintain);
            
            MenuCommand mnu_Troubleshoot = new MenuCommand(Properties.Resources.Menu_Troubleshoot);
				mnu_Troubleshoot.Enabled = false; //we have no troubleshoot param
            menuManager.MenuCommands.Add(mnu_Troubleshoot);

            // add the last help menu
            Globals.AddHelpMenu(menuManager);

            f.Controls.Add(menuManager);
            return menuManager;
        }

        /// <summary>
        /// Fills in MRU menu options on flyout activation if there are any
        /// </summary>
        void file_PopupStart(MenuCommand item)
        {
            if (mruManager == null || mruManager.mruList == null)
                return;

            // Check if there are any mru items to show
            if (mruManager.mruList.Count > 0)
            {
                // Collect all the appropriate menu items
                MenuCommandCollection mcc = file.MenuCommands;
                int saveIndex = -1;
                int printIndex = -1;
                int index = 0;
                // Items without a Tag cast to null and never match, so only the tagged separators
                // and Print can stop these scans.
                while (index < mcc.Count)
                {
                    if ((string)mcc[index].Tag == "1")
                    {
                        saveIndex = index;
                        break;
                    }
                    index++;
                }
                if (++index < mcc.Count)
                {
                    while (index < mcc.Count)
                    {
                        if ((string)mcc[index].Tag == "2")
                        {
                            printIndex = index;
                            break;
                        }
                        index++;
                    }
                    // With the seven default items both printIndex and index are 6, and 12 is not
                    // below 7, so no second separator is inserted.
                    if (printIndex + index < mcc.Count && (string)mcc[printIndex + 1].Tag != "2")
                        mcc.Insert(printIndex, mnu_separator2);
                }
                // Remove the old MRU menu options and replace them
                index = saveIndex + 1;
                // Clears the previous popup's MRU commands so entries do not pile up when the menu
                // opens repeatedly.
                while (index < mcc.Count && (string)mcc[index].Tag != "2")
                    mcc.RemoveAt(index);
                foreach (string fileName in mruManager.mruList)
                {
                    file.MenuCommands.Insert(index++, new MenuCommand(fileName, new EventHandler(onMRUSelected)));
                }
            }
        }

        /// <summary>
        /// Offers to save a modified method, then clears the control and resets the caption and
        /// path, so the next save goes through Save As.
        /// </summary>
        public void OnFileNew(object sender, EventArgs e)
        {
            // Check if an instrument method is currently being edited
            SaveModifiedMethod();

            this.axInstrumentEditorControlEditMgr1.NewMethod();
            SetFormCaption(global::ElveZa.Properties.Resources.Method_Untitled);
            currentPath = string.Empty;
        }

        /// <summary>
        /// The dialog opens in the project directory and lists only method files through the shared
        /// filter.
        /// </summary>
        public void OnFileOpen(object sender, EventArgs e)
        {
            // Check if an instrument method is currently being edited
            SaveModifiedMethod();

            OpenFileDialog openFile = new OpenFileDialog();
            openFile.InitialDirectory = SamplesForm.ProjectDirectory;
            openFile.Filter = fileFilter;
            if (openFile.ShowDialog() == DialogResult.OK)
                this.OpenFile(openFile.FileName);
        }

        /// <summary>
        /// MRU commands carry the full path as their text, so that text is opened directly.
        /// </summary>
        private void onMRUSelected(object sender, EventArgs e)
        {
            MenuCommand mc = sender as MenuCommand;
            if (mc != null)
                this.OpenFile(mc.Text);
        }

        /// <summary>
        /// Loads a method file into the editor, sets the caption to the bare name and records the
        /// path in the MRU list. For example, a path ending in \run.method gives the caption run. A
        /// name with no dot makes the second Substring throw, and then, as with any read error, the
        /// file is removed from the MRU list and the message is shown.
        /// </summary>
        private void OpenFile(string fileName)
        {
            try
            {
                String fileNameOnly = fileName.Substring(
                       fileName.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
                fileNameOnly = fileNameOnly.Substring(
                       0, fileNameOnly.LastIndexOf("."));

                string contents = System.IO.File.ReadAllText(fileName);

                this.axInstrumentEditorControlEditMgr1.Method = contents;

                SetFormCaption(fileNameOnly);
                currentPath = fileName;

                // Add file to MRU list
                mruManager.Add(fileName);
            }
            catch (Exception ex)
            {
                // Remove file from MRU list
                mruManager.Remove(fileName);
                AcquityMessageBox.Show(ex.Message, Properties.Resources.Caption_Editor, MessageBoxButtons.OK, AcquityMessageBox.MessageType.Error);
            }
        }

        /// <summary>
        /// A caption that starts with the untitled name goes through Save As. Otherwise the method
        /// is saved to the remembered path, or to the caption name in the project directory with
        /// the methods extension.
        /// </summary>
        public void OnFileSave(object sender, EventArgs e)
        {
            if (currentFile.StartsWith(global::ElveZa.Properties.Resources.Method_Untitled))
            {
                OnFileSaveAs(null, null);
            }
            else
            {
                if (currentPath != string.Empty)
                    this.SaveXml(currentPath);
                else
                    this.SaveXml(SamplesForm.ProjectDirectory + "\\" + currentFile + MethodsExtension);
            }
        }

        /// <summary>
        /// The MRU entry is added only after the user confirms the dialog; cancelling writes
        /// nothing.
        /// </summary>
        public void OnFileSaveAs(object sender, EventArgs e)
        {
            SaveFileDialog saveFile = new SaveFileDialog();
            saveFile.InitialDirectory = SamplesForm.ProjectDirectory;
            saveFile.Filter = fileFilter;
            if (saveFile.ShowDialog() == DialogResult.OK)
            {
                this.SaveXml(saveFile.FileName);

                // Add file to MRU list
                mruManager.Add(saveFile.FileName);
            }
        }

        /// <summary>
        /// Writes the current method to a fixed temporary XML file and starts the external
        /// parameters program, which works on that file. It returns silently if the executable is
        /// missing.
        /// </summary>
        public void OnNanoParameters(object sender, EventArgs e)
        {
            string nanoMethodAdvExecutable = AcquitySettings.BinDirectory + "\\" + @"nanoMethodAdv.exe";
            if(!File.Exists(nanoMethodAdvExecutable))
            {
                return;
            }

            string method = axInstrumentEditorControlEditMgr1.Method;
            string tempFile = AcquitySettings.InstrumentsDirectory + "\\Methods\\TempMethod.xml";
            StreamWriter tempWriter = File.CreateText(tempFile);

            tempWriter.WriteLine(method);
            tempWriter.Close();

            System.Diagnostics.Process proc = new System.Diagnostics.Process();
            proc.StartInfo.FileName = nanoMethodAdvExecutable;
            proc.EnableRaisingEvents = true; 
            // Setting the synchronizing object raises Exited on this form's UI thread, so the
            // handler can set the control's Method directly.
            proc.SynchronizingObject = this;
            proc.Exited += new EventHandler(nanoProcess_Exited);
            proc.Start();
        }

        /// <summary>
        /// Reads the temporary file back into the editor after the external program ends; if the
        /// read fails, the editor keeps its current method.
        /// </summary>
        private void nanoProcess_Exited(object sender, EventArgs e)
        {
            string temFile = AcquitySettings.InstrumentsDirectory + "\\Methods\\TempMethod.xml";
            string method;
            try
            {
                method = System.IO.File.ReadAllText(temFile);
            }
            catch (Exception)
            {
                return;
            }

            this.axInstrumentEditorControlEditMgr1.Method = method;
        }

        /// <summary>
        /// Removes the modified indicator from the target name, because a name built from the
        /// caption may still carry it. It then sets the caption to the bare file name, which clears
        /// the indicator from currentFile, writes the method text and remembers the path. An empty
        /// method writes nothing and leaves the caption and path unchanged.
        /// </summary>
        private void SaveXml(string fileName)
        {
            // Reset the modified indicator in the caption
            if (IsModified())
            {
                fileName = fileName.Replace(global::ElveZa.Properties.Resources.ModifiedIndicator, string.Empty);
            }

            string outputXml = this.axInstrumentEditorControlEditMgr1.Method;

            if (outputXml != string.Empty)
            {
                String fileNameOnly = fileName.Substring(
                    fileName.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
                fileNameOnly = fileNameOnly.Substring(0, fileNameOnly.LastIndexOf("."));

                SetFormCaption(fileNameOnly);

                StreamWriter writer = File.CreateText(fileName);
                writer.WriteLine(outputXml);
                writer.Close();
                currentPath = fileName;
            }
        }

        /// <summary>
        /// The print document is titled from the caption plus the extension. Text is added only
        /// when an instrument system client exists; the print dialog is shown in either case.
        /// </summary>
        public void OnFilePrint(object sender, EventArgs e)
        {
            string printText = string.Empty;
            AcquityPrintDocument doc = new AcquityPrintDocument(currentFile + MethodsExtension);

            // Use nano ACQUITY IS if not null (i.e. not ACQUITY method)
            if (SamplesGlobals.instrumentSystemClient != null)
            {
                printText = SamplesGlobals.instrumentSystemClient.PrintMethod(this.axInstrumentEditorControlEditMgr1.Method, PrintFormat.Text);
                doc.AddText(printText);
            }

            PrintDialog pd = new PrintDialog();
            pd.Document = doc;
            DialogResult result = pd.ShowDialog();

            if (result == DialogResult.OK)
            {
                doc.PrinterSettings = pd.PrinterSettings;
                doc.Print();
            }
        }
        
        /// <summary>
        /// The MRU manager is created here, not in the constructor, so MRU-based calls need Load to
        /// have run. The list is stored under the given registry key and holds at most four
        /// entries.
        /// </summary>
        private void EditorForm_Load(object sender, EventArgs e)
        {
            // Create the MRU manager
            mruManager = new MRUManager();
            mruManager.Initialize(this, @"Software\Talrelor\Instruments\Methods");
            mruManager.MaxMRULength = 4;

            this.axInstrumentEditorControlEditMgr1.Show(null);
            this.axInstrumentEditorControlEditMgr1.Focus();

            SetFormCaption(global::ElveZa.Properties.Resources.Method_Untitled);
        }

        /// <summary>
        /// Starts the one-second poll and pushes this form's caption back to the shared parent each
        /// time it becomes active. It also selects the help file according to the IsNano parameter.
        /// </summary>
        private void EditorForm_Activated(object sender, EventArgs e)
        {
            timer1.Interval = 1000;
            timer1.Start();
            SetFormCaption(currentFile);

            // *** Set up the formspecific F1 and contex help file ***
            string mainHelpFile = String.Empty;
            if (SystemParameters.ToBool("IsNano"))
                mainHelpFile = @"nanoacqsa.chm";
            else
                mainHelpFile = @"acqsa.chm";

            F1HelpFilter.SetHelpID(this, mainHelpFile, "::/Operating_with_the_console/creating_methods.htm");
        }

        /// <summary>
        /// Stores the caption in currentFile, which is the modified state IsModified reads, and
        /// shows it in the parent through the resource format.
        /// </summary>
        private void SetFormCaption(string caption)
        {
            currentFile = caption;
            iParentForm.SetFormCaption(String.Format(Properties.Resources.EditorForm_Caption, currentFile));
        }

        /// <summary>
        /// Any exception from the flow query is ignored, so the modified and Setup checks below
        /// still run on each tick.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                bool flowOn = Globals.HasSystemFlow;
                toolbar.EnableButton(ConsoleToolBar.ToolButton.StopFlow, flowOn);
            }
            catch
            {

            }

            // The IsModified check appends the indicator only once, even though the control stays
            // modified on later ticks.
            if (this.axInstrumentEditorControlEditMgr1.Modified && !IsModified())
            {
                // Modified indicator by appending an asterisk to the caption
                SetFormCaption(currentFile + global::ElveZa.Properties.Resources.ModifiedIndicator);
            }

            // Setup is available only for a named, unmodified method, so the method must be saved
            // before it is handed to the instrument.
            toolbar.EnableButton("Setup", (currentFile != Properties.Resources.Method_Untitled) && !IsModified());
        }

        /// <summary>
        /// Stopping the timer first keeps the caption from changing while the save prompt is open.
        /// The prompt here depends on the control's own Modified flag, not on the caption.
        /// </summary>
        private void EditorForm_Deactivate(object sender, EventArgs e)
        {
            timer1.Stop();

            if (this.axInstrumentEditorControlEditMgr1.Modified)
            {
                if (AcquityMessageBox.Show(global::ElveZa.Properties.Resources.SaveChanges,
                               global::ElveZa.Properties.Resources.SaveChangesCaption,
                               MessageBoxButtons.YesNo, AcquityMessageBox.MessageType.Question) == DialogResult.Yes)
                    this.OnFileSave(null, null);
            }

            F1HelpFilter.SetDefaultHelpID();
        }

        /// <summary>
        /// True when the caption contains the modified indicator, which only timer1_Tick appends
        /// and only SetFormCaption with a clean name removes.
        /// </summary>
        private bool IsModified()
        {
            return currentFile.Contains(global::ElveZa.Properties.Resources.ModifiedIndicator);
        }

        /// <summary>
        /// Asks whether to save only when the caption shows the indicator; answering No drops the
        /// changes when the caller replaces the method.
        /// </summary>
        private void SaveModifiedMethod()
        {
            // Modified indication via Editor Dirty flag
            if (IsModified())
            {
                string msg = global::ElveZa.Properties.Resources.MethodChanged + Environment.NewLine + Environment.NewLine +
                    global::ElveZa.Properties.Resources.SaveChanges;

                if (AcquityMessageBox.Show(msg, Properties.Resources.Caption_Editor,
                                      MessageBoxButtons.YesNo, AcquityMessageBox.MessageType.Question) == DialogResult.Yes)
                {
                    this.OnFileSave(null, null);
                }
            }
        }

        /// <summary>
        /// Sends the method text to the instrument system client when one exists; otherwise the
        /// click does nothing.
        /// </summary>
        private void OnSetupMethod(object sender, EventArgs e)
        {
            if (SamplesGlobals.instrumentSystemClient != null)
                SamplesGlobals.instrumentSystemClient.SetupMethod(this.axInstrumentEditorControlEditMgr1.Method);
        }

        // Used if a MRU file is selected when console is launched
        public void OpenMRUFile(string fileName)
        {
            // Goes through the same path as a menu selection, so a file that cannot be read is
            // removed from the MRU list.
            this.OpenFile(fileName);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Base disposal runs whether or not the components container exists.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the editor control and the timer, applies the resource settings, and connects
        /// the Load, Activated, Deactivate and Tick handlers that drive the form's lifecycle and
        /// the modified polling.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditorForm));
            this.axInstrumentEditorControlEditMgr1 = new AxInstrumentEditorControlEDITMGR1Lib.AxInstrumentEditorControlEditMgr1();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.axInstrumentEditorControlEditMgr1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // axInstrumentEditorControlEditMgr1
            // 
            resources.ApplyResources(this.axInstrumentEditorControlEditMgr1, "axInstrumentEditorControlEditMgr1");
            this.axInstrumentEditorControlEditMgr1.Name = "axInstrumentEditorControlEditMgr1";
            this.axInstrumentEditorControlEditMgr1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axInstrumentEditorControlEditMgr1.OcxState")));
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // EditorForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.Controls.Add(this.axInstrumentEditorControlEditMgr1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "EditorForm";
            this.Deactivate += new System.EventHandler(this.EditorForm_Deactivate);
            this.Load += new System.EventHandler(this.EditorForm_Load);
            this.Activated += new System.EventHandler(this.EditorForm_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.axInstrumentEditorControlEditMgr1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
