/*
 * Hosts an ActiveX method editor control inside a console window and surrounds it with a File
 * menu, a toolbar and a recent-files list. Methods are read from and written to ".method" text
 * files. OnFileNew, OpenFile and the Load handler each pass the instrument system client's
 * configuration string to the control, or an empty string when no client exists. The caption text
 * kept in currentFile also serves as the modified flag: a one-second timer appends the modified
 * indicator when the control reports changes, and IsModified, SaveXml and the Setup button read it
 * back. The MRU manager is created in the Load handler, so file operations that use it depend on
 * Load having run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Menus;
using System.Drawing;
using ElveZa.InstrumentSystemClient;

namespace ElveZa
{
    /// <summary>
    /// IMRUClient is met by OpenMRUFile, which hands the path to OpenFile, so a recent file opens
    /// exactly like one picked in the Open dialog.
    /// </summary>
    public class EditorForm : ConsoleForm, IMRUClient
    {
        #region New Form Details

        /// <summary>
        /// Only the constructor that takes a parent sets this. SetFormCaption sends every caption
        /// through it, so the parameterless constructor leaves it null.
        /// </summary>
        private IParentForm iParentForm;

        #endregion

        #region Topmenu and Toolbar

        private MenuControl topMenu;

        #endregion

        #region Constants

        /// <summary>
        /// Used to fill both placeholders of the file filter, to build the save path of a method
        /// without a path, and to name the print document.
        /// </summary>
        private const string MethodsExtension = ".method";

        #endregion

        #region File Menu Members

        /// <summary>
        /// Created in EditorForm_Load with a limit of four entries. file_PopupStart skips its work
        /// while this is null.
        /// </summary>
        private MRUManager mruManager;
        private MenuCommand file;
        /// <summary>
        /// Both separators display as "-", so file_PopupStart tells them apart only by their Tag
        /// values "1" and "2". The recent-file entries sit between them.
        /// </summary>
        private MenuCommand mnu_separator1;
        private MenuCommand mnu_separator2;

        #endregion

        #region Edit Parameter Members

        /// <summary>
        /// Called from EditorForm_Deactivate with AllowNonClient and AllowControls combined, which
        /// are bit flags of the uxtheme API.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("uxtheme", EntryPoint = "SetThemeAppProperties", ExactSpelling = true)]
        public static extern void SetThemeAppProperties(ThemeAppProperties props);
        private AxInstrumentEditorControlEDITMGRLib.AxInstrumentEditorControlEditMgr axInstrumentEditorControlEditMgr1;
        public ConsoleToolBar toolbar = null;
        private string fileFilter = string.Empty;
        /// <summary>
        /// Holds caption text, not a path: a method name, the untitled text, or either one with the
        /// modified indicator appended.
        /// </summary>
        private string currentFile = string.Empty;
        /// <summary>
        /// Full path of the file last opened or saved. It is empty for a new method, so OnFileSave
        /// then rebuilds a path from the project directory and the caption.
        /// </summary>
        private string currentPath = string.Empty;
        private IContainer components = null;
        /// <summary>
        /// Runs only while the form is active: Activated starts it at 1000 ms and Deactivate stops
        /// it.
        /// </summary>
        private Timer timer1;

        /// <summary>
        /// Values are distinct bits, so they can be combined with | as EditorForm_Deactivate does.
        /// </summary>
        public enum ThemeAppProperties : uint
        {
            Disabled = 0x0000,
            AllowNonClient = 0x0001,
            AllowControls = 0x0002,
            AllowWebContent = 0x0004
        }

        public EditorForm()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// The parent must implement IParentForm. Any exception from these steps, including a
        /// failed cast, is caught and ignored, and the steps after it do not run.
        /// </summary>
        public EditorForm(Form parent)
        {
            try
            {
                InitializeComponent();

                //store the parent form for external calls
                iParentForm = (IParentForm)parent;

                // Retain the instrument type of SSoM.
                string instType = string.Empty;
                IFormManager instrForm = null;
                // The scan stops at the first instrument form whose type equals "ACQ-FLR" and
                // resizes the editor to 650 by 480. If no form matches, the size set by the
                // designer stays.
                for (int i = 0; i < Globals.InstrumentFormList.Keys.Count; ++i)
                {
                    instrForm = (IFormManager)Globals.InstrumentFormList.GetByIndex(i);
                    if (instrForm.Instrument != null)
                    {
                        instType = instrForm.Instrument.InstrumentType;
                        if (instType == "ACQ-FLR")
                        {
                            axInstrumentEditorControlEditMgr1.ClientSize = new Size(650, 480);
                            break;
                        }
                    }
                }

                //add a menu
                topMenu = AddMenu(this);

                //add a toolbar
                toolbar = AddToolbar(this);

                //form background color
                ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Form);
                ConsoleStyles.ChangeBackground(topMenu, BackgroundStyleType.Form);
                ConsoleStyles.ChangeFont(topMenu, FontStyleType.DockForm);

                // Both placeholders of the resource format receive ".method".
                fileFilter = string.Format(Properties.Resources.Methods_FileFilter, MethodsExtension, MethodsExtension);

                String configOptions = "<Options><RunTimeInMethod>false</RunTimeInMethod><HideAdditionalDataTabs>true</HideAdditionalDataTabs></Options>";

                // Initialize runs last, after the menu, toolbar and file filter exist, so an
                // exception in any earlier step means the control is never initialized.
                axInstrumentEditorControlEditMgr1.Initialize(configOptions);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// The StopFlow button comes from the constructor. Setup, a separator and ReturnHome are
        /// then appended. Setup starts disabled, and timer1_Tick turns it on later.
        /// </summary>
        public ConsoleToolBar AddToolbar(Form f)
        {
            ConsoleToolBar acquityToolbar;
            Bitmap[] start = new Bitmap[2];

            String assemblyName = "ElveZa.Samples";

            start[0] = ConsoleToolBar.LoadBitmap(assemblyName, "ElveZa.Images.StartSamplesOff.gif");
            start[1] = ConsoleToolBar.LoadBitmap(assemblyName, "ElveZa.Images.StartSamplesOn.gif");

            acquityToolbar = new ConsoleToolBar(Size,
                new ConsoleToolBar.ToolButton[1] { ConsoleToolBar.ToolButton.StopFlow }
                );
            acquityToolbar.AddButton(start, Properties.Resources.ToolBarButton_Setup, Properties.Resources.ToolBarButton_Setup_Tooltip, "Setup");
            acquityToolbar.AddButton(ConsoleToolBar.ToolButton.Separator);
            acquityToolbar.AddButton(ConsoleToolBar.ToolButton.ReturnHome);

            // Setup is addressed by the string key given as the last AddButton argument, and the
            // built-in buttons by their enum values.
            acquityToolbar.SetButtonDelegate("Setup", new ConsoleToolBar.ToolButtonDelegate(OnSetupMethod));
            acquityToolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.StopFlow, new ConsoleToolBar.ToolButtonDelegate(Globals.StopFlow_click));
            acquityToolbar.SetButtonDelegate(ConsoleToolBar.ToolButton.ReturnHome, new ConsoleToolBar.ToolButtonDelegate(Globals.ReturnHome_Click));

            acquityToolbar.EnableButton("Setup", false);
            f.Controls.Add(acquityToolbar);

            return acquityToolbar;
        }

        /// <summary>
        /// Builds a File menu followed by disabled Configure, Maintain and Troubleshoot entries and
        /// the shared Help menu. It keeps file and both separators in fields for file_PopupStart.
        /// The local topMenu hides the field, which the constructor sets from the return value.
        /// </summary>
        public MenuControl AddMenu(Form f)
        {
            MenuControl topMenu = Globals.CreateMenu();
            topMenu.BackColor = f.BackColor;

            #region File Menu Item and Command construction

            file = new MenuCommand(Properties.Resources.Menu_File);

            mnu_separator1 = new MenuCommand("-");
            mnu_separator2 = new MenuCommand("-");

            mnu_separator1.Tag = "1";
            mnu_separator2.Tag = "2";

            topMenu.MenuCommands.Add(file);

            // The starting order is New, Open, "-", Save, Save As, separator "1", Print. Separator
            // "2" is not added here; file_PopupStart inserts it on the first popup that has recent
            // files.
            file.MenuCommands.AddRange
                (
                    new MenuCommand[] {
                        new MenuCommand(Properties.Resources.Menu_NewMethod,      new EventHandler(OnFileNew)),
                        new MenuCommand(Properties.Resources.Menu_OpenMethod,   new EventHandler(OnFileOpen)),
                        new MenuCommand("-"),
                        new MenuCommand(Properties.Resources.Menu_SaveMethod, new EventHandler(OnFileSave)),
                        new MenuCommand(Properties.Resources.Menu_SaveMethodAs, new EventHandler(OnFileSaveAs)),
                        mnu_separator1,
                        new MenuCommand(Properties.Resources.Menu_FilePrintMethod,  new EventHandler(OnFilePrint))
                    }
                );

            // hook up our popup event so we can insert the Mru List in the correct Menu position
            file.PopupStart += new CommandHandler(file_PopupStart);

            #endregion

            MenuCommand mnuConfigure = new MenuCommand(Properties.Resources.Menu_Configure);
            mnuConfigure.Enabled = false;
            topMenu.MenuCommands.Add(mnuConfigure);

            MenuCommand mnuMaintain = new MenuCommand(Properties.Resources.Menu_Maintain);
            mnuMaintain.Enabled = false;

            topMenu.MenuCommands.Add(mnuMaintain);

            MenuCommand mnuTroubleshoot = new MenuCommand(Properties.Resources.Menu_Troubleshoot);
            mnuTroubleshoot.Enabled = false;
            topMenu.MenuCommands.Add(mnuTroubleshoot);

            //Add in the Help Menu
            Globals.AddHelpMenu(topMenu);

            f.Controls.Add(topMenu);
            return topMenu;
        }
        #endregion
        #region MenuItem Handlers

        #region MRU List
        /// <summary>
        /// Worked through with two recent files: the menu has seven items, and separator "1" is at
        /// index 5. No tag "2" is found, so separator "2" goes in at 6, before Print. The clearing
        /// loop stops at once on it, and the two paths are inserted at 6 and 7. Later popups find
        /// separator "2" after the old entries and replace them.
        /// </summary>
        private void file_PopupStart(MenuCommand item)
        {
            // always called (each time the file menu is opened)

            // guard
            if (this.mruManager == null || this.mruManager.mruList == null) return;

            // add the mru's to the file menu in the correct position
            if (this.mruManager.mruList.Count > 0)
            {
                MenuCommandCollection menuCommands = file.MenuCommands;
                int i;
                int openBracketPos = -1;
                int closeBracketPos = -1;

                // first find the 1st separator
                for (i = 0; i < menuCommands.Count; i++)
                {
                    // Tag is null on the plain commands, and the cast to string passes null
                    // through, so the comparison is simply false for them.
                    if ((string)menuCommands[i].Tag == "1")
                    {
                        openBracketPos = i;
                        break;
                    }
                }

                // The search for separator "2" starts just past separator "1".
                i++;

                // then seek 2nd separator (if it exists)
                if (i < menuCommands.Count)
                {
                    for (; i < menuCommands.Count; i++)
                    {
                        if ((string)menuCommands[i].Tag == "2")
                        {
                            closeBracketPos = i;
                            break;
                        }
                    }
                    //if there is no second separator then add one
                    if (closeBracketPos < 0)
                    {
                        // Count - 1 puts separator "2" just before the last item, Print, so the
                        // recent block stays above Print.
                        closeBracketPos = menuCommands.Count - 1;

                        menuCommands.Insert(closeBracketPos, mnu_separator2);
                    }
                }

                // now clear out previous list
                i = openBracketPos + 1;
                // i is not advanced here, because RemoveAt shifts the next item into position i.
                // The loop ends on separator "2", and the foreach below inserts at that index. Its
                // loop variable file hides the field, which is why the field is reached as
                // this.file.
                while (i < menuCommands.Count)
                {
                    if ((string)menuCommands[i].Tag == "2")
                        break;
                    menuCommands.RemoveAt(i);
                }

                // finally populate the mru list
                foreach (string file in this.mruManager.mruList)
                    this.file.MenuCommands.Insert(i++, new MenuCommand(file, new EventHandler(onMRUSelected)));
            }
        }
        #endregion

        #region File Menu

        /// <summary>
        /// Offers to save a modified method, then loads an empty method. The Untitled caption and
        /// the cleared path make a later Save go through Save As.
        /// </summary>
        public void OnFileNew(Object sender, EventArgs e)
        {
            SaveModifiedMethod();
            string instrConfigStr = string.Empty;
            if (SamplesGlobals.instrumentSystemClient != null)
            {
                instrConfigStr = SamplesGlobals.instrumentSystemClient.Configuration;
            }
            axInstrumentEditorControlEditMgr1.NewMethodWithConfig(instrConfigStr);
            this.SetFormCaption(Properties.Resources.Method_Untitled);
            currentPath = string.Empty;
        }

        /// <summary>
        /// The dialog starts in the project directory. Cancelling leaves the current method loaded.
        /// </summary>
        public void OnFileOpen(Object sender, EventArgs e)
        {
            SaveModifiedMethod();
            OpenFileDialog fd = new OpenFileDialog();
            fd.InitialDirectory = SamplesForm.ProjectDirectory;
            fd.Filter = fileFilter;
            if (fd.ShowDialog() == DialogResult.OK)
                OpenFile(fd.FileName);
        }
        /// <summary>
        /// The menu text of a recent entry is the full path, so it is passed straight to OpenFile.
        /// </summary>
        private void onMRUSelected(object sender, EventArgs e)
        {
            MenuCommand mc = sender as MenuCommand;
            if (null != mc)
                OpenFile(mc.Text);
        }

        /// <summary>
        /// Opens the file.
        /// </summary>
        /// <param name="fileName">Name of the file. Fully Qualified</param>
        private void OpenFile(string fileName)
        {
            // For "C:\dir\abc.method", the first Substring gives "abc.method" and the second gives
            // "abc". A name without a dot makes LastIndexOf return -1, Substring(0, -1) throws,
            // and the catch removes the path from the recent list.
            try
            {
                // get file name
                string element = fileName.Substring(fileName.LastIndexOf("\\") + 1);
                element = element.Substring(0, element.LastIndexOf("."));

                // read the file
                string method;
                method = File.ReadAllText(fileName);
                string instrConfigStr = string.Empty; 
                if (SamplesGlobals.instrumentSystemClient != null)
                {
                    instrConfigStr = SamplesGlobals.instrumentSystemClient.Configuration;
                }
                axInstrumentEditorControlEditMgr1.SetMethodWithConfig(method, instrConfigStr);
                SetFormCaption(element);
                currentPath = fileName;

                // A path joins the recent list only after the control has accepted its contents.
                mruManager.Add(fileName);
            }
            catch (Exception ex)
            {
                // A file that cannot be read or loaded is dropped from the recent list and the
                // error is shown. The caption still names the method the editor holds.
                mruManager.Remove(fileName);
                AcquityMessageBox.Show(ex.Message, Properties.Resources.Caption_Editor, MessageBoxButtons.OK, AcquityMessageBox.MessageType.Error);
            }
        }


        /// <summary>
        /// StartsWith also matches the untitled caption with the modified indicator appended, so a
        /// never-saved method always goes to Save As.
        /// </summary>
        public void OnFileSave(Object sender, EventArgs e)
        {
            if (currentFile.StartsWith(Properties.Resources.Method_Untitled))
            {
                OnFileSaveAs(null, null);
            }
            else
            {
                // The method goes back to the file it was opened from or last saved to; only a
                // path-less method is rebuilt from the project directory and the caption.
                if (currentPath != string.Empty)
                    SaveXml(currentPath);
                else
                    SaveXml(SamplesForm.ProjectDirectory + "\\" + currentFile + MethodsExtension);
            }
        }

        /// <summary>
        /// Cancelling writes nothing. The path is added to the recent list only after SaveXml
        /// returns.
        /// </summary>
        public void OnFileSaveAs(Object sender, EventArgs e)
        {
            SaveFileDialog fd = new SaveFileDialog();
            fd.InitialDirectory = SamplesForm.ProjectDirectory;
            fd.Filter = fileFilter;

            if (fd.ShowDialog() == DialogResult.OK)
            {
                SaveXml(fd.FileName);
                mruManager.Add(fd.FileName);
            }
        }

        /// <summary>
        /// When the caption carries the modified indicator, a path rebuilt from it in OnFileSave
        /// contains the indicator before the extension, and this removes it. Setting the caption to
        /// the bare file name is what clears the modified state on the form. An empty method from
        /// the control writes nothing and leaves the caption and path as they were.
        /// </summary>
        private void SaveXml(string fileName)
        {
            if (IsModified())
            {
                fileName = fileName.Replace(Properties.Resources.ModifiedIndicator, string.Empty);
            }

            string xml = axInstrumentEditorControlEditMgr1.Method;
            if (xml != string.Empty)
            {
                // get file name
                string element = fileName.Substring(fileName.LastIndexOf("\\") + 1);
                element = element.Substring(0, element.LastIndexOf("."));
                SetFormCaption(element);
                // File.CreateText replaces any existing file. WriteLine adds a trailing newline
                // after the XML.
                StreamWriter fs = File.CreateText(fileName);
                fs.WriteLine(xml);
                fs.Close();
                currentPath = fileName;
            }
        }

        /// <summary>
        /// The document is named from the caption, so a modified method's name includes the
        /// indicator. Without a client, the document gets no text. It prints only if the dialog
        /// returns OK.
        /// </summary>
        public void OnFilePrint(Object sender, EventArgs e)
        {
            AcquityPrintDocument ap = new AcquityPrintDocument(currentFile + MethodsExtension);

            if (SamplesGlobals.instrumentSystemClient != null)
            {
                string printOutput = SamplesGlobals.instrumentSystemClient.PrintMethod(axInstrumentEditorControlEditMgr1.Method, PrintFormat.PlainText);
                ap.AddText(printOutput);
            }

            PrintDialog pd = new PrintDialog();
            pd.Document = ap;
            DialogResult r = pd.ShowDialog();
            if (r == DialogResult.OK)
            {
                ap.PrinterSettings = pd.PrinterSettings;
                ap.Print();
            }
        }

        #endregion
        #endregion

        /// <summary>
        /// Creates the MRU manager with a registry key path and a limit of four entries, then shows
        /// the control with the configuration string and starts with the Untitled caption.
        /// </summary>
        private void EditorForm_Load(object sender, EventArgs e)
        {
            // initialize the MRU manager
            mruManager = new MRUManager();
            mruManager.Initialize(this, "Software\\Talrelor\\Instruments\\Methods");
            mruManager.MaxMRULength = 4;
            string instrConfigStr = string.Empty;
            if (SamplesGlobals.instrumentSystemClient != null)
            {
                instrConfigStr = SamplesGlobals.instrumentSystemClient.Configuration;
            }
            axInstrumentEditorControlEditMgr1.ShowWithConfig(null, instrConfigStr);

            //give it focus
            axInstrumentEditorControlEditMgr1.Focus();
            SetFormCaption(Properties.Resources.Method_Untitled);
        }

        /// <summary>
        /// Restarts the one-second timer and sends the stored caption to the parent again. The help
        /// file depends on the IsNano system parameter.
        /// </summary>
        private void EditorForm_Activated(object sender, EventArgs e)
        {
            timer1.Interval = 1000;
            timer1.Start();
            SetFormCaption(currentFile);

            string helpFile;
            if (SystemParameters.ToBool("IsNano"))
                helpFile = "nanoacqsa.chm::";
            else
                helpFile = "acqsa.chm::";
            F1HelpFilter.SetHelpID(this, helpFile, "Operating_with_the_console/creating_methods.htm");
        }

        /// <summary>
        /// Stores the caption in currentFile, which IsModified reads, then passes the formatted
        /// caption to the parent form.
        /// </summary>
        private void SetFormCaption(string caption)
        {
            currentFile = caption;
            iParentForm.SetFormCaption(string.Format(Properties.Resources.EditorForm_Caption, currentFile));
        }

        /// <summary>
        /// Errors while reading the flow state are ignored so the caption and Setup checks below
        /// still run. The IsModified guard keeps the indicator from being appended again on every
        /// tick. Setup is enabled only for a named method with no pending changes.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                bool bFlag = Globals.HasSystemFlow;
                toolbar.EnableButton(ConsoleToolBar.ToolButton.StopFlow, bFlag);
            }
            catch { }
            if (axInstrumentEditorControlEditMgr1.Modified && !IsModified())
            {
                this.SetFormCaption(currentFile + Properties.Resources.ModifiedIndicator);
            }
            this.toolbar.EnableButton("Setup", currentFile != Properties.Resources.Method_Untitled && !IsModified());
        }

        /// <summary>
        /// Stops the timer first. If the control reports changes, the user is asked to save, and
        /// OnFileSave may open the Save As dialog. The default help ID and theme flags are then
        /// set.
        /// </summary>
        private void EditorForm_Deactivate(object sender, EventArgs e)
        {
            timer1.Stop();
            if (axInstrumentEditorControlEditMgr1.Modified)
            {
                if (AcquityMessageBox.Show
                        (
                        Properties.Resources.SaveChanges,
                        Properties.Resources.SaveChangesCaption,
                        MessageBoxButtons.YesNo,
                        AcquityMessageBox.MessageType.Question
                        ) == DialogResult.Yes
                    )
                    OnFileSave(null, null);
            }

            F1HelpFilter.SetDefaultHelpID();

            SetThemeAppProperties(EditorForm.ThemeAppProperties.AllowNonClient |
                                 EditorForm.ThemeAppProperties.AllowControls);
        }
        /// <summary>
        /// A plain substring test on the caption, so a method name that itself contains the
        /// indicator text also counts as modified.
        /// </summary>
        private bool IsModified()
        {
            return currentFile.Contains(Properties.Resources.ModifiedIndicator);
        }

        /// <summary>
        /// Asks only when the caption shows the indicator. Answering No just returns, and the
        /// caller then replaces the editor's contents.
        /// </summary>
        private void SaveModifiedMethod()
        {
            if (IsModified())
            {
                string warningMsg = Properties.Resources.MethodChanged + Environment.NewLine + Environment.NewLine + Properties.Resources.SaveChanges;
                if (AcquityMessageBox.Show
                    (
                    warningMsg,
                    Properties.Resources.Caption_Editor,
                    MessageBoxButtons.YesNo,
                    AcquityMessageBox.MessageType.Question
                    ) == DialogResult.Yes
                )
                {
                    this.OnFileSave(null, null);
                }
            }
        }
        private void OnSetupMethod(object sender, EventArgs e)
        {
            // This is reachable only through the Setup button, which timer1_Tick enables for a
            // saved, named method, whether or not an instrument system client is connected.
            if (SamplesGlobals.instrumentSystemClient != null)
                SamplesGlobals.instrumentSystemClient.SetupMethod(axInstrumentEditorControlEditMgr1.Method);
        }
        #region IMRUClient Members

        /// <summary>
        /// The error handling in OpenFile applies here as well, so a recent path that fails to load
        /// is removed from the list.
        /// </summary>
        public void OpenMRUFile(string fileName)
        {
            OpenFile(fileName);
        }

        #endregion
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the timer, so disposing it releases the timer along with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditorForm));
            this.axInstrumentEditorControlEditMgr1 = new AxInstrumentEditorControlEDITMGRLib.AxInstrumentEditorControlEditMgr();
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
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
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
        #endregion
    }
}
