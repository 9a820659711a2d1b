/*
 * Edits a buffer system made of four component solvents (acid, base, salt or organic modifier, and
 * aqueous) plus its name, concentration, comment and a pH calibration given either as a pKa or as
 * an empirical table. SetSolvents must run first: it stores the objects, fills each drop-down from
 * the solvent library via SolventManager, copies the values into the controls and locks everything
 * for permanent systems. While the user works, the drop-downs swap the component solvent fields,
 * and every edit sets IsSolventModified, which retitles the parent form. GetSolvents validates the
 * controls and writes them back into the same BufferSystemSolvent. The grid keeps single-cell and
 * row clipboards in fields, and IsOrganicGradient switches the third slot between salt and
 * modifier solvents.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Schema;

namespace ElveZa
{
    #region Partial Class BufferSystemDetailsControl

    public partial class BufferSystemDetailsControl : System.Windows.Forms.UserControl
    {
        #region Controls

        private ConsoleTextBox nameTextBox;
        private ConsoleLabel nameLabel;
        private ConsoleLabel bufferConcentrationUnitsLabel;
        private ConsoleTextBox bufferConcentrationTextBox;
        private ConsoleDropdown acidDropDownBox;
        private ConsoleLabel bufferConcentrationLabel;
        private ConsoleLabel acidLabel;
        private ConsoleLabel acidConcentrationUnitsLabel;
        /// <summary>
        /// Read-only display (ReadOnly is set in InitializeComponent); its value comes from the
        /// selected acid solvent's concentration, and AreControlValuesValid uses it both to cap the
        /// buffer concentration and in the per-row concentration check.
        /// </summary>
        private ConsoleTextBox2 acidConcentrationTextBox;
        private ConsoleButton acidDetailsButton;
        private ConsoleButton baseDetailsButton;
        private ConsoleLabel baseConcentrationUnitsLabel;
        /// <summary>
        /// Read-only display of the base solvent's concentration, filled the same way as the acid
        /// box and used in the same validation checks.
        /// </summary>
        private ConsoleTextBox2 baseConcentrationTextBox;
        private ConsoleLabel baseLabel;
        private ConsoleDropdown baseDropDownBox;
        private ConsoleButton saltOrOrganicDetailsButton;
        private ConsoleLabel saltOrOrganicConcentrationUnitsLabel;
        /// <summary>
        /// Read-only display for the third slot; ConcentrationBoxFromDropDown switches it between a
        /// 0 to 100 percentage with one decimal (organic mode) and a 0 to 10000 whole number (salt
        /// mode).
        /// </summary>
        private ConsoleTextBox2 saltOrOrganicConcentrationTextBox;
        private ConsoleLabel saltOrOrganicLabel;
        private ConsoleDropdown saltOrOrganicDropDownBox;
        private ConsoleButton aqueousDetailsButton;
        private ConsoleLabel aqueousLabel;
        private ConsoleDropdown aqueousDropDownBox;
        private ConsoleTextBox commentTextBox;
        private ConsoleLabel commentLabel;
        private ConsoleRadioButton pkaRadioButton;
        private ConsoleRadioButton empiricalDataRadioButton;
        private ConsoleGroupBox phCalibrationGroupBox;
        private ConsoleTextBox pkaTextBox;
        /// <summary>
        /// Five text columns whose indexes are hard-coded everywhere: 0 percent acid, 1 percent
        /// base, 2 percent salt or organic, 3 percent aqueous, 4 pH. The final row may be the
        /// grid's empty new-row placeholder, which GetPhCalibrationTableLastRowIndex leaves out of
        /// the filled range.
        /// </summary>
        private DataGridView empiricalDataGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn PercentAcidColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PercentBaseColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PercentSaltColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PercentAqueousColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PhColumn;
        /// <summary>
        /// Row menu with insert, delete, cut, copy and paste; empiricalDataGrid_MouseUp attaches it
        /// when a row header is right-clicked.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip empiricalDataGridRowContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem CutRowsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CopyRowsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PasteRowsMenuItem;
        private System.Windows.Forms.ToolStripSeparator SeparatorMenuItem;
        private System.Windows.Forms.ToolStripMenuItem InsertRowsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DeleteRowsMenuItem;
        /// <summary>
        /// Single-cell menu with repeat, copy and paste; it is attached when a filled cell is
        /// right-clicked and is also given to the cell editor in
        /// empiricalDataGrid_EditingControlShowing.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip empiricalDataGridCellContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem CopyFieldMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PasteFieldMenuItem;
        private System.Windows.Forms.ToolStripMenuItem RepeatFieldMenuItem;
        /// <summary>
        /// Both mode radio buttons are wired to saltRadioButton_CheckedChanged, so either one
        /// changing re-derives IsOrganicGradient from this button.
        /// </summary>
        private ConsoleRadioButton saltRadioButton;
        private ConsoleRadioButton organicRadioButton;

        #endregion

        #region Private fields

        /// <summary>
        /// Set by AreControlValuesValid and CopyDataFromControlsToSolvents when the name text
        /// differs from the stored name; read through Renamed.
        /// </summary>
        bool renamed = false;
        /// <summary>
        /// The buffer system being edited; it stays null until SetSolvents succeeds.
        /// CopyDataFromControlsToSolvents writes into this same object, and the IsSolventModified
        /// setter does nothing further while it is null.
        /// </summary>
        protected BufferSystemSolvent bufferSystemSolvent = null;
        /// <summary>
        /// The four component solvent slots below are matched to their drop-downs by reference
        /// comparisons in SolventFromDropDown, ReplaceSolvent and AskToSaveSolventToLibrary. Any of
        /// them may be null or be swapped for a library object.
        /// </summary>
        protected Solvent acidSolvent = null;
        protected Solvent baseSolvent = null;
        protected Solvent saltOrOrganicSolvent = null;
        protected Solvent aqueousSolvent = null;
        /// <summary>
        /// Backing field for IsSolventModified; set it through the property so the parent form
        /// title stays in step.
        /// </summary>
        protected bool isSolventModified = false;
        /// <summary>
        /// Library access shared by the drop-down population, the save prompts and the details and
        /// library dialogs.
        /// </summary>
        protected SolventManager solventManager = new SolventManager();
        /// <summary>
        /// True while a drop-down is being refilled, so dropDownBox_SelectedIndexChanged does not
        /// start another refill of the same box.
        /// </summary>
        protected bool inPopulateSolventDropDownBoxes = false;
        /// <summary>
        /// Text held by the cell Copy command; an empty string means nothing has been copied, and
        /// PasteFieldMenuItem_Click then does nothing.
        /// </summary>
        protected string empiricalDataGridCopiedCell = "";
        /// <summary>
        /// Detached rows holding formatted cell values from the last cut or copy;
        /// PasteRowsMenuItem_Click clones them on each paste, so the list can be pasted more than
        /// once.
        /// </summary>
        protected List<DataGridViewRow> empiricalDataGridCopiedRows = new List<DataGridViewRow>();
        /// <summary>
        /// Backing field for IsOrganicGradient; set it through the property so the radio buttons,
        /// labels and third drop-down follow.
        /// </summary>
        protected bool isOrganicGradient = false;

        #endregion

        #region Constructor logic

        public BufferSystemDetailsControl() : base()
        {
            InitializeComponent();

            // Applies the shared label background to this control and its children before the
            // per-control adjustments below.
            ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Label);
            // Right-aligns the buffer concentration label so its right edge sits at x = 265
            // whatever its localized width; a label 100 pixels wide moves to x = 165.
            bufferConcentrationLabel.Location = new Point(265 - bufferConcentrationLabel.Size.Width, bufferConcentrationLabel.Location.Y);

            // Assumes the resource image on each details button is a Bitmap; MakeTransparent
            // changes that bitmap, and it is assigned back to the button.
            Bitmap img = (Bitmap)acidDetailsButton.Image;
            img.MakeTransparent(Color.FromArgb(255, 0, 255)); // magenta
            acidDetailsButton.Image = img;

            img = (Bitmap)baseDetailsButton.Image;
            img.MakeTransparent(Color.FromArgb(255, 0, 255)); // magenta
            baseDetailsButton.Image = img;

            img = (Bitmap)saltOrOrganicDetailsButton.Image;
            img.MakeTransparent(Color.FromArgb(255, 0, 255)); // magenta
            saltOrOrganicDetailsButton.Image = img;

            img = (Bitmap)aqueousDetailsButton.Image;
            img.MakeTransparent(Color.FromArgb(255, 0, 255)); // magenta
            aqueousDetailsButton.Image = img;

            // Fixed 24 by 22 size that the Paint handlers below centre the image within.
            acidDetailsButton.Size = new Size(24, 22);
            baseDetailsButton.Size = new Size(24, 22);
            saltOrOrganicDetailsButton.Size = new Size(24, 22);
            aqueousDetailsButton.Size = new Size(24, 22);

            // Each solvent label carries its drop-down in Tag, which is how solventLabel_Click
            // finds the slot to open.
            acidLabel.Tag = acidDropDownBox;
            baseLabel.Tag = baseDropDownBox;
            saltOrOrganicLabel.Tag = saltOrOrganicDropDownBox;
            aqueousLabel.Tag = aqueousDropDownBox;
        }

        #endregion

        #region Interface methods

        /// <summary>
        /// pH limits shared by the grid's cell validation and by AreControlValuesValid; a table pH
        /// outside 2.0 to 12.0 is rejected.
        /// </summary>
        protected const float minimumPh = 2.0f;
        protected const float maximumPh = 12.0f;

        //
        //  SetSolvents
        //

        /// <summary>
        /// Set the solvents.
        /// </summary>
        /// <param name="_bufferSystemSolvent">The buffer system solvent.</param>
        /// <param name="_acidSolvent">The acid solvent.</param>
        /// <param name="_baseSolvent">The base solvent.</param>
        /// <param name="_saltOrOrganicSolvent">The salt or organic solvent.</param>
        /// <param name="_aqueousSolvent">The aqueous solvent.</param>
        /// <returns>true if the solvents are set; otherwise false.</returns>
        public bool SetSolvents(BufferSystemSolvent _bufferSystemSolvent,
            Solvent _acidSolvent, Solvent _baseSolvent, Solvent _saltOrOrganicSolvent, Solvent _aqueousSolvent)
        {
            // Any exception on the way returns false. A call that fails partway may already have
            // replaced the stored solvents and refilled some controls.
            try
            {
                // A null buffer system is refused before any field or control is touched.
                if (_bufferSystemSolvent == null)
                    return false;

                // Stores references, so later edits and CopyDataFromControlsToSolvents change the
                // caller's objects directly.
                bufferSystemSolvent = _bufferSystemSolvent;
                acidSolvent = _acidSolvent;
                baseSolvent = _baseSolvent;
                saltOrOrganicSolvent = _saltOrOrganicSolvent;
                aqueousSolvent = _aqueousSolvent;

                // Picks salt or modifier mode from the third solvent's Type before the drop-downs
                // are filled, so that box lists the matching type. CopyDataFromSolventsToControls
                // later sets the mode again from the buffer system's UseOrganic flag.
                if (null != _saltOrOrganicSolvent)
                    IsOrganicGradient = _saltOrOrganicSolvent.Type == "Modifier";

                // The drop-downs must be filled first, because CopyDataFromSolventsToControls
                // branches on each box's SelectedIndex.
                if (!PopulateSolventDropDownBoxes(true))
                    return false;

                if (!CopyDataFromSolventsToControls())
                    return false;

                if (!ConfigureControlsBasedOnSolvents())
                    return false;

                // A permanent buffer system gets a read-only view: every editing control below is
                // disabled, while the mode radio buttons are handled separately.
                nameTextBox.Enabled = !bufferSystemSolvent.Permanent;
                bufferConcentrationTextBox.Enabled = !bufferSystemSolvent.Permanent;
                acidDropDownBox.Enabled = !bufferSystemSolvent.Permanent;
                acidDetailsButton.Enabled = !bufferSystemSolvent.Permanent;
                baseDropDownBox.Enabled = !bufferSystemSolvent.Permanent;
                baseDetailsButton.Enabled = !bufferSystemSolvent.Permanent;
                saltOrOrganicDropDownBox.Enabled = !bufferSystemSolvent.Permanent;
                saltOrOrganicDetailsButton.Enabled = !bufferSystemSolvent.Permanent;
                aqueousDropDownBox.Enabled = !bufferSystemSolvent.Permanent;
                aqueousDetailsButton.Enabled = !bufferSystemSolvent.Permanent;
                commentTextBox.Enabled = !bufferSystemSolvent.Permanent;
                pkaTextBox.Enabled = !bufferSystemSolvent.Permanent;
                empiricalDataGrid.Enabled = !bufferSystemSolvent.Permanent;
                pkaRadioButton.Enabled = !bufferSystemSolvent.Permanent;
                empiricalDataRadioButton.Enabled = !bufferSystemSolvent.Permanent;

                // A buffer system still carrying the default new name counts as new. It starts out
                // marked modified, which also replaces the flag CopyDataFromSolventsToControls
                // set, and only a new system may switch between salt and organic mode.
                bool isNewBufferSystem = bufferSystemSolvent.Name == Resources.GetString("NewBufferSystemName");
                IsSolventModified = isNewBufferSystem;
                saltRadioButton.Enabled = isNewBufferSystem;
                organicRadioButton.Enabled = isNewBufferSystem;

                return true;
            }
            catch (Exception)
            {
            }

            // Reached only after an exception; the controls may then be partly filled.
            return false;
        }

        //
        //  PopulateSolventDropDownBoxes
        //

        /// <summary>
        /// Populates the solvent drop down boxes.
        /// </summary>
        /// <param name="withAsterisk">if set to <c>true</c> assigns an asterisk to the beginning of a new solvent name if it is already used in the library.</param>
        /// <returns>true if the drop down boxes are populated; otherwise false.</returns>
        protected bool PopulateSolventDropDownBoxes(bool withAsterisk)
        {
            // All four boxes are filled even if one fails; the result is false if any of them
            // failed.
            bool result = true;
            if (!PopulateSolventDropDownBox("Acid", withAsterisk)) result = false;
            if (!PopulateSolventDropDownBox("Base", withAsterisk)) result = false;
            // The third box's type follows the current mode, so its list holds either Modifier or
            // Salt library entries.
            if (!PopulateSolventDropDownBox(IsOrganicGradient ? "Modifier" : "Salt", withAsterisk)) result = false;
            if (!PopulateSolventDropDownBox("Aqueous", withAsterisk)) result = false;
            return result;
        }

        //
        //  PopulateSolventDropDownBox
        //

        /// <summary>
        /// Populates the solvent drop down box.
        /// </summary>
        /// <param name="solventType">The solvent type.</param>
        /// <param name="withAsterisk">if set to <c>true</c> assigns an asterisk to the beginning of a new solvent name if it is already used in the library.</param>
        /// <returns>true if the drop down box is populated; otherwise false.</returns>
        protected bool PopulateSolventDropDownBox(string solventType, bool withAsterisk)
        {
            // Maps a solvent type name to its box and stored solvent. "Salt" and "Modifier" both
            // map to the third box, and an unknown type returns false without filling anything.
            ConsoleDropdown dropDownBox = null;
            Solvent solvent = null;

            try
            {
                switch (solventType)
                {
                    case "Acid":
                        dropDownBox = acidDropDownBox;
                        solvent = acidSolvent;
                        break;
                    case "Base":
                        dropDownBox = baseDropDownBox;
                        solvent = baseSolvent;
                        break;
                    case "Salt":
                    case "Modifier":
                        dropDownBox = saltOrOrganicDropDownBox;
                        solvent = saltOrOrganicSolvent;
                        break;
                    case "Aqueous":
                        dropDownBox = aqueousDropDownBox;
                        solvent = aqueousSolvent;
                        break;
                    default:
                        return false;
                }
            }
            catch (Exception)
            {
            }

            // Hands the resolved box and solvent to the four-argument overload, which does the
            // actual filling.
            return PopulateSolventDropDownBox(solventType, dropDownBox, solvent, withAsterisk);
        }

        //
        //  PopulateSolventDropDownBox
        //

        /// <summary>
        /// Populates the solvent drop down box.
        /// </summary>
        /// <param name="dropDownBox">The drop down box.</param>
        /// <param name="withAsterisk">if set to <c>true</c> assigns an asterisk to the beginning of a new solvent name if it is already used in the library.</param>
        /// <returns>true if the drop down box is populated; otherwise false.</returns>
        protected bool PopulateSolventDropDownBox(ConsoleDropdown dropDownBox, bool withAsterisk)
        {
            // Reverse mapping from a box to its type and stored solvent; for the third box the
            // type depends on IsOrganicGradient when this is called.
            string solventType = null;
            Solvent solvent = null;

            try
            {
                if (dropDownBox == acidDropDownBox)
                {
                    solventType = "Acid";
                    solvent = acidSolvent;
                }
                else if (dropDownBox == baseDropDownBox)
                {
                    solventType = "Base";
                    solvent = baseSolvent;
                }
                else if (dropDownBox == saltOrOrganicDropDownBox)
                {
                    solventType = (IsOrganicGradient ? "Modifier" : "Salt");
                    solvent = saltOrOrganicSolvent;
                }
                else if (dropDownBox == aqueousDropDownBox)
                {
                    solventType = "Aqueous";
                    solvent = aqueousSolvent;
                }
                else
                    return false;
            }
            catch (Exception)
            {
            }

            // Returns false for a box that is not one of the four, because the else branch above
            // returns before this point.
            return PopulateSolventDropDownBox(solventType, dropDownBox, solvent, withAsterisk);
        }

        //
        //  PopulateSolventDropDownBox
        //

        /// <summary>
        /// Populates the solvent drop down box.
        /// </summary>
        /// <param name="solventType">The solvent type.</param>
        /// <param name="dropDownBox">The drop down box.</param>
        /// <param name="solvent">The solvent.</param>
        /// <param name="withAsterisk">if set to <c>true</c> assigns an asterisk to the beginning of a new solvent name if it is already used in the library.</param>
        /// <returns>true if the drop down box is populated; otherwise false.</returns>
        protected bool PopulateSolventDropDownBox(string solventType, ConsoleDropdown dropDownBox, Solvent solvent,
            bool withAsterisk)
        {
            try
            {
                // Raised for the whole refill so that any selection change triggered here is not
                // treated as a new user selection.
                inPopulateSolventDropDownBoxes = true;

                // Clearing also drops any selection, so SelectedIndex is -1 until one of the
                // branches below sets it.
                dropDownBox.Items.Clear();
				// Sorting is switched on while the library names are added, so they are listed
				// alphabetically, and switched off again so the Insert calls below place entries
				// at index 0 rather than in sort order.
				dropDownBox.Sorted = true;
                List<Solvent> solventList = solventManager.GetSolventsByType(solventType);
				foreach (Solvent so in solventList)
				{
					// Disabled library solvents are left out of the list.
					if(so.Enabled)
					dropDownBox.Items.Add(so.Name);
				}
				dropDownBox.Sorted = false;


                // The "New..." entry is placed at the top of the list.
                dropDownBox.Items.Insert(0, Resources.GetString("NewDotDotDot"));

                // Prefix used to mark a solvent that is not in the library or differs from the
                // library copy.
                String asterisk = Resources.GetString("AsteriskSpace");

                // Select the solvent.

                if (solvent == null
                    || string.IsNullOrEmpty(solvent.Name))
                                    dropDownBox.SelectedIndex = -1;
                else
                if (StarSolventName(solvent))
                {
                    // A solvent that is not in the library or differs from it is shown as prefix +
                    // name above "New..." and selected, but only when withAsterisk is set;
                    // otherwise the box is left with nothing selected. For example, an acid named
                    // X that is missing from the library gives the items [prefix X, New..., then
                    // the sorted library names] with index 0 selected.
                    if (withAsterisk)
                    {
                        dropDownBox.Items.Insert(0, asterisk + solvent.Name);
                        dropDownBox.SelectedIndex = 0;
                    }
                }
                else
                {
                    // A library solvent is selected by exact text; FindStringExact gives -1 when
                    // the name is not listed (for instance a disabled entry), which leaves no
                    // selection.
                    dropDownBox.SelectedIndex = dropDownBox.FindStringExact(solvent.Name);
                }

                inPopulateSolventDropDownBoxes = false;

                return true;
            }
            catch (Exception)
            {
            }
            // Reached only after an exception; the guard is still reset so later selection changes
            // are handled normally.
            inPopulateSolventDropDownBoxes = false;

            return false;
        }

        //
        //  StarSolventName
        //

        /// <summary>
        /// Returns true if the solvent name would represent an error if the solvent was put in the database.
        /// </summary>
        /// <param name="solvent"></param>
        /// <returns></returns>
        protected bool StarSolventName(Solvent solvent)
        {
            // Looks the solvent up by name and returns true when the library has no entry of that
            // name or its entry is not equivalent. The solvent must not be null.
            Solvent savedSolvent = solventManager.GetSolventByName(solvent.Name);
            if (savedSolvent == null)
                return true;

            return !savedSolvent.IsEquivalent(solvent);
        }

        //
        //  CopyDataFromSolventsToControls
        //

        /// <summary>
        /// Copy the data from the solvents to the controls.
        /// </summary>
        /// <returns>true if the data is copied; otherwise false.</returns>
        protected bool CopyDataFromSolventsToControls()
        {
            try
            {
                // bufferSystemSolvent

                nameTextBox.Text = bufferSystemSolvent.Name;
                // The name and buffer concentration are taken from the buffer system as stored.
                bufferConcentrationTextBox.Value = bufferSystemSolvent.Concentration;

                // With nothing selected (for example a null acid slot), the concentration is shown
                // as 0 and the selection handler is run directly to set up the slot and refill the
                // box. That handler marks the system modified, but SetSolvents resets the flag
                // afterwards.
                if (acidDropDownBox.SelectedIndex == -1)
                {
                    acidConcentrationTextBox.Value = 0;
                    dropDownBox_SelectedIndexChanged(acidDropDownBox, null);
                }
                else
                    acidConcentrationTextBox.Value = acidSolvent.Concentration;

                if (baseDropDownBox.SelectedIndex == -1)
                {
                    baseConcentrationTextBox.Value = 0;
                    dropDownBox_SelectedIndexChanged(baseDropDownBox, null);
                }
                else
                    baseConcentrationTextBox.Value = baseSolvent.Concentration;

                if (saltOrOrganicDropDownBox.SelectedIndex == -1)
                {
                    saltOrOrganicConcentrationTextBox.Value = 0;
                    dropDownBox_SelectedIndexChanged(saltOrOrganicDropDownBox, null);
                }
                else
                    saltOrOrganicConcentrationTextBox.Value = saltOrOrganicSolvent.Concentration;

                // The aqueous slot has no concentration box, so only the selection handler is run.
                if (aqueousDropDownBox.SelectedIndex == -1)
                    dropDownBox_SelectedIndexChanged(aqueousDropDownBox, null);

                // Normalises the stored comment so each line break is CR LF for the multi-line
                // text box: "a\nb" becomes "a\r\nb", while "a\r\nb" is copied unchanged.
                string commentText = string.Empty;

                for (int i = 0; i < bufferSystemSolvent.Comment.Length; ++i)
                {
                    char ch = bufferSystemSolvent.Comment[i];
                    // Code 65535 stands for "no previous character" at index 0, so a comment that
                    // starts with a bare LF also gets a CR in front.
                    char prevCh = (char)65535;

                    if (i > 0)
                        prevCh = bufferSystemSolvent.Comment[i - 1];

                    if (ch == '\n' && prevCh != '\r')
                        commentText += "\r";

                    commentText += ch.ToString();
                }

                commentTextBox.Text = commentText;

                // Both radio buttons are set explicitly from UsePka.
                pkaRadioButton.Checked = bufferSystemSolvent.UsePka;
                pkaTextBox.Value = bufferSystemSolvent.Pka;

                empiricalDataRadioButton.Checked = !bufferSystemSolvent.UsePka;
                // The grid is rebuilt from the stored table; a negative stored pH is shown as an
                // empty cell, which is how the template rows leave pH for the user to fill in.
                empiricalDataGrid.Rows.Clear();
                foreach (BufferSystemSolvent.PhCalibrationTableRow row in bufferSystemSolvent.PhCalibrationTable)
                {
                    empiricalDataGrid.Rows.Add(new object[] { row.percentAcid.ToString("F1", AcquityResources.NumericFormat),
                                                        row.percentBase.ToString("F1", AcquityResources.NumericFormat),
                                                        row.percentSalt.ToString("F1", AcquityResources.NumericFormat),
                                                        row.percentAqueous.ToString("F1", AcquityResources.NumericFormat),
                                                        row.ph < 0 ? "" : row.ph.ToString("F2", AcquityResources.NumericFormat) });
                }
                // Numbers the filled rows 1, 2, 3 and so on in the row headers; the placeholder
                // row gets no number.
                UpdatePhCalibrationTableRowNumbers();
                empiricalDataGrid.ClearSelection();
                // Same limit as empiricalDataGrid_UserAddedRow: above 100 rows (counting the
                // placeholder while adding is allowed) the new-row placeholder is switched off.
                if (empiricalDataGrid.Rows.Count > 100)
                    empiricalDataGrid.AllowUserToAddRows = false;

                // The stored UseOrganic flag sets the mode last; the setter refills the third box
                // without the prefixed entry.
                IsOrganicGradient = bufferSystemSolvent.UseOrganic;

                return true;
            }
            catch (Exception)
            {
            }

            return false;
        }

        //
        //  UpdatePhCalibrationTableRowNumbers
        //

        /// <summary>
        /// Updates the pH calibration table row numbers.
        /// </summary>
        protected void UpdatePhCalibrationTableRowNumbers()
        {
            // Header numbers are one-based, and the last filled index is worked out again on each
            // pass.
            for (int rowIndex = 0; rowIndex <= GetPhCalibrationTableLastRowIndex(); ++rowIndex)
                empiricalDataGrid.Rows[rowIndex].HeaderCell.Value = string.Format("{0:D}", rowIndex + 1);
        }

        //
        //  GetPhCalibrationTableLastRowIndex
        //

        /// <summary>
        /// Gets the pH calibration table last row index.
        /// </summary>
        /// <returns>that index.</returns>
        /// <remarks>Empty rows are ignored.</remarks>
        protected int GetPhCalibrationTableLastRowIndex()
        {
            // An empty grid has no filled rows.
            if (empiricalDataGrid.Rows.Count <= 0)
                return -1;

            // Only the final row is examined: if any of its five cells shows text, it counts as
            // filled; otherwise it is taken to be the blank placeholder.
            for (int cellNumber = 0; cellNumber < 5; ++cellNumber)
            {
                if (empiricalDataGrid.Rows[empiricalDataGrid.Rows.Count - 1].Cells[cellNumber].FormattedValue.ToString().Length > 0)
                    return empiricalDataGrid.Rows.Count - 1;
            }

            // With three rows whose last is blank this returns 1; with a single blank row it
            // returns -1.
            return empiricalDataGrid.Rows.Count - 2;
        }

        //
        //  ConfigureControlsBasedOnSolvents
        //

        /// <summary>
        /// Configure the controls based on the solvents.
        /// </summary>
        /// <returns>true if the controls are configured; otherwise false.</returns>
        protected bool ConfigureControlsBasedOnSolvents()
        {
            // Returns true without changing any control; SetSolvents calls it after the data has
            // been copied.
            try
            {
                return true;
            }
            catch (Exception)
            {
            }

            return false;
        }

        //
        //  nameTextBox_KeyPress
        //

        /// <summary>
        /// The Key Press event occurs when the user presses a key while the text box has input focus.  This 
        /// handler rejects reserved characters and marks the solvent as modified.
        /// </summary>
        /// <param name="sender">The text box.</param>
        /// <param name="e">The event arguments.</param>
        protected void nameTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The listed characters are swallowed by setting Handled; every other key, including
            // Backspace, marks the buffer system modified.
            switch (e.KeyChar)
            {
                case '\"':
                case '&':
                case '\'':
                case '*':
                case '<':
                case '>':
                case '[':
                case ']':
                    e.Handled = true;
                    break;
                default:
                    IsSolventModified = true;
                    break;
            }
        }

        //
        //  bufferConcentrationTextBox_KeyPress
        //

        /// <summary>
        /// The Key Press event occurs when the user presses a key while the text box has input focus.  This 
        /// handler is used to mark the solvent as modified.
        /// </summary>
        /// <param name="sender">The text box.</param>
        /// <param name="e">The event arguments.</param>
        protected void bufferConcentrationTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Every key press counts as a change, whether or not the box accepts the character.
            IsSolventModified = true;
        }

        //
        //  SolventTypeFromDropDown
        //

        /// <summary>
        /// Gets the solvent type from the drop down box.
        /// </summary>
        /// <param name="dropDownBox">The drop down box.</param>
        /// <returns>the type; otherwise null.</returns>
        protected string SolventTypeFromDropDown(ConsoleDropdown dropDownBox)
        {
            // Returns null for a box that is not one of the four; the third box gives "Modifier"
            // or "Salt" according to the current mode.
            string type = null;

            if (dropDownBox == acidDropDownBox)
                type = "Acid";
            else if (dropDownBox == baseDropDownBox)
                type = "Base";
            else if (dropDownBox == saltOrOrganicDropDownBox)
                type = (IsOrganicGradient ? "Modifier" : "Salt");
            else if (dropDownBox == aqueousDropDownBox)
                type = "Aqueous";

            return type;
        }

        //
        //  SolventFromDropDown
        //

        /// <summary>
        /// Gets the solvent from the drop down box.
        /// </summary>
        /// <param name="dropDownBox">The drop down box.</param>
        /// <returns>the solvent; otherwise null.</returns>
        protected Solvent SolventFromDropDown(ConsoleDropdown dropDownBox)
        {
            // Returns the slot's stored solvent or, if the slot is empty, a new Solvent of the
            // slot's type. The new Solvent is not stored in the slot.
            Solvent existingSolvent = null;
            Solvent newSolvent = null;

            if (dropDownBox == acidDropDownBox)
            {
                if (acidSolvent == null)
                    newSolvent = new Solvent();
                else
                    existingSolvent = acidSolvent;
            }
            else if (dropDownBox == baseDropDownBox)
            {
                if (baseSolvent == null)
                    newSolvent = new Solvent();
                else
                    existingSolvent = baseSolvent;
            }
            else if (dropDownBox == saltOrOrganicDropDownBox)
            {
                // The stored third solvent is dropped (the field becomes null) when its Type does
                // not match the salt radio button: with salt checked, a stored "Modifier" is
                // discarded, and with organic checked a stored "Salt" is discarded. A new Solvent
                // of the current type is then returned.
                if (saltOrOrganicSolvent != null)
                {
                    if (!saltRadioButton.Checked && string.Compare(saltOrOrganicSolvent.Type, "Salt") == 0)
                        saltOrOrganicSolvent = null;
                    else if (saltRadioButton.Checked && string.Compare(saltOrOrganicSolvent.Type, "Salt") != 0)
                        saltOrOrganicSolvent = null;
                }

                if (saltOrOrganicSolvent == null)
                    newSolvent = new Solvent();
                else
                    existingSolvent = saltOrOrganicSolvent;
            }
            else if (dropDownBox == aqueousDropDownBox)
            {
                if (aqueousSolvent == null)
                    newSolvent = new Solvent();
                else
                    existingSolvent = aqueousSolvent;
            }

            // Only a newly created solvent gets its Type here; an existing one keeps its own.
            if (newSolvent != null)
            {
                newSolvent.Type = SolventTypeFromDropDown(dropDownBox);
                existingSolvent = newSolvent;
            }

            // Null only when the box is not one of the four.
            return existingSolvent;
        }

        //
        //  ReplaceSolvent
        //

        /// <summary>
        /// Replaces the solvent.
        /// </summary>
        /// <param name="dropDownBox">The drop down box.</param>
        /// <param name="newSolvent">The new solvent.</param>
        /// <returns>the new solvent.</returns>
        protected Solvent ReplaceSolvent(ConsoleDropdown dropDownBox, Solvent newSolvent)
        {
            // Stores the given solvent, which may be null when a library lookup found nothing, in
            // the slot for the box; an unknown box changes nothing and the argument is still
            // returned.
            if (dropDownBox == acidDropDownBox)
                acidSolvent = newSolvent;
            else if (dropDownBox == baseDropDownBox)
                baseSolvent = newSolvent;
            else if (dropDownBox == saltOrOrganicDropDownBox)
                saltOrOrganicSolvent = newSolvent;
            else if (dropDownBox == aqueousDropDownBox)
                aqueousSolvent = newSolvent;

            return newSolvent;
        }

        //
        //  ConcentrationBoxFromDropDown
        //

        /// <summary>
        /// Gets the concentration text box got the specified ConsoleDropdown box.
        /// </summary>
        /// <param name="dropDownBox">The drop down box.</param>
        /// <returns>the concentration text box or null.</returns>
        protected ConsoleTextBox2 ConcentrationBoxFromDropDown(ConsoleDropdown dropDownBox)
        {
            // The aqueous slot has no concentration box, so this returns null for it.
            ConsoleTextBox2 box = null;

            if (dropDownBox == acidDropDownBox)
                box = acidConcentrationTextBox;
            else if (dropDownBox == baseDropDownBox)
                box = baseConcentrationTextBox;
            else if (dropDownBox == saltOrOrganicDropDownBox)
                box = saltOrOrganicConcentrationTextBox;

            if (box != null)
            {
                // Sets the box's range each time it is fetched, so a value assigned afterwards
                // fits the current mode: organic mode gives 0 to 100 with one decimal, and any
                // other case gives 0 to 10000 with no decimals.
                bool wantPercentage = ((box == saltOrOrganicConcentrationTextBox) && IsOrganicGradient);
                box.DecimalPlaces = wantPercentage ? 1 : 0;
                box.Minimum = 0;
                box.Maximum = (wantPercentage ? 100 : 10000);
            }

            return box;
        }

        //
        //  dropDownBox_SelectedIndexChanged
        //

        /// <summary>
        /// SelectedIndexChanged handler for the acid, base, salt or organic and aqueous drop down boxes.
        /// </summary>
        /// <param name="sender">The drop down box.</param>
        /// <param name="e">The event arguments.</param>
        protected void dropDownBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs from DropDownClosed and directly from CopyDataFromSolventsToControls with a
            // null EventArgs; a sender that is not a ConsoleDropdown is ignored.
            ConsoleDropdown dropDownBox = sender as ConsoleDropdown;
            if (dropDownBox == null)
                return;

            Solvent solvent = SolventFromDropDown(dropDownBox);
            if (solvent == null)
                return;

            String asterisk = Resources.GetString("AsteriskSpace");

            // When "New..." is chosen, the details dialog opens if the current solvent matches the
            // library or the user answers Yes to the prompt; a No answer leaves the slot
            // unchanged.
            if (dropDownBox.Text == Resources.GetString("NewDotDotDot"))
            {
                if (!NeedToSaveToLibrary(solvent) || AskToSaveSolventToLibrary(solvent, false, true))
                    ShowSolventDetailsForm(dropDownBox, solvent);
            }
            else
            {
                // When the prefixed entry for the current solvent is still selected, nothing is
                // replaced.
                if (dropDownBox.Text != asterisk + solvent.Name)
                {
                    // Choosing the plain name of the current solvent means going back to the
                    // library version; after the revert prompt is accepted, or when no prompt is
                    // needed, the slot takes the library object of that name.
                    if (dropDownBox.Text == solvent.Name)
                    {
                        if (!NeedToSaveToLibrary(solvent) || AskToSaveSolventToLibrary(solvent, true, false))
                            solvent = ReplaceSolvent(dropDownBox, solventManager.GetSolventByName(dropDownBox.Text));
                    }
                    else
                    {
                        // A different, non-empty name switches the slot to that library solvent,
                        // after the selecting-different prompt when the current solvent is not in
                        // the library or differs from it.
                        if (dropDownBox.Text.Length > 0)
                        {
                            if (!NeedToSaveToLibrary(solvent) || AskToSaveSolventToLibrary(solvent, false, true))
                                solvent = ReplaceSolvent(dropDownBox, solventManager.GetSolventByName(dropDownBox.Text));
                        }
                    }
                }
            }

            // Refills the box with the prefixed entry, unless this call came from inside a refill.
            if (!inPopulateSolventDropDownBoxes)
                PopulateSolventDropDownBox(dropDownBox, true);

            // Fetched again because ReplaceSolvent may have changed the slot or, for the third
            // slot, SolventFromDropDown may have cleared it.
            solvent = SolventFromDropDown(dropDownBox);

            // An unnamed solvent shows a concentration of 0.
            ConsoleTextBox2 box = ConcentrationBoxFromDropDown(dropDownBox);
            if (box != null)
                box.Value = solvent.Name.Length > 0 ? solvent.Concentration : 0;

            // Every pass through this handler marks the system modified, even when the same entry
            // was chosen again.
            IsSolventModified = true;
        }

        //
        //  acidDetailsButton_Click
        //

        /// <summary>
        /// Summary of acidDetailsButton_Click.
        /// </summary>
        /// <param name="sender">The button.</param>
        /// <param name="e">The event arguments.</param>
        protected void acidDetailsButton_Click(object sender, EventArgs e)
        {
            // Before the library opens, a named acid that is missing from the library or differs
            // from it is offered for adding; a Yes answer passes it to SolventManager.AddSolvent.
            if (acidSolvent != null && acidSolvent.Name.Length > 0 &&
                (solventManager.GetSolventByName(acidSolvent.Name) == null ||
                solventManager.SolventExistsInDatabaseButDiffers(acidSolvent)))
            {
                if (AskToSaveSolventToLibrary(acidSolvent, false, false))
                    solventManager.AddSolvent(acidSolvent, true);
            }

            // Opens the library filtered to acids, then refills all four boxes so library changes
            // made there are listed.
            ShowSolventLibraryForm("ACID");
            PopulateSolventDropDownBoxes(true);
        }

        //
        //  baseDetailsButton_Click
        //

        /// <summary>
        /// Summary of baseDetailsButton_Click.
        /// </summary>
        /// <param name="sender">The button.</param>
        /// <param name="e">The event arguments.</param>
        protected void baseDetailsButton_Click(object sender, EventArgs e)
        {
            // Same sequence as the acid button, for the base slot.
            if (baseSolvent != null && baseSolvent.Name.Length > 0 &&
                (solventManager.GetSolventByName(baseSolvent.Name) == null ||
                solventManager.SolventExistsInDatabaseButDiffers(baseSolvent)))
            {
                if (AskToSaveSolventToLibrary(baseSolvent, false, false))
                    solventManager.AddSolvent(baseSolvent, true);
            }

            ShowSolventLibraryForm("BASE");
            PopulateSolventDropDownBoxes(true);
        }

        //
        //  saltDetailsButton_Click
        //

        /// <summary>
        /// Summary of saltDetailsButton_Click.
        /// </summary>
        /// <param name="sender">The button.</param>
        /// <param name="e">The event arguments.</param>
        protected void saltDetailsButton_Click(object sender, EventArgs e)
        {
            // Same sequence for the third slot; the library filter follows the current mode.
            if (saltOrOrganicSolvent != null && saltOrOrganicSolvent.Name.Length > 0 &&
                (solventManager.GetSolventByName(saltOrOrganicSolvent.Name) == null ||
                solventManager.SolventExistsInDatabaseButDiffers(saltOrOrganicSolvent)))
            {
                if (AskToSaveSolventToLibrary(saltOrOrganicSolvent, false, false))
                    solventManager.AddSolvent(saltOrOrganicSolvent, true);
            }

            ShowSolventLibraryForm(IsOrganicGradient ? "ORGANIC" : "SALT");
            PopulateSolventDropDownBoxes(true);
        }

        //
        //  aqueousDetailsButton_Click
        //

        /// <summary>
        /// Summary of aqueousDetailsButton_Click.
        /// </summary>
        /// <param name="sender">The button.</param>
        /// <param name="e">The event arguments.</param>
        protected void aqueousDetailsButton_Click(object sender, EventArgs e)
        {
            // Same sequence for the aqueous slot.
            if (aqueousSolvent != null && aqueousSolvent.Name.Length > 0 &&
                (solventManager.GetSolventByName(aqueousSolvent.Name) == null ||
                solventManager.SolventExistsInDatabaseButDiffers(aqueousSolvent)))
            {
                if (AskToSaveSolventToLibrary(aqueousSolvent, false, false))
                    solventManager.AddSolvent(aqueousSolvent, true);
            }

            ShowSolventLibraryForm("AQUEOUS");
            PopulateSolventDropDownBoxes(true);
        }

        //
        //  commentTextBox_KeyPress
        //

        /// <summary>
        /// The Key Press event occurs when the user presses a key while the text box has input focus.  This 
        /// handler rejects reserved characters and marks the solvent as modified.
        /// </summary>
        /// <param name="sender">The text box.</param>
        /// <param name="e">The event arguments.</param>
        protected void commentTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Rejects fewer characters than the name box: '*', '[' and ']' are allowed in
            // comments.
            switch (e.KeyChar)
            {
                case '\"':
                case '&':
                case '\'':
                case '<':
                case '>':
                    e.Handled = true;
                    break;
                default:
                    IsSolventModified = true;
                    break;
            }
        }
        //
        //  pkaRadioButton_Click
        //

        /// <summary>
        /// Summary of pkaRadioButton_Click.
        /// </summary>
        /// <param name="sender">The button.</param>
        /// <param name="e">The event arguments.</param>
        protected void pkaRadioButton_Click(object sender, EventArgs e)
        {
            // Compares with the stored UsePka rather than the radio button, so only a switch away
            // from the saved mode marks the system modified.
            if (bufferSystemSolvent.UsePka == false)
            {
                IsSolventModified = true;
            }
        }

        //
        //  pkaTextBox_KeyPress
        //

        /// <summary>
        /// Summary of pkaTextBox_KeyPress.
        /// </summary>
        /// <param name="sender">The text box.</param>
        /// <param name="e">The event arguments.</param>
        protected void pkaTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            IsSolventModified = true;
        }

        //
        //  empiricalDataRadioButton_Click
        //

        /// <summary>
        /// Summary of empiricalDataRadioButton_Click.
        /// </summary>
        /// <param name="sender">The button.</param>
        /// <param name="e">The event arguments.</param>
        protected void empiricalDataRadioButton_Click(object sender, EventArgs e)
        {
            // Marks the system modified when switching away from a stored pKa setting.
            if (bufferSystemSolvent.UsePka == true)
            {
                IsSolventModified = true;
            }

            // When the table has no filled rows, the user is offered a template to fill in.
            if (GetPhCalibrationTableLastRowIndex() == -1)
            {
                if (Sol.SolMessageBox.Show
                        (1.5f,
                        Resources.GetString("Question_FillEmpiricalDataTable"),
                        Resources.GetString("BufferSystemDetails"),
                        MessageBoxButtons.YesNo,
                        Sol.SolMessageBox.MessageType.Ask,
                        BackColor) == DialogResult.Yes)
                {
                    // Nine template rows cover acid/base splits of 2/18, 10/10 and 18/2 at salt 0,
                    // 25 and 50 percent, with aqueous 80, 55 and 30; each row adds up to 100 (for
                    // example 2 + 18 + 25 + 55). pH is left at -1, which the grid shows as blank.
                    List<BufferSystemSolvent.PhCalibrationTableRow> templateRowList = new List<BufferSystemSolvent.PhCalibrationTableRow>();
                    BufferSystemSolvent.PhCalibrationTableRow templateRow = null;

                    templateRow = new BufferSystemSolvent.PhCalibrationTableRow();
                    templateRow.percentAcid = 2.0f;
                    templateRow.percentBase = 18.0f;
                    templateRow.percentSalt = 0.0f;
                    templateRow.percentAqueous = 80.0f;
                    templateRow.ph = -1.0f;
                    templateRowList.Add(templateRow);

                    templateRow = new BufferSystemSolvent.PhCalibrationTableRow();
                    templateRow.percentAcid = 10.0f;
                    templateRow.percentBase = 10.0f;
                    templateRow.percentSalt = 0.0f;
                    templateRow.percentAqueous = 80.0f;
                    templateRow.ph = -1.0f;
                    templateRowList.Add(templateRow);

                    templateRow = new BufferSystemSolvent.PhCalibrationTableRow();
                    templateRow.percentAcid = 18.0f;
                    templateRow.percentBase = 2.0f;
                    templateRow.percentSalt = 0.0f;
                    templateRow.percentAqueous = 80.0f;
                    templateRow.ph = -1.0f;
                    templateRowList.Add(templateRow);

                    templateRow = new BufferSystemSolvent.PhCalibrationTableRow();
                    templateRow.percentAcid = 2.0f;
                    templateRow.percentBase = 18.0f;
                    templateRow.percentSalt = 25.0f;
                    templateRow.percentAqueous = 55.0f;
                    templateRow.ph = -1.0f;
                    templateRowList.Add(templateRow);

                    templateRow = new BufferSystemSolvent.PhCalibrationTableRow();
                    templateRow.percentAcid = 10.0f;
                    templateRow.percentBase = 10.0f;
                    templateRow.percentSalt = 25.0f;
                    templateRow.percentAqueous = 55.0f;
                    templateRow.ph = -1.0f;
                    templateRowList.Add(templateRow);

                    templateRow = new BufferSystemSolvent.PhCalibrationTableRow();
                    templateRow.percentAcid = 18.0f;
                    templateRow.percentBase = 2.0f;
                    templateRow.percentSalt = 25.0f;
                    templateRow.percentAqueous = 55.0f;
                    templateRow.ph = -1.0f;
                    templateRowList.Add(templateRow);

                    templateRow = new BufferSystemSolvent.PhCalibrationTableRow();
                    templateRow.percentAcid = 2.0f;
                    templateRow.percentBase = 18.0f;
                    templateRow.percentSalt = 50.0f;
                    templateRow.percentAqueous = 30.0f;
                    templateRow.ph = -1.0f;
                    templateRowList.Add(templateRow);

                    templateRow = new BufferSystemSolvent.PhCalibrationTableRow();
                    templateRow.percentAcid = 10.0f;
                    templateRow.percentBase = 10.0f;
                    templateRow.percentSalt = 50.0f;
                    templateRow.percentAqueous = 30.0f;
                    templateRow.ph = -1.0f;
                    templateRowList.Add(templateRow);

                    templateRow = new BufferSystemSolvent.PhCalibrationTableRow();
                    templateRow.percentAcid = 18.0f;
                    templateRow.percentBase = 2.0f;
                    templateRow.percentSalt = 50.0f;
                    templateRow.percentAqueous = 30.0f;
                    templateRow.ph = -1.0f;
                    templateRowList.Add(templateRow);

                    // The rows are added after any existing rows; every template pH is negative,
                    // so each pH cell is left empty.
                    for (int i = 0; i < templateRowList.Count; ++i)
                    {
                        empiricalDataGrid.Rows.Add(new object[] { templateRowList[i].percentAcid.ToString("F1", AcquityResources.NumericFormat),
                                              templateRowList[i].percentBase.ToString("F1", AcquityResources.NumericFormat),
                                              templateRowList[i].percentSalt.ToString("F1", AcquityResources.NumericFormat),
                                              templateRowList[i].percentAqueous.ToString("F1", AcquityResources.NumericFormat),
                                              templateRow.ph < 0 ? "" : templateRow.ph.ToString("F2", AcquityResources.NumericFormat) });
                    }
                }
            }
        }

        //
        //  empiricalDataGrid_KeyDown
        //

        protected void empiricalDataGrid_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+D repeats the current cell down the table, Ctrl+C copies it and Ctrl+V pastes
            // into it, but only for a cell inside the filled rows and the five columns.
            if (e.Control)
            {
                // Commits any open edit first, so validation and formatting run and the command
                // works on the committed text.
                empiricalDataGrid.EndEdit(); // Force postValidation

                if (empiricalDataGrid.CurrentCell.RowIndex >= 0
                    && empiricalDataGrid.CurrentCell.RowIndex <= GetPhCalibrationTableLastRowIndex()
                    && empiricalDataGrid.CurrentCell.ColumnIndex >= 0
                    && empiricalDataGrid.CurrentCell.ColumnIndex <= 4)
                {
                    if (e.KeyCode == Keys.D)
                        RepeatFieldMenuItem_Click(null, null);
                    else
                    if (e.KeyCode == Keys.C)
                        CopyFieldMenuItem_Click(null, null);
                    else
                    if (e.KeyCode == Keys.V)
                        PasteFieldMenuItem_Click(null, null);
                }
            }
        }

        //
        //  empiricalDataGrid_EditingControlShowing
        //

        protected void empiricalDataGrid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Every column is a text box column, so the editor is a TextBox. It gets the same
            // shortcut handler and the cell menu, so both work while a cell is being edited.
            TextBox textbox = (TextBox)e.Control;
            textbox.KeyDown += new KeyEventHandler(empiricalDataGrid_KeyDown);
            textbox.ContextMenuStrip = empiricalDataGridCellContextMenuStrip;
        }

        //
        //  empiricalDataGrid_CellBeginEdit
        //

        protected void empiricalDataGrid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Only starting an edit in the placeholder row pre-fills the other cells; filled rows
            // are left alone.
            if (e.RowIndex <= GetPhCalibrationTableLastRowIndex())
                return;

            for (int columnIndex = 0; columnIndex < empiricalDataGrid.Columns.Count; ++columnIndex)
            {
                if (columnIndex != e.ColumnIndex)
                {
                    // In rows 0 and 1 the other cells get defaults: acid 100, base, salt and
                    // aqueous 0, pH 7. After formatting these show as 100.0, 0.0 and 7.00.
                    if (e.RowIndex <= 1)
                    {
                        if (columnIndex == 0)
                            empiricalDataGrid.Rows[e.RowIndex].Cells[columnIndex].Value = Convert.ToString(100.0f, AcquityResources.NumericFormat);
                        else
                        if (columnIndex >= 1 && columnIndex <= 3)
                            empiricalDataGrid.Rows[e.RowIndex].Cells[columnIndex].Value = Convert.ToString(0.0f, AcquityResources.NumericFormat);
                        else
                            empiricalDataGrid.Rows[e.RowIndex].Cells[columnIndex].Value = Convert.ToString(7, AcquityResources.NumericFormat);
                    }
                    else
                    {
                        // From row 2 on, each other cell copies the row above's displayed text;
                        // editing pH in a new row 5 copies the four percentages from row 4. The
                        // cell being edited keeps what the user types.
                        empiricalDataGrid.Rows[e.RowIndex].Cells[columnIndex].Value = empiricalDataGrid.Rows[e.RowIndex - 1].Cells[columnIndex].FormattedValue.ToString();
                    }

                    FormatEmpiricalDataGridCellConents(e.RowIndex, columnIndex);
                }
            }

            IsSolventModified = true;
        }

        //
        //  empiricalDataGrid_CellValidating
        //

        protected void empiricalDataGrid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                // Rows past the filled range, including the placeholder, are not checked.
                if (e.RowIndex > GetPhCalibrationTableLastRowIndex())
                    return;

                DataGridViewRow row = empiricalDataGrid.Rows[e.RowIndex];
                // Only the cell actually being edited is checked.
                if (!row.Cells[e.ColumnIndex].IsInEditMode)
                    return;

                // Text that fails to parse leaves -1, which is outside both ranges and so gets the
                // range error.
                float value = -1;

                try
                {
                    value = Convert.ToSingle(e.FormattedValue.ToString(), AcquityResources.numericFormat);
                }
                catch (Exception)
                {
                }

                // Percent columns accept 0 to 100; typing 150 in percent acid shows the range text
                // with 0.0 and 100.0. ErrorText only marks the cell: the edit is not cancelled.
                if (e.ColumnIndex >= 0 && e.ColumnIndex <= 3)
                {
                    if (value < 0 || value > 100)
                    {
                        empiricalDataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText =
                            string.Format(AcquityResources.NumericFormat, "{0} {1:F1} to {2:F1}",
                            Resources.GetString("TheValidRangeIs"), 0.0f, 100.0f);
                    }
                    else
                        empiricalDataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = string.Empty;
                }
                else
                {
                    if (value < minimumPh || value > maximumPh)
                    {
                        empiricalDataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText =
                            string.Format(AcquityResources.NumericFormat, "{0} {1:F2} to {2:F2}",
                            Resources.GetString("TheValidRangeIs"), minimumPh, maximumPh);
                    }
                    else
                        empiricalDataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = string.Empty;
                }

                // A row error set by AreControlValuesValid is cleared once the four percentages,
                // using the new value for the edited column, add up to within 0.05 of 100; for
                // example a row 10, 10, 0, 79 edited to aqueous 80 gives 100. A neighbouring cell
                // that does not parse throws and skips this step.
                if (empiricalDataGrid.Rows[e.RowIndex].ErrorText != string.Empty)
                {
                    float percentSum = 0;
                    for (int columnIndex = 0; columnIndex < 4; ++columnIndex)
                    {
                        if (columnIndex == e.ColumnIndex)
                            percentSum += value;
                        else
                        {
                            percentSum += Convert.ToSingle((string)empiricalDataGrid.Rows[e.RowIndex].Cells[columnIndex].FormattedValue,
                                AcquityResources.numericFormat);
                        }
                    }
                    if (Math.Abs(percentSum - 100.0f) < 0.05f)
                        empiricalDataGrid.Rows[e.RowIndex].ErrorText = string.Empty;
                }
            }
            catch (Exception)
            {
            }

            // An early return above leaves this line out, so it is reached only after a full check
            // or an exception.
            IsSolventModified = true;
        }

        //
        //  empiricalDataGrid_CellEndEdit
        //

        /// <summary>
        /// Summary of empiricalDataGrid_CellEndEdit.
        /// </summary>
        /// <param name="sender">The data grid view.</param>
        /// <param name="e">The event arguments.</param>
        protected void empiricalDataGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Rewrites the cell with one decimal (percent) or two (pH); text that does not parse
            // is left as typed.
            FormatEmpiricalDataGridCellConents(e.RowIndex, e.ColumnIndex);

            IsSolventModified = true;
        }

        //
        //  empiricalDataGrid_UserAddedRow
        //

        /// <summary>
        /// Summary of empiricalDataGrid_UserAddedRow.
        /// </summary>
        /// <param name="sender">The data grid view.</param>
        /// <param name="e">The event arguments.</param>
        protected void empiricalDataGrid_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            // Caps the table: once the count goes over 100, the placeholder row is switched off,
            // and deleting a row through the grid turns it back on.
            if (empiricalDataGrid.Rows.Count > 100)
                empiricalDataGrid.AllowUserToAddRows = false;

            UpdatePhCalibrationTableRowNumbers();
        }

        //
        //  empiricalDataGrid_UserDeletedRow
        //

        /// <summary>
        /// Summary of empiricalDataGrid_UserDeletedRow.
        /// </summary>
        /// <param name="sender">The data grid view.</param>
        /// <param name="e">The event arguments.</param>
        protected void empiricalDataGrid_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            empiricalDataGrid.AllowUserToAddRows = true;

            UpdatePhCalibrationTableRowNumbers();
        }

        //
        //  empiricalDataGrid_MouseDown
        //

        /// <summary>
        /// Default MouseDown event handler for the empirical data grid.
        /// </summary>
        protected void empiricalDataGrid_MouseDown(object sender, MouseEventArgs e)
        {
            // Removes the menu on mouse down so the grid shows none by itself;
            // empiricalDataGrid_MouseUp chooses and shows the menu that fits the spot clicked.
            empiricalDataGrid.ContextMenuStrip = null;
        }

        //
        //  empiricalDataGrid_MouseUp
        //

        /// <summary>
        /// Default MouseUp event handler for the empirical data grid.
        /// </summary>
        protected void empiricalDataGrid_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The row commands are re-enabled on each right-click; Paste is enabled only while
                // copied rows exist.
                InsertRowsMenuItem.Enabled = true;
                DeleteRowsMenuItem.Enabled = true;
                CutRowsMenuItem.Enabled = true;
                CopyRowsMenuItem.Enabled = true;

                PasteRowsMenuItem.Enabled = empiricalDataGridCopiedRows.Count > 0;

                DataGridView.HitTestInfo info = empiricalDataGrid.HitTest(e.X, e.Y);

                // Right-clicking a filled cell commits edits, makes that cell current and shows
                // the cell menu.
                if (info.Type == DataGridViewHitTestType.Cell &&
                    info.RowIndex >= 0 &&
                    info.RowIndex <= GetPhCalibrationTableLastRowIndex())
                {
                    empiricalDataGrid.EndEdit(); // Force postValidation
                    empiricalDataGrid.ClearSelection();

                    empiricalDataGrid.CurrentCell = empiricalDataGrid.Rows[info.RowIndex].Cells[info.ColumnIndex];
                    empiricalDataGrid.ContextMenuStrip = empiricalDataGridCellContextMenuStrip;
                    empiricalDataGrid.ContextMenuStrip.Show(empiricalDataGrid, new Point(e.X, e.Y));
                }
                else
                if (info.Type == DataGridViewHitTestType.RowHeader &&
                    info.RowIndex >= 0 &&
                    info.RowIndex <= GetPhCalibrationTableLastRowIndex())
                {
                    empiricalDataGrid.EndEdit(); // Force postValidation

                    if (!empiricalDataGrid.Rows[info.RowIndex].Selected)
                    {
                        empiricalDataGrid.ClearSelection();
                        empiricalDataGrid.Rows[info.RowIndex].Selected = true;
                    }
                    else
                    if (empiricalDataGrid.Rows[empiricalDataGrid.Rows.Count - 1].Selected &&
                        empiricalDataGrid.Rows.Count - 1 > GetPhCalibrationTableLastRowIndex())
                        empiricalDataGrid.Rows[empiricalDataGrid.Rows.Count - 1].Selected = false;

                    empiricalDataGrid.ContextMenuStrip = empiricalDataGridRowContextMenuStrip;
                    empiricalDataGrid.ContextMenuStrip.Show(empiricalDataGrid, new Point(e.X, e.Y));
                }
                else
                if (info.Type == DataGridViewHitTestType.RowHeader &&
                    info.RowIndex > GetPhCalibrationTableLastRowIndex())
                {
                    InsertRowsMenuItem.Enabled = false;
                    DeleteRowsMenuItem.Enabled = false;
                    CutRowsMenuItem.Enabled = false;
                    CopyRowsMenuItem.Enabled = false;

                    empiricalDataGrid.EndEdit(); // Force postValidation
                    empiricalDataGrid.ClearSelection();

                    empiricalDataGrid.Rows[empiricalDataGrid.Rows.Count - 1].Selected = true;

                    empiricalDataGrid.ContextMenuStrip = empiricalDataGridRowContextMenuStrip;
                    empiricalDataGrid.ContextMenuStrip.Show(empiricalDataGrid, new Point(e.X, e.Y));
                }
            }
        }

        //
        //  RepeatFieldMenuItem_Click
        //

        /// <summary>
        /// Summary of RepeatFieldMenuItem_Click.
        /// </summary>
        /// <param name="sender">The data grid context menu strip.</param>
        /// <param name="e">The event arguments.</param>
        protected void RepeatFieldMenuItem_Click(object sender, EventArgs e)
        {
            // Writes the current cell's displayed text into the same column of every filled row
            // from the current row down; for example, 7.50 in row 2's pH cell is copied to rows 2
            // through the last filled row.
            string cell = empiricalDataGrid.CurrentCell.FormattedValue.ToString();
            int rowIndex = empiricalDataGrid.CurrentCell.RowIndex;
            int columnIndex = empiricalDataGrid.CurrentCell.ColumnIndex;

            for (int r = rowIndex; r <= GetPhCalibrationTableLastRowIndex(); ++r)
                empiricalDataGrid.Rows[r].Cells[columnIndex].Value = cell;
        }

        //
        //  CopyFieldMenuItem_Click
        //

        /// <summary>
        /// Summary of CopyFieldMenuItem_Click.
        /// </summary>
        /// <param name="sender">The data grid context menu strip.</param>
        /// <param name="e">The event arguments.</param>
        protected void CopyFieldMenuItem_Click(object sender, EventArgs e)
        {
            // Keeps the displayed text, so the paste gets the same formatting.
            empiricalDataGridCopiedCell = empiricalDataGrid.CurrentCell.FormattedValue.ToString();
        }

        //
        //  PasteFieldMenuItem_Click
        //

        /// <summary>
        /// Summary of PasteFieldMenuItem_Click.
        /// </summary>
        /// <param name="sender">The data grid context menu strip.</param>
        /// <param name="e">The event arguments.</param>
        protected void PasteFieldMenuItem_Click(object sender, EventArgs e)
        {
            // The pasted text is reformatted like a typed edit.
            if (empiricalDataGridCopiedCell.Length > 0)
            {
                empiricalDataGrid.CurrentCell.Value = empiricalDataGridCopiedCell;

                FormatEmpiricalDataGridCellConents(empiricalDataGrid.CurrentCell.RowIndex, empiricalDataGrid.CurrentCell.ColumnIndex);
            }
        }

        //
        //  InsertRowsMenuItem_Click
        //

        /// <summary>
        /// Summary of InsertRowsMenuItem_Click.
        /// </summary>
        /// <param name="sender">The data grid context menu strip.</param>
        /// <param name="e">The event arguments.</param>
        protected void InsertRowsMenuItem_Click(object sender, EventArgs e)
        {
            // The loop keeps the largest selected row index; with no rows selected it stays 0.
            int lowestSelectedRowIndex = 0;

            foreach (DataGridViewRow row in empiricalDataGrid.SelectedRows)
            {
                if (row.Index > lowestSelectedRowIndex)
                    lowestSelectedRowIndex = row.Index;
            }

            // The new row copies that row's displayed values and is inserted at its index, so the
            // copy appears just above it: with rows 3 and 5 selected, a copy of row 5 goes in at 5
            // and the original moves to 6.
            DataGridViewRow insertedRow = new DataGridViewRow();
            insertedRow.CreateCells(empiricalDataGrid);

            for (int column = 0; column < 5; ++column)
                insertedRow.Cells[column].Value = empiricalDataGrid.Rows[lowestSelectedRowIndex].Cells[column].FormattedValue;

            empiricalDataGrid.Rows.Insert(lowestSelectedRowIndex, insertedRow);

            UpdatePhCalibrationTableRowNumbers();

            empiricalDataGrid.ClearSelection();
        }

        //
        //  DeleteRowsMenuItem_Click
        //

        /// <summary>
        /// Summary of DeleteRowsMenuItem_Click.
        /// </summary>
        /// <param name="sender">The data grid context menu strip.</param>
        /// <param name="e">The event arguments.</param>
        protected void DeleteRowsMenuItem_Click(object sender, EventArgs e)
        {
            // Removes every selected row; the header numbers are then redone.
            foreach (DataGridViewRow row in empiricalDataGrid.SelectedRows)
                empiricalDataGrid.Rows.Remove(row);

            UpdatePhCalibrationTableRowNumbers();
        }

        //
        //  CutRowsMenuItem_Click
        //

        /// <summary>
        /// Summary of CutRowsMenuItem_Click.
        /// </summary>
        /// <param name="sender">The data grid context menu strip.</param>
        /// <param name="e">The event arguments.</param>
        protected void CutRowsMenuItem_Click(object sender, EventArgs e)
        {
            // Replaces the row clipboard with detached copies of the selected rows' displayed
            // values, in the order SelectedRows lists them, and then removes those rows.
            empiricalDataGridCopiedRows.Clear();

            foreach (DataGridViewRow row in empiricalDataGrid.SelectedRows)
            {
                DataGridViewRow newRow = new DataGridViewRow();
                newRow.CreateCells(empiricalDataGrid);
                for (int columnIndex = 0; columnIndex < 5; ++columnIndex)
                    newRow.Cells[columnIndex].Value = row.Cells[columnIndex].FormattedValue;
                empiricalDataGridCopiedRows.Add(newRow);
            }

            foreach (DataGridViewRow row in empiricalDataGrid.SelectedRows)
                empiricalDataGrid.Rows.Remove(row);

            UpdatePhCalibrationTableRowNumbers();
        }

        //
        //  CopyRowsMenuItem_Click
        //

        /// <summary>
        /// Summary of CopyRowsMenuItem_Click.
        /// </summary>
        /// <param name="sender">The data grid context menu strip.</param>
        /// <param name="e">The event arguments.</param>
        protected void CopyRowsMenuItem_Click(object sender, EventArgs e)
        {
            // Same copying as Cut, without removing anything; the selection is then cleared.
            empiricalDataGridCopiedRows.Clear();

            foreach (DataGridViewRow row in empiricalDataGrid.SelectedRows)
            {
                DataGridViewRow newRow = new DataGridViewRow();
                newRow.CreateCells(empiricalDataGrid);
                for (int columnIndex = 0; columnIndex < 5; ++columnIndex)
                    newRow.Cells[columnIndex].Value = row.Cells[columnIndex].FormattedValue;
                empiricalDataGridCopiedRows.Add(newRow);
            }

            empiricalDataGrid.ClearSelection();
        }

        //
        //  PasteRowsMenuItem_Click
        //

        /// <summary>
        /// Summary of PasteRowsMenuItem_Click.
        /// </summary>
        /// <param name="sender">The data grid context menu strip.</param>
        /// <param name="e">The event arguments.</param>
        protected void PasteRowsMenuItem_Click(object sender, EventArgs e)
        {
            // The insert point is the largest selected index, or 0 with no selection, as in
            // Insert.
            int lowestSelectedRowIndex = 0;

            foreach (DataGridViewRow row in empiricalDataGrid.SelectedRows)
            {
                if (row.Index > lowestSelectedRowIndex)
                    lowestSelectedRowIndex = row.Index;
            }

            // Each copied row is inserted at the same index, so each one pushes the previous one
            // down and the block ends up in reverse: pasting [A, B] at 4 gives B, A, then the old
            // row 4. New rows are created on each paste so the clipboard stays reusable.
            foreach (DataGridViewRow row in empiricalDataGridCopiedRows)
            {
                DataGridViewRow newRow = new DataGridViewRow();
                newRow.CreateCells(empiricalDataGrid);
                for (int columnIndex = 0; columnIndex < 5; ++columnIndex)
                    newRow.Cells[columnIndex].Value = row.Cells[columnIndex].Value;
                empiricalDataGrid.Rows.Insert(lowestSelectedRowIndex, newRow);
            }

            UpdatePhCalibrationTableRowNumbers();

            empiricalDataGrid.ClearSelection();
        }

        //
        //  empiricalDataGrid_Leave
        //

        /// <summary>
        /// Default Leave event handler for the empirical data grid.
        /// </summary>
        protected void empiricalDataGrid_Leave(object sender, EventArgs e)
        {
            // Drops the selection when focus leaves the grid.
            empiricalDataGrid.ClearSelection();
        }

        //
        //  empiricalDataGrid_SortCompare
        //

        /// <summary>
        /// Default SortCompare event handler for the empirical data grid.
        /// </summary>
        protected void empiricalDataGrid_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            // Every column is set to NotSortable, and this handler deals only with column 2: it
            // compares percent salt numerically and, when those are equal, percent base. Salt 25
            // versus 25 with base 10 versus 18 gives -1. For other columns Handled stays false and
            // the grid's default comparison applies.
            if (e.Column.Index != 2)
                return;

            float fieldValue1 = Convert.ToSingle((string)empiricalDataGrid.Rows[e.RowIndex1].Cells[2].FormattedValue,
                AcquityResources.numericFormat);
            float fieldValue2 = Convert.ToSingle((string)empiricalDataGrid.Rows[e.RowIndex2].Cells[2].FormattedValue,
                AcquityResources.numericFormat);

            if (fieldValue1 < fieldValue2)
                e.SortResult = -1;
            else
            if (fieldValue1 > fieldValue2)
                e.SortResult = 1;
            else
                e.SortResult = 0;

            if (e.SortResult == 0)
            {
                fieldValue1 = Convert.ToSingle((string)empiricalDataGrid.Rows[e.RowIndex1].Cells[1].FormattedValue,
                    AcquityResources.numericFormat);
                fieldValue2 = Convert.ToSingle((string)empiricalDataGrid.Rows[e.RowIndex2].Cells[1].FormattedValue,
                    AcquityResources.numericFormat);

                if (fieldValue1 < fieldValue2)
                    e.SortResult = -1;
                else
                if (fieldValue1 > fieldValue2)
                    e.SortResult = 1;
                else
                    e.SortResult = 0;
            }

            e.Handled = true;
        }

        //
        //  AskToSaveSolventToLibrary
        //

        /// <summary>
        /// Asks the user whether a new solvent should be saved to the library or if the changes to an existing one should be saved.
        /// </summary>
        /// <param name="solvent">The solvent.</param>
        /// <param name="reverting">if set to <c>true</c> we are reverting to another solvent.</param>
        /// <param name="selectingDifferent">if set to <c>true</c> we are selecting a different solvent.</param>
        /// <returns>true if the answer is Yes; otherwise false.</returns>
        protected bool AskToSaveSolventToLibrary(Solvent solvent, bool reverting, bool selectingDifferent)
        {
            // An unnamed solvent needs no prompt and counts as Yes.
            if (solvent.Name.Length == 0)
                return true;

            DialogResult result;

            String question_Revert;
            String question_SaveDiffering;
            String question_SaveNew;

            // The slot is found by reference comparison with the four stored solvents, and that
            // picks the resource keys for the prompt; a solvent that is in no slot returns false
            // without asking.
            if (solvent == acidSolvent)
            {
                question_Revert = "Question_RevertAcid";
                question_SaveDiffering = "Question_SaveDifferingAcid";
                question_SaveNew = "Question_SaveNewAcid";
            }
            else
            if (solvent == baseSolvent)
            {
                question_Revert = "Question_RevertBase";
                question_SaveDiffering = "Question_SaveDifferingBase";
                question_SaveNew = "Question_SaveNewBase";
            }
            else
            if (solvent == saltOrOrganicSolvent)
            {
                if (IsOrganicGradient)
                {
                    question_Revert = "Question_RevertOrganic";
                    question_SaveDiffering = "Question_SaveDifferingOrganic";
                    question_SaveNew = "Question_SaveNewOrganic";
                }
                else
                {
                    question_Revert = "Question_RevertSalt";
                    question_SaveDiffering = "Question_SaveDifferingSalt";
                    question_SaveNew = "Question_SaveNewSalt";
                }
            }
            else
            if (solvent == aqueousSolvent)
            {
                question_Revert = "Question_RevertAqueous";
                question_SaveDiffering = "Question_SaveDifferingAqueous";
                question_SaveNew = "Question_SaveNewAqueous";
            }
            else
                return false;

            // If both flags are set, the revert prompt is used; with neither flag, the save-new
            // prompt is used.
            if (reverting)
            {
                result = Sol.SolMessageBox.Show
                    (1.5f,
                    Resources.GetString(question_Revert),
                    Resources.GetString("BufferSystemDetails"),
                    MessageBoxButtons.YesNo,
                    Sol.SolMessageBox.MessageType.Ask,
                    BackColor);
            }
            else
            if (selectingDifferent)
            {
                result = Sol.SolMessageBox.Show
                    (1.5f,
                    Resources.GetString(question_SaveDiffering),
                    Resources.GetString("BufferSystemDetails"),
                    MessageBoxButtons.YesNo,
                    Sol.SolMessageBox.MessageType.Ask,
                    BackColor);
            }
            else
            {
                result = Sol.SolMessageBox.Show
                    (1.5f,
                    Resources.GetString(question_SaveNew),
                    Resources.GetString("BufferSystemDetails"),
                    MessageBoxButtons.YesNo,
                    Sol.SolMessageBox.MessageType.Ask,
                    BackColor);
            }

            // Only a Yes answer returns true; this method shows the prompt and saves nothing
            // itself.
            if (result == DialogResult.Yes)
                return true;

            return false;
        }

        //
        //  ShowSolventDetailsForm
        //

        /// <summary>
        /// Shows the solvent details form.
        /// </summary>
        /// <param name="dropDownBox">The drop down box.</param>
        /// <param name="solvent">The solvent.</param>
        /// <returns>true if the form was shown; otherwise false.</returns>
        protected bool ShowSolventDetailsForm(ConsoleDropdown dropDownBox, Solvent solvent)
        {
            try
            {
                SolventDetailsForm dialog = new SolventDetailsForm();
                dialog.SetBackgroundColor(BackColor);

                // An empty or "New..." box starts the dialog on a fresh solvent of the slot's type
                // with the localized default name; otherwise it gets a clone, so edits made in the
                // dialog reach the slot only on OK.
                if (dropDownBox.Text == string.Empty || dropDownBox.Text == Resources.GetString("NewDotDotDot"))
                {
                    Solvent newSolvent = new Solvent();
                    newSolvent.Type = SolventTypeFromDropDown(dropDownBox);

                    string name = null;
                    if (dropDownBox == acidDropDownBox) name = "NewAcidName";
                    else if (dropDownBox == baseDropDownBox) name = "NewBaseName";
                    else if (dropDownBox == saltOrOrganicDropDownBox) name = IsOrganicGradient ? "NewOrganicName" : "NewSaltName";
                    else if (dropDownBox == aqueousDropDownBox) name = "NewAqueousName";
                    // The name key is null only for a box that is not one of the four.
                    if (name != null)
                    {
                        newSolvent.Name = Resources.GetString(name);
                        dialog.SetSolvent(newSolvent);
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    dialog.SetSolvent((Solvent)solvent.Clone());
                }

                DialogResult result = dialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    Solvent newSolvent = dialog.GetSolvent();

                    if (newSolvent != null)
                    {
                        // On OK the edited solvent takes the slot, and it is added to the library
                        // only if no solvent of that name exists there yet.
                        solvent = ReplaceSolvent(dropDownBox, newSolvent);

                        if (solventManager.GetSolventByName(solvent.Name) == null)
                            solventManager.AddSolvent(solvent, false);
                    }
                }

                // Shows the slot's concentration, or 0 when the solvent is unnamed.
                ConsoleTextBox2 box = ConcentrationBoxFromDropDown(dropDownBox);
                if (box != null)
                    box.Value = solvent.Name.Length > 0 ? solvent.Concentration : 0;

                PopulateSolventDropDownBox(dropDownBox, true);

                // Returns true whether the dialog was accepted or cancelled.
                return true;
            }
            catch (Exception)
            {
            }

            return false;
        }

        //
        //  ShowSolventLibraryForm
        //

        /// <summary>
        /// Shows the solvent library form.
        /// </summary>
        /// <param name="filter">The filter.</param>
        protected void ShowSolventLibraryForm(string filter)
        {
            // Hands the filter to SolventManager, which shows the library.
            solventManager.ShowSolventLibraryForm(filter);
        }

        //
        //  FormatEmpiricalDataGridCellConents
        //

        /// <summary>
        /// Format the contents of the empirical data grid cell.
        /// </summary>
        /// <param name="rowIndex">The row index.</param>
        /// <param name="columnIndex">The column index.</param>
        /// <returns>true if the cell contents are formatted properly; otherwise false.</returns>
        protected bool FormatEmpiricalDataGridCellConents(int rowIndex, int columnIndex)
        {
            try
            {
                DataGridViewRow row = empiricalDataGrid.Rows[rowIndex];
                // Parses the displayed text and writes it back with one decimal for percent
                // columns and two for pH, so 55 becomes 55.0 and 7 becomes 7.00. An empty or
                // non-numeric cell throws, returns false and stays as it is.
                float cellValue = Convert.ToSingle((string)row.Cells[columnIndex].FormattedValue,
                    AcquityResources.numericFormat);
                if (columnIndex >= 0 && columnIndex <= 3)
                    row.Cells[columnIndex].Value = cellValue.ToString("F1", AcquityResources.NumericFormat);
                else
                    row.Cells[columnIndex].Value = cellValue.ToString("F2", AcquityResources.NumericFormat);

                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        //
        //  IsSolventModified
        //

        /// <summary>
        /// Gets and sets the whether the solvent has been modified.
        /// </summary>
        /// <value>true if modified; false otherwise.</value>
        public bool IsSolventModified
        {
            get
            {
                return isSolventModified;
            }

            set
            {
                // The flag is stored before anything else, so reads are correct even when no
                // buffer system is loaded yet.
                isSolventModified = value;

                if (bufferSystemSolvent == null)
                    return;

                // The parent form's title is the localized details title plus the "Modified" text
                // while the flag is set. Once a buffer system is loaded the control must be inside
                // a form, and the title is written only when it differs.
                string formTitle = Resources.GetString("BufferSystemDetails");

                if (isSolventModified)
                    formTitle = formTitle + " " + Resources.GetString("Modified");

                if (ParentForm.Text != formTitle)
                    ParentForm.Text = formTitle;
            }
        }

        //
        //  AreControlValuesValid
        //

        /// <summary>
        /// Verifies that the controls have acceptable values.
        /// </summary>
        /// <returns>true if they are acceptable; otherwise false.</returns>
        protected bool AreControlValuesValid()
        {
            try
            {
                // The checks run in order; the first failure shows its message, focuses the
                // offending control and returns false.
                if (string.IsNullOrEmpty(nameTextBox.Text))
                {
                    Sol.SolMessageBox.Show(1, Resources.GetString("Error_NameMissing"), Resources.GetString("BufferSystemDetails"),
                              MessageBoxButtons.OK, Sol.SolMessageBox.MessageType.Error, BackColor);

                    nameTextBox.Focus();
                    return false;
                }

                // A rename must not collide with any library solvent's name; a new SolventManager
                // instance is used for this lookup.
                renamed = bufferSystemSolvent.Name != nameTextBox.Text;

                if (Renamed)
                {
                    SolventManager solventManager = new SolventManager();
                    Solvent bufferSolvent = solventManager.GetSolventByName(nameTextBox.Text);
                    if (bufferSolvent != null)
                    {
                        Sol.SolMessageBox.Show(1, Resources.GetString("Error_NameExists"), Resources.GetString("SolventDetails"),
                                  MessageBoxButtons.OK, Sol.SolMessageBox.MessageType.Error, BackColor);

                        nameTextBox.Focus();
                        return false;
                    }
                }

                // The default new-buffer name cannot be kept.
                if (nameTextBox.Text == Resources.GetString("NewBufferSystemName"))
                {
                    Sol.SolMessageBox.Show(1, Resources.GetString("Error_NameInvalid"), Resources.GetString("BufferSystemDetails"),
                              MessageBoxButtons.OK, Sol.SolMessageBox.MessageType.Error, BackColor);

                    nameTextBox.Focus();
                    return false;
                }

                if (string.IsNullOrEmpty(bufferConcentrationTextBox.Text))
                {
                    Sol.SolMessageBox.Show(1, Resources.GetString("Error_ConcentrationMissing"), Resources.GetString("BufferSystemDetails"),
                              MessageBoxButtons.OK, Sol.SolMessageBox.MessageType.Error, BackColor);

                    bufferConcentrationTextBox.Focus();
                    return false;
                }

                if (string.IsNullOrEmpty(acidDropDownBox.Text))
                {
                    Sol.SolMessageBox.Show(1, Resources.GetString("Error_AcidMissing"), Resources.GetString("BufferSystemDetails"),
                              MessageBoxButtons.OK, Sol.SolMessageBox.MessageType.Error, BackColor);

                    acidDropDownBox.Focus();
                    return false;
                }

                if (string.IsNullOrEmpty(baseDropDownBox.Text))
                {
                    Sol.SolMessageBox.Show(1, Resources.GetString("Error_BaseMissing"), Resources.GetString("BufferSystemDetails"),
                              MessageBoxButtons.OK, Sol.SolMessageBox.MessageType.Error, BackColor);

                    baseDropDownBox.Focus();
                    return false;
                }

                if (string.IsNullOrEmpty(saltOrOrganicDropDownBox.Text))
                {
                    String errorId = Resources.GetString(IsOrganicGradient ? "Error_OrganicMissing" : "Error_SaltMissing");
                    Sol.SolMessageBox.Show(1, errorId, Resources.GetString("BufferSystemDetails"),
                              MessageBoxButtons.OK, Sol.SolMessageBox.MessageType.Error, BackColor);

                    saltOrOrganicDropDownBox.Focus();
                    return false;
                }

                if (string.IsNullOrEmpty(aqueousDropDownBox.Text))
                {
                    Sol.SolMessageBox.Show(1, Resources.GetString("Error_AqueousMissing"), Resources.GetString("BufferSystemDetails"),
                              MessageBoxButtons.OK, Sol.SolMessageBox.MessageType.Error, BackColor);

                    aqueousDropDownBox.Focus();
                    return false;
                }

                // The buffer concentration may not exceed either the acid or the base
                // concentration; buffer 20 with acid 10 is rejected.
                if (bufferConcentrationTextBox.Value > acidConcentrationTextBox.Value
                    || bufferConcentrationTextBox.Value > baseConcentrationTextBox.Value)
                {
                    Sol.SolMessageBox.Show(1.5f, Resources.GetString("Error_ConcentrationInvalid"), Resources.GetString("BufferSystemDetails"),
                              MessageBoxButtons.OK, Sol.SolMessageBox.MessageType.Error, BackColor);

                    bufferConcentrationTextBox.Focus();
                    return false;
                }

                if (string.IsNullOrEmpty(pkaTextBox.Text))
                {
                    Sol.SolMessageBox.Show(1, Resources.GetString("Error_PkaMissing"), Resources.GetString("BufferSystemDetails"),
                              MessageBoxButtons.OK, Sol.SolMessageBox.MessageType.Error, BackColor);

                    pkaTextBox.Focus();
                    return false;
                }

                // Empirical mode needs at least one filled row. The row checks below run in either
                // mode.
                if (empiricalDataRadioButton.Checked
                    && GetPhCalibrationTableLastRowIndex() < 0)
                {
                    Sol.SolMessageBox.Show(2, Resources.GetString("Error_PhCalibrationTableEmpty"), Resources.GetString("BufferSystemDetails"),
                              MessageBoxButtons.OK, Sol.SolMessageBox.MessageType.Error, BackColor);

                    empiricalDataGrid.Focus();
                    return false;
                }

                // Each filled row must have percentages from 0 to 100, pH from 2 to 12, four
                // percentages adding up to within 0.05 of 100, and acid concentration times
                // percent acid / 100 plus base concentration times percent base / 100 within 0.01
                // of the buffer concentration. For example, acid 100 and base 100 with buffer 20
                // allow 2/18 and 10/10 splits.
                for (int lastValidRowIndex = 0; lastValidRowIndex <= GetPhCalibrationTableLastRowIndex(); ++lastValidRowIndex)
                {
                    // The flags start out true, so a cell that fails to parse, and every check
                    // after it, counts as invalid.
                    bool invalidPercentAcid = true;
                    bool invalidPercentBase = true;
                    bool invalidPercentSalt = true;
                    bool invalidPercentAqueous = true;
                    bool invalidPh = true;
                    bool invalidPercentSum = true;
                    bool invalidConcentrationSum = true;

                    try
                    {
                        float percentAcidValue = Convert.ToSingle((string)empiricalDataGrid.Rows[lastValidRowIndex].Cells[0].FormattedValue,
                            AcquityResources.numericFormat);
                        invalidPercentAcid = percentAcidValue < 0 || percentAcidValue > 100;
                        float percentBaseValue = Convert.ToSingle((string)empiricalDataGrid.Rows[lastValidRowIndex].Cells[1].FormattedValue,
                            AcquityResources.numericFormat);
                        invalidPercentBase = percentBaseValue < 0 || percentBaseValue > 100;
                        float percentSaltValue = Convert.ToSingle((string)empiricalDataGrid.Rows[lastValidRowIndex].Cells[2].FormattedValue,
                            AcquityResources.numericFormat);
                        invalidPercentSalt = percentSaltValue < 0 || percentSaltValue > 100;
                        float percentAqueousValue = Convert.ToSingle((string)empiricalDataGrid.Rows[lastValidRowIndex].Cells[3].FormattedValue,
                            AcquityResources.numericFormat);
                        invalidPercentAqueous = percentAqueousValue < 0 || percentAqueousValue > 100;
                        float phValue = Convert.ToSingle((string)empiricalDataGrid.Rows[lastValidRowIndex].Cells[4].FormattedValue,
                            AcquityResources.numericFormat);
                        invalidPh = phValue < minimumPh || phValue > maximumPh;

                        invalidPercentSum = (Math.Abs((percentAcidValue + percentBaseValue + percentSaltValue + percentAqueousValue) - 100) >= 0.05f);

                        invalidConcentrationSum =
                            (Math.Abs((acidConcentrationTextBox.Value * (percentAcidValue / 100)) +
                            (baseConcentrationTextBox.Value * (percentBaseValue / 100)) -
                            bufferConcentrationTextBox.Value) >= 0.01);
                    }
                    catch (Exception)
                    {
                    }

                    if (invalidPercentAcid || invalidPercentBase || invalidPercentSalt || invalidPercentAqueous || invalidPh
                        || invalidPercentSum || invalidConcentrationSum)
                    {
                        // The first bad row is scrolled into view, and the first failing check
                        // picks the cell to select.
                        empiricalDataGrid.FirstDisplayedScrollingRowIndex = lastValidRowIndex;
                        empiricalDataGrid.Refresh();

                        if (invalidPercentAcid)
                        {
                            empiricalDataGrid.CurrentCell = empiricalDataGrid.Rows[lastValidRowIndex].Cells[0];
                            empiricalDataGrid.Rows[lastValidRowIndex].Cells[0].Selected = true;
                        }
                        else
                        if (invalidPercentBase)
                        {
                            empiricalDataGrid.CurrentCell = empiricalDataGrid.Rows[lastValidRowIndex].Cells[1];
                            empiricalDataGrid.Rows[lastValidRowIndex].Cells[1].Selected = true;
                        }
                        else
                        if (invalidPercentSalt)
                        {
                            empiricalDataGrid.CurrentCell = empiricalDataGrid.Rows[lastValidRowIndex].Cells[2];
                            empiricalDataGrid.Rows[lastValidRowIndex].Cells[2].Selected = true;
                        }
                        else
                        if (invalidPercentAqueous)
                        {
                            empiricalDataGrid.CurrentCell = empiricalDataGrid.Rows[lastValidRowIndex].Cells[3];
                            empiricalDataGrid.Rows[lastValidRowIndex].Cells[3].Selected = true;
                        }
                        else
                        if (invalidPh)
                        {
                            empiricalDataGrid.CurrentCell = empiricalDataGrid.Rows[lastValidRowIndex].Cells[4];
                            empiricalDataGrid.Rows[lastValidRowIndex].Cells[4].Selected = true;
                        }
                        else
                        if (invalidPercentSum)
                        {
                            // The two sum errors put text on the whole row;
                            // empiricalDataGrid_CellValidating clears it once the percentages add
                            // up again.
                            empiricalDataGrid.CurrentCell = empiricalDataGrid.Rows[lastValidRowIndex].Cells[0];
                            empiricalDataGrid.Rows[lastValidRowIndex].Selected = true;
                            empiricalDataGrid.Rows[lastValidRowIndex].ErrorText = Resources.GetString("Error_PercentagesSum");
                        }
                        else
                        if (invalidConcentrationSum)
                        {
                            empiricalDataGrid.CurrentCell = empiricalDataGrid.Rows[lastValidRowIndex].Cells[0];
                            empiricalDataGrid.Rows[lastValidRowIndex].Selected = true;
                            empiricalDataGrid.Rows[lastValidRowIndex].ErrorText = Resources.GetString("Error_ConcentrationsSum");
                        }

                        Sol.SolMessageBox.Show(2, Resources.GetString("Error_PhCalibrationTable"), Resources.GetString("BufferSystemDetails"),
                            MessageBoxButtons.OK, Sol.SolMessageBox.MessageType.Error, BackColor);

                        empiricalDataGrid.Focus();
                        return false;
                    }
                }

                return true;
            }
            catch (Exception)
            {
            }

            return false;
        }

        //
        //  GetSolvents
        //

        /// <summary>
        /// Get the solvents.
        /// </summary>
        /// <param name="_bufferSystemSolvent">The buffer system solvent.</param>
        /// <param name="_acidSolvent">The acid solvent.</param>
        /// <param name="_baseSolvent">The base solvent.</param>
        /// <param name="_saltOrOrganicSolvent">The salt or organic solvent.</param>
        /// <param name="_aqueousSolvent">The aqueous solvent.</param>
        public void GetSolvents(out BufferSystemSolvent _bufferSystemSolvent, 
            out Solvent _acidSolvent, out Solvent _baseSolvent, out Solvent _saltOrOrganicSolvent, out Solvent _aqueousSolvent)
        {
            // Every output is null unless validation and the copy back both succeed, so a null
            // buffer system tells the caller it failed.
            _bufferSystemSolvent = null;
            _acidSolvent = null;
            _baseSolvent = null;
            _saltOrOrganicSolvent = null;
            _aqueousSolvent = null;

            try
            {
                if (!AreControlValuesValid())
                    return;

                if (!CopyDataFromControlsToSolvents())
                    return;

                // Hands back the same objects SetSolvents received or the slots now hold, after
                // CopyDataFromControlsToSolvents has updated the buffer system in place.
                _bufferSystemSolvent = bufferSystemSolvent;
                _acidSolvent = acidSolvent;
                _baseSolvent = baseSolvent;
                _saltOrOrganicSolvent = saltOrOrganicSolvent;
                _aqueousSolvent = aqueousSolvent;
            }
            catch (Exception)
            {
            }
        }
    
        //
        //  CopyDataFromControlsToSolvents
        //

        /// <summary>
        /// Copy the data from the controls to the solvents.
        /// </summary>
        /// <returns>true if the data is copied; otherwise false.</returns>
        protected bool CopyDataFromControlsToSolvents()
        {
            try
            {
                // bufferSystemSolvent

                renamed = bufferSystemSolvent.Name != nameTextBox.Text;

                // The buffer concentration is cast to int, which drops any fractional part.
                bufferSystemSolvent.Name = nameTextBox.Text;
                bufferSystemSolvent.Concentration = (int)bufferConcentrationTextBox.Value;
                // The component names are taken from the current slot objects; a null slot throws
                // and the method returns false.
                bufferSystemSolvent.AcidName = acidSolvent.Name;
                bufferSystemSolvent.BaseName = baseSolvent.Name;
                bufferSystemSolvent.SaltOrOrganicName = saltOrOrganicSolvent.Name;
                bufferSystemSolvent.AqueousName = aqueousSolvent.Name;
                bufferSystemSolvent.Comment = commentTextBox.Text;
                bufferSystemSolvent.UsePka = pkaRadioButton.Checked;
                // The pKa is parsed from the box's text with the same numeric format used for the
                // grid.
                bufferSystemSolvent.Pka = Convert.ToSingle(pkaTextBox.Text, AcquityResources.numericFormat);

                List<BufferSystemSolvent.PhCalibrationTableRow> phCalibrationTable = new List<BufferSystemSolvent.PhCalibrationTableRow>();
                // Only filled rows are saved; the new stored list replaces the old one.
                int rowCount = GetPhCalibrationTableLastRowIndex() + 1;
                for (int i = 0; i < rowCount; ++i)
                {
                    BufferSystemSolvent.PhCalibrationTableRow row = new BufferSystemSolvent.PhCalibrationTableRow();
                    row.percentAcid = Convert.ToSingle((string)empiricalDataGrid.Rows[i].Cells[0].FormattedValue,
                        AcquityResources.numericFormat);
                    row.percentBase = Convert.ToSingle((string)empiricalDataGrid.Rows[i].Cells[1].FormattedValue,
                        AcquityResources.numericFormat);
                    row.percentSalt = Convert.ToSingle((string)empiricalDataGrid.Rows[i].Cells[2].FormattedValue,
                        AcquityResources.numericFormat);
                    row.percentAqueous = Convert.ToSingle((string)empiricalDataGrid.Rows[i].Cells[3].FormattedValue,
                        AcquityResources.numericFormat);
                    row.ph = Convert.ToSingle((string)empiricalDataGrid.Rows[i].Cells[4].FormattedValue,
                        AcquityResources.numericFormat);
                    phCalibrationTable.Add(row);
                }
                bufferSystemSolvent.PhCalibrationTable = phCalibrationTable;

                // The organic radio button decides the stored mode.
                bufferSystemSolvent.UseOrganic = organicRadioButton.Checked;
                return true;
            }
            catch (Exception)
            {
            }

            return false;
        }

        //
        //  RefreshSolventDropDownBoxes
        //

        /// <summary>
        /// Refresh the solvent drop down boxes.
        /// </summary>
        public void RefreshSolventDropDownBoxes()
        {
            // Lets the owner refill all four boxes, keeping the prefixed entries, after something
            // outside this control changes the library.
            PopulateSolventDropDownBoxes(true);
        }

        //
        //  SetBackgroundColor
        //

        /// <summary>
        /// Sets the background color.
        /// </summary>
        /// <param name="color">The color.</param>
        public void SetBackgroundColor(Color color)
        {
            BackColor = color;

            foreach (Control control in Controls)
                SetControlBackgroundColor(control, color);
        }

        //
        //  SetControlBackgroundColor
        //

        protected void SetControlBackgroundColor(Control control, Color color)
        {
            // Buttons, labels and radio buttons take the colour and stop; a group box takes it and
            // its children are visited; for a grid only the background area changes. Other
            // controls, such as text boxes and drop-downs, keep their own colour, but their
            // children are still visited.
            if (control is ConsoleButton || control is ConsoleLabel || control is ConsoleRadioButton)
            {
                control.BackColor = color;
                return;
            }
            else
            if (control is ConsoleGroupBox)
                control.BackColor = color;
            else
            if (control is DataGridView)
            {
                ((DataGridView)control).BackgroundColor = color;
                return;
            }

            foreach (Control childControl in control.Controls)
                SetControlBackgroundColor(childControl, color);
        }

        //
        //  Renamed
        //

        /// <summary>
        /// Gets the indicator that the buffer system was renamed.
        /// </summary>
        public bool Renamed
        {
            get { return renamed; }
        }

        #endregion

        #region Event handlers

        //
        //  acidDetailsButton_Paint
        //

        private void acidDetailsButton_Paint(object sender, PaintEventArgs e)
        {
            // Fills the button inside a 2-pixel border with its back colour, then draws the image
            // centred and moved 1 pixel up and left. A 16 by 16 image on the 24 by 22 button lands
            // at (3, 2).
            SolidBrush brush = new SolidBrush(acidDetailsButton.BackColor);
            Rectangle rect = new Rectangle(2, 2, acidDetailsButton.Width - 4, acidDetailsButton.Height - 4);
            e.Graphics.FillRectangle(brush, rect);

            int centerX = (acidDetailsButton.Width - acidDetailsButton.Image.Width) / 2 - 1;
            int centerY = (acidDetailsButton.Height - acidDetailsButton.Image.Height) / 2 - 1;
            e.Graphics.DrawImage(acidDetailsButton.Image, centerX, centerY);
        }

        //
        //  baseDetailsButton_Paint
        //

        private void baseDetailsButton_Paint(object sender, PaintEventArgs e)
        {
            // Same drawing as the acid button, for the base button.
            SolidBrush brush = new SolidBrush(baseDetailsButton.BackColor);
            Rectangle rect = new Rectangle(2, 2, baseDetailsButton.Width - 4, baseDetailsButton.Height - 4);
            e.Graphics.FillRectangle(brush, rect);

            int centerX = (baseDetailsButton.Width - baseDetailsButton.Image.Width) / 2 - 1;
            int centerY = (baseDetailsButton.Height - baseDetailsButton.Image.Height) / 2 - 1;
            e.Graphics.DrawImage(baseDetailsButton.Image, centerX, centerY);
        }

        //
        //  saltDetailsButton_Paint
        //

        private void saltDetailsButton_Paint(object sender, PaintEventArgs e)
        {
            // Same drawing for the salt or organic button.
            SolidBrush brush = new SolidBrush(saltOrOrganicDetailsButton.BackColor);
            Rectangle rect = new Rectangle(2, 2, saltOrOrganicDetailsButton.Width - 4, saltOrOrganicDetailsButton.Height - 4);
            e.Graphics.FillRectangle(brush, rect);

            int centerX = (saltOrOrganicDetailsButton.Width - saltOrOrganicDetailsButton.Image.Width) / 2 - 1;
            int centerY = (saltOrOrganicDetailsButton.Height - saltOrOrganicDetailsButton.Image.Height) / 2 - 1;
            e.Graphics.DrawImage(saltOrOrganicDetailsButton.Image, centerX, centerY);
        }

        //
        //  aqueousDetailsButton_Paint
        //

        private void aqueousDetailsButton_Paint(object sender, PaintEventArgs e)
        {
            // Same drawing for the aqueous button.
            SolidBrush brush = new SolidBrush(aqueousDetailsButton.BackColor);
            Rectangle rect = new Rectangle(2, 2, aqueousDetailsButton.Width - 4, aqueousDetailsButton.Height - 4);
            e.Graphics.FillRectangle(brush, rect);

            int centerX = (aqueousDetailsButton.Width - aqueousDetailsButton.Image.Width) / 2 - 1;
            int centerY = (aqueousDetailsButton.Height - aqueousDetailsButton.Image.Height) / 2 - 1;
            e.Graphics.DrawImage(aqueousDetailsButton.Image, centerX, centerY);
        }

        //
        //  solventLabel_Click
        //

        private void solventLabel_Click(object sender, EventArgs e)
        {
            // Uses the drop-down stored in the label's Tag by the constructor to open the details
            // dialog on that slot's current solvent, or on a new one.
            if (sender is ConsoleLabel && ((ConsoleLabel)sender).Tag is ConsoleDropdown)
            {
                ConsoleDropdown dropDownBox = (ConsoleDropdown)((ConsoleLabel)sender).Tag;
                Solvent solvent = SolventFromDropDown(dropDownBox);
                if (solvent != null)
                    ShowSolventDetailsForm(dropDownBox, solvent);
            }
        }

        //
        //  NeedToSaveToLibrary
        //

        protected bool NeedToSaveToLibrary(Solvent solvent)
        {
            // An unnamed solvent never needs saving; a named one does when the library has no
            // entry of that name or its entry differs.
            if (solvent.Name.Length == 0)
                return false;

            if (solventManager.GetSolventByName(solvent.Name) == null)
                return true;

            if (solventManager.SolventExistsInDatabaseButDiffers(solvent))
                return true;

            return false;
        }

        //
        //  dropDownBox_DropDown
        //

        private void dropDownBox_DropDown(object sender, EventArgs e)
        {
            // Each time a list opens it is refilled without the prefixed entry, so library changes
            // appear; a prefixed selection is therefore cleared while the list is open.
            if (sender is ConsoleDropdown)
                PopulateSolventDropDownBox((ConsoleDropdown)sender, false);
        }

        //
        //  dropDownBox_DropDownClosed
        //

        private void dropDownBox_DropDownClosed(object sender, EventArgs e)
        {
            // Selection is handled when the list closes, not on each index change.
            dropDownBox_SelectedIndexChanged(sender, e);
        }

        //
        //  ShowLibraryButtons
        //

        /// <summary>
        /// Sets whether the library buttons are shown.
        /// </summary>
        public bool ShowLibraryButtons
        {
            // Write-only: shows or hides the four library buttons together.
            set
            {
                acidDetailsButton.Visible = value;
                baseDetailsButton.Visible = value;
                saltOrOrganicDetailsButton.Visible = value;
                aqueousDetailsButton.Visible = value;
            }
        }
        
        //
        //  saltRadioButton_CheckedChanged
        //

        private void saltRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons arrive here, so one switch runs this twice. The setter writes
            // Checked back, but a RadioButton raises CheckedChanged only when the value actually
            // changes, so the nested calls stop.
            IsOrganicGradient = !saltRadioButton.Checked;
        }

        private void SetupGradientType(bool useOrganic)
        {
            // Switches the third slot's label, units label and table column 2 header between the
            // organic and salt resource strings.
            saltOrOrganicLabel.Text = Resources.GetString(useOrganic ? "BufferSystem_Label_Organic" : "BufferSystem_Label_Salt");
            saltOrOrganicConcentrationUnitsLabel.Text = Resources.GetString(useOrganic ? "BufferSystem_Units_Organic" : "BufferSystem_Units_Salt");
            saltOrOrganicDropDownBox.Items.Clear();
            // The box is refilled without the prefixed entry for the new type, so a stored solvent
            // that is not in the library is left unselected.
            PopulateSolventDropDownBox(saltOrOrganicDropDownBox, false);
            empiricalDataGrid.Columns[2].HeaderText = Resources.GetString(useOrganic ? "TableHeader_Organic" : "TableHeader_Salt");
        }

        public bool IsOrganicGradient
        {
            get { return isOrganicGradient; }
            // Setting the mode keeps both radio buttons, the labels, the third drop-down and the
            // column header in step.
            set
            {
                isOrganicGradient = value;
                organicRadioButton.Checked = isOrganicGradient;
                saltRadioButton.Checked = !isOrganicGradient;
                SetupGradientType(IsOrganicGradient);
            }
        }
        #endregion
    }

    #endregion
}
