using System.Windows.Forms;

namespace ElveZa
{
    /// <summary>
    /// CompatSysEquilControl. A control to be included on the equilibrate screen of the standalone detector to tell the user that turning off the lamp 
    /// would interfere with the systems equilibration. Displayed under the lamp graphic on the equilibration form if the lamp equilibrates.
    /// </summary>
    public class CompatSysEquilControl : UserControl
    {
        private ConsoleCheckBox lampOnCheckbox;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public CompatSysEquilControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Checks to see if the current remote supports the equilibrate control
        /// </summary>
        /// <returns>True if this remote interface has a valid composite. False otherwise.</returns>
        public bool IsNeeded()
        {
            bool instValid = false;
            // The checkbox starts hidden, so every false return leaves it hidden.
            lampOnCheckbox.Visible = false;

            Remote.IInstrumentBase[] remotes = Globals.Remote.RemoteInterfaces;

            // The first pass continues only when at least one remote has the Standalone role. With
            // no remotes, the method returns false.
            foreach (Remote.IInstrumentBase remote in remotes)
            {
                if (remote.Role == Remote.SystemRole.Standalone)
                {
                    instValid = true;
                    break;
                }
            }

            if (instValid)
            {
                foreach (Remote.IInstrumentBase remote in remotes)
                {
                    IStartupFormManager m = null;

                    // Only IInstrumentBase2 remotes are looked up in the form list. For any other
                    // remote, m stays null, so a detector of that kind always counts as lacking an
                    // equilibration control.
                    if (remote is Remote.IInstrumentBase2)
                    {
                        foreach (FormKey key in Globals.InstrumentFormList.Keys)
                        {
                            // Forms are matched to remotes by name, and the first matching key
                            // wins.
                            if (key.Key == remote.Name)  // We found the composite
                            {
                                m = Globals.InstrumentFormList[key] as IStartupFormManager;
                                break;
                            }
                        }
                    }

                    // The checkbox is shown for the first detector that has no form manager or
                    // whose manager has no EquilControl.
                    if ((remote.Role == Remote.SystemRole.Detector) &&
                        ((m == null) || m.EquilControl == null))
                    {
                        lampOnCheckbox.Visible = true;
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Gets the lamp on checkbox
        /// </summary>
        public ConsoleCheckBox LampOnCheckbox
        {
            get
            {
                return lampOnCheckbox;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Initialize components
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompatSysEquilControl));
            this.lampOnCheckbox = new ConsoleCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.lampOnCheckbox)).BeginInit();
            this.SuspendLayout();
            // 
            // lampOnCheckbox
            // 
            this.lampOnCheckbox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.lampOnCheckbox.ConsoleBackStyle = ElveZa.BackgroundStyleType.None;
            this.lampOnCheckbox.ConsoleFontStyle = ElveZa.FontStyleType.BoldSansSerifSmall;
            this.lampOnCheckbox.Exclusive = false;
            resources.ApplyResources(this.lampOnCheckbox, "lampOnCheckbox");
            this.lampOnCheckbox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lampOnCheckbox.HasError = false;
            this.lampOnCheckbox.Name = "lampOnCheckbox";
            this.lampOnCheckbox.Offline = false;
            this.lampOnCheckbox.ToolTip = "";
            this.lampOnCheckbox.UseVisualStyleBackColor = false;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lampOnCheckbox);
            this.Name = "CompatSysEquilControl";
            ((System.ComponentModel.ISupportInitialize)(this.lampOnCheckbox)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
