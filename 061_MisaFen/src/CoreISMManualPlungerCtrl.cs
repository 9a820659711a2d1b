/*
 * Provides a diagnostic dialog that jogs one of two plungers forward or backward through a remote
 * pump interface and shows the last direction for each plunger. The radio buttons choose the
 * plunger, and the move buttons pass that choice and a direction to MovePlunger. The functionState
 * label is registered with the base class, and changes to its text update the direction label for
 * the matching side. Closing resets the pump. Activation swaps in this dialog's F1 help topic, and
 * deactivation restores the previous one.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;
using ElveZa;
using ElveZa.Remote;

namespace MisaFen
{
	[ComVisible (false)]
	public class CoreISMManualPlungerCtrl : ElveZa.DiagDialogBaseClass
	{
		private ElveZa.ConsoleButton closeButton;
		private ElveZa.ConsoleLabel functionState;
		private ElveZa.ConsolePanel resultsPanel;
		private ElveZa.ConsoleButton moveForward;
		private ElveZa.ConsoleButton moveBackward;
		private ElveZa.ConsoleRadioButton right;
		private ElveZa.ConsoleRadioButton left;
		private ElveZa.ConsoleLabel consoleLabel2;
		private ElveZa.ConsoleLabel LeftText;
		private ElveZa.ConsoleLabel RightText;
		private string filename;
		private string keyword;
		private Microsoft.Samples.LocalizationFilter localizationFilter1;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// This stays null when the parameterless constructor is used, so the click handlers and
		/// GetStatusAndData work only after the constructor that takes IRemoteISM.
		/// </summary>
		IRemoteISM iRemote = null;

        public CoreISMManualPlungerCtrl()
        {
            try
            {
		    //
		    // Required for Windows Form Designer support
		    //
		    InitializeComponent();
            }
            catch (Exception ex)
            {
                ElveZa.TraceLog.WriteException (ex);
            }
        }

		/// <summary>
		/// The assignments come after InitializeComponent because they read controls and Text that
		/// it creates. Any exception is swallowed, which leaves the later steps undone.
		/// </summary>
		public CoreISMManualPlungerCtrl( IRemoteISM r ) 
		{
			try 
			{
				iRemote = r;

				InitializeComponent();
				FunctionStateLabel = functionState;
				CloseButton = closeButton;
				InstrIdentifier = iRemote.PumpName;

				FunctionNameToLog = this.Text;
				FunctionName = 
					Resources.GetICSEnumeration("tFunction","FunctionHeadMaintenanceDiagnostic_1005");
				// The subscription is made here, not in the designer code, so a dialog built with
				// the parameterless constructor never updates LeftText or RightText.
				functionState.TextChanged += 
					new EventHandler(this.functionState_TextChanged);
			}
			catch(Exception )
			{
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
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
			catch(Exception )
			{
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CoreISMManualPlungerCtrl));
			this.closeButton = new ElveZa.ConsoleButton();
			this.functionState = new ElveZa.ConsoleLabel();
			this.moveForward = new ElveZa.ConsoleButton();
			this.moveBackward = new ElveZa.ConsoleButton();
			this.resultsPanel = new ElveZa.ConsolePanel();
			this.RightText = new ElveZa.ConsoleLabel();
			this.LeftText = new ElveZa.ConsoleLabel();
			this.right = new ElveZa.ConsoleRadioButton();
			this.left = new ElveZa.ConsoleRadioButton();
			this.consoleLabel2 = new ElveZa.ConsoleLabel();
			this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
			((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.functionState)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.moveForward)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.moveBackward)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.resultsPanel)).BeginInit();
			this.resultsPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.RightText)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LeftText)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.right)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.left)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// closeButton
			// 
			this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.closeButton.BackColor = System.Drawing.Color.GreenYellow;
			this.closeButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.Normal;
			this.closeButton.ConsoleFontStyle = ElveZa.FontStyleType.MediumBlueText;
			this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.closeButton.Exclusive = false;
			this.closeButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.closeButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.closeButton.ForeColor = System.Drawing.Color.Black;
			this.closeButton.HasError = false;
			this.closeButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.closeButton, "closeButton");
			this.closeButton.Name = "closeButton";
			this.closeButton.Offline = false;
			this.closeButton.TabIndex = 1;
			this.closeButton.ToolTip = "";
			this.closeButton.UseVisualStyleBackColor = false;
			this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
			// 
			// functionState
			// 
			this.functionState.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.functionState.ConsoleBackStyle = ElveZa.BackgroundStyleType.Console;
			this.functionState.ConsoleFontStyle = ElveZa.FontStyleType.SmallBlueText;
			this.functionState.DecimalPlaces = -1;
			this.functionState.Exclusive = false;
			this.functionState.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.functionState.ForeColor = System.Drawing.Color.Navy;
			this.functionState.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.functionState, "functionState");
			this.functionState.Name = "functionState";
			this.functionState.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.ConsoleNumLog10;
			this.functionState.Offline = false;
			this.functionState.TabIndex = 0;
			this.functionState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.functionState.WordWrap = false;
			// 
			// moveForward
			// 
			this.moveForward.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.moveForward.BackColor = System.Drawing.Color.GreenYellow;
			this.moveForward.ConsoleBackStyle = ElveZa.BackgroundStyleType.Normal;
			this.moveForward.ConsoleFontStyle = ElveZa.FontStyleType.MediumBlueText;
			this.moveForward.Exclusive = false;
			this.moveForward.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.moveForward.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.moveForward.ForeColor = System.Drawing.Color.Black;
			this.moveForward.HasError = false;
			this.moveForward.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.moveForward, "moveForward");
			this.moveForward.Name = "moveForward";
			this.moveForward.Offline = false;
			this.moveForward.TabIndex = 7;
			this.moveForward.ToolTip = "";
			this.moveForward.UseVisualStyleBackColor = false;
			this.moveForward.Click += new System.EventHandler(this.moveForward_Click);
			// 
			// moveBackward
			// 
			this.moveBackward.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.moveBackward.BackColor = System.Drawing.Color.GreenYellow;
			this.moveBackward.ConsoleBackStyle = ElveZa.BackgroundStyleType.Normal;
			this.moveBackward.ConsoleFontStyle = ElveZa.FontStyleType.MediumBlueText;
			this.moveBackward.Exclusive = false;
			this.moveBackward.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.moveBackward.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.moveBackward.ForeColor = System.Drawing.Color.Black;
			this.moveBackward.HasError = false;
			this.moveBackward.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.moveBackward, "moveBackward");
			this.moveBackward.Name = "moveBackward";
			this.moveBackward.Offline = false;
			this.moveBackward.TabIndex = 8;
			this.moveBackward.ToolTip = "";
			this.moveBackward.UseVisualStyleBackColor = false;
			this.moveBackward.Click += new System.EventHandler(this.moveBackward_Click);
			// 
			// resultsPanel
			// 
			this.resultsPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.resultsPanel.ConsoleBackStyle = ElveZa.BackgroundStyleType.LightBoxed;
			this.resultsPanel.ConsoleFontStyle = ElveZa.FontStyleType.HeaderSlateGrayText;
			this.resultsPanel.Controls.Add(this.RightText);
			this.resultsPanel.Controls.Add(this.LeftText);
			this.resultsPanel.Controls.Add(this.right);
			this.resultsPanel.Controls.Add(this.left);
			this.resultsPanel.Exclusive = false;
			this.resultsPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.resultsPanel.ForeColor = System.Drawing.Color.SlateGray;
			resources.ApplyResources(this.resultsPanel, "resultsPanel");
			this.resultsPanel.Name = "resultsPanel";
			this.resultsPanel.Offline = false;
			this.resultsPanel.RoundedCorners = true;
			this.resultsPanel.TabIndex = 28;
			// 
			// RightText
			// 
			this.RightText.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.RightText.ConsoleBackStyle = ElveZa.BackgroundStyleType.LightBoxed;
			this.RightText.ConsoleFontStyle = ElveZa.FontStyleType.SmallBlueText;
			this.RightText.DecimalPlaces = -1;
			this.RightText.Exclusive = false;
			this.RightText.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.RightText.ForeColor = System.Drawing.Color.Navy;
			this.RightText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.RightText, "RightText");
			this.RightText.Name = "RightText";
			this.RightText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.ConsoleNumLog10;
			this.RightText.Offline = false;
			this.RightText.TabIndex = 8;
			this.RightText.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.RightText.WordWrap = false;
			// 
			// LeftText
			// 
			this.LeftText.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.LeftText.ConsoleBackStyle = ElveZa.BackgroundStyleType.LightBoxed;
			this.LeftText.ConsoleFontStyle = ElveZa.FontStyleType.SmallBlueText;
			this.LeftText.DecimalPlaces = -1;
			this.LeftText.Exclusive = false;
			this.LeftText.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.LeftText.ForeColor = System.Drawing.Color.Navy;
			this.LeftText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.LeftText, "LeftText");
			this.LeftText.Name = "LeftText";
			this.LeftText.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.ConsoleNumLog10;
			this.LeftText.Offline = false;
			this.LeftText.TabIndex = 7;
			this.LeftText.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.LeftText.WordWrap = false;
			// 
			// right
			// 
			this.right.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.right.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
			this.right.ConsoleBackStyle = ElveZa.BackgroundStyleType.LightBoxed;
			this.right.ConsoleFontStyle = ElveZa.FontStyleType.MediumBlueBoldText;
			this.right.Exclusive = false;
			this.right.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.right.ForeColor = System.Drawing.Color.Navy;
			this.right.HasError = false;
			this.right.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.right, "right");
			this.right.Name = "right";
			this.right.Offline = false;
			this.right.TabIndex = 4;
			this.right.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.right.ToolTip = "";
			this.right.UseVisualStyleBackColor = false;
			// 
			// left
			// 
			this.left.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.left.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
			this.left.Checked = true;
			this.left.ConsoleBackStyle = ElveZa.BackgroundStyleType.LightBoxed;
			this.left.ConsoleFontStyle = ElveZa.FontStyleType.MediumBlueBoldText;
			this.left.Exclusive = false;
			this.left.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.left.ForeColor = System.Drawing.Color.Navy;
			this.left.HasError = false;
			this.left.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.left, "left");
			this.left.Name = "left";
			this.left.Offline = false;
			this.left.TabIndex = 3;
			this.left.TabStop = true;
			this.left.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.left.ToolTip = "";
			this.left.UseVisualStyleBackColor = false;
			// 
			// consoleLabel2
			// 
			this.consoleLabel2.BackColor = System.Drawing.Color.GreenYellow;
			this.consoleLabel2.ConsoleBackStyle = ElveZa.BackgroundStyleType.Normal;
			this.consoleLabel2.ConsoleFontStyle = ElveZa.FontStyleType.Normal;
			this.consoleLabel2.DecimalPlaces = -1;
			this.consoleLabel2.Exclusive = false;
			this.consoleLabel2.Font = new System.Drawing.Font("Courier New", 12F);
			this.consoleLabel2.ForeColor = System.Drawing.Color.Red;
			this.consoleLabel2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.consoleLabel2, "consoleLabel2");
			this.consoleLabel2.Name = "consoleLabel2";
			this.consoleLabel2.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.ConsoleNumLog10;
			this.consoleLabel2.Offline = false;
			this.consoleLabel2.TabIndex = 0;
			this.consoleLabel2.WordWrap = false;
			// 
			// CoreISMManualPlungerCtrl
			// 
			this.AcceptButton = this.closeButton;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.CancelButton = this.closeButton;
			this.ClientSize = new System.Drawing.Size(442, 240);
			this.Controls.Add(this.functionState);
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.moveForward);
			this.Controls.Add(this.moveBackward);
			this.Controls.Add(this.resultsPanel);
			this.Name = "CoreISMManualPlungerCtrl";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			resources.ApplyResources(this, "$this");
			this.Deactivate += new System.EventHandler(this.HeadMaint_Deactivate);
			this.Activated += new System.EventHandler(this.HeadMaint_Activated);
			((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.functionState)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.moveForward)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.moveBackward)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.resultsPanel)).EndInit();
			this.resultsPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.RightText)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LeftText)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.right)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.left)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Returns a queue with a single item, the pump status XML read from the remote interface
		/// at call time.
		/// </summary>
		protected override Queue GetStatusAndData() 
		{
			Queue retval = new Queue () ;
			retval.Enqueue (
				iRemote.PumpStatusXml
				);
			return retval ;
		}

		/// <summary>
		/// A checked left button gives the primary plunger, and anything else gives the
		/// accumulator. The value the caller passes in is always overwritten.
		/// </summary>
		private void GetSelectedHead( ref ServerLibEnum.ISM_PLUNGERS plunger )
		{
			if ( left.Checked == true ) 
				plunger = ServerLibEnum.ISM_PLUNGERS.ISM_PLUNGER_PRIMARY;
			else
				plunger = ServerLibEnum.ISM_PLUNGERS.ISM_PLUNGER_ACCUMULATOR;
		}

		private void moveForward_Click(object sender, System.EventArgs e)
		{
			ServerLibEnum.ISM_PLUNGERS plunger = 
				ServerLibEnum.ISM_PLUNGERS.ISM_PLUNGER_PRIMARY;
			// The primary default set above is replaced here by the radio-button choice.
			GetSelectedHead ( ref plunger ) ;

			iRemote.MovePlunger ( plunger,
				ServerLibEnum.ISM_PLUNGER_DIRECTIONS.ISM_PLUNGER_DIRECTION_FORWARD );
		}

		private void moveBackward_Click(object sender, System.EventArgs e)
		{
			ServerLibEnum.ISM_PLUNGERS plunger = 
				ServerLibEnum.ISM_PLUNGERS.ISM_PLUNGER_PRIMARY;
			GetSelectedHead ( ref plunger );
	
			iRemote.MovePlunger ( plunger,
				ServerLibEnum.ISM_PLUNGER_DIRECTIONS.ISM_PLUNGER_DIRECTION_BACKWARD ) ;
		}

		/// <summary>
		/// closeButton is also the form's Accept and Cancel button with DialogResult Cancel, so
		/// pressing Enter or Escape also resets the pump before the dialog closes.
		/// </summary>
		private void closeButton_Click(object sender, System.EventArgs e)
		{
			iRemote.ResetPump ();
		}

		// use alt-f1 key to display topic dynamically, 
		private void HeadMaint_Activated(object sender, System.EventArgs e)
		{ 
			// save the previous topic ID
			ElveZa.F1HelpFilter.GetHelpID( ref filename, ref keyword );
			// GetHelpID has already saved the earlier topic into filename and keyword, which
			// Deactivate passes back to SetPreviousHelpID.
			ElveZa.F1HelpFilter.SetHelpID( this, BRADERELGlobals.HelpFile, "/Maintaining_the_Isocratic_Solvent_Manager/Maintaining_the_pump_heads.htm" );
	}

		private void HeadMaint_Deactivate(object sender, System.EventArgs e)
		{
			// restore the previous topic ID
			ElveZa.F1HelpFilter.SetPreviousHelpID( filename, keyword );

		}

		/// <summary>
		/// Compares the text with four localized function text IDs, and the first match wins.
		/// Primary IDs set LeftText, and accumulator IDs set RightText. Any other text leaves both
		/// labels as they are.
		/// </summary>
		private void functionState_TextChanged(object sender, System.EventArgs e)
		{
			if (this.functionState.Text == 
				Resources
				.GetICSEnumeration("tFunctionTextID",
				"FunctionTextIDHeadMaintenancePrimaryAForward_103"))
				this.LeftText.Text = 
					Resources.GetString("ManualPlungerCtrl_Forward");
			else
			if (this.functionState.Text ==  
				Resources
				.GetICSEnumeration("tFunctionTextID",
				"FunctionTextIDHeadMaintenancePrimaryABack_105"))
				this.LeftText.Text = 
					Resources.GetString("ManualPlungerCtrl_Backward");
			else
			if (this.functionState.Text == 
				Resources
				.GetICSEnumeration("tFunctionTextID",
				"FunctionTextIDHeadMaintenanceAccumulatorAForward_107"))
				this.RightText.Text = 
					Resources.GetString("ManualPlungerCtrl_Forward");
			else
			if (this.functionState.Text ==
				Resources
				.GetICSEnumeration("tFunctionTextID",
				"FunctionTextIDHeadMaintenanceAccumulatorABack_109"))
				this.RightText.Text = 
					Resources.GetString("ManualPlungerCtrl_Backward");
		}	
   }
}
