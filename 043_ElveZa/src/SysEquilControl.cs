/*
 * Shows a lamp checkbox only when the remote instruments need it. IsNeeded first requires at least
 * one UV-role instrument. It then looks for a PDA-role instrument whose startup form manager,
 * registered in Globals.InstrumentFormList under the instrument's name, gives no equilibration
 * control. LampOnCheckbox lets the caller read the box.
 */
namespace ElveZa
{
	using System.Drawing;
	using System.Windows.Forms;
	using ElveZa.Remote;

	/// <summary>
	/// Summary description for SysEquilControl.
	/// </summary>
	public class SysEquilControl : System.Windows.Forms.UserControl
	{
        private ConsoleCheckBox lampOnCheckbox;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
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

		#region Component Designer generated code

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SysEquilControl));
            this.lampOnCheckbox = new ElveZa.ConsoleCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.lampOnCheckbox)).BeginInit();
            this.SuspendLayout();
            // 
            // lampOnCheckbox
            // 
            this.lampOnCheckbox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.lampOnCheckbox.ConsoleBackStyle = ElveZa.BackgroundStyleType.Theme;
            this.lampOnCheckbox.ConsoleFontStyle = ElveZa.FontStyleType.ModuleView;
            this.lampOnCheckbox.Exclusive = false;
            resources.ApplyResources(this.lampOnCheckbox, "lampOnCheckbox");
            this.lampOnCheckbox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lampOnCheckbox.HasError = false;
            this.lampOnCheckbox.Name = "lampOnCheckbox";
            this.lampOnCheckbox.Offline = false;
            this.lampOnCheckbox.ToolTip = "";
            this.lampOnCheckbox.UseVisualStyleBackColor = false;
            // 
            // SysEquilControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lampOnCheckbox);
            this.Name = "SysEquilControl";
            ((System.ComponentModel.ISupportInitialize)(this.lampOnCheckbox)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public SysEquilControl()
		{
			InitializeComponent();
		}
		
		public bool IsNeeded()
		{
			bool isNeeded = false;
			// The box is hidden at the start so that repeated calls recompute its visibility from
			// scratch.
			this.lampOnCheckbox.Visible = false;
			IInstrumentBase[] ib = Globals.s_IRemote.RemoteInterfaces;
			foreach (IInstrumentBase IIB in ib)
			{
				if (IIB.Role == SystemRole.UV)
				{
					isNeeded = true;
					break;
				}
			}

			if (isNeeded)
			{
				foreach (IInstrumentBase IIB in ib)
				{
                    IStartupFormManager sfm = null;
                    IStartupFormManager2 sfm2 = null;
					// Only IInstrumentBase2 instruments are looked up; for any other instrument
					// both managers stay null, so uc stays null.
					if (IIB is IInstrumentBase2)
					{
						IInstrumentBase2 iib2 = (IInstrumentBase2)IIB;

                        
						foreach (FormKey fk in Globals.InstrumentFormList.Keys)
						{
							// The first form key whose Key equals the instrument name is used.
							if (fk.Key == iib2.Name)
							{
                                sfm = Globals.InstrumentFormList[fk] as IStartupFormManager;
                                sfm2 = Globals.InstrumentFormList[fk] as IStartupFormManager2;
                                break;
							}
						}

					}

                    UserControl uc = null;
                    // The IStartupFormManager2 view is preferred, and the older interface is the
                    // fallback.
                    if (sfm2 != null)
                        uc = sfm2.EquilControl;
                    else if (sfm != null)
                        uc = sfm.EquilControl;

					// For example, with a UV instrument and a PDA that has no registered manager,
					// this returns true and shows the box. If that PDA's manager supplies an
					// EquilControl, the method returns false.
					if (IIB.Role == SystemRole.PDA && uc == null)
					{
						this.lampOnCheckbox.Visible = true;
						return true;
					}
				}
			}
			return false;
		}

        public ConsoleCheckBox LampOnCheckbox
        {
            get
            {
                return this.lampOnCheckbox;
            }
        }
    }
}
