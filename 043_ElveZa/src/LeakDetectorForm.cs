/*
 * Gathers the leak detector controls from every entry in the parent's instrument form list that
 * implements ILeakDetectors, stacks them in panel2 and sizes the form to fit them. The constructor
 * counts those controls to decide whether the Enable All and Disable All buttons stay. It also
 * starts a RealtimeThread whose handler calls UpdateControl on each control. Load places the
 * controls, the two button handlers send one enabled or disabled setting to every control, and
 * Activated and Deactivate switch the F1 help target. Every one of these walks the same list
 * through iParentForm, so the constructor that takes a parent has to have run.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ElveZa
{
	/// <summary>
	/// Master form for leak detector
	/// </summary>
	public class LeakDetectorForm : ConsoleForm
	{
        //Constants
        private const int MAXCONTROLSVISIBLE = 6;

		//Controls and Properties
		private ElveZa.RealtimeThread realtimeThread;
		private ElveZa.ConsoleLabel status;
        /// <summary>
        /// Set from the parent form; every loop in the form reads InstrumentFormList through it,
        /// taking entries by index and skipping any that are not ILeakDetectors or have no
        /// controls.
        /// </summary>
        private IParentForm iParentForm;
		private System.Windows.Forms.Button button1;
		private Microsoft.Samples.LocalizationFilter localizationFilter1;
		private ElveZa.ConsolePanel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button EnableAll;
		private System.Windows.Forms.Button DisableAll;
        /// <summary>
        /// These are static, so they are shared by all instances. Load resets controlCount but not
        /// the two coordinates, so the coordinates keep the values from the last form that laid out
        /// at least one control.
        /// </summary>
        static int bottomFormCoord;
        static int bottomPanelCoord;
        static int controlCount;
        //Help File Filter
        string filename;
        string keyword;

		//Constructors
		/// <summary>
		/// Constructor
		/// </summary>
		public LeakDetectorForm()
		{
			try
			{
                InitializeComponent();
            }
            catch (Exception x)
			{
				TraceLog.WriteException(x);
		    }
        }

		/// <summary>
		/// Constructor
		/// </summary>
		public LeakDetectorForm(Form parent) : this(parent, null, null)
		{ }

		/// <summary>
		/// Constructor
		/// </summary>
		public LeakDetectorForm(Form parent, string helpFilename, string helpKeyword)
		{
			try
			{
				InitializeComponent();

                int count = 0;
                // The explicit cast throws InvalidCastException if the parent does not implement
                // IParentForm. The catch below then skips the styling, thread and help setup that
                // follow.
                iParentForm = (IParentForm)parent;
                //Add all controls
                for (int i = 0; i < iParentForm.InstrumentFormList.Keys.Count; i++)
                {
                    ILeakDetectors iLeak = iParentForm.InstrumentFormList.GetByIndex(i) as ILeakDetectors;
                    if (iLeak != null && iLeak.LeakDetControls != null)
                    {
                        foreach (LeakDetectorUserControl leakDetectorUserControl in iLeak.LeakDetControls)
                            count++;
                    }
                }
                //remove enable all/disable all buttons if they would be pointless
                if (count < 2)
                {
                    // With zero or one leak detector control there is nothing to switch as a
                    // group, so both buttons are taken off the form.
                    this.Controls.Remove(EnableAll);
                    this.Controls.Remove(DisableAll);
                }

                //
				// Styles
				//
				ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Secondary);	// light blue
				ConsoleStyles.ChangeBackground(panel1, BackgroundStyleType.Primary);	// dark blue
                ConsoleStyles.ChangeBackground(panel2, BackgroundStyleType.Primary);
				//
				// Real-time thread for controlling updates
				//
				realtimeThread = new RealtimeThread(this);
                // The handler registered next refreshes every leak detector control on each 3000
                // ms poll.
                realtimeThread.PollingIntervalMs = 3000;
				realtimeThread.RealTimeThreadEvent += new
					RealtimeThread.RealTimeThreadHandler(realtimeThread_RealTimeThreadEvent);
				
				// If default helpfile and keyword are given, use this, otherwise filter everything
				// to use single topic associated with this form.
				if ((helpFilename != null) || (helpKeyword != null))
				{
					// Only one of the two needs to be non-null; the other is stored as passed,
					// null included.
					F1HelpFilter.Singleton.filename = helpFilename;
					F1HelpFilter.Singleton.keyword = helpKeyword;
				}
				else
				{
					// Neither value was given, so the form's own help context ID is used.
					F1HelpFilter.SetContextID(this, "HelpID_LeakDetectorForm");
				}
			}
			catch (Exception x)
			{
				TraceLog.WriteException(x);
			}
		}

		/// <summary>
		/// Dispose
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LeakDetectorForm));
			this.status = new ElveZa.ConsoleLabel();
			this.button1 = new System.Windows.Forms.Button();
			this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
			this.panel1 = new ElveZa.ConsolePanel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.EnableAll = new System.Windows.Forms.Button();
			this.DisableAll = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.status)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// status
			// 
			this.status.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.status.ConsoleBackStyle = ElveZa.BackgroundStyleType.Secondary;
			this.status.ConsoleFontStyle = ElveZa.FontStyleType.Label;
			this.status.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.status.DecimalPlaces = -1;
			this.status.Exclusive = false;
			resources.ApplyResources(this.status, "status");
			this.status.ForeColor = System.Drawing.Color.Navy;
			this.status.Name = "status";
			this.status.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.None;
			this.status.Offline = false;
			this.status.WordWrap = false;
			// 
			// button1
			// 
			resources.ApplyResources(this.button1, "button1");
			this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button1.Name = "button1";
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.panel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Primary;
			this.panel1.ConsoleFontStyle = ElveZa.FontStyleType.Body;
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Exclusive = false;
			this.panel1.ForeColor = System.Drawing.Color.Red;
			this.panel1.Name = "panel1";
			this.panel1.Offline = false;
			this.panel1.RoundedCorners = true;
			// 
			// panel2
			// 
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// EnableAll
			// 
			resources.ApplyResources(this.EnableAll, "EnableAll");
			this.EnableAll.Name = "EnableAll";
			this.EnableAll.Click += new System.EventHandler(this.EnableAll_Click);
			// 
			// DisableAll
			// 
			resources.ApplyResources(this.DisableAll, "DisableAll");
			this.DisableAll.Name = "DisableAll";
			this.DisableAll.Click += new System.EventHandler(this.DisableAll_Click);
			// 
			// LeakDetectorForm
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			resources.ApplyResources(this, "$this");
			this.ControlBox = false;
			this.Controls.Add(this.DisableAll);
			this.Controls.Add(this.EnableAll);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.status);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LeakDetectorForm";
			this.ShowInTaskbar = false;
			this.Deactivate += new System.EventHandler(this.LeakDetectorForm_Deactivate);
			this.Resize += new System.EventHandler(this.LeakDetectorForm_Resize);
			this.Activated += new System.EventHandler(this.LeakDetectorForm_Activated);
			this.Load += new System.EventHandler(this.LeakDetectorForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.status)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}

		#region EventHandlers

		private void LeakDetectorForm_Load(object sender, System.EventArgs e)
		{
			Point pos;
			try
			{
                controlCount = 0;
                // Worked case for controls 40 px high: the first sits at Y=18, then pos.Y becomes
                // 62, giving a form height of 62+40+25=127 (raised to 200) and a panel height of
                // 70. After the sixth control pos.Y is 282, so the form is 347 and the panels are
                // 290.
                Point startPos = new Point(10, 18);
                int verticalSpacing = 4; //pixels between controls
                pos = startPos;

                //Add all controls
                for (int i = 0; i < iParentForm.InstrumentFormList.Keys.Count; i++)
                {
                    ILeakDetectors iLeak = iParentForm.InstrumentFormList.GetByIndex(i) as ILeakDetectors;
                    if (iLeak != null && iLeak.LeakDetControls != null)
                    {
                        foreach (LeakDetectorUserControl leakDetectorUserControl in iLeak.LeakDetControls)
                        {
                            Trace.WriteLine(string.Format("adding {0} at {1},{2}", leakDetectorUserControl.GetType().ToString(), pos.X, pos.Y));
                            UserControl ctrl = leakDetectorUserControl.LeakDetectorControl;
                            ctrl.Location = pos;
                            panel2.Controls.Add(ctrl);
                            pos.Y += ctrl.Height + verticalSpacing;
                            controlCount++;
                            // Only the first six controls grow the form and panel sizes. From the
                            // seventh on, the sizes stay at the sixth control's values and the
                            // border becomes sizable instead.
                            if (controlCount <= MAXCONTROLSVISIBLE)
                            {
                                // pos.Y has already moved past this control, so this adds one more
                                // control height plus 25 px of margin below it.
                                bottomFormCoord = pos.Y + ctrl.Height + 25;
                                bottomPanelCoord = pos.Y + verticalSpacing + verticalSpacing;
                            }
                            else
                            {
                                this.FormBorderStyle = FormBorderStyle.Sizable;
                            }
                            this.Height = bottomFormCoord;
                            if (this.Height < 200)
                            {
                                this.Height = 200;
                            }
                            // Setting MinimumSize to the computed height stops the sizable form
                            // from shrinking below its laid-out contents.
                            this.MinimumSize = this.Size;
                            
                        }
                    }
                    // This runs once per list entry, even one with no controls, so the panels can
                    // take a static value left over from an earlier instance.
                    panel1.Height = bottomPanelCoord;
                    panel2.Height = bottomPanelCoord;
                }
            }
			catch (Exception x)
			{
				TraceLog.WriteException(x, "LeakDetectorForm_Load");
			}
		}

        /// <summary>
        /// The only output is a null status object; each call calls UpdateControl on every non-null
        /// leak detector control.
        /// </summary>
        private void realtimeThread_RealTimeThreadEvent(out object statusObject)
        {
            for (int i = 0; i < iParentForm.InstrumentFormList.Keys.Count; i++)
            {
                ILeakDetectors iLeak = iParentForm.InstrumentFormList.GetByIndex(i) as ILeakDetectors;
                if (iLeak != null && iLeak.LeakDetControls != null)
                {
                    foreach (LeakDetectorUserControl leak in iLeak.LeakDetControls)
                    {
                        if (leak != null)
                            leak.UpdateControl();
                    }
                }
            }
            statusObject = null;
        }

        /// <summary>
        /// Updates are switched back on each time the form gets focus. The help ID read here is
        /// stored in the instance fields so Deactivate can pass the same pair on.
        /// </summary>
        private void LeakDetectorForm_Activated(object sender, System.EventArgs e)
        {
            // Configurations can change from Server end (eg. Security access)
            // when this form is active, so accommodate change!
            realtimeThread.EnableUpdates = true;
            // Set up Help F1 filter for this form's helpfile and keyword
            F1HelpFilter.GetHelpID(ref filename, ref keyword);
            F1HelpFilter.SetHelpID(this, filename, keyword);
        }

        private void LeakDetectorForm_Deactivate(object sender, System.EventArgs e)
        {
            F1HelpFilter.SetPreviousHelpID(filename, keyword);
        }

        /// <summary>
        /// Calls SetLeakDetectConfig(true) on every non-null control under every ILeakDetectors
        /// entry; DisableAll_Click does the same with false.
        /// </summary>
        private void EnableAll_Click(object sender, System.EventArgs e)
        {
            //Control Objects
            for (int i = 0; i < iParentForm.InstrumentFormList.Keys.Count; i++)
            {
                ILeakDetectors iLeak = iParentForm.InstrumentFormList.GetByIndex(i) as ILeakDetectors;
                if (iLeak != null && iLeak.LeakDetControls != null)
                {
                    foreach (LeakDetectorUserControl leak in iLeak.LeakDetControls)
                    {
                        if (leak != null)
                            leak.SetLeakDetectConfig(true);
                    }
                }
            }
        }

        private void DisableAll_Click(object sender, System.EventArgs e)
        {
            //Control Objects
            for (int i = 0; i < iParentForm.InstrumentFormList.Keys.Count; i++)
            {
                ILeakDetectors iLeak = iParentForm.InstrumentFormList.GetByIndex(i) as ILeakDetectors;
                if (iLeak != null && iLeak.LeakDetControls != null)
                {
                    foreach (LeakDetectorUserControl leak in iLeak.LeakDetControls)
                    {
                        if (leak != null)
                            leak.SetLeakDetectConfig(false);
                    }
                }
            }
        }
        #endregion

        private void LeakDetectorForm_Resize(object sender, EventArgs e)
        {

        }
	}
}
