/*
 * Dialog for a plot's settings: an optional Time Range tab chooses a window width in minutes and a
 * start offset in seconds between oldest and newest limits, a plot tab edits grid settings, and
 * one tab per instrument role or model lists channels with visibility checkboxes over a property
 * grid. The caller constructs it, supplies plot and channel settings, start style and limits, then
 * shows it; Load fills the channel lists and OK writes checks and duration back. Change handlers
 * keep the hour and minute boxes and both sliders in step through m_duration,
 * m_customStartTimeMinutes and the limits.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Specialized;
using System.Globalization;
using System.Threading;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using ElveZa;
using ElveZa.TalriLia;
using ElveZa.Remote;
using Crownwood.DotNetMagic.Controls;

namespace
 ElveZa
{
	/// <remarks>
	/// Summary description for PropertiesDialog.
	/// </remarks>
	public class PropertiesDialog : ConsoleForm
	{
		/// <summary>
		/// Set once by the bool constructor. Every member that touches the time controls checks it
		/// first, because those controls exist only after CreateTimeTab has run.
		/// </summary>
		private bool _showTimes = false;                 // Determine whether Time Range tab should be showed.


		/// <summary>
		/// These three fields hold the help context that PropertiesDialog_Activated passes by ref
		/// to F1HelpFilter.GetHelpID. PropertiesDialog_Deactivate passes them back to
		/// SetPreviousHelpID.
		/// </summary>
		private string filename;
		private string keyword;
		private string chmfilename;

		#region definitions
		/// <summary>
		/// Per-channel data processing choice. Values start at 1, so a zero value names no member;
		/// ChannelProperties defaults to Sampled.
		/// </summary>
		public enum CompressionType
		{
			Sampled = 1,
			Extreme = 2
		}

		/// <summary>
		/// Grid line style for the plot. None is 0, so a freshly built PlotProperties reports None.
		/// </summary>
		public enum GridStyle
		{
			None = 0, Dash = 1, DashDot = 2, DashDotDot = 3, Dot = 4, Solid = 5
		}

		/// <summary>
		/// How the window start is placed. SetWindowPosition puts Earliest at slider 0, Latest at
		/// the slider Maximum, and Custom at the stored minute offset converted to seconds.
		/// </summary>
		public enum StartStyle
		{
			Earliest = 0, Latest = 1, Custom = 2
		}



		/// <summary>
		/// Plot-wide settings shown in m_plotPropertiesGrid. The Category and Description
		/// attributes decide how the grid groups each property and what help text it shows.
		/// </summary>
		public class PlotProperties
		{
			/// <summary>
			/// Backing field for Style; it starts as GridStyle.None.
			/// </summary>
			GridStyle m_gridStyle;

			bool m_gridLinesPerMinorTick;


			public PlotProperties()
			{
			}
			[Category("Grid"),
			Description("Controls how grid is drawn.")]
			public GridStyle Style
			{
				get
				{
					return m_gridStyle;
				}
				set
				{
					m_gridStyle = value;
				}
			}

			[Category("Grid"),
			Description("Controls how grid is drawn.")]
			public bool GridLinesPerMinorTick
			{
				get
				{
					return m_gridLinesPerMinorTick;
				}
				set
				{
					m_gridLinesPerMinorTick = value;
				}
			}

			/// <summary>
			/// Reads nothing from info, so an instance built here keeps its defaults: Style None
			/// and GridLinesPerMinorTick false.
			/// </summary>
			public PlotProperties(SerializationInfo info, StreamingContext context)
			{
			}

			/// <summary>
			/// Adds one entry per member returned by FormatterServices.GetSerializableMembers,
			/// keyed by the field name. Each value is the field's current content, read by
			/// reflection.
			/// </summary>
			public void GetObjectData(SerializationInfo info, StreamingContext context)
			{
				MemberInfo[] Fields = FormatterServices.GetSerializableMembers(GetType(), context);
				foreach (FieldInfo field in Fields)
				{
					info.AddValue(field.Name, field.GetValue(this));
				}
			}
		}
		#endregion



		/// <summary>
		/// Settings for one plotted channel. They are edited in a channel tab's property grid and
		/// listed by LocalName in that tab's checked list. Defaults are Sampled processing,
		/// autoscale on, a manual range of -5 to 5, a blue line and visible. The visible flag
		/// tracks the checkbox and is written back on OK.
		/// </summary>
		public class ChannelProperties
		{
			/// <summary>
			/// The defaults below apply to both constructors. Only the name differs between them.
			/// </summary>
			CompressionType m_compressionType = CompressionType.Sampled;		// sampled
			bool m_bAutoscale = true;
			/// <summary>
			/// Manual range bounds, -5 and 5 by default, exposed as manualMaxScale and
			/// manualMinScale.
			/// </summary>
			float m_maxScale = 5.0f;
			float m_minScale = -5.0f;
			Color m_lineColor = Color.Blue;
			string m_name = "";
			/// <summary>
			/// ListChannels reads this to set each item's initial check. GetDataChannelsPage
			/// overwrites it from the list when OK is pressed.
			/// </summary>
			bool m_visible = true;

			/// <summary>
			/// The name given here becomes the grid's read-only name row. LocalName, the label in
			/// the list, stays empty until SetChannelProperties copies the curve's infoLabel into
			/// it.
			/// </summary>
			public ChannelProperties(string name)
			{
				m_name = name;
			}

			/// <summary>
			/// Leaves the name empty. XmlSerializer needs a parameterless constructor to build
			/// instances.
			/// </summary>
			public ChannelProperties()
			{
			}
			[Category("Data Processing"),
			Description("Controls How data is processed.")]
			public CompressionType dataProcessing
			{
				get
				{
					return m_compressionType;
				}
				set
				{
					m_compressionType = value;
				}
			}
			[Category("Scaling"),
			Description("Scale the graph based on the min and max data.")]
			public bool autoscale
			{
				get
				{
					return m_bAutoscale;
				}
				set
				{
					m_bAutoscale = value;
				}
			}
			[Category("Scaling"),
			Description("Minimum manual scale.")]
			public float manualMinScale
			{
				get
				{
					return m_minScale;
				}
				set
				{
					m_minScale = value;
				}
			}
			[Category("Scaling"),
			Description("Maximum manual scale.")]
			public float manualMaxScale
			{
				get
				{
					return m_maxScale;
				}
				set
				{
					m_maxScale = value;
				}
			}

			/// <summary>
			/// Hidden from the property grid because the tab's checked list box edits it instead.
			/// </summary>
			[Browsable(false)]
			public bool visible
			{
				get
				{
					return m_visible;
				}
				set
				{
					m_visible = value;
				}
			}

			/// <summary>
			/// XmlIgnore keeps XmlSerializer away from the Color value; xmlLineColor carries the
			/// color as text instead.
			/// </summary>
			[Category("Color"),
			Description("Line color."),
			XmlIgnore()]
			public Color lineColor
			{
				get
				{
					return m_lineColor;
				}
				set
				{
					m_lineColor = value;
				}
			}

			/// <summary>
			/// Text form of lineColor for XML serialization, hidden from the grid by
			/// Browsable(false).
			/// </summary>
			[Browsable(false)]
			public string xmlLineColor
			{
				get
				{
					// A named color round-trips by its name, e.g. Color.Blue gives "Blue". Any
					// other color gives decimal "A:R:G:B", e.g. alpha 255 with red 10, green 20,
					// blue 30 gives "255:10:20:30".
					if (m_lineColor.IsNamedColor)
						return m_lineColor.Name;
					else
						return string.Format("{0}:{1}:{2}:{3}",
							m_lineColor.A, m_lineColor.R,
							m_lineColor.G, m_lineColor.B);
				}
				set
				{
					// One part is read as a color name; four parts are read as alpha, red, green
					// and blue. Any other part count leaves the color unchanged. int.Parse throws
					// on a non-numeric part, and Color.FromArgb throws when a part lies outside 0
					// to 255, e.g. "255:300:0:0".
					string[] color = value.Split(new char[] { ':' });
					if (color.Length == 1)
						m_lineColor = Color.FromName(color[0]);
					else if (color.Length == 4)
						m_lineColor = Color.FromArgb(
							int.Parse(color[0]),
							int.Parse(color[1]),
							int.Parse(color[2]),
							int.Parse(color[3]));
				}
			}

			/// <summary>
			/// ReadOnly stops the grid from editing the name. ParenthesizePropertyName shows the
			/// row name in parentheses.
			/// </summary>
			[Category("Description"),
			Description("Channel name"),
			ParenthesizePropertyName(true),
			ReadOnly(true)]
			public string name
			{
				get
				{
					return m_name;
				}
				set
				{
					m_name = value;
				}
			}

			/// <summary>
			/// Reads nothing from info, so the result keeps the field defaults and an empty name.
			/// </summary>
			public ChannelProperties(SerializationInfo info, StreamingContext context)
			{
			}

			/// <summary>
			/// Same field-by-field copy as PlotProperties.GetObjectData, applied to this class's
			/// fields.
			/// </summary>
			public void GetObjectData(SerializationInfo info, StreamingContext context)
			{
				MemberInfo[] Fields = FormatterServices.GetSerializableMembers(GetType(), context);
				foreach (FieldInfo field in Fields)
				{
					info.AddValue(field.Name, field.GetValue(this));
				}
			}

			/// <summary>
			/// Label for the channel. The list box shows it, and both FindStringExact and the
			/// selection handler match on it. With equal labels in one tab, GetDataChannelsPage
			/// gives every such channel the first item's check state, and the grid shows the last
			/// match iterated.
			/// </summary>
			private string localName = "";

			public string LocalName
			{
				get
				{
					return localName;
				}
				set
				{
					localName = value;
				}
			}
		}

		/// <summary>
		/// Controls and channel map for one channel tab: a checked list above a property grid, with
		/// a splitter between them. The list box Name is set to the tab's key in m_tabData, which
		/// is how the parent's list handlers find this object again from the sender.
		/// </summary>
		private class TabData
		{
			public Crownwood.DotNetMagic.Controls.TabPage m_tabPage;
			public ConsolePropertyGrid
				m_propertyGrid;
			public Splitter
				m_splitter;
			public ConsoleCheckedListBox m_channelListBox;
			/// <summary>
			/// Maps curve id to ChannelProperties. SetChannelProperties fills it; get_properties,
			/// ListChannels, GetDataChannelsPage and the selection handler read it.
			/// </summary>
			public IDictionary m_channelProperties;

			PropertiesDialog m_parent;

			/// <summary>
			/// keyName becomes the list box Name. It must equal the key this object is stored under
			/// in m_tabData, as CreateTabPage ensures.
			/// </summary>
			public TabData(PropertiesDialog parent, string name, string keyName)
			{

				m_parent = parent;
				Initialize(name, keyName);
			}

			/// <summary>
			/// Creates the four parts and lays out the page between SuspendLayout and
			/// ResumeLayout(false). Title is the visible tab caption.
			/// </summary>
			private void Initialize(string name, string keyName)
			{
				m_propertyGrid = new ConsolePropertyGrid();
				m_tabPage = new Crownwood.DotNetMagic.Controls.TabPage();
				m_splitter = new Splitter();
				m_channelListBox = new ConsoleCheckedListBox();
				// Starts with room for 8 entries. HybridDictionary switches from a list to a
				// hashtable as it grows.
				m_channelProperties = new HybridDictionary(8);

				m_tabPage.SuspendLayout();
				//
				// m_propertyGrid
				//
				m_propertyGrid.Anchor = AnchorStyles.Top | AnchorStyles.Left;
				m_propertyGrid.BackColor = ConsoleStyles.GetColor(BackgroundStyleType.ControlLightLight);
				m_propertyGrid.CommandsBackColor = ConsoleStyles.GetColor(BackgroundStyleType.ControlLightLight);
				m_propertyGrid.CommandsForeColor = Color.Navy;
				m_propertyGrid.CommandsVisibleIfAvailable = true;
				m_propertyGrid.ConsoleBackStyle = BackgroundStyleType.ControlLightLight;
				m_propertyGrid.ConsoleFontStyle = FontStyleType.GeneralContent;
				m_propertyGrid.Dock = DockStyle.Bottom;
				m_propertyGrid.Enabled = true;
				m_propertyGrid.Exclusive = false;
				m_propertyGrid.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
				m_propertyGrid.ForeColor = Color.Navy;
				m_propertyGrid.HelpBackColor = System.Drawing.Color.WhiteSmoke;
				m_propertyGrid.HelpVisible = false;
				m_propertyGrid.LargeButtons = false;
				m_propertyGrid.LineColor = System.Drawing.Color.Gainsboro;
				m_propertyGrid.Location = new System.Drawing.Point(0, 199);
				m_propertyGrid.Name = "propertyGrid";
				m_propertyGrid.Offline = false;
				m_propertyGrid.PropertySort = PropertySort.Categorized;
				m_propertyGrid.Size = new System.Drawing.Size(408, 192);
				m_propertyGrid.TabIndex = 2;
				m_propertyGrid.Text = "propertyGrid";
				m_propertyGrid.ToolbarVisible = false;
				m_propertyGrid.ToolTip = "";
				m_propertyGrid.ViewBackColor = ConsoleStyles.GetColor(BackgroundStyleType.ControlLightLight);
				m_propertyGrid.ViewForeColor = Color.Navy;
				//
				// m_tabPage
				//
				m_tabPage.Anchor = AnchorStyles.Top | AnchorStyles.Left;
				m_tabPage.Controls.Add(m_splitter);
				m_tabPage.Controls.Add(m_channelListBox);
				m_tabPage.Controls.Add(m_propertyGrid);
				m_tabPage.Dock = DockStyle.None;
				m_tabPage.Enabled = true;
				m_tabPage.ImeMode = System.Windows.Forms.ImeMode.Inherit;
				m_tabPage.InactiveBackColor = System.Drawing.Color.Empty;
				m_tabPage.InactiveTextBackColor = System.Drawing.Color.Empty;
				m_tabPage.InactiveTextColor = System.Drawing.Color.Empty;
				m_tabPage.Location = new System.Drawing.Point(0, 25);
				m_tabPage.Name = "tabPage";
				m_tabPage.SelectBackColor = System.Drawing.Color.Empty;
				m_tabPage.Selected = false;
				m_tabPage.SelectTextBackColor = System.Drawing.Color.Empty;
				m_tabPage.SelectTextColor = System.Drawing.Color.Empty;
				m_tabPage.Size = new System.Drawing.Size(408, 391);
				m_tabPage.TabIndex = 4;
				m_tabPage.Title = name;
				//
				// splitter
				//
				m_splitter.Dock = DockStyle.Bottom;
				m_splitter.Location = new System.Drawing.Point(0, 196);
				m_splitter.Name = "splitter";
				m_splitter.Size = new System.Drawing.Size(408, 3);
				m_splitter.TabIndex = 3;
				m_splitter.TabStop = false;
				//
				// listBox
				//
				m_channelListBox.Anchor = AnchorStyles.Top | AnchorStyles.Left;
				m_channelListBox.BackColor = ConsoleStyles.GetColor(BackgroundStyleType.ControlLightLight);
				// CheckOnClick lets a single click toggle an item. The parent's ItemCheck handler
				// then undoes toggles whose click falls outside the checkbox square.
				m_channelListBox.CheckOnClick = true;
				m_channelListBox.ConsoleBackStyle = BackgroundStyleType.ControlLightLight;
				m_channelListBox.ConsoleFontStyle = FontStyleType.GeneralContent;
				m_channelListBox.Dock = DockStyle.Fill;
				m_channelListBox.Exclusive = false;
				m_channelListBox.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
				m_channelListBox.ForeColor = Color.Navy;
				m_channelListBox.Location = new System.Drawing.Point(0, 0);
				m_channelListBox.Name = keyName;
				m_channelListBox.Offline = false;
				m_channelListBox.Size = new System.Drawing.Size(408, 199);
				m_channelListBox.TabIndex = 0;
				m_channelListBox.ToolTip = "";
				// Both handlers live on the parent dialog and locate this tab through the sender's
				// Name.
				m_channelListBox.SelectedIndexChanged += new EventHandler(m_parent.channelListBox_SelectedIndexChanged);
				m_channelListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(m_parent.channelListBox_ItemCheck);
				// Sorting orders items by LocalName, not by insertion order, so list indexes do
				// not follow m_channelProperties. All lookups therefore go by label.
				m_channelListBox.Sorted = true;

				m_tabPage.ResumeLayout(false);
			}
		}

		private ConsoleButton okButton;
		private ConsoleButton cancelButton;
		/// <summary>
		/// Window width in minutes. Duration, the up-down handlers and GetDataTimeRangePage each
		/// keep it within the width slider's 1 to 5760 range.
		/// </summary>
		private int m_duration;
		/// <summary>
		/// Limits of the data. Both stay at default DateTime, with Ticks 0, until SetTimeLimits
		/// runs; hoursValue_ValueChanged checks this before repositioning. SetTimeLimits drops
		/// their seconds unless StartType is Latest.
		/// </summary>
		private System.DateTime m_oldest;
		private System.DateTime m_newest;
		/// <summary>
		/// Custom start as whole minutes after m_oldest. SetWindowPosition multiplies it by 60 for
		/// the slider and may clamp it. timeWindowPosition_ValueChanged stores slider seconds
		/// divided by 60 back here.
		/// </summary>
		private int m_customStartTimeMinutes = 1;
		private Crownwood.DotNetMagic.Controls.TabPage timeRangeTab;
		/// <summary>
		/// Channel tabs keyed by role ID or model name. The same string is also that tab's list box
		/// Name.
		/// </summary>
		private System.Collections.IDictionary m_tabData =new HybridDictionary(6);
		private ConsoleGroupBox groupBox1;
		private TrackBar timeWindowWidth;
		private ConsoleNumericUpDown minutesValue;
		private ConsoleNumericUpDown hoursValue;
		private ConsoleLabel label2;
		private ConsoleLabel label1;
		private ConsoleGroupBox groupBox2;
		private ConsoleLabel updated;
		private ConsoleLabel windowTo;
		private ConsoleLabel label8;
		private ConsoleLabel label7;
		private ConsoleLabel windowFrom;
		private System.Windows.Forms.TrackBar timeWindowPosition;
		private ConsoleRadioButton m_latestStart;
		private ConsoleRadioButton m_earliestStart;
		private ConsoleTabControl m_tabControl;
		private Crownwood.DotNetMagic.Controls.TabPage plotPropertiesPage;
		private System.Windows.Forms.PropertyGrid m_plotPropertiesGrid;

		/// <summary>
		/// Object shown in m_plotPropertiesGrid; assigning AllPlotProperties replaces it and
		/// rebinds the grid.
		/// </summary>
		private PlotProperties m_plotProperties = new PlotProperties();

		private ConsoleButton helpButton;
		/// <summary>
		/// Left null here, so Dispose disposes nothing through it unless it is assigned.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Runs only InitializeComponent. It creates neither tab, so _showTimes stays false,
		/// m_plotPropertiesGrid stays null, and AcceptButton and CancelButton are not set.
		/// </summary>
		public PropertiesDialog()
		{
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
			}
			catch (Exception ex)
			{
				// Construction errors go to TraceLog.WriteException and are not rethrown, so a
				// partly built form is still returned to the caller.
				TraceLog.WriteException(ex);
			}
		}

		// Constructer with flag to determine whether show Time Range tab.
		public PropertiesDialog(bool showTimes)
		{
			try
			{
				// Stored before InitializeComponent because the steps that follow branch on it.
				_showTimes = showTimes;
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

				// Enter presses okButton and Escape presses cancelButton.
				AcceptButton = okButton;
				CancelButton = cancelButton;

				ConsoleStyles.ChangeBackground(m_tabControl, BackgroundStyleType.ControlLightLight);
				// The time tab is created first, so it becomes the first page and opens selected.
				// Without it, the plot tab is the first tab after InitializeComponent and opens
				// selected.
				if (_showTimes == true)
				{
					CreateTimeTab();
					CreatePlotPropertiesTab();
					m_tabControl.SelectedTab = timeRangeTab;
				}
				else
				{
					CreatePlotPropertiesTab();
					m_tabControl.SelectedTab = plotPropertiesPage;
				}
				// The grid shows the default PlotProperties until AllPlotProperties is assigned.
				m_plotPropertiesGrid.SelectedObject = m_plotProperties;
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		/// <summary>
		/// Builds the format for the From and To labels from the UI culture. The names zh-CHS and
		/// en are mapped to zh-CN and en-US before CultureInfo.CreateSpecificCulture; any other
		/// name is passed as it is. A Custom start uses the short time pattern and the other styles
		/// the long one, so only the latter show seconds.
		/// </summary>
		private string DateTimeFormat
		{
			get
			{
				string name = Thread.CurrentThread.CurrentUICulture.Name;
				CultureInfo culture = null;
				if (name == "zh-CHS")
					culture = CultureInfo.CreateSpecificCulture("zh-CN");
				else if (name == "en")
					culture = CultureInfo.CreateSpecificCulture("en-US");
				else
					culture = CultureInfo.CreateSpecificCulture(name);

				DateTimeFormatInfo dtfi = culture.DateTimeFormat;
				// In en-US, for example, Custom gives "dddd, MMMM d, yyyy, h:mm tt" and the other
				// styles give "dddd, MMMM d, yyyy, h:mm:ss tt".
				string format;
				if (StartType == StartStyle.Custom)
					format = dtfi.LongDatePattern.ToString() + ", " + dtfi.ShortTimePattern.ToString();
				else
					format = dtfi.LongDatePattern.ToString() + ", " + dtfi.LongTimePattern.ToString();

				return format;
			}
		}

		/// <summary>
		/// The setter swaps the object in the grid and reselects the first page: the time tab when
		/// it exists, otherwise the plot tab.
		/// </summary>
		public PlotProperties AllPlotProperties
		{
			get
			{
				return m_plotProperties;
			}
			set
			{
				m_plotProperties = value;
				m_plotPropertiesGrid.SelectedObject = m_plotProperties;
				//
				// Select the page
				//
				if (_showTimes == true)
					m_tabControl.SelectedTab = timeRangeTab;
				else
					m_tabControl.SelectedTab = plotPropertiesPage;
			}
		}

		/// <summary>
		/// Without the time tab, the setter does nothing and the getter keeps returning the last
		/// stored value, 0 initially.
		/// </summary>
		public int Duration
		{
			get
			{
				return m_duration;
			}
			set
			{
				if (_showTimes)
				{
					if (value < timeWindowWidth.Minimum)
					{
						value = timeWindowWidth.Minimum;
					}
					if (value > timeWindowWidth.Maximum)
					{
						value = timeWindowWidth.Maximum;
					}

					m_duration = value;

					// The value, already clamped to the width slider's range, is split across the
					// controls. For example, 150 gives 2 hours and 30 minutes, and 7000 is cut to
					// 5760, which gives 96 hours and 0 minutes. These writes raise the controls'
					// change handlers, which can move the window position.
					hoursValue.Value = value / 60;
					minutesValue.Value = (value % 60);
					timeWindowWidth.Value = value;
				}
			}
		}

		/// <summary>
		/// Minutes after m_oldest for a Custom start. SetWindowPosition reads it and may clamp it,
		/// so it must be set before SetTimeLimits.
		/// </summary>
		public int CustomStartTime
		{
			get
			{
				return m_customStartTimeMinutes;
			}
			set
			{
				m_customStartTimeMinutes = value;
			}
		}

		/// <summary>
		/// Worked out from the radio buttons rather than stored. The result is Custom whenever
		/// neither button is checked, and always Custom when the time tab is absent.
		/// </summary>
		public StartStyle StartType
		{
			get
			{
				if (_showTimes)
				{
					if (m_earliestStart.Checked == true)
						return StartStyle.Earliest;
					else if (m_latestStart.Checked == true)
						return StartStyle.Latest;
				}

				return StartStyle.Custom;
			}
			set
			{
				// The setter only changes the checks and the visibility of the updated label,
				// which is shown for Latest alone. The slider moves later, when SetTimeLimits
				// calls SetWindowPosition.
				if (_showTimes)
				{
					switch (value)
					{
						case StartStyle.Earliest:
							m_earliestStart.Checked = true;
							m_latestStart.Checked = false;
							updated.Visible = false;
							break;
						case StartStyle.Latest:
							m_latestStart.Checked = true;
							m_earliestStart.Checked = false;
							updated.Visible = true;
							break;
						case StartStyle.Custom:
							m_earliestStart.Checked = false;
							m_latestStart.Checked = false;
							updated.Visible = false;
							break;
					}
				}
			}
		}

		/// <summary>
		/// Returns the limits as stored, so their seconds are already dropped unless StartType was
		/// Latest when SetTimeLimits ran.
		/// </summary>
		public void GetTimeLimits(out DateTime oldest, out DateTime newest)
		{
			oldest = m_oldest;
			newest = m_newest;
		}

		/// <summary>
		/// Stores the data limits and positions the slider for a window of windowSize minutes.
		/// StartType and CustomStartTime are read during the call, so they must be set first. When
		/// the start is not Latest, seconds are dropped, e.g. 10:15:42 becomes 10:15:00.
		/// </summary>
		public void SetTimeLimits(DateTime oldest, DateTime newest, int windowSize)
		{
			m_oldest = oldest;
			m_newest = newest;
			if (StartType != StartStyle.Latest)
			{
				m_oldest = new DateTime(oldest.Year, oldest.Month, oldest.Day, oldest.Hour, oldest.Minute, 0);
				m_newest = new DateTime(newest.Year, newest.Month, newest.Day, newest.Hour, newest.Minute, 0);
			}
			SetWindowPosition(windowSize);
		}

		/// <summary>
		/// Finds a channel's settings along the same path SetChannelProperties used to file them.
		/// It tries the role ID when the curve has a remote and that ID names a tab, otherwise the
		/// model name taken from the curve id. Returns null when no tab or no entry matches.
		/// </summary>
		public ChannelProperties get_properties(GrCurve curve)
		{
			ChannelProperties p = null;
			string roleID = null;
			if (curve.iRemote != null)
				roleID = GetRoleIDFromChannel(curve);
			// A role ID that is missing, or that names no tab, falls back to the model name.
			if (roleID == null || !m_tabData.Contains(roleID))
				roleID = GetModelFromChannel(curve.id);
			if (m_tabData.Contains(roleID))
			{
				TabData t = m_tabData[roleID] as TabData;
				if (t != null)
				{
					if (t.m_channelProperties.Contains(curve.id))
					{
						p = t.m_channelProperties[curve.id] as ChannelProperties;
					}
				}
			}
			return p;
		}

		/// <summary>
		/// Overload without a remote, so every curve is filed under its model name.
		/// </summary>
		public void SetChannelProperties(PlotDrawable2D plot, IDictionary channelProperties)
		{
			SetChannelProperties(plot, channelProperties, null);
		}

		/// <summary>
		/// Files each curve's settings under a tab named by role ID or model name, creating the tab
		/// on first use. The role ID is used only when iRemote is given and GetRoleIDFromChannel
		/// finds one. channelProperties must hold an entry for every curve id, because LocalName is
		/// set on it at once from curve.infoLabel. The tab stores the same objects, so edits made
		/// in the dialog appear in the caller's dictionary.
		/// </summary>
		public void SetChannelProperties(PlotDrawable2D plot, IDictionary channelProperties, IRemote iRemote)
		{
			ChannelProperties channelProp;
			for (int i = 0; i < plot.grobs.Count; i++)
			{
				// Every element of plot.grobs is cast to GrCurve; any other type makes the cast
				// throw.
				GrCurve curve = (GrCurve)plot.grobs[i];
				string pageName = null;
				string roleID = null;
				if (iRemote != null)
					roleID = GetRoleIDFromChannel(curve);

				if (roleID == null)
				{
					// Model name
					roleID = GetModelFromChannel(curve.id);
				}
				// The page title and key are the same string, so the list box Name matches the
				// m_tabData key.
				pageName = roleID;

				if (m_tabData.Contains(pageName) == false)
					CreateTabPage(roleID, pageName);

				TabData t = m_tabData[pageName] as TabData;
				channelProp = channelProperties[curve.id] as ChannelProperties;
				channelProp.LocalName = curve.infoLabel;
				t.m_channelProperties[curve.id] = channelProp;
			}
		}

		/// <summary>
		/// pageName becomes the tab caption; keyName becomes both the m_tabData key and the list
		/// box Name. Calling it again with an existing key would replace the entry but still add
		/// another page, so callers check Contains first.
		/// </summary>
		private void CreateTabPage(string pageName, string keyName)
		{
			TabData tab = new TabData(this, pageName, keyName);
			m_tabData[keyName] = tab;
			// add tab page and make it visible, the caption will appear the instrument name
			//
			m_tabControl.TabPages.Add(tab.m_tabPage);
		}

		/// <summary>
		/// Reduces a channel id to a model name. With a '#', the text before the last '#' is cut
		/// after its last '.', e.g. "Lab.ScopeA#3" gives "ScopeA". Without a '#', everything before
		/// the last '.' is kept, e.g. "ScopeA.Ch1" gives "ScopeA" and "A.B.Ch1" gives "A.B". An id
		/// containing neither character is returned whole.
		/// </summary>
		private string GetModelFromChannel(string channelName)
		{
			string model = channelName;
			int index = channelName.LastIndexOf('#');
			if (index != -1)
			{
				model = channelName.Substring(0, index);
				int index1 = model.LastIndexOf('.');
				if (index1 >= 0)
				{
					model = model.Substring(index1 + 1);
				}
			}
			else
			{
				index = channelName.LastIndexOf('.');
				if (index != -1)
				{
					model = channelName.Substring(0, index);
				}
			}

			return model;
		}

		/// <summary>
		/// Takes the instrument name before the first '.' of curve.id and looks it up by Name in
		/// remote.RemoteInterfaces. A match returns RoleID when it implements IInstrumentBase2,
		/// otherwise the model name. An id with no '.', or with '.' at index 0, returns null, and
		/// so does a name with no match; callers then fall back to the model name.
		/// </summary>
		private string GetRoleIDFromChannel(GrCurve curve)
		{
			string name = curve.id;
			IRemote remote = curve.iRemote;

			string roleID = null;
			IInstrumentBase[] instruments = remote.RemoteInterfaces;
			string instrumentName;
			int index = name.IndexOf('.');
			if (index > 0)
				instrumentName = name.Substring(0, index);
			else
				return null;

			foreach (IInstrumentBase instrument in instruments)
			{
				if (instrument.Name == instrumentName)
				{
					IInstrumentBase2 instr2 = instrument as IInstrumentBase2;
					if (instr2 != null)
						return instr2.RoleID;
					else
						return GetModelFromChannel(name);
				}
			}

			return roleID;
		}

		/// <summary>
		/// Fits the position slider to the data limits and places the thumb by start style. Slider
		/// units are seconds after m_oldest, and Maximum leaves room for the window so its end
		/// stays inside the limits. Example: limits 10:00 to 12:00 span 7200 s; a 30-minute window
		/// is 1800 s, so Maximum is 5400, which is 11:30.
		/// </summary>
		private void SetWindowPosition(int windowSizeMinutes)
		{
			if (_showTimes)
			{
				TimeSpan all = m_newest - m_oldest;
				int window = windowSizeMinutes * 60;
				// A window longer than the data shrinks to one second less than the span. For
				// example, a 7200 s span with a 180-minute window gives 7199 and Maximum 1.
				if (all.TotalSeconds < window)
				{
					window = (int)all.TotalSeconds - 1;
				}

				// A custom start beyond the span is first cut to the span in whole minutes.
				if (all.TotalMinutes < m_customStartTimeMinutes)
				{
					m_customStartTimeMinutes = (int)all.TotalMinutes;
				}

				timeWindowPosition.Minimum = 0;
				timeWindowPosition.Maximum = (int)((uint)all.TotalSeconds - window);

				// Neither radio checked means Custom. The minutes become seconds and are clamped
				// to the slider: 100 minutes, or 6000 s, against Maximum 5400 becomes 5400, and
				// the stored start becomes 90 minutes.
				if (!this.m_latestStart.Checked && !this.m_earliestStart.Checked)
				{
					int newValue = m_customStartTimeMinutes * 60; // value in seconds

					if (newValue > timeWindowPosition.Maximum)
					{
						newValue = timeWindowPosition.Maximum;
						m_customStartTimeMinutes = newValue / 60;
					}
					if (newValue < timeWindowPosition.Minimum)
					{
						newValue = timeWindowPosition.Minimum;
						m_customStartTimeMinutes = newValue / 60;
					}
					timeWindowPosition.Value = newValue;
				}
				else if (this.m_latestStart.Checked)
				{
					// Latest parks the thumb at the end of the slider.
					m_customStartTimeMinutes = timeWindowPosition.Maximum;
					timeWindowPosition.Value = timeWindowPosition.Maximum;
				}
				else if (this.m_earliestStart.Checked)
				{
					// Earliest parks the thumb at 0 and sets the custom offset to 0.
					m_customStartTimeMinutes = 0;
					timeWindowPosition.Value = 0;
				}

				// Assigning Value raises timeWindowPosition_ValueChanged only when the value
				// actually changes, so the labels are refreshed here as well.
				UpdateFromTo();
			}
		}

		/// <summary>
		/// Called from Load. Each tab's checked list is filled from its own map, so
		/// SetChannelProperties must run before the dialog is shown.
		/// </summary>
		private void SetupChannelsPage()
		{
			foreach (TabData t in m_tabData.Values)
			{
				ListChannels(t.m_channelProperties, t.m_channelListBox);
			}
		}

		/// <summary>
		/// Returns the text after the first '.', e.g. "ScopeA.Ch1" gives "Ch1". An id without '.',
		/// or starting with one, comes back whole.
		/// </summary>
		private string ChannelNameSuffix(string fullname)
		{
			int index = fullname.IndexOf('.');
			if (index > 0)
			{
				return fullname.Substring(index + 1);
			}
			else
			{
				return fullname;
			}
		}

		/// <summary>
		/// Adds one item per non-null entry, labelled with LocalName and checked from visible. It
		/// then selects the first item, which raises SelectedIndexChanged and fills the tab's grid.
		/// Because the list is sorted, that item has the alphabetically first label.
		/// </summary>
		private void ListChannels(IDictionary properties, ConsoleCheckedListBox listbox)
		{
			if (properties != null)
			{
				if (properties.Count > 0)
				{
					foreach (ChannelProperties cp in properties.Values)
					{
						if (cp != null)
						{
							listbox.Items.Add(cp.LocalName, cp.visible);
						}
					}
					listbox.SelectedIndex = 0;
				}
			}
		}

		/// <summary>
		/// Runs on OK. It copies each item's check state back into visible, matching items by
		/// LocalName through FindStringExact. A null LocalName, or one not found in the list,
		/// leaves visible unchanged.
		/// </summary>
		private void GetDataChannelsPage()
		{
			foreach (TabData t in m_tabData.Values)
			{
				foreach (ChannelProperties cp in t.m_channelProperties.Values)
				{
					if (cp != null)
					{
						string channelName = cp.LocalName;
						if (channelName != null)
						{
							int index = t.m_channelListBox.FindStringExact(channelName);
							if (index >= 0)
								cp.visible = t.m_channelListBox.GetItemChecked(index);
						}
					}
				}
			}
		}

		private void UpdateDuration()
		{
		}

		private void SetupTimeRangePage()
		{
			UpdateDuration();
		}

		/// <summary>
		/// Runs on OK when the time tab exists. It reads the up-downs' Text rather than Value,
		/// treats empty text as 0, and clamps the total to the width slider's range. For example,
		/// "2" and "45" give 165, and two empty boxes give 0, raised to 1. Convert.ToInt32 throws
		/// on text that is not a whole number.
		/// </summary>
		private void GetDataTimeRangePage()
		{
			if (_showTimes)
			{
				m_duration = (Convert.ToInt32((hoursValue.Text.Length == 0) ? "0" : hoursValue.Text) * 60)
					+ Convert.ToInt32((minutesValue.Text.Length == 0) ? "0" : minutesValue.Text);

				if (m_duration < timeWindowWidth.Minimum)
				{
					m_duration = timeWindowWidth.Minimum;
				}
				if (m_duration > timeWindowWidth.Maximum)
				{
					m_duration = timeWindowWidth.Maximum;
				}
			}
		}

		/// <summary>
		/// Fills the channel lists when the form loads, after the caller has supplied channel
		/// properties.
		/// </summary>
		private void PropertiesDialog_Load(object sender, EventArgs e)
		{
			SetupChannelsPage();
			SetupTimeRangePage();
		}

		/// <summary>
		/// Passes the three help fields by ref to F1HelpFilter.GetHelpID, then sets this dialog's
		/// help context to HelpID_PlotProperties.
		/// </summary>
		private void PropertiesDialog_Activated(object sender, EventArgs e)
		{
			F1HelpFilter.GetHelpID(ref filename, ref keyword, ref chmfilename);
			F1HelpFilter.SetContextID(this, "HelpID_PlotProperties");
		}

		/// <summary>
		/// Hands the fields gathered on activation back to F1HelpFilter.SetPreviousHelpID.
		/// </summary>
		private void PropertiesDialog_Deactivate(object sender, EventArgs e)
		{
			F1HelpFilter.SetPreviousHelpID(filename, keyword, chmfilename);
		}

		/// <summary>
		/// Reads the channel checks before the time values, then sets OK and closes. Cancel skips
		/// both reads, so the visible flags are not written back.
		/// </summary>
		private void okButton_Click(object sender, System.EventArgs e)
		{
			GetDataChannelsPage();
			GetDataTimeRangePage();
			DialogResult = DialogResult.OK;
			Close();
		}

		private void m_custom_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// When the sender becomes checked, its Tag is parsed as a minute count, e.g. Tag "30"
		/// gives 30.
		/// </summary>
		private void m_radioButtonChanged(object sender, System.EventArgs e)
		{
			RadioButton button = (RadioButton)sender;
			if (button.Checked)
			{
				m_duration = int.Parse((string)button.Tag);
				UpdateDuration();
			}
		}

		/// <summary>
		/// Shows the selected channel in the tab's grid. The sender's Name finds the TabData; each
		/// entry whose LocalName equals the selected text is then placed in the grid, so with
		/// duplicate labels the last one iterated stays.
		/// </summary>
		private void channelListBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			ConsoleCheckedListBox lb = sender as ConsoleCheckedListBox;
			if (lb != null)
			{
				string name = lb.Name;
				if (m_tabData.Contains(name) == true)
				{
					string key = (string)lb.SelectedItem;
					TabData tabData = m_tabData[name] as TabData;
					if (tabData != null)
					{
						foreach (DictionaryEntry pair in tabData.m_channelProperties)
						{
							ChannelProperties cp = pair.Value as ChannelProperties;
							if (cp != null)
							{
								if (cp.LocalName == key)
								{
									tabData.m_propertyGrid.SelectedObject = pair.Value;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns the 13-pixel checkbox square of an item in list coordinates. The square sits one
		/// pixel in from the item's left edge and is centred by font height plus 2, clamped inside
		/// the item. Example: font height 13 gives top (13 + 2 - 13) / 2 = 1. An invalid sender or
		/// index returns Rectangle.Empty, which contains no point.
		/// </summary>
		private Rectangle GetCheckBoxRect(object sender, int index)
		{
			CheckedListBox lb = sender as CheckedListBox;
			if ((lb != null)
				&& (index >= 0)
				&& (index < lb.Items.Count))
			{
				Rectangle rect = lb.GetItemRectangle(index);
				int checkBoxSize = 13;

				int top = (lb.Font.Height + 2 - checkBoxSize) / 2;         //+2是因为在ChannelProperties.cs中CheckedListBox的Font为8.25，小于SystemFont字体8.25。
				if (top < 0)
				{
					top = 0;
				}
				if ((top + checkBoxSize) > rect.Height)
				{
					top = rect.Height - checkBoxSize;
				}
				Rectangle ret = new Rectangle(rect.X + 1, rect.Y + top, checkBoxSize, checkBoxSize);

				return ret;
			}

			return Rectangle.Empty;
		}

		/// <summary>
		/// While the list has focus, only clicks on the checkbox square toggle an item. The mouse
		/// position at event time is converted to list coordinates. A toggle outside the square is
		/// undone by setting NewValue back to CurrentValue. So a click on the text only selects the
		/// item, and a keyboard toggle is undone unless the pointer is over the box. Without focus,
		/// the event passes through unchanged.
		/// </summary>
		private void channelListBox_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			Control control = sender as Control;
			if ((control != null)
				&& control.ContainsFocus)
			{
				Point point = Control.MousePosition;
				Point client = control.PointToClient(point);

				if (GetCheckBoxRect(sender, e.Index).Contains(client))
				{
					if (e.CurrentValue == CheckState.Unchecked)
					{
						e.NewValue = CheckState.Checked;
					}
					else
					{
						e.NewValue = CheckState.Unchecked;
					}
				}
				else
				{
					// restore the current state
					e.NewValue = e.CurrentValue;
				}
			}
		}

		// track bar
		private void timeWindowWidth_ValueChanged(object sender, EventArgs e)
		{
			// Copies the width slider into the up-downs as hours and minutes, e.g. 150 gives "2"
			// and "30".
			int hours = timeWindowWidth.Value / 60;
			int minutes = timeWindowWidth.Value % 60;
			hoursValue.Text = hours.ToString();
			minutesValue.Text = minutes.ToString();
		}

		// hour control
		private void hoursValue_ValueChanged(object sender, EventArgs e)
		{
			// Shared handler for the value and validation events of both up-downs. It combines
			// them into minutes and clamps the result to 1..5760. For example, 96 h 59 min (5819)
			// is cut to 5760 and written back as 96 h 0 min, and 0 h 0 min becomes 0 h 1 min.
			// Those writes raise ValueChanged again; the nested call then sees values already in
			// range.
			int value = ((int)hoursValue.Value) * 60 + ((int)minutesValue.Value);
			if (value < timeWindowWidth.Minimum)
			{
				value = timeWindowWidth.Minimum;
				hoursValue.Value = value / 60;
				minutesValue.Value = (value % 60);
			}
			if (value > timeWindowWidth.Maximum)
			{
				value = timeWindowWidth.Maximum;
				hoursValue.Value = value / 60;
				minutesValue.Value = (value % 60);
			}

			timeWindowWidth.Value = value;
			m_duration = value;
			// Ticks stay 0 until SetTimeLimits has run, so before then only the width changes.
			if (m_newest.Ticks > 0)
			{
				TimeSpan position = new TimeSpan(0, 0, this.timeWindowPosition.Value);   // in seconds
				TimeSpan width = new TimeSpan(0, this.timeWindowWidth.Value, 0);
				DateTime windowStart = m_oldest + position;
				DateTime windowEnd = windowStart + width;

				// Keeps the window inside the limits by sliding its start back. Example: limits
				// 10:00 to 12:00, thumb at 5400 s (11:30), width 62 minutes. The end would be
				// 12:32, so it becomes 12:00, the start 10:58, and the position 3480 s. The 7200 s
				// span covers the 3720 s window, so Maximum and the thumb both become 3480.
				if (windowEnd > m_newest)
				{
					windowEnd = m_newest;
					windowStart = windowEnd - width;
					position = windowStart - m_oldest;
					TimeSpan span = m_newest - m_oldest;
					int durationSeconds = (int)width.TotalSeconds;
					// A window longer than all the data leaves a 0..1 slider parked at 1.
					if (span.TotalSeconds < durationSeconds)
					{
						this.timeWindowPosition.Minimum = 0;
						this.timeWindowPosition.Maximum = 1;
						this.timeWindowPosition.Value =
							1;
					}
					else
					{
						this.timeWindowPosition.Minimum = 0;
						this.timeWindowPosition.Maximum = (int)(span.TotalSeconds - durationSeconds);
						this.timeWindowPosition.Value = (int)position.TotalSeconds;
					}
				}
				// Recomputes Maximum and the thumb from the start style for the new width, then
				// refreshes the labels.
				SetWindowPosition(timeWindowWidth.Value);
			}
		}

		// minute control
		private void minutesValue_ValueChanged(object sender, EventArgs e)
		{
			// Minute changes go through the hours handler, so hours and minutes are always read
			// and clamped together.
			hoursValue_ValueChanged(sender, e);
		}

		// minute control
		private void minutesValue_Validated(object sender, EventArgs e)
		{
			hoursValue_ValueChanged(sender, e);
		}

		private void hoursValue_Validated(object sender, EventArgs e)
		{
			hoursValue_ValueChanged(sender, e);
		}

		/// <summary>
		/// Writes the window bounds into the From and To labels. The start is the thumb's seconds
		/// after m_oldest, and the end adds the width slider's minutes. Example: oldest 10:00,
		/// thumb 1800 and width 30 give 10:30 to 11:00. Both are formatted with DateTimeFormat and
		/// the current DateTimeFormatInfo.
		/// </summary>
		private void UpdateFromTo()
		{
			TimeSpan position = new TimeSpan(0, 0, this.timeWindowPosition.Value);   // in seconds
			TimeSpan width = new TimeSpan(0, this.timeWindowWidth.Value, 0);
			DateTime windowStart = m_oldest + position;
			DateTime windowEnd = windowStart + width;
			if (_showTimes)
			{
				string format = DateTimeFormat;
				windowFrom.Text = windowStart.ToString(format, DateTimeFormatInfo.CurrentInfo);
				windowTo.Text = windowEnd.ToString(format, DateTimeFormatInfo.CurrentInfo);
			}
		}

		/// <summary>
		/// Sets the radio buttons from where the window sits, allowing 5 seconds of slack. A start
		/// within 5 s of m_oldest checks Earliest; otherwise an end within 5 s of m_newest checks
		/// Latest; otherwise both are cleared, meaning Custom. Earliest is tested first, so a
		/// window that covers all the data counts as Earliest.
		/// </summary>
		private void UpdateEarliestLatest(int startSeconds, int windowMinutes)
		{
			TimeSpan position = new TimeSpan(0, 0, startSeconds);   // in seconds
			TimeSpan width = new TimeSpan(0, windowMinutes, 0);
			TimeSpan window = new TimeSpan(0, 0, 5);		// Window in seconds
			DateTime windowStart = m_oldest + position;
			DateTime windowEnd = windowStart + width;

			if (_showTimes)
			{
				if (windowStart <= m_oldest + window)
				{
					m_earliestStart.Checked = true;
					updated.Visible = true;
				}
				else if (windowEnd >= m_newest - window)
				{
					m_latestStart.Checked = true;
					updated.Visible = true;
				}
				else
				{
					m_latestStart.Checked = false;
					m_earliestStart.Checked = false;
					updated.Visible = false;
				}
			}
		}

		/// <summary>
		/// Order: the radios follow the new position, then the labels, then the custom start in
		/// whole minutes, e.g. 3599 s stores 59.
		/// </summary>
		private void timeWindowPosition_ValueChanged(object sender, EventArgs e)
		{
			UpdateEarliestLatest(timeWindowPosition.Value, timeWindowWidth.Value);
			UpdateFromTo();
			m_customStartTimeMinutes = (timeWindowPosition.Value / 60);
		}

		/// <summary>
		/// Moves the thumb to the end; when the value changes, timeWindowPosition_ValueChanged
		/// updates the radios and labels.
		/// </summary>
		private void m_latestStart_Click(object sender, System.EventArgs e)
		{
			timeWindowPosition.Value = timeWindowPosition.Maximum;
		}

		/// <summary>
		/// Moves the thumb to the start, with the same follow-up through
		/// timeWindowPosition_ValueChanged.
		/// </summary>
		private void m_earliestStart_Click(object sender, System.EventArgs e)
		{
			timeWindowPosition.Value = timeWindowPosition.Minimum;
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the components container is disposed here; base.Dispose handles the form and
			// its child controls.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the Time Range tab, called only by the bool constructor when showTimes is true.
		/// Most layout values come from the resources through ResourceManager, while the slider and
		/// up-down ranges are set in code. The controls are wrapped in BeginInit and EndInit, and
		/// the page is added to m_tabControl near the end.
		/// </summary>
		private void CreateTimeTab()
		{
			// Reads the resources stored under the PropertiesDialog type.
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PropertiesDialog));
			this.timeRangeTab = new Crownwood.DotNetMagic.Controls.TabPage();
			this.groupBox1 = new ElveZa.ConsoleGroupBox();
			this.timeWindowWidth = new System.Windows.Forms.TrackBar();
			this.minutesValue = new ElveZa.ConsoleNumericUpDown();
			this.hoursValue = new ElveZa.ConsoleNumericUpDown();
			this.label2 = new ElveZa.ConsoleLabel();
			this.label1 = new ElveZa.ConsoleLabel();
			this.groupBox2 = new ElveZa.ConsoleGroupBox();
			this.updated = new ElveZa.ConsoleLabel();
			this.windowTo = new ElveZa.ConsoleLabel();
			this.label8 = new ElveZa.ConsoleLabel();
			this.label7 = new ElveZa.ConsoleLabel();
			this.windowFrom = new ElveZa.ConsoleLabel();
			this.timeWindowPosition = new System.Windows.Forms.TrackBar();
			this.m_latestStart = new ElveZa.ConsoleRadioButton();
			this.m_earliestStart = new ElveZa.ConsoleRadioButton();
			this.timeRangeTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.timeWindowWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.minutesValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.hoursValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBox2)).BeginInit();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.updated)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.windowTo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.windowFrom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.timeWindowPosition)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_latestStart)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_earliestStart)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_tabControl)).BeginInit();
			this.m_tabControl.ResumeLayout();
			this.ResumeLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.AccessibleDescription = resources.GetString("groupBox1.AccessibleDescription");
			this.groupBox1.AccessibleName = resources.GetString("groupBox1.AccessibleName");
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox1.Anchor")));
			this.groupBox1.BackColor = ConsoleStyles.GetColor(BackgroundStyleType.ControlLightLight);
			this.groupBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox1.BackgroundImage")));
			this.groupBox1.ConsoleBackStyle = ElveZa.BackgroundStyleType.ControlLightLight;
			this.groupBox1.ConsoleFontStyle = ElveZa.FontStyleType.GroupLabels;
			this.groupBox1.Controls.Add(this.timeWindowWidth);
			this.groupBox1.Controls.Add(this.minutesValue);
			this.groupBox1.Controls.Add(this.hoursValue);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox1.Dock")));
			this.groupBox1.Enabled = ((bool)(resources.GetObject("groupBox1.Enabled")));
			this.groupBox1.Exclusive = false;
			this.groupBox1.Font = ((System.Drawing.Font)(resources.GetObject("groupBox1.Font")));
			this.groupBox1.ForeColor = System.Drawing.Color.SlateGray;
			this.groupBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBox1.ImeMode")));
			this.groupBox1.Location = ((System.Drawing.Point)(resources.GetObject("groupBox1.Location")));
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Offline = false;
			this.groupBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox1.RightToLeft")));
			this.groupBox1.Size = ((System.Drawing.Size)(resources.GetObject("groupBox1.Size")));
			this.groupBox1.TabIndex = ((int)(resources.GetObject("groupBox1.TabIndex")));
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = resources.GetString("groupBox1.Text");
			this.groupBox1.ToolTip = "";
			this.groupBox1.Visible = ((bool)(resources.GetObject("groupBox1.Visible")));
			// 
			// timeWindowWidth
			// 
			this.timeWindowWidth.AccessibleDescription = resources.GetString("timeWindowWidth.AccessibleDescription");
			this.timeWindowWidth.AccessibleName = resources.GetString("timeWindowWidth.AccessibleName");
			this.timeWindowWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("timeWindowWidth.Anchor")));
			this.timeWindowWidth.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("timeWindowWidth.BackgroundImage")));
			this.timeWindowWidth.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("timeWindowWidth.Dock")));
			this.timeWindowWidth.Enabled = ((bool)(resources.GetObject("timeWindowWidth.Enabled")));
			this.timeWindowWidth.Font = ((System.Drawing.Font)(resources.GetObject("timeWindowWidth.Font")));
			this.timeWindowWidth.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("timeWindowWidth.ImeMode")));
			// Width in minutes, 1 to 5760. LargeChange 60 moves one hour and ticks fall every 240
			// minutes.
			this.timeWindowWidth.LargeChange = 60;
			this.timeWindowWidth.Location = ((System.Drawing.Point)(resources.GetObject("timeWindowWidth.Location")));
			this.timeWindowWidth.Maximum = 5760;
			this.timeWindowWidth.Minimum = 1;
			this.timeWindowWidth.Name = "timeWindowWidth";
			this.timeWindowWidth.Orientation = ((System.Windows.Forms.Orientation)(resources.GetObject("timeWindowWidth.Orientation")));
			this.timeWindowWidth.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("timeWindowWidth.RightToLeft")));
			this.timeWindowWidth.Size = ((System.Drawing.Size)(resources.GetObject("timeWindowWidth.Size")));
			this.timeWindowWidth.TabIndex = ((int)(resources.GetObject("timeWindowWidth.TabIndex")));
			this.timeWindowWidth.Text = resources.GetString("timeWindowWidth.Text");
			this.timeWindowWidth.TickFrequency = 240;
			this.timeWindowWidth.Value = 1;
			this.timeWindowWidth.Visible = ((bool)(resources.GetObject("timeWindowWidth.Visible")));
			this.timeWindowWidth.ValueChanged += new System.EventHandler(this.timeWindowWidth_ValueChanged);
			// 
			// minutesValue
			// 
			this.minutesValue.AccessibleDescription = resources.GetString("minutesValue.AccessibleDescription");
			this.minutesValue.AccessibleName = resources.GetString("minutesValue.AccessibleName");
			this.minutesValue.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("minutesValue.Anchor")));
			this.minutesValue.BackColor = System.Drawing.Color.White;
			this.minutesValue.ConsoleBackStyle = ElveZa.BackgroundStyleType.FormsNeutralLightLight;
			this.minutesValue.ConsoleFontStyle = ElveZa.FontStyleType.GeneralContent;
			this.minutesValue.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("minutesValue.Dock")));
			this.minutesValue.Enabled = ((bool)(resources.GetObject("minutesValue.Enabled")));
			this.minutesValue.Exclusive = false;
			this.minutesValue.Font = ((System.Drawing.Font)(resources.GetObject("minutesValue.Font")));
			this.minutesValue.ForeColor = System.Drawing.Color.Navy;
			this.minutesValue.HasError = false;
			this.minutesValue.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("minutesValue.ImeMode")));
			this.minutesValue.Location = ((System.Drawing.Point)(resources.GetObject("minutesValue.Location")));
			// Minutes run from 0 to 59; the initial Value is 2.
			this.minutesValue.Maximum = new System.Decimal(new int[] {
																		  59,
																		  0,
																		  0,
																		  0});
			this.minutesValue.Name = "minutesValue";
			this.minutesValue.Offline = false;
			this.minutesValue.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("minutesValue.RightToLeft")));
			this.minutesValue.Size = ((System.Drawing.Size)(resources.GetObject("minutesValue.Size")));
			this.minutesValue.TabIndex = ((int)(resources.GetObject("minutesValue.TabIndex")));
			this.minutesValue.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("minutesValue.TextAlign")));
			this.minutesValue.ThousandsSeparator = ((bool)(resources.GetObject("minutesValue.ThousandsSeparator")));
			this.minutesValue.ToolTip = "";
			this.minutesValue.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("minutesValue.UpDownAlign")));
			this.minutesValue.Value = new System.Decimal(new int[] {
																	   2,
																	   0,
																	   0,
																	   0});
			this.minutesValue.Visible = ((bool)(resources.GetObject("minutesValue.Visible")));
			this.minutesValue.Validated += new System.EventHandler(this.minutesValue_Validated);
			this.minutesValue.ValueChanged += new System.EventHandler(this.minutesValue_ValueChanged);
			// 
			// hoursValue
			// 
			this.hoursValue.AccessibleDescription = resources.GetString("hoursValue.AccessibleDescription");
			this.hoursValue.AccessibleName = resources.GetString("hoursValue.AccessibleName");
			this.hoursValue.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("hoursValue.Anchor")));
			this.hoursValue.BackColor = System.Drawing.Color.White;
			this.hoursValue.ConsoleBackStyle = ElveZa.BackgroundStyleType.FormsNeutralLightLight;
			this.hoursValue.ConsoleFontStyle = ElveZa.FontStyleType.GeneralContent;
			this.hoursValue.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("hoursValue.Dock")));
			this.hoursValue.Enabled = ((bool)(resources.GetObject("hoursValue.Enabled")));
			this.hoursValue.Exclusive = false;
			this.hoursValue.Font = ((System.Drawing.Font)(resources.GetObject("hoursValue.Font")));
			this.hoursValue.ForeColor = System.Drawing.Color.Navy;
			this.hoursValue.HasError = false;
			this.hoursValue.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("hoursValue.ImeMode")));
			this.hoursValue.Location = ((System.Drawing.Point)(resources.GetObject("hoursValue.Location")));
			// Hours run from 0 to 96, so the boxes can express 96 h 59 min, which the handlers cut
			// to the 5760-minute slider cap. The initial Value is 1.
			this.hoursValue.Maximum = new System.Decimal(new int[] {
																	   96,
																	   0,
																	   0,
																	   0});
			this.hoursValue.Name = "hoursValue";
			this.hoursValue.Offline = false;
			this.hoursValue.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("hoursValue.RightToLeft")));
			this.hoursValue.Size = ((System.Drawing.Size)(resources.GetObject("hoursValue.Size")));
			this.hoursValue.TabIndex = ((int)(resources.GetObject("hoursValue.TabIndex")));
			this.hoursValue.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("hoursValue.TextAlign")));
			this.hoursValue.ThousandsSeparator = ((bool)(resources.GetObject("hoursValue.ThousandsSeparator")));
			this.hoursValue.ToolTip = "";
			this.hoursValue.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("hoursValue.UpDownAlign")));
			this.hoursValue.Value = new System.Decimal(new int[] {
																	 1,
																	 0,
																	 0,
																	 0});
			this.hoursValue.Visible = ((bool)(resources.GetObject("hoursValue.Visible")));
			this.hoursValue.Validated += new System.EventHandler(this.hoursValue_Validated);
			this.hoursValue.ValueChanged += new System.EventHandler(this.hoursValue_ValueChanged);
			// 
			// label2
			// 
			this.label2.AccessibleDescription = resources.GetString("label2.AccessibleDescription");
			this.label2.AccessibleName = resources.GetString("label2.AccessibleName");
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label2.Anchor")));
			this.label2.AutoSize = ((bool)(resources.GetObject("label2.AutoSize")));
			this.label2.BackColor = ConsoleStyles.GetColor(BackgroundStyleType.ControlLightLight);
			this.label2.ConsoleBackStyle = ElveZa.BackgroundStyleType.ControlLightLight;
			this.label2.ConsoleFontStyle = ElveZa.FontStyleType.GeneralContent;
			this.label2.DecimalPlaces = -1;
			this.label2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label2.Dock")));
			this.label2.Enabled = ((bool)(resources.GetObject("label2.Enabled")));
			this.label2.Exclusive = false;
			this.label2.Font = ((System.Drawing.Font)(resources.GetObject("label2.Font")));
			this.label2.ForeColor = System.Drawing.Color.Navy;
			this.label2.Image = ((System.Drawing.Image)(resources.GetObject("label2.Image")));
			this.label2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.ImageAlign")));
			this.label2.ImageIndex = ((int)(resources.GetObject("label2.ImageIndex")));
			this.label2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label2.ImeMode")));
			this.label2.Location = ((System.Drawing.Point)(resources.GetObject("label2.Location")));
			this.label2.Name = "label2";
			this.label2.Offline = false;
			this.label2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label2.RightToLeft")));
			this.label2.Size = ((System.Drawing.Size)(resources.GetObject("label2.Size")));
			this.label2.TabIndex = ((int)(resources.GetObject("label2.TabIndex")));
			this.label2.Text = resources.GetString("label2.Text");
			this.label2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.TextAlign")));
			this.label2.Visible = ((bool)(resources.GetObject("label2.Visible")));
			this.label2.WordWrap = false;
			// 
			// label1
			// 
			this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
			this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
			this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
			this.label1.BackColor = ConsoleStyles.GetColor(BackgroundStyleType.ControlLightLight);
			this.label1.ConsoleBackStyle = ElveZa.BackgroundStyleType.ControlLightLight;
			this.label1.ConsoleFontStyle = ElveZa.FontStyleType.GeneralContent;
			this.label1.DecimalPlaces = -1;
			this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
			this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
			this.label1.Exclusive = false;
			this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
			this.label1.ForeColor = System.Drawing.Color.Navy;
			this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
			this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
			this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
			this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
			this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
			this.label1.Name = "label1";
			this.label1.Offline = false;
			this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
			this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
			this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
			this.label1.Text = resources.GetString("label1.Text");
			this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
			this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
			this.label1.WordWrap = false;
			// 
			// groupBox2
			// 
			this.groupBox2.AccessibleDescription = resources.GetString("groupBox2.AccessibleDescription");
			this.groupBox2.AccessibleName = resources.GetString("groupBox2.AccessibleName");
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox2.Anchor")));
			this.groupBox2.BackColor = ConsoleStyles.GetColor(BackgroundStyleType.ControlLightLight);
			this.groupBox2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox2.BackgroundImage")));
			this.groupBox2.ConsoleBackStyle = ElveZa.BackgroundStyleType.ControlLightLight;
			this.groupBox2.ConsoleFontStyle = ElveZa.FontStyleType.GroupLabels;
			this.groupBox2.Controls.Add(this.updated);
			this.groupBox2.Controls.Add(this.windowTo);
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Controls.Add(this.windowFrom);
			this.groupBox2.Controls.Add(this.timeWindowPosition);
			this.groupBox2.Controls.Add(this.m_latestStart);
			this.groupBox2.Controls.Add(this.m_earliestStart);
			this.groupBox2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox2.Dock")));
			this.groupBox2.Enabled = ((bool)(resources.GetObject("groupBox2.Enabled")));
			this.groupBox2.Exclusive = false;
			this.groupBox2.Font = ((System.Drawing.Font)(resources.GetObject("groupBox2.Font")));
			this.groupBox2.ForeColor = System.Drawing.Color.SlateGray;
			this.groupBox2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBox2.ImeMode")));
			this.groupBox2.Location = ((System.Drawing.Point)(resources.GetObject("groupBox2.Location")));
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Offline = false;
			this.groupBox2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox2.RightToLeft")));
			this.groupBox2.Size = ((System.Drawing.Size)(resources.GetObject("groupBox2.Size")));
			this.groupBox2.TabIndex = ((int)(resources.GetObject("groupBox2.TabIndex")));
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = resources.GetString("groupBox2.Text");
			this.groupBox2.ToolTip = "";
			this.groupBox2.Visible = ((bool)(resources.GetObject("groupBox2.Visible")));
			// 
			// updated
			// 
			this.updated.AccessibleDescription = resources.GetString("updated.AccessibleDescription");
			this.updated.AccessibleName = resources.GetString("updated.AccessibleName");
			this.updated.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("updated.Anchor")));
			this.updated.AutoSize = ((bool)(resources.GetObject("updated.AutoSize")));
			this.updated.BackColor = ConsoleStyles.GetColor(BackgroundStyleType.ControlLightLight);
			this.updated.ConsoleBackStyle = ElveZa.BackgroundStyleType.ControlLightLight;
			this.updated.ConsoleFontStyle = ElveZa.FontStyleType.GroupLabels;
			this.updated.DecimalPlaces = -1;
			this.updated.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("updated.Dock")));
			this.updated.Enabled = ((bool)(resources.GetObject("updated.Enabled")));
			this.updated.Exclusive = false;
			this.updated.Font = ((System.Drawing.Font)(resources.GetObject("updated.Font")));
			this.updated.ForeColor = System.Drawing.Color.SlateGray;
			this.updated.Image = ((System.Drawing.Image)(resources.GetObject("updated.Image")));
			this.updated.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("updated.ImageAlign")));
			this.updated.ImageIndex = ((int)(resources.GetObject("updated.ImageIndex")));
			this.updated.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("updated.ImeMode")));
			this.updated.Location = ((System.Drawing.Point)(resources.GetObject("updated.Location")));
			this.updated.Name = "updated";
			this.updated.Offline = false;
			this.updated.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("updated.RightToLeft")));
			this.updated.Size = ((System.Drawing.Size)(resources.GetObject("updated.Size")));
			this.updated.TabIndex = ((int)(resources.GetObject("updated.TabIndex")));
			this.updated.Text = resources.GetString("updated.Text");
			this.updated.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("updated.TextAlign")));
			this.updated.Visible = ((bool)(resources.GetObject("updated.Visible")));
			this.updated.WordWrap = false;
			// 
			// windowTo
			// 
			this.windowTo.AccessibleDescription = resources.GetString("windowTo.AccessibleDescription");
			this.windowTo.AccessibleName = resources.GetString("windowTo.AccessibleName");
			this.windowTo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("windowTo.Anchor")));
			this.windowTo.AutoSize = ((bool)(resources.GetObject("windowTo.AutoSize")));
			this.windowTo.BackColor = ConsoleStyles.GetColor(BackgroundStyleType.ControlLightLight);
			this.windowTo.ConsoleBackStyle = ElveZa.BackgroundStyleType.ControlLightLight;
			this.windowTo.ConsoleFontStyle = ElveZa.FontStyleType.TextData;
			this.windowTo.DecimalPlaces = -1;
			this.windowTo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("windowTo.Dock")));
			this.windowTo.Enabled = ((bool)(resources.GetObject("windowTo.Enabled")));
			this.windowTo.Exclusive = false;
			this.windowTo.Font = ((System.Drawing.Font)(resources.GetObject("windowTo.Font")));
			this.windowTo.ForeColor = System.Drawing.Color.Navy;
			this.windowTo.Image = ((System.Drawing.Image)(resources.GetObject("windowTo.Image")));
			this.windowTo.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("windowTo.ImageAlign")));
			this.windowTo.ImageIndex = ((int)(resources.GetObject("windowTo.ImageIndex")));
			this.windowTo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("windowTo.ImeMode")));
			this.windowTo.Location = ((System.Drawing.Point)(resources.GetObject("windowTo.Location")));
			this.windowTo.Name = "windowTo";
			this.windowTo.Offline = false;
			this.windowTo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("windowTo.RightToLeft")));
			this.windowTo.Size = ((System.Drawing.Size)(resources.GetObject("windowTo.Size")));
			this.windowTo.TabIndex = ((int)(resources.GetObject("windowTo.TabIndex")));
			this.windowTo.Text = resources.GetString("windowTo.Text");
			this.windowTo.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("windowTo.TextAlign")));
			this.windowTo.Visible = ((bool)(resources.GetObject("windowTo.Visible")));
			this.windowTo.WordWrap = false;
			// 
			// label8
			// 
			this.label8.AccessibleDescription = resources.GetString("label8.AccessibleDescription");
			this.label8.AccessibleName = resources.GetString("label8.AccessibleName");
			this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label8.Anchor")));
			this.label8.AutoSize = ((bool)(resources.GetObject("label8.AutoSize")));
			this.label8.BackColor = ConsoleStyles.GetColor(BackgroundStyleType.ControlLightLight);
			this.label8.ConsoleBackStyle = ElveZa.BackgroundStyleType.ControlLightLight;
			this.label8.ConsoleFontStyle = ElveZa.FontStyleType.GroupLabels;
			this.label8.DecimalPlaces = -1;
			this.label8.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label8.Dock")));
			this.label8.Enabled = ((bool)(resources.GetObject("label8.Enabled")));
			this.label8.Exclusive = false;
			this.label8.Font = ((System.Drawing.Font)(resources.GetObject("label8.Font")));
			this.label8.ForeColor = System.Drawing.Color.SlateGray;
			this.label8.Image = ((System.Drawing.Image)(resources.GetObject("label8.Image")));
			this.label8.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label8.ImageAlign")));
			this.label8.ImageIndex = ((int)(resources.GetObject("label8.ImageIndex")));
			this.label8.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label8.ImeMode")));
			this.label8.Location = ((System.Drawing.Point)(resources.GetObject("label8.Location")));
			this.label8.Name = "label8";
			this.label8.Offline = false;
			this.label8.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label8.RightToLeft")));
			this.label8.Size = ((System.Drawing.Size)(resources.GetObject("label8.Size")));
			this.label8.TabIndex = ((int)(resources.GetObject("label8.TabIndex")));
			this.label8.Text = resources.GetString("label8.Text");
			this.label8.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label8.TextAlign")));
			this.label8.Visible = ((bool)(resources.GetObject("label8.Visible")));
			this.label8.WordWrap = false;
			// 
			// label7
			// 
			this.label7.AccessibleDescription = resources.GetString("label7.AccessibleDescription");
			this.label7.AccessibleName = resources.GetString("label7.AccessibleName");
			this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label7.Anchor")));
			this.label7.AutoSize = ((bool)(resources.GetObject("label7.AutoSize")));
			this.label7.BackColor = ConsoleStyles.GetColor(BackgroundStyleType.ControlLightLight);
			this.label7.ConsoleBackStyle = ElveZa.BackgroundStyleType.ControlLightLight;
			this.label7.ConsoleFontStyle = ElveZa.FontStyleType.GroupLabels;
			this.label7.DecimalPlaces = -1;
			this.label7.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label7.Dock")));
			this.label7.Enabled = ((bool)(resources.GetObject("label7.Enabled")));
			this.label7.Exclusive = false;
			this.label7.Font = ((System.Drawing.Font)(resources.GetObject("label7.Font")));
			this.label7.ForeColor = System.Drawing.Color.SlateGray;
			this.label7.Image = ((System.Drawing.Image)(resources.GetObject("label7.Image")));
			this.label7.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label7.ImageAlign")));
			this.label7.ImageIndex = ((int)(resources.GetObject("label7.ImageIndex")));
			this.label7.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label7.ImeMode")));
			this.label7.Location = ((System.Drawing.Point)(resources.GetObject("label7.Location")));
			this.label7.Name = "label7";
			this.label7.Offline = false;
			this.label7.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label7.RightToLeft")));
			this.label7.Size = ((System.Drawing.Size)(resources.GetObject("label7.Size")));
			this.label7.TabIndex = ((int)(resources.GetObject("label7.TabIndex")));
			this.label7.Text = resources.GetString("label7.Text");
			this.label7.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label7.TextAlign")));
			this.label7.Visible = ((bool)(resources.GetObject("label7.Visible")));
			this.label7.WordWrap = false;
			// 
			// windowFrom
			// 
			this.windowFrom.AccessibleDescription = resources.GetString("windowFrom.AccessibleDescription");
			this.windowFrom.AccessibleName = resources.GetString("windowFrom.AccessibleName");
			this.windowFrom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("windowFrom.Anchor")));
			this.windowFrom.AutoSize = ((bool)(resources.GetObject("windowFrom.AutoSize")));
			this.windowFrom.BackColor = ConsoleStyles.GetColor(BackgroundStyleType.ControlLightLight);
			this.windowFrom.ConsoleBackStyle = ElveZa.BackgroundStyleType.ControlLightLight;
			this.windowFrom.ConsoleFontStyle = ElveZa.FontStyleType.TextData;
			this.windowFrom.DecimalPlaces = -1;
			this.windowFrom.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("windowFrom.Dock")));
			this.windowFrom.Enabled = ((bool)(resources.GetObject("windowFrom.Enabled")));
			this.windowFrom.Exclusive = false;
			this.windowFrom.Font = ((System.Drawing.Font)(resources.GetObject("windowFrom.Font")));
			this.windowFrom.ForeColor = System.Drawing.Color.Navy;
			this.windowFrom.Image = ((System.Drawing.Image)(resources.GetObject("windowFrom.Image")));
			this.windowFrom.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("windowFrom.ImageAlign")));
			this.windowFrom.ImageIndex = ((int)(resources.GetObject("windowFrom.ImageIndex")));
			this.windowFrom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("windowFrom.ImeMode")));
			this.windowFrom.Location = ((System.Drawing.Point)(resources.GetObject("windowFrom.Location")));
			this.windowFrom.Name = "windowFrom";
			this.windowFrom.Offline = false;
			this.windowFrom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("windowFrom.RightToLeft")));
			this.windowFrom.Size = ((System.Drawing.Size)(resources.GetObject("windowFrom.Size")));
			this.windowFrom.TabIndex = ((int)(resources.GetObject("windowFrom.TabIndex")));
			this.windowFrom.Text = resources.GetString("windowFrom.Text");
			this.windowFrom.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("windowFrom.TextAlign")));
			this.windowFrom.Visible = ((bool)(resources.GetObject("windowFrom.Visible")));
			this.windowFrom.WordWrap = false;
			// 
			// timeWindowPosition
			// 
			this.timeWindowPosition.AccessibleDescription = resources.GetString("timeWindowPosition.AccessibleDescription");
			this.timeWindowPosition.AccessibleName = resources.GetString("timeWindowPosition.AccessibleName");
			this.timeWindowPosition.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("timeWindowPosition.Anchor")));
			this.timeWindowPosition.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("timeWindowPosition.BackgroundImage")));
			this.timeWindowPosition.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("timeWindowPosition.Dock")));
			this.timeWindowPosition.Enabled = ((bool)(resources.GetObject("timeWindowPosition.Enabled")));
			this.timeWindowPosition.Font = ((System.Drawing.Font)(resources.GetObject("timeWindowPosition.Font")));
			this.timeWindowPosition.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("timeWindowPosition.ImeMode")));
			// Position in seconds after m_oldest. SmallChange 60 is one minute, LargeChange 3600
			// one hour, and ticks fall every 14400 s. SetWindowPosition replaces the Minimum,
			// Maximum and Value set here.
			this.timeWindowPosition.LargeChange = 3600;
			this.timeWindowPosition.Location = ((System.Drawing.Point)(resources.GetObject("timeWindowPosition.Location")));
			this.timeWindowPosition.Maximum = 5760;
			this.timeWindowPosition.Minimum = 1;
			this.timeWindowPosition.Name = "timeWindowPosition";
			this.timeWindowPosition.Orientation = ((System.Windows.Forms.Orientation)(resources.GetObject("timeWindowPosition.Orientation")));
			this.timeWindowPosition.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("timeWindowPosition.RightToLeft")));
			this.timeWindowPosition.Size = ((System.Drawing.Size)(resources.GetObject("timeWindowPosition.Size")));
			this.timeWindowPosition.SmallChange = 60;
			this.timeWindowPosition.TabIndex = ((int)(resources.GetObject("timeWindowPosition.TabIndex")));
			this.timeWindowPosition.Text = resources.GetString("timeWindowPosition.Text");
			this.timeWindowPosition.TickFrequency = 14400;
			this.timeWindowPosition.Value = 1;
			this.timeWindowPosition.Visible = ((bool)(resources.GetObject("timeWindowPosition.Visible")));
			this.timeWindowPosition.ValueChanged += new System.EventHandler(this.timeWindowPosition_ValueChanged);
			// 
			// m_latestStart
			// 
			this.m_latestStart.AccessibleDescription = resources.GetString("m_latestStart.AccessibleDescription");
			this.m_latestStart.AccessibleName = resources.GetString("m_latestStart.AccessibleName");
			this.m_latestStart.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_latestStart.Anchor")));
			this.m_latestStart.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_latestStart.Appearance")));
			this.m_latestStart.BackColor = ConsoleStyles.GetColor(BackgroundStyleType.ControlLightLight);
			this.m_latestStart.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_latestStart.BackgroundImage")));
			this.m_latestStart.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_latestStart.CheckAlign")));
			// Latest starts checked, so StartType reports Latest until changed.
			this.m_latestStart.Checked = true;
			this.m_latestStart.ConsoleBackStyle = ElveZa.BackgroundStyleType.ControlLightLight;
			this.m_latestStart.ConsoleFontStyle = ElveZa.FontStyleType.GeneralContent;
			this.m_latestStart.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_latestStart.Dock")));
			this.m_latestStart.Enabled = ((bool)(resources.GetObject("m_latestStart.Enabled")));
			this.m_latestStart.Exclusive = false;
			this.m_latestStart.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_latestStart.FlatStyle")));
			this.m_latestStart.Font = ((System.Drawing.Font)(resources.GetObject("m_latestStart.Font")));
			this.m_latestStart.ForeColor = System.Drawing.Color.Navy;
			this.m_latestStart.HasError = false;
			this.m_latestStart.Image = ((System.Drawing.Image)(resources.GetObject("m_latestStart.Image")));
			this.m_latestStart.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_latestStart.ImageAlign")));
			this.m_latestStart.ImageIndex = ((int)(resources.GetObject("m_latestStart.ImageIndex")));
			this.m_latestStart.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_latestStart.ImeMode")));
			this.m_latestStart.Location = ((System.Drawing.Point)(resources.GetObject("m_latestStart.Location")));
			this.m_latestStart.Name = "m_latestStart";
			this.m_latestStart.Offline = false;
			this.m_latestStart.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_latestStart.RightToLeft")));
			this.m_latestStart.Size = ((System.Drawing.Size)(resources.GetObject("m_latestStart.Size")));
			this.m_latestStart.TabIndex = ((int)(resources.GetObject("m_latestStart.TabIndex")));
			this.m_latestStart.TabStop = true;
			// m_radioButtonChanged parses this Tag as a minute count.
			this.m_latestStart.Tag = "30";
			this.m_latestStart.Text = resources.GetString("m_latestStart.Text");
			this.m_latestStart.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_latestStart.TextAlign")));
			this.m_latestStart.ToolTip = "";
			this.m_latestStart.Visible = ((bool)(resources.GetObject("m_latestStart.Visible")));
			// Clicking moves the slider; the checked state is then derived again in
			// timeWindowPosition_ValueChanged.
			this.m_latestStart.Click += new System.EventHandler(this.m_latestStart_Click);
			// 
			// m_earliestStart
			// 
			this.m_earliestStart.AccessibleDescription = resources.GetString("m_earliestStart.AccessibleDescription");
			this.m_earliestStart.AccessibleName = resources.GetString("m_earliestStart.AccessibleName");
			this.m_earliestStart.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_earliestStart.Anchor")));
			this.m_earliestStart.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("m_earliestStart.Appearance")));
			this.m_earliestStart.BackColor = ConsoleStyles.GetColor(BackgroundStyleType.ControlLightLight);
			this.m_earliestStart.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_earliestStart.BackgroundImage")));
			this.m_earliestStart.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_earliestStart.CheckAlign")));
			this.m_earliestStart.ConsoleBackStyle = ElveZa.BackgroundStyleType.ControlLightLight;
			this.m_earliestStart.ConsoleFontStyle = ElveZa.FontStyleType.GeneralContent;
			this.m_earliestStart.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_earliestStart.Dock")));
			this.m_earliestStart.Enabled = ((bool)(resources.GetObject("m_earliestStart.Enabled")));
			this.m_earliestStart.Exclusive = false;
			this.m_earliestStart.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_earliestStart.FlatStyle")));
			this.m_earliestStart.Font = ((System.Drawing.Font)(resources.GetObject("m_earliestStart.Font")));
			this.m_earliestStart.ForeColor = System.Drawing.Color.Navy;
			this.m_earliestStart.HasError = false;
			this.m_earliestStart.Image = ((System.Drawing.Image)(resources.GetObject("m_earliestStart.Image")));
			this.m_earliestStart.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_earliestStart.ImageAlign")));
			this.m_earliestStart.ImageIndex = ((int)(resources.GetObject("m_earliestStart.ImageIndex")));
			this.m_earliestStart.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_earliestStart.ImeMode")));
			this.m_earliestStart.Location = ((System.Drawing.Point)(resources.GetObject("m_earliestStart.Location")));
			this.m_earliestStart.Name = "m_earliestStart";
			this.m_earliestStart.Offline = false;
			this.m_earliestStart.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_earliestStart.RightToLeft")));
			this.m_earliestStart.Size = ((System.Drawing.Size)(resources.GetObject("m_earliestStart.Size")));
			this.m_earliestStart.TabIndex = ((int)(resources.GetObject("m_earliestStart.TabIndex")));
			this.m_earliestStart.Tag = "";
			this.m_earliestStart.Text = resources.GetString("m_earliestStart.Text");
			this.m_earliestStart.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_earliestStart.TextAlign")));
			this.m_earliestStart.ToolTip = "";
			this.m_earliestStart.Visible = ((bool)(resources.GetObject("m_earliestStart.Visible")));
			this.m_earliestStart.Click += new System.EventHandler(this.m_earliestStart_Click);
			// 
			// timeRangeTab
			// 
			this.timeRangeTab.AccessibleDescription = resources.GetString("timeRangeTab.AccessibleDescription");
			this.timeRangeTab.AccessibleName = resources.GetString("timeRangeTab.AccessibleName");
			this.timeRangeTab.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("timeRangeTab.Anchor")));
			this.timeRangeTab.AutoScroll = ((bool)(resources.GetObject("timeRangeTab.AutoScroll")));
			this.timeRangeTab.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("timeRangeTab.AutoScrollMargin")));
			this.timeRangeTab.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("timeRangeTab.AutoScrollMinSize")));
			this.timeRangeTab.BackColor = ConsoleStyles.GetColor(BackgroundStyleType.ControlLightLight);
			this.timeRangeTab.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("timeRangeTab.BackgroundImage")));
			this.timeRangeTab.Controls.Add(this.groupBox1);
			this.timeRangeTab.Controls.Add(this.groupBox2);
			this.timeRangeTab.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("timeRangeTab.Dock")));
			this.timeRangeTab.Enabled = ((bool)(resources.GetObject("timeRangeTab.Enabled")));
			this.timeRangeTab.Font = ((System.Drawing.Font)(resources.GetObject("timeRangeTab.Font")));
			this.timeRangeTab.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
			this.timeRangeTab.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("timeRangeTab.ImeMode")));
			this.timeRangeTab.InactiveBackColor = System.Drawing.Color.Empty;
			this.timeRangeTab.InactiveTextBackColor = System.Drawing.Color.Empty;
			this.timeRangeTab.InactiveTextColor = System.Drawing.Color.Empty;
			this.timeRangeTab.Location = ((System.Drawing.Point)(resources.GetObject("timeRangeTab.Location")));
			this.timeRangeTab.Name = "timeRangeTab";
			this.timeRangeTab.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("timeRangeTab.RightToLeft")));
			this.timeRangeTab.SelectBackColor = System.Drawing.Color.Empty;
			this.timeRangeTab.Selected = false;
			this.timeRangeTab.SelectTextBackColor = System.Drawing.Color.Empty;
			this.timeRangeTab.SelectTextColor = System.Drawing.Color.Empty;
			this.timeRangeTab.Size = ((System.Drawing.Size)(resources.GetObject("timeRangeTab.Size")));
			this.timeRangeTab.TabIndex = ((int)(resources.GetObject("timeRangeTab.TabIndex")));
			this.timeRangeTab.Text = resources.GetString("timeRangeTab.Text");
			this.timeRangeTab.Title = resources.GetString("timeRangeTab.Title");
			this.timeRangeTab.ToolTip = resources.GetString("timeRangeTab.ToolTip");
			this.timeRangeTab.Visible = ((bool)(resources.GetObject("timeRangeTab.Visible")));
			// 
			// m_tabControl
			// 
			this.m_tabControl.TabPages.AddRange(new Crownwood.DotNetMagic.Controls.TabPage[] {
																								 this.timeRangeTab});
			this.timeRangeTab.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.timeWindowWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.minutesValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.hoursValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBox2)).EndInit();
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.updated)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.windowTo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.windowFrom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.timeWindowPosition)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_latestStart)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_earliestStart)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_tabControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
		}

		/// <summary>
		/// Builds the plot settings tab around a PropertyGrid, whose object is set later by the
		/// constructor or AllPlotProperties. When the time tab exists, this page is added after it.
		/// </summary>
		private void CreatePlotPropertiesTab()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PropertiesDialog));
			this.plotPropertiesPage = new Crownwood.DotNetMagic.Controls.TabPage();
			this.m_plotPropertiesGrid = new System.Windows.Forms.PropertyGrid();
			this.plotPropertiesPage.SuspendLayout();
			this.SuspendLayout();
			// 
			// plotPropertiesPage
			// 
			this.plotPropertiesPage.AccessibleDescription = resources.GetString("plotPropertiesPage.AccessibleDescription");
			this.plotPropertiesPage.AccessibleName = resources.GetString("plotPropertiesPage.AccessibleName");
			this.plotPropertiesPage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("plotPropertiesPage.Anchor")));
			this.plotPropertiesPage.AutoScroll = ((bool)(resources.GetObject("plotPropertiesPage.AutoScroll")));
			this.plotPropertiesPage.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("plotPropertiesPage.AutoScrollMargin")));
			this.plotPropertiesPage.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("plotPropertiesPage.AutoScrollMinSize")));
			this.plotPropertiesPage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("plotPropertiesPage.BackgroundImage")));
			this.plotPropertiesPage.Controls.Add(this.m_plotPropertiesGrid);
			this.plotPropertiesPage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("plotPropertiesPage.Dock")));
			this.plotPropertiesPage.Enabled = ((bool)(resources.GetObject("plotPropertiesPage.Enabled")));
			this.plotPropertiesPage.Font = ((System.Drawing.Font)(resources.GetObject("plotPropertiesPage.Font")));
			this.plotPropertiesPage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("plotPropertiesPage.ImeMode")));
			this.plotPropertiesPage.InactiveBackColor = System.Drawing.Color.Empty;
			this.plotPropertiesPage.InactiveTextBackColor = System.Drawing.Color.Empty;
			this.plotPropertiesPage.InactiveTextColor = System.Drawing.Color.Empty;
			this.plotPropertiesPage.Location = ((System.Drawing.Point)(resources.GetObject("plotPropertiesPage.Location")));
			this.plotPropertiesPage.Name = "plotPropertiesPage";
			this.plotPropertiesPage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("plotPropertiesPage.RightToLeft")));
			this.plotPropertiesPage.SelectBackColor = System.Drawing.Color.Empty;
			this.plotPropertiesPage.SelectTextBackColor = System.Drawing.Color.Empty;
			this.plotPropertiesPage.SelectTextColor = System.Drawing.Color.Empty;
			this.plotPropertiesPage.Size = ((System.Drawing.Size)(resources.GetObject("plotPropertiesPage.Size")));
			this.plotPropertiesPage.TabIndex = ((int)(resources.GetObject("plotPropertiesPage.TabIndex")));
			this.plotPropertiesPage.Text = resources.GetString("plotPropertiesPage.Text");
			this.plotPropertiesPage.Title = resources.GetString("plotPropertiesPage.Title");
			this.plotPropertiesPage.ToolTip = resources.GetString("plotPropertiesPage.ToolTip");
			this.plotPropertiesPage.Visible = ((bool)(resources.GetObject("plotPropertiesPage.Visible")));
			// 
			// m_plotPropertiesGrid
			// 
			this.m_plotPropertiesGrid.AccessibleDescription = resources.GetString("m_plotPropertiesGrid.AccessibleDescription");
			this.m_plotPropertiesGrid.AccessibleName = resources.GetString("m_plotPropertiesGrid.AccessibleName");
			this.m_plotPropertiesGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_plotPropertiesGrid.Anchor")));
			this.m_plotPropertiesGrid.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_plotPropertiesGrid.BackgroundImage")));
			this.m_plotPropertiesGrid.CommandsBackColor = ConsoleStyles.GetColor(BackgroundStyleType.ControlLightLight);
			this.m_plotPropertiesGrid.CommandsForeColor = System.Drawing.Color.Black;
			this.m_plotPropertiesGrid.CommandsVisibleIfAvailable = true;
			this.m_plotPropertiesGrid.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_plotPropertiesGrid.Dock")));
			this.m_plotPropertiesGrid.Enabled = ((bool)(resources.GetObject("m_plotPropertiesGrid.Enabled")));
			this.m_plotPropertiesGrid.Font = ((System.Drawing.Font)(resources.GetObject("m_plotPropertiesGrid.Font")));
			this.m_plotPropertiesGrid.HelpVisible = ((bool)(resources.GetObject("m_plotPropertiesGrid.HelpVisible")));
			this.m_plotPropertiesGrid.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_plotPropertiesGrid.ImeMode")));
			this.m_plotPropertiesGrid.LargeButtons = false;
			this.m_plotPropertiesGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.m_plotPropertiesGrid.Location = ((System.Drawing.Point)(resources.GetObject("m_plotPropertiesGrid.Location")));
			this.m_plotPropertiesGrid.Name = "m_plotPropertiesGrid";
			this.m_plotPropertiesGrid.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_plotPropertiesGrid.RightToLeft")));
			this.m_plotPropertiesGrid.Size = ((System.Drawing.Size)(resources.GetObject("m_plotPropertiesGrid.Size")));
			this.m_plotPropertiesGrid.TabIndex = ((int)(resources.GetObject("m_plotPropertiesGrid.TabIndex")));
			this.m_plotPropertiesGrid.Text = resources.GetString("m_plotPropertiesGrid.Text");
			this.m_plotPropertiesGrid.ToolbarVisible = false;
			this.m_plotPropertiesGrid.ViewBackColor = ConsoleStyles.GetColor(BackgroundStyleType.ControlLightLight);
			this.m_plotPropertiesGrid.ViewForeColor = System.Drawing.Color.Navy;
			this.m_plotPropertiesGrid.Visible = ((bool)(resources.GetObject("m_plotPropertiesGrid.Visible")));
			// 
			// m_tabControl
			// 
			this.m_tabControl.TabPages.AddRange(new Crownwood.DotNetMagic.Controls.TabPage[] {
																								 this.plotPropertiesPage});
			this.plotPropertiesPage.ResumeLayout();
			this.ResumeLayout();
		}

		/// <summary>
		/// Creates the OK, Cancel and hidden Help buttons and the tab control, applies localized
		/// values with ComponentResourceManager.ApplyResources, and wires Load, Activated and
		/// Deactivate. The form has a fixed dialog border, no control box, no minimize or maximize
		/// box and no taskbar entry. The tab pages are added later by CreateTimeTab and
		/// CreatePlotPropertiesTab.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertiesDialog));
			this.okButton = new ElveZa.ConsoleButton();
			this.cancelButton = new ElveZa.ConsoleButton();
			this.m_tabControl = new ElveZa.ConsoleTabControl();
			this.helpButton = new ElveZa.ConsoleButton();
			((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_tabControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// okButton
			// 
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.BackColor = System.Drawing.Color.GreenYellow;
			this.okButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.FormsPositiveDarkDark;
			this.okButton.ConsoleFontStyle = ElveZa.FontStyleType.ButtonText;
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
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
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.BackColor = System.Drawing.Color.GreenYellow;
			this.cancelButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.FormsPositiveDarkDark;
			this.cancelButton.ConsoleFontStyle = ElveZa.FontStyleType.ButtonText;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Exclusive = false;
			this.cancelButton.ForeColor = System.Drawing.Color.Black;
			this.cancelButton.HasError = false;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Offline = false;
			this.cancelButton.ToolTip = "";
			this.cancelButton.UseVisualStyleBackColor = false;
			// 
			// m_tabControl
			// 
			this.m_tabControl.Appearance = Crownwood.DotNetMagic.Controls.VisualAppearance.MultiDocument;
			resources.ApplyResources(this.m_tabControl, "m_tabControl");
			this.m_tabControl.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.m_tabControl.BoldSelectedPage = false;
			this.m_tabControl.ConsoleBackStyle = ElveZa.BackgroundStyleType.ControlLightLight;
			this.m_tabControl.ConsoleFontStyle = ElveZa.FontStyleType.ButtonText;
			this.m_tabControl.Exclusive = false;
			this.m_tabControl.ForeColor = System.Drawing.Color.Black;
			this.m_tabControl.Name = "m_tabControl";
			this.m_tabControl.Offline = false;
			this.m_tabControl.ShowClose = false;
			this.m_tabControl.TextColor = System.Drawing.Color.Black;
			this.m_tabControl.TextTips = true;
			this.m_tabControl.ToolTip = "";
			// 
			// helpButton
			// 
			this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
			this.helpButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.FormsPositiveDarkDark;
			this.helpButton.ConsoleFontStyle = ElveZa.FontStyleType.ButtonText;
			this.helpButton.Exclusive = false;
			resources.ApplyResources(this.helpButton, "helpButton");
			this.helpButton.ForeColor = System.Drawing.Color.Black;
			this.helpButton.HasError = false;
			this.helpButton.Name = "helpButton";
			this.helpButton.Offline = false;
			this.helpButton.ToolTip = "";
			this.helpButton.UseVisualStyleBackColor = true;
			this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
			this.helpButton.Visible = false;
			// 
			// PropertiesDialog
			// 
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.ControlBox = false;
			this.Controls.Add(this.helpButton);
			this.Controls.Add(this.m_tabControl);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PropertiesDialog";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.PropertiesDialog_Load);
			((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_tabControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.Activated += new EventHandler(PropertiesDialog_Activated);
			this.Deactivate += new EventHandler(PropertiesDialog_Deactivate);
			this.ResumeLayout(false);

		}
		#endregion


		/// <summary>
		/// Calls F1HelpFilter.ShowContextHelp. The button is created hidden in InitializeComponent.
		/// </summary>
		private void helpButton_Click(object sender, System.EventArgs e)
		{
			F1HelpFilter.ShowContextHelp();
		}
	}
}
