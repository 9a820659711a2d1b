using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Controls.Command;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Menus;
using Crownwood.DotNetMagic.Common;

using ElveZa.Remote;

namespace ElveZa
{
	/// <summary>
	/// Base for a saved system configuration; the static helpers keep every value as a string in
	/// the registry so that values survive locale changes.
	/// </summary>
	public abstract class SysStartupSettings
	{
		// This is the default constructor for this object.
		public SysStartupSettings()
		{
		}

		/// <summary>
		/// Derived classes set the standard defaults here; SetNanoDefaults gives the alternative
		/// set.
		/// </summary>
		public abstract void SetDefaults();
		public abstract void SetNanoDefaults();

		// Takes an XML definition of the system configuration and saves it.
		public abstract void Set(string xml);

		// This method retrieves the last saved system configuration.
		public abstract void Restore();

		// This method stores the system configuration into the persistent storage (e.g. registry).
		public abstract void Store();

		/// <summary>
		/// Name under which this configuration is identified.
		/// </summary>
		public abstract string ConfigName { get; }

		/// <summary>
		/// Gets a boolean value from the registry
		/// </summary>
		/// <param name="key">The key to read the value from</param>
		/// <param name="name">The name of the field</param>
		/// <param name="defaultValue">The default value (if the value does not already exist)</param>
		/// <returns>Returns the value for the "name" registry key, if it doesn't exist it creates it with the default value</returns>
		public static bool GetBoolean(Microsoft.Win32.RegistryKey key,
			string name, bool defaultValue)
		{
			// A missing value is written back with the default, so the first read also creates the
			// entry.
			bool ret = defaultValue;
			string sret = null;
			try
			{
				// A value stored with a type other than string makes this cast throw; the finally
				// block then still runs with sret null and overwrites that value with the default
				// before the exception propagates.
				sret = (string)key.GetValue(name);
			}
			finally
			{
				if(sret==null)
				{
					// SetBoolean is used so the default is stored as the same "true"/"false" text
					// that is read back.
					SetBoolean(key, name, defaultValue);
					ret = defaultValue;
				}
				else
					ret = (sret=="true");
			}

			return ret;
		}

		/// <summary>
		/// Sets a boolean value in the registry
		/// </summary>
		/// <param name="key">The key to read the value from</param>
		/// <param name="name">The name of the field</param>
		/// <param name="sw">The value</param>
		public static void SetBoolean(Microsoft.Win32.RegistryKey key,
			string name, bool sw)
		{
			// Stored as text and read back by comparing with "true"; any other text, such as
			// "True", reads as false.
			key.SetValue(name, (sw) ? "true" : "false");
		}

		/// <summary>
		/// Sets a float value in the registry
		/// </summary>
		/// <param name="key">The key to read the value from</param>
		/// <param name="name">The name of the field</param>
		/// <param name="f">The value</param>
		public static void SetFloat(Microsoft.Win32.RegistryKey key,
			string name, float f)
		{
			// Invariant culture keeps the decimal point a '.', so a value written under one locale
			// parses under another, for example 1.5 and not "1,5".
			key.SetValue(name, f.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
		}

		/// <summary>
		/// Sets an integer value in the registry
		/// </summary>
		/// <param name="key">The key to read the value from</param>
		/// <param name="name">The name of the field</param>
		/// <param name="i">The value</param>
		public static void SetInt(Microsoft.Win32.RegistryKey key,
			string name, int i)
		{
			key.SetValue(name, i.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
		}

		/// <summary>
		/// Gets a string value from the registry
		/// </summary>
		/// <param name="key">The key to read the value from</param>
		/// <param name="name">The name of the field</param>
		/// <param name="defaultValue">The default value (if the value does not already exist)</param>
		/// <returns>Returns the value for the "name" registry key, if it doesn't exist it creates it with the default value</returns>
		public static string GetString(Microsoft.Win32.RegistryKey key,
			string name, string defaultValue)
		{
			string ret = defaultValue;
			string sret = null;
			try
			{
				sret = (string)key.GetValue(name);
			}
			finally
			{
				if(sret==null)
				{
					// A null defaultValue goes straight to RegistryKey.SetValue, which does not
					// accept a null value.
					key.SetValue(name, defaultValue);
					ret = defaultValue;
				}
				else
					ret = sret;
			}

			return ret;
		}

		/// <summary>
		/// Gets a float value from the registry
		/// </summary>
		/// <param name="key">The key to read the value from</param>
		/// <param name="name">The name of the field</param>
		/// <param name="defaultValue">The default value (if the value does not already exist)</param>
		/// <returns>Returns the value for the "name" registry key, if it doesn't exist it creates it with the default value</returns>
		public static float GetFloat(Microsoft.Win32.RegistryKey key,
			string name, float defaultValue)
		{
			float ret = defaultValue;
			string sret = null;
			try
			{
				sret = (string)key.GetValue(name);
			}
			finally
			{
				if(sret==null)
				{
					// The default is stored in invariant form so the Convert.ToSingle read below
					// accepts it next time.
					key.SetValue(name, defaultValue.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
					ret = defaultValue;
				}
				else
					ret = Convert.ToSingle(sret, System.Globalization.NumberFormatInfo.InvariantInfo);
			}

			return ret;
		}

		/// <summary>
		/// Gets an integer value from the registry
		/// </summary>
		/// <param name="key">The key to read the value from</param>
		/// <param name="name">The name of the field</param>
		/// <param name="defaultValue">The default value (if the value does not already exist)</param>
		/// <returns>Returns the value for the "name" registry key, if it doesn't exist it creates it with the default value</returns>
		public static int GetInt(Microsoft.Win32.RegistryKey key,
			string name, int defaultValue)
		{
			int ret = defaultValue;
			string sret = null;
			try
			{
				sret = (string)key.GetValue(name);
			}
			finally
			{
				if(sret==null)
				{
					key.SetValue(name, defaultValue.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
					ret = defaultValue;
				}
				else
					ret = Convert.ToInt32(sret, System.Globalization.NumberFormatInfo.InvariantInfo);
			}

			return ret;
		}
	}

	/// <summary>
	/// Summary description for SystemToolBar.
	/// </summary>
	public class SystemToolBar : ConsoleToolBar
	{
		public SystemToolBar()
		{
		}

		public SystemToolBar(Size s, ToolButton[] buttons)
		: base(s, buttons)
		{
		}

		// This function determines if the specified button already exists
		public bool Contains(ToolButton tb)
		{
			// Matches by button type only, so a button added per instrument counts as present for
			// any instrument.
			foreach(ButtonItem bi in buttonList)
				if (bi.buttonType == tb)
					return true;
			return false;
		}

		// Finds a specific button and sets its RoleDelegate
		public void SetButtonRoleDelegate( ToolButton b, RoleDelegate r, string roleID )
		{
			foreach( ButtonItem i in buttonList )
			{
				// Adding the same roleID twice to one button throws, because Add rejects a
				// duplicate key.
				if( i.buttonType == b )
					i.OnToolButton.Add( roleID, r );
			}
		}

		/// <summary>
		/// Sends a toolbar click to its delegates: with several roles it shows a multi-page status
		/// form or the stop-flow chooser, with one role it calls that delegate, and it always
		/// raises TheToolButtonClick on a match.
		/// </summary>
		protected override void OnToolClick(object sender, EventArgs e)
		{
			// Get the command that has generated this event
			ButtonCommand button = (ButtonCommand)sender;

			// First find out what button is being pressed
			string id = IDFromToolTip( button.Tooltip );

			foreach( ButtonItem bi in buttonList )
			{
				// An instrument ID taken from the tooltip limits the match to that instrument's
				// button; an empty ID matches every button with the same tag.
				if( (bi.command.Tag == button.Tag ) && ( ( id.Length > 0 && id == bi.instID ) || id == string.Empty ) ) // Yes, here is a match
				{
					// Call the button's delegate
					if ( bi.OnToolButton.Count > 1 ) // This button has multiple commands attached to it
					{
						MultiPanelForm multiPage = null;
						Hashtable ht = new Hashtable( bi.OnToolButton.Keys.Count );
						// Roles without a saved position (999 or more) are numbered 999, 1000, ...
						// in key order, after every saved position.
						int ctr = 999;
						foreach( String key in bi.OnToolButton.Keys )
						{
							StatusControlPanelSettings spres = new StatusControlPanelSettings( key );
							int index = spres.Position; // Try to get the position
							if( index >= 999 ) index = ctr++;
							// Two roles with the same saved position share one slot, and only the
							// last one is kept.
							ht[index] = key;
						}
						ArrayList sort = new ArrayList( ht.Keys );
						sort.Sort();
					  
						foreach( Int32 index in sort )
						{
							string key = (string)ht[index];
							RoleDelegate d = (RoleDelegate)bi.OnToolButton[key];
							if( d.control != null ) // This is the status page - need to show a multi-page form
							{
								if ( multiPage == null )
								{
									multiPage = new MultiPanelForm();
									// The new form is emptied first so it holds only the panels
									// added below.
									multiPage.RemovePanels();
								}

								// Added to have the MultiPanelForm call the
								//  Establish method when changing pages.
								if( d.control is IParameterMultiForm )
									((IParameterMultiForm)d.control).ParentMultiPanelForm = multiPage;

								multiPage.AddPanel( d.remote.RoleName, d );
							}
						}

						// If no status control is found, then show StopFlow dialog
						if( multiPage == null )
						{
							IInstrumentBase[] remotes = Globals.Remote.RemoteInterfaces;
							// The hashtable is reused and now keyed by instrument; keys from the
							// role loop stay in it but hold strings, so the as-cast below skips
							// them.
							ctr = 999;
							foreach( IInstrumentBase nextRemote in remotes )
							{
								StatusControlPanelSettings spres = new StatusControlPanelSettings( nextRemote.Name );
								int index = spres.Position; // Try to get the position
								if( index >= 999 ) index = ctr++;
								ht[index] = nextRemote;
							}

							ArrayList sorted = new ArrayList( ht.Keys );
							sorted.Sort();

							Hashtable selection = new Hashtable();
							int selectionCount = 0;
							foreach( Int32 index in sorted )
							{
								IInstrumentBase2 instrument = ht[index] as IInstrumentBase2;
								if( instrument != null )
								{
									object[] objs = new object[bi.OnToolButton.Values.Count];
									bi.OnToolButton.Values.CopyTo( objs, 0 );
									foreach( object obj in objs )
									{
										if( ( (RoleDelegate)obj ).remote.Name == instrument.Name )
										{
											// The selection is keyed 0, 1, 2, ... in
											// panel-position order, so the chooser lists
											// instruments in that order.
											selection[selectionCount++] = obj;
											break;
										}
									}
								}
							}

							MultiSelectForm msf = new MultiSelectForm(selection);
							if (bi.buttonType == ToolButton.StopFlow)
							{
								msf.Caption = Resources.GetString("StopFlow_Caption");
								msf.Prompt = Resources.GetString("StopFlow_Prompt");
							}

							ArrayList cbs = msf.CheckBoxes;
							// The chooser is shown only when there are more than three entries, or
							// more than one on nanoAcquity; otherwise flowing pumps are stopped at
							// once with no prompt.
							bool multipleChecked = 
								( cbs.Count > 1 && Brand.Get() == "nanoAcquity")
								|| cbs.Count > 3;

							foreach( ConsoleCheckBox ccb in cbs )
							{
								RoleDelegate d = (RoleDelegate)ccb.Tag;
								if( d.remote is IPumpBase2 )
								{
									ccb.Checked = ( (IPumpBase2)d.remote ).IsFlowing;
									if( ccb.Checked )
									{
										if( !multipleChecked )
											( (IPumpBase2)d.remote ).StopFlow();
									}
									else
										ccb.Enabled = false;
								}
							}

							if( multipleChecked && msf.ShowDialog() == DialogResult.OK)
							{
								foreach( IInstrumentBase2 inst in msf.SelectedItems )
								{
									if( inst is IPumpBase2 )
										( (IPumpBase2)inst ).StopFlow();
								}
							}
						}
						else 
							multiPage.ShowDialog();
					}
					else if ( bi.OnToolButton.Count > 0 )
					{
						// With exactly one role only the first entry is called; it may be a
						// RoleDelegate or a plain ToolButtonDelegate.
						foreach( String key in bi.OnToolButton.Keys)
						{
							object d = bi.OnToolButton[key];
							ToolButtonDelegate del = null;
							if( d is RoleDelegate )
								del = ((RoleDelegate)d).deleg;
							else if( d is ToolButtonDelegate )
								del = (ToolButtonDelegate)d;

							if( del != null )
								del( sender, new ToolButtonEventArgs( key ) );

							break; // Only call the first delegate
						}
					}

					// Notify the client
					if( TheToolButtonClick != null )
						TheToolButtonClick( sender, e );
				}
			}
		}
	}




	/// <summary>
	/// Connects a toolbar action to an optional status panel and to the instrument that the panel
	/// controls.
	/// </summary>
	public class RoleDelegate
	{
		public ConsoleToolBar.ToolButtonDelegate deleg;
		public IParameterControl control;
		public IInstrumentBase2 remote;

		public RoleDelegate( ConsoleToolBar.ToolButtonDelegate _d, IParameterControl _c, IInstrumentBase2 _r )
		{
			deleg = _d;
			control = _c;
			remote = _r;
			// The control is given its instrument here, so it is ready before it is added to a
			// panel.
			if( control != null )
				control.Remote = remote;
		}
	}
}
