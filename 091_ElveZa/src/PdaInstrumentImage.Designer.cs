namespace ElveZa {
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// PDA instrument image on the Instrument Overview page.
    /// </summary>
    public partial class PdaInstrumentImage {
        private PictureBox pdaPictureBox;
        private PictureBox ledPictureBox1;
        private PictureBox ledPictureBox2;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// This method clean up any resources being used.
        /// </summary>
        /// <param name="disposing">Whether or not the managed resources should be disposed</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is required for Windows Forms designer support and if the form is dispalayed at design mode.
        /// </summary>
        private new void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PdaInstrumentImage));
            this.pdaPictureBox = new PictureBox();
            this.ledPictureBox1 = new PictureBox();
            this.ledPictureBox2 = new PictureBox();
            ((ISupportInitialize)(this.pdaPictureBox)).BeginInit();
            ((ISupportInitialize)(this.ledPictureBox1)).BeginInit();
            ((ISupportInitialize)(this.ledPictureBox2)).BeginInit();
            this.SuspendLayout();
            //
            // pdaPictureBox
            //
            resources.ApplyResources(this.pdaPictureBox, "pdaPictureBox");
            this.pdaPictureBox.Name = "pdaPictureBox";
            this.pdaPictureBox.TabStop = false;
            //
            // ledPictureBox1
            //
            resources.ApplyResources(this.ledPictureBox1, "ledPictureBox1");
            this.ledPictureBox1.Name = "ledPictureBox1";
            this.ledPictureBox1.TabStop = false;
            //
            // ledPictureBox2
            //
            resources.ApplyResources(this.ledPictureBox2, "ledPictureBox2");
            this.ledPictureBox2.Name = "ledPictureBox2";
            this.ledPictureBox2.TabStop = false;
            //
            // PdaInstrumentImage
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.ledPictureBox2);
            this.Controls.Add(this.ledPictureBox1);
            this.Controls.Add(this.pdaPictureBox);
            this.Name = "PdaInstrumentImage";
            ((ISupportInitialize)(this.pdaPictureBox)).EndInit();
            ((ISupportInitialize)(this.ledPictureBox1)).EndInit();
            ((ISupportInitialize)(this.ledPictureBox2)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
