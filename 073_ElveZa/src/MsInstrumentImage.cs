/*
 * Shows a picture of a mass-spectrometer module with two LED picture boxes laid over it, and
 * drives the colors of those LEDs. The constructor picks one of five pairs of embedded GIF
 * resources (normal and highlighted) from the module name, sizes the control and places the two
 * LEDs for that picture. It then hands the LED controls and their positions to the base class
 * through the shared fields and InitializeBase. After that, UpdateMSInstrumentImageLeds turns a
 * power flag and a state string into two color names and passes them to the base UpdateLedStates.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ElveZa
{
	public class MsInstrumentImage : InstrumentImage
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox msPictureBox;
		private System.Windows.Forms.PictureBox ledPictureBox1;
		private System.Windows.Forms.PictureBox ledPictureBox2;

		public MsInstrumentImage( string moduleName )
			: base( moduleName, StackLocation.Center, 99 )
		{
			#region Windows Form Designer generated code
			InitializeComponent();
			#endregion

			// InitializeComponent must run first, since it creates msPictureBox; the base field
			// pictureBox is then pointed at it.
			pictureBox = this.msPictureBox;

            System.Reflection.Assembly localAssembly = this.GetType().Assembly;
            Stream oStream = null;

            // Module names are matched exactly and case-sensitively; any name not listed,
            // including null, falls through to the final else branch.
            if ( "XEVO-TQMS" == moduleName )
            {
                // TQMS image
                oStream = localAssembly.GetManifestResourceStream( "ElveZa.Images.MSSpitfireInstrument.gif" );
                // Each resource name must match the embedded resource name in full, including its
                // namespace prefix, or no stream is found for the Bitmap.
                bitmap = new Bitmap( oStream );

                oStream = localAssembly.GetManifestResourceStream( "ElveZa.Images.MSSpitfireInstrumentHighlighted.gif" );
                bitmapHighLighted = new Bitmap( oStream );
                // LED positions are relative to this control, so they are set together with the
                // size for each picture.
                this.Size = new Size( 252, 288 );
                this.ledPictureBox1.Location = new Point( 23, 6 );
                this.ledPictureBox2.Location = new Point( 31, 6 );
            }
            else if ( "XEVO-TQS" == moduleName )
            {
                // TQS image
                oStream = localAssembly.GetManifestResourceStream( "ElveZa.Images.MSVulcanInstrument.gif" );
                bitmap = new Bitmap( oStream );

                oStream = localAssembly.GetManifestResourceStream( "ElveZa.Images.MSVulcanInstrumentHighlighted.gif" );
                bitmapHighLighted = new Bitmap( oStream );
                this.Size = new Size(252, 288);
                this.ledPictureBox1.Location = new Point( 23, 6 );
                this.ledPictureBox2.Location = new Point( 31, 6 );
            }
			else if ( "XEVO-SQD2" == moduleName || "XEVO-TQD" == moduleName )
			{
				// Single or Tandem Quad Xevo
				oStream = localAssembly.GetManifestResourceStream( "ElveZa.Images.MSHarrierInstrument.gif" );
				bitmap = new Bitmap( oStream );

				oStream = localAssembly.GetManifestResourceStream( "ElveZa.Images.MSHarrierInstrumentHighlighted.gif" );
				bitmapHighLighted = new Bitmap( oStream );
				this.Size = new Size( 144, 203 );
				this.ledPictureBox1.Location = new Point( 23, 7 );
				this.ledPictureBox2.Location = new Point( 31, 7 );
			}
			else if ( "ACQ-QDA" == moduleName || "ACQ-TQDA" == moduleName )
			{
				// Single or Tandem Quad Acquity
				oStream = localAssembly.GetManifestResourceStream( "ElveZa.Images.MSKestrelInstrument.gif" );
				bitmap = new Bitmap( oStream );

				oStream = localAssembly.GetManifestResourceStream( "ElveZa.Images.MSKestrelInstrumentHighlighted.gif" );
				bitmapHighLighted = new Bitmap( oStream );
				// This picture is much shorter (144 by 79), and its LEDs sit slightly further left
				// than in the other branches.
				this.Size = new Size( 144, 79 );
				this.ledPictureBox1.Location = new Point( 20, 7 );
				this.ledPictureBox2.Location = new Point( 29, 7 );
			}
			else
			{
                // TQD image and any other MS not covered yet
				oStream = localAssembly.GetManifestResourceStream( "ElveZa.Images.MSTrinityInstrument.gif" );
				bitmap = new Bitmap( oStream );

				oStream = localAssembly.GetManifestResourceStream( "ElveZa.Images.MSTrinityInstrumentHighlighted.gif" );
				bitmapHighLighted = new Bitmap( oStream );				
				this.Size = new Size(144, 203);
				this.ledPictureBox1.Location = new Point( 23, 7 );
				this.ledPictureBox2.Location = new Point( 31, 7 );
				
			}
			// leds and ledLocations are parallel arrays: index 0 is the first LED and index 1 the
			// second. The locations are read after the branch has placed the LEDs, so they match
			// the chosen picture.
			leds = new PictureBox[2];
			leds[0] = this.ledPictureBox1;
			leds[1] = this.ledPictureBox2;
			ledLocations = new Point[2];
			ledLocations[0] = this.ledPictureBox1.Location;
			ledLocations[1] = this.ledPictureBox2.Location;
			// Called only once the arrays are filled; the argument 2 matches their length.
			this.InitializeBase( 2 );
			// The control starts unhighlighted.
			this.HighLight = false;
		}


		public void UpdateMSInstrumentImageLeds( bool powerOn, string ledState )
		{
			int ledCount = this.leds.Length;
			// Only a two-LED setup is handled; with any other count the method returns and changes
			// nothing.
			if ( 2 != ledCount )
			{
				return;
			}
			string[] ledColors = new string[ledCount];

			if ( powerOn )
			{
				// With power on, the first LED always shows green and only the second follows
				// ledState.
				ledColors[0] = "Green";
				
				switch ( ledState )
				{
					case "Off":
						ledColors[1] = "Off";
						break;
					case "Green":
						ledColors[1] = "Green";
						break;
					case "Green Flashing":
						ledColors[1] = "Green Flashing";
						break;
					case "Red":
						ledColors[1] = "Red";
						break;
					case "Red Flashing":
						ledColors[1] = "Red Flashing";
						break;
					case "Visual Identify":
						// "Visual Identify" is shown the same way as "Red Flashing".
						ledColors[1] = "Red Flashing";
						break;
					case "Yellow":
						ledColors[1] = "Yellow";
						break;
					default:
						// An unrecognised ledState, or null, leaves ledColors[1] null, and that
						// null is passed on to UpdateLedStates.
						break;
				}
			}
			else
			{
				// Show that power is off
				ledColors[0] = "Off";
				ledColors[1] = "Off";
			}
			UpdateLedStates( ledColors );
		}


		#region Windows Form Designer generated code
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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MsInstrumentImage));
            this.msPictureBox = new System.Windows.Forms.PictureBox();
            this.ledPictureBox1 = new System.Windows.Forms.PictureBox();
            this.ledPictureBox2 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.msPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // msPictureBox
            // 
            resources.ApplyResources(this.msPictureBox, "msPictureBox");
            this.msPictureBox.Name = "msPictureBox";
            this.msPictureBox.TabStop = false;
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
            // MsInstrumentImage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ledPictureBox2);
            this.Controls.Add(this.ledPictureBox1);
            this.Controls.Add(this.msPictureBox);
            this.Name = "MsInstrumentImage";
            ((System.ComponentModel.ISupportInitialize)(this.msPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledPictureBox2)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
