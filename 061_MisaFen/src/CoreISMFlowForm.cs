/*
 * A modal dialog that wraps a CoreISMFlowControl bound to an IRemoteISM, placed near the mouse
 * cursor. The caller builds it with the remote object and calls ShowSetFlow, which stores the
 * requested input and shows the dialog. Load hands that input to the control. OK asks the control
 * to validate and closes only on a non-None result. Activation swaps in this dialog's help ID and
 * deactivation restores the saved one, while toolbar clicks are routed by Tag to the same
 * handlers.
 */
using System;
using MisaFen;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using ElveZa;
using INSTRUMENTIFCLib;

namespace MisaFen
{
    /// <summary>
    /// Dialog used to set the flow rate, flow ramp and maximum pressure of the ISM.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class CoreISMFlowForm : System.Windows.Forms.Form
	{
        #region ctor

        /// <summary>
        /// Default instance of form.
        /// </summary>
        public CoreISMFlowForm()
        {
            // With this constructor the flow control's Remote stays null as set by the designer
            // code, and failures are only logged.
            try
            {
                InitializeComponent();
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// A form that contains all of the controls used to set the flow rate for the ISM.
        /// </summary>
        public CoreISMFlowForm(IRemoteISM iRemote)
		{
            // Any failure here is swallowed silently, so the form may be shown partly set up or at
            // its default position.
            try
            {
                // Store the pointer to the remote object
                iRemoteISM = iRemote;

                // Must run before flow.Remote is assigned: it creates the flow control and sets
                // its Remote to null.
                InitializeComponent();

                // Pass the remote object to the controls
                flow.Remote = iRemoteISM;

                ConsoleStyles.ChangeBackground(this, BackgroundStyleType.TalrelorPattern);

                //  We will show this window at the current mouse position
                int x = Cursor.Position.X - Width / 2;
                // Centres the form horizontally under the cursor, 16 px below it. For example,
                // cursor (500,300) and Width 200 give x=400, y=316.
                int y = Cursor.Position.Y + 16;

                // Clamps the position into the primary screen's working area with a 10 px margin.
                // For example, with a 0..1280 area and Width 200, right is 1070, so x=1200 becomes
                // 1070.
                Rectangle r = Screen.PrimaryScreen.WorkingArea;
                int left = r.Left + 10;
                int right = r.Right - Width - 10;
                int top = r.Top + 10;
                int bottom = r.Bottom - Height - 10;

                // If the form is wider than the area, left exceeds right, and the x<left test
                // wins, pinning the form to the left margin.
                if (x < left)
                    x = left;
                else if (x > right)
                    x = right;
                if (y < top)
                    y = top;
                else if (y > bottom)
                    y = bottom;
                Location = new Point(x, y);
            }
            catch (Exception)
            {
            }
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
            try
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
            catch (Exception)
            {
            }
        }

        #endregion

        [System.Runtime.InteropServices.ComRegisterFunctionAttribute()]
        public static void RegisterFunction(Type t)
        {
            ComHelper.RegisterSafeForScripting(t);
        }

        [System.Runtime.InteropServices.ComUnregisterFunctionAttribute()]
        public static void UnregisterFunction(Type t)
        {
            ComHelper.UnregisterSafeForScripting(t);
        }

        #region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CoreISMFlowForm));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.toolBar1 = new ElveZa.ParameterToolbar();
            this.flow = new MisaFen.CoreISMFlowControl();
            ((System.ComponentModel.ISupportInitialize)(this.toolBar1)).BeginInit();
            this.SuspendLayout();

            //
            // imageList1
            //
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            //
            // okButton
            //
            this.okButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(204)));
            this.okButton.Name = "okButton";
            this.okButton.TabStop = false;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            //
            // cancelButton
            //
            this.cancelButton.CausesValidation = false;
            this.cancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(204)));
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.TabStop = false;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            //
            // toolBar1
            //
            resources.ApplyResources(this.toolBar1, "toolBar1");
            this.toolBar1.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.toolBar1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.toolBar1.CausesValidation = false;
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.TabStop = false;
            this.toolBar1.Click += new System.EventHandler(this.toolBar1_Click);
            //
            // flow
            //
            this.flow.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.flow.DefaultInput = CoreISMFlowForm.Input.Flow;
            this.flow.Flow = "1.000";
            this.flow.FlowRampString = "0.00";
            this.flow.FlowRate = 1F;
            resources.ApplyResources(this.flow, "flow");
            this.flow.MaxPressureString = "0";
            this.flow.Modified = false;
            this.flow.Name = "flow";
            this.flow.ReadOnly = false;
            this.flow.Remote = null;
            //
            // FlowForm
            //
            this.AcceptButton = this.okButton;
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
            this.CancelButton = this.cancelButton;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.flow);
            this.Controls.Add(this.toolBar1);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FlowForm";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Deactivate += new System.EventHandler(this.FlowForm_Deactivate);
            this.Load += new System.EventHandler(this.FlowForm_Load);
            this.Activated += new System.EventHandler(this.FlowForm_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.toolBar1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

		#region class data members
		private Button okButton;
		private Button cancelButton;
		private ImageList imageList1;
        /// <summary>
        /// filename and keyword hold the help ID that was active before Activated, and Deactivate
        /// restores it.
        /// </summary>
        private string filename;
        private string keyword;
        private IRemoteISM iRemoteISM = null;
        private CoreISMFlowControl flow;
        private ElveZa.ParameterToolbar toolBar1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
        private System.ComponentModel.IContainer components = null;
		#endregion

		#region event handlers
        
		/// <summary>
		/// OK button clicked, return success if update of everything is ok
		/// otherwise keep the form active.
		/// </summary>
		private void okButton_Click(object sender, System.EventArgs e)
		{
            // Setting DialogResult to None keeps the modal form open, so a failed validation
            // leaves the user editing.
            try { DialogResult = flow.ValidateFlow(); }
            catch (Exception ex) { TraceLog.WriteException(ex); }
            if (!DialogResult.Equals(System.Windows.Forms.DialogResult.None))
            {
                Close();
			}
		}


		/// <summary>
		/// Cancel button clicked, return Cancel and close the form
		/// </summary>
		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			// Set explicitly because the toolbar path calls this handler without a button click.
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
			Close();
		}

        public bool ShowSetFlow(Input input)
        {
            defaultInput = input;
            
            bool success = false;
            // flow.OnOk runs only after an OK close. Cancel or any exception yields false.
            try { if (ShowDialog() == DialogResult.OK) success = flow.OnOk(); }
            catch (Exception ex) { TraceLog.WriteException(ex); success = false; }
            return success;
        }

        private void FlowForm_Activated(object sender, System.EventArgs e)
        {
            // The old help ID is read before SetHelpID overwrites it, so Deactivate can put it
            // back.
            flow.OnActivate();
            //This is used to save the previous help id before we overlay the new id
            F1HelpFilter.GetHelpID(ref filename, ref keyword);

            //Add and override Help ID's
            F1HelpFilter.SetHelpID(this, BRADERELGlobals.HelpFile, "/Preparing_the_Isocratic_Solvent_Manager/specifying_solvent_composition_and_flow_rate.htm");
        }

        private void toolBar1_Click(object sender, System.EventArgs e)
        {
            // Unknown or null Tag values match no case and do nothing. The "ok" case gives the OK
            // button focus, then runs the same handler as the button.
            ParameterToolbar toolbar = sender as ParameterToolbar; if (toolbar == null) return;
            switch ((string)toolbar.Tag)
            {
                case "ok":      okButton.Focus(); okButton_Click(sender, null); break;
                case "cancel":  cancelButton_Click(sender, null); break;
                case "help":    F1HelpFilter.ShowContextHelp(); break;
            }
        }

        private void FlowForm_Deactivate(object sender, System.EventArgs e)
        {
            F1HelpFilter.SetPreviousHelpID(filename, keyword);
        }

        private void FlowForm_Load(object sender, System.EventArgs e)
        {
            // Load fires inside ShowDialog, after ShowSetFlow has stored defaultInput, so the
            // control receives the requested field.
            flow.DefaultInput = defaultInput;
        }
		#endregion

		#region class methods
        /// <summary>
        /// A fixed composition of 100/0/0/0, not read from the flow control.
        /// </summary>
        public string Pct1 { get { return "100.0"; } }
        public string Pct2 { get { return "0.0"; } }
        public string Pct3 { get { return "0.0"; } }
        public string Pct4 { get { return "0.0"; } }

        /// <summary>
        /// Flow, FlowRamp and MaxPressure pass straight through to the control's string properties.
        /// </summary>
        public string Flow
        {
            get { return flow.Flow; }
            set { flow.Flow = value; }
        }

        public string FlowRamp
        {
            get { return flow.FlowRampString; }
            set { flow.FlowRampString = value; }
        }

        public string MaxPressure
        {
            get { return flow.MaxPressureString;}
            set { flow.MaxPressureString = value;}
        }

        public enum Input
        {
            Flow, PercentA, PercentB, PercentC, PercentD,
            SolventSelectA, SolventSelectB, SolventSelectC, SolventSelectD,
            Ramp, MaxPressure
        } ;
        private Input defaultInput = Input.Flow;
        /// <summary>
        /// The getter returns Input.Flow regardless and the setter ignores its value. Only
        /// ShowSetFlow changes defaultInput.
        /// </summary>
        public Input DefaultInput
        {
            get { return Input.Flow;}
            set{ }
        }
		#endregion
	};
};
