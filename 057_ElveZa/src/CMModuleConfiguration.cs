/*
 * A Windows Forms dialog that edits a column manager's plumbing: whether the main module has two
 * or four columns, whether the upper and lower auxiliary modules are enabled, and which column
 * number each visible dropdown holds. On activation it parses the XML configuration from the
 * IRemoteCM object into shared fields. DrawModuleConfiguration then turns those fields into a
 * picture, checkbox states and up to eight number dropdowns, overlaying the stored column map. The
 * change handlers update the fields and redraw. OK validates the visible numbers and, only if they
 * differ from the stored map, sends every setting through CMGlobals.Compat, resets the column
 * manager and restarts the application.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.DirectoryServices;
using System.Xml;            
using ElveZa.Remote;

namespace ElveZa
{
	/// <summary>
	/// Build this form with the IRemoteCM constructor. The activation handler,
	/// DrawModuleConfiguration and the OK handler all read iRemoteCM and the comboBox array, and
	/// only that constructor fills them in.
	/// </summary>
	public class CMModuleConfiguration : System.Windows.Forms.Form
	{
        /// <summary>
        /// The values equal the column counts, so DrawModuleConfiguration compares mainModuleNumCol
        /// against them after a cast to int.
        /// </summary>
        public enum NumColumns { Two = 2, Four = 4 };

        /// <summary>
        /// ConsoleOkButton OK
        /// </summary>
        private ConsoleButton okbutton;
        /// <summary>
        /// ConsoleCancelButton Cancel
        /// </summary>
        private ConsoleButton cancelButton;
        /// <summary>
        /// filename and keyword hold the help ID that was active before this form set its own.
        /// Activation saves it and deactivation restores it.
        /// </summary>
        private String filename;
        private String keyword;
        private string keyname = @"SOFTWARE\Talrelor\Instruments\ACQ-CM";
        private string valuename = @"eCordRequired";
        /// <summary>
        /// Supplies the XML configuration and the Name used to look up CMGlobals settings. It is
        /// set once, by the IRemoteCM constructor.
        /// </summary>
        private ElveZa.Remote.IRemoteCM iRemoteCM = null;
        private DirectoryEntry directoryEntry1;
        /// <summary>
        /// The main module column count, 2 or 4 once the configuration is read or the dropdown
        /// changes. It starts at 0, which matches no layout branch.
        /// </summary>
        private int mainModuleNumCol = 0;
        /// <summary>
        /// The hasCHC flags say whether an auxiliary module is present (the HasCHC-A elements). The
        /// enabledCHC flags say whether it is in use (the EnabledCHC-A elements) and follow the
        /// checkboxes.
        /// </summary>
        private bool hasCHC1 = false;
        private bool hasCHC2 = false;
        private bool enabledCHC1 = false;
        private System.Windows.Forms.PictureBox mainModule_pictureBox;
        private ConsoleDropdown numColumns;
        /// <summary>
        /// These images are recolored once, in the constructor. The two main images are swapped
        /// into mainModule_pictureBox by column count, and the aux images are shown only when both
        /// auxiliary modules are present.
        /// </summary>
        private System.Drawing.Bitmap main2ColBitmap;
        private System.Drawing.Bitmap main4ColBitmap;
        private System.Drawing.Bitmap topAuxBitmap;
        private System.Drawing.Bitmap bottomAuxBitmap;
        private ConsoleCheckBox CHC_1;
        private ConsoleCheckBox CHC_2;
        private System.Windows.Forms.PictureBox CHC1_pictureBox;
        /// <summary>
        /// comboBox[i] is comboBox(i+1) and pairs with the ColumnsMap(i+1) configuration element.
        /// Indexes 0-1 appear only with the upper module enabled and 6-7 only with the lower one
        /// enabled, while 2-5 carry the main module's columns.
        /// </summary>
        private System.Windows.Forms.ComboBox[] comboBox = new ComboBox[8];
        private bool enabledCHC2 = false;
        private System.Windows.Forms.PictureBox CHC2_pictureBox;
        private ConsoleLabel consoleLabel1;
        /// <summary>
        /// The column map read from the configuration during the init redraw, where a zero entry
        /// means that slot was not stored. OK compares against it to decide whether anything needs
        /// saving.
        /// </summary>
        private int[] initialColumnsMap = new int[8];
        /// <summary>
        /// Once OK sets this it is never cleared, so it stays true for the life of the form.
        /// </summary>
        private bool mapChanged = false;
        /// <summary>
        /// button to access the help file
        /// </summary>
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.ComboBox comboBox3;
        private System.Windows.Forms.ComboBox comboBox4;
        private System.Windows.Forms.ComboBox comboBox5;
        private System.Windows.Forms.ComboBox comboBox6;
        private System.Windows.Forms.ComboBox comboBox7;
        private System.Windows.Forms.ComboBox comboBox8;
        private ConsoleButton helpButton;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

		/// <summary>
		/// Builds only the controls. A failure in InitializeComponent is logged and swallowed,
		/// which leaves a partly built form.
		/// </summary>
		public CMModuleConfiguration()
		{
            try
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
            }
		}

        /// <summary>
        /// Builds the controls and fills the dropdown with the two column-count strings: index 0 is
        /// two columns and index 1 is four, as mainModuleNumColumns_Changed expects. It then
        /// gathers the eight dropdowns into the array and prepares the recolored images. Any
        /// exception, including a missing image resource, is swallowed, so later fields may stay
        /// null.
        /// </summary>
        public CMModuleConfiguration(IRemoteCM iRemote)
        {
            try
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();
                AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                numColumns.Items.Clear();
                numColumns.Items.Add(Resources.GetString("NumColumns_2"));
                numColumns.Items.Add(Resources.GetString("NumColumns_4"));
                
                // The array order must match comboBox1 to comboBox8, because GetValidColumnsMap
                // and the init pass of DrawModuleConfiguration index by slot.
                comboBox[0] = comboBox1;
                comboBox[1] = comboBox2;
                comboBox[2] = comboBox3;
                comboBox[3] = comboBox4;
                comboBox[4] = comboBox5;
                comboBox[5] = comboBox6;
                comboBox[6] = comboBox7;
                comboBox[7] = comboBox8;

                iRemoteCM = iRemote;

                // Each swatch image supplies one replacement color, which
                // LoadBitmapAndReplaceColors takes from its top-left pixel.
                Bitmap light_green = LoadBitmap("LightGreen.jpg");
                Bitmap dark_green = LoadBitmap("DarkGreen.jpg");
                Bitmap light_purple = LoadBitmap("LightPurple.jpg");
                Bitmap dark_purple = LoadBitmap("DarkPurple.jpg");
                Bitmap light_orange = LoadBitmap("LightOrange.jpg");
                Bitmap dark_orange = LoadBitmap("DarkOrange.jpg");

                // Black and then red in each template are replaced by the first and second swatch,
                // and the four-column image also maps green and blue to the third and fourth. The
                // aux template is loaded twice so the top and bottom copies get different colors.
                main2ColBitmap = LoadBitmapAndReplaceColors("CMMain2.gif",
                    new Bitmap[] { dark_green, light_green });
                main4ColBitmap = LoadBitmapAndReplaceColors("CMMain4.gif",
                    new Bitmap[] { dark_purple, light_purple, dark_green, light_green });
                topAuxBitmap = LoadBitmapAndReplaceColors("CMAux.gif",
                    new Bitmap[] { dark_orange, light_orange });
                bottomAuxBitmap = LoadBitmapAndReplaceColors("CMAux.gif",
                    new Bitmap[] { dark_purple, light_purple });
            }
            catch { }
        }

        /// <summary>
        /// The resource name is "ElveZa.Images." plus the file name. A missing resource
        /// gives a null stream and the Bitmap constructor throws. A Bitmap built from a stream
        /// needs that stream for its lifetime, so the stream is not disposed here.
        /// </summary>
        public static Bitmap LoadBitmap(String name)
        {
            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            System.IO.Stream stream = executingAssembly.GetManifestResourceStream("ElveZa.Images." + name);
            return new Bitmap(stream);
        }

        /// <summary>
        /// Loads an embedded image and recolors it. Black, red, green and blue pixels take the
        /// top-left pixel color of colors[0] to colors[3] in that order, for as many entries as
        /// colors holds. With two swatches only black and red change, and green and blue stay as
        /// they are.
        /// </summary>
        public static Bitmap LoadBitmapAndReplaceColors(String name, Bitmap[] colors)
        {
            Bitmap bmp = LoadBitmap(name);

            // SetPixel throws on indexed pixel formats, so a palette image is first drawn onto a
            // 16-bit RGB bitmap of the same size, and that copy is recolored instead.
            if (bmp.PixelFormat == System.Drawing.Imaging.PixelFormat.Format4bppIndexed ||
                bmp.PixelFormat == System.Drawing.Imaging.PixelFormat.Format8bppIndexed)
            {
                Bitmap fake = new Bitmap(bmp.Width, bmp.Height,
                    System.Drawing.Imaging.PixelFormat.Format16bppRgb555);
                using (Graphics g = Graphics.FromImage(fake))
                {
                    g.DrawImage(bmp, 0, 0);
                }
                bmp = fake;
            }

            // The alpha here is zero but plays no part, because the comparison below masks both
            // colors to their RGB bits. For example, an opaque red pixel gives 0xFFFF0000 &
            // 0x00FFFFFF = 0xFF0000 and matches the second entry.
            Color[] oldColors =
            {
                Color.FromArgb(0, 0, 0, 0),
                Color.FromArgb(0, 255, 0, 0),
                Color.FromArgb(0, 0, 255, 0),
                Color.FromArgb(0, 0, 0, 255),
            };

            // Slots past the supplied swatches default to white but are never used, since the
            // pixel loop stops at colors.Length.
            Color[] newColors =
            {
                colors[0].GetPixel(0, 0),
                colors[1].GetPixel(0, 0),
                Color.White,
                Color.White
            };
            if (colors.Length > 2)
                newColors[2] = colors[2].GetPixel(0, 0);
            if (colors.Length > 3)
                newColors[3] = colors[3].GetPixel(0, 0);

            // Visits every pixel once. With GetPixel and SetPixel on each pixel, the cost grows
            // with width times height times the number of swatches.
            for (int x = 0; x < bmp.Width; x++)
            {
                for (int y = 0; y < bmp.Height; y++)
                {
                    Color pxl = bmp.GetPixel(x, y);
                    for (int i = 0; i < colors.Length; i++)
                    {
                        if ((pxl.ToArgb() & 0x00ffffff) == (oldColors[i].ToArgb() & 0x00ffffff))
                            bmp.SetPixel(x, y, newColors[i]);
                    }
                }
            }
            return bmp;
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only when called from Dispose, not from the
			// finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMModuleConfiguration));
            this.okbutton = new ElveZa.ConsoleButton();
            this.cancelButton = new ElveZa.ConsoleButton();
            this.directoryEntry1 = new System.DirectoryServices.DirectoryEntry();
            this.numColumns = new ElveZa.ConsoleDropdown();
            this.CHC1_pictureBox = new System.Windows.Forms.PictureBox();
            this.CHC2_pictureBox = new System.Windows.Forms.PictureBox();
            this.CHC_1 = new ElveZa.ConsoleCheckBox();
            this.CHC_2 = new ElveZa.ConsoleCheckBox();
            this.consoleLabel1 = new ElveZa.ConsoleLabel();
            this.mainModule_pictureBox = new System.Windows.Forms.PictureBox();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.comboBox4 = new System.Windows.Forms.ComboBox();
            this.comboBox5 = new System.Windows.Forms.ComboBox();
            this.comboBox6 = new System.Windows.Forms.ComboBox();
            this.comboBox7 = new System.Windows.Forms.ComboBox();
            this.comboBox8 = new System.Windows.Forms.ComboBox();
            this.helpButton = new ElveZa.ConsoleButton();
            ((System.ComponentModel.ISupportInitialize)(this.okbutton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numColumns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CHC1_pictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CHC2_pictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CHC_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CHC_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainModule_pictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
            this.SuspendLayout();
            // 
            // okbutton
            // 
            resources.ApplyResources(this.okbutton, "okbutton");
            this.okbutton.BackColor = System.Drawing.Color.GreenYellow;
            this.okbutton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Square;
            this.okbutton.ConsoleFontStyle = ElveZa.FontStyleType.DLODDef;
            this.okbutton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okbutton.Exclusive = false;
            this.okbutton.ForeColor = System.Drawing.Color.Black;
            this.okbutton.HasError = false;
            this.okbutton.Name = "okbutton";
            this.okbutton.Offline = false;
            this.okbutton.ToolTip = "";
            this.okbutton.UseVisualStyleBackColor = false;
            this.okbutton.Click += new System.EventHandler(this.okbutton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.BackColor = System.Drawing.Color.GreenYellow;
            this.cancelButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Square;
            this.cancelButton.ConsoleFontStyle = ElveZa.FontStyleType.DLODDef;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Exclusive = false;
            this.cancelButton.ForeColor = System.Drawing.Color.Black;
            this.cancelButton.HasError = false;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Offline = false;
            this.cancelButton.ToolTip = "";
            this.cancelButton.UseVisualStyleBackColor = false;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // numColumns
            // 
            this.numColumns.BackColor = System.Drawing.Color.White;
            this.numColumns.ConsoleBackStyle = ElveZa.BackgroundStyleType.Curvebackground;
            this.numColumns.ConsoleFontStyle = ElveZa.FontStyleType.DLOddEdit;
            this.numColumns.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.numColumns.Exclusive = false;
            resources.ApplyResources(this.numColumns, "numColumns");
            this.numColumns.ForeColor = System.Drawing.Color.Navy;
            this.numColumns.HasError = false;
            this.numColumns.Images = null;
            this.numColumns.Name = "numColumns";
            this.numColumns.Offline = false;
            this.numColumns.ToolTip = "";
            this.numColumns.SelectedIndexChanged += new System.EventHandler(this.mainModuleNumColumns_Changed);
            // 
            // CHC1_pictureBox
            // 
            resources.ApplyResources(this.CHC1_pictureBox, "CHC1_pictureBox");
            this.CHC1_pictureBox.Name = "CHC1_pictureBox";
            this.CHC1_pictureBox.TabStop = false;
            // 
            // CHC2_pictureBox
            // 
            resources.ApplyResources(this.CHC2_pictureBox, "CHC2_pictureBox");
            this.CHC2_pictureBox.Name = "CHC2_pictureBox";
            this.CHC2_pictureBox.TabStop = false;
            // 
            // CHC_1
            // 
            this.CHC_1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.CHC_1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Curvewhitebckgrnd;
            this.CHC_1.ConsoleFontStyle = ElveZa.FontStyleType.DLOddEdit;
            this.CHC_1.Exclusive = false;
            resources.ApplyResources(this.CHC_1, "CHC_1");
            this.CHC_1.ForeColor = System.Drawing.Color.Navy;
            this.CHC_1.HasError = false;
            this.CHC_1.Name = "CHC_1";
            this.CHC_1.Offline = false;
            this.CHC_1.ToolTip = "";
            this.CHC_1.UseVisualStyleBackColor = false;
            this.CHC_1.CheckedChanged += new System.EventHandler(this.CHC1checkbox_Changed);
            // 
            // CHC_2
            // 
            this.CHC_2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.CHC_2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Curvewhitebckgrnd;
            this.CHC_2.ConsoleFontStyle = ElveZa.FontStyleType.DLOddEdit;
            this.CHC_2.Exclusive = false;
            resources.ApplyResources(this.CHC_2, "CHC_2");
            this.CHC_2.ForeColor = System.Drawing.Color.Navy;
            this.CHC_2.HasError = false;
            this.CHC_2.Name = "CHC_2";
            this.CHC_2.Offline = false;
            this.CHC_2.ToolTip = "";
            this.CHC_2.UseVisualStyleBackColor = false;
            this.CHC_2.CheckedChanged += new System.EventHandler(this.CHC2checkbox_Changed);
            // 
            // consoleLabel1
            // 
            resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
            this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Curvewhitebckgrnd;
            this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.DLOddEdit;
            this.consoleLabel1.DecimalPlaces = -1;
            this.consoleLabel1.Exclusive = false;
            this.consoleLabel1.ForeColor = System.Drawing.Color.Navy;
            this.consoleLabel1.Name = "consoleLabel1";
            this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Decimal;
            this.consoleLabel1.Offline = false;
            this.consoleLabel1.WordWrap = false;
            // 
            // mainModule_pictureBox
            // 
            resources.ApplyResources(this.mainModule_pictureBox, "mainModule_pictureBox");
            this.mainModule_pictureBox.Name = "mainModule_pictureBox";
            this.mainModule_pictureBox.TabStop = false;
            // 
            // linkLabel1
            // 
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.TabStop = true;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linklabel1_Click);
            // 
            // comboBox1
            // 
            this.comboBox1.BackColor = System.Drawing.Color.White;
            this.comboBox1.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.Name = "comboBox1";
            // 
            // comboBox2
            // 
            this.comboBox2.BackColor = System.Drawing.Color.White;
            this.comboBox2.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox2, "comboBox2");
            this.comboBox2.Name = "comboBox2";
            // 
            // comboBox3
            // 
            this.comboBox3.BackColor = System.Drawing.Color.White;
            this.comboBox3.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox3, "comboBox3");
            this.comboBox3.Name = "comboBox3";
            // 
            // comboBox4
            // 
            this.comboBox4.BackColor = System.Drawing.Color.White;
            this.comboBox4.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox4, "comboBox4");
            this.comboBox4.Name = "comboBox4";
            // 
            // comboBox5
            // 
            this.comboBox5.BackColor = System.Drawing.Color.White;
            this.comboBox5.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox5, "comboBox5");
            this.comboBox5.Name = "comboBox5";
            // 
            // comboBox6
            // 
            this.comboBox6.BackColor = System.Drawing.Color.White;
            this.comboBox6.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox6, "comboBox6");
            this.comboBox6.Name = "comboBox6";
            // 
            // comboBox7
            // 
            this.comboBox7.BackColor = System.Drawing.Color.White;
            this.comboBox7.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox7, "comboBox7");
            this.comboBox7.Name = "comboBox7";
            // 
            // comboBox8
            // 
            this.comboBox8.BackColor = System.Drawing.Color.White;
            this.comboBox8.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox8, "comboBox8");
            this.comboBox8.Name = "comboBox8";
            // 
            // helpButton
            // 
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
            this.helpButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Square;
            this.helpButton.ConsoleFontStyle = ElveZa.FontStyleType.DLODDef;
            this.helpButton.Exclusive = false;
            this.helpButton.ForeColor = System.Drawing.Color.Black;
            this.helpButton.HasError = false;
            this.helpButton.Name = "helpButton";
            this.helpButton.Offline = false;
            this.helpButton.ToolTip = "";
            this.helpButton.UseVisualStyleBackColor = false;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            this.helpButton.Visible = false;
            // 
            // CMModuleConfiguration
            // 
            this.AcceptButton = this.okbutton;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.CancelButton = this.cancelButton;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.comboBox8);
            this.Controls.Add(this.comboBox7);
            this.Controls.Add(this.comboBox6);
            this.Controls.Add(this.comboBox5);
            this.Controls.Add(this.comboBox4);
            this.Controls.Add(this.comboBox3);
            this.Controls.Add(this.comboBox2);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.consoleLabel1);
            this.Controls.Add(this.CHC_2);
            this.Controls.Add(this.CHC_1);
            this.Controls.Add(this.CHC2_pictureBox);
            this.Controls.Add(this.mainModule_pictureBox);
            this.Controls.Add(this.CHC1_pictureBox);
            this.Controls.Add(this.numColumns);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okbutton);
            this.ForeColor = System.Drawing.Color.Navy;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CMModuleConfiguration";
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.ModuleConfiguration_Activated);
            this.Deactivate += new System.EventHandler(this.ModuleConfiguration_Deactivate);
            this.Load += new System.EventHandler(this.ModuleConfiguration_Load);
            ((System.ComponentModel.ISupportInitialize)(this.okbutton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numColumns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CHC1_pictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CHC2_pictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CHC_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CHC_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainModule_pictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        /// <summary>
        /// Reads the selected number from each visible dropdown and returns the eight-slot map,
        /// with 0 in hidden slots. It returns null when a visible box has no integer selection or
        /// the numbers fail the check below. SelectedItem is an int only when one of the integer
        /// items added by DrawModuleConfiguration is selected, so a null selection fails the is
        /// test.
        /// </summary>
        private int[] GetValidColumnsMap()
        {
            int[] columnsMap = new int[8];
            int numSet = 0;
            int sum = 0;
            int product = 1;
            for (int i = 0; i < 8; i++)
            {
                if (comboBox[i].Visible)
                {
                    if (!(comboBox[i].SelectedItem is int))
                        return null;
                    columnsMap[i] = (int)comboBox[i].SelectedItem;
                    numSet++;
                    sum += columnsMap[i];
                    product *= columnsMap[i];
                }
            }
            // Must be 2 numbers, from 1-3, sum must be 3, product must be 2.
            // Or 4 numbers, from 1-4, sum must be 10, product must be 24.
            // Or 6 numbers, from 1-6, sum must be 21, product must be 720.
            if ((numSet == 2 && sum == 3 && product == 2) ||
                (numSet == 4 && sum == 10 && product == 24) ||
                (numSet == 6 && sum == 21 && product == 720))
                return columnsMap;

            return null;
        }
        
        /// <summary>
        /// eventhandler okbutton Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void okbutton_Click(object sender, System.EventArgs e)
        {
            // Validation comes first. Saving and restarting happen only when the map differs from
            // the stored one.
            int[] columnsMap = GetValidColumnsMap();
            
            // The OK button has DialogResult.OK, so a modally shown form closes after this handler
            // returns, except after the error message, which keeps the form open.
            if (columnsMap == null)
            {
                AcquityMessageBox.Show(Resources.GetString("ColumnsMap_Error"),
                    Resources.GetString("ModuleConfiguration_Caption"),
                    MessageBoxButtons.OK, AcquityMessageBox.MessageType.None);
                this.DialogResult = System.Windows.Forms.DialogResult.None;
            }
            else
            {
                for (int i = 0; i < 8; i++)
                {
                    // A slot that differs from the stored map marks the configuration as changed,
                    // including a slot that moves between 0 and a number because its box was shown
                    // or hidden. Column count and checkbox changes are sent only when the map also
                    // differs.
                    if (initialColumnsMap[i] != columnsMap[i])
                        mapChanged = true;
                }

                if (mapChanged == true)
                {
                    // All four settings and RedrawModule go to the CMGlobals.Compat entry keyed by
                    // the remote object's Name. They are written before the restart prompt, so
                    // they are sent whatever that prompt returns.
                    CMGlobals.Compat(iRemoteCM.Name).SetCM_ANumColumns(mainModuleNumCol);
                    CMGlobals.Compat(iRemoteCM.Name).SetUpperModuleEnabled(enabledCHC1);
                    CMGlobals.Compat(iRemoteCM.Name).SetLowerModuleEnabled(enabledCHC2);
                    CMGlobals.Compat(iRemoteCM.Name).SetColumnsMap(columnsMap);

                    CMGlobals.Compat(iRemoteCM.Name).RedrawModule = true;

                    String message = string.Empty;
                    // Sliding and StackedSliding column managers ask only for a console restart,
                    // and other types ask for an instrument and console restart.
                    if (CMGlobals.Compat(iRemoteCM.Name).ColumnManagerType == ServerLibEnum.ColumnManagerTypes.Sliding ||
                        CMGlobals.Compat(iRemoteCM.Name).ColumnManagerType == ServerLibEnum.ColumnManagerTypes.StackedSliding)
                        message = Resources.GetString("TopForm_RestartConsoleMsg");
                    else
                        message = Resources.GetString("TopForm_RestartInstrumentAndConsoleMsg");

                    String title = Resources.GetString("TopForm_ConfigChanged_MsgBox_Caption");
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    DialogResult result = AcquityMessageBox.Show(message, title, buttons, AcquityMessageBox.MessageType.None);
                    if (result == DialogResult.OK)
                    {
                        // The order matters: the column manager is reset, then the configuration
                        // is reread and sent to the server, and only then does Application.Restart
                        // close and relaunch the application.
                        iRemoteCM.ResetColumnManager();
                        // Re-initialize the CMGlobal class to read in all the new config values, and send it to the server.
                        CMGlobals.Compat(iRemoteCM.Name).RereadConfigParameters(true);
                        Application.Restart();
                    }
                }
            }
        }
        /// <summary>
        /// eventhandler cancelButton Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            // Close also ends a modal ShowDialog with the Cancel result. Because this button is
            // the form's CancelButton, Escape lands here as well.
            Close();
        }

        /// <summary>
        /// Runs on every activation, not just the first. Each time the form regains focus, the
        /// fields are reparsed from iRemoteCM.ColumnManagerConfig and the layout is redrawn with
        /// the stored map, which replaces any unsaved choices. A null or empty string skips parsing
        /// and drawing but still sets the help ID.
        /// </summary>
        private void ModuleConfiguration_Activated(object sender, System.EventArgs e)
        {
            //parse the config parameters     
            string configString = iRemoteCM.ColumnManagerConfig;
            if (configString != null && configString != "")
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, external references in the XML are not fetched during loading.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(configString);

                XmlNode root = xmlDoc.DocumentElement;

                // Any value other than "2" is taken as four columns. A missing element makes the
                // indexer return null and throws here or at the Boolean reads. Convert.ToBoolean
                // accepts true or false in any letter case and throws FormatException on other
                // text.
                if (root["CM-ANumColumns"].InnerText == "2")
                {
                    mainModuleNumCol = 2;
                    numColumns.Text = Resources.GetString("NumColumns_2");
                }
                else
                {
                    mainModuleNumCol = 4;
                    numColumns.Text = Resources.GetString("NumColumns_4");
                }

                hasCHC1 = Convert.ToBoolean(root["HasCHC-A1"].InnerText);
                hasCHC2 = Convert.ToBoolean(root["HasCHC-A2"].InnerText);
                enabledCHC1 = Convert.ToBoolean(root["EnabledCHC-A1"].InnerText);
                enabledCHC2 = Convert.ToBoolean(root["EnabledCHC-A2"].InnerText);

                DrawModuleConfiguration(true);
            }

			// Saves the current help ID into filename and keyword, then points F1 help at this
			// dialog's topic. Deactivate puts the saved ID back.
			F1HelpFilter.GetHelpID(ref filename, ref keyword);
			F1HelpFilter.SetHelpID(this, @"acqcm.chm::", @"/Setting_up_the_column_manager/Plumbing_the_column_manager.htm");
		}

        private void ModuleConfiguration_Deactivate(object sender, System.EventArgs e)
		{
			F1HelpFilter.SetPreviousHelpID(filename, keyword);
		}

        private void ModuleConfiguration_Load(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Index 0 means two columns and index 1 means four, matching the item order from the
        /// constructor. Choosing four columns while the lower checkbox is checked shows a warning
        /// and disables OK. The redraw that follows may enable OK again: with both modules present
        /// and enabled it stays disabled, while layouts such as four columns without auxiliary
        /// modules set it back to true.
        /// </summary>
        private void mainModuleNumColumns_Changed(object sender, System.EventArgs e)
        {
            switch (numColumns.SelectedIndex) 
            {
                case 0:
                    mainModuleNumCol = 2;
                    break;
                case 1:
                    mainModuleNumCol = 4;
                    if (CHC_2.Checked)
                    {
                        AcquityMessageBox.Show(Resources.GetString("ModuleConfiguration_Invalid"),
                            Resources.GetString("ModuleConfiguration_Caption"),
                            MessageBoxButtons.OK, AcquityMessageBox.MessageType.None);
                        okbutton.Enabled = false;
                    }
                    break;
            }
            DrawModuleConfiguration(false);
        }

        /// <summary>
        /// Stores the checkbox state in the enabled flag and redraws without the stored map, so the
        /// dropdowns go back to their default numbering starting at 1.
        /// </summary>
        private void CHC1checkbox_Changed(object sender, System.EventArgs e)
        {
            enabledCHC1 = CHC_1.Checked;
            DrawModuleConfiguration(false);
        }

        private void CHC2checkbox_Changed(object sender, System.EventArgs e)
        {
            // Same as the upper checkbox, for the lower module.
            enabledCHC2 = CHC_2.Checked;
            DrawModuleConfiguration(false);
        }

        /// <summary>
        /// Rebuilds the dropdowns, images and checkboxes from mainModuleNumCol, the hasCHC flags
        /// and the enabledCHC flags, then, when init is true, overlays the stored column map. The
        /// branch is chosen by column count and by which auxiliary modules are present. The enabled
        /// flags then decide how many boxes appear, and each visible box offers and defaults to the
        /// numbers 1..n in slot order.
        /// </summary>
        private void DrawModuleConfiguration(bool init)
        {
            // The handlers are detached first because setting Checked and the dropdown text below
            // could raise them and start another redraw from inside this one. They are reattached
            // at the end.
            CHC_1.CheckedChanged -= new System.EventHandler(this.CHC1checkbox_Changed);
            CHC_2.CheckedChanged -= new System.EventHandler(this.CHC2checkbox_Changed);
            numColumns.SelectedIndexChanged -= new System.EventHandler(this.mainModuleNumColumns_Changed);

            // Every redraw starts from empty, hidden boxes. A combination with no branch below,
            // such as hasCHC2 without hasCHC1 or a column count of 0, leaves all eight boxes
            // hidden unless the init pass shows stored values.
            for (int i = 0; i < 8; i++)
            {
                comboBox[i].Items.Clear();
                comboBox[i].Visible = false;
            }

            // No auxiliary module is present here, so only boxes 3 and 5 appear, numbered 1 and 2.
            // Each checkbox is enabled and checked only when its enabled flag is set.
            if (mainModuleNumCol == (int)NumColumns.Two && hasCHC1 == false && hasCHC2 == false)
            {
                mainModule_pictureBox.Image = main2ColBitmap;

                numColumns.Text = Resources.GetString("NumColumns_2");
                if (hasCHC1 == false && enabledCHC1 == true)
                {
                    CHC_1.Enabled = true;
                    CHC_1.Checked = true;
                }
                else
                {
                    CHC_1.Enabled = false;
                    CHC_1.Checked = false;
                }
                if (hasCHC2 == false && enabledCHC2 == true)
                {
                    CHC_2.Enabled = true;
                    CHC_2.Checked = true;
                }
                else
                {
                    CHC_2.Enabled = false;
                    CHC_2.Checked = false;
                }

                comboBox1.Visible = false;
                comboBox2.Visible = false;
                comboBox3.Visible = true;
                comboBox4.Visible = false;
                comboBox5.Visible = true;
                comboBox6.Visible = false;
                comboBox7.Visible = false;
                comboBox8.Visible = false;

                // The items are ints, not strings, because GetValidColumnsMap accepts only an int
                // SelectedItem. Setting Text afterwards selects the item whose text matches.
                for (int i = 1; i <= 2; i++)
                {
                    comboBox3.Items.Add(i);
                    comboBox5.Items.Add(i);
                }
                comboBox3.Text = "1";
                comboBox5.Text = "2";
                // always selected for main CHC
                okbutton.Enabled = true;
            }
            else if (mainModuleNumCol == (int)NumColumns.Four && hasCHC1 == false && hasCHC2 == false)
            {
                mainModule_pictureBox.Image = main4ColBitmap;

                numColumns.Text = Resources.GetString("NumColumns_4");
                if (hasCHC1 == false && enabledCHC1 == true)
                {
                    CHC_1.Enabled = true;
                    CHC_1.Checked = true;
                }
                else
                {
                    CHC_1.Enabled = false;
                    CHC_1.Checked = false;
                }
                if (hasCHC2 == false && enabledCHC2 == true)
                {
                    CHC_2.Enabled = true;
                    CHC_2.Checked = true;
                }
                else
                {
                    CHC_2.Enabled = false;
                    CHC_2.Checked = false;
                }

                comboBox1.Visible = false;
                comboBox2.Visible = false;
                comboBox3.Visible = true;
                comboBox4.Visible = true;
                comboBox5.Visible = true;
                comboBox6.Visible = true;
                comboBox7.Visible = false;
                comboBox8.Visible = false;

                for (int i = 1; i <= 4; i++)
                {
                    comboBox3.Items.Add(i);
                    comboBox4.Items.Add(i);
                    comboBox5.Items.Add(i);
                    comboBox6.Items.Add(i);
                }
                comboBox3.Text = "1";
                comboBox4.Text = "2";
                comboBox5.Text = "3";
                comboBox6.Text = "4";
                // always selected for main CHC
                okbutton.Enabled = true;
            }
            else if (mainModuleNumCol == (int)NumColumns.Two && hasCHC1 == true && hasCHC2 == false)
            {
                mainModule_pictureBox.Image = main2ColBitmap;

                numColumns.Text = Resources.GetString("NumColumns_2");
                CHC_1.Enabled = true;
                CHC_1.Checked = enabledCHC1;
                if (hasCHC2 == false && enabledCHC2 == true)
                {
                    CHC_2.Enabled = true;
                    CHC_2.Checked = true;
                }
                else
                {
                    CHC_2.Enabled = false;
                    CHC_2.Checked = false;
                }
                
                if (enabledCHC1 == true)
                {
                    comboBox1.Visible = true;
                    comboBox2.Visible = true;
                    comboBox3.Visible = true;
                    comboBox4.Visible = false;
                    comboBox5.Visible = true;
                    comboBox6.Visible = false;
                    comboBox7.Visible = false;
                    comboBox8.Visible = false;

                    for (int i = 1; i <= 4; i++)
                    {
                        comboBox1.Items.Add(i);
                        comboBox2.Items.Add(i);
                        comboBox3.Items.Add(i);
                        comboBox5.Items.Add(i);
                    }
                    comboBox1.Text = "1";
                    comboBox2.Text = "2";
                    comboBox3.Text = "3";
                    comboBox5.Text = "4";
                    okbutton.Enabled = true;
                }
                else if (enabledCHC1 == false)
                {
                    comboBox1.Visible = false;
                    comboBox2.Visible = false;
                    comboBox3.Visible = true;
                    comboBox4.Visible = false;
                    comboBox5.Visible = true;
                    comboBox6.Visible = false;
                    comboBox7.Visible = false;
                    comboBox8.Visible = false;

                    for (int i = 1; i <= 2; i++)
                    {
                        comboBox3.Items.Add(i);
                        comboBox5.Items.Add(i);
                    }
                    comboBox3.Text = "1";
                    comboBox5.Text = "2";
                    okbutton.Enabled = true;
                }
            }
            else if (mainModuleNumCol == (int)NumColumns.Four && hasCHC1 == true && hasCHC2 == false)
            {
                mainModule_pictureBox.Image = main4ColBitmap;
                
                numColumns.Text = Resources.GetString("NumColumns_4");
                CHC_1.Enabled = true;
                CHC_1.Checked = enabledCHC1;
                if (hasCHC2 == false && enabledCHC2 == true)
                {
                    CHC_2.Enabled = true;
                    CHC_2.Checked = true;
                }
                else
                {
                    CHC_2.Enabled = false;
                    CHC_2.Checked = false;
                }
                if (enabledCHC1 == true)
                {
                    comboBox1.Visible = true;
                    comboBox2.Visible = true;
                    comboBox3.Visible = true;
                    comboBox4.Visible = true;
                    comboBox5.Visible = true;
                    comboBox6.Visible = true;
                    comboBox7.Visible = false;
                    comboBox8.Visible = false;

                    for (int i = 1; i <= 6; i++)
                    {
                        comboBox1.Items.Add(i);
                        comboBox2.Items.Add(i);
                        comboBox3.Items.Add(i);
                        comboBox4.Items.Add(i);
                        comboBox5.Items.Add(i);
                        comboBox6.Items.Add(i);
                    }
                    comboBox1.Text = "1";
                    comboBox2.Text = "2";
                    comboBox3.Text = "3";
                    comboBox4.Text = "4";
                    comboBox5.Text = "5";
                    comboBox6.Text = "6";
                    okbutton.Enabled = true;
                }
                else if (enabledCHC1 == false)
                {
                    comboBox1.Visible = false;
                    comboBox2.Visible = false;
                    comboBox3.Visible = true;
                    comboBox4.Visible = true;
                    comboBox5.Visible = true;
                    comboBox6.Visible = true;
                    comboBox7.Visible = false;
                    comboBox8.Visible = false;

                    for (int i = 1; i <= 4; i++)
                    {
                        comboBox3.Items.Add(i);
                        comboBox4.Items.Add(i);
                        comboBox5.Items.Add(i);
                        comboBox6.Items.Add(i);
                    }
                    comboBox3.Text = "1";
                    comboBox4.Text = "2";
                    comboBox5.Text = "3";
                    comboBox6.Text = "4";
                    okbutton.Enabled = true;
                }
            }
            else if (mainModuleNumCol == (int)NumColumns.Four && hasCHC1 == true && hasCHC2 == true)
            {
                mainModule_pictureBox.Image = main4ColBitmap;

                numColumns.Text = Resources.GetString("NumColumns_4");
                CHC1_pictureBox.Image = topAuxBitmap;
                CHC2_pictureBox.Image = bottomAuxBitmap;
                CHC_1.Enabled = true;
                CHC_2.Enabled = false;
                CHC_1.Checked = enabledCHC1;
                CHC_2.Checked = enabledCHC2;
                if (enabledCHC1 == false && enabledCHC2 == false)
                {
                    comboBox1.Visible = false;
                    comboBox2.Visible = false;
                    comboBox3.Visible = true;
                    comboBox4.Visible = true;
                    comboBox5.Visible = true;
                    comboBox6.Visible = true;
                    comboBox7.Visible = false;
                    comboBox8.Visible = false;

                    for (int i = 1; i <= 4; i++)
                    {
                        comboBox3.Items.Add(i);
                        comboBox4.Items.Add(i);
                        comboBox5.Items.Add(i);
                        comboBox6.Items.Add(i);
                    }
                    comboBox1.Text = "";
                    comboBox2.Text = "";
                    comboBox3.Text = "1";
                    comboBox4.Text = "2";
                    comboBox5.Text = "3";
                    comboBox6.Text = "4";
                    comboBox7.Text = "";
                    comboBox8.Text = "";
                    okbutton.Enabled = true;
                }
                else if (enabledCHC1 == true && enabledCHC2 == false)
                {
                    comboBox1.Visible = true;
                    comboBox2.Visible = true;
                    comboBox3.Visible = true;
                    comboBox4.Visible = true;
                    comboBox5.Visible = true;
                    comboBox6.Visible = true;
                    comboBox7.Visible = false;
                    comboBox8.Visible = false;

                    for (int i = 1; i <= 6; i++)
                    {
                        comboBox1.Items.Add(i);
                        comboBox2.Items.Add(i);
                        comboBox3.Items.Add(i);
                        comboBox4.Items.Add(i);
                        comboBox5.Items.Add(i);
                        comboBox6.Items.Add(i);
                    }
                    comboBox1.Text = "1";
                    comboBox2.Text = "2";
                    comboBox3.Text = "3";
                    comboBox4.Text = "4";
                    comboBox5.Text = "5";
                    comboBox6.Text = "6";
                    comboBox7.Text = "";
                    comboBox8.Text = "";
                    okbutton.Enabled = true;
                }
                else if (enabledCHC1 == true && enabledCHC2 == true)
                {
                    okbutton.Enabled = false;
                    CHC_2.Enabled = true;
                }
            }
            else if (mainModuleNumCol == (int)NumColumns.Two && hasCHC1 == true && hasCHC2 == true)
            {
                mainModule_pictureBox.Image = main2ColBitmap;

                numColumns.Text = Resources.GetString("NumColumns_2");
                CHC1_pictureBox.Image = topAuxBitmap;
                CHC2_pictureBox.Image = bottomAuxBitmap;
                CHC_1.Enabled = true;
                CHC_2.Enabled = true;
                CHC_1.Checked = enabledCHC1;
                CHC_2.Checked = enabledCHC2;
                
                if (enabledCHC1 == true && enabledCHC2 == true)
                {
                    comboBox1.Visible = true;
                    comboBox2.Visible = true;
                    comboBox3.Visible = true;
                    comboBox4.Visible = false;
                    comboBox5.Visible = true;
                    comboBox6.Visible = false;
                    comboBox7.Visible = true;
                    comboBox8.Visible = true;

                    for (int i = 1; i <= 6; i++)
                    {
                        comboBox1.Items.Add(i);
                        comboBox2.Items.Add(i);
                        comboBox3.Items.Add(i);
                        comboBox5.Items.Add(i);
                        comboBox7.Items.Add(i);
                        comboBox8.Items.Add(i);
                    }
                    comboBox1.Text = "1";
                    comboBox2.Text = "2";
                    comboBox3.Text = "3";
                    comboBox5.Text = "4";
                    comboBox7.Text = "5";
                    comboBox8.Text = "6";
                    okbutton.Enabled = true;
                }
                else if (enabledCHC1 == false && enabledCHC2 == false)
                {
                    comboBox1.Visible = false;
                    comboBox2.Visible = false;
                    comboBox3.Visible = true;
                    comboBox4.Visible = false;
                    comboBox5.Visible = true;
                    comboBox6.Visible = false;
                    comboBox7.Visible = false;
                    comboBox8.Visible = false;

                    for (int i = 1; i <= 2; i++)
                    {
                        comboBox3.Items.Add(i);
                        comboBox5.Items.Add(i);
                    }
                    comboBox1.Text = "";
                    comboBox2.Text = "";
                    comboBox3.Text = "1";
                    comboBox4.Text = "";
                    comboBox5.Text = "2";
                    comboBox6.Text = "";
                    comboBox7.Text = "";
                    comboBox8.Text = "";
                    okbutton.Enabled = true;
                }
                else if (enabledCHC1 == true && enabledCHC2 == false)
                {
                    comboBox1.Visible = true;
                    comboBox2.Visible = true;
                    comboBox3.Visible = true;
                    comboBox4.Visible = false;
                    comboBox5.Visible = true;
                    comboBox6.Visible = false;
                    comboBox7.Visible = false;
                    comboBox8.Visible = false;

                    for (int i = 1; i <= 4; i++)
                    {
                        comboBox1.Items.Add(i);
                        comboBox2.Items.Add(i);
                        comboBox3.Items.Add(i);
                        comboBox5.Items.Add(i);
                    }
                    comboBox1.Text = "1";
                    comboBox2.Text = "2";
                    comboBox3.Text = "3";
                    comboBox4.Text = "";
                    comboBox5.Text = "4";
                    comboBox6.Text = "";
                    comboBox7.Text = "";
                    comboBox8.Text = "";
                    okbutton.Enabled = true;
                }
                else if (enabledCHC1 == false && enabledCHC2 == true)
                {
                    AcquityMessageBox.Show(Resources.GetString("ModuleConfiguration_Invalid"),
                        Resources.GetString("ModuleConfiguration_Caption"),
                        MessageBoxButtons.OK, AcquityMessageBox.MessageType.None);
                    okbutton.Enabled = false;
                }
            }

            // When init is true, every nonzero ColumnsMap1 to ColumnsMap8 element overrides the
            // defaults. Its box is shown even if the branch hid it, its text is set to the stored
            // number, and the number is recorded in initialColumnsMap. Example: ColumnsMap3 = 2
            // and ColumnsMap5 = 1 with the others 0 shows 2 and 1 in boxes 3 and 5, and on first
            // load leaves initialColumnsMap as {0,0,2,0,1,0,0,0}. Slots stored as 0 keep the
            // branch defaults and their earlier initialColumnsMap value.
            if (init == true)
            {
                string configString = iRemoteCM.ColumnManagerConfig;
                if (configString != null && configString != "")
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.XmlResolver = null;
                    xmlDoc.LoadXml(configString);

                    XmlNode root = xmlDoc.DocumentElement;
                    for (int i = 0; i < 8; i++)
                    {
                        String s = "ColumnsMap" + Convert.ToString(i + 1);
                        String map = root[s].InnerText;
                        if (!map.Equals("0"))
                        {
                            comboBox[i].Visible = true;
                            comboBox[i].Text = map;
                            // Convert.ToInt16 throws on text that is not a number, and a missing
                            // ColumnsMap element has already thrown at the InnerText read.
                            initialColumnsMap[i] = Convert.ToInt16(map);
                        }
                    }
                }
            }

            CHC_1.CheckedChanged += new System.EventHandler(this.CHC1checkbox_Changed);
            CHC_2.CheckedChanged += new System.EventHandler(this.CHC2checkbox_Changed);
            numColumns.SelectedIndexChanged += new System.EventHandler(this.mainModuleNumColumns_Changed);
        }

        /// <summary>
        /// The designer code hides this button. When it is shown, clicking it opens help for the
        /// current help ID.
        /// </summary>
        private void helpButton_Click(object sender, EventArgs e)
        {
            F1HelpFilter.ShowContextHelp();
        }

        /// <summary>
        /// Saves the current help ID into filename and keyword, points the ID at a section within
        /// the dialog's help topic, and opens it. Deactivate later restores the saved ID.
        /// </summary>
        private void linklabel1_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            F1HelpFilter.GetHelpID(ref filename, ref keyword);
            F1HelpFilter.SetHelpID(this, @"acqcm.chm::", @"/Setting_up_the_column_manager/Plumbing_the_column_manager.htm#Stack_CMs");
            F1HelpFilter.ShowContextHelp();
        }
    }
}
