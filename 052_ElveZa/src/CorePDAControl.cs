/*
 * Loads page defaults and status XML for the named system and hands them to the base page logic.
 * It also implements ILamp. LampOn only stores a local flag, and SetLamp sends the command without
 * touching that flag.
 */
using ElveZa.CompactUtilities;
using System.Xml;
using System.Windows.Forms;

namespace ElveZa
{
  public partial class CorePDAControl : UpdatingPageControl, ILamp
  {
    private bool _LampOn = false;

    public CorePDAControl()
    {
      InitializeComponent();
    }

    public override bool InitializeDefaults()
    {
      try
      {
        string defaults = CorePDAInterface.InstrumentControl.GetPageControlDefaultsXml( SystemName, this.Identity.LCCMainControlName );
        // When called off the control's own thread, Invoke runs UpdateUserControls synchronously
        // on the UI thread.
        if( this.InvokeRequired )
        {
          this.Invoke( new UpdateUserControlsDelegate( base.UpdateUserControls ), new object[] { defaults } );
        }
        else
        {
          base.UpdateUserControls( defaults );
        }

        return true;
      }
      catch
      {
        // Any failure is reported as false instead of propagating.
        return false;
      }
    }

    public override void instrumentSpecificUpdate( ref XmlNode xn )
    {
      string statusStr = CorePDAInterface.InstrumentControl.GetControlStatusXml( SystemName );

      if( statusStr != null )
      {
        XmlDocument doc = new XmlDocument();

        doc.LoadXml( statusStr );
        // Replaces the caller's node with the whole document. A null status leaves xn unchanged.
        xn = doc;
      }
    }
    #region ILamp Members
    #region ILamp Members

    public bool LampOn
    {
      get
      {
        return _LampOn;
      }
      set
      {
        _LampOn = value;
      }
    }

    public void SetLamp( bool on )
    {
      CorePDAInterface.InstrumentControl.LampOn( SystemName, on );
    }

    #endregion

    #endregion
  }
}
