/*
 * Reads and writes named startup or shutdown settings as strings in a shared XML settings file,
 * converts them to and from booleans, integers and floats, and offers matching helpers over a
 * registry key. Where each property lives depends on the two constructor flags. The automation
 * flag puts it in the Automation section at StartupShutdown/{element}/{property}. Otherwise it
 * goes under Startup/{element} or Shutdown/{element} in the persistent settings, with the element
 * name taken from the subclass's ConfigName. Overloads that take an XmlDocument work on a document
 * the caller has already loaded; the others hold AcquitySettingsLock while they load the file
 * themselves, and stores also save it before releasing the lock.
 */
using System;
using System.Xml;
using System.Drawing.Imaging;
using System.Data;
using System.Windows.Forms;
using System.Globalization;
using BrandResources = Talrelor.Console.BrandResources;

namespace ElveZa
{
	public abstract class SysStartupSettings2
	{
		private bool isAMT = false;
		private bool isShutdown = false;
                /// <summary>
                /// Kept private so every subclass must chain to the two-flag constructor, which
                /// fixes where each property is read and written.
                /// </summary>
                private SysStartupSettings2() { }
                
		public SysStartupSettings2( bool _isAMT, bool _isShutdown )
		{
			isAMT = _isAMT;
			isShutdown = _isShutdown;
		}

                public abstract void SetDefaults();
                public abstract void SetNanoDefaults();

		public abstract void Set( String xml );
		public abstract String Restore();
		public abstract String Store();
		public abstract String ConfigName { get; }

		/// <summary>
		/// The path chosen here must match StoreString(doc, ...) exactly, or a stored value will
		/// not be found again. A null result is what the typed getters take as the signal to use
		/// their default.
		/// </summary>
		private String GetSetting( XmlDocument doc, String propertyName )
		{
			String value;
			String elementName = AcquitySettings.ElementName( ConfigName );
			if( isAMT )
				value = AcquitySettings.LoadSetting( doc, "Automation", null, String.Format( "StartupShutdown/{0}/{1}", elementName, propertyName ) );
			else
				value = AcquitySettings.LoadPersistentSetting( doc, String.Format( "{0}/{1}", ( isShutdown ? "Shutdown" : "Startup" ), elementName ), propertyName );

			return value;
		}

		private String GetSetting( String propertyName )
		{
			String value = null;

			// The lock covers the load and the read, the same span in which StoreString holds it
			// across load, edit and save.
			using( AcquitySettingsLock mutex = new AcquitySettingsLock() )
			{
				XmlDocument doc = new XmlDocument();
				doc.Load( AcquitySettings.SettingsFilePath );
				value = GetSetting( doc, propertyName );
			}

			return value;
		}


                #region Get/set methods ---------------------------------------------

		public String GetString( XmlDocument doc, String propertyName, String defaultValue )
		{
			String propertyValue = defaultValue;
			String value = GetSetting( doc, propertyName );
			if( value != null )
				propertyValue = value;

			return propertyValue;
		}

		public String GetString( String propertyName, String defaultValue )
		{
			String propertyValue = defaultValue;
			String value = GetSetting( propertyName );
			if( value != null )
				propertyValue = value;

			return propertyValue;
		}

		public void StoreString( XmlDocument doc, String propertyName, String propertyValue )
		{
			String elementName = AcquitySettings.ElementName( ConfigName );
			if( isAMT )
				AcquitySettings.StoreSetting( doc, "Automation", null, String.Format( "StartupShutdown/{0}/{1}", elementName, propertyName ), propertyValue );
			else
				AcquitySettings.StorePersistentSetting( doc, String.Format( "{0}/{1}", ( isShutdown ? "Shutdown" : "Startup" ), elementName ), propertyName, propertyValue );
		}

		/// <summary>
		/// Each call reloads and rewrites the whole file inside one lock. Batching several values
		/// through the XmlDocument overloads, then saving once, avoids repeated file rewrites.
		/// </summary>
		public void StoreString( String propertyName, String propertyValue )
		{
			using( AcquitySettingsLock mutex = new AcquitySettingsLock() )
			{
				XmlDocument doc = new XmlDocument();
				doc.Load( AcquitySettings.SettingsFilePath );
				StoreString( doc, propertyName, propertyValue );
				doc.Save( AcquitySettings.SettingsFilePath );
			}
		}


                /// <summary>
                /// Only the exact lowercase text "true" gives true. "True", "1" or any other value
                /// that is present gives false, not the default.
                /// </summary>
                public bool GetBoolean( XmlDocument doc, String propertyName, bool defaultValue )
		{
			bool propertyValue = defaultValue;
			String value = GetSetting( doc, propertyName );
			if( value != null )
				propertyValue = ( value == "true" );

			return propertyValue;
		}

		public bool GetBoolean( String propertyName, bool defaultValue )
		{
			bool propertyValue = defaultValue;
			String value = GetSetting( propertyName );
			if( value != null )
				propertyValue = ( value == "true" );

			return propertyValue;
		}

		public void StoreBoolean( XmlDocument doc, String propertyName, bool propertyValue )
		{
                        StoreString( doc, propertyName, ( propertyValue ? "true" : "false" ) );
		}
		public void StoreBoolean( String propertyName, bool propertyValue )
		{
                        StoreString( propertyName, ( propertyValue ? "true" : "false" ) );
		}


                /// <summary>
                /// A missing setting gives the default, but non-numeric text makes Convert.ToInt32
                /// throw FormatException instead of falling back. The text is parsed with the
                /// current culture.
                /// </summary>
                public int GetInt( XmlDocument doc, String propertyName, int defaultValue )
		{
			int propertyValue = defaultValue;
			String value = GetSetting( doc, propertyName );
			if( value != null )
				propertyValue = Convert.ToInt32( value );

			return propertyValue;
		}

		public int GetInt( String propertyName, int defaultValue )
		{
			int propertyValue = defaultValue;
			String value = GetSetting( propertyName );
			if( value != null )
				propertyValue = Convert.ToInt32( value );

			return propertyValue;
		}

		public void StoreInt( XmlDocument doc, String propertyName, int propertyValue )
		{
			StoreString( doc, propertyName, propertyValue.ToString() );
		}
		public void StoreInt( String propertyName, int propertyValue )
		{
			StoreString( propertyName, propertyValue.ToString() );
		}


                /// <summary>
                /// Parsing uses the invariant culture, so "2.5" reads as two and a half on any
                /// locale.
                /// </summary>
                public float GetFloat( XmlDocument doc, String propertyName, float defaultValue )
		{
			float propertyValue = defaultValue;
			String value = GetSetting( doc, propertyName );
			if( value != null )
				propertyValue = Convert.ToSingle( value, NumberFormatInfo.InvariantInfo );

			return propertyValue;
		}

		public float GetFloat( String propertyName, float defaultValue )
		{
			float propertyValue = defaultValue;
			String value = GetSetting( propertyName );
			if( value != null )
				propertyValue = Convert.ToSingle( value, NumberFormatInfo.InvariantInfo );

			return propertyValue;
		}

		/// <summary>
		/// prec sets the fixed number of decimal places: 2.5f with prec 2 is stored as "2.50".
		/// Digits beyond prec are rounded away, so a round trip can lose precision.
		/// </summary>
		public void StoreFloat( XmlDocument doc, String propertyName, float propertyValue, int prec )
		{
			StoreString( doc, propertyName, propertyValue.ToString( "F" + prec.ToString(), NumberFormatInfo.InvariantInfo ) );
		}
		public void StoreFloat( String propertyName, float propertyValue, int prec )
		{
			StoreString( propertyName, propertyValue.ToString( "F" + prec.ToString(), NumberFormatInfo.InvariantInfo ) );
		}


		#endregion ----------------------------------------------------------------

		#region Registry value set/get methods ------------------------------------

		/// <summary>
		/// A missing value is written back as the default, so the first read creates the registry
		/// entry. If GetValue returns something other than a string, the cast throws; the finally
		/// block still sees null, writes the default, and the exception then leaves the method.
		/// </summary>
		public static Boolean GetBoolean( Microsoft.Win32.RegistryKey key, String name, Boolean defaultValue )
		{
    		Boolean value = defaultValue;
    		String stored = null;

    		try
    		{
		    	stored = ( String ) key.GetValue( name );
    		}
    		finally
    		{
    			// If the registry value does not exist, set the value to the
    			// passed default, which is what we're going to return.
    			if( stored == null )
    			{
    				SetBoolean( key, name, defaultValue );
    				value = defaultValue;
    			}
    			else
    				value = ( stored == "true" );
    		}

    		return value;
    	}

		/// <summary>
		/// Stored as the text "true" or "false" so that GetBoolean can compare strings.
		/// </summary>
		public static void SetBoolean( Microsoft.Win32.RegistryKey key, String name, bool sw )
		{
			key.SetValue( name, ( sw ? "true" : "false" ) );
		}

    	/// <summary>
    	/// The invariant culture keeps a period as the decimal separator, so GetFloat reads the
    	/// value back the same way on any locale.
    	/// </summary>
    	public static void SetFloat( Microsoft.Win32.RegistryKey key, String name, float f )
    	{
    		key.SetValue( name, f.ToString( NumberFormatInfo.InvariantInfo ) );
    	}

    	public static void SetInt( Microsoft.Win32.RegistryKey key, String name, int i )
    	{
    		key.SetValue( name, i.ToString( NumberFormatInfo.InvariantInfo ) );
    	}

		/// <summary>
		/// Follows the same write-back-on-missing rule as the registry GetBoolean and returns the
		/// stored text unchanged.
		/// </summary>
		public static String GetString( Microsoft.Win32.RegistryKey key, String name, String defaultValue )
		{
    		String value = defaultValue;
    		String stored = null;

    		try
    		{
		    	stored = ( String ) key.GetValue( name );
    		}
    		finally
    		{
    			if( stored == null )
    			{
    				key.SetValue( name, defaultValue );
    				value = defaultValue;
    			}
    			else
    				value = stored;
    		}

    		return value;
		}

		/// <summary>
		/// The default is written in invariant form so this method and SetFloat agree on the
		/// format.
		/// </summary>
		public static float GetFloat( Microsoft.Win32.RegistryKey key, String name, float defaultValue )
		{
    		float value = defaultValue;
    		String stored = null;

    		try
    		{
		    	stored = ( String ) key.GetValue( name );
    		}
    		finally
    		{
    			if( stored == null )
    			{
    				key.SetValue( name, defaultValue.ToString( NumberFormatInfo.InvariantInfo ) );
    				value = defaultValue;
    			}
    			else
    				value = Convert.ToSingle( stored, NumberFormatInfo.InvariantInfo );
    		}

    		return value;
		}

		/// <summary>
		/// Parses with the invariant culture. Non-numeric stored text throws FormatException, and
		/// nothing is written back in that case.
		/// </summary>
		public static int GetInt( Microsoft.Win32.RegistryKey key, String name, int defaultValue )
		{
    		int value = defaultValue;
    		String stored = null;

    		try
    		{
		    	stored = ( String ) key.GetValue( name );
    		}
    		finally
    		{
    			if( stored == null )
    			{
    				key.SetValue( name, defaultValue.ToString( NumberFormatInfo.InvariantInfo ) );
    				value = defaultValue;
    			}
    			else
    				value = Convert.ToInt32( stored, NumberFormatInfo.InvariantInfo );
    		}

    		return value;
		}

		#endregion ----------------------------------------------------------------
	}
}
