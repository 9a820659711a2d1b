/*
 * A modal dialog for choosing a file name, a time range between an earliest and a latest time, and
 * a set of curves taken from the _grobs collection. The constructor puts the incoming times in
 * order, and the Load handler fills the channel list from GrCurve entries and sets the picker
 * bounds and the second-based trackbar ranges. Each trackbar and its date-time picker copy each
 * other's value through ValueChanged handlers, guarded by two block flags. After the dialog closes
 * with OK, callers read Start, End, Filename and Channels, and Channels maps checked rows back to
 * curve ids.
 */
#pragma warning disable 1591

namespace ElveZa
{
	using System.ComponentModel;
	using System;
	using System.Threading;

	public class SaveAsForm : ConsoleForm
	{
	    private System.Windows.Forms.TrackBar m_trackBarEnd;
	    private ConsoleDateTimePicker m_endDateTimePicker;
	    private System.Windows.Forms.TrackBar m_trackBarStart;
	    private ConsoleButton okButton;
	    private ConsoleButton cancelButton;
	    private ConsoleLabel label3;
	    private ConsoleDateTimePicker m_startDateTimePicker;
	    private ConsoleLabel label2;
	    private ConsoleTextBox filenameTextBox;
	    private ConsoleLabel label1;
	    private ConsoleButton browseButton;
	    private ConsoleCheckedListBox _channelListBox;
	    private ElveZa.TalriLia.Grobs _grobs;
        
	    private DateTime m_start;
	    private DateTime m_end;
	    private DateTime m_earliest;
	    private DateTime m_latest;
	    private System.Windows.Forms.SaveFileDialog saveFileDialog1;
	    private ConsoleGroupBox groupBox1;
	    private ConsoleLabel label4;
        private System.Windows.Forms.Button clearButton;
        private System.Windows.Forms.Button toggleButton;

	    /// <summary>
	    /// Both flags start true, so ValueChanged events raised while InitializeComponent and Load
	    /// assign control values are ignored; Load clears them as its last step.
	    /// </summary>
	    private bool blockTrackbarStartCallback = true;
	    private bool blockTrackbarEndCallback = true;
	    // Required designer variable.
	    private System.ComponentModel.Container components = null;

	    /// <summary>
	    /// Builds the controls only, so the times stay at their defaults and _grobs stays null, and
	    /// Load then skips filling the channel list; construction exceptions are logged, not
	    /// thrown.
	    /// </summary>
	    public SaveAsForm()
	    {
		    try
		    {
			    //
			    // Required for Windows Form Designer support
			    //
			    InitializeComponent();
		    }
		    catch(Exception ex)
		    {
			    TraceLog.WriteException(ex);
		    }
	    }
        
	    public SaveAsForm(ElveZa.TalriLia.Grobs grobs, DateTime startTime, DateTime endTime
		    , DateTime earliest, DateTime latest) 
        {
		    m_start = startTime;
		    m_end = endTime;
		    m_earliest = earliest;
		    m_latest = latest;

		    TimeSpan span;
		    // Clamps in this order: earliest to latest, end to latest, start to end, then start up
		    // to earliest. Example: earliest 10:00, latest 11:00, start 10:30, end 10:20 gives
		    // start 10:20.
		    if((span = (m_latest - m_earliest)).TotalSeconds < 0)
			    m_earliest = m_latest;
		    if((span = (m_latest - m_end)).TotalSeconds < 0)
			    m_end = m_latest;
		    if((span = (m_end - m_start)).TotalSeconds < 0)
			    m_start = m_end;
		    if((span = (m_start - m_earliest)).TotalSeconds < 0)
			    m_start = m_earliest;
	

		    _grobs = grobs;

		    try 
            {
			    //
			    // Required for Windows Form Designer support
			    //
			    InitializeComponent();

			    string culture = System.Globalization.CultureInfo.CurrentUICulture.Name;
  			
			    if (culture == "en")
			    {
				    Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo( "en-US" );
			    }

			    System.Globalization.DateTimeFormatInfo dtFormatInfo = System.Windows.Forms.Application.CurrentCulture.DateTimeFormat;

			    // The resource string is a format template given the short date pattern as
			    // argument 0 and the long time pattern as argument 1; both pickers share the
			    // result.
			    string end_start_format =
				    String.Format(Resources.GetString("SaveAsForm_TimeFormat")
				    , dtFormatInfo.ShortDatePattern
				    , dtFormatInfo.LongTimePattern);

			    m_startDateTimePicker.CustomFormat = end_start_format;
			    m_endDateTimePicker.CustomFormat = end_start_format;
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
			    if (components != null) 
			    {
				components.Dispose();
			    }
		    }
		    base.Dispose( disposing );
	    }

	    #region Windows Form Designer generated code
	    /// <summary>
	    /// Required method for Designer support - do not modify
	    /// the contents of this method with the code editor.
	    /// </summary>
	    private void InitializeComponent()
	    {
		    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( SaveAsForm ) );
		    this._channelListBox = new ConsoleCheckedListBox();
		    this.m_trackBarEnd = new System.Windows.Forms.TrackBar();
		    this.m_endDateTimePicker = new ConsoleDateTimePicker();
		    this.m_trackBarStart = new System.Windows.Forms.TrackBar();
		    this.okButton = new ConsoleButton();
		    this.cancelButton = new ConsoleButton();
		    this.label3 = new ConsoleLabel();
		    this.m_startDateTimePicker = new ConsoleDateTimePicker();
		    this.label2 = new ConsoleLabel();
		    this.filenameTextBox = new ConsoleTextBox();
		    this.label1 = new ConsoleLabel();
		    this.browseButton = new ConsoleButton();
		    this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
		    this.groupBox1 = new ConsoleGroupBox();
		    this.label4 = new ConsoleLabel();
		    this.clearButton = new System.Windows.Forms.Button();
		    this.toggleButton = new System.Windows.Forms.Button();
		    ((System.ComponentModel.ISupportInitialize)(this._channelListBox)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this.m_trackBarEnd)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this.m_endDateTimePicker)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this.m_trackBarStart)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this.label3)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this.m_startDateTimePicker)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this.label2)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this.filenameTextBox)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this.browseButton)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
		    this.groupBox1.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.label4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
		    this.SuspendLayout();
		    // 
		    // _channelListBox
		    // 
		    resources.ApplyResources( this._channelListBox, "_channelListBox" );
		    this._channelListBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
		    this._channelListBox.CheckOnClick = true;
		    this._channelListBox.ConsoleBackStyle = BackgroundStyleType.LIST_BOX;
		    this._channelListBox.ConsoleFontStyle = FontStyleType.DEFAULTTEXT;
		    this._channelListBox.Exclusive = false;
		    this._channelListBox.ForeColor = System.Drawing.Color.Navy;
		    this._channelListBox.Name = "_channelListBox";
		    this._channelListBox.Offline = false;
		    this._channelListBox.ToolTip = "";
		    // 
		    // m_trackBarEnd
		    // 
		    resources.ApplyResources( this.m_trackBarEnd, "m_trackBarEnd" );
		    this.m_trackBarEnd.Name = "m_trackBarEnd";
		    this.m_trackBarEnd.TickStyle = System.Windows.Forms.TickStyle.None;
		    this.m_trackBarEnd.ValueChanged += new System.EventHandler(this.m_trackBarEnd_ValueChanged);
		    // 
		    // m_endDateTimePicker
		    // 
		    resources.ApplyResources( this.m_endDateTimePicker, "m_endDateTimePicker" );
		    this.m_endDateTimePicker.BackColor = System.Drawing.Color.White;
		    this.m_endDateTimePicker.ConsoleBackStyle = BackgroundStyleType.SINGLELINE_EDITABLE_TEXT;
		    this.m_endDateTimePicker.ConsoleFontStyle = FontStyleType.DEFAULTTEXT;
		    this.m_endDateTimePicker.Exclusive = false;
		    this.m_endDateTimePicker.ForeColor = System.Drawing.Color.Navy;
		    this.m_endDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
		    this.m_endDateTimePicker.HasError = false;
		    this.m_endDateTimePicker.Name = "m_endDateTimePicker";
		    this.m_endDateTimePicker.Offline = false;
		    this.m_endDateTimePicker.ShowUpDown = true;
		    this.m_endDateTimePicker.ToolTip = "";
		    this.m_endDateTimePicker.ValueChanged += new System.EventHandler(this.m_endDateTimePicker_ValueChanged);
		    this.m_endDateTimePicker.Validating += new System.ComponentModel.CancelEventHandler(this.m_endDateTimePicker_Validating);
		    // 
		    // m_trackBarStart
		    // 
		    resources.ApplyResources( this.m_trackBarStart, "m_trackBarStart" );
		    this.m_trackBarStart.Name = "m_trackBarStart";
		    this.m_trackBarStart.TickStyle = System.Windows.Forms.TickStyle.None;
		    this.m_trackBarStart.ValueChanged += new System.EventHandler(this.m_trackBarStart_ValueChanged);
		    // 
		    // okButton
		    // 
		    resources.ApplyResources( this.okButton, "okButton" );
		    this.okButton.BackColor = System.Drawing.Color.GreenYellow;
		    this.okButton.ConsoleBackStyle = BackgroundStyleType.DEFAULT;
		    this.okButton.ConsoleFontStyle = FontStyleType.BLACKTEXT;
		    this.okButton.Exclusive = false;
		    this.okButton.ForeColor = System.Drawing.Color.Black;
		    this.okButton.HasError = false;
		    this.okButton.Name = "okButton";
		    this.okButton.Offline = false;
		    this.okButton.ToolTip = "";
		    this.okButton.UseVisualStyleBackColor = false;
		    this.okButton.Click += new System.EventHandler(this.okButton_Click);
		    // 
		    // cancelButton
		    // 
		    resources.ApplyResources( this.cancelButton, "cancelButton" );
		    this.cancelButton.BackColor = System.Drawing.Color.GreenYellow;
		    this.cancelButton.ConsoleBackStyle = BackgroundStyleType.DEFAULT;
		    this.cancelButton.ConsoleFontStyle = FontStyleType.BLACKTEXT;
		    this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		    this.cancelButton.Exclusive = false;
		    this.cancelButton.ForeColor = System.Drawing.Color.Black;
		    this.cancelButton.HasError = false;
		    this.cancelButton.Name = "cancelButton";
		    this.cancelButton.Offline = false;
		    this.cancelButton.ToolTip = "";
		    this.cancelButton.UseVisualStyleBackColor = false;
		    // 
		    // label3
		    // 
		    resources.ApplyResources( this.label3, "label3" );
		    this.label3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
		    this.label3.ConsoleBackStyle = BackgroundStyleType.LIST_BOX;
		    this.label3.ConsoleFontStyle = FontStyleType.DEFAULTBULLET;
		    this.label3.DecimalPlaces = -1;
		    this.label3.Exclusive = false;
		    this.label3.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
		    this.label3.Name = "label3";
		    this.label3.NumericFormat = ConsoleLabel.NumericFormatEnum.STRING_FIELD;
		    this.label3.Offline = false;
		    this.label3.WordWrap = false;
		    // 
		    // m_startDateTimePicker
		    // 
		    resources.ApplyResources( this.m_startDateTimePicker, "m_startDateTimePicker" );
		    this.m_startDateTimePicker.BackColor = System.Drawing.Color.White;
		    this.m_startDateTimePicker.ConsoleBackStyle = BackgroundStyleType.SINGLELINE_EDITABLE_TEXT;
		    this.m_startDateTimePicker.ConsoleFontStyle = FontStyleType.DEFAULTTEXT;
		    this.m_startDateTimePicker.Exclusive = false;
		    this.m_startDateTimePicker.ForeColor = System.Drawing.Color.Navy;
		    this.m_startDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
		    this.m_startDateTimePicker.HasError = false;
		    this.m_startDateTimePicker.Name = "m_startDateTimePicker";
		    this.m_startDateTimePicker.Offline = false;
		    this.m_startDateTimePicker.ShowUpDown = true;
		    this.m_startDateTimePicker.ToolTip = "";
		    this.m_startDateTimePicker.ValueChanged += new System.EventHandler(this.m_startDateTimePicker_ValueChanged);
		    this.m_startDateTimePicker.Validating += new System.ComponentModel.CancelEventHandler(this.m_startDateTimePicker_Validating);
		    // 
		    // label2
		    // 
		    resources.ApplyResources( this.label2, "label2" );
		    this.label2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
		    this.label2.ConsoleBackStyle = BackgroundStyleType.LIST_BOX;
		    this.label2.ConsoleFontStyle = FontStyleType.DEFAULTBULLET;
		    this.label2.DecimalPlaces = -1;
		    this.label2.Exclusive = false;
		    this.label2.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
		    this.label2.Name = "label2";
		    this.label2.NumericFormat = ConsoleLabel.NumericFormatEnum.STRING_FIELD;
		    this.label2.Offline = false;
		    this.label2.WordWrap = false;
		    // 
		    // filenameTextBox
		    // 
		    resources.ApplyResources( this.filenameTextBox, "filenameTextBox" );
		    this.filenameTextBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
		    this.filenameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		    this.filenameTextBox.ConsoleBackStyle = BackgroundStyleType.LIST_BOX;
		    this.filenameTextBox.ConsoleFontStyle = FontStyleType.DEFAULTTEXT;
		    this.filenameTextBox.Exclusive = false;
		    this.filenameTextBox.ForeColor = System.Drawing.Color.Navy;
		    this.filenameTextBox.HasError = false;
		    this.filenameTextBox.InitializationType = ConsoleTextBox.InitializationTypeEnum.STRING;
		    this.filenameTextBox.InvariantText = "";
		    this.filenameTextBox.IsSimpleText = true;
		    this.filenameTextBox.Name = "filenameTextBox";
		    this.filenameTextBox.OffIsZero = false;
		    this.filenameTextBox.Offline = false;
		    this.filenameTextBox.ReadOnly = true;
		    this.filenameTextBox.ToolTip = "";
		    this.filenameTextBox.ValidationElement = null;
		    this.filenameTextBox.ValidationSchema = null;
		    this.filenameTextBox.ValidationXPath = null;
		    this.filenameTextBox.Value = ((float)(0));
		    // 
		    // label1
		    // 
		    resources.ApplyResources( this.label1, "label1" );
		    this.label1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
		    this.label1.ConsoleBackStyle = BackgroundStyleType.LIST_BOX;
		    this.label1.ConsoleFontStyle = FontStyleType.DEFAULTBULLET;
		    this.label1.DecimalPlaces = -1;
		    this.label1.Exclusive = false;
		    this.label1.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
		    this.label1.Name = "label1";
		    this.label1.NumericFormat = ConsoleLabel.NumericFormatEnum.STRING_FIELD;
		    this.label1.Offline = false;
		    this.label1.WordWrap = false;
		    // 
		    // browseButton
		    // 
		    resources.ApplyResources( this.browseButton, "browseButton" );
		    this.browseButton.BackColor = System.Drawing.Color.GreenYellow;
		    this.browseButton.ConsoleBackStyle = BackgroundStyleType.DEFAULT;
		    this.browseButton.ConsoleFontStyle = FontStyleType.BLACKTEXT;
		    this.browseButton.Exclusive = false;
		    this.browseButton.ForeColor = System.Drawing.Color.Black;
		    this.browseButton.HasError = false;
		    this.browseButton.Name = "browseButton";
		    this.browseButton.Offline = false;
		    this.browseButton.ToolTip = "";
		    this.browseButton.UseVisualStyleBackColor = false;
		    this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
		    // 
		    // saveFileDialog1
		    // 
		    resources.ApplyResources( this.saveFileDialog1, "saveFileDialog1" );
		    // 
		    // groupBox1
		    // 
		    resources.ApplyResources( this.groupBox1, "groupBox1" );
		    this.groupBox1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
		    this.groupBox1.ConsoleBackStyle = BackgroundStyleType.LIST_BOX;
		    this.groupBox1.ConsoleFontStyle = FontStyleType.DEFAULTBULLET;
		    this.groupBox1.Controls.Add(this.m_startDateTimePicker);
		    this.groupBox1.Controls.Add(this.label2);
		    this.groupBox1.Controls.Add(this.m_endDateTimePicker);
		    this.groupBox1.Controls.Add(this.label3);
		    this.groupBox1.Controls.Add(this.m_trackBarStart);
		    this.groupBox1.Controls.Add(this.m_trackBarEnd);
		    this.groupBox1.Exclusive = false;
		    this.groupBox1.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
		    this.groupBox1.Name = "groupBox1";
		    this.groupBox1.Offline = false;
		    this.groupBox1.TabStop = false;
		    this.groupBox1.ToolTip = "";
		    // 
		    // label4
		    // 
		    this.label4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
		    this.label4.ConsoleBackStyle = BackgroundStyleType.LIST_BOX;
		    this.label4.ConsoleFontStyle = FontStyleType.DEFAULTBULLET;
		    this.label4.DecimalPlaces = -1;
		    this.label4.Exclusive = false;
		    resources.ApplyResources( this.label4, "label4" );
		    this.label4.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
		    this.label4.Name = "label4";
		    this.label4.NumericFormat = ConsoleLabel.NumericFormatEnum.STRING_FIELD;
		    this.label4.Offline = false;
		    this.label4.WordWrap = false;
            // 
            // clearButton
            // 
            resources.ApplyResources(this.clearButton, "clearButton");
            this.clearButton.Name = "clearButton";
            this.clearButton.UseVisualStyleBackColor = true;
            this.clearButton.Click += new System.EventHandler(this.clearButton_Click);
            // 
            // toggleButton
            // 
            resources.ApplyResources(this.toggleButton, "toggleButton");
            this.toggleButton.Name = "toggleButton";
            this.toggleButton.UseVisualStyleBackColor = true;
            this.toggleButton.Click += new System.EventHandler(this.toggleButton_Click);
            // 
		    // SaveAsForm
		    // 
		    this.AcceptButton = this.okButton;
		    this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
		    this.CancelButton = this.cancelButton;
		    resources.ApplyResources( this, "$this" );
		    this.ControlBox = false;
            this.Controls.Add(this.toggleButton);
            this.Controls.Add(this.clearButton);
		    this.Controls.Add(this.label4);
		    this.Controls.Add(this.groupBox1);
		    this.Controls.Add(this.browseButton);
		    this.Controls.Add(this.label1);
		    this.Controls.Add(this.filenameTextBox);
		    this.Controls.Add(this.okButton);
		    this.Controls.Add(this._channelListBox);
		    this.Controls.Add(this.cancelButton);
		    this.MaximizeBox = false;
		    this.MinimizeBox = false;
		    this.Name = "SaveAsForm";
		    this.ShowInTaskbar = false;
		    this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
		    this.Load += new System.EventHandler(this.SaveAsForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this._channelListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_trackBarEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_endDateTimePicker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_trackBarStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_startDateTimePicker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filenameTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.browseButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.label4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
		    this.ResumeLayout(false);
            this.PerformLayout();
        }
	    #endregion

	    #region event handlers

	    private void SaveAsForm_Load(object sender, System.EventArgs e)
	    {
		    if (_grobs != null)
		    {
			    foreach (ElveZa.TalriLia.Grob g in _grobs)
			    {
				    ElveZa.TalriLia.GrCurve curve = g as
					    ElveZa.TalriLia.GrCurve;
				    if (curve != null)
					    _channelListBox.Items.Add(curve.infoLabel, g.visible );
			    }
			    if (_channelListBox.Items.Count > 0)
				    _channelListBox.SelectedIndex = 0;
		    }

		    blockTrackbarStartCallback = true;
		    blockTrackbarEndCallback = true;

		    // Bounds are first widened so that the narrower MinDate, MaxDate and Value assignments
		    // below do not clash with bounds left from the designer.
		    m_startDateTimePicker.MinDate = m_endDateTimePicker.MinDate = new DateTime(1900, 1, 1);
		    m_startDateTimePicker.MaxDate = m_endDateTimePicker.MaxDate = new DateTime(9998, 12, 31);
		    m_trackBarEnd.Minimum = m_trackBarStart.Minimum = 0;
		    m_trackBarEnd.Maximum = m_trackBarStart.Maximum = System.Int32.MaxValue;
		
		    TimeSpan oneSec = new TimeSpan(0, 0, 1); // 1 second (time units of trackbars)
		
		    // Start time

		    m_startDateTimePicker.MinDate = m_earliest;
		    // Start may go no later than one second before latest, which leaves room for an end at
		    // least one second later; a range shorter than one second collapses both start bounds
		    // to earliest.
		    if (m_latest >= m_earliest + oneSec)
			    m_startDateTimePicker.MaxDate = m_latest - oneSec;  // So that trackbars work
		    else
			    m_startDateTimePicker.MaxDate = m_startDateTimePicker.MinDate;

		    // A start outside the picker bounds falls back to the earliest allowed time.
		    if (m_start >= m_startDateTimePicker.MinDate && m_start <= m_startDateTimePicker.MaxDate)
			    m_startDateTimePicker.Value = m_start;
		    else
			    m_startDateTimePicker.Value = m_startDateTimePicker.MinDate;
		
		    // End time.

		    m_endDateTimePicker.MinDate = m_earliest + oneSec; // So that trackbars work
		    if (m_latest >= m_earliest + oneSec)
			    m_endDateTimePicker.MaxDate = m_latest;
		    else
			    m_endDateTimePicker.MaxDate = m_endDateTimePicker.MinDate;

		    // An end outside the picker bounds falls back to the latest allowed time.
		    if (m_end >= m_endDateTimePicker.MinDate && m_end <= m_endDateTimePicker.MaxDate)
			    m_endDateTimePicker.Value = m_end;
		    else
			    m_endDateTimePicker.Value = m_endDateTimePicker.MaxDate;

		    // Setup sliders

		    TimeSpan totalTime = m_latest - m_earliest;
		    // Trackbar units are whole seconds from earliest. Example: a 30.5 s range rounds up to
		    // 31, so the start bar spans 0 to 30 and the end bar spans 1 to 31.
		    int totalTimeInSeconds = (int) Math.Ceiling(totalTime.TotalSeconds);
		    m_trackBarStart.Minimum = 0;
		    m_trackBarStart.Maximum = totalTimeInSeconds - 1;
		    m_trackBarEnd.Minimum = 1;
		    m_trackBarEnd.Maximum = totalTimeInSeconds;

		    TimeSpan thumb = m_start - m_earliest;
		    // The start thumb rounds down and the end thumb rounds up, so the bars cover the whole
		    // chosen interval; the start thumb is also capped at its maximum.
		    m_trackBarStart.Value = Math.Min((int) Math.Floor(thumb.TotalSeconds), m_trackBarStart.Maximum);
		    thumb = m_end - m_earliest;
		    m_trackBarEnd.Value = (int) Math.Ceiling(thumb.TotalSeconds);

		    blockTrackbarStartCallback = false;
		    blockTrackbarEndCallback = false;
	    }

	    /// <summary>
	    /// If the new value reaches the end thumb, this sets start to end minus one and returns
	    /// false. That assignment raises ValueChanged again, and the nested call passes the check
	    /// and updates the picker. Example: end at 20 and start dragged to 25 puts start at 19.
	    /// </summary>
	    private bool IsTrackBarStartValid(int newValue)
	    {
		    bool obscurePicker = false;

		    if (newValue >= m_trackBarEnd.Value)
			    obscurePicker = true;

		    if (obscurePicker)
			    m_trackBarStart.Value = m_trackBarEnd.Value - 1;

		    return !obscurePicker;
	    }

	    private  bool IsTrackBarEndValid(int newValue)
	    {
		    bool obscurePicker = false;  

		    if (newValue <= m_trackBarStart.Value)
			    obscurePicker = true;

		    if (obscurePicker)
			    m_trackBarEnd.Value = m_trackBarStart.Value + 1;

		    return !obscurePicker;
	    }

	    private void m_trackBarStart_ValueChanged(object sender, System.EventArgs e)
	    {
		    if (!blockTrackbarStartCallback)
		    {
			    if (IsTrackBarStartValid(m_trackBarStart.Value))
			    {
				    // The trackbar value is a count of seconds, and the resulting time is then
				    // clamped to the start picker's bounds.
				    TimeSpan milliSeconds = new TimeSpan(0, 0, 0, m_trackBarStart.Value);
				    DateTime newTrackBarValue = m_earliest + milliSeconds;

				    if (newTrackBarValue < m_startDateTimePicker.MinDate)
					    newTrackBarValue = m_startDateTimePicker.MinDate;
				    if (newTrackBarValue > m_startDateTimePicker.MaxDate)
					    newTrackBarValue = m_startDateTimePicker.MaxDate;

				    // While this flag is set, m_trackBarStart_ValueChanged ignores events caused
				    // by the picker assignment.
				    blockTrackbarStartCallback = true;
				    m_startDateTimePicker.Value = newTrackBarValue;
				    blockTrackbarStartCallback = false;
			    }
		    }
	    }

	    private void m_trackBarEnd_ValueChanged(object sender, System.EventArgs e)
	    {
		    if (!blockTrackbarEndCallback)
		    {
			    // Mirrors the start handler: an end thumb at or below the start thumb is pushed to
			    // start plus one, and the nested event updates the picker.
			    if (IsTrackBarEndValid(m_trackBarEnd.Value))
			    {
				    TimeSpan milliSeconds = new TimeSpan(0, 0, 0, m_trackBarEnd.Value);
				    DateTime newTrackBarValue = m_earliest + milliSeconds;

				    if (newTrackBarValue < m_endDateTimePicker.MinDate)
					    newTrackBarValue = m_endDateTimePicker.MinDate;
				    if (newTrackBarValue > m_endDateTimePicker.MaxDate)
					    newTrackBarValue = m_endDateTimePicker.MaxDate;

				    blockTrackbarEndCallback = true;
				    m_endDateTimePicker.Value = newTrackBarValue;
				    blockTrackbarEndCallback = false;
			    }
		    }
	    }

	    /// <summary>
	    /// Cancelling keeps focus on the picker while start is before earliest or not strictly
	    /// before end.
	    /// </summary>
	    private void m_startDateTimePicker_Validating(object sender, System.ComponentModel.CancelEventArgs e)
	    {
		    DateTime dateTime = m_startDateTimePicker.Value;
		    if (dateTime < m_earliest)
			    e.Cancel = true;
		    else if (dateTime >= m_endDateTimePicker.Value)
			    e.Cancel = true;
	    }

	    /// <summary>
	    /// Cancelling keeps focus on the picker while end is after latest or not strictly after
	    /// start.
	    /// </summary>
	    private void m_endDateTimePicker_Validating(object sender, System.ComponentModel.CancelEventArgs e)
	    {
		    DateTime dateTime = m_endDateTimePicker.Value;
		    if (dateTime > m_latest)
			    e.Cancel = true;
		    else if (dateTime  <= m_startDateTimePicker.Value)
			    e.Cancel = true;
	    }

	    private void m_endDateTimePicker_ValueChanged(object sender, System.EventArgs e)
	    {
		    if (!blockTrackbarStartCallback)
		    {
			    // A time before earliest maps to thumb 0; end rounds up, as in Load. Example: 12.4
			    // s after earliest gives 13.
			    TimeSpan newTime = m_endDateTimePicker.Value - m_earliest;
			    if (newTime.TotalSeconds < 0)
				    newTime = new TimeSpan(0);

			    blockTrackbarEndCallback = true;
			    m_trackBarEnd.Value = (int) Math.Ceiling(newTime.TotalSeconds);
			    blockTrackbarEndCallback = false;
		    }
	    }

	    private void m_startDateTimePicker_ValueChanged(object sender, System.EventArgs e)
	    {
		    // This handler tests the end flag and the end picker handler tests the start flag;
		    // each sets the start or end flag around its own trackbar write.
		    if (!blockTrackbarEndCallback)  // Use paired blocks for start/end trackbar callbacks.
		    {
			    TimeSpan newTime = m_startDateTimePicker.Value - m_earliest;
			    if (newTime.TotalSeconds < 0)
				    newTime = new TimeSpan(0);

			    blockTrackbarStartCallback = true;
			    // Start rounds down, so 12.4 s after earliest gives 12.
			    m_trackBarStart.Value = (int) Math.Floor(newTime.TotalSeconds);
			    blockTrackbarStartCallback = false;
		    }
	    } // m_startDateTimePicker_ValueChanged


	    private void browseButton_Click(object sender, System.EventArgs e)
	    {
		    // The file name box is read-only, so a file chosen here is the only way the name gets
		    // set; choosing one also enables OK.
		    if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
		    {
			    String filename = saveFileDialog1.FileName;
			    this.filenameTextBox.Text = filename;
			    okButton.Enabled = true;
		    }
	    }

	    private void okButton_Click(object sender, System.EventArgs e)
	    {
		    // With no name, a message is shown and DialogResult is left unset, so the dialog stays
		    // open.
		    if ( filenameTextBox.Text != null && filenameTextBox.Text != string.Empty)
		    {
			    DialogResult = System.Windows.Forms.DialogResult.OK;
		    }
		    else
		    {
			    System.Windows.Forms.MessageBox.Show
				    (Resources.GetString( "PlotControl_SelectFilename")
				    , Resources.GetString("PlotControl_ErrorCaption")
				    , System.Windows.Forms.MessageBoxButtons.OK
				    , System.Windows.Forms.MessageBoxIcon.Hand);
		    }
	    }

	    #endregion

	    #region public things

	    /// <summary>
	    /// Start and End are read from the pickers each time, so they return whatever value the
	    /// pickers hold when called.
	    /// </summary>
	    public DateTime Start
	    {
		    get { return m_startDateTimePicker.Value; }
	    }

	    public DateTime End
	    {
		    get { return m_endDateTimePicker.Value; }
	    }
            
	    public String Filename
	    {
		    get { return filenameTextBox.Text; }
	    }

	    public String[] Channels
	    {
		    get
		    {
			    // The array is sized to the checked count and filled by walking every row, mapping
			    // each checked row to its curve id.
			    String[] channels = new string[this._channelListBox.CheckedItems.Count];
			    int j = 0;
			    int count = this._channelListBox.Items.Count;
			    for (int i = 0; i < count; i++)
			    {
				    if (this._channelListBox.GetItemChecked(i))
				    {
					    channels[j++] = CurveAt(i).id;
				    }
			    }
			    return channels;
		    }
	    }

        #endregion

        #region Private methods
        /// <summary>
        /// Returns the curve object shown at the given list row.
        /// </summary>
        private ElveZa.TalriLia.Grob CurveAt(int row)
        {
            // Counts only GrCurve entries, in the same order Load added rows, so row n maps to the
            // n-th GrCurve. Example: entries curve, other, curve with row 1 return the third
            // entry; a row past the last curve returns null.
            foreach (ElveZa.TalriLia.Grob g in _grobs)
            {
                if (g is ElveZa.TalriLia.GrCurve && row-- == 0)
                    return g;
            }
            return null;
        }

        private void clearButton_Click(object sender, EventArgs e)
        {
            // Unchecks every row.
            for (int i = 0; i < _channelListBox.Items.Count; i++) _channelListBox.SetItemChecked(i, false);
        }

        private void toggleButton_Click(object sender, EventArgs e)
        {
            // Inverts the checked state of each row.
            for (int i = 0; i < _channelListBox.Items.Count; i++)
            {
                bool status = _channelListBox.GetItemChecked(i);
                _channelListBox.SetItemChecked(i, !status);
            }
        }

        #endregion
    } // class SaveAsForm
} // namespace ElveZa
