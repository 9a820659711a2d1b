namespace ElveZa
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Data;

    using Microsoft.Win32;


    /// <summary>
    /// Summary description for ColumnPreferences.
    /// </summary>
    public class ColumnPreferences : System.Windows.Forms.Form
    {
        private ConsoleButton	okbutton;
        private ConsoleButton	cancelButton;
        private Container		components;
        private ConsoleCheckBox eCordNotRequired;
        private string			filename;
        private string			keyword;
        private ConsoleButton	helpButton;

        Microsoft.Samples.LocalizationFilter  localizationFilter1;

        public ColumnPreferences()
        {
            try
            {
                InitializeComponent();
            }
            catch
            {
                this.eCordNotRequired.CheckState = CheckState.Unchecked;
            }
        }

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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColumnPreferences));
            this.okbutton = new ElveZa.ConsoleButton();
            this.cancelButton = new ElveZa.ConsoleButton();
            this.eCordNotRequired = new ElveZa.ConsoleCheckBox();
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            this.helpButton = new ElveZa.ConsoleButton();
            ((System.ComponentModel.ISupportInitialize)(this.okbutton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eCordNotRequired)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
            this.SuspendLayout();
            // 
            // okbutton
            // 
            this.okbutton.BackColor = System.Drawing.Color.GreenYellow;
            this.okbutton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Normal;
            this.okbutton.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
            this.okbutton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okbutton.Exclusive = false;
            this.okbutton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.okbutton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.okbutton.ForeColor = System.Drawing.Color.Black;
            this.okbutton.HasError = false;
            this.okbutton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.okbutton, "okbutton");
            this.okbutton.Name = "okbutton";
            this.okbutton.Offline = false;
            this.okbutton.TabIndex = 0;
            this.okbutton.ToolTip = "";
            this.okbutton.UseVisualStyleBackColor = false;
            this.okbutton.Click += new System.EventHandler(this.okbutton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.BackColor = System.Drawing.Color.GreenYellow;
            this.cancelButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Normal;
            this.cancelButton.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Exclusive = false;
            this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cancelButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cancelButton.ForeColor = System.Drawing.Color.Black;
            this.cancelButton.HasError = false;
            this.cancelButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Offline = false;
            this.cancelButton.TabIndex = 1;
            this.cancelButton.ToolTip = "";
            this.cancelButton.UseVisualStyleBackColor = false;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // eCordNotRequired
            // 
            this.eCordNotRequired.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.eCordNotRequired.ConsoleBackStyle = ElveZa.BackgroundStyleType.Transparent;
            this.eCordNotRequired.ConsoleFontStyle = ElveZa.FontStyleType.Underline;
            this.eCordNotRequired.Exclusive = false;
            this.eCordNotRequired.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.eCordNotRequired.ForeColor = System.Drawing.Color.Navy;
            this.eCordNotRequired.HasError = false;
            this.eCordNotRequired.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.eCordNotRequired, "eCordNotRequired");
            this.eCordNotRequired.Name = "eCordNotRequired";
            this.eCordNotRequired.Offline = false;
            this.eCordNotRequired.TabIndex = 2;
            this.eCordNotRequired.ToolTip = "";
            this.eCordNotRequired.UseVisualStyleBackColor = false;
            // 
            // helpButton
            // 
            this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
            this.helpButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Normal;
            this.helpButton.ConsoleFontStyle = ElveZa.FontStyleType.Bold;
            this.helpButton.Exclusive = false;
            this.helpButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.helpButton.ForeColor = System.Drawing.Color.Black;
            this.helpButton.HasError = false;
            this.helpButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.Name = "helpButton";
            this.helpButton.Offline = false;
            this.helpButton.TabIndex = 252;
            this.helpButton.ToolTip = "";
            this.helpButton.UseVisualStyleBackColor = false;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            this.helpButton.Visible = false;
            // 
            // ColumnPreferences
            // 
            this.AcceptButton = this.okbutton;
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(292, 128);
            this.ControlBox = false;
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.eCordNotRequired);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okbutton);
            this.ForeColor = System.Drawing.Color.Navy;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ColumnPreferences";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            resources.ApplyResources(this, "$this");
            this.Activated += new System.EventHandler(this.ColumnPreferences_Activated);
            this.Deactivate += new System.EventHandler(this.ColumnPreferences_Deactivate);
            ((System.ComponentModel.ISupportInitialize)(this.okbutton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eCordNotRequired)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
            this.ResumeLayout(false);
            
        }

        private void okbutton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            
        }

        private void ColumnPreferences_Activated(object sender, EventArgs e)
        {
            F1HelpFilter.GetHelpID(ref filename, ref keyword);
            F1HelpFilter.SetHelpID(Identity.Info(), this, "ColumnTopForm");
        }

        private void ColumnPreferences_Deactivate(object sender, EventArgs e)
        {
            F1HelpFilter.SetPreviousHelpID(this.filename, this.keyword);
        }

        private void helpButton_Click(object sender, System.EventArgs e)
        {
            F1HelpFilter.ShowContextHelp();
        }
        public bool EcordRequired
        {
            get
            {
                return eCordNotRequired.CheckState == CheckState.Unchecked;
            }
            set
            {
                eCordNotRequired.CheckState = value ? CheckState.Unchecked : CheckState.Checked;
            }
        }
    }

    /// <summary>
    /// Accessor class for resources
    /// </summary>
    [InitializeResources]
    internal class Resources : AcquityResources
    {
        static System.Resources.ResourceManager rm;
        static System.Reflection.Assembly       assy;
        const  string                           name = "CoreColumn";

        public static void Initialize(System.Reflection.Assembly a)
        {
            if(rm == null)
            {                
                assy = a;
                rm   = AcquityResources.Initialize(name, assy);
            }
        }
        public static string GetString(string resourceName)
        {
            return AcquityResources.GetString(resourceName, name, assy, ref rm);
        }  
    }

}
