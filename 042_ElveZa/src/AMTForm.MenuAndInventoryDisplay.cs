/*
 * Builds the shared menu bar for automation forms and keeps its commands current through Update
 * and PopupStart handlers. These handlers read static login and hardware flags and query the
 * remote automation server reached through Globals.s_IRemote. The same partial class fills the
 * inventory list view with solvent and column rows, reading eCord part and serial numbers from the
 * server's status XML and reporting each slot's presence back to the server. It also drives the
 * Start and Stop toolbar buttons from pump state, and switches the diagram into development mode
 * when the realtime thread sees that setting change.
 */
namespace ElveZa
{
    public partial class AMTForm : ConsoleForm
    {
        private void menuItem9_Click(object sender, System.EventArgs e)
        {
            // The log entry dialog is shown modally and nothing is read back from it after it
            // closes.
            AddLogEntry addLogEntryForm = new AddLogEntry();
            addLogEntryForm.ShowDialog();
        }
        /// <summary>
        /// Called by the run-time when the CountersForm is loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CountersForm_Load(object sender, System.EventArgs e)
        {
            try
            {
            }
            catch (System.Exception ex)
            {
                TraceLog.WriteException(ex,"CountersForm_Load");
            }
        }
        /// <summary>
        /// Add all of the application form menu items to the given MenuControl
        /// </summary>
        /// <param name="f">parent form</param>
        public static Crownwood.DotNetMagic.Menus.MenuControl AddMenu(System.Windows.Forms.Form f)
        {
            // Create a new MenuControl
            Crownwood.DotNetMagic.Menus.MenuControl menu = Globals.CreateMenu();

            //Area Menu
            Crownwood.DotNetMagic.Menus.MenuCommand areaM = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("MenuControl"));
            // Top-level commands are added in the order Control, Configure, Maintain,
            // Troubleshoot, and Globals.AddHelpMenu runs last, so the order of these Add calls
            // sets their order on the bar.
            menu.MenuCommands.Add(areaM);

            // These locals capture commands created inline inside the array initialisers, so
            // Update handlers, Tags and submenus can be attached to them after each AddRange call.
            Crownwood.DotNetMagic.Menus.MenuCommand menuStartup, menuShutdown, menuPrime, menuWash, menuStore, menuStoreAll, menuInitialize;
            Crownwood.DotNetMagic.Menus.MenuCommand menuConfigColumns, menuConfigSolvents, menuConfigSSV, menuConfigEquil, menuConfigTemp, menuConfigControl, amtAreaDocumentMenu;
            Crownwood.DotNetMagic.Menus.MenuCommand menuColumns, menuColumnLibrary, menuSolvents, menuSolventLibrary, menuValidateSolvents, menuMaintainController, menuJournal;

            //Control sub-menu Area
            areaM.MenuCommands.AddRange(new Crownwood.DotNetMagic.Menus.MenuCommand[] {
                                                                                          menuStartup = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("MenuStartup"),new System.EventHandler(startupMenu_Click)),
                                                                                          menuShutdown = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("MenuShutdown"),new System.EventHandler(shutdownMenu_Click)),
                                                                                          new Crownwood.DotNetMagic.Menus.MenuCommand("-"), //sep
                                                                                          menuPrime = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("MenuPrime"),new System.EventHandler(primeMenu_Click)),
                                                                                          menuWash = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("MenuWashColumn"),new System.EventHandler(washMenu_Click)),
                                                                                          menuStore = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("MenuStoreColumn"),new System.EventHandler(storeMenu_Click)),
                                                                                          menuStoreAll = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("MenuStoreAll"),new System.EventHandler(storeAllMenu_Click)),
                                                                                          new Crownwood.DotNetMagic.Menus.MenuCommand("-"), //sep
                                                                                          menuInitialize = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("MenuReset"),new System.EventHandler(resetMenu_Click)),
                                                                                      });

            // Only Prime, Wash, Store and Shutdown get Update handlers here, and Store All gets
            // one further down; Startup and Initialize have none and keep whatever Enabled state
            // the menu library gives them.
            menuPrime.Update += new System.EventHandler(menuPrime_Update);
            menuWash.Update += new System.EventHandler(menuWashColumn_Update);
            menuStore.Update += new System.EventHandler(menuStoreColumn_Update);
            menuShutdown.Update += new System.EventHandler(menuShutdown_Update);

            //Configure sub-menu area
            Crownwood.DotNetMagic.Menus.MenuCommand configureM = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("MenuConfigure"));
            menu.MenuCommands.Add(configureM);

            configureM.MenuCommands.AddRange(new Crownwood.DotNetMagic.Menus.MenuCommand[] {
                                                                                                menuConfigColumns = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("MenuConfigureColumns")),
                                                                                                menuConfigSolvents = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("MenuConfigureSolvents")),
                                                                                                new Crownwood.DotNetMagic.Menus.MenuCommand("-"), //sep
                                                                                                menuConfigSSV = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("MenuConfigureSSV"),new System.EventHandler(configureSSVMenu_Click)),
                                                                                                menuConfigEquil = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("MenuConfigureEquil"),new System.EventHandler(configureEquilMenu_Click)),
                                                                                            });


            // hasCM is read once, when the menu is built, so the temperature command is either
            // created with its click handler or never exists in this menu.
            if (hasCM)
            {
                configureM.MenuCommands.Add(menuConfigTemp = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("MenuConfigureTemp")));
                menuConfigTemp.Click += new System.EventHandler(menuConfigTemp_Click);
            }

            // The three automation-mode commands are assigned to fields rather than locals, and
            // because AddMenu is static those fields are shared, so a later call for another form
            // replaces them. All three use the same click and Update handlers, and
            // menuEnableAutomation_Update tells them apart by their resource text.
            configureM.MenuCommands.AddRange(new Crownwood.DotNetMagic.Menus.MenuCommand[] {
                                                                                                menuConfigControl = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("MenuConfigureStartupShutdown"),new System.EventHandler(configureStartupShutdownMenu_Click)),
                                                                                                new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("MenuConfigureOptions"),new System.EventHandler(configureOptions_Click)),
                                                                                                new Crownwood.DotNetMagic.Menus.MenuCommand("-"),
                                                                                                menuEnableAutomation = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("MenuEnableAMT"),new System.EventHandler(configureEnableAMT_Click)),
                                                                                                menuSimulateAutomation = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("MenuSimulateAMT"),new System.EventHandler(configureEnableAMT_Click)),
                                                                                                menuDisableAutomation = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("MenuDisableAMT"),new System.EventHandler(configureEnableAMT_Click)) 
                                                                                            });

            // The process command is added only when the menu belongs to an AMTForm, after a
            // separator.
            if (f is AMTForm)
            {
                configureM.MenuCommands.Add(new Crownwood.DotNetMagic.Menus.MenuCommand("-"));
                configureM.MenuCommands.Add(amtAreaDocumentMenu = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("MenuAMTProcess"), new System.EventHandler(configureAMTProcess_Click)));
                // The static click handler has no instance, so the owning form travels in the
                // command's Tag.
                amtAreaDocumentMenu.Tag = f;
            }

            // These three configuration commands are enabled only while adminLogin is true;
            // adminOnly_Update re-evaluates this each time the menu raises Update.
            menuConfigSSV.Update += new System.EventHandler(adminOnly_Update);
            menuConfigEquil.Update += new System.EventHandler(adminOnly_Update);
            menuConfigControl.Update += new System.EventHandler(adminOnly_Update);

            // Only an AMTForm keeps references to the Columns and Solvents submenu parents, on its
            // own instance fields; other forms simply do not receive them.
            if (f is AMTForm)
            {
                ((AMTForm)f).menuConfigColumns = menuConfigColumns;
                ((AMTForm)f).menuConfigSolvents = menuConfigSolvents;
            }
            // Both column commands use mcc_Update, which requires a remote automation object, an
            // admin login and a non-null Columns array on the server.
            menuConfigColumns.MenuCommands.AddRange(new Crownwood.DotNetMagic.Menus.MenuCommand[] {
                                                                                                            menuColumns = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("MenuAssignColumns"),new System.EventHandler(configureColumnsMenu_Click)),
                                                                                                            menuColumnLibrary = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("MenuColumnLibrary"),new System.EventHandler(columnLibraryMenu_Click))
										   });
            menuColumns.Update += new System.EventHandler(mcc_Update);
            menuColumnLibrary.Update += new System.EventHandler(mcc_Update);

            menuConfigSolvents.MenuCommands.AddRange(new Crownwood.DotNetMagic.Menus.MenuCommand[] {
                                                                                                        menuSolvents = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("MenuAssignSolvents"),new System.EventHandler(configureSolventsMenu_Click)),
                                                                                                        menuSolventLibrary = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("MenuSolventLibrary"), new System.EventHandler(solventLibraryMenu_Click)),
                                                                                                        menuValidateSolvents = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("MenuValidateSolvents"),new System.EventHandler(validateSolventsMenu_Click))
                                                                                                    });
            // Validate Solvents is given adminOnly_Update here and menuValidateSolvents_Update
            // further down, so one handler sets its Enabled state and the other sets its Checked
            // state.
            menuSolvents.Update += new System.EventHandler(adminOnly_Update);
            menuSolventLibrary.Update += new System.EventHandler(adminOnly_Update);
            menuValidateSolvents.Update += new System.EventHandler(adminOnly_Update);

            // Store All is enabled only while at least one column reports Stored as false.
            menuStoreAll.Update += new System.EventHandler(menuStoreAll_Update);
            menuEnableAutomation.Update += new System.EventHandler(menuEnableAutomation_Update);
            menuSimulateAutomation.Update += new System.EventHandler(menuEnableAutomation_Update);
            menuDisableAutomation.Update += new System.EventHandler(menuEnableAutomation_Update);

            menuValidateSolvents.Update += new System.EventHandler(menuValidateSolvents_Update);

            //Maintain MenuCommand
            Crownwood.DotNetMagic.Menus.MenuCommand maintM = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("MenuMaintain"));
            // The Maintain menu follows Configure on the bar.
            menu.MenuCommands.Add(maintM);

            maintM.MenuCommands.AddRange(new Crownwood.DotNetMagic.Menus.MenuCommand[] {
                                                                                            menuMaintainController = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("MenuAdmin"),new System.EventHandler(adminMenu_Click)),
                                                                                            menuJournal = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("MenuMaintainJournal"),new System.EventHandler(maintainJournal_Click)),
                                                                                            new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("MenuMaintainExport"),new System.EventHandler(exportSettings_Click)),
                                                                                            new Crownwood.DotNetMagic.Menus.MenuCommand("-"), // sep
                                                                                            new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("MenuCreateLogEntry"),new System.EventHandler(addLogMenu_Click))
									   });

            // The admin command shows the login state as a check mark rather than being enabled or
            // disabled.
            menuMaintainController.Update += new System.EventHandler(adminMenu_Update);
            // The form travels in the Tag of both Admin and Journal so their static handlers can
            // reach it.
            menuMaintainController.Tag = f;
            menuJournal.Tag = f;

            //Help area
            Crownwood.DotNetMagic.Menus.MenuCommand troublesM = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("MenuTroubleshoot"));

            // The layout submenu is created for every form, but it is added to Troubleshoot only
            // inside the AMTForm branch below, and its label is a literal rather than a resource
            // string.
            Crownwood.DotNetMagic.Menus.MenuCommand layoutM = new Crownwood.DotNetMagic.Menus.MenuCommand("Pick layout");



            // troubleshoot_PopupStart casts this Tag back to a Form, so it must be set before the
            // popup can open.
            troublesM.Tag = f;
            menu.MenuCommands.Add(troublesM);

            if (f is AMTForm)
            {
                // Enum.GetNames and Enum.GetValues return entries in the same order, sorted by
                // value, so names[index] and values.GetValue(index) always describe the same
                // layout member.
                string[] names = System.Enum.GetNames(typeof(AMTForm.AMTLayout));
                System.Array values = System.Enum.GetValues(typeof(AMTForm.AMTLayout));
                int length = names.Length;
                // One layout command is made per enum member, so adding a member to AMTLayout adds
                // a menu entry with no change needed here.
                Crownwood.DotNetMagic.Menus.MenuCommand[] commandArray = new Crownwood.DotNetMagic.Menus.MenuCommand[length];
                for (int index = 0; index < length; index++)
                {
                    // The click handler is bound to this form's instance, while the Tag holds the
                    // boxed enum value that pickLayout_PopupStart compares against theLayout.
                    commandArray[index] = new Crownwood.DotNetMagic.Menus.MenuCommand(names[index], new System.EventHandler(((AMTForm)f).pickLayout_Click));
                    commandArray[index].Tag = values.GetValue(index);
                }
                // The generated layout commands become the children of the Pick layout submenu.
                layoutM.MenuCommands.AddRange(commandArray);
                // saveDiagram is assigned inside the array initialiser below, so it is never null
                // after AddRange.
                Crownwood.DotNetMagic.Menus.MenuCommand saveDiagram = null;

                // Order matters here: Threads must stay at index 0 because the Update handler
                // below is attached by position.
                troublesM.MenuCommands.AddRange(new Crownwood.DotNetMagic.Menus.MenuCommand[] {
                                                                                                  new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("Menu_Threads"),new System.EventHandler(troubleshootThreads_Click)),
                                                                                                  saveDiagram = new Crownwood.DotNetMagic.Menus.MenuCommand(Resources.GetString("MenuTroubleshootSaveDiagram"),new System.EventHandler(troubleshootSaveDiagram_Click)),
                                                                                                  layoutM
											  });

                // This relies on Threads being the first command added to troublesM; inserting
                // anything before it would attach threadsMenu_Update to the wrong item.
                troublesM.MenuCommands[0].Update += new System.EventHandler(threadsMenu_Update);
                ((AMTForm)f).troubleshootSaveDiagram = saveDiagram;
                ((AMTForm)f).troubleshootPickLayout = layoutM;
                // The form and the Save Diagram command reference each other through their Tags,
                // and this overwrites any earlier value in f.Tag.
                f.Tag = saveDiagram;
                saveDiagram.Tag = f;

                // Each time Troubleshoot or Pick layout opens, its PopupStart handler runs: one
                // sets the visibility of the development-only items, the other sets the check mark
                // on the current layout.
                troublesM.PopupStart += new Crownwood.DotNetMagic.Menus.CommandHandler(troubleshoot_PopupStart);
                layoutM.PopupStart += new Crownwood.DotNetMagic.Menus.CommandHandler(pickLayout_PopupStart);
            }

            // Service items are appended after the AMT-specific ones, so for an AMTForm they
            // follow Threads, Save Diagram and Pick layout.
            Globals.AddServiceMenuItems(troublesM);

            // The Help menu is added last, so it stays at the end of the bar.
            Globals.AddHelpMenu(menu);



            // Add the menu to the form
            f.Controls.Add(menu);

            // The menu has already been added to the form's controls; it is returned so the caller
            // can keep a reference to it.
            return menu;
        }

        /// <summary>
        /// Shutdown stays enabled unless the server reports that shutdown has completed; with no
        /// remote automation object it is always enabled.
        /// </summary>
        private static void menuShutdown_Update(object sender, System.EventArgs e)
        {
            // Senders that are not a MenuCommand are ignored and nothing changes.
            if (sender is Crownwood.DotNetMagic.Menus.MenuCommand)
            {
                bool isEnable = true;

                ElveZa.Remote.IRemoteAutomation iAutomation = Globals.s_IRemote as ElveZa.Remote.IRemoteAutomation;
                if (iAutomation != null)
                {
                    // The server object must also implement IAutomationServer2, otherwise this
                    // cast throws an InvalidCastException.
                    if (((ElveZa.Remote.IAutomationServer2)iAutomation.AutomationServer).IsShutdownCompleted) isEnable = false;
                }

                ((Crownwood.DotNetMagic.Menus.MenuCommand)sender).Enabled = isEnable;
            }
        }

        /// <summary>
        /// The settings are loaded into the dialog first and written back only when the user
        /// confirms, so Cancel leaves the stored configuration untouched.
        /// </summary>
        private static void menuConfigTemp_Click(object sender, System.EventArgs e)
        {
            // load currently existing temperature configuration
            const string scope = "TempEquilibration";
            ColTempConfig dlg = new ColTempConfig();
            // Equilibration is enabled only when the stored text is exactly "true"; a missing
            // value or any other text disables it.
            dlg.EnableEquilibration = (AutomationSettings.LoadSystemSetting(scope, "Enable") == "true");
            string str = AutomationSettings.LoadSystemSetting(scope, "Band");
            // A missing Band falls back to 0.5 and a missing Time to 30. Invariant culture keeps
            // parsing and storing independent of locale, so "1.5" reads as 1.5 even where the
            // comma is the decimal mark. Text that cannot be parsed throws a FormatException,
            // which this handler does not catch.
            dlg.Band = str == null ? 0.5f : float.Parse(str, System.Globalization.NumberFormatInfo.InvariantInfo);
            str = AutomationSettings.LoadSystemSetting(scope, "Time");
            dlg.Time = str == null ? 30 : float.Parse(str, System.Globalization.NumberFormatInfo.InvariantInfo);
            // IncreaseOnly uses the same exact "true" test as Enable.
            dlg.IncreaseOnly = AutomationSettings.LoadSystemSetting(scope, "IncreaseOnly") == "true";

            // show the dialog, save the set parameters if OK
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // All four values are written on OK, whether or not they changed, and the booleans
                // are stored as "true" or "false" so the loader above can read them back.
                AutomationSettings.StoreSystemSetting(scope, "Enable", dlg.EnableEquilibration ? "true" : "false");
                AutomationSettings.StoreSystemSetting(scope, "Band", dlg.Band.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
                AutomationSettings.StoreSystemSetting(scope, "Time", dlg.Time.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
                AutomationSettings.StoreSystemSetting(scope, "IncreaseOnly", dlg.IncreaseOnly ? "true" : "false");
            }
        }

        /// <summary>
        /// Enabled needs a remote automation object, an admin login and a non-null Columns array;
        /// if either of the first two fails, Enabled is false and the server is not queried.
        /// </summary>
        private static void mcc_Update(object sender, System.EventArgs e)
        {
            ElveZa.Remote.IRemoteAutomation iAutomation = Globals.s_IRemote as ElveZa.Remote.IRemoteAutomation;

            ((Crownwood.DotNetMagic.Menus.MenuCommand)sender).Enabled = iAutomation != null && adminLogin ? iAutomation.AutomationServer.Columns != null : false;
        }

        /// <summary>
        /// Store needs an admin login, a server with a Columns array, and a ColumnPosition of at
        /// least 1; for example, a position of 0 disables it.
        /// </summary>
        private static void menuStoreColumn_Update(object sender, System.EventArgs e)
        {

            ElveZa.Remote.IAutomationServer iAutomationServer = null;

            ElveZa.Remote.IRemoteAutomation iAutomation = Globals.s_IRemote as ElveZa.Remote.IRemoteAutomation;
            // The && chain short-circuits, so a missing remote or server disables the command
            // before Columns or ColumnPosition is read.
            if (iAutomation != null) iAutomationServer = iAutomation.AutomationServer;

            ((Crownwood.DotNetMagic.Menus.MenuCommand)sender).Enabled = adminLogin && iAutomationServer != null && iAutomationServer.Columns != null && iAutomationServer.ColumnPosition >= 1;
        }

        /// <summary>
        /// Wash uses exactly the same rule as Store: admin login, a server with columns, and a
        /// ColumnPosition of 1 or more.
        /// </summary>
        private static void menuWashColumn_Update(object sender, System.EventArgs e)
        {
            ElveZa.Remote.IAutomationServer iAutomationServer = null;

            ElveZa.Remote.IRemoteAutomation iAutomation = Globals.s_IRemote as ElveZa.Remote.IRemoteAutomation;
            // As in menuStoreColumn_Update, a null server short-circuits the condition before any
            // of its members are read.
            if (iAutomation != null) iAutomationServer = iAutomation.AutomationServer;

            ((Crownwood.DotNetMagic.Menus.MenuCommand)sender).Enabled = adminLogin && iAutomationServer != null && iAutomationServer.Columns != null && iAutomationServer.ColumnPosition >= 1;
        }

        /// <summary>
        /// The Threads command is shown only while the flow module reports development mode.
        /// </summary>
        private static void threadsMenu_Update(object sender, System.EventArgs e)
        {
            ((Crownwood.DotNetMagic.Menus.MenuCommand)sender).Visible = AMTFlowModule.AMTDevelopmentMode;
        }

        /// <summary>
        /// Prime is enabled when either hasQSM or hasBSM is set, and disabled only when both are
        /// false.
        /// </summary>
        private static void menuPrime_Update(object sender, System.EventArgs e)
        {
            ((Crownwood.DotNetMagic.Menus.MenuCommand)sender).Enabled = hasQSM || hasBSM;
        }

        /// <summary>
        /// Each child's Tag holds a boxed AMTLayout, so the child matching theLayout gets the check
        /// mark; when theLayout is null, every child is unchecked.
        /// </summary>
        private static void pickLayout_PopupStart(Crownwood.DotNetMagic.Menus.MenuCommand item)
        {
            foreach (Crownwood.DotNetMagic.Menus.MenuCommand mc in item.MenuCommands)
            {
                // The comparison is made against theLayout, which must be nullable for the null
                // test; the Tag is unboxed back to AMTLayout before comparing.
                if (theLayout != null) mc.Checked = (theLayout == (AMTForm.AMTLayout)mc.Tag);
                else mc.Checked = false;
            }
        }

        /// <summary>
        /// The check mark mirrors adminLogin every time the menu raises Update.
        /// </summary>
        private static void adminMenu_Update(object sender, System.EventArgs e)
        {
            ((Crownwood.DotNetMagic.Menus.MenuCommand)sender).Checked = adminLogin;
        }

        /// <summary>
        /// This handler is shared by every admin-only command and changes only Enabled, never
        /// visibility.
        /// </summary>
        private static void adminOnly_Update(object sender, System.EventArgs e)
        {
            ((Crownwood.DotNetMagic.Menus.MenuCommand)sender).Enabled = adminLogin;
        }

        /// <summary>
        /// The first column found with Stored false enables the command and returns at once; with
        /// no remote, null Columns, an empty array or every column stored, it ends up disabled.
        /// </summary>
        private static void menuStoreAll_Update(object sender, System.EventArgs e)
        {
            ElveZa.Remote.IRemoteAutomation iAutomation = Globals.s_IRemote as ElveZa.Remote.IRemoteAutomation;
            if (iAutomation != null && iAutomation.AutomationServer.Columns != null)
            {
                ElveZa.Remote.AutomationColumn[] list = iAutomation.AutomationServer.Columns;
                foreach (ElveZa.Remote.AutomationColumn ac in list)
                {
                    // For example, with three columns where only the second is not stored, the
                    // loop enables the command at that column and never looks at the third.
                    if (!ac.Stored)
                    {
                        ((Crownwood.DotNetMagic.Menus.MenuCommand)sender).Enabled = true;
                        return;
                    }
                }
            }

            ((Crownwood.DotNetMagic.Menus.MenuCommand)sender).Enabled = false;
        }

        /// <summary>
        /// The check mark mirrors the static validateSolvents flag; senders of any other type are
        /// ignored.
        /// </summary>
        private static void menuValidateSolvents_Update(object sender, System.EventArgs e)
        {
            if (sender is Crownwood.DotNetMagic.Menus.MenuCommand)
            {
                ((Crownwood.DotNetMagic.Menus.MenuCommand)sender).Checked = AMTForm.validateSolvents;
            }
        }

        /// <summary>
        /// With no remote automation object, the handler returns and leaves each check mark as it
        /// was.
        /// </summary>
        private static void menuEnableAutomation_Update(object sender, System.EventArgs e)
        {
            if (sender is Crownwood.DotNetMagic.Menus.MenuCommand)
            {
                Crownwood.DotNetMagic.Menus.MenuCommand menuCmd = (Crownwood.DotNetMagic.Menus.MenuCommand)sender;
                ElveZa.Remote.IRemoteAutomation iAutomation = Globals.s_IRemote as ElveZa.Remote.IRemoteAutomation;
                if (iAutomation == null) return;
                ElveZa.Remote.IAutomationServer iAutomationServer = iAutomation.AutomationServer;
                // Each command is matched by its localised text. Enable is checked when the server
                // is enabled and not simulating, Simulate whenever SimulationMode is set, and
                // Disable whenever Enabled is false. For example, Enabled true with SimulationMode
                // true checks only Simulate, while Enabled false with SimulationMode true checks
                // both Simulate and Disable.
                if (menuCmd.Text == Resources.GetString("MenuEnableAMT"))
                    menuCmd.Checked = iAutomationServer.Enabled && !iAutomationServer.SimulationMode; // enable automation
                else if (menuCmd.Text == Resources.GetString("MenuSimulateAMT"))
                    menuCmd.Checked = iAutomationServer.SimulationMode; // simulate automation
                else if (menuCmd.Text == Resources.GetString("MenuDisableAMT"))
                    menuCmd.Checked = !iAutomationServer.Enabled; // disable automation
            }
        }

        /// <summary>
        /// item.Tag is the form stored by AddMenu; the cast throws if the Tag holds anything other
        /// than a Form.
        /// </summary>
        private static void troubleshoot_PopupStart(Crownwood.DotNetMagic.Menus.MenuCommand item)
        {
            System.Windows.Forms.Form f = (System.Windows.Forms.Form)item.Tag;
            if (f is AMTForm)
            {
                AMTForm areaF = (AMTForm)f;
                // Both fields are set together in AddMenu, so checking Save Diagram alone is taken
                // to mean Pick layout is set as well.
                if (areaF.troubleshootSaveDiagram != null)
                {
                    // These two commands are visible only while development mode is on, and this
                    // is re-evaluated each time Troubleshoot opens.
                    areaF.troubleshootSaveDiagram.Visible = AMTFlowModule.AMTDevelopmentMode;
                    areaF.troubleshootPickLayout.Visible = AMTFlowModule.AMTDevelopmentMode;
                }
            }
        }

        /// <summary>
        /// Menu about configurator
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void about_Click(object sender, System.EventArgs e)
        {
            // The About dialog is shown modally and blocks this form until it closes.
            AboutForm about = new AboutForm();
            about.ShowDialog();
        }

        /// <summary>
        /// The LED for the function named by af turns green (image 2), while other functions show
        /// image 1 or 0 depending on whether the server reports them enabled. Any exception is
        /// swallowed, so a failed query leaves the checkbox and label as they were.
        /// </summary>
        private void SetFunctionLED(ConsoleCheckBox cb, ConsoleLabel label, string functionName, ElveZa.Remote.AutomationFunction af)
        {
            try
            {
                // The server is queried first, even when the named function turns out to be the
                // highlighted one and the result is not used.
                bool success = iAutomation.AutomationServer.GetFunctionEnabled(functionName);
                // The "g" format gives the enum member's name, so this compares functionName
                // against the name of af.
                if (functionName == af.ToString("g"))
                {
                    cb.ImageIndex = 2;
                    label.ForeColor = System.Drawing.Color.ForestGreen;
                    label.BackColor = ConsoleStyles.GetColor(BackgroundStyleType.Cell);
                }
                else
                {
                    // Non-highlighted functions also switch to the small data font and the canvas
                    // background, which undoes the highlight from an earlier call.
                    cb.ImageIndex = success ? 1 : 0;
                    label.ConsoleFontStyle = FontStyleType.SmallDataText;
                    label.BackColor = ConsoleStyles.GetColor(BackgroundStyleType.FormCanvas);
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Safe version of ShowProperties which ensures that the method will be run from the execution context that was used to create the GDIPLUS objects
        /// </summary>
        /// <param name="o"></param>
        public void InvokeShowProperties(object o)
        {
            // make sure our guest thread is called
            //
            if (InvokeRequired)
            {
                // Invoke runs this method again on the form's own thread and blocks until it
                // finishes; that second call then takes the branch below.
                Invoke(invokeShowPropertiesDelegate, new object[] { o });
                return;
            }

            // our guest thread will do this
            propsForm.View = goView1;
            // propsForm must already exist before this runs; SetDevelopmentMode creates it before
            // calling here.
            propsForm.Object = o;
            // Show followed by Focus brings the property sheet to the front even if it was already
            // open.
            propsForm.Show();
            propsForm.Focus();
        }

        /// <summary>
        /// Switch between development mode and operations mode.
        /// </summary>
        /// <param name="sw"></param>
        private void SetDevelopmentMode(bool sw)
        {
            // The flag is stored first, so the realtime thread's comparison matches from now on
            // and does not request the same switch again.
            developmentMode = sw;
            // Diagram objects can be selected only in development mode.
            goView1.Document.AllowSelect = developmentMode;

            // Switching out of development mode does nothing more than reset the flag and
            // selection; the steps below run only when entering it.
            if (developmentMode)
            {
                // when changing into development mode, we must create the Property sheet
                if (propsForm == null)
                {
                    // The property sheet is created once and reused on later switches; setting
                    // Owner keeps it tied to this form.
                    propsForm = new PropsForm();
                    propsForm.Owner = this;
                    propsForm.Closed += new System.EventHandler(propsForm_Closed);
                }
                // Passing null shows the sheet with no object assigned.
                InvokeShowProperties(null);
                // Every AMTLink in the system layer becomes relinkable and reshapable so its
                // connections can be edited in the diagram.
                foreach (Northwoods.Go.GoObject go in systemLayer)
                {
                    if (go is AMTLink)
                    {
                        ((AMTLink)go).Relinkable = true;
                        ((AMTLink)go).Reshapable = true;
                    }
                }
                // Each instrument node is passed on only when its flow module exists.
                if (pumpFlowModule != null)
                    MakeInstrumentTransparent(pumpFlowModule.InstrumentNode);
                if (cmFlowModule != null)
                    MakeInstrumentTransparent(cmFlowModule.InstrumentNode);
            }
        }

        private void propsForm_Closed(object sender, System.EventArgs e)
        {
        }

        private void MakeInstrumentTransparent(MultiPortNode inst)
        {
        }

        /// <summary>
        /// With init set, the pump's column images are used as the list view's image list or
        /// appended to it, and columnImageFirstIndex is set to the solvent count. For example, with
        /// four solvent choices, ShowColumns starts its column images at index 4. Every call then
        /// rewrites the solvent rows and reports each slot's presence to the server.
        /// </summary>
        private void ShowSolvents(bool init)
        {
            if (init)
            {
                if (pumpFlowModule != null && pumpFlowModule.ColumnImageList != null)
                {
                    if (inventory.SmallImageList == null)
                        // add column images to SmallImageList
                        inventory.SmallImageList = pumpFlowModule.ColumnImageList;
                    else
                    {
                        // add column images to list that might contain solvent images
                        foreach (System.Drawing.Image image in pumpFlowModule.ColumnImageList.Images)
                            inventory.SmallImageList.Images.Add(image);
                    }
                    // Checkboxes and left alignment are set only when the pump supplies an image
                    // list.
                    inventory.CheckBoxes = true;
                    inventory.Alignment = System.Windows.Forms.ListViewAlignment.Left;

                    columnImageFirstIndex = SolventChoices.Count;
                }
            }

            // i walks both loops, so SolventChoices and inventory.Items must each have at least as
            // many entries as the total of all modules' Selections. For example, modules with 2
            // and 3 selections use rows 0 to 4, and row 4 is module 1, selection 2.
            System.Collections.ArrayList list = SolventChoices;
            int i = 0;
            for (int mod = 0; mod < iAutomation.AutomationServer.Solvents.Length; mod++)
            {
                for (int sel = 0; sel < iAutomation.AutomationServer.Solvents[mod].Selections; sel++)
                {
                    // Each entry must be a boxed KeyValuePair of strings; the key goes to the row
                    // Tag and the value is the solvent id.
                    System.Collections.Generic.KeyValuePair<string, string> kvp = (System.Collections.Generic.KeyValuePair<string, string>)list[i];
                    string solvent = kvp.Value;
                    bool isAvailable = false;

                    // An empty id or "__NoSolvent__" shows the bracketed "no solvent" text and
                    // counts as absent. Any other id counts as present even when the catalog has
                    // no match, in which case the raw id is displayed.
                    if (string.IsNullOrEmpty(solvent) || solvent == "__NoSolvent__") solvent = ColumnCatalog.BracketedName(Resources.GetString("Solvent_NoSolvent"));
                    else
                    {
                        isAvailable = true;
                        SolventType solvObj = solventCatalog.GetSolventById(solvent);

                        if (solvObj != null) solvent = solvObj.LocalName;
                    }

                    // Column 1 of the row holds the solvent's display name, and the Tag keeps the
                    // choice key.
                    inventory.Items[i].SubItems[1].Text = solvent;
                    inventory.Items[i].Tag = kvp.Key;

                    // The image index follows the solvent's position in the list; without pump
                    // images, -1 leaves the row with no image.
                    if (pumpFlowModule != null && pumpFlowModule.ColumnImageList != null) inventory.Items[i].ImageIndex = i;
                    // image is based on its order in the list
                    else inventory.Items[i].ImageIndex = -1;

                    // Admins see the BreadCrumbTrails font and other users see ButtonText, while
                    // NavArea replaces both when interaction is not allowed.
                    if (adminLogin) inventory.Items[i].SubItems[1].Font = ConsoleStyles.GetFont(allowInteraction ? FontStyleType.BreadCrumbTrails : FontStyleType.NavArea);
                    else inventory.Items[i].SubItems[1].Font = ConsoleStyles.GetFont(allowInteraction ? FontStyleType.ButtonText : FontStyleType.NavArea);

                    // Presence is reported to the server for every module and selection on each
                    // pass, not only when it changes.
                    iAutomation.AutomationServer.SetSolventPresent(mod, sel, isAvailable);

                    i++;
                }
            }
        }

        /// <summary>
        /// Get E-Cord status of the E-Cord executing this callback
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public static ColumnType GetECordColumn(int index, ColumnCatalog columnCatalog, out string sn)
        {
            // The lock lets only one caller at a time read and parse the status XML.
            lock (_syncGetEcord)
            {
                ColumnType result = null;
                // sn stays empty when there is no status XML or no SerialNumber node.
                sn = "";    // initialize serial number to not present
                ElveZa.Remote.IRemoteAutomation iAutomation = Globals.s_IRemote as ElveZa.Remote.IRemoteAutomation;
                // The remote must be an IRemoteAutomation; if it is not, iAutomation is null and
                // this line throws.
                string statusxml = iAutomation.StatusXml;

                if (!string.IsNullOrEmpty(statusxml))
                {
                    System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                    // LoadXml throws on malformed status text, and that exception is not caught
                    // here.
                    doc.LoadXml(statusxml);
                    // index is zero-based, but the XML elements are numbered from one, so index 0
                    // reads eCord1.
                    string xpath = string.Format("//Modules/Module/eCord{0}/PartNumber", index + 1);
                    System.Xml.XmlNode xn = doc.DocumentElement.SelectSingleNode(xpath);

                    if (xn != null)
                    {
                        string rcPN = xn.InnerText;
                        System.Collections.Generic.List<ColumnType> rccatalog = columnCatalog.GetColumnsByPartNumber(rcPN);

                        // When several catalog entries share the part number, the first one with
                        // the vendor string in the code and HasEcord set wins; if none matches,
                        // the result stays null.
                        if (rccatalog != null && rccatalog.Count > 0)
                        {
                            foreach (ColumnType rc in rccatalog)
                            {
                                // Pick first Talrelor eCord
                                if (rc.Vendor == "Talrelor" && rc.HasEcord)
                                {
                                    result = rc;
                                    break;
                                }
                            }
                        }
                    }

                    // get eCord serial number
                    xpath = string.Format("//Modules/Module/eCord{0}/SerialNumber", index + 1);
                    // The serial number is read whether or not the part number matched a catalog
                    // entry.
                    System.Xml.XmlNode snnode = doc.DocumentElement.SelectSingleNode(xpath);

                    if (snnode != null) sn = snnode.InnerText;
                }

                return result;
            }
        }

        private bool IsTooltipVisible()
        {
            // This reports whether tooltip text is set on the inventory, not whether the tooltip
            // is actually on screen.
            return !string.IsNullOrEmpty(inventoryToolTip.GetToolTip(inventory));
        }

        /// <summary>
        /// With init set, the column module's images are used as the list view's image list or
        /// appended to it. Each call then rewrites the column rows, resolving "__Current__" entries
        /// from the eCord in that slot and reporting presence and stored state to the server.
        /// </summary>
        private void ShowColumns(bool init)
        {
            if (init)
            {
                if (cmFlowModule != null && cmFlowModule.ColumnImageList != null)
                {
                    if (inventory.SmallImageList == null)
                        // add column images to SmallImageList
                        inventory.SmallImageList = cmFlowModule.ColumnImageList;
                    else
                    {
                        // add column images to list that might contain solvent images
                        foreach (System.Drawing.Image image in cmFlowModule.ColumnImageList.Images)
                            inventory.SmallImageList.Images.Add(image);
                    }

                    // Unlike ShowSolvents, this does not set columnImageFirstIndex; it relies on
                    // the value left by earlier code.
                    inventory.CheckBoxes = true;
                    inventory.Alignment = System.Windows.Forms.ListViewAlignment.Left;
                }
            }

            // If the column catalog must be refreshed (for example, because it came online after we started), reload it and clear the flag
            if (refreshColumnCatalog) { refreshColumnCatalog = false; columnCatalog.Load(false); }

            // A null ColumnChoices list skips everything below, so no rows change and the server
            // is not told anything.
            System.Collections.ArrayList list = ColumnChoices;

            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    System.Collections.Generic.KeyValuePair<string, string> kvp = (System.Collections.Generic.KeyValuePair<string, string>)list[i];
                    string column = kvp.Value;
                    bool isAvailable = false, isNone = false;

                    // "__Current__" takes the column from the eCord in slot i. isNone is set even
                    // when no eCord is found, so that row still gets the "e" prefix and the
                    // NavArea font, but it shows the no-column text and counts as absent.
                    if (column == "__Current__")
                    {
                        string sn;
                        ColumnType rc = GetECordColumn(i, columnCatalog, out sn);
                        if (rc == null) column = "__NoColumn__";
                        else column = rc.LocalName;  // use E-cord value, ignore SelectionChoices
                        isNone = true;
                    }

                    // The bracketed no-column text is also what marks the row as stored further
                    // down.
                    string none = ColumnCatalog.BracketedName(ColumnListView.NoColumn);
                    // A catalog id with no match keeps its raw text and counts as absent, while
                    // eCord columns always count as present.
                    if (string.IsNullOrEmpty(column) || column == "__NoColumn__") column = none;
                    else
                    {
                        if (isNone) isAvailable = true;  // if E-Cord present
                        else
                        {
                            ColumnType rc = columnCatalog.GetColumnById(column);
                            if (rc != null) { isAvailable = true; column = rc.LocalName; }
                        }
                    }

                    // Presence is reported for every index i, even for rows beyond the list view's
                    // item count that are skipped below.
                    iAutomation.AutomationServer.SetColumnPresent(i, isAvailable);

                    string s = (i + 1).ToString();
                    if (isNone) s = "e" + s;   // indicate that an E-cord is present for UI purposes
                    // A columnFirstIndex of -1 is taken as 0, so the column rows start at the top
                    // of the list view.
                    if (columnFirstIndex == -1) columnFirstIndex = 0;
                    int li = columnFirstIndex + i;
                    // Rows past the end of the list view are skipped. The stored flag is written
                    // only when the displayed name changes: it is set true when the new text is
                    // the no-column text and false otherwise. For example, a row going from a
                    // column name to none is marked stored, and an unchanged row leaves the
                    // server's flag alone.
                    if (li < inventory.Items.Count)
                    {
                        // mark the column as stored when no column is assigned
                        if (column.CompareTo(inventory.Items[li].SubItems[1].Text) != 0)
                            iAutomation.AutomationServer.SetColumnStored(i, column == none);
                        inventory.Items[li].SubItems[0].Text = s;
                        inventory.Items[li].SubItems[1].Text = column;
                        inventory.Items[li].Tag = kvp.Key;

                        // The image index is offset by columnImageFirstIndex, so column images
                        // follow the solvent images in the shared list.
                        if (cmFlowModule != null && cmFlowModule.ColumnImageList != null) inventory.Items[li].ImageIndex = columnImageFirstIndex + i;
                        // image is based on the columns order in the list rather than its position
                        else inventory.Items[li].ImageIndex = -1;
                        System.Drawing.Font fontObj;

                        // eCord rows and disabled interaction always use NavArea; otherwise admins
                        // get BreadCrumbTrails and other users get ButtonText.
                        if (isNone || !allowInteraction) fontObj = ConsoleStyles.GetFont(FontStyleType.NavArea);
                        else if (adminLogin) fontObj = ConsoleStyles.GetFont(FontStyleType.BreadCrumbTrails);
                        else fontObj = ConsoleStyles.GetFont(FontStyleType.ButtonText);

                        inventory.Items[li].SubItems[1].Font = fontObj;
                    }
                }
            }
        }

        /// <summary>
        /// Enable and label the Maintainance buttons based on the state of the system.
        /// </summary>
        public void ManageFlowButtons()
        {
            // Nothing changes when there is no pump module.
            if (pumpFlowModule != null)
            {
                bool off = !pumpFlowModule.iRemote.IsOnLine;//pump state
                // The pump's offline state is passed to the base form first.
                base.SetOffline("Pump", off);

                // Exclusive state is updated only while the pump is online.
                if (!off) base.SetExclusive("Pump", pumpFlowModule.iRemote.IsExclusive);

                bool panelsAvailable = pumpFlowModule.iRemote.IsAvailable;//pump state
                bool flowExists = Globals.HasSystemFlow;

                // Stop is enabled whenever the pump reports it is available; its image is 1 when a
                // system flow exists and 0 otherwise.
                toolbar.EnableButton(ConsoleToolBar.ToolButton.Stop, panelsAvailable);
                // if the flow doesn't exist, use the first image in the bitmap strip
                toolbar.SetButtonImage(ConsoleToolBar.ToolButton.Stop, flowExists ? 1 : 0);

                // Start needs exclusive access, or a flow together with an online pump. For
                // example, online but not exclusive with no flow leaves Start disabled.
                bool startEnabled = pumpFlowModule.iRemote.IsExclusive || (flowExists && pumpFlowModule.iRemote.IsOnLine);
                toolbar.EnableButton(ConsoleToolBar.ToolButton.Start, startEnabled);
            }
        }

        /// <summary>
        /// Process the RealtimeThread status
        /// </summary>
        /// <param name="statusObject"></param>
        private void realtimeThread_RealTimeThreadEvent(out object statusObject)
        {
            // statusObject stays null when there is no automation interface or when an exception
            // occurs before it is set.
            statusObject = null;

            try
            {
                // if development mode setting has changed, reinitialize the display
                if (developmentMode != AMTFlowModule.AMTDevelopmentMode)
                    Invoke(new System.Windows.Forms.MethodInvoker(delegate { SetDevelopmentMode(AMTFlowModule.AMTDevelopmentMode); }));

                // Check to see if the automation interface was created
                if (iAutomation != null)
                {
                    // The raw status XML string is handed back as the status object.
                    string statusxml = iAutomation.StatusXml;
                    statusObject = statusxml;
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions are logged and not rethrown, so the caller receives a null status
                // object.
                TraceLog.WriteException(ex);
            }
        }
    }
}
