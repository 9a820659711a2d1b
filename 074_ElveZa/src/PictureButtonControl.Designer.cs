namespace ElveZa
{
    partial class PictureButtonControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox displayPicture;
        private System.Windows.Forms.ToolTip buttonTooltip;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.displayPicture = new System.Windows.Forms.PictureBox();
            this.buttonTooltip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();

            // displayPicture
            this.displayPicture.Dock = System.Windows.Forms.DockStyle.Fill;
            this.displayPicture.Location = new System.Drawing.Point(0, 0);
            this.displayPicture.Name = "displayPicture";
            this.displayPicture.Size = new System.Drawing.Size(64, 64);
            this.displayPicture.TabIndex = 3;
            this.displayPicture.TabStop = false;
            this.displayPicture.Click += new System.EventHandler(this.button_Click);
            this.displayPicture.MouseEnter += new System.EventHandler(this.button_Enter);
            this.displayPicture.MouseHover += new System.EventHandler(this.button_Hover);
            this.displayPicture.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_Up);
            this.displayPicture.MouseLeave += new System.EventHandler(this.button_Leave);
            this.displayPicture.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_MouseDown);

            // PictureButtonControl
            this.Controls.Add(this.displayPicture);
            this.Name = "PictureButtonControl";
            this.Size = new System.Drawing.Size(64, 64);
            this.Load += new System.EventHandler(this.PictureButtonControl_Load);
            this.ResumeLayout(false);
        }
    }
}
