/*
 * Edits a single Solvent: its name, concentration, viscosity, comment and up to four aliases.
 * SetSolvent must run first; it copies the solvent's values into the controls, sets up the
 * concentration field for the solvent type, locks permanent solvents and marks solvents with a
 * default new name as modified. Key presses reject reserved characters and set IsSolventModified,
 * which retitles the parent form. GetSolvent checks the name (length, reserved default names, and
 * uniqueness in the library when renamed) and the concentration, then writes the values back into
 * the same Solvent object.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Collections.Generic;
using System.Data;
using System.Xml.Schema;
using System.Xml.Serialization;

using ElveZa;
using ElveZa.Sol;

namespace ElveZa
{
    public class SolventDetailsControl : System.Windows.Forms.UserControl
    {
        #region Private Member Variables

        private ConsoleLabel nameLabel;
        private ConsoleTextBox nameTextBox;
        private ConsoleLabel commentLabel;
        private ConsoleTextBox commentTextBox;
        private ConsoleLabel concentrationLabel;
        private ConsoleTextBox concentrationTextBox;
        private ConsoleLabel concentrationUnitsLabel;
        private ConsoleLabel consoleLabel1;
        private ConsoleListView aliasList;
        private ConsoleButton addAliasButton;
        private ConsoleButton removeAliasButton;
        private ConsoleLabel viscosityLabel;
        private ConsoleTextBox viscosityTextBox;
        private ConsoleLabel viscosityUnitsLabel;

        /// <summary>
        /// Set when the name text differs from the stored name; AreControlValuesValid uses it to
        /// decide whether to check the library for the name, and Renamed exposes it.
        /// </summary>
        private bool renamed = false;

        /// <summary>
        /// The solvent being edited; GetSolvent returns this same object after updating it.
        /// </summary>
        protected Solvent solvent = null;
        protected bool isSolventModified = false;

        private IContainer components = null;

        #endregion        
        
        #region Constructors

        public SolventDetailsControl()
            : base()
        {
            InitializeComponent();

            ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Control);
        }

        #endregion

        #region Private and Protected Member Functions

        /// <summary>
        /// A null solvent returns false without changing anything; any exception also returns
        /// false.
        /// </summary>
        public bool SetSolvent(Solvent _solvent)
        {
            try
            {
                if (_solvent == null)
                    return false;

                solvent = _solvent;

                if (!CopyDataFromSolventToControls())
                    return false;

                if (!ConfigureControlsBasedOnSolvent())
                    return false;

                // Permanent solvents get a read-only name, concentration and comment.
                nameTextBox.Enabled = !solvent.Permanent;
                concentrationTextBox.Enabled = !solvent.Permanent;
                commentTextBox.Enabled = !solvent.Permanent;

                // itializ isSolventModified flag when a new solvent created to true
                IsSolventModified = solvent.Name == Resources.GetString("NewAcidName") ||
                    solvent.Name == Resources.GetString("NewBaseName") ||
                    solvent.Name == Resources.GetString("NewSaltName") ||
                    solvent.Name == Resources.GetString("NewAqueousName") ||
                    solvent.Name == Resources.GetString("NewOrganicName");

                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        protected bool CopyDataFromSolventToControls()
        {
            try
            {
                // Viscosity is copied even when ShowViscosity hides its box.
                nameTextBox.Text = solvent.Name;
                concentrationTextBox.Value = solvent.Concentration;
                viscosityTextBox.Value = solvent.Viscosity;
                string comment = string.Empty;
                // Converts bare LF line breaks to CR LF for the multi-line box, in the same way as
                // the buffer system comment; '\xFFFF' stands for "no previous character" at index
                // 0.
                for (int i = 0; i < solvent.Comment.Length; i++)
                {
                    int ch = solvent.Comment[i];
                    int formerCh = '\xFFFF';
                    if (i > 0)
                        formerCh = solvent.Comment[i-1];
                    if(ch == '\n' && formerCh != '\r')
                        comment += "\r";
                        comment += ((char)ch);                    
                }
                commentTextBox.Text = comment;
                // Each alias becomes a list item; the list is set to sort in ascending order.
                foreach (string alias in solvent.Aliases)
                    aliasList.Items.Add(alias);
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        protected bool ConfigureControlsBasedOnSolvent()
        {
            try
            {
                // Concentration is shown only for Acid, Base, Salt and Modifier; Aqueous and any
                // other type hide it.
                bool showConcentration = (solvent.Type == "Acid" ||
                    solvent.Type == "Base" ||
                    solvent.Type == "Salt" ||
                    solvent.Type == "Modifier");

                concentrationLabel.Visible = showConcentration;
                concentrationTextBox.Visible = showConcentration;
                concentrationUnitsLabel.Visible = showConcentration;

                // Modifier is a percentage from 0 to 100 with one decimal, a new one starting at
                // 100. The other types range from 0 to 10000 with no decimals.
                if (solvent.Type == "Modifier")
                {
                    concentrationUnitsLabel.Text = Resources.GetString("BufferSystem_Units_Organic");
                    concentrationTextBox.Minimum = 0f;
                    concentrationTextBox.Maximum = 100f;
                    if (solvent.Name == Resources.GetString("NewOrganicName"))
                        concentrationTextBox.Text = "100";
                    concentrationTextBox.DecimalPlaces = 1;
                }
                else
                {
                    // Every type other than Modifier, including those whose concentration is
                    // hidden, gets the 0 to 10000 whole-number setup.
                    concentrationUnitsLabel.Text = Resources.GetString("BufferSystem_Units_Salt");
                    concentrationTextBox.Minimum = 0f;
                    concentrationTextBox.Maximum = 10000f;
                    concentrationTextBox.DecimalPlaces = 0;
                }

                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        protected void nameTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Blocks the same reserved characters as the buffer system's name box; any other key
            // marks the solvent modified.
            switch (e.KeyChar)
            {
                case '\"':
                case '<':
                case '>':
                case '&':
                case '\'':
                case '*':
                case '[':
                case ']':
                    e.Handled = true;
                    break;
                default:
                    IsSolventModified = true;
                    break;
            }
        }

        /// <summary>
        /// Also wired to the viscosity box, so typing there marks the solvent modified as well.
        /// </summary>
        protected void concentrationTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            IsSolventModified = true;
        }

        protected void commentTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Comments may contain '*', '[' and ']', which the name box rejects.
            switch (e.KeyChar)
            {
                case '\"':
                case '<':
                case '>':
                case '&':
                case '\'':
                    e.Handled = true;
                    break;
                default:
                    IsSolventModified = true;
                    break;
            }
        }

        #endregion

        #region Public Member Functions


        public bool IsSolventModified
        {
            get
            {
                return isSolventModified;
            }
            set
            {
                isSolventModified = value;
                if (solvent == null)
                    return;

                // The title is the localized type plus "Details", or the general solvent details
                // title for type "None", followed by the "Modified" text while the flag is set.
                // The control must be inside a form once a solvent is set.
                string modifiedTitle = "";
                if (solvent.Type != "None")
                    modifiedTitle = SolventTypes.GetLocalizedSolventType(solvent.Type) + " " + Resources.GetString("Details");

                else
                    modifiedTitle = Resources.GetString("SolventDetails");

                if (isSolventModified)
                    modifiedTitle = modifiedTitle + " " + Resources.GetString("Modified");

                if (this.ParentForm.Text != modifiedTitle)
                    this.ParentForm.Text = modifiedTitle;
            }
        }

        public static bool IsValidSolventName(string s)
        {
            // Only the local copy is trimmed, so "  Acid A  " passes as "Acid A". A name longer
            // than 50 characters fails without any message.
            s = s.Trim();
            if (s.Length > 50)
                return false;
            else if (String.IsNullOrEmpty(s))
            {
                SolMessageBox.Show(1, Resources.GetString("Error_NameMissing"), Resources.GetString("SolventDetails"),
                    MessageBoxButtons.OK, SolMessageBox.MessageType.Error, ConsoleStyles.GetColor(BackgroundStyleType.Panel));
                return false;
            }
            else if (s[0] == '[' || s == Resources.GetString("NewAcidName") ||
                s == Resources.GetString("NewBaseName") ||
                s == Resources.GetString("NewSaltName") ||
                s == Resources.GetString("NewAqueousName") ||
                s == Resources.GetString("NewOrganicName"))
            {
                SolMessageBox.Show(2, Resources.GetString("Error_NameInvalid"), Resources.GetString("SolventDetails"),
                    MessageBoxButtons.OK, SolMessageBox.MessageType.Error, ConsoleStyles.GetColor(BackgroundStyleType.Panel));
                return false;
            }
            return true;
        }

        protected bool IsValidSolventName(string s, bool checkExists)
        {
            if (!IsValidSolventName(s))
            {
                return false;
            }

            // With checkExists set, a name already used by any library solvent is also refused.
            if (checkExists)
            {
                SolventManager sm = new SolventManager();
                Solvent sol = sm.GetSolventByName(s);
                if (sol != null)
                {
                    SolMessageBox.Show(1, Resources.GetString("Error_NameExists"), Resources.GetString("SolventDetails"),
                        MessageBoxButtons.OK, SolMessageBox.MessageType.Error, this.BackColor);
                    return false;
                }
            }

            return true;
        }

        protected bool AreControlValuesValid()
        {
            try
            {
                // The name is trimmed in the box itself, and the library name check runs only when
                // the name changed, so keeping the solvent's own name passes.
                nameTextBox.Text = nameTextBox.Text.Trim();
                renamed = (solvent.Name != nameTextBox.Text);

                if (!(IsValidSolventName(nameTextBox.Text, renamed)))
                {
                    nameTextBox.Focus();
                    return false;
                }
                // A concentration is required only when its box is visible.
                if (concentrationTextBox.Visible && String.IsNullOrEmpty(concentrationTextBox.Text))
                {
                    SolMessageBox.Show(2, Resources.GetString("Error_ConcentrationMissing"), Resources.GetString("SolventDetails"),
                        MessageBoxButtons.OK, SolMessageBox.MessageType.Error, this.BackColor);

                    concentrationTextBox.Focus();
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        public Solvent GetSolvent()
        {
            try
            {
                // Returns null when validation or the copy back fails; otherwise the same solvent
                // object, updated.
                if (!AreControlValuesValid())
                    return null;

                if (!CopyDataFromControlsToSolvent())
                    return null;

                return solvent;
            }
            catch (Exception)
            {
            }
            return null;
        }

        protected bool CopyDataFromControlsToSolvent()
        {
            try
            {
                // Both the name and the comment are trimmed before they are stored.
                nameTextBox.Text = nameTextBox.Text.Trim();
                commentTextBox.Text = commentTextBox.Text.Trim();
                renamed = (solvent.Name != nameTextBox.Text);
                solvent.Name = nameTextBox.Text;
                // The concentration is cast to int, which drops any fractional part.
                solvent.Concentration = ((int)concentrationTextBox.Value);
                solvent.Viscosity = viscosityTextBox.Value;
                solvent.Comment = commentTextBox.Text;
                // The stored aliases are replaced with the list's current items.
                solvent.Aliases.Clear();
                foreach (ListViewItem i in aliasList.Items)
                    solvent.Aliases.Add(i.Text);
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        #endregion

        public void SetBackgroundColor(Color color)
        {
            BackColor = color;

            foreach (Control c in Controls)
                SetControlBackgroundColor(c, color);
        }

        protected void SetControlBackgroundColor(Control control, Color color)
        {
            // Only buttons and labels take the colour; for other controls only their children are
            // visited.
            if (control is ConsoleButton || control is ConsoleLabel)
                control.BackColor = color;
            else
            {
                foreach (Control c in control.Controls)
                    SetControlBackgroundColor(c, color);
            }
        }

        public bool Renamed
        {
            get { return renamed; }
        }

        private void addAliasButton_Click(object sender, EventArgs e)
        {
            // An alias can be added only once the solvent has a real name, meaning one that is not
            // blank and not the default new name.
            if (nameTextBox.IsBlank || nameTextBox.Text == SolventDetailsForm.NewSolventName)
            {
                nameTextBox.Focus();
                return;
            }

            AddAlias dlg = new AddAlias();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                bool isDuplicateName = false;

                // Duplicate check, ignoring case, against the stored name, the name being typed
                // and every alias already listed.
                if (solvent.Name.Equals(dlg.Alias, StringComparison.InvariantCultureIgnoreCase) || nameTextBox.Text.Equals(dlg.Alias, StringComparison.InvariantCultureIgnoreCase))
                    isDuplicateName = true;

                if (!isDuplicateName)
                {
                    foreach (ListViewItem i in aliasList.Items)
                    {
                        if (i.Text.Equals(dlg.Alias, StringComparison.InvariantCultureIgnoreCase))
                        {
                            isDuplicateName = true;
                            break;
                        }
                    }
                }

                if (isDuplicateName)
                {
                    SolMessageBox.Show(1, Resources.GetString("Error_NameExists"), Resources.GetString("SolventDetails"),
                        MessageBoxButtons.OK, SolMessageBox.MessageType.Error, this.BackColor);
                    return;
                }

                // The alias must also pass the name rules and must not already be a library
                // solvent's name.
                if (IsValidSolventName(dlg.Alias, true))
                    aliasList.Items.Add(dlg.Alias);
            }

            // Adding is allowed only while fewer than four aliases are listed; this is also
            // re-checked when the dialog is cancelled.
            addAliasButton.Enabled = aliasList.Items.Count < 4;
        }

        private void removeAliasButton_Click(object sender, EventArgs e)
        {
            // Only a single selected alias is removed.
            if (aliasList.SelectedItems.Count == 1)
                aliasList.Items.Remove(aliasList.SelectedItems[0]);

            addAliasButton.Enabled = aliasList.Items.Count < 4;
        }

        private void aliasList_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // The remove button is enabled only while exactly one alias is selected.
            removeAliasButton.Enabled = aliasList.SelectedItems.Count == 1;
        }

        private void consoleLabel2_Click(object sender, EventArgs e)
        {

        }

        private void consoleTextBox1_TextChanged(object sender, EventArgs e)
        {
        }

        public bool ShowViscosity
        {
            // Reads the text box's Visible, which is false whenever the control itself is hidden;
            // the setter shows or hides the box and its two labels together.
            get { return viscosityTextBox.Visible; }
            set
            {
                viscosityTextBox.Visible = value; viscosityUnitsLabel.Visible = value; viscosityLabel.Visible = value;
            }
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Builds the fourteen child controls; the viscosity box reuses the concentration key
        /// handler, and the alias list is single-select and sorted in ascending order.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolventDetailsControl));
            removeAliasButton = new ConsoleButton();
            addAliasButton = new ConsoleButton();
            aliasList = new ConsoleListView();
            viscosityUnitsLabel = new ConsoleLabel();
            viscosityTextBox = new ConsoleTextBox();
            concentrationUnitsLabel = new ConsoleLabel();
            viscosityLabel = new ConsoleLabel();
            concentrationTextBox = new ConsoleTextBox();
            concentrationLabel = new ConsoleLabel();
            commentTextBox = new ConsoleTextBox();
            commentLabel = new ConsoleLabel();
            nameTextBox = new ConsoleTextBox();
            consoleLabel1 = new ConsoleLabel();
            nameLabel = new ConsoleLabel();
            ((System.ComponentModel.ISupportInitialize)(removeAliasButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(addAliasButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(aliasList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(viscosityUnitsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(viscosityTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(concentrationUnitsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(viscosityLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(concentrationTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(concentrationLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(commentTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(commentLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(nameTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(consoleLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(nameLabel)).BeginInit();
            this.SuspendLayout();
            // 
            // removeAliasButton
            // 
            this.removeAliasButton.BackColor = System.Drawing.Color.White;
            this.removeAliasButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.ButtonBlue;
            this.removeAliasButton.ConsoleFontStyle = ElveZa.FontStyleType.Button;
            resources.ApplyResources(this.removeAliasButton, "removeAliasButton");
            this.removeAliasButton.Exclusive = false;
            this.removeAliasButton.ForeColor = System.Drawing.Color.Black;
            this.removeAliasButton.HasError = false;
            this.removeAliasButton.Name = "removeAliasButton";
            this.removeAliasButton.Offline = false;
            this.removeAliasButton.ToolTip = "";
            this.removeAliasButton.UseVisualStyleBackColor = false;
            this.removeAliasButton.Click += new System.EventHandler(this.removeAliasButton_Click);
            // 
            // addAliasButton
            // 
            this.addAliasButton.BackColor = System.Drawing.Color.White;
            this.addAliasButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.ButtonBlue;
            this.addAliasButton.ConsoleFontStyle = ElveZa.FontStyleType.Button;
            this.addAliasButton.Exclusive = false;
            resources.ApplyResources(this.addAliasButton, "addAliasButton");
            this.addAliasButton.ForeColor = System.Drawing.Color.Black;
            this.addAliasButton.HasError = false;
            this.addAliasButton.Name = "addAliasButton";
            this.addAliasButton.Offline = false;
            this.addAliasButton.ToolTip = "";
            this.addAliasButton.UseVisualStyleBackColor = false;
            this.addAliasButton.Click += new System.EventHandler(this.addAliasButton_Click);
            // 
            // aliasList
            // 
            this.aliasList.BackColor = System.Drawing.Color.White;
            this.aliasList.ConsoleBackStyle = ElveZa.BackgroundStyleType.ButtonBlue;
            this.aliasList.ConsoleFontStyle = ElveZa.FontStyleType.Header;
            this.aliasList.DefaultCustomDraw = false;
            this.aliasList.Exclusive = false;
            resources.ApplyResources(this.aliasList, "aliasList");
            this.aliasList.ForeColor = System.Drawing.Color.Navy;
            this.aliasList.FullyCustomHeader = false;
            this.aliasList.HeaderHeight = 0;
            this.aliasList.IncreaseHeaderHeight = 0;
            this.aliasList.MultiSelect = false;
            this.aliasList.Name = "aliasList";
            this.aliasList.Offline = false;
            this.aliasList.ShowScrollBars = true;
            this.aliasList.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.aliasList.UseCompatibleStateImageBehavior = false;
            this.aliasList.View = System.Windows.Forms.View.List;
            this.aliasList.VScrollbar = null;
            this.aliasList.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.aliasList_ItemSelectionChanged);
            // 
            // viscosityUnitsLabel
            // 
            resources.ApplyResources(this.viscosityUnitsLabel, "viscosityUnitsLabel");
            this.viscosityUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.viscosityUnitsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control;
            this.viscosityUnitsLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.viscosityUnitsLabel.DecimalPlaces = -1;
            this.viscosityUnitsLabel.Exclusive = false;
            this.viscosityUnitsLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
            this.viscosityUnitsLabel.Name = "viscosityUnitsLabel";
            this.viscosityUnitsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.viscosityUnitsLabel.Offline = false;
            this.viscosityUnitsLabel.WordWrap = false;
            // 
            // viscosityTextBox
            // 
            this.viscosityTextBox.BackColor = System.Drawing.Color.White;
            this.viscosityTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.viscosityTextBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.ButtonBlue;
            this.viscosityTextBox.ConsoleFontStyle = ElveZa.FontStyleType.Header;
            this.viscosityTextBox.DecimalPlaces = 2;
            this.viscosityTextBox.Exclusive = false;
            resources.ApplyResources(this.viscosityTextBox, "viscosityTextBox");
            this.viscosityTextBox.ForeColor = System.Drawing.Color.Navy;
            this.viscosityTextBox.HasError = false;
            this.viscosityTextBox.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Default;
            this.viscosityTextBox.InvariantText = "0.00";
            this.viscosityTextBox.Maximum = 10000F;
            this.viscosityTextBox.Minimum = 0F;
            this.viscosityTextBox.Name = "viscosityTextBox";
            this.viscosityTextBox.OffIsZero = false;
            this.viscosityTextBox.Offline = false;
            this.viscosityTextBox.ToolTip = "";
            this.viscosityTextBox.ValidationElement = null;
            this.viscosityTextBox.ValidationSchema = null;
            this.viscosityTextBox.ValidationXPath = null;
            this.viscosityTextBox.Value = 0F;
            this.viscosityTextBox.TextChanged += new System.EventHandler(this.consoleTextBox1_TextChanged);
            this.viscosityTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.concentrationTextBox_KeyPress);
            // 
            // concentrationUnitsLabel
            // 
            resources.ApplyResources(this.concentrationUnitsLabel, "concentrationUnitsLabel");
            this.concentrationUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.concentrationUnitsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control;
            this.concentrationUnitsLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.concentrationUnitsLabel.DecimalPlaces = -1;
            this.concentrationUnitsLabel.Exclusive = false;
            this.concentrationUnitsLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
            this.concentrationUnitsLabel.Name = "concentrationUnitsLabel";
            this.concentrationUnitsLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.concentrationUnitsLabel.Offline = false;
            this.concentrationUnitsLabel.WordWrap = false;
            // 
            // viscosityLabel
            // 
            this.viscosityLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.viscosityLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control;
            this.viscosityLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.viscosityLabel.DecimalPlaces = -1;
            this.viscosityLabel.Exclusive = false;
            resources.ApplyResources(this.viscosityLabel, "viscosityLabel");
            this.viscosityLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
            this.viscosityLabel.Name = "viscosityLabel";
            this.viscosityLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.viscosityLabel.Offline = false;
            this.viscosityLabel.WordWrap = false;
            this.viscosityLabel.Click += new System.EventHandler(this.consoleLabel2_Click);
            // 
            // concentrationTextBox
            // 
            this.concentrationTextBox.BackColor = System.Drawing.Color.White;
            this.concentrationTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.concentrationTextBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.ButtonBlue;
            this.concentrationTextBox.ConsoleFontStyle = ElveZa.FontStyleType.Header;
            this.concentrationTextBox.DecimalPlaces = 0;
            this.concentrationTextBox.Exclusive = false;
            resources.ApplyResources(this.concentrationTextBox, "concentrationTextBox");
            this.concentrationTextBox.ForeColor = System.Drawing.Color.Navy;
            this.concentrationTextBox.HasError = false;
            this.concentrationTextBox.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Default;
            this.concentrationTextBox.InvariantText = "0";
            this.concentrationTextBox.Maximum = 10000F;
            this.concentrationTextBox.Minimum = 0F;
            this.concentrationTextBox.Name = "concentrationTextBox";
            this.concentrationTextBox.OffIsZero = false;
            this.concentrationTextBox.Offline = false;
            this.concentrationTextBox.ToolTip = "";
            this.concentrationTextBox.ValidationElement = null;
            this.concentrationTextBox.ValidationSchema = null;
            this.concentrationTextBox.ValidationXPath = null;
            this.concentrationTextBox.Value = 0F;
            this.concentrationTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.concentrationTextBox_KeyPress);
            // 
            // concentrationLabel
            // 
            this.concentrationLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.concentrationLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control;
            this.concentrationLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.concentrationLabel.DecimalPlaces = -1;
            this.concentrationLabel.Exclusive = false;
            resources.ApplyResources(this.concentrationLabel, "concentrationLabel");
            this.concentrationLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
            this.concentrationLabel.Name = "concentrationLabel";
            this.concentrationLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.concentrationLabel.Offline = false;
            this.concentrationLabel.WordWrap = false;
            // 
            // commentTextBox
            // 
            this.commentTextBox.AcceptsReturn = true;
            resources.ApplyResources(this.commentTextBox, "commentTextBox");
            this.commentTextBox.BackColor = System.Drawing.Color.White;
            this.commentTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.commentTextBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.ButtonBlue;
            this.commentTextBox.ConsoleFontStyle = ElveZa.FontStyleType.Header;
            this.commentTextBox.Exclusive = false;
            this.commentTextBox.ForeColor = System.Drawing.Color.Navy;
            this.commentTextBox.HasError = false;
            this.commentTextBox.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Default;
            this.commentTextBox.InvariantText = "";
            this.commentTextBox.IsSimpleText = true;
            this.commentTextBox.Name = "commentTextBox";
            this.commentTextBox.OffIsZero = false;
            this.commentTextBox.Offline = false;
            this.commentTextBox.ToolTip = "";
            this.commentTextBox.ValidationElement = null;
            this.commentTextBox.ValidationSchema = null;
            this.commentTextBox.ValidationXPath = null;
            this.commentTextBox.Value = 0F;
            this.commentTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.commentTextBox_KeyPress);
            // 
            // commentLabel
            // 
            this.commentLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.commentLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control;
            this.commentLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.commentLabel.DecimalPlaces = -1;
            this.commentLabel.Exclusive = false;
            resources.ApplyResources(this.commentLabel, "commentLabel");
            this.commentLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
            this.commentLabel.Name = "commentLabel";
            this.commentLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.commentLabel.Offline = false;
            this.commentLabel.WordWrap = false;
            // 
            // nameTextBox
            // 
            this.nameTextBox.BackColor = System.Drawing.Color.White;
            this.nameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nameTextBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.ButtonBlue;
            this.nameTextBox.ConsoleFontStyle = ElveZa.FontStyleType.Header;
            this.nameTextBox.Exclusive = false;
            resources.ApplyResources(this.nameTextBox, "nameTextBox");
            this.nameTextBox.ForeColor = System.Drawing.Color.Navy;
            this.nameTextBox.HasError = false;
            this.nameTextBox.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.Default;
            this.nameTextBox.InvariantText = "";
            this.nameTextBox.IsSimpleText = true;
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.OffIsZero = false;
            this.nameTextBox.Offline = false;
            this.nameTextBox.ToolTip = "";
            this.nameTextBox.ValidationElement = null;
            this.nameTextBox.ValidationSchema = null;
            this.nameTextBox.ValidationXPath = null;
            this.nameTextBox.Value = 0F;
            this.nameTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nameTextBox_KeyPress);
            // 
            // consoleLabel1
            // 
            this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control;
            this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.consoleLabel1.DecimalPlaces = -1;
            this.consoleLabel1.Exclusive = false;
            resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
            this.consoleLabel1.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
            this.consoleLabel1.Name = "consoleLabel1";
            this.consoleLabel1.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.consoleLabel1.Offline = false;
            this.consoleLabel1.WordWrap = false;
            // 
            // nameLabel
            // 
            this.nameLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
            this.nameLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Control;
            this.nameLabel.ConsoleFontStyle = ElveZa.FontStyleType.Label;
            this.nameLabel.DecimalPlaces = -1;
            this.nameLabel.Exclusive = false;
            resources.ApplyResources(this.nameLabel, "nameLabel");
            this.nameLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.NoFormat;
            this.nameLabel.Offline = false;
            this.nameLabel.WordWrap = false;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add((System.Windows.Forms.Control)(this.removeAliasButton));
            this.Controls.Add((System.Windows.Forms.Control)(this.addAliasButton));
            this.Controls.Add((System.Windows.Forms.Control)(this.aliasList));
            this.Controls.Add((System.Windows.Forms.Control)(this.viscosityUnitsLabel));
            this.Controls.Add((System.Windows.Forms.Control)(this.viscosityTextBox));
            this.Controls.Add((System.Windows.Forms.Control)(this.concentrationUnitsLabel));
            this.Controls.Add((System.Windows.Forms.Control)(this.viscosityLabel));
            this.Controls.Add((System.Windows.Forms.Control)(this.concentrationTextBox));
            this.Controls.Add((System.Windows.Forms.Control)(this.concentrationLabel));
            this.Controls.Add((System.Windows.Forms.Control)(this.commentTextBox));
            this.Controls.Add((System.Windows.Forms.Control)(this.commentLabel));
            this.Controls.Add((System.Windows.Forms.Control)(this.nameTextBox));
            this.Controls.Add((System.Windows.Forms.Control)(this.consoleLabel1));
            this.Controls.Add((System.Windows.Forms.Control)(this.nameLabel));
            this.Name = "SolventDetailsControl";
            ((System.ComponentModel.ISupportInitialize)(removeAliasButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(addAliasButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(aliasList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(viscosityUnitsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(viscosityTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(concentrationUnitsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(viscosityLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(concentrationTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(concentrationLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(commentTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(commentLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(nameTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(consoleLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(nameLabel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
