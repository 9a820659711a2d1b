namespace ElveZa
{
    partial class CorePDAControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CorePDAControl));
            this.lsc_Lamp = new ElveZa.CompactUtilities.LEDStatusControl();
            this.crl_State = new ElveZa.ControllerReadbackLabel(this.components);
            this.cl_Shutter = new ElveZa.ControllerLabel(this.components);
            this.lbl_TempStatus = new ElveZa.ControllerReadbackLabel(this.components);
            this.crl_ShutterPosition = new ElveZa.ControllerReadbackLabel(this.components);
            this.SuspendLayout();
            // 
            // lsc_Lamp
            // 
            this.lsc_Lamp.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.lsc_Lamp.CurrentLEDState = ElveZa.CompactUtilities.LEDState.Off;
            resources.ApplyResources(this.lsc_Lamp, "lsc_Lamp");
            this.lsc_Lamp.Name = "lsc_Lamp";
            // 
            // crl_State
            // 
            this.crl_State.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.crl_State.BackStyle = ElveZa.BackgroundStyleType.Transparent;
            resources.ApplyResources(this.crl_State, "crl_State");
            this.crl_State.FontStyle = ElveZa.FontStyleType.Value;
            this.crl_State.Name = "crl_State";
            this.crl_State.UpdateText = true;
            // 
            // cl_Shutter
            // 
            this.cl_Shutter.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.cl_Shutter.BackStyle = ElveZa.BackgroundStyleType.Transparent;
            resources.ApplyResources(this.cl_Shutter, "cl_Shutter");
            this.cl_Shutter.FontStyle = ElveZa.FontStyleType.Label;
            this.cl_Shutter.Name = "cl_Shutter";
            // 
            // lbl_TempStatus
            // 
            this.lbl_TempStatus.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.lbl_TempStatus.BackStyle = ElveZa.BackgroundStyleType.Transparent;
            resources.ApplyResources(this.lbl_TempStatus, "lbl_TempStatus");
            this.lbl_TempStatus.FontStyle = ElveZa.FontStyleType.Status;
            this.lbl_TempStatus.Name = "lbl_TempStatus";
            this.lbl_TempStatus.UpdateText = false;
            // 
            // crl_ShutterPosition
            // 
            this.crl_ShutterPosition.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.crl_ShutterPosition.BackStyle = ElveZa.BackgroundStyleType.Transparent;
            resources.ApplyResources(this.crl_ShutterPosition, "crl_ShutterPosition");
            this.crl_ShutterPosition.FontStyle = ElveZa.FontStyleType.Status;
            this.crl_ShutterPosition.Name = "crl_ShutterPosition";
            this.crl_ShutterPosition.UpdateText = true;
            // 
            // CorePDAControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.crl_ShutterPosition);
            this.Controls.Add(this.lsc_Lamp);
            this.Controls.Add(this.crl_State);
            this.Controls.Add(this.cl_Shutter);
            this.Name = "PDAControl";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }

        #endregion

        private ElveZa.CompactUtilities.LEDStatusControl lsc_Lamp;
        private ControllerReadbackLabel crl_State;
        private ControllerLabel cl_Shutter;
        private ControllerReadbackLabel lbl_TempStatus;
        private ControllerReadbackLabel crl_ShutterPosition;
    }
}
