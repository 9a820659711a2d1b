/*
 * Edits one Solvent object in a form. SetSolvent stores the object, copies its fields into the
 * text boxes and alias list, and shows or hides the concentration row according to the solvent
 * type. GetSolvent validates the boxes and writes their values back into that same object. Key
 * handlers raise the IsSolventModified flag, and its setter rebuilds the parent form's caption, so
 * the control must already sit on a form when the flag changes. The solvent field is shared by
 * every step, so SetSolvent has to run before GetSolvent, Renamed or adding an alias give
 * meaningful results.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using ElveZa.Sol;
using ElveZa.Controls;
using System.ComponentModel;

namespace ElveZa
{
    /// <summary>
    /// This class is the Console Control to store the Solvent Properties
    /// </summary>
    public class SolventDetailsControl : UserControl
    {
        #region Instance/Member Variables

        #region Controls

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
        /// The designer code never assigns this container, so Dispose finds it null and skips it.
        /// </summary>
        private IContainer components = null;

        #endregion

        #region Constructor and Finalizer

        /// <summary>
        /// Constructor to Initialize the control
        /// </summary>
        public SolventDetailsControl()
        {
            // Creates every child control and wires their events; all other members assume these
            // fields are already set.
            InitializeComponent();

            ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Background);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">is it disposing?</param>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit Dispose, when disposing is true, not
            // from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Sizes, positions and texts come from the resource file through ApplyResources. The
        /// concentration limits set here are overwritten by ConfigureControlsBasedOnSolvent. The
        /// viscosity box shares concentrationTextBox_KeyPress, so typing in either box marks the
        /// solvent modified.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolventDetailsControl));
            this.concentrationUnitsLabel = new ElveZa.Controls.ConsoleLabel();
            this.concentrationTextBox = new ElveZa.Controls.ConsoleTextBox();
            this.concentrationLabel = new ElveZa.Controls.ConsoleLabel();
            this.commentTextBox = new ElveZa.Controls.ConsoleTextBox();
            this.commentLabel = new ElveZa.Controls.ConsoleLabel();
            this.nameTextBox = new ElveZa.Controls.ConsoleTextBox();
            this.nameLabel = new ElveZa.Controls.ConsoleLabel();
            this.consoleLabel1 = new ElveZa.Controls.ConsoleLabel();
            this.aliasList = new ElveZa.Controls.ConsoleListView();
            this.addAliasButton = new ElveZa.Controls.ConsoleButton();
            this.removeAliasButton = new ElveZa.Controls.ConsoleButton();
            this.viscosityLabel = new ElveZa.Controls.ConsoleLabel();
            this.viscosityTextBox = new ElveZa.Controls.ConsoleTextBox();
            this.viscosityUnitsLabel = new ElveZa.Controls.ConsoleLabel();
            ((System.ComponentModel.ISupportInitialize)(this.concentrationUnitsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.concentrationTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.concentrationLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.commentTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.commentLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aliasList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addAliasButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.removeAliasButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viscosityLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viscosityTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viscosityUnitsLabel)).BeginInit();
            this.SuspendLayout();
            // 
            // concentrationUnitsLabel
            // 
            resources.ApplyResources(this.concentrationUnitsLabel, "concentrationUnitsLabel");
            this.concentrationUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.concentrationUnitsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Background;
            this.concentrationUnitsLabel.ConsoleFontStyle = ElveZa.FontStyleType.TinyBoldText;
            this.concentrationUnitsLabel.DecimalPlaces = -1;
            this.concentrationUnitsLabel.Exclusive = false;
            this.concentrationUnitsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.concentrationUnitsLabel.Name = "concentrationUnitsLabel";
            this.concentrationUnitsLabel.NumericFormat = ElveZa.Controls.ConsoleLabel.NumericFormatEnum.Float;
            this.concentrationUnitsLabel.Offline = false;
            this.concentrationUnitsLabel.WordWrap = false;
            // 
            // concentrationTextBox
            // 
            this.concentrationTextBox.BackColor = System.Drawing.Color.White;
            this.concentrationTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.concentrationTextBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.TextEntry;
            this.concentrationTextBox.ConsoleFontStyle = ElveZa.FontStyleType.Entry;
            this.concentrationTextBox.DecimalPlaces = 0;
            this.concentrationTextBox.Exclusive = false;
            resources.ApplyResources(this.concentrationTextBox, "concentrationTextBox");
            this.concentrationTextBox.ForeColor = System.Drawing.Color.Navy;
            this.concentrationTextBox.HasError = false;
            this.concentrationTextBox.InitializationType = ElveZa.Controls.ConsoleTextBox.InitializationTypeEnum.Normal;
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
            this.concentrationLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.concentrationLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Background;
            this.concentrationLabel.ConsoleFontStyle = ElveZa.FontStyleType.TinyBoldText;
            this.concentrationLabel.DecimalPlaces = -1;
            this.concentrationLabel.Exclusive = false;
            resources.ApplyResources(this.concentrationLabel, "concentrationLabel");
            this.concentrationLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.concentrationLabel.Name = "concentrationLabel";
            this.concentrationLabel.NumericFormat = ElveZa.Controls.ConsoleLabel.NumericFormatEnum.Float;
            this.concentrationLabel.Offline = false;
            this.concentrationLabel.WordWrap = false;
            // 
            // commentTextBox
            // 
            this.commentTextBox.AcceptsReturn = true;
            this.commentTextBox.BackColor = System.Drawing.Color.White;
            this.commentTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.commentTextBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.TextEntry;
            this.commentTextBox.ConsoleFontStyle = ElveZa.FontStyleType.Entry;
            this.commentTextBox.Exclusive = false;
            resources.ApplyResources(this.commentTextBox, "commentTextBox");
            this.commentTextBox.ForeColor = System.Drawing.Color.Navy;
            this.commentTextBox.HasError = false;
            this.commentTextBox.InitializationType = ElveZa.Controls.ConsoleTextBox.InitializationTypeEnum.Normal;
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
            this.commentLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.commentLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Background;
            this.commentLabel.ConsoleFontStyle = ElveZa.FontStyleType.TinyBoldText;
            this.commentLabel.DecimalPlaces = -1;
            this.commentLabel.Exclusive = false;
            resources.ApplyResources(this.commentLabel, "commentLabel");
            this.commentLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.commentLabel.Name = "commentLabel";
            this.commentLabel.NumericFormat = ElveZa.Controls.ConsoleLabel.NumericFormatEnum.Float;
            this.commentLabel.Offline = false;
            this.commentLabel.WordWrap = false;
            // 
            // nameTextBox
            // 
            this.nameTextBox.BackColor = System.Drawing.Color.White;
            this.nameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nameTextBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.TextEntry;
            this.nameTextBox.ConsoleFontStyle = ElveZa.FontStyleType.Entry;
            this.nameTextBox.Exclusive = false;
            resources.ApplyResources(this.nameTextBox, "nameTextBox");
            this.nameTextBox.ForeColor = System.Drawing.Color.Navy;
            this.nameTextBox.HasError = false;
            this.nameTextBox.InitializationType = ElveZa.Controls.ConsoleTextBox.InitializationTypeEnum.Normal;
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
            // nameLabel
            // 
            this.nameLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.nameLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Background;
            this.nameLabel.ConsoleFontStyle = ElveZa.FontStyleType.TinyBoldText;
            this.nameLabel.DecimalPlaces = -1;
            this.nameLabel.Exclusive = false;
            resources.ApplyResources(this.nameLabel, "nameLabel");
            this.nameLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.NumericFormat = ElveZa.Controls.ConsoleLabel.NumericFormatEnum.Float;
            this.nameLabel.Offline = false;
            this.nameLabel.WordWrap = false;
            // 
            // consoleLabel1
            // 
            this.consoleLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.consoleLabel1.ConsoleBackStyle = ElveZa.BackgroundStyleType.Background;
            this.consoleLabel1.ConsoleFontStyle = ElveZa.FontStyleType.TinyBoldText;
            this.consoleLabel1.DecimalPlaces = -1;
            this.consoleLabel1.Exclusive = false;
            resources.ApplyResources(this.consoleLabel1, "consoleLabel1");
            this.consoleLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.consoleLabel1.Name = "consoleLabel1";
            this.consoleLabel1.NumericFormat = ElveZa.Controls.ConsoleLabel.NumericFormatEnum.Float;
            this.consoleLabel1.Offline = false;
            this.consoleLabel1.WordWrap = false;
            // 
            // aliasList
            // 
            this.aliasList.BackColor = System.Drawing.Color.White;
            this.aliasList.ConsoleBackStyle = ElveZa.BackgroundStyleType.TextEntry;
            this.aliasList.ConsoleFontStyle = ElveZa.FontStyleType.Entry;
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
            // addAliasButton
            // 
            this.addAliasButton.BackColor = System.Drawing.Color.White;
            this.addAliasButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.TextEntry;
            this.addAliasButton.ConsoleFontStyle = ElveZa.FontStyleType.Text;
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
            // removeAliasButton
            // 
            this.removeAliasButton.BackColor = System.Drawing.Color.White;
            this.removeAliasButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.TextEntry;
            this.removeAliasButton.ConsoleFontStyle = ElveZa.FontStyleType.Text;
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
            // viscosityLabel
            // 
            this.viscosityLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.viscosityLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Background;
            this.viscosityLabel.ConsoleFontStyle = ElveZa.FontStyleType.TinyBoldText;
            this.viscosityLabel.DecimalPlaces = -1;
            this.viscosityLabel.Exclusive = false;
            resources.ApplyResources(this.viscosityLabel, "viscosityLabel");
            this.viscosityLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.viscosityLabel.Name = "viscosityLabel";
            this.viscosityLabel.NumericFormat = ElveZa.Controls.ConsoleLabel.NumericFormatEnum.Float;
            this.viscosityLabel.Offline = false;
            this.viscosityLabel.WordWrap = false;
            this.viscosityLabel.Click += new System.EventHandler(this.consoleLabel2_Click);
            // 
            // viscosityTextBox
            // 
            this.viscosityTextBox.BackColor = System.Drawing.Color.White;
            this.viscosityTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.viscosityTextBox.ConsoleBackStyle = ElveZa.BackgroundStyleType.TextEntry;
            this.viscosityTextBox.ConsoleFontStyle = ElveZa.FontStyleType.Entry;
            this.viscosityTextBox.DecimalPlaces = 2;
            this.viscosityTextBox.Exclusive = false;
            resources.ApplyResources(this.viscosityTextBox, "viscosityTextBox");
            this.viscosityTextBox.ForeColor = System.Drawing.Color.Navy;
            this.viscosityTextBox.HasError = false;
            this.viscosityTextBox.InitializationType = ElveZa.Controls.ConsoleTextBox.InitializationTypeEnum.Normal;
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
            // viscosityUnitsLabel
            // 
            resources.ApplyResources(this.viscosityUnitsLabel, "viscosityUnitsLabel");
            this.viscosityUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.viscosityUnitsLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.Background;
            this.viscosityUnitsLabel.ConsoleFontStyle = ElveZa.FontStyleType.TinyBoldText;
            this.viscosityUnitsLabel.DecimalPlaces = -1;
            this.viscosityUnitsLabel.Exclusive = false;
            this.viscosityUnitsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.viscosityUnitsLabel.Name = "viscosityUnitsLabel";
            this.viscosityUnitsLabel.NumericFormat = ElveZa.Controls.ConsoleLabel.NumericFormatEnum.Float;
            this.viscosityUnitsLabel.Offline = false;
            this.viscosityUnitsLabel.WordWrap = false;
            // 
            // SolventDetailsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.removeAliasButton);
            this.Controls.Add(this.addAliasButton);
            this.Controls.Add(this.aliasList);
            this.Controls.Add(this.viscosityUnitsLabel);
            this.Controls.Add(this.viscosityTextBox);
            this.Controls.Add(this.concentrationUnitsLabel);
            this.Controls.Add(this.viscosityLabel);
            this.Controls.Add(this.concentrationTextBox);
            this.Controls.Add(this.concentrationLabel);
            this.Controls.Add(this.commentTextBox);
            this.Controls.Add(this.commentLabel);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.consoleLabel1);
            this.Controls.Add(this.nameLabel);
            this.Name = "SolventDetailsControl";
            ((System.ComponentModel.ISupportInitialize)(this.concentrationUnitsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.concentrationTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.concentrationLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.commentTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.commentLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.consoleLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aliasList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.addAliasButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.removeAliasButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viscosityLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viscosityTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viscosityUnitsLabel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Public Method to Set the Solvent
        /// </summary>
        public bool SetSolvent(Solvent _solvent)
        {
            // Returns false on a null argument, a failed copy, a failed configuration or any
            // exception. The field is replaced before copying, so it holds the new solvent even
            // when a later step fails.
            try
            {
                if (_solvent == null) return false;

                solvent = _solvent;

                if (CopyDataFromSolventToControls() == false) return false;
                if (ConfigureControlsBasedOnSolvent() == false) return false;

                // Permanent solvents keep their name read-only.
                nameTextBox.Enabled = !solvent.Permanent;

                // A solvent still carrying one of the placeholder new-item names starts out
                // flagged, so the caption shows the Modified suffix at once. This goes through the
                // property setter, which reads ParentForm.
                IsSolventModified = solvent.Name == Resources.GetString("NewAcidName") || solvent.Name == Resources.GetString("NewBaseName") || solvent.Name == Resources.GetString("NewSaltName") || solvent.Name == Resources.GetString("NewAqueousName") || solvent.Name == Resources.GetString("NewOrganicName");

                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Protected Method to Copy the Data from Solvent To Control
        /// </summary>
        protected bool CopyDataFromSolventToControls()
        {
            string s;
            try
            {
                nameTextBox.Text = solvent.Name;
                concentrationTextBox.Value = (float)solvent.Concentration;
                viscosityTextBox.Value = solvent.Viscosity;

                s = string.Empty;
                // Inserts '\r' before each '\n' not already preceded by one, so "a\nb" becomes
                // "a\r\nb" and "a\r\nb" is left unchanged; a multiline TextBox needs CRLF pairs to
                // show line breaks.
                for (int j = 0; j < solvent.Comment.Length; ++j)
                {
                    char c = solvent.Comment[j];
                    // At index 0 there is no previous character; this value only has to differ
                    // from '\r'.
                    char prev = '\xffff';
                    if (j > 0) prev = solvent.Comment[j - 1];

                    // Convert lone linefeed to newline
                    if (c == '\n' && prev != '\r') s += '\r';

                    s += c;
                }
                commentTextBox.Text = s;

                // Items are appended to whatever the list already holds. The list sorts in
                // ascending order, so aliases appear alphabetically.
                foreach (string item in solvent.Aliases)
                    aliasList.Items.Add(item);

                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Protected Method to Configure Controls Based On Solvent
        /// </summary>
        protected bool ConfigureControlsBasedOnSolvent()
        {
            try
            {
                // Only these four types show the concentration label, box and units; all other
                // types hide them.
                bool isExclusive = (solvent.Type == "Acid" ||
                    solvent.Type == "Base" ||
                    solvent.Type == "Salt" ||
                    solvent.Type == "Modifier");

                concentrationLabel.Visible = isExclusive;
                concentrationTextBox.Visible = isExclusive;
                concentrationUnitsLabel.Visible = isExclusive;

                // Modifier allows 0 to 100 with one decimal place. Every other type allows 0 to
                // 10000 whole numbers, with units from a different resource string.
                if (solvent.Type == "Modifier")
                {
                    concentrationUnitsLabel.Text = Resources.GetString("BufferSystem_Units_Organic");
                    concentrationTextBox.Minimum = 0;
                    concentrationTextBox.Maximum = 100;
                    concentrationTextBox.DecimalPlaces = 1;
                }
                else
                {
                    concentrationUnitsLabel.Text = Resources.GetString("BufferSystem_Units_Salt");
                    concentrationTextBox.Minimum = 0;
                    concentrationTextBox.Maximum = 10000;
                    concentrationTextBox.DecimalPlaces = 0;
                }

                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Setting Handled drops the listed characters before they reach the box. Any other key,
        /// Backspace included, marks the solvent modified.
        /// </summary>
        protected void nameTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case '\'':
                case '&':
                case '*':
                case '<':
                case '>':
                case '[':
                case ']':
                case '"':
                    e.Handled = true;
                    return;
                default:
                    IsSolventModified = true;
                    break;
            }
        }

        /// <summary>
        /// Also handles the viscosity box; every key marks the solvent modified, with no filtering.
        /// </summary>
        protected void concentrationTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            IsSolventModified = true;
        }

        /// <summary>
        /// Blocks a shorter list than the name box, so brackets and '*' are allowed in comments.
        /// </summary>
        protected void commentTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case '"':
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

        /// <summary>
        /// Public Method to Get and Set the Property IsSolventModified. Called when solvent is modified or accepted
        /// </summary>
        public bool IsSolventModified
        {
            get { return isSolventModified; }
            set
            {
                // The flag is stored before the null check, so it is kept even while no solvent is
                // set.
                isSolventModified = value;

                if (solvent == null) return;

                // The caption is the localized type plus "Details", or the generic title when Type
                // is "None". For example, a modified Acid gives the localized type, "Details" and
                // "Modified" joined by spaces.
                string s = "";
                if (solvent.Type != "None")
                    s = SolventTypes.GetLocalizedSolventType(solvent.Type) + " " + Resources.GetString("Details");
                else
                    s = Resources.GetString("SolventDetails");

                if (isSolventModified) s += " " + Resources.GetString("Modified");

                // The caption is assigned only when it changes.
                if (ParentForm.Text != s)
                    ParentForm.Text = s;
            }
        }

        /// <summary>
        /// Public Method to Check for valid Solvent Name
        /// </summary>
        public static bool IsValidSolventName(String s)
        {
            // Trims first, so surrounding spaces count toward neither the length nor the empty
            // check. s must not be null, because Trim is called on it.
            s = s.Trim();

            // Names over 50 characters are rejected without showing any message.
            if (s.Length > 50) return false;

            if (string.IsNullOrEmpty(s))
            {
                SolMessageBox.Show(1, Resources.GetString("Error_NameMissing"), Resources.GetString("SolventDetails"),
                    MessageBoxButtons.OK, SolMessageBox.MessageType.Error, ConsoleStyles.GetColor(BackgroundStyleType.ApplicationBackground));
                return false;
            }

            // Rejects a leading '[' and each placeholder new-item name, so a name can never look
            // like an unsaved new entry.
            if (s[0] == '[' || s == Resources.GetString("NewAcidName") || s == Resources.GetString("NewBaseName") || s == Resources.GetString("NewSaltName")
                || s == Resources.GetString("NewAqueousName") || s == Resources.GetString("NewOrganicName"))
            {
                SolMessageBox.Show(2, Resources.GetString("Error_NameInvalid"), Resources.GetString("SolventDetails"), MessageBoxButtons.OK, SolMessageBox.MessageType.Error,
                    ConsoleStyles.GetColor(BackgroundStyleType.ApplicationBackground));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Adds a store lookup through a new SolventManager, so any existing solvent with that name
        /// is rejected. Callers pass checkExists only when the name differs, so an unchanged name
        /// is not matched against itself.
        /// </summary>
        protected bool IsValidSolventName(String s, bool checkExists)
        {
            if (!IsValidSolventName(s))
                return false;

            if (checkExists)
            {
                SolventManager sm = new SolventManager();
                Solvent solvent = sm.GetSolventByName(s);

                if (solvent != null)
                {
                    SolMessageBox.Show(1, Resources.GetString("Error_NameExists"), Resources.GetString("SolventDetails"), MessageBoxButtons.OK, SolMessageBox.MessageType.Error,
                        this.BackColor);
                    return false;
                }
            }

            return true;
        }

        protected bool AreControlValuesValid()
        {
            try
            {
                // Trims the box in place so the user sees the value that was validated. Renamed
                // compares this trimmed text against the stored name.
                nameTextBox.Text = nameTextBox.Text.Trim();

                renamed = (solvent.Name != nameTextBox.Text);
                if (!IsValidSolventName(nameTextBox.Text, renamed))
                {
                    nameTextBox.Focus();
                    return false;
                }

                // Concentration is required only when its row is visible, that is, for the four
                // types listed above.
                if (concentrationTextBox.Visible)
                    if (string.IsNullOrEmpty(concentrationTextBox.Text))
                    {
                        SolMessageBox.Show(2, Resources.GetString("Error_ConcentrationMissing"), Resources.GetString("SolventDetails"), MessageBoxButtons.OK, SolMessageBox.MessageType.Error, this.BackColor);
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

        /// <summary>
        /// Public Method to Get The Solvent
        /// </summary>
        public Solvent GetSolvent()
        {
            // Returns the same Solvent instance given to SetSolvent, now updated. On failure it
            // returns null, after focusing the field that failed.
            try
            {
                if (!AreControlValuesValid()) return null;
                if (!CopyDataFromControlsToSolvent()) return null;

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
                // reflect the new trimmed values
                nameTextBox.Text = nameTextBox.Text.Trim();
                commentTextBox.Text = commentTextBox.Text.Trim();

                // The name was already trimmed during validation, so this normally gives the same
                // result.
                renamed = (solvent.Name != nameTextBox.Text);
                solvent.Name = nameTextBox.Text;
                // The cast truncates the value, so a box value of 12.7 is stored as 12.
                solvent.Concentration = (int)concentrationTextBox.Value;
                solvent.Viscosity = viscosityTextBox.Value;
                solvent.Comment = commentTextBox.Text;

                // Aliases are rebuilt from the list in its sorted order, replacing the previous
                // set.
                solvent.Aliases.Clear();
                foreach (ListViewItem item in aliasList.Items)
                    solvent.Aliases.Add(item.Text);

                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Recurses through the child controls. Labels and buttons take the color and their own
        /// children are not visited; other controls keep their color, but their children are
        /// searched.
        /// </summary>
        public void SetBackgroundColor(Color color)
        {
            BackColor = color;

            foreach (Control control in Controls)
                SetControlBackgroundColor(control, color);
        }

        protected void SetControlBackgroundColor(Control control, Color color)
        {
            if ((control is ConsoleButton) || (control is ConsoleLabel))
            {
                control.BackColor = color;
                return;
            }

            foreach (Control childControl in control.Controls)
                SetControlBackgroundColor(childControl, color);
        }

        /// <summary>
        /// True when the trimmed name from the last validation or write-back differed from the
        /// solvent's name at that time.
        /// </summary>
        public bool Renamed
        {
            get { return renamed; }
        }

        #region Event Handlers

        private void addAliasButton_Click(object sender, EventArgs e)
        {
            // Aliases can be added only after a real name has been entered. This early return also
            // skips the button-state update at the end of the method.
            if (nameTextBox.IsBlank || nameTextBox.Text == SolventDetailsForm.NewSolventName)
            {
                nameTextBox.Focus();
                return;
            }

            AddAlias aa = new AddAlias();
            if (aa.ShowDialog() == DialogResult.OK)
            {
                bool nameExists = false;

                // Check restricted values - the name dialog hasn't yet updated the values
                if (solvent.Name.Equals(aa.Alias, StringComparison.InvariantCultureIgnoreCase) ||
                    nameTextBox.Text.Equals(aa.Alias, StringComparison.InvariantCultureIgnoreCase))
                    nameExists = true;

                if (!nameExists)
                {
                    // Check for duplicate names
                    foreach (ListViewItem item in aliasList.Items)
                    {
                        if (item.Text.Equals(aa.Alias, StringComparison.InvariantCultureIgnoreCase))
                        {
                            nameExists = true;
                            break;
                        }
                    }
                }

                if (nameExists)
                {
                    SolMessageBox.Show(1, Resources.GetString("Error_NameExists"), Resources.GetString("SolventDetails"),
                        MessageBoxButtons.OK, SolMessageBox.MessageType.Error, BackColor);
                    return;
                }

                // Check restricted names in IsValidSolventName
                if (IsValidSolventName(aa.Alias, true))
                    aliasList.Items.Add(aa.Alias);
            }

            // Caps the list at four aliases; adding the fourth disables the button.
            addAliasButton.Enabled = aliasList.Items.Count < 4;
        }

        private void removeAliasButton_Click(object sender, EventArgs e)
        {
            // Removes an item only when exactly one is selected.
            if (aliasList.SelectedItems.Count == 1)
                aliasList.Items.Remove(aliasList.SelectedItems[0]);

            addAliasButton.Enabled = aliasList.Items.Count < 4;
        }

        private void aliasList_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            removeAliasButton.Enabled = aliasList.SelectedItems.Count == 1;
        }

        private void consoleLabel2_Click(object sender, EventArgs e)
        {

        }

        private void consoleTextBox1_TextChanged(object sender, EventArgs e)
        {

        }
        #endregion

        #region Members
        private bool renamed = false;
        /// <summary>
        /// Set by SetSolvent and edited in place by CopyDataFromControlsToSolvent.
        /// </summary>
        protected Solvent solvent = null;
        protected bool isSolventModified = false;

        /// <summary>
        /// Public Method to check whether Viscosity Label and its value are visible or not
        /// Use getter to get the isVisible flag
        /// </summary>
        public bool ShowViscosity
        {
            get
            {
                // Reports only the box's Visible value, which WinForms also returns as false while
                // any parent is hidden.
                return viscosityTextBox.Visible;
            }
            set
            {
                // The label, box and units are shown or hidden together.
                viscosityTextBox.Visible = value;
                viscosityUnitsLabel.Visible = value;
                viscosityLabel.Visible = value;
            }
        }
        #endregion
    }

    #endregion

}
