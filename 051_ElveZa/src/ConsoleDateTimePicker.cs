/*
 * A date picker that applies console font and background styles and carries a tooltip and an error
 * provider. BeginInit sets the initializing flag, which holds back the font changes from
 * ConsoleFontStyle and Offline. EndInit clears the flag and applies the font once, so style values
 * set in any order during designer setup are combined only at the end.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Forms;

namespace ElveZa
{
	/// <summary>
	/// Summary description for ConsoleDateTimePicker.
	/// </summary>
	public class ConsoleDateTimePicker: System.Windows.Forms.DateTimePicker,
		IConsoleControl, ISupportInitialize
	{
		public enum InitializationTypeEnum
		{
			LastValue,

			Fixed,

			FromHardware
		}

		#region Designer Generated Code

		private System.ComponentModel.IContainer components;
		public System.Windows.Forms.ErrorProvider errorProvider;
		private System.Windows.Forms.ToolTip toolTip;

		/// <summary>
		/// True only between BeginInit and EndInit. While it is true, the font-affecting setters
		/// store their value without calling SetupFont.
		/// </summary>
		private bool initializing = false;

		/// <summary>
		/// Starts as FontNotSet. SetupFont casts this value to an integer to index
		/// ConsoleStyles.Fonts.
		/// </summary>
		private FontStyleType consoleFontStyle = FontStyleType.FontNotSet;
		private BackgroundStyleType consoleBackStyle = BackgroundStyleType.ColorNotSet;

		private bool offline = false;
		private bool exclusive = false;
		private string toolTipText = "";

		public ConsoleDateTimePicker()
		{
			// Any exception from setup is logged rather than thrown, so construction still
			// completes.
			try
			{
				// Required designer variable.
				InitializeComponent();

				errorProvider.SetIconAlignment(this, ErrorIconAlignment.MiddleLeft);
			}
			catch (System.Exception ex)
			{
				ElveZa.TraceLog.WriteException(ex);
			}
		}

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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.errorProvider = new System.Windows.Forms.ErrorProvider();
			this.toolTip = new System.Windows.Forms.ToolTip(components);
			this.toolTip.ShowAlways = true;
		}

		private void SetupFont()
		{
			Font = new Font(ConsoleStyles.Fonts[(int)consoleFontStyle].fontFamily,
				ConsoleStyles.Fonts[(int)consoleFontStyle].fontSize,
				ConsoleStyles.Fonts[(int)consoleFontStyle].fontStyle);
			ForeColor = ConsoleStyles.Fonts[(int)consoleFontStyle].color;
		}

		[Category("AcQuity Style"),RefreshProperties(RefreshProperties.All),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public FontStyleType ConsoleFontStyle
		{
			get{ return consoleFontStyle; }
			set
			{
				consoleFontStyle = value;
				if( !initializing )
					SetupFont();
			}
		}

		[Category("AcQuity Style"),RefreshProperties(RefreshProperties.All)]
		public BackgroundStyleType ConsoleBackStyle
		{
			get{ return consoleBackStyle; }
			set
			{
				consoleBackStyle = value;
				// Unlike the font, the back color is applied immediately, even during
				// initialization.
				BackColor = ConsoleStyles.GetColor(consoleBackStyle);
			}
		}

		public bool Offline
		{
			get{ return offline; }
			set
			{
				offline = value;
				if( !initializing )
					SetupFont();
			}
		}

		public bool Exclusive
		{
			get{ return exclusive; }
			set
			{
				exclusive = value;
			}
		}

		public string ToolTip
		{
			get{ return toolTipText; }
			set{ toolTipText = value; toolTip.SetToolTip(this, toolTipText); }
		}

		public bool HasError
		{
			get
			{
				// GetError returns an empty string when no error is set, so a non-empty message
				// means the control has an error.
				String s = errorProvider.GetError(this);
				return s.Length > 0;
			}
			set
			{
				// Only false is acted on, clearing the message; setting true changes nothing.
				if( !value )
					errorProvider.SetError(this,"");
			}
		}
		#endregion

		#region ISupportInitialize Members

		public void BeginInit()
		{
			initializing = true;
			if (DesignMode)
				ElveZa.Utilities.DemandLoad();
		}

		public void EndInit()
		{
			initializing = false;
			SetupFont();
		}

		#endregion
	}
}
