/*
 * A COM-visible Windows Forms user control that collects the control panels supplied by instrument
 * form managers and lays them out in one of four ways: as tabs, as a horizontal or vertical flow,
 * or in the designer's flow panel. Each public mode first prepares its container and then calls
 * Initialize. Initialize builds the shared instrumentList once, using the remote system's
 * configuration XML and a components XML file, and loads each form manager by reflection. Later
 * mode calls reuse the same list, whatever options they pass.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;

namespace ElveZa
{
	/// <summary>
	/// Summary for SystemControlPanel.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDispatch),
	GuidAttribute("4D954CBE-078D-44fc-85CB-7EBAB134EF6C")]
	public class SystemControlPanel : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Designer-created panel used only by MassLynxMode. The other modes clear Controls and
		/// build their own local panel with the same name.
		/// </summary>
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;

		private System.Collections.ArrayList panels = new ArrayList();

		/// <summary>
		/// Contains list of Control Panels sorted by tree order
		/// </summary>
		private System.Collections.SortedList instrumentList = null;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Designer failures are logged, not rethrown, so construction still succeeds with a
		/// possibly incomplete layout.
		/// </summary>
		public SystemControlPanel()
		{
			try
			{
				InitializeComponent();
			}
			catch(Exception exception)
			{
				TraceLog.WriteException(exception);
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Runs when the assembly is registered for COM and passes the type to ComHelper.
		/// UnregisterFunction is its counterpart.
		/// </summary>
		[ComRegisterFunction]
		public static void RegisterFunction(Type t)
		{
			ComHelper.RegisterSafeForScripting(t);
		}

		[ComUnregisterFunction]
		public static void UnregisterFunction(Type t)
		{
			ComHelper.UnregisterSafeForScripting(t);
		}

		/// <summary>
		/// Create instrumentList of form managers only if not yet created
		/// </summary>
		/// <param name="args"></param>
		private void Initialize(string args)
		{
			try
			{
				// Preload registry keys
				Utilities.DemandLoad();

				// Only the first call builds the list. Because the list is assigned early, a
				// failure later in this block still leaves it non-null, so later calls do not
				// retry.
				if (instrumentList==null)
				{
					Globals.LaunchServer();

					Connection connection = new Connection();

					// The converted options become the arguments for creating the remote system.
					Globals.Remote = connection.CreateRemoteSystem(args);

					Globals.ReconcileRoles();

					/// <summary>
					/// SortedList to store control panels based on TreeOrder
					/// </summary>
					XmlDocument xSysDoc = new XmlDocument();
					xSysDoc.LoadXml(Globals.Remote.RemoteSystem.SystemConfigXml);
					XmlNode root = xSysDoc.DocumentElement;
					XmlNodeList instrumentConfigList = root.ChildNodes;
					XmlDocument doc = new XmlDocument();
					string uri = AcquitySettings.AcquityComponentsFile;

					doc.Load(uri);
					FormKeyCompare formKeyCompare = new FormKeyCompare();
					instrumentList = new SortedList(formKeyCompare);

					foreach (XmlNode instrumentNode in instrumentConfigList)
					{
						string keyAlias    = instrumentNode["ID"].InnerText;
						string formKeyName = "";
						// The ID is split at the first '#' only when it is not the first
						// character. For example, "Pump#2" gives index 4, keyValue "Pump" and
						// treeValue "Pump#2". "Pump" gives -1, so both values stay "Pump".
						int    index       = keyAlias.IndexOf("#");
						string keyValue;
						string treeValue;

						if (index > 0)
						{
							treeValue = keyAlias;
							keyValue  = keyAlias.Remove(index, keyAlias.Length - index);
						}
						else
						{
							keyValue  = keyAlias;
							treeValue = keyValue;
						}

						try
						{
							// Get Instrument Index from the config file
							String path = @"/AcquityComponents/InstrumentConfig/" + keyValue;
							XmlNode instrumentConfigNode= doc.SelectSingleNode(path);
							// Instruments with no InstrumentConfig entry for their base name are
							// skipped without logging.
							if(instrumentConfigNode == null) continue;
						}
						catch(Exception xpathException)
						{
							System.Diagnostics.Debug.WriteLine(xpathException.Message);
							continue;
						}

						try
						{
							// Get Instrument Index from the config file
							String pathModule        = @"/AcquityComponents/InstrumentConfig/" + keyValue + @"/Client/Module";
							String pathFormManager   = @"/AcquityComponents/InstrumentConfig/" + keyValue + @"/Client/FormManager";
							String pathTreeOrder     = @"/AcquityComponents/InstrumentConfig/" + keyValue + @"/Client/TreeOrder";
							String pathVersion       = @"/AcquityComponents/InstrumentConfig/" + keyValue + @"/Client/Version";
							String pathPublicKeytoken= @"/AcquityComponents/InstrumentConfig/" + keyValue + @"/Client/PublicKeyToken";
							string strModule         = doc.SelectSingleNode(pathModule). InnerText;
							string strFormManager    = doc.SelectSingleNode(pathFormManager). InnerText;
							string strTreeOrder      = doc.SelectSingleNode(pathTreeOrder). InnerText;
							string strVersion        = doc.SelectSingleNode(pathVersion). InnerText;
							string strPublicKeytoken = doc.SelectSingleNode(pathPublicKeytoken).InnerText;
							// TreeOrder must parse as an int. It becomes the ordering part of the
							// FormKey.
							int    treeOrderIndex    = Convert.ToInt32(strTreeOrder);
							Assembly dllAssembly     = null;
                            // The module name "ACQUITYConsole" means the manager type lives in
                            // this executing assembly. Any other module is loaded by a full strong
                            // name built from Module, Version and PublicKeyToken, with neutral
                            // culture.
                            if (strModule == "ACQUITYConsole")
                                dllAssembly = Assembly.GetExecutingAssembly();
                            else
                                dllAssembly = Assembly.Load(strModule + ", Version=" + strVersion + ", Culture=neutral, PublicKeyToken=" + strPublicKeytoken);
							Type   managerType       = dllAssembly.GetType(strFormManager);
							object managerObject     = System.Activator.CreateInstance(managerType);
							IFormManager formManager = (IFormManager)managerObject;

							// The manager receives the full ID, including any '#' suffix, not the
							// base name used for the XML lookup.
							formManager.Initialize(keyAlias, null, null, null);
                            // Only managers that implement IConsoleArguments receive the raw
                            // converted options.
                            IConsoleArguments consoleArguments = (object)formManager as IConsoleArguments;
                            if ((object)consoleArguments != null)
                            {
                                consoleArguments.ConsoleArguments = args;
                            }

							FormKey fKey = new FormKey(treeOrderIndex, treeValue);

							// When two instruments produce an equal key, the first control is
							// kept. The later manager is still created and initialized, but its
							// panel is discarded.
							if(!instrumentList.Contains(fKey))
							{
								// Get the control from form manager
								object control = null;
								// IFormManager2 managers are asked for a viewport with fixed
								// arguments. Other managers return their ControlPanel property.
								if(formManager is IFormManager2)
									control = ((IFormManager2)formManager).ControlPanelViewPort(96, 228);
								else
									control = formManager.ControlPanel;

								// Add the control to the list if available
								if (control != null)
								{
									// Null controls are never stored, so every list value is a
									// non-null object.
									instrumentList[fKey] = control;
								}
							}
						}
						catch(Exception exception)
						{
							TraceLog.WriteException(exception, "SystemControlPanel.Initialize - " + instrumentNode.Name);
						}
					}
				}
			}
			catch(Exception exception)
			{
				TraceLog.WriteException(exception, "SystemControlPanel.Initialize");
			}
		}

		/// <summary>
		/// Shows one fixed-size tab per panel, titled with the FormKey's Key. The tab control is
		/// then sized to the largest panel.
		/// </summary>
		public void TabMode(string options)
		{
			TabControl tabControl = new TabControl();

			Controls.Clear();
			Controls.Add(tabControl);

			Initialize(OptionsToCommandLine.Convert(options));

			try
			{
				int height = 0;
				int width = 0;
				tabControl.SizeMode = TabSizeMode.Fixed;

				for (int i=0; i<instrumentList.Count; i++)
				{
					try
					{
						Control forecolor = (Control)instrumentList.GetByIndex(i);
						if(forecolor != null)
						{
							forecolor.Margin = new Padding(0);

							FormKey fKey = (FormKey)instrumentList.GetKey(i);
							TabPage tabPage = new TabPage(fKey.Key);
							tabPage.Controls.Add(forecolor);
							tabPage.Size = forecolor.Size;

							int nPad = tabPage.Height - tabPage.ClientRectangle.Height;
							int nPad2 = tabControl.Height - tabControl.ClientRectangle.Height;

							height = Math.Max(height, forecolor.Height);
							width = Math.Max(width, forecolor.Width);

							// An exception for one panel is swallowed, so that panel gets no tab
							// and the rest are still added.
							tabControl.TabPages.Add(tabPage);
						}
					}
					catch(Exception ex)
					{
					}
				}
				// The tab strip and border overhead is the control size minus its
				// DisplayRectangle, and the largest panel is added to it. For example, a height of
				// 100 with a display height of 74 leaves 26; with a tallest panel of 300 the
				// result is 326.
				tabControl.Height = tabControl.Height - tabControl.DisplayRectangle.Height + height;
				tabControl.Width  = tabControl.Width  - tabControl.DisplayRectangle.Width + width;

				this.Height = tabControl.Height;
				this.Width = tabControl.Width;
			}
			catch(Exception exception)
			{
				TraceLog.WriteException(exception, "GetControlPanels");
			}
		}

		public void TabMode()
		{
			// Same as TabMode with empty options.
			TabMode(string.Empty);
		}

		/// <summary>
		/// Lays panels side by side. The width is the sum of panel widths and the height is the
		/// tallest panel; for example, 200x150 and 180x170 give 380x170. Margins are zeroed so the
		/// sum matches the space the flow panel uses.
		/// </summary>
		public void HorizontalMode(string options)
		{
			Controls.Clear();
			FlowLayoutPanel	flowLayoutPanel = new FlowLayoutPanel();
			flowLayoutPanel.Dock = DockStyle.Fill;

			Controls.Add(flowLayoutPanel);

			Initialize(OptionsToCommandLine.Convert(options));

			try
			{
				int height  = 0;
				int width   = 0;

				// If Initialize left instrumentList null, Count throws and the outer catch logs
				// the failure.
				for (int i=0; i<instrumentList.Count; i++)
				{
					try
					{
						Control forecolor = (Control)instrumentList.GetByIndex(i);
						if(forecolor != null)
						{
							forecolor.Margin = new Padding(0);

							if (forecolor != null)
							{
								height	= Math.Max(height, forecolor.Height);
								width  += forecolor.Width;
								flowLayoutPanel.Controls.Add(forecolor);
							}
						}
					}
					catch(Exception ex)
					{
					}
				}
				Height = height;
				Width  = width;
			}
			catch(Exception exception)
			{
				TraceLog.WriteException(exception, "GetControlPanels");
			}
		}

		public void HorizontalMode()
		{
			HorizontalMode(string.Empty);
		}

		/// <summary>
		/// Mirror of HorizontalMode: heights are summed and the width is the widest panel.
		/// </summary>
		public void VerticalMode(string options)
		{
			Controls.Clear();
			FlowLayoutPanel	flowLayoutPanel = new FlowLayoutPanel();
			flowLayoutPanel.Dock = DockStyle.Fill;

			Controls.Add(flowLayoutPanel);

			Initialize(OptionsToCommandLine.Convert(options));

			try
			{
				int height = 0;
				int width  = 0;

				for (int i=0; i<instrumentList.Count; i++)
				{
					try
					{
						Control forecolor = (Control)instrumentList.GetByIndex(i);
						if(forecolor != null)
						{
							forecolor.Margin = new Padding(0);

							if (forecolor != null)
							{
								width   = Math.Max(width, forecolor.Width);
								height += forecolor.Height;
								flowLayoutPanel.Controls.Add (forecolor);
							}
						}
					}
					catch(Exception ex)
					{
					}
				}
				Width  = width;
				Height = height;
			}
			catch(Exception exception)
			{
				TraceLog.WriteException(exception, "GetControlPanels");
			}
		}

		public void VerticalMode()
		{
			VerticalMode(string.Empty);
		}

		/// <summary>
		/// Unlike the other modes, this one does not clear Controls or resize the control. Panels
		/// are added to the designer's flowLayoutPanel.
		/// </summary>
		public void MassLynxMode()
		{
			try
			{
				// No SystemOption options available for MassLynxMode.
				// Hard code it to "system=none".
				Initialize("system=none");

				ConsoleStyles.ChangeBackground (flowLayoutPanel, BackgroundStyleType.Whole);
				for (int i=0; i<instrumentList.Count; i++)
				{
					try
					{
						Control forecolor = (Control)instrumentList.GetByIndex(i);
						if(forecolor != null)
						{
							// Even indices get a 4-pixel right margin and every panel gets a
							// 4-pixel bottom margin. For example, index 0 gets (0,0,4,4) and index
							// 1 gets (0,0,0,4), which spaces panels that sit in pairs.
							forecolor.Margin = new Padding(0, 0, i % 2 == 0 ? 4 : 0, 4);

							if (forecolor != null)
								flowLayoutPanel.Controls.Add (forecolor);
						}
					}
					catch(Exception ex)
					{
					}
				}
			}
			catch(Exception exception)
			{
				TraceLog.WriteException(exception, "MassLynxMode");
			}
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemControlPanel));
			this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.SuspendLayout();
			// 
			// flowLayoutPanel
			// 
			resources.ApplyResources(this.flowLayoutPanel, "flowLayoutPanel");
			this.flowLayoutPanel.Name = "flowLayoutPanel";
			// 
			// SystemControlPanel
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ControlDark;
			this.Controls.Add(this.flowLayoutPanel);
			resources.ApplyResources(this, "$this");
			this.Name = "SystemControlPanel";
			this.ResumeLayout(false);
		}
		#endregion Component Designer generated code
	}
}
