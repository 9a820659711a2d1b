/*
 * Borderless, semi-transparent, top-most popup that shows up to three lines of text for a
 * component and reports clicks on it. Callers fill the text array through SetText or the String
 * property. Display(true) copies that array into the labels, shows the form and captures the
 * mouse, and Display(false) hides it again. Mouse capture lets the MouseMove handler see the
 * pointer leave the client area and hide the popup. A mouse-up passes imageName to OnClickInfo.
 */
#region Using directives

using System;
using System.Drawing;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

using Microsoft.Samples;

#endregion

namespace ElveZa
{
    /// <summary>
    /// Floating information panel shown for a component.
    /// </summary>

    public class ComponentInfo : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label InfoLabel1;
        private System.Windows.Forms.Label InfoLabel2;
        private System.Windows.Forms.Label InfoLabel3;

        // required to support changes in user interface layout due to different font lengths across languages
        private Microsoft.Samples.LocalizationFilter localizationFilter1;


        #region Private Variables

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        private Bitmap background = null;
        private bool inSchematic = true;

        /// <summary>
        /// Invoked on mouse-up with imageName. For instances made by the parameterless constructor,
        /// imageName stays null unless ImageName is set.
        /// </summary>
        public ComponentClickDelegate OnClickInfo = null;
        #endregion


        #region variables

        /// <summary>
        /// One entry per label, in label order; entries never assigned stay null.
        /// </summary>
        String[] text = new string[3];
        string imageName = null;

        #endregion

        #region Constructors
        public ComponentInfo()
        {
            try
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();
                Initialize();
            }
            catch (Exception e)
            {
                // Construction failures are only logged, so the form can still be shown partly
                // initialized.
                TraceLog.WriteException(e);
            }
        }

        public ComponentInfo(bool schem, int size)
        {
            try
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();
                inSchematic = schem;
                Initialize();
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }
        public ComponentInfo(string name, bool schem, int size)
        {
            try
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();
                inSchematic = schem;
                imageName = name;
                Initialize();
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }

        #endregion
        #region Initialize

        /// <summary>
        /// Initialize the form.
        /// </summary>

        private void Initialize()
        {
            // Replaces the designer background with the embedded bitmap and uses the colour of its
            // top-left pixel as the transparency key, so areas in that colour are see-through.
            Assembly thisExe = this.GetType().Assembly;
            System.IO.Stream stream;
            // A missing resource gives a null stream, so the Bitmap constructor throws and the
            // calling constructor logs it.
            stream = thisExe.GetManifestResourceStream("ElveZa.Images.infoback180x80.bmp");
            background = new Bitmap(stream);
            background.MakeTransparent(background.GetPixel(0, 0));
            this.BackgroundImage = background;
            this.TransparencyKey = background.GetPixel(0, 0);
        }
        #endregion

        #region Dispose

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
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager CI_resources = new System.ComponentModel.ComponentResourceManager(typeof(ComponentInfo));
            this.InfoLabel1 = new System.Windows.Forms.Label();
            this.InfoLabel2 = new System.Windows.Forms.Label();
            this.InfoLabel3 = new System.Windows.Forms.Label();
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            this.SuspendLayout();
            //
            // InfoLabel1
            //
            this.InfoLabel1.BackColor = System.Drawing.Color.Transparent;
            this.InfoLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.InfoLabel1.ForeColor = System.Drawing.Color.Navy;
            this.InfoLabel1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            CI_resources.ApplyResources(this.InfoLabel1, "InfoLabel1");
            this.InfoLabel1.Name = "InfoLabel1";
            this.InfoLabel1.TabIndex = 0;
            //
            // InfoLabel2
            //
            this.InfoLabel2.BackColor = System.Drawing.Color.Transparent;
            this.InfoLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.InfoLabel2.ForeColor = System.Drawing.Color.Navy;
            this.InfoLabel2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            CI_resources.ApplyResources(this.InfoLabel2, "InfoLabel2");
            this.InfoLabel2.Name = "InfoLabel2";
            this.InfoLabel2.TabIndex = 1;
            //
            // InfoLabel3
            //
            this.InfoLabel3.BackColor = System.Drawing.Color.Transparent;
            this.InfoLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.InfoLabel3.ForeColor = System.Drawing.Color.Navy;
            this.InfoLabel3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            CI_resources.ApplyResources(this.InfoLabel3, "InfoLabel3");
            this.InfoLabel3.Name = "InfoLabel3";
            this.InfoLabel3.TabIndex = 2;
            //
            // this
            //
            this.BackgroundImage = ((System.Drawing.Image)(CI_resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(180, 116);
            this.ControlBox = false;
            this.Controls.Add(this.InfoLabel3);
            this.Controls.Add(this.InfoLabel2);
            this.Controls.Add(this.InfoLabel1);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ComponentInfo";
            this.Opacity = 0.9;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ComponentInfo_MouseUp);
            this.MouseLeave += new System.EventHandler(this.ComponentInfo_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ComponentInfo_MouseMove);
            this.ResumeLayout(false);

        }
        #endregion

        public void SetText(string s)
        {
            // Sets only the first line. The other two are set through the String property, which
            // returns this same array rather than a copy.
            text[0] = s;
        }
        public String[] String
        {
            get { return text; }
        }

        public void Display(bool sw)
        {
            // Capture keeps mouse events coming to this form while the pointer is outside it;
            // releasing it on hide returns them to other windows.
            Capture = sw;
            if (sw)
            {
                InfoLabel1.Text = text[0];
                InfoLabel2.Text = text[1];
                InfoLabel3.Text = text[2];
                TopMost = true;
                this.Show();
            }
            else
            {
                this.Hide();
            }

        }

        private void ComponentInfo_MouseLeave(object sender, System.EventArgs e)
        {
            Display(false);
        }

        private void ComponentInfo_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Leaving the client rectangle while the mouse is captured hides the popup, which also
            // releases the capture.
            if (!ClientRectangle.Contains(new Point(e.X, e.Y)))
                Display(false);
        }

        public string ImageName
        {
            get
            {
                return imageName;
            }
            set
            {
                imageName = value;
            }
        }

        private void ComponentInfo_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (OnClickInfo != null)
                OnClickInfo(imageName);
        }
    }
}
