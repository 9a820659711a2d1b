/*
 * Shows the solvent manager's pumped volume and its threshold, read from the pump status XML each
 * time UpdateControl runs. Clicking the counter opens a form that sends a new threshold to the
 * instrument. RemoteISM must be set first: a null interface makes UpdateControl do nothing and
 * makes the click handler log an exception. When the instrument has more than one role, the
 * caption is prefixed with the role ID.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ElveZa;
using ElveZa.Remote;

namespace MisaFen
{
  /// <summary>
  /// Liter Pumped Counter for the Isocratic Solvent Manager.
  /// </summary>
  public class CoreISMLitersPumpedCounterControl : ElveZa.PMIUserControl
  {
    private Microsoft.Samples.LocalizationFilter localizationFilter1;

    /// <summary>
    /// Initializes a new instance of the <see cref="CoreISMLitersPumpedCounterControl"/> class.
    /// </summary>
    public CoreISMLitersPumpedCounterControl()
    {
      // Three decimal places, so a value of 1.5 liters is shown as 1.500.
      counter.DecimalPlaces = 3;

      caption.Text = Resources.GetString("LitersPumpedCounter_Caption");
      counter.Units = Resources.GetString("LitersPumpedCounter_Units");
      counter.Click += new EventHandler(this.litersPumpedCounter_Click);
    }

    #region Overrides for Counter Control Members
    /// <summary>
    /// Update the control.
    /// </summary>
    public override void UpdateControl()
    {
      try
      {
        // Any failure here is swallowed without logging: a null interface, bad XML, a missing
        // element or non-numeric text. The counter then keeps its earlier value and threshold.
        string statusXML = iRemoteISM.PumpStatusXml;
        XmlDocument xml = new XmlDocument();
        xml.LoadXml(statusXML);
        XmlNode node = xml.DocumentElement;

        // Parsed with invariant culture, so "12.5" means 12.5 on any system locale.
        counter.Value = System.Convert.ToDouble(node["LitersPumped"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
        double threshold = System.Convert.ToDouble(node["LitersPumpedThreshold"].InnerText, System.Globalization.NumberFormatInfo.InvariantInfo);
        counter.Threshold = threshold;
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Process a 'Change' event from the user to set the pumped volume threshold.
    /// </summary>
    /// <param name="sender">Sender of the message</param>
    /// <param name="e">Container with the 'Click' event</param>
    private void litersPumpedCounter_Click(object sender, System.EventArgs e)
    {
      try
      {
        // The form is given the counter and a help topic; the value it accepts runs from 0 to
        // 100000.
        SetMaintenanceLevelForm setLiterPumpedForm = new SetMaintenanceLevelForm(Resources.GetString("TopForm_PumpedVolume"),
                                                                                 counter,
                                                                                 BRADERELGlobals.HelpFile,
                                                                                 "/Preparing_the_Isocratic_Solvent_Manager/configuring_the_pumped_fluid_volume_threshold.htm");
        setLiterPumpedForm.Title = Resources.GetString("TopForm_PumpedVolumeCaption");
        setLiterPumpedForm.Minimum = 0;
        setLiterPumpedForm.Maximum = 100000;
        setLiterPumpedForm.Minimum = 0;
        setLiterPumpedForm.Maximum = 100000;
        if (setLiterPumpedForm.ShowDialog() == DialogResult.OK)
        {
          // The threshold is sent as a float only when the user confirms with OK.
          iRemoteISM.SetLitersPumpedThreshold(( float ) setLiterPumpedForm.Setting);
        }
      }
      catch (Exception exception)
      {
        TraceLog.WriteException(exception);
      }
    }
    #endregion

    #region Public Properties
    /// <summary>
    /// The remote interface of the isocratic solvent manager.
    /// </summary>
    public IRemoteISM RemoteISM
    {
      set
      {
        iRemoteISM = value;
        // Assigning null stores it and leaves the caption unchanged.
        if (iRemoteISM != null)
        {
          // The caption gets the role prefix only when RoleCount is above 1. A single role keeps
          // the plain caption set in the constructor.
          if (iRemoteISM.RoleCount > 1)
          {
            caption.Text = string.Format("{0} {1}", iRemoteISM.RoleID, Resources.GetString("LitersPumpedCounter_Caption"));
          }
        }
      }


      get { return iRemoteISM; }
    }

    private IRemoteISM iRemoteISM;
    #endregion
    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( CoreISMLitersPumpedCounterControl ) );
      this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.caption ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.counter ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this ) ).BeginInit();
      this.SuspendLayout();
      // 
      // counter
      // 
      resources.ApplyResources( this.counter, "counter" );
      this.Font = new System.Drawing.Font( "Courier New", 12F );
      this.ForeColor = System.Drawing.Color.Red;
      this.Name = "CoreISMLitersPumpedCounterControl";
      ( ( System.ComponentModel.ISupportInitialize ) ( this.caption ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.counter ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize ) ( this ) ).EndInit();
      this.ResumeLayout( false );

    }
    #endregion
  }
}
