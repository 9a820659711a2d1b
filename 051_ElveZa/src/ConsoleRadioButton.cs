/*
 * A WinForms radio button whose font, text colour and back colour come from the shared
 * ConsoleStyles tables, chosen through two style enums, with a tooltip and an error icon added.
 * Through ISupportInitialize, font changes made between BeginInit and EndInit are held back, and
 * the font is built once in EndInit. Outside that window each style change takes effect at once.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;



namespace ElveZa
{
	/// <summary>
	/// Summary description for ConsoleRadioButton.
	/// </summary>
  public class ConsoleRadioButton : RadioButton, IConsoleControl, ISupportInitialize
  {
    public enum InitializationTypeEnum
    {
      LastValue,
      Fixed,
      FromHardware
    }

    private System.ComponentModel.IContainer components;
    public ErrorProvider errorProvider;
    private ToolTip toolTip;
    /// <summary>
    /// True only between BeginInit and EndInit. While it is set, the font and Offline setters store
    /// their value without calling SetupFont.
    /// </summary>
    private bool initializing = false;
    private FontStyleType consoleFontStyle = FontStyleType.FontNotSet;
    private BackgroundStyleType consoleBackStyle = BackgroundStyleType.ColorNotSet;
    private bool offline = false;
    private bool exclusive = false;
    private String toolTipText = "";

    public ConsoleRadioButton()
    {
      try
      {
        // This call is required by the Windows.Forms Designer.
        InitializeComponent();

        // We always set the icon alignment to MiddleLeft
        errorProvider.SetIconAlignment(this, ErrorIconAlignment.MiddleLeft);
      }
      catch(Exception ex)
      {
        TraceLog.WriteException(ex);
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
          components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.errorProvider = new System.Windows.Forms.ErrorProvider();
      this.toolTip = new System.Windows.Forms.ToolTip(this.components);
      this.toolTip.ShowAlways = true;
    }
    #endregion
    #region Property handlers
    private void SetupFont()
    {
        // The style enum is cast to int and used as an index, so each FontStyleType value's
        // number, FontNotSet included, must be a valid position in ConsoleStyles.Fonts.
        Font = new Font(ConsoleStyles.Fonts[(int)consoleFontStyle].fontFamily, ConsoleStyles.Fonts[(int)consoleFontStyle].fontSize,
          ConsoleStyles.Fonts[(int)consoleFontStyle].fontStyle, GraphicsUnit.Point);
        ForeColor = ConsoleStyles.Fonts[(int)consoleFontStyle].color;
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("AcQuity Style"), RefreshProperties(RefreshProperties.All)]
    public FontStyleType ConsoleFontStyle
    {
      get {return consoleFontStyle;}
      set 
      {
        consoleFontStyle=value;
        if (!initializing)
          SetupFont();
      }
    }

    [Category("AcQuity Style"), RefreshProperties(RefreshProperties.All)]
    public BackgroundStyleType ConsoleBackStyle
    {
      get {return consoleBackStyle;}
      set 
      {
        consoleBackStyle=value;
        // Unlike the font, the back colour is applied immediately, even during initialization.
        BackColor = ConsoleStyles.GetColor(consoleBackStyle);
      }
    }


    public bool Offline
    {
      get {return offline;}
      set 
      {
        offline=value;
        if (!initializing)
          SetupFont();
      }
    }

    public bool Exclusive
    {
      get {return exclusive;}
      set 
      {
        exclusive = value;
      }
    }

    public string ToolTip
    {
      get {return toolTipText;}
      set 
      {
        toolTipText = value;
        toolTip.SetToolTip(this, toolTipText);
      }
    }

    public bool HasError
    {
      get
      {
        string s = errorProvider.GetError(this);
        return (s.Length > 0);
      }
      set 
      {
        // Only false has an effect: it clears the error text. Assigning true changes nothing, so
        // an error is set through the public errorProvider instead.
        if (!value)
          errorProvider.SetError (this, "");
      }
    }

    #endregion

    #region ISupportInitialize member

    public void BeginInit()
    {
      initializing = true;
      if (this.DesignMode) Utilities.DemandLoad();
    }
    public void EndInit()
    {
      initializing = false;
      // Builds the font once from whatever style was assigned while initializing.
      SetupFont();
    }

    #endregion
  }
}
