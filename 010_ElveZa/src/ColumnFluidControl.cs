/*
 * Windows Forms user control for editing a four-solvent composition (percent A to D), flow rate,
 * flow ramp and a run duration entered as column volumes, volume or time. Typing in a percent box
 * arms that box's changed flag from its TextChanged handler; when the box's Validating event later
 * fires between BeginEdit and EndEdit, the other percentages are recomputed according to binary or
 * quaternary mode and AutoComplete.AutoCompleteMode. The validating flag stops those program-side
 * writes from arming flags of their own. The solventSelections array decides BinaryMode, and the
 * BinaryMode and QuaternaryMode setters switch between two fixed patterns and show or hide the
 * selector dropdowns. Percent, flow ramp, selector and duration changes all go through
 * SetModified, which sets Modified and raises ChangesMade unless IgnoreModified is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Globalization;
using System.ComponentModel;
using DotNetMagic.Controls;


namespace ElveZa
{
    public class ColumnFluidControl : UserControl
    {
        private ConsoleLabel consoleLabel32;
        private ConsoleLabel consoleLabel33;
        private ConsoleLabel ALabel;
        private ConsoleLabel consoleLabel26;
        private ConsoleLabel consoleLabel27;
        private ConsoleLabel BLabel;
        private ConsoleLabel consoleLabel29;
        private ConsoleLabel CLabel;
        private ConsoleLabel consoleLabel31;
        /// <summary>
        /// Selector for D; usable only in quaternary mode, while ssvA and ssvB are usable only in
        /// binary mode.
        /// </summary>
        public ConsoleDropdown ssvD;
        private ConsoleDropdown durationChoice;
        private ConsoleLabel durationUnits;
        public ConsoleTextBox2 pctA;
        public ConsoleTextBox2 pctB;
        public ConsoleTextBox2 pctC;
        public ConsoleTextBox2 pctD;
        public ConsoleTextBox2 flowRate;
        public ConsoleTextBox2 time;
        public ConsoleTextBox2 volumes;
        private ConsoleLabel DLabel;
        public ConsoleDropdown ssvA;
        public ConsoleDropdown ssvB;
        private ConsoleLabel consoleLabel1;
        private ConsoleTextBox2 flowRamp;
        private ConsoleLabel consoleLabel2;
        public ConsoleTextBox2 volume;

        /// <summary>
        /// Disposed in Dispose if any designer components were registered; stays null when none
        /// were.
        /// </summary>
        private Container components = null;

        /// <summary>
        /// Raised by OnChangesMade each time SetModified runs while IgnoreModified is false, with
        /// this control as sender.
        /// </summary>
        public event SetModifiedEventHandler ChangesMade;

        // In .NET 2.0, the TextChanged event is propagated upwards when we
        // change the text from any object other than the textbox directly.
        // We don't want the % Changed events invoked from program code changes,
        // because this causes validation to run.  We need to run validation
        // at certain times but not at others.
        private bool pctATextChanged = false;
        private bool pctBTextChanged = false;
        private bool pctCTextChanged = false;
        private bool pctDTextChanged = false;

        //********************************
        // Properties from AMT 1.0
        //
        private bool forceValidComposition = false;
        /// <summary>
        /// True only while a Validating handler writes the other percent boxes, so their
        /// TextChanged handlers do not mark those writes as user edits.
        /// </summary>
        private bool validating = false;
        /// <summary>
        /// Gates all four Validating handlers; BeginEdit sets it to true and EndEdit sets it to
        /// false.
        /// </summary>
        private bool enableValidation = true;
        /// <summary>
        /// Set to true by SetModified; only callers clear it, through the Modified property.
        /// </summary>
        private bool modified = false;
        private bool ignoreModified = false;
        
        /// <summary>
        /// Solvent positions for A, B, C and D. The starting {1, 1, 1, 6} is the quaternary
        /// pattern; A and B above zero with C and D at zero is what BinaryMode reads as binary.
        /// </summary>
        private int[] solventSelections = new int[4] {1, 1, 1, 6};
        /// <summary>
        /// Starts true, but the fields' own read-only flags are brought in line with it only when
        /// the ReadOnly property is assigned.
        /// </summary>
        private bool readOnly = true;
        
        //********************************
        // Control Implementation
        //
        public ColumnFluidControl()
        {
            // Must come first: the TextChanged hooks below attach to the inner TextBox of boxes
            // that InitializeComponent creates.
            InitializeComponent();

            pctA.TextBox.TextChanged += new EventHandler(pctA_TextChanged);
            pctB.TextBox.TextChanged += new EventHandler(pctB_TextChanged);
            pctC.TextBox.TextChanged += new EventHandler(pctC_TextChanged);
            pctD.TextBox.TextChanged += new EventHandler(pctD_TextChanged);
            flowRamp.TextBox.TextChanged += new EventHandler(SetModified);
            // Gives the duration dropdown a defined first selection instead of none.
            durationChoice.SelectedIndex = 0;
        }

        //
        // Internal Aggregations
        //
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


        //
        // Interface
        //
        private bool PctAEditable
        {
            // A is typed by hand in binary mode, or in any auto-complete mode other than
            // ComputeAsOrds; in ComputeAsOrds the B, C and D handlers compute A as 100 minus their
            // sum.
            get { 
                return BinaryMode || AutoComplete.AutoCompleteMode != AutoComplete.AutoCompleteComposition.ComputeAsOrds; 
            }
        }
        /// <summary>
        /// Reapplies the read-only and enabled state of every field from ReadOnly and the current
        /// mode; in the shown code it is called from the ReadOnly setter with null arguments.
        /// </summary>
        private void ColumnFluidControl_EnabledChanged(object sender, EventArgs e)
        {
            pctA.ReadOnly = ReadOnly || !PctAEditable;
            pctB.ReadOnly = ReadOnly;
            // C and D stay locked in binary mode even when the control is editable, because the
            // binary handlers force both to zero.
            pctC.ReadOnly = ReadOnly || BinaryMode;
            pctD.ReadOnly = ReadOnly || BinaryMode;

            // Each selector is usable only in the mode that shows it; BinaryMode and
            // QuaternaryMode toggle the same dropdowns' visibility.
            ssvA.Enabled = !ReadOnly && !QuaternaryMode;
            ssvB.Enabled = !ReadOnly && !QuaternaryMode;
            ssvD.Enabled = !ReadOnly && !BinaryMode;

            flowRate.ReadOnly = ReadOnly;
            volume.ReadOnly = ReadOnly;
            volumes.ReadOnly = ReadOnly;
            time.ReadOnly = ReadOnly;
            durationChoice.Enabled = !ReadOnly;
            flowRamp.ReadOnly = ReadOnly;

            // 5/1/06 : Need to repaint to update read-only controls.  Strangely,
            // at least on .NET 2.0, this does not happen automatically.
            this.Invalidate();
        }


        //********************************
        //  Control Interface
        //
        public bool ForceValidComposition
        {
            // When true, the B, C and D quaternary handlers lower A, and zero other components, if
            // the entered value would push the total past 100.
            get { return forceValidComposition; }
            set { forceValidComposition = value; }
        }

        public void BeginEdit()
        {
            // Clears the changed flags because values loaded through the Pct setters arm them too;
            // without this, the first focus loss would recompute the composition even though
            // nobody typed.
            enableValidation = true;

            pctATextChanged = false;
            pctBTextChanged = false;
            pctCTextChanged = false;
            pctDTextChanged = false;
        }

        public void EndEdit()
        {
            // After this, the Validating handlers return at once, so later focus changes leave the
            // values untouched.
            enableValidation = false;
        }

        public bool BinaryMode
        {
            get
            {
                // Example: {2, 2, 0, 0} gives true; the default {1, 1, 1, 6} gives false.
                return solventSelections[0] > 0 && solventSelections[1] > 0 && solventSelections[2] == 0 && solventSelections[3] == 0;
            }

            set
            {
                
            
                if(value)
                {
                    // Replaces the whole array, so any earlier positions set through the Positions
                    // properties are lost.
                    solventSelections = new int[4] {2, 2, 0, 0};
                    ssvA.Visible = true;
                    ssvB.Visible = true;
                    ssvD.Visible = false;
                }
                else
                {
                    // False hands over to QuaternaryMode = true, which returns before the
                    // read-only lines below run.
                    QuaternaryMode = true;
                    return;
                }

                // Locks C and D whatever ReadOnly says; a later ReadOnly assignment reapplies the
                // same rule.
                pctC.ReadOnly = true;
                pctD.ReadOnly = true;

                ssvD.Enabled = false;
            }
        }

        public bool QuaternaryMode
        {
            get
            {
                // Every array that does not match the binary pattern counts as quaternary, for
                // example {0, 1, 1, 1}.
                return !BinaryMode;
            }
            set
            {
                if(value)
                {
                    // Restores the starting pattern and discards the previous positions.
                    solventSelections = new int[4] {1, 1, 1, 6};
                    ssvA.Visible = false;
                    ssvB.Visible = false;
                    ssvD.Visible = true;
                }
                else
                {
                    BinaryMode = true;
                    return;
                }

                // Unlike binary mode, C and D here follow ReadOnly.
                pctC.ReadOnly = ReadOnly;
                pctD.ReadOnly = ReadOnly;

                ssvD.Enabled = !ReadOnly;
                
            }
        }


        public int APositions
        {
            // No range check; setting A to 0 makes BinaryMode, and so the field locking, read
            // false.
            get { return solventSelections[0]; }
            set { solventSelections[0] = value; }
        }

        public int BPositions
        {
            get { return solventSelections[1]; }
            set { solventSelections[1] = value; }
        }

        public int CPositions
        {
            get { return solventSelections[2]; }
            // Ignored in binary mode and for values of zero or less, so C and D can reach zero
            // only through the BinaryMode setter.
            set { if(QuaternaryMode && value > 0) solventSelections[2] = value; }
        }

        public int DPositions
        {
            get { return solventSelections[3]; }

            // Same rule as CPositions: zero, negative values and binary mode leave the stored
            // position unchanged.
            set { if(QuaternaryMode && value > 0) solventSelections[3] = value; }
        }

        public string PctA
        {
            get { return pctA.InvariantText; }
            // Trailing percent signs are stripped, so "25%" is stored as "25", which the handlers
            // can then parse as invariant numbers.
            set { pctA.InvariantText = value.TrimEnd('%'); }
        }

        public string PctB
        {
            get { return pctB.InvariantText; }
            set { pctB.InvariantText = value.TrimEnd('%'); }
        }

        public string PctC
        {
            get { return pctC.InvariantText; }
            set {
                pctC.InvariantText = value.TrimEnd('%');
            }
        }

        public string PctD
        {
            get { return pctD.InvariantText; }
            set {
                pctD.InvariantText = value.TrimEnd('%');
            }
        }

        public string Volume
        {
            // Shares the percent-stripping rule of the Pct setters, so "5%" is stored as "5".
            get { return volume.InvariantText; }
            set { volume.InvariantText = value.TrimEnd('%'); }
        }

        public string Volumes
        {
            get { return volumes.InvariantText; }
            set { volumes.InvariantText = value.TrimEnd('%'); }
        }

        public string Time
        {
            get { return time.InvariantText; }
            set { time.InvariantText = value.TrimEnd('%'); }
        }

        
        // Moved from AMT 1.0
        //********************************
        //  Event Implementation
        //
        
        //********************************
        // 4/20/06 : Same as earlier - compute on validation.
        // In what case will validation not fire on control removal?  On context
        // switch, e.g., opening a new property view.  No need to worry about that case.
        private void pctA_TextChanged(object sender, EventArgs e)
        {
            // Writes made while validating do not arm the flag, but SetModified still runs, so
            // recomputed values also mark the control modified.
            if (!validating) pctATextChanged = true;
            SetModified(sender, e);
        }
        private void pctB_TextChanged(object sender, EventArgs e)
        {
            if (!validating) pctBTextChanged = true;
            SetModified(sender, e);
        }
        private void pctC_TextChanged(object sender, EventArgs e)
        {
            if (!validating) pctCTextChanged = true;
            SetModified(sender, e);
        }
        private void pctD_TextChanged(object sender, EventArgs e)
        {
            if (!validating) pctDTextChanged = true;
            SetModified(sender, e);
        }

        private void pctA_Validating(object sender, CancelEventArgs e)
        {
            // Skips the work when an earlier handler cancelled, when outside BeginEdit/EndEdit, or
            // when A was not typed since its last validation.
            if (e.Cancel || !enableValidation) return;
            if (!pctATextChanged) return;
            // Cleared before any work; after a cancelled validation, leaving the box again without
            // new typing skips this handler.
            pctATextChanged = false;
            validating = true;


            string err = "";
            // An empty A leaves the other boxes as they are.
            if (PctA != "")
            {
                try
                {
                    float f_pctA, f_pctB, f_pctC, f_pctD;

                    // Binary example: A = 30 gives B = 70, with C and D written as 0.
                    if (BinaryMode)
                    {
                        f_pctA = Convert.ToSingle(PctA, NumberFormatInfo.InvariantInfo);
                        f_pctB = (float)(100.0 - f_pctA);
                        f_pctC = (float)0.0;
                        f_pctD = (float)0.0;
                        PctB = f_pctB.ToString(NumberFormatInfo.InvariantInfo);
                        PctC = f_pctC.ToString(NumberFormatInfo.InvariantInfo);
                        PctD = f_pctD.ToString(NumberFormatInfo.InvariantInfo);
                    }
                    else
                    {
                        // ComputeBC and ComputeAsOrds leave B, C and D unchanged; in ComputeAsOrds
                        // quaternary mode A is read-only via PctAEditable.
                        switch (AutoComplete.AutoCompleteMode)
                        {
                            case AutoComplete.AutoCompleteComposition.ComputeBC:
                                break;

                            case AutoComplete.AutoCompleteComposition.ComputeAsOrds:
                                break;

                            // 3/3/06 : For quaternary mode, the behavior when user changes
                            // an % (in any control) is:
                            // Normalize %B, %C, %D so all values sum to 100, keep %A same, normalize %A if necessary
                            case AutoComplete.AutoCompleteComposition.ComputeAsAs:
                            default:
                                // Example: A = 40 writes B "60", C "0" and D "0", since float
                                // ToString drops the trailing ".0".
                                f_pctA = Convert.ToSingle(PctA, NumberFormatInfo.InvariantInfo);
                                f_pctB = (float)(100.0 - f_pctA);
                                f_pctC = (float)0.0;
                                f_pctD = (float)0.0;
                                PctB = f_pctB.ToString(NumberFormatInfo.InvariantInfo);
                                PctC = f_pctC.ToString(NumberFormatInfo.InvariantInfo);
                                PctD = f_pctD.ToString(NumberFormatInfo.InvariantInfo);
                                break;    
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A parse failure from Convert.ToSingle cancels validation, keeping focus in
                    // the box; the exception is logged and not rethrown.
                    e.Cancel = true;
                    err = ex.Message;
                    TraceLog.WriteException(ex);
                }
            }

            // Reached on every path because the catch does not rethrow, so later TextChanged
            // events can arm flags again.
            validating = false;
        }
        private void pctB_Validating(object sender, CancelEventArgs e)
        {
            // Same gating as the A handler, using the B flag.
            if (e.Cancel || !enableValidation) return;
            if (!pctBTextChanged) return;
            pctBTextChanged = false;
            validating = true;

            string err = "";
            if (PctB != "")
            {
                try
                {
                    float f_pctA, f_pctB, f_pctC, f_pctD;


                    // Binary example: B = 25 gives A = 75, with C and D written as 0.
                    if (BinaryMode)
                    {
                        f_pctB = Convert.ToSingle(PctB, NumberFormatInfo.InvariantInfo);
                        f_pctA = (float)(100.0 - f_pctB);
                        f_pctC = (float)0.0;
                        f_pctD = (float)0.0;
                        PctA = f_pctA.ToString(NumberFormatInfo.InvariantInfo);
                        PctC = f_pctC.ToString(NumberFormatInfo.InvariantInfo);
                        PctD = f_pctD.ToString(NumberFormatInfo.InvariantInfo);
                    }
                    else
                    {
                    
                        switch (AutoComplete.AutoCompleteMode)
                        {
                            case AutoComplete.AutoCompleteComposition.ComputeAsOrds:
                                // Example: B = 20, C = 30, D = 10 gives A = 40; B = 50, C = 40, D
                                // = 30 gives -20, which is raised to 0, leaving a total of 120.
                                f_pctB = Convert.ToSingle(PctB, NumberFormatInfo.InvariantInfo);
                                f_pctC = Convert.ToSingle(PctC, NumberFormatInfo.InvariantInfo);
                                f_pctD = Convert.ToSingle(PctD, NumberFormatInfo.InvariantInfo);
                                f_pctA = (float)(100.0 - (f_pctB + f_pctC + f_pctD));
                                if (f_pctA < 0.0) f_pctA = (float)0.0;
                                PctA = f_pctA.ToString(NumberFormatInfo.InvariantInfo);
                                break;

                            case AutoComplete.AutoCompleteComposition.ComputeBC:
                                break;

                            // 3/3/06 : For quaternary mode, the behavior when user changes
                            // an % (in any control) is:
                            // Put any remaining % into C
                            case AutoComplete.AutoCompleteComposition.ComputeAsAs:
                            default:
                                // The remainder goes into C and D is always written as 0. Example:
                                // A = 50, B = 30 gives C = 20. With A = 50, B = 70, forced mode
                                // sets A = 30 and C = 0; otherwise A stays 50 and the total is
                                // 120.
                                f_pctA = Convert.ToSingle(PctA, NumberFormatInfo.InvariantInfo);
                                f_pctB = Convert.ToSingle(PctB, NumberFormatInfo.InvariantInfo);
                                f_pctC = (float)0.0;
                                f_pctD = (float)0.0;

                                    {
                                        if (f_pctB <= (float)(100 - f_pctA))
                                            f_pctC = (float)(100.0 - f_pctA - f_pctB);         
                                        else if(forceValidComposition)
                                            f_pctA = (float)(100.0 - f_pctB);
                                    }
                                // B itself is never rewritten here; only the boxes the handler
                                // computed are written.
                                PctA = f_pctA.ToString(NumberFormatInfo.InvariantInfo);
                                PctC = f_pctC.ToString(NumberFormatInfo.InvariantInfo);
                                PctD = f_pctD.ToString(NumberFormatInfo.InvariantInfo);
                                break;                                                    
                        }
                    }
                }
                catch (Exception ex)
                {
                    e.Cancel = true;
                    err = ex.Message;
                    TraceLog.WriteException(ex);
                }
            }

            validating = false;
        }
        private void pctC_Validating(object sender, CancelEventArgs e)
        {
            // Same gating as the other handlers, using the C flag; this handler has no binary
            // branch.
            if (e.Cancel || !enableValidation) return;
            if (!pctCTextChanged) return;
            pctCTextChanged = false;
            validating = true;

            string err = "";
            if (PctC != "")
            {
                try
                {
                    float f_pctA, f_pctB, f_pctC, f_pctD;


                    switch (AutoComplete.AutoCompleteMode)
                    {
                        case AutoComplete.AutoCompleteComposition.ComputeAsOrds:
                            // Same computation as in the B handler: A becomes 100 minus B, C and
                            // D, raised to 0 if negative.
                            f_pctB = Convert.ToSingle(PctB, NumberFormatInfo.InvariantInfo);
                            f_pctC = Convert.ToSingle(PctC, NumberFormatInfo.InvariantInfo);
                            f_pctD = Convert.ToSingle(PctD, NumberFormatInfo.InvariantInfo);
                            f_pctA = (float)(100.0 - (f_pctB + f_pctC + f_pctD));
                            if (f_pctA < 0.0) f_pctA = (float)0.0;
                            PctA = f_pctA.ToString(NumberFormatInfo.InvariantInfo);
                            break;

                        case AutoComplete.AutoCompleteComposition.ComputeBC:
                                break;

                        case AutoComplete.AutoCompleteComposition.ComputeAsAs:
                        default:
                            // The remainder goes into D. Example: A = 50, B = 20, C = 10 gives D =
                            // 20. With C = 40, 40 is above 30, so forced mode sets A = 60, B = 0,
                            // D = 0; otherwise D = 0 and the total is 110.
                            f_pctA = Convert.ToSingle(PctA, NumberFormatInfo.InvariantInfo);    
                            f_pctB = Convert.ToSingle(PctB, NumberFormatInfo.InvariantInfo);    
                            f_pctC = Convert.ToSingle(PctC, NumberFormatInfo.InvariantInfo);     
                            f_pctD = (float)0.0;

                            if (f_pctC <= (float)(100 - f_pctA - f_pctB))
                                f_pctD = (float)(100.0 - f_pctA - f_pctB - f_pctC);         
                            else if(forceValidComposition)           // Composition is forced valid
                            {
                                f_pctA = (float)(100.0 - f_pctC);
                                f_pctB = (float)0.0;
                            }
                            PctA = f_pctA.ToString(NumberFormatInfo.InvariantInfo);
                            PctB = f_pctB.ToString(NumberFormatInfo.InvariantInfo);
                            PctD = f_pctD.ToString(NumberFormatInfo.InvariantInfo);
                            break;                                                    
                    }
                }
                catch (Exception ex)
                {
                    e.Cancel = true;
                    err = ex.Message;
                    TraceLog.WriteException(ex);
                }
            }

            validating = false;
        }
        private void pctD_Validating(object sender, CancelEventArgs e)
        {
            // Same gating as the other handlers, using the D flag.
            if (e.Cancel || !enableValidation) return;
            if (!pctDTextChanged) return;
            pctDTextChanged = false;
            validating = true;

            string err = "";
            if (PctD != "")
            {
                try
                {
                    float f_pctA, f_pctB, f_pctC, f_pctD;


                    switch (AutoComplete.AutoCompleteMode)
                    {
                        case AutoComplete.AutoCompleteComposition.ComputeAsOrds:
                            f_pctB = Convert.ToSingle(PctB, NumberFormatInfo.InvariantInfo);
                            f_pctC = Convert.ToSingle(PctC, NumberFormatInfo.InvariantInfo);
                            f_pctD = Convert.ToSingle(PctD, NumberFormatInfo.InvariantInfo);
                            f_pctA = (float)(100.0 - (f_pctB + f_pctC + f_pctD));
                            if (f_pctA < 0.0) f_pctA = (float)0.0;
                            PctA = f_pctA.ToString(NumberFormatInfo.InvariantInfo);
                            break;

                        case AutoComplete.AutoCompleteComposition.ComputeBC:
                                break;

                        // 3/3/06 : For quaternary mode, the behavior when user changes
                        // an % (in any control) is:
                        // Normalize %A, %B, %C so all values sum to 100
                        case AutoComplete.AutoCompleteComposition.ComputeAsAs:
                        default:
                            // Without forced mode, A, B and C are only parsed and written back,
                            // which can still reformat them (for example "50.0" becomes "50") and
                            // marks the control modified.
                            f_pctA = Convert.ToSingle(PctA, NumberFormatInfo.InvariantInfo);    
                            f_pctB = Convert.ToSingle(PctB, NumberFormatInfo.InvariantInfo);    
                            f_pctC = Convert.ToSingle(PctC, NumberFormatInfo.InvariantInfo);     
                            f_pctD = Convert.ToSingle(PctD, NumberFormatInfo.InvariantInfo);     
                            
                            // Composition is forced valid
                            if (forceValidComposition)
                            {
                                // Example: A = 50, B = 20, C = 10, D = 10 fits, so A becomes 60
                                // and the total is 100. With D = 30, 30 is above 20, so A = 70 and
                                // B and C become 0.
                                if (f_pctD <= (float)(100 - f_pctA - f_pctB - f_pctC))
                                {
                                    f_pctA = (float)(100.0 - f_pctC - f_pctB - f_pctD);         
                                }
                                else
                                {
                                    f_pctA = (float)(100.0 - f_pctD);
                                    f_pctB = (float)0.0;
                                    f_pctC = (float)0.0;
                                }
                            }
                            
                            PctA = f_pctA.ToString(NumberFormatInfo.InvariantInfo);
                            PctB = f_pctB.ToString(NumberFormatInfo.InvariantInfo);
                            PctC = f_pctC.ToString(NumberFormatInfo.InvariantInfo);
                            
                            break;                                                    
                    }
                }
                catch (Exception ex)
                {
                    e.Cancel = true;
                    err = ex.Message;
                    TraceLog.WriteException(ex);
                }

            }

            validating = false;
        }

        /// <summary>
        /// Handles the duration dropdown: sets the units label from resource strings and shows the
        /// one matching box; volumes, volume and time share a location, so exactly one of them
        /// should be visible.
        /// </summary>
        private void durationChoice_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Set the units based on the current duration type.
            switch (Duration)
            {
                case FlowParameters.VolumeMode.Volumes:
                    durationUnits.Text = Resources.GetString("DurationUnits_Volumes");
                    break;
                case FlowParameters.VolumeMode.Time:
                    durationUnits.Text = Resources.GetString("DurationUnits_Time");
                    break;
                default:
                    durationUnits.Text = Resources.GetString("DurationUnits_Volume");
                    break;
            }

            // Display and hide the appropriate duration fields.
            volumes.Visible = Duration == FlowParameters.VolumeMode.Volumes;
            volume.Visible  = Duration == FlowParameters.VolumeMode.Volume;
            time.Visible    = Duration == FlowParameters.VolumeMode.Time;

            // Changing the duration type counts as a modification.
            SetModified(sender, e);
        }
        public FlowParameters.VolumeMode Duration
        {
            get
            {
                int index = durationChoice.SelectedIndex;
                // An index outside the enum, such as the -1 of an empty selection, falls back to
                // 0.
                if (!Enum.IsDefined(typeof(FlowParameters.VolumeMode), index)) index = 0;
                return (FlowParameters.VolumeMode) index;
            }
            set
            {
                // Stores the enum's integer as the dropdown index; the selection-change handler
                // then updates units and visibility.
                durationChoice.SelectedIndex = (int) value;
            }
        }

        public bool Modified
        {
            // Callers clear this after saving; nothing in the control resets it.
            get { return modified; }
            set { modified = value; }
        }
        public bool IgnoreModified
        {
            // Write-only. While true, SetModified does nothing, so text and selection changes
            // neither set Modified nor raise ChangesMade.
            set { ignoreModified = value; }
        }
        /// <summary>
        /// Shared handler for the percent TextChanged handlers, flow ramp text, the three selector
        /// dropdowns and the duration dropdown.
        /// </summary>
        private void SetModified(Object sender, System.EventArgs e)
        {
            if (!ignoreModified) // only allow updates when ignoreModified isn't set
            {
                Modified = true;
                OnChangesMade(e);
            }
        }

        private void OnChangesMade(EventArgs e)
        {
            // The null check covers the case of no subscribers; the original EventArgs is passed
            // through with this control as sender.
            if (ChangesMade != null)
                ChangesMade(this, e);
        }






        //
        // Automatically Generated Code
        //
        private void InitializeComponent()
        {
            this.volume = new ConsoleTextBox2();
            this.flowRamp = new ConsoleTextBox2();
            this.volumes = new ConsoleTextBox2();
            this.consoleLabel1 = new ConsoleLabel();
            this.time = new ConsoleTextBox2();
            this.flowRate = new ConsoleTextBox2();
            this.pctD = new ConsoleTextBox2();
            this.pctC = new ConsoleTextBox2();
            this.pctB = new ConsoleTextBox2();
            this.pctA = new ConsoleTextBox2();
            this.consoleLabel2 = new ConsoleLabel();
            this.durationUnits = new ConsoleLabel();
            this.durationChoice = new ConsoleDropdown();
            this.consoleLabel32 = new ConsoleLabel();
            this.consoleLabel33 = new ConsoleLabel();
            this.ssvB = new ConsoleDropdown();
            this.ssvA = new ConsoleDropdown();
            this.ssvD = new ConsoleDropdown();
            this.ALabel = new ConsoleLabel();
            this.consoleLabel26 = new ConsoleLabel();
            this.consoleLabel27 = new ConsoleLabel();
            this.BLabel = new ConsoleLabel();
            this.consoleLabel29 = new ConsoleLabel();
            this.DLabel = new ConsoleLabel();
            this.CLabel = new ConsoleLabel();
            this.consoleLabel31 = new ConsoleLabel();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.durationUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.durationChoice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel32)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel33)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ssvB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ssvA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ssvD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ALabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel29)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel31)).BeginInit();
            this.SuspendLayout();
            // 
            // volume
            // 
            this.volume.BackColor = System.Drawing.Color.Black;
            this.volume.Exclusive = false;
            this.volume.HasError = false;
            this.volume.InvariantText = "0.0";
            this.volume.Location = new System.Drawing.Point(111, 132);
            this.volume.Name = "volume";
            this.volume.OffIsZero = false;
            this.volume.Offline = false;
            this.volume.ReadOnly = false;
            this.volume.Size = new System.Drawing.Size(66, 20);
            this.volume.TabIndex = 22;
            this.volume.ToolTip = AutoMethodTransition.DurationUnits_Volumes;
            this.volume.Value = 0F;
            // 
            // flowRamp
            // 
            this.flowRamp.BackColor = System.Drawing.Color.Black;
            this.flowRamp.Exclusive = false;
            this.flowRamp.HasError = false;
            this.flowRamp.InvariantText = "0.0";
            this.flowRamp.Location = new System.Drawing.Point(111, 155);
            this.flowRamp.Name = "flowRamp";
            this.flowRamp.OffIsZero = false;
            this.flowRamp.Offline = false;
            this.flowRamp.ReadOnly = false;
            this.flowRamp.Size = new System.Drawing.Size(66, 20);
            this.flowRamp.TabIndex = 20;
            this.flowRamp.ToolTip = AutoMethodTransition.DurationUnits_Volumes;
            this.flowRamp.Value = 0F;
            // 
            // volumes
            // 
            this.volumes.BackColor = System.Drawing.Color.Black;
            this.volumes.Exclusive = false;
            this.volumes.HasError = false;
            this.volumes.InvariantText = "0.0";
            this.volumes.Location = new System.Drawing.Point(111, 132);
            this.volumes.Name = "volumes";
            this.volumes.OffIsZero = false;
            this.volumes.Offline = false;
            this.volumes.ReadOnly = false;
            this.volumes.Size = new System.Drawing.Size(66, 20);
            this.volumes.TabIndex = 15;
            this.volumes.ToolTip = AutoMethodTransition.DurationUnits_Volumes;
            this.volumes.Value = 0F;
            // 
            // consoleLabel1
            // 
            this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.consoleLabel1.ConsoleBackStyle = BackgroundStyleType.Panel;
            this.consoleLabel1.ConsoleFontStyle = FontStyleType.Label;
            this.consoleLabel1.DecimalPlaces = -1;
            this.consoleLabel1.Exclusive = false;
            this.consoleLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel1.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.consoleLabel1.Location = new System.Drawing.Point(6, 159);
            this.consoleLabel1.Name = "consoleLabel1";
            this.consoleLabel1.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
            this.consoleLabel1.Offline = false;
            this.consoleLabel1.Size = new System.Drawing.Size(86, 13);
            this.consoleLabel1.TabIndex = 19;
            this.consoleLabel1.Text = "Flow Ramp:";
            this.consoleLabel1.WordWrap = false;
            // 
            // time
            // 
            this.time.BackColor = System.Drawing.Color.LightGray;
            this.time.Exclusive = false;
            this.time.HasError = false;
            this.time.InvariantText = "0.0";
            this.time.Location = new System.Drawing.Point(111, 132);
            this.time.Name = "time";
            this.time.OffIsZero = false;
            this.time.Offline = false;
            this.time.ReadOnly = false;
            this.time.Size = new System.Drawing.Size(66, 20);
            this.time.TabIndex = 17;
            this.time.ToolTip = AutoMethodTransition.DurationUnits_Volumes;
            this.time.Value = 0F;
            // 
            // flowRate
            // 
            this.flowRate.BackColor = System.Drawing.Color.LightGray;
            this.flowRate.Exclusive = false;
            this.flowRate.HasError = false;
            this.flowRate.InvariantText = "0.0";
            this.flowRate.Location = new System.Drawing.Point(111, 109);
            this.flowRate.Name = "flowRate";
            this.flowRate.OffIsZero = false;
            this.flowRate.Offline = false;
            this.flowRate.ReadOnly = false;
            this.flowRate.Size = new System.Drawing.Size(66, 20);
            this.flowRate.TabIndex = 13;
            this.flowRate.ToolTip = AutoMethodTransition.DurationUnits_Volumes;
            this.flowRate.Value = 0F;
            // 
            // pctD
            // 
            this.pctD.BackColor = System.Drawing.Color.LightGray;
            this.pctD.Exclusive = false;
            this.pctD.HasError = false;
            this.pctD.InvariantText = "0.0";
            this.pctD.Location = new System.Drawing.Point(111, 80);
            this.pctD.Maximum = 100F;
            this.pctD.Minimum = 0F;
            this.pctD.Name = "pctD";
            this.pctD.OffIsZero = false;
            this.pctD.Offline = false;
            this.pctD.ReadOnly = false;
            this.pctD.Size = new System.Drawing.Size(66, 20);
            this.pctD.TabIndex = 10;
            this.pctD.ToolTip = AutoMethodTransition.DurationUnits_Volumes;
            this.pctD.Value = 0F;
            this.pctD.Validating += new System.ComponentModel.CancelEventHandler(this.pctD_Validating);
            // 
            // pctC
            // 
            this.pctC.BackColor = System.Drawing.Color.LightGray;
            this.pctC.Exclusive = false;
            this.pctC.HasError = false;
            this.pctC.InvariantText = "0.0";
            this.pctC.Location = new System.Drawing.Point(111, 57);
            this.pctC.Maximum = 100F;
            this.pctC.Minimum = 0F;
            this.pctC.Name = "pctC";
            this.pctC.OffIsZero = false;
            this.pctC.Offline = false;
            this.pctC.ReadOnly = false;
            this.pctC.Size = new System.Drawing.Size(66, 20);
            this.pctC.TabIndex = 7;
            this.pctC.ToolTip = AutoMethodTransition.DurationUnits_Volumes;
            this.pctC.Value = 0F;
            this.pctC.Validating += new System.ComponentModel.CancelEventHandler(this.pctC_Validating);
            // 
            // pctB
            // 
            this.pctB.BackColor = System.Drawing.Color.LightGray;
            this.pctB.Exclusive = false;
            this.pctB.HasError = false;
            this.pctB.InvariantText = "0.0";
            this.pctB.Location = new System.Drawing.Point(111, 34);
            this.pctB.Maximum = 100F;
            this.pctB.Minimum = 0F;
            this.pctB.Name = "pctB";
            this.pctB.OffIsZero = false;
            this.pctB.Offline = false;
            this.pctB.ReadOnly = false;
            this.pctB.Size = new System.Drawing.Size(66, 20);
            this.pctB.TabIndex = 4;
            this.pctB.ToolTip = AutoMethodTransition.DurationUnits_Volumes;
            this.pctB.Value = 0F;
            this.pctB.Validating += new System.ComponentModel.CancelEventHandler(this.pctB_Validating);
            // 
            // pctA
            // 
            this.pctA.BackColor = System.Drawing.Color.LightGray;
            this.pctA.Exclusive = false;
            this.pctA.HasError = false;
            this.pctA.InvariantText = "0.0";
            this.pctA.Location = new System.Drawing.Point(111, 11);
            this.pctA.Maximum = 100F;
            this.pctA.Minimum = 0F;
            this.pctA.Name = "pctA";
            this.pctA.OffIsZero = false;
            this.pctA.Offline = false;
            this.pctA.ReadOnly = false;
            this.pctA.Size = new System.Drawing.Size(66, 20);
            this.pctA.TabIndex = 1;
            this.pctA.ToolTip = AutoMethodTransition.DurationUnits_Volumes;
            this.pctA.Value = 0F;
            this.pctA.Validating += new System.ComponentModel.CancelEventHandler(this.pctA_Validating);
            // 
            // consoleLabel2
            // 
            this.consoleLabel2.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.consoleLabel2.ConsoleBackStyle = BackgroundStyleType.Panel;
            this.consoleLabel2.ConsoleFontStyle = FontStyleType.Label;
            this.consoleLabel2.DecimalPlaces = -1;
            this.consoleLabel2.Exclusive = false;
            this.consoleLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel2.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.consoleLabel2.Location = new System.Drawing.Point(182, 158);
            this.consoleLabel2.Name = "consoleLabel2";
            this.consoleLabel2.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
            this.consoleLabel2.Offline = false;
            this.consoleLabel2.Size = new System.Drawing.Size(50, 17);
            this.consoleLabel2.TabIndex = 21;
            this.consoleLabel2.Text = "min";
            this.consoleLabel2.WordWrap = false;
            // 
            // durationUnits
            // 
            this.durationUnits.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.durationUnits.ConsoleBackStyle = BackgroundStyleType.Panel;
            this.durationUnits.ConsoleFontStyle = FontStyleType.Label;
            this.durationUnits.DecimalPlaces = -1;
            this.durationUnits.Exclusive = false;
            this.durationUnits.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.durationUnits.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.durationUnits.Location = new System.Drawing.Point(182, 135);
            this.durationUnits.Name = "durationUnits";
            this.durationUnits.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
            this.durationUnits.Offline = false;
            this.durationUnits.Size = new System.Drawing.Size(50, 17);
            this.durationUnits.TabIndex = 18;
            this.durationUnits.Text = "min";
            this.durationUnits.WordWrap = false;
            // 
            // durationChoice
            // 
            this.durationChoice.BackColor = System.Drawing.Color.White;
            this.durationChoice.ConsoleBackStyle = BackgroundStyleType.EditField;
            this.durationChoice.ConsoleFontStyle = FontStyleType.Label;
            this.durationChoice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.durationChoice.Exclusive = false;
            this.durationChoice.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.durationChoice.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.durationChoice.FormattingEnabled = true;
            this.durationChoice.HasError = false;
            this.durationChoice.Images = null;
            this.durationChoice.Items.AddRange(new object[] {
            "Col Volumes:",
            "Volume:",
            "Time:"});
            this.durationChoice.Location = new System.Drawing.Point(8, 132);
            this.durationChoice.Name = "durationChoice";
            this.durationChoice.Offline = false;
            this.durationChoice.Size = new System.Drawing.Size(98, 21);
            this.durationChoice.TabIndex = 16;
            this.durationChoice.ToolTip = AutoMethodTransition.DurationUnits_Volumes;
            this.durationChoice.SelectedIndexChanged += new System.EventHandler(this.durationChoice_SelectedIndexChanged);
            // 
            // consoleLabel32
            // 
            this.consoleLabel32.AutoSize = true;
            this.consoleLabel32.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.consoleLabel32.ConsoleBackStyle = BackgroundStyleType.Panel;
            this.consoleLabel32.ConsoleFontStyle = FontStyleType.Units;
            this.consoleLabel32.DecimalPlaces = -1;
            this.consoleLabel32.Exclusive = false;
            this.consoleLabel32.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel32.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.consoleLabel32.Location = new System.Drawing.Point(182, 111);
            this.consoleLabel32.Name = "consoleLabel32";
            this.consoleLabel32.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
            this.consoleLabel32.Offline = false;
            this.consoleLabel32.Size = new System.Drawing.Size(51, 13);
            this.consoleLabel32.TabIndex = 14;
            this.consoleLabel32.Text = "mL/min";
            this.consoleLabel32.WordWrap = false;
            // 
            // consoleLabel33
            // 
            this.consoleLabel33.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.consoleLabel33.ConsoleBackStyle = BackgroundStyleType.Panel;
            this.consoleLabel33.ConsoleFontStyle = FontStyleType.Label;
            this.consoleLabel33.DecimalPlaces = -1;
            this.consoleLabel33.Exclusive = false;
            this.consoleLabel33.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel33.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.consoleLabel33.Location = new System.Drawing.Point(6, 111);
            this.consoleLabel33.Name = "consoleLabel33";
            this.consoleLabel33.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
            this.consoleLabel33.Offline = false;
            this.consoleLabel33.Size = new System.Drawing.Size(87, 13);
            this.consoleLabel33.TabIndex = 12;
            this.consoleLabel33.Text = "Flow Rate:";
            this.consoleLabel33.WordWrap = false;
            // 
            // ssvB
            // 
            this.ssvB.BackColor = System.Drawing.Color.White;
            this.ssvB.ConsoleBackStyle = BackgroundStyleType.EditField;
            this.ssvB.ConsoleFontStyle = FontStyleType.Data;
            this.ssvB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ssvB.Exclusive = false;
            this.ssvB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ssvB.ForeColor = System.Drawing.Color.Black;
            this.ssvB.FormattingEnabled = true;
            this.ssvB.HasError = false;
            this.ssvB.Images = null;
            this.ssvB.Items.AddRange(new object[] {
            "B1",
            "B2"});
            this.ssvB.Location = new System.Drawing.Point(8, 34);
            this.ssvB.Name = "ssvB";
            this.ssvB.Offline = false;
            this.ssvB.Size = new System.Drawing.Size(52, 21);
            this.ssvB.TabIndex = 3;
            this.ssvB.ToolTip = AutoMethodTransition.DurationUnits_Volumes;
            this.ssvB.SelectedIndexChanged += new System.EventHandler(this.SetModified);
            // 
            // ssvA
            // 
            this.ssvA.BackColor = System.Drawing.Color.White;
            this.ssvA.ConsoleBackStyle = BackgroundStyleType.EditField;
            this.ssvA.ConsoleFontStyle = FontStyleType.Data;
            this.ssvA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ssvA.Exclusive = false;
            this.ssvA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ssvA.ForeColor = System.Drawing.Color.Black;
            this.ssvA.FormattingEnabled = true;
            this.ssvA.HasError = false;
            this.ssvA.Images = null;
            this.ssvA.Items.AddRange(new object[] {
            "A1",
            "A2"});
            this.ssvA.Location = new System.Drawing.Point(8, 10);
            this.ssvA.Name = "ssvA";
            this.ssvA.Offline = false;
            this.ssvA.Size = new System.Drawing.Size(52, 21);
            this.ssvA.TabIndex = 0;
            this.ssvA.ToolTip = AutoMethodTransition.DurationUnits_Volumes;
            this.ssvA.SelectedIndexChanged += new System.EventHandler(this.SetModified);
            // 
            // ssvD
            // 
            this.ssvD.BackColor = System.Drawing.Color.White;
            this.ssvD.ConsoleBackStyle = BackgroundStyleType.EditField;
            this.ssvD.ConsoleFontStyle = FontStyleType.Data;
            this.ssvD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ssvD.Exclusive = false;
            this.ssvD.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ssvD.ForeColor = System.Drawing.Color.Black;
            this.ssvD.FormattingEnabled = true;
            this.ssvD.HasError = false;
            this.ssvD.Images = null;
            this.ssvD.Items.AddRange(new object[] {
            "D1",
            "D2",
            "D3",
            "D4",
            "D5",
            "D6"});
            this.ssvD.Location = new System.Drawing.Point(8, 80);
            this.ssvD.Name = "ssvD";
            this.ssvD.Offline = false;
            this.ssvD.Size = new System.Drawing.Size(52, 21);
            this.ssvD.TabIndex = 9;
            this.ssvD.ToolTip = AutoMethodTransition.DurationUnits_Volumes;
            this.ssvD.SelectedIndexChanged += new System.EventHandler(this.SetModified);
            // 
            // ALabel
            // 
            this.ALabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.ALabel.ConsoleBackStyle = BackgroundStyleType.Panel;
            this.ALabel.ConsoleFontStyle = FontStyleType.Label;
            this.ALabel.DecimalPlaces = -1;
            this.ALabel.Exclusive = false;
            this.ALabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.ALabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.ALabel.Location = new System.Drawing.Point(6, 13);
            this.ALabel.Name = "ALabel";
            this.ALabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
            this.ALabel.Offline = false;
            this.ALabel.Size = new System.Drawing.Size(49, 13);
            this.ALabel.TabIndex = 0;
            this.ALabel.Text = "A:";
            this.ALabel.WordWrap = false;
            // 
            // consoleLabel26
            // 
            this.consoleLabel26.AutoSize = true;
            this.consoleLabel26.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.consoleLabel26.ConsoleBackStyle = BackgroundStyleType.Panel;
            this.consoleLabel26.ConsoleFontStyle = FontStyleType.Units;
            this.consoleLabel26.DecimalPlaces = -1;
            this.consoleLabel26.Exclusive = false;
            this.consoleLabel26.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel26.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.consoleLabel26.Location = new System.Drawing.Point(182, 82);
            this.consoleLabel26.Name = "consoleLabel26";
            this.consoleLabel26.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
            this.consoleLabel26.Offline = false;
            this.consoleLabel26.Size = new System.Drawing.Size(20, 13);
            this.consoleLabel26.TabIndex = 11;
            this.consoleLabel26.Text = "%";
            this.consoleLabel26.WordWrap = false;
            // 
            // consoleLabel27
            // 
            this.consoleLabel27.AutoSize = true;
            this.consoleLabel27.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.consoleLabel27.ConsoleBackStyle = BackgroundStyleType.Panel;
            this.consoleLabel27.ConsoleFontStyle = FontStyleType.Units;
            this.consoleLabel27.DecimalPlaces = -1;
            this.consoleLabel27.Exclusive = false;
            this.consoleLabel27.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel27.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.consoleLabel27.Location = new System.Drawing.Point(182, 13);
            this.consoleLabel27.Name = "consoleLabel27";
            this.consoleLabel27.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
            this.consoleLabel27.Offline = false;
            this.consoleLabel27.Size = new System.Drawing.Size(20, 13);
            this.consoleLabel27.TabIndex = 2;
            this.consoleLabel27.Text = "%";
            this.consoleLabel27.WordWrap = false;
            // 
            // BLabel
            // 
            this.BLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.BLabel.ConsoleBackStyle = BackgroundStyleType.Panel;
            this.BLabel.ConsoleFontStyle = FontStyleType.Label;
            this.BLabel.DecimalPlaces = -1;
            this.BLabel.Exclusive = false;
            this.BLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.BLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.BLabel.Location = new System.Drawing.Point(6, 36);
            this.BLabel.Name = "BLabel";
            this.BLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
            this.BLabel.Offline = false;
            this.BLabel.Size = new System.Drawing.Size(49, 13);
            this.BLabel.TabIndex = 3;
            this.BLabel.Text = "B:";
            this.BLabel.WordWrap = false;
            // 
            // consoleLabel29
            // 
            this.consoleLabel29.AutoSize = true;
            this.consoleLabel29.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.consoleLabel29.ConsoleBackStyle = BackgroundStyleType.Panel;
            this.consoleLabel29.ConsoleFontStyle = FontStyleType.Units;
            this.consoleLabel29.DecimalPlaces = -1;
            this.consoleLabel29.Exclusive = false;
            this.consoleLabel29.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel29.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.consoleLabel29.Location = new System.Drawing.Point(182, 59);
            this.consoleLabel29.Name = "consoleLabel29";
            this.consoleLabel29.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
            this.consoleLabel29.Offline = false;
            this.consoleLabel29.Size = new System.Drawing.Size(20, 13);
            this.consoleLabel29.TabIndex = 8;
            this.consoleLabel29.Text = "%";
            this.consoleLabel29.WordWrap = false;
            // 
            // DLabel
            // 
            this.DLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.DLabel.ConsoleBackStyle = BackgroundStyleType.Panel;
            this.DLabel.ConsoleFontStyle = FontStyleType.Label;
            this.DLabel.DecimalPlaces = -1;
            this.DLabel.Exclusive = false;
            this.DLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.DLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.DLabel.Location = new System.Drawing.Point(6, 82);
            this.DLabel.Name = "DLabel";
            this.DLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
            this.DLabel.Offline = false;
            this.DLabel.Size = new System.Drawing.Size(49, 13);
            this.DLabel.TabIndex = 6;
            this.DLabel.Text = "D:";
            this.DLabel.WordWrap = false;
            // 
            // CLabel
            // 
            this.CLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.CLabel.ConsoleBackStyle = BackgroundStyleType.Panel;
            this.CLabel.ConsoleFontStyle = FontStyleType.Label;
            this.CLabel.DecimalPlaces = -1;
            this.CLabel.Exclusive = false;
            this.CLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.CLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.CLabel.Location = new System.Drawing.Point(6, 59);
            this.CLabel.Name = "CLabel";
            this.CLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
            this.CLabel.Offline = false;
            this.CLabel.Size = new System.Drawing.Size(49, 13);
            this.CLabel.TabIndex = 6;
            this.CLabel.Text = "C:";
            this.CLabel.WordWrap = false;
            // 
            // consoleLabel31
            // 
            this.consoleLabel31.AutoSize = true;
            this.consoleLabel31.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.consoleLabel31.ConsoleBackStyle = BackgroundStyleType.Panel;
            this.consoleLabel31.ConsoleFontStyle = FontStyleType.Units;
            this.consoleLabel31.DecimalPlaces = -1;
            this.consoleLabel31.Exclusive = false;
            this.consoleLabel31.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.consoleLabel31.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            this.consoleLabel31.Location = new System.Drawing.Point(182, 36);
            this.consoleLabel31.Name = "consoleLabel31";
            this.consoleLabel31.NumericFormat = ConsoleLabel.NumericFormatEnum.Decimal;
            this.consoleLabel31.Offline = false;
            this.consoleLabel31.Size = new System.Drawing.Size(20, 13);
            this.consoleLabel31.TabIndex = 5;
            this.consoleLabel31.Text = "%";
            this.consoleLabel31.WordWrap = false;
            // 
            // ColumnFluidControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.volume);
            this.Controls.Add(this.flowRamp);
            this.Controls.Add(this.volumes);
            this.Controls.Add(this.consoleLabel1);
            this.Controls.Add(this.time);
            this.Controls.Add(this.flowRate);
            this.Controls.Add(this.pctD);
            this.Controls.Add(this.pctC);
            this.Controls.Add(this.pctB);
            this.Controls.Add(this.pctA);
            this.Controls.Add(this.consoleLabel2);
            this.Controls.Add(this.durationUnits);
            this.Controls.Add(this.durationChoice);
            this.Controls.Add(this.consoleLabel32);
            this.Controls.Add(this.consoleLabel33);
            this.Controls.Add(this.ssvB);
            this.Controls.Add(this.ssvA);
            this.Controls.Add(this.ssvD);
            this.Controls.Add(this.ALabel);
            this.Controls.Add(this.consoleLabel26);
            this.Controls.Add(this.consoleLabel27);
            this.Controls.Add(this.BLabel);
            this.Controls.Add(this.consoleLabel29);
            this.Controls.Add(this.DLabel);
            this.Controls.Add(this.CLabel);
            this.Controls.Add(this.consoleLabel31);
            this.Name = "ColumnFluidControl";
            this.Size = new System.Drawing.Size(237, 178);
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.durationUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.durationChoice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel32)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel33)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ssvB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ssvA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ssvD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ALabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel29)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel31)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void pctB_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Read by the field-locking rules and PctAEditable checks; the setter always reapplies
        /// field state, even when the value does not change.
        /// </summary>
        public bool ReadOnly
        {
            get { return readOnly; }
            set { 
                readOnly = value; 
                // Passes null sender and args; the handler reads only properties, not its
                // arguments.
                ColumnFluidControl_EnabledChanged(null, null);
            }
        }
    }
}
