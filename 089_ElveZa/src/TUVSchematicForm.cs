// Written for the TUV plug-in from its callers (TUVFormManager.LoadForms / ShowTUVSchematicForm: the navigator's
// "Interactive Display" page, built with the top form, with a toolbar), after the PDA's schematic form: the TUV's
// light path (lamp, filter, flow cell, channels A and B) drawn with its live status; lamp, autozero and
// wavelength mode go through the top form's handlers, a click on a channel's wavelength sets it.
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Crownwood.DotNetMagic.Menus;
using ElveZa.Remote;

namespace ElveZa
{
	/// <summary>
	/// The TUV's interactive display.
	/// </summary>
	public class TUVSchematicForm : ConsoleForm
	{
		/// <summary>
		/// Built by the two-argument constructor and returned by ToolBar. It stays null when the
		/// form is built with the parameterless constructor.
		/// </summary>
		public ConsoleToolBar toolbar = null;

		private IRemoteTUV iRemoteTUV = null;
		private TUVDetectorTopForm tuvTopForm = null;
		/// <summary>
		/// Its fetch callback reads status and its display callback shows it. Updates are switched
		/// on and off by activation and by Dispose.
		/// </summary>
		private RealtimeThread realtimeThread = null;
		private string instrumentID = "";
		/// <summary>
		/// These hold the help ID that was current before this form was activated, so Deactivate
		/// can restore it.
		/// </summary>
		private string filename, keyword, chmfilename;

		private ConsolePanel schematic;
		private ConsoleLabel lampLabel, filterLabel, flowCellLabel, stateLabel, leakLabel;
		private ConsoleLabel waveA, waveB, absA, absB;

		/// <summary>
		/// These three flags are written only by DisplayStatusData and read by schematic_Paint, so
		/// the drawing follows the last status shown.
		/// </summary>
		private bool isLampOn = false;
		private bool onShutter = false;
		private bool isDualMode = false;

		/// <summary>
		/// This builds only the controls: there is no remote object, no toolbar and no realtime
		/// thread.
		/// </summary>
		public TUVSchematicForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Builds the display for one detector; its menus are the top form's.
		/// </summary>
		public TUVSchematicForm(IRemoteTUV iRemote, TUVDetectorTopForm parent)
		{
			// Any failure is logged and the form is left partly set up, so later code checks
			// realtimeThread for null.
			try
			{
				InitializeComponent();
				// tuvTopForm must be set before AddToolbar, because the toolbar binds its lamp,
				// autozero and wavelength-mode buttons to the top form's handlers.
				tuvTopForm = parent;
				iRemoteTUV = iRemote;
				instrumentID = iRemoteTUV.Name;

				MenuControl mc = parent.AddMenu(this);
				toolbar = AddToolbar(this);

				ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Control1);
				ConsoleStyles.ChangeBackground(mc, BackgroundStyleType.Control1);
				ConsoleStyles.ChangeFont(mc, FontStyleType.Small);

				realtimeThread = new RealtimeThread(this);
				realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(GetStatusThread);
				realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(DisplayStatusData);
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		public override ConsoleToolBar ToolBar
		{
			get { return toolbar; }
		}

		private ConsoleToolBar AddToolbar(Form f)
		{
			ConsoleToolBar t = new ConsoleToolBar(this.Size, new ConsoleToolBar.ToolButton[]{
				ConsoleToolBar.ToolButton.StopFlow,
				ConsoleToolBar.ToolButton.Separator,
				ConsoleToolBar.ToolButton.SetLamp,
				ConsoleToolBar.ToolButton.AutoZero,
				ConsoleToolBar.ToolButton.ChangeWavelengthMode,
				ConsoleToolBar.ToolButton.Separator,
				ConsoleToolBar.ToolButton.ReturnHome
			});
			// The toolbar keeps its own width but takes the full height of this form.
			t.Size = new Size(t.Width, this.Height);
			f.Controls.Add(t);
			t.SetButtonDelegate(ConsoleToolBar.ToolButton.StopFlow, new ConsoleToolBar.ToolButtonDelegate(Globals.StopFlow_click));
			t.SetButtonDelegate(ConsoleToolBar.ToolButton.ReturnHome, new ConsoleToolBar.ToolButtonDelegate(Globals.ReturnHome_Click));
			t.SetButtonDelegate(ConsoleToolBar.ToolButton.SetLamp, new ConsoleToolBar.ToolButtonDelegate(tuvTopForm.OnSetLamp));
			t.SetButtonDelegate(ConsoleToolBar.ToolButton.AutoZero, new ConsoleToolBar.ToolButtonDelegate(tuvTopForm.OnAutoZero));
			t.SetButtonDelegate(ConsoleToolBar.ToolButton.ChangeWavelengthMode, new ConsoleToolBar.ToolButtonDelegate(tuvTopForm.OnWavelengthMode));
			// Image 0 is the starting image; DisplayStatusData switches to image 1 when the
			// detector reports dual mode.
			t.SetButtonImage(ConsoleToolBar.ToolButton.ChangeWavelengthMode, 0);
			return t;
		}

		private void GetStatusThread(out object statusObject)
		{
			// It is preset to null so that a failed read still assigns the out value.
			// DisplayStatusData then updates only the offline state.
			statusObject = null;
			try
			{
				statusObject = InstrumentGlobals<IRemoteTUV>.StatusXml(instrumentID);
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		/// <summary>
		/// Writes the status into the light path's labels.
		/// </summary>
		private void DisplayStatusData(object oStatusXml)
		{
			try
			{
				bool offline = !InstrumentGlobals<IRemoteTUV>.IsOnline(instrumentID);
				// The offline state is applied before the null check, so it is updated even when
				// no status arrived.
				base.Offline = offline;
				if (oStatusXml == null)
					return;

				XmlDocument sDoc = new XmlDocument();
				sDoc.XmlResolver = null;
				sDoc.LoadXml((string)oStatusXml);
				XmlNode root = sDoc.DocumentElement;

				// A missing element makes the indexer return null, and the NullReferenceException
				// is caught below. The labels then keep their previous values.
				bool exclusive = root["IsExclusive"].InnerText == Resources.GetICSEnumeration("gBoolean", "BooleanTrue_1C");
				toolbar.SetOffline("TUV", offline, exclusive);
				TUVGlobals.SetLampControl(toolbar, offline, root, instrumentID);

				string lampState = root["Lamp"].InnerText;
				// The status holds localized enumeration texts, so each state is found by
				// comparing with the matching Resources text.
				isLampOn = lampState == Resources.GetICSEnumeration("tLampState", "LampOn_3");
				string filter = root["FilterPosition"].InnerText;
				onShutter = filter == Resources.GetICSEnumeration("tFilterPosition", "FilterPositionShutter_3");
				isDualMode = root["DataMode"].InnerText == Resources.GetICSEnumeration("tDataStatus", "DataDual_4");
				toolbar.SetButtonImage(ConsoleToolBar.ToolButton.ChangeWavelengthMode, isDualMode ? 1 : 0);

				lampLabel.Text = lampState;
				filterLabel.Text = filter;
				stateLabel.Text = root["State"].InnerText;
				XmlNode leak = root["LeakDetectorState"];
				leakLabel.Text = leak == null ? "" : leak.InnerText;

				waveA.Text = root["ChannelA"]["Wavelength"].InnerText;
				// Absorbance is shown only when light reaches the cell. With the lamp on and the
				// filter on the shutter, the label is blanked.
				absA.Text = isLampOn && !onShutter ? root["ChannelA"]["Absorbance"].InnerText + " AU" : "";
				// In single mode the channel B labels are hidden, but their text is still updated.
				waveB.Visible = absB.Visible = isDualMode;
				waveB.Text = root["ChannelB"]["Wavelength"].InnerText;
				absB.Text = isLampOn && !onShutter ? root["ChannelB"]["Absorbance"].InnerText + " AU" : "";
				// This forces a repaint so the drawing picks up the new lamp and shutter flags.
				schematic.Invalidate();
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		/// <summary>
		/// The light path: lamp, filter wheel, flow cell and the two channels' photodiodes.
		/// </summary>
		private void schematic_Paint(object sender, PaintEventArgs e)
		{
			// All shapes are centred on y = 90: lamp circle 20–80, filter 150–190, flow cell
			// 260–380, photodiodes 450–480. The beam segments join them. When the shutter is
			// closed, only the segment from the lamp to the filter is drawn.
			Graphics g = e.Graphics;
			using (Pen pen = new Pen(Color.Navy, 2))
			using (Brush light = new SolidBrush(isLampOn ? Color.Gold : Color.Gray))
			{
				g.FillEllipse(light, 20, 60, 60, 60);
				g.DrawEllipse(pen, 20, 60, 60, 60);
				g.DrawRectangle(pen, 150, 50, 40, 80);
				g.DrawRectangle(pen, 260, 70, 120, 40);
				g.DrawRectangle(pen, 450, 60, 30, 60);
				if (isLampOn)
				{
					using (Pen beam = new Pen(Color.Gold, 4))
					{
						g.DrawLine(beam, 80, 90, 150, 90);
						if (!onShutter)
						{
							g.DrawLine(beam, 190, 90, 260, 90);
							g.DrawLine(beam, 380, 90, 450, 90);
						}
					}
				}
			}
		}

		/// <summary>
		/// Asks for the channel's wavelength (190 to 700 nm), as the top form does.
		/// </summary>
		private void SetWavelength(ServerLibEnum.TUVChannel ch, ConsoleLabel waveBox, string prompt)
		{
			// Nothing is asked when there is no remote object or the detector is offline.
			if (iRemoteTUV == null || base.Offline)
				return;
			ParameterForm pf = new ParameterForm(Identity.Info(), "HelpID_SetWavelength");
			pf.Text = iRemoteTUV.ProductName;
			pf.Instrument = Resources.GetString("SetWavelengthA_Instrument");
			pf.Prompt = Resources.GetString(prompt);
			pf.Units = Resources.GetString("Wavelength_Units");
			pf.DecimalPlaces = 0;
			// The dialog starts from the label's current text and accepts whole numbers only.
			pf.Setting = waveBox.Text;
			pf.SetRange(190f, 700f);
			if (pf.ShowDialog() == DialogResult.OK)
				TUVGlobals.Compat(instrumentID).SetWavelength(ch, pf.SettingValue);
		}

		private void waveA_Click(object sender, EventArgs e)
		{
			SetWavelength(ServerLibEnum.TUVChannel.TUV_CHANNEL_A, waveA, "SetWavelengthA_Prompt");
		}

		private void waveB_Click(object sender, EventArgs e)
		{
			SetWavelength(ServerLibEnum.TUVChannel.TUV_CHANNEL_B, waveB, "SetWavelengthB_Prompt");
		}

		private void lamp_Click(object sender, EventArgs e)
		{
			tuvTopForm.OnSetLamp(sender, e);
		}

		private void TUVSchematicForm_Activated(object sender, EventArgs e)
		{
			// Only the active form polls: activation enables updates and deactivation disables
			// them.
			if (realtimeThread != null)
				realtimeThread.EnableUpdates = true;
			// The current help ID is saved into the three fields before this form's own help
			// replaces it.
			F1HelpFilter.GetHelpID(ref filename, ref keyword, ref chmfilename);
			F1HelpFilter.SetDriverHelp(Identity.Info(), this, "HelpID_TopForm");
		}

		private void TUVSchematicForm_Deactivate(object sender, EventArgs e)
		{
			if (realtimeThread != null)
				realtimeThread.EnableUpdates = false;
			F1HelpFilter.SetPreviousHelpID(filename, keyword, chmfilename);
		}

		protected override void Dispose(bool disposing)
		{
			// Updates stop before the handlers are removed. Removing with a new delegate works
			// because delegates compare equal when they have the same target and method.
			if (disposing && realtimeThread != null)
			{
				realtimeThread.EnableUpdates = false;
				realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(GetStatusThread);
				realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(DisplayStatusData);
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Labels go onto the schematic panel with a transparent back, so the painted light path
		/// shows through. The schematic field must already exist when this is called.
		/// </summary>
		private ConsoleLabel NewLabel(string name, int x, int y, int width)
		{
			ConsoleLabel l = new ConsoleLabel();
			l.Name = name;
			l.Location = new Point(x, y);
			l.Size = new Size(width, 20);
			l.ConsoleBackStyle = BackgroundStyleType.Never;
			l.ConsoleFontStyle = FontStyleType.Small;
			l.BackColor = Color.Transparent;
			schematic.Controls.Add(l);
			return l;
		}

		private void InitializeComponent()
		{
			this.schematic = new ConsolePanel();
			this.SuspendLayout();
			this.schematic.Name = "schematic";
			this.schematic.Location = new Point(40, 40);
			this.schematic.Size = new Size(560, 260);
			this.schematic.Paint += new PaintEventHandler(schematic_Paint);
			this.lampLabel = NewLabel("lampLabel", 10, 130, 120);
			this.lampLabel.Click += new EventHandler(lamp_Click);
			this.filterLabel = NewLabel("filterLabel", 130, 140, 110);
			this.flowCellLabel = NewLabel("flowCellLabel", 270, 120, 110);
			this.flowCellLabel.Text = Resources.GetString("FlowCell");
			this.waveA = NewLabel("waveA", 440, 130, 110);
			this.waveA.Click += new EventHandler(waveA_Click);
			this.absA = NewLabel("absA", 440, 150, 110);
			this.waveB = NewLabel("waveB", 440, 175, 110);
			this.waveB.Click += new EventHandler(waveB_Click);
			this.absB = NewLabel("absB", 440, 195, 110);
			this.stateLabel = NewLabel("stateLabel", 10, 10, 300);
			this.leakLabel = NewLabel("leakLabel", 10, 230, 300);
			this.Controls.Add(this.schematic);
			this.ClientSize = new Size(640, 340);
			this.Name = "TUVSchematicForm";
			this.Activated += new EventHandler(TUVSchematicForm_Activated);
			this.Deactivate += new EventHandler(TUVSchematicForm_Deactivate);
			this.ResumeLayout(false);
		}
	}
}
