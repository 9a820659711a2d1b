/*
 * A small status indicator made of a LED PictureBox and a ConsoleLabel. The LED images are held in
 * imageList1 and indexed by the LEDImage enum. The constructor shapes the PictureBox from image 0,
 * and the Light property swaps in the image for the chosen state.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace ElveZa
{
	public class SystemStatusControl : System.Windows.Forms.UserControl
	{
        // Store masked LED region for faster re-painting.
        private Region               	maskLEDRegion = null;
		private System.Windows.Forms.PictureBox led;
		private ElveZa.ConsoleLabel label;
		private System.Windows.Forms.ImageList imageList1;

        // LED drawn
        public enum LEDImage {Mask=0,
			/// <summary>
			/// Each value's number is its index in imageList1, from Mask 0 through RedGreenFlashing
			/// 9, so the enum and the image list order must change together.
			/// </summary>
			Off        ,
			Green      ,
			GreenFlashing,
			GreenDiag  ,
			Yellow     ,
			YellowDiag ,
			Red        ,
			RedFlashing,
			RedGreenFlashing,
			Last};

        // Light being displayed
        private LEDImage  		style = LEDImage.Off;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Image 0 is turned into a Region by ConsoleStyles.GetRegion and applied to the
		/// PictureBox, so every later LED image is shown within that shape.
		/// </summary>
		public SystemStatusControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Save mask off 
			Bitmap bmp=new Bitmap(imageList1.Images[0]);

			// Define image mask.
			maskLEDRegion=ConsoleStyles.GetRegion(bmp,Color.Black,true);

			// Create light and cross-hatch.
			led.Region=maskLEDRegion;

			// Show off LED.
			Light=LEDImage.Off;
		}

		public Bitmap LedBitmap(SystemStatusControl.LEDImage led)
		{
			return (Bitmap) imageList1.Images[(int) led];
		}

		public LEDImage Light
		{
			get { return style; }
			set
			{
				Bitmap newImage = LedBitmap(value);
				// style and led.Image change together, and only when the image object differs.
				if (newImage != led.Image)
				{
					style  = value;
					led.Image = newImage;
				}
			}
		}

		/// <summary>
		/// Exposes the inner controls so callers can style or position them directly.
		/// </summary>
		public System.Windows.Forms.PictureBox Led
		{
			get {return led;}
		}
		public ConsoleLabel LabelControl
		{
			get {return label;}
		}
		public string Label
		{
			get { return label.Text;}
			set { label.Text=value;}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer's components only on an explicit Dispose, not from the
			// finalizer path.
			if( disposing )
			{
				if ( components != null ) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemStatusControl));
            this.led = new System.Windows.Forms.PictureBox();
            this.label = new ElveZa.ConsoleLabel();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.led)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label)).BeginInit();
            this.SuspendLayout();
            // 
            // led
            // 
            this.led.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.led.Image = ((System.Drawing.Image)(resources.GetObject("led.Image")));
            this.led.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.led.Location = new System.Drawing.Point(0, 0);
            this.led.Name = "led";
            this.led.Size = new System.Drawing.Size(20, 20);
            this.led.TabIndex = 90;
            this.led.TabStop = false;
            // 
            // label
            // 
            this.label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.label.ConsoleBackStyle = BackgroundStyleType.PanelColor;
            this.label.ConsoleFontStyle = FontStyleType.SystemStatus;
            this.label.DecimalPlaces = -1;
            this.label.Exclusive = false;
            this.label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label.ForeColor = System.Drawing.Color.SlateGray;
            this.label.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label.Location = new System.Drawing.Point(22, 0);
            this.label.Name = "label";
            this.label.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.FixedPoint;
            this.label.Offline = false;
            this.label.Size = new System.Drawing.Size(186, 20);
            this.label.TabIndex = 89;
            this.label.Text = "System Status";
            this.label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label.WordWrap = false;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "BigMaskLED.gif");
            this.imageList1.Images.SetKeyName(1, "BigOffLED.gif");
            this.imageList1.Images.SetKeyName(2, "BigGreenLED.gif");
            this.imageList1.Images.SetKeyName(3, "BigGreenFlashingLED.gif");
            this.imageList1.Images.SetKeyName(4, "SimGreenLED.gif");
            this.imageList1.Images.SetKeyName(5, "BigYellowLED.gif");
            this.imageList1.Images.SetKeyName(6, "SimYellowLED.gif");
            this.imageList1.Images.SetKeyName(7, "BigRedLED.gif");
            this.imageList1.Images.SetKeyName(8, "BigRedFlashingLED.gif");
            this.imageList1.Images.SetKeyName(9, "BigRedGreenFlashingLED.gif");
            // 
            // SystemStatusControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.led);
            this.Controls.Add(this.label);
            this.Name = "SystemStatusControl";
            this.Size = new System.Drawing.Size(208, 20);
            ((System.ComponentModel.ISupportInitialize)(this.led)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
	}
}
