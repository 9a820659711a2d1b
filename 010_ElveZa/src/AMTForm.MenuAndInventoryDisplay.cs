/*
 * Builds the console's menu bar and keeps its items' enabled, checked and visible states in step
 * with the remote automation server. It also fills the inventory list view with solvent and column
 * rows. AddMenu is static, so the Update and PopupStart handlers it wires are static too; they
 * read Globals.Remote and static flags again each time the menu refreshes. When the target form is
 * an AMTForm, AddMenu also stores some commands on that instance for later handlers. ShowSolvents
 * and ShowColumns walk the settings choices in order, writing labels, tags, images and fonts into
 * inventory items and telling the server which positions hold something real; ShowColumns uses
 * GetECordColumn to read chip data from the status XML. The realtime-thread callback polls that
 * XML and switches development mode on the UI thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Forms;
using Crownwood.DotNetMagic.Menus;
using Northwoods.Go;
using System.Text;
using Remote = ElveZa.Remote;
using System.Xml;
namespace ElveZa {
	public partial class AMTForm : ConsoleForm {

		private void menuItem9_Click(object sender, EventArgs e) {
			// ShowDialog is modal, so this handler returns only after the log-entry dialog closes.
			AddLogEntry ael = new AddLogEntry();
			ael.ShowDialog();
		}

		private void CountersForm_Load(object sender, EventArgs e) {
			try {
			}
			catch (Exception ex) {
				TraceLog.WriteException(ex, "CountersForm_Load");
			}
		}

		/// <summary>
		/// Works for any Form, but the AMT-process item, the layout picker and the instance command
		/// fields are added only when f is an AMTForm. The built menu is added to f.Controls and
		/// also returned.
		/// </summary>
		public static MenuControl AddMenu(System.Windows.Forms.Form f) {
			MenuControl mainMenu = Globals.CreateMenu();

			// Control menu
			MenuCommand m = new MenuCommand(Resources.GetString("MenuControl"));
			mainMenu.MenuCommands.Add(m);

			MenuCommand mc = new MenuCommand(Resources.GetString("MenuStartup"), new EventHandler(startupMenu_Click));
			MenuCommand ms = new MenuCommand(Resources.GetString("MenuShutdown"), new EventHandler(shutdownMenu_Click));
			MenuCommand mpr = new MenuCommand(Resources.GetString("MenuPrime"), new EventHandler(primeMenu_Click));
			MenuCommand mw = new MenuCommand(Resources.GetString("MenuWashColumn"), new EventHandler(washMenu_Click));
			MenuCommand ms2 = new MenuCommand(Resources.GetString("MenuStoreColumn"), new EventHandler(storeMenu_Click));
			MenuCommand msa = new MenuCommand(Resources.GetString("MenuStoreAll"), new EventHandler(storeAllMenu_Click));
			MenuCommand mr = new MenuCommand(Resources.GetString("MenuReset"), new EventHandler(resetMenu_Click));

			// Items of "-" become separators, and the array order is the order shown in the
			// Control menu.
			m.MenuCommands.AddRange(new MenuCommand[] { mc, ms, new MenuCommand("-"), mpr, mw, ms2, msa, new MenuCommand("-"), mr });

			// These handlers recompute state whenever the menu command refreshes, so nothing set
			// here needs to track later server changes.
			mpr.Update += new EventHandler(menuPrime_Update);
			mw.Update += new EventHandler(menuWashColumn_Update);
			ms2.Update += new EventHandler(menuStoreColumn_Update);
			ms.Update += new EventHandler(menuShutdown_Update);

			MenuCommand mconfigure = new MenuCommand(Resources.GetString("MenuConfigure"));
			mainMenu.MenuCommands.Add(mconfigure);
			MenuCommand mcolumn_library = new MenuCommand(Resources.GetString("MenuColumnLibrary"), new EventHandler(columnLibraryMenu_Click));
			MenuCommand mcolumns = new MenuCommand(Resources.GetString("MenuConfigureColumns"));
			MenuCommand msolvents = new MenuCommand(Resources.GetString("MenuConfigureSolvents"));
			MenuCommand mssv = new MenuCommand(Resources.GetString("MenuConfigureSSV"), new EventHandler(configureSSVMenu_Click));
			MenuCommand mequil = new MenuCommand(Resources.GetString("MenuConfigureEquil"), new EventHandler(configureEquilMenu_Click));
			MenuCommand mss = new MenuCommand(Resources.GetString("MenuConfigureStartupShutdown"), new EventHandler(configureStartupShutdownMenu_Click));

			mconfigure.MenuCommands.AddRange(new MenuCommand[] { mcolumns, msolvents, new MenuCommand("-"), mssv, mequil });

			// hasCM is checked once while the menu is built, so a later change to it does not add
			// or remove the temperature item.
			if (hasCM) {
				MenuCommand mtemp = new MenuCommand(Resources.GetString("MenuConfigureTemp"));
				mconfigure.MenuCommands.Add(mtemp);
				mtemp.Click += new EventHandler(menuConfigTemp_Click);
			}

			// All three automation commands share one click handler; menuEnableAutomation_Update
			// tells them apart by their Text. The fields they are stored in are written from this
			// static method, so each AddMenu call replaces the previous values.
			mconfigure.MenuCommands.AddRange(new MenuCommand[] { mss,
				new MenuCommand(Resources.GetString("MenuConfigureOptions"), new EventHandler(configureOptions_Click)),
				new MenuCommand("-"),
				menuEnableAutomation = new MenuCommand(Resources.GetString("MenuEnableAMT"), new EventHandler(configureEnableAMT_Click)),
				menuSimulateAutomation = new MenuCommand(Resources.GetString("MenuSimulateAMT"), new EventHandler(configureEnableAMT_Click)),
				menuDisableAutomation = new MenuCommand(Resources.GetString("MenuDisableAMT"), new EventHandler(configureEnableAMT_Click)) });
			if (f as AMTForm != null) {
				mconfigure.MenuCommands.Add(new MenuCommand("-"));
				// The form is kept in Tag so the click handler can reach the form that owns the
				// menu.
				MenuCommand ma = new MenuCommand(Resources.GetString("MenuAMTProcess"), new EventHandler(configureAMTProcess_Click));
				mconfigure.MenuCommands.Add(ma);
				ma.Tag = f;
			}

			mssv.Update += new EventHandler(adminOnly_Update);
			mequil.Update += new EventHandler(adminOnly_Update);
			mss.Update += new EventHandler(adminOnly_Update);
			if (f as AMTForm != null) {
				AMTForm amtf = (AMTForm)f;
				// Storing the submenus on the instance lets form code reach the Columns and
				// Solvents submenus after the menu is built.
				amtf.menuConfigColumns = mcolumns;
				amtf.menuConfigSolvents = msolvents;
			}
			// Assign Columns
			mcolumns.MenuCommands.AddRange(new MenuCommand[] { new MenuCommand(Resources.GetString("MenuAssignColumns"), new EventHandler(configureColumnsMenu_Click)), mcolumn_library });
			// Index 0 is the Assign Columns command from the AddRange just above; reordering that
			// array would move this handler to another item.
			mcolumns.MenuCommands[0].Update += new EventHandler(mcc_Update);
			mcolumn_library.Update += new EventHandler(mcc_Update);
			MenuCommand msv;
			// Assign Solvents
			msolvents.MenuCommands.AddRange(new MenuCommand[] { new MenuCommand(Resources.GetString("MenuAssignSolvents"), new EventHandler(configureSolventsMenu_Click)), new MenuCommand(Resources.GetString("MenuSolventLibrary"), new EventHandler(solventLibraryMenu_Click)), msv = new MenuCommand(Resources.GetString("MenuValidateSolvents"), new EventHandler(validateSolventsMenu_Click)) });
			// Indexes 0 and 1 are Assign Solvents and the solvent library; msv, at index 2, is
			// handled by name below.
			msolvents.MenuCommands[0].Update += new EventHandler(adminOnly_Update);
			msolvents.MenuCommands[1].Update += new EventHandler(adminOnly_Update);
			// msv gets two Update handlers: this one sets Enabled from adminLogin, and
			// menuValidateSolvents_Update sets Checked.
			msv.Update += new EventHandler(adminOnly_Update);

			msa.Update += new EventHandler(menuStoreAll_Update);

			menuEnableAutomation.Update += new EventHandler(menuEnableAutomation_Update);
			menuSimulateAutomation.Update += new EventHandler(menuEnableAutomation_Update);
			menuDisableAutomation.Update += new EventHandler(menuEnableAutomation_Update);
			msv.Update += new EventHandler(menuValidateSolvents_Update);

			// Secure Menu
			MenuCommand mSecure = new MenuCommand(Resources.GetString("MenuMaintain"));
			mainMenu.MenuCommands.Add(mSecure);

			MenuCommand msc = new MenuCommand(Resources.GetString("MenuAdmin"), new EventHandler(adminMenu_Click));
			MenuCommand maj = new MenuCommand(Resources.GetString("MenuMaintainJournal"), new EventHandler(maintainJournal_Click));
			MenuCommand mex = new MenuCommand(Resources.GetString("MenuMaintainExport"), new EventHandler(exportSettings_Click));
			mSecure.MenuCommands.AddRange(new MenuCommand[] { msc, maj, mex, new MenuCommand("-"), new MenuCommand(Resources.GetString("MenuCreateLogEntry"), new EventHandler(addLogMenu_Click)) });
			msc.Update += new EventHandler(adminMenu_Update);

			// Tag carries the form for handlers that need it; mt.Tag below is what
			// troubleshoot_PopupStart casts back to a Form.
			msc.Tag = f;
			maj.Tag = f;

			MenuCommand mt = new MenuCommand(Resources.GetString("MenuTroubleshoot"));
			MenuCommand mpl = new MenuCommand("Pick layout");
			MenuCommand mtth;
			mt.Tag = f;
			mainMenu.MenuCommands.Add(mt);

			if (f as AMTForm != null) {

				// GetNames and GetValues list members in the same order, so index ix pairs each
				// caption with its value. The boxed AMTLayout in Tag is what pickLayout_PopupStart
				// compares against theLayout.
				string[] layoutNames = System.Enum.GetNames(typeof(AMTLayout));
				Array layouts = System.Enum.GetValues(typeof(AMTLayout));
				int count = layoutNames.Length;
				MenuCommand[] layoutList = new MenuCommand[count];
				for (int ix = 0; ix < count; ++ix) {
					layoutList[ix] = new MenuCommand(layoutNames[ix], new EventHandler(((AMTForm)f).pickLayout_Click));
					layoutList[ix].Tag = layouts.GetValue(ix);
				}
				mpl.MenuCommands.AddRange(layoutList);
				MenuCommand mtsd2 = null;
				mt.MenuCommands.AddRange(new MenuCommand[] { mtth = new MenuCommand(Resources.GetString("Menu_Threads"), new EventHandler(troubleshootThreads_Click)), mtsd2 = new MenuCommand(Resources.GetString("MenuTroubleshootSaveDiagram"), new EventHandler(troubleshootSaveDiagram_Click)), mpl });
				mtth.Update += new EventHandler(threadsMenu_Update);
				((AMTForm)f).troubleshootSaveDiagram = mtsd2;
				((AMTForm)f).troubleshootPickLayout = mpl;
				// The form and the save-diagram command refer to each other through Tag, so either
				// can be found from the other.
				f.Tag = mtsd2;
				mtsd2.Tag = f;

				// Visibility of the development-only items is set when the menu opens, not when it
				// is built.
				mt.PopupStart += new CommandHandler(troubleshoot_PopupStart);
				mpl.PopupStart += new CommandHandler(pickLayout_PopupStart);
			}
			// Service items and the Help menu are added for every form type.
			Globals.AddServiceMenuItems(mt);

			Globals.AddHelpMenu(mainMenu);

			//Add mainMenu to the window
			f.Controls.Add(mainMenu);
			return mainMenu;
		}

		/// <summary>
		/// Enabled unless a remote automation exists and its server reports shutdown completed.
		/// With no remote the item stays enabled. The server is cast to IAutomationServer2 to read
		/// that flag.
		/// </summary>
		private static void menuShutdown_Update(object sender, EventArgs e) {
			if (sender is MenuCommand) {
				bool showShutdown = true;
				Remote.IRemoteAutomation iAutomation_ = Globals.Remote as Remote.IRemoteAutomation;
				if (iAutomation_ != null && ((Remote.IAutomationServer2)iAutomation_.AutomationServer).IsShutdownCompleted) {
					showShutdown = false;
				}
				((MenuCommand)sender).Enabled = showShutdown;
			}
		}

		/// <summary>
		/// Loads four settings from the TempEquilibration section. Band defaults to 0.5 and Time to
		/// 30 when missing, and the flags are true only for the exact text "true". Invariant
		/// culture keeps "0.5" readable whatever the locale. Settings are written back only when
		/// the dialog returns OK.
		/// </summary>
		private static void menuConfigTemp_Click(object sender, EventArgs e) {
			string section = "TempEquilibration";
			ColTempConfig ctc = new ColTempConfig();
			ctc.EnableEquilibration = AutomationSettings.LoadSystemSetting(section, "Enable") == "true";
			string s = AutomationSettings.LoadSystemSetting(section, "Band");
			ctc.Band = s == null ? 0.5f : float.Parse(s, System.Globalization.NumberFormatInfo.InvariantInfo);
			s = AutomationSettings.LoadSystemSetting(section, "Time");
			ctc.Time = s == null ? 30 : float.Parse(s, System.Globalization.NumberFormatInfo.InvariantInfo);
			ctc.IncreaseOnly = AutomationSettings.LoadSystemSetting(section, "IncreaseOnly") == "true";
			if (ctc.ShowDialog() == DialogResult.OK) {
				AutomationSettings.StoreSystemSetting(section, "Enable", ctc.EnableEquilibration ? "true" : "false");
				AutomationSettings.StoreSystemSetting(section, "Band", ctc.Band.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
				AutomationSettings.StoreSystemSetting(section, "Time", ctc.Time.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
				AutomationSettings.StoreSystemSetting(section, "IncreaseOnly", ctc.IncreaseOnly ? "true" : "false");
			}
		}

		/// <summary>
		/// Enabled only when a remote exists, the user is admin, and the server has a column list.
		/// </summary>
		private static void mcc_Update(object sender, EventArgs e) {
			Remote.IRemoteAutomation iAutomation_ = Globals.Remote as Remote.IRemoteAutomation;
			((MenuCommand)sender).Enabled = (iAutomation_ != null) && adminLogin && (iAutomation_.AutomationServer.Columns != null);
		}

		/// <summary>
		/// Same test as mcc_Update, plus ColumnPosition must be at least 1; for example,
		/// ColumnPosition 0 disables Store Column.
		/// </summary>
		private static void menuStoreColumn_Update(object sender, EventArgs e) {
			Remote.IAutomationServer automationServer = null;
			Remote.IRemoteAutomation iAutomation_ = Globals.Remote as Remote.IRemoteAutomation;
			if (iAutomation_ != null)
				automationServer = iAutomation_.AutomationServer;
			((MenuCommand)sender).Enabled = adminLogin && (automationServer != null) && (automationServer.Columns != null) && (automationServer.ColumnPosition >= 1);
		}

		/// <summary>
		/// Uses exactly the same enable rule as Store Column.
		/// </summary>
		private static void menuWashColumn_Update(object sender, EventArgs e) {
			Remote.IAutomationServer automationServer = null;
			Remote.IRemoteAutomation iAutomation_ = Globals.Remote as Remote.IRemoteAutomation;
			if (iAutomation_ != null)
				automationServer = iAutomation_.AutomationServer;
			((MenuCommand)sender).Enabled = adminLogin && (automationServer != null) && (automationServer.Columns != null) && (automationServer.ColumnPosition >= 1);
		}

		/// <summary>
		/// Hidden outside development mode, so the Threads item appears only while that mode is on.
		/// </summary>
		private static void threadsMenu_Update(object sender, EventArgs e) {
			((MenuCommand)sender).Visible = AMTFlowModule.AMTDevelopmentMode;
		}

		/// <summary>
		/// Prime is offered when either module flag is set.
		/// </summary>
		private static void menuPrime_Update(object sender, EventArgs e) {
			((MenuCommand)sender).Enabled = hasQSM || hasBSM;
		}

		/// <summary>
		/// Unboxes each Tag as AMTLayout and checks only the entry equal to theLayout. The else
		/// branch clears every check when theLayout is null.
		/// </summary>
		private static void pickLayout_PopupStart(MenuCommand item) {
			foreach (MenuCommand mc in item.MenuCommands) {
				if (theLayout != null)
					mc.Checked = theLayout == (AMTLayout)mc.Tag;
				else
					mc.Checked = false;
			}
		}

		private static void adminMenu_Update(object sender, EventArgs e) {
			((MenuCommand)sender).Checked = adminLogin;
		}

		private static void adminOnly_Update(object sender, EventArgs e) {
			((MenuCommand)sender).Enabled = adminLogin;
		}

		/// <summary>
		/// Enabled as soon as one column is not stored; for example, with three columns where only
		/// the second is unstored, the loop stops at the second. No remote, a null column list or
		/// all columns stored leaves it disabled.
		/// </summary>
		private static void menuStoreAll_Update(object sender, EventArgs e) {
			Remote.IRemoteAutomation iAutomation_ = Globals.Remote as Remote.IRemoteAutomation;
			if (iAutomation_ != null && iAutomation_.AutomationServer.Columns != null) {
				foreach (Remote.AutomationColumn c in iAutomation_.AutomationServer.Columns) {
					if (!c.Stored) {
						((MenuCommand)sender).Enabled = true;
						return;
					}
				}
			}
			((MenuCommand)sender).Enabled = false;
		}

		private static void menuValidateSolvents_Update(object sender, EventArgs e) {
			if (sender is MenuCommand) {
				((MenuCommand)sender).Checked = validateSolvents;
			}
		}

		/// <summary>
		/// Enable is checked when the server is enabled and not simulating, Simulate when
		/// SimulationMode is set, and Disable when the server is not enabled. With no remote the
		/// Checked state is left unchanged.
		/// </summary>
		private static void menuEnableAutomation_Update(object sender, EventArgs e) {
			if (sender is MenuCommand) {
				MenuCommand m = (MenuCommand)sender;
				Remote.IRemoteAutomation iAutomation_ = Globals.Remote as Remote.IRemoteAutomation;
				if (iAutomation_ == null)
					return;
				Remote.IAutomationServer automationServer_ = iAutomation_.AutomationServer;
				// The item is identified by its visible text, so this comparison depends on the
				// same resource strings used in AddMenu.
				if (m.Text == Resources.GetString("MenuEnableAMT"))
					m.Checked = automationServer_.Enabled && !(automationServer_.SimulationMode);
				else
					if (m.Text == Resources.GetString("MenuSimulateAMT"))
						m.Checked = automationServer_.SimulationMode;
					else
						if (m.Text == Resources.GetString("MenuDisableAMT"))
							m.Checked = !(automationServer_.Enabled);
			}
		}

		/// <summary>
		/// item.Tag is the form assigned in AddMenu. Only troubleshootSaveDiagram is null-checked
		/// because AddMenu assigns both fields together.
		/// </summary>
		private static void troubleshoot_PopupStart(MenuCommand item) {
			System.Windows.Forms.Form f = (System.Windows.Forms.Form)item.Tag;
			if (f as AMTForm != null) {
				AMTForm af = (AMTForm)f;
				if (af.troubleshootSaveDiagram != null) {
					af.troubleshootSaveDiagram.Visible = AMTFlowModule.AMTDevelopmentMode;
					af.troubleshootPickLayout.Visible = AMTFlowModule.AMTDevelopmentMode;
				}
			}
		}

		private void about_Click(System.Object sender, System.EventArgs e) {
			Form aboutForm = new AboutForm();
			aboutForm.ShowDialog();
		}

		/// <summary>
		/// The LED uses image 2 (green) when functionName equals the enum name of af; "g"
		/// formatting gives that name. Otherwise it uses 1 when the server reports the function
		/// enabled and 0 when it does not. Any exception is swallowed, leaving the LED and label as
		/// they were.
		/// </summary>
		private void SetFunctionLED(ConsoleCheckBox cb, ConsoleLabel label,
						string functionName, Remote.AutomationFunction af) {
			try {
				bool st = iAutomation.AutomationServer.GetFunctionEnabled(functionName);
				if (functionName == af.ToString("g")) {
					cb.ImageIndex = 2;		// a green 'on' LED
					label.ForeColor = System.Drawing.Color.ForestGreen;
					label.BackColor = ConsoleStyles.GetColor(BackgroundStyleType.GroupBoxBackground);
				}
				else {
					cb.ImageIndex = st ? 1 : 0;
					label.ConsoleFontStyle = FontStyleType.ControlText;
					label.BackColor = ConsoleStyles.GetColor(BackgroundStyleType.ControlBackground);
				}
			}
			catch (Exception) {	}
		}

		public void InvokeShowProperties(object o) {
			// Off the UI thread, Invoke blocks the caller until the delegate has run on the form's
			// thread with o.
			if (InvokeRequired)
				Invoke(invokeShowPropertiesDelegate, new object[] { o });
			else {
				propsForm.View = goView1;
				propsForm.Object = o;
				propsForm.Show();
				propsForm.Focus();
			}
		}

		/// <summary>
		/// Turning the mode on allows selection, creates the properties form once with this form as
		/// owner, shows it empty, and makes every AMTLink in systemLayer relinkable and reshapable.
		/// Turning it off only disables selection.
		/// </summary>
		private void SetDevelopmentMode(bool sw) {
			developmentMode = sw;

			goView1.Document.AllowSelect = developmentMode;
			if (developmentMode) {
				if (propsForm == null) {
					propsForm = new PropsForm();
					propsForm.Owner = this;
					propsForm.Closed += new EventHandler(propsForm_Closed);
				}
				this.InvokeShowProperties(null);

				foreach (GoObject go in this.systemLayer) {
					if (go as AMTLink != null) {
						((AMTLink)go).Relinkable = true;
						((AMTLink)go).Reshapable = true;
					}
				}

				if (pumpFlowModule != null)
					MakeInstrumentTransparent(pumpFlowModule.InstrumentNode);

				if (cmFlowModule != null)
					MakeInstrumentTransparent(cmFlowModule.InstrumentNode);
			}
		}

		private void propsForm_Closed(object sender, EventArgs e) {

		}

		private void MakeInstrumentTransparent(MultiPortNode inst) {
		}

		// To show solvents in list
		private void ShowSolvents(bool init) {
			// Set up image list if needed
			if (init) {
				// On init, the pump image list is either adopted or appended to an existing list.
				// columnImageFirstIndex is set to SolventChoices.Count so column images can be
				// indexed after the solvent ones.
				if ((pumpFlowModule != null) && (pumpFlowModule.ColumnImageList != null)) {
					if (inventory.SmallImageList == null)
						inventory.SmallImageList = pumpFlowModule.ColumnImageList;
					else {
						// Assume the quat image list has been added, now just append solvents
						// to it so images start with -1, 0, 1...
						foreach (System.Drawing.Image l in pumpFlowModule.ColumnImageList.Images)
							inventory.SmallImageList.Images.Add(l);
					}

					inventory.CheckBoxes = true;
					inventory.Alignment = System.Windows.Forms.ListViewAlignment.Left;
					// First index of image used in column list
					columnImageFirstIndex = SolventChoices.Count;
				}
			}

			//Read solvent 'uiLabel's from settings
			ArrayList a = SolventChoices;

			// j is a flat index over every selection of every solvent; for example, solvents with
			// 2 and 3 selections give j = 0 to 4. SolventChoices and inventory.Items are read at
			// j, so each needs that many entries.
			int j = 0;
			for (int i = 0; i < iAutomation.AutomationServer.Solvents.Length; i++) {
				for (int k = 0; k < iAutomation.AutomationServer.Solvents[i].Selections; k++) {
					KeyValuePair<string, string> kv = (KeyValuePair<string, string>)a[j];
					string s = kv.Value;
					bool real = false;
					//special value '__NoSolvent__' means there's really no solvent
					if ((string.IsNullOrEmpty(s)) || (s == "__NoSolvent__"))
						s = ColumnCatalog.BracketedName(Resources.GetString("Solvent_NoSolvent"));
					else {
						// An id not found in the catalog is still real; the raw id is then shown
						// in place of a local name.
						real = true;
						SolventType st = solventCatalog.GetSolventById(s);
						if (st != null)
							s = st.LocalName;
					}
					inventory.Items[j].SubItems[1].Text = s;
					inventory.Items[j].Tag = kv.Key;
					if ((pumpFlowModule != null) && (pumpFlowModule.ColumnImageList != null))
						inventory.Items[j].ImageIndex = j;
					else
						inventory.Items[j].ImageIndex = -1;

					if (adminLogin)
						inventory.Items[j].SubItems[1].Font = ConsoleStyles.GetFont(
							allowInteraction ? FontStyleType.SolventLinkEditable : FontStyleType.SolventLink);
					else
						inventory.Items[j].SubItems[1].Font = ConsoleStyles.GetFont(
							allowInteraction ? FontStyleType.SolventLinkActive : FontStyleType.SolventLink);
					// Each selection's presence is reported to the server, so empty slots are
					// marked absent on every refresh.
					iAutomation.AutomationServer.SetSolventPresent(i, k, real);
					j += 1;
				}
			}
		}

		/// <summary>
		/// Reads chip part and serial number for a 0-based position from the status XML, whose
		/// elements are numbered from 1 (index 0 reads eCord1). Returns null when the status is
		/// empty, the part is missing, or no catalog match has vendor "Talrelor" and a chip; sn
		/// stays empty unless a serial number node exists. The lock serializes callers of this
		/// static method.
		/// </summary>
		public static ColumnType GetECordColumn(int index, ColumnCatalog columnCatalog, out string sn) {
			lock (_syncGetEcord) {
				ColumnType ct = null;
				sn = "";
				Remote.IRemoteAutomation iAutomation_ = Globals.Remote as Remote.IRemoteAutomation;
				string ss = iAutomation_.StatusXml;
				if (!(string.IsNullOrEmpty(ss))) {
					XmlDocument xd = new XmlDocument();
					xd.LoadXml(ss);
					string xpath = string.Format("//Modules/Module/eCord{0}/PartNumber", index + 1);
					XmlNode xn = xd.DocumentElement.SelectSingleNode(xpath);
					if (xn != null) {
						string pn = xn.InnerText;
						List<ColumnType> cts = columnCatalog.GetColumnsByPartNumber(pn);
						if ((cts != null) && (cts.Count > 0)) {
							foreach (ColumnType c in cts) {
								if ((c.Vendor == "Talrelor") && c.HasEcord) {
									ct = c;
									break;
								}
							}
						}
					}

					// The serial number is read separately from the part lookup, so sn can be
					// filled even when no column type matched.
					xpath = string.Format("//Modules/Module/eCord{0}/SerialNumber", index + 1);
					xn = xd.DocumentElement.SelectSingleNode(xpath);
					if (xn != null) {
						sn = xn.InnerText;
					}
				}
				return ct;
			}
		}

		private bool IsTooltipVisible() {
			// Counts the tooltip as visible whenever the inventory has non-empty tooltip text.
			return !string.IsNullOrEmpty(inventoryToolTip.GetToolTip(inventory));
		}

		// To show columns in list
		private void ShowColumns(bool init) {
			// Set up image list if needed
			if (init) {
				// Same image-list setup as for solvents, using the column module's images.
				if ((cmFlowModule != null) && (cmFlowModule.ColumnImageList != null)) {
					if (inventory.SmallImageList == null)
						inventory.SmallImageList = cmFlowModule.ColumnImageList;
					else {
						foreach (System.Drawing.Image l in cmFlowModule.ColumnImageList.Images)
							inventory.SmallImageList.Images.Add(l);
					}

					inventory.CheckBoxes = true;
					inventory.Alignment = System.Windows.Forms.ListViewAlignment.Left;
				}
			}

			// The catalog is reloaded at most once per request; clearing the flag first means a
			// later call skips the reload.
			if (refreshColumnCatalog) {
				refreshColumnCatalog = false;
				columnCatalog.Load(false);
			}
			
			ArrayList a = ColumnChoices;
			if (a != null) {
				for (int i = 0; i < a.Count; i++) {
					KeyValuePair<string, string> kv = (KeyValuePair<string, string>)a[i];
					string s = kv.Value;
					bool eCord = false;
					bool real = false;
					// A "__Current__" position is read from its chip. eCord stays true even when
					// no catalog match is found, so that position is labelled with an "e" prefix
					// and shown as no column.
					if (s == "__Current__") {
						string sn;
						ColumnType ct = GetECordColumn(i, columnCatalog, out sn);
						if (ct == null)
							s = "__NoColumn__";
						else
							s = ct.LocalName;
						eCord = true;
					}
					string uiNone = ColumnCatalog.BracketedName(ColumnListView.NoColumn);
					if ((string.IsNullOrEmpty(s)) || (s == "__NoColumn__"))
						s = uiNone;
					else {
						if (eCord) {
							real = true;
						}
						else {
							ColumnType ct = columnCatalog.GetColumnById(s);
							if (ct != null) {
								real = true;
								s = ct.LocalName;
							}
						}
					}
					// Presence is reported for every choice, even when the matching inventory row
					// is past the end of the list.
					iAutomation.AutomationServer.SetColumnPresent(i, real);
					string localPos = (i + 1).ToString();
					if (eCord)
						localPos = "e" + localPos;
					// columnFirstIndex of -1 is treated as 0, so column rows start at the top of
					// the list when no offset is set.
					if (columnFirstIndex == -1)
						columnFirstIndex = 0;
					int itemIndex = columnFirstIndex + i;
					// When the label changes, the column is marked stored only if the new label is
					// the no-column text. For example, a removed column becomes stored, and a
					// newly fitted one becomes unstored.
					if (itemIndex < inventory.Items.Count) {
						//check 'auto-store'
						if (s.CompareTo(inventory.Items[itemIndex].SubItems[1].Text) != 0)
							iAutomation.AutomationServer.SetColumnStored(i, s == uiNone);

						inventory.Items[itemIndex].SubItems[0].Text = localPos;
						inventory.Items[itemIndex].SubItems[1].Text = s;
						inventory.Items[itemIndex].Tag = kv.Key;
						if ((cmFlowModule != null) && (cmFlowModule.ColumnImageList != null))
							inventory.Items[itemIndex].ImageIndex = columnImageFirstIndex + i;
						else
							inventory.Items[itemIndex].ImageIndex = -1;
						FontStyleType style;
						// Chip-read columns and non-interactive mode get the plain link font;
						// otherwise admins get the editable style and other users the active
						// style.
						if (eCord || !allowInteraction) {
							style = FontStyleType.ColumnLink;
						}
						else if (adminLogin)
							style = FontStyleType.ColumnLinkEditable;
						else
							style = FontStyleType.ColumnLinkActive;
						inventory.Items[itemIndex].SubItems[1].Font = ConsoleStyles.GetFont(style);
					}
				}
			}
		}

		public void ManageFlowButtons() {
			if (pumpFlowModule != null) {

				// The pump is marked offline when not online, and its exclusive state is refreshed
				// only while online.
				bool onLine = pumpFlowModule.iRemote.IsOnLine;

				base.SetOffline("Pump", !onLine);
				if (onLine)
					base.SetExclusive("Pump", pumpFlowModule.iRemote.IsExclusive);
				bool avail = pumpFlowModule.iRemote.IsAvailable;
				bool enabled = Globals.HasSystemFlow;
				toolbar.EnableButton(ConsoleToolBar.ToolButton.Valve, avail);
				toolbar.SetButtonImage(ConsoleToolBar.ToolButton.Valve, enabled ? 1 : 0);
				// Airflow is enabled when the pump is held exclusively, or when system flow is on
				// and the pump is online. The valve button is enabled by availability and shows
				// image 1 or 0 from HasSystemFlow.
				bool play = (pumpFlowModule.iRemote.IsExclusive || ((enabled) && (onLine)));
				toolbar.EnableButton(ConsoleToolBar.ToolButton.Airflow, play);
			}
		}

		private void realtimeThread_RealTimeThreadEvent(out object statusObject) {
			statusObject = null;
			try {
				// This runs on the realtime thread, so the mode switch is marshalled with Invoke,
				// which waits until the UI thread has applied it.
				if (developmentMode != AMTFlowModule.AMTDevelopmentMode) {
					Invoke(new MethodInvoker(delegate { SetDevelopmentMode(AMTFlowModule.AMTDevelopmentMode); }));
				}
				if (iAutomation != null) {
					string ss = iAutomation.StatusXml;
					// statusObject holds the status XML string, or stays null when iAutomation is
					// null or reading the status throws.
					statusObject = ss;
				}
			}
			catch (Exception er) {
				TraceLog.WriteException(er);
			}
		}

		private bool IsInitializing {
			get {
				// A module that is null counts as not initializing.
				return ((pumpFlowModule != null && pumpFlowModule.IsInitializing) || (cmFlowModule != null && cmFlowModule.IsInitializing));
			}
		}

		private bool WatchCurrentColumns() {
			bool ret = false;
			// A null choice list is treated as empty, so the result is then false.
			ArrayList a = ColumnChoices ?? new ArrayList();
			foreach (KeyValuePair<string, string> kv in a) {
				if (kv.Value == "__Current__") {
					ret = true;
					break;
				}
			}
			return ret;
		}

		private void ShowTimers() {
		}
	}
}
