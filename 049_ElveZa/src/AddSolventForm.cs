/*
 * A dialog whose single drop-down list holds two sections: first one "add new" entry per solvent
 * type, then one "add alias for" entry per solvent from the list passed in. Init builds both
 * sections in that order and stores where the alias section starts in firstAliasIndex. AddAlias
 * and SolventNameForAlias use that index to tell the sections apart and to map a selection back to
 * a solvent name. SolventType converts between type keys and the formatted "add new" entries by
 * rebuilding each entry's string and comparing text. SpecifyName shows or hides the name field and
 * resizes the form, and the label above that field switches wording when the selection changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ElveZa;

namespace ElveZa
{
	/// <summary>
	/// Dialog for adding a new solvent or an alias for an existing solvent.
	/// </summary>
	public class AddSolventForm : ConsoleForm
	{
		/// <summary>
		/// Index of the first alias entry in the drop-down; every entry below it is an "add new"
		/// type entry.
		/// </summary>
		private int	firstAliasIndex;
		private SortedList<string, Solvent> solventList;
		/// <summary>
		/// Maps each type key to its display text. SortedList keeps the keys sorted, so the
		/// drop-down lists types in key order ("Acid", "Aqueous", "Base", ...), not in the order
		/// Init adds them.
		/// </summary>
		private SortedList<string, string>	solventTypes	= new SortedList<string, string>();
		/// <summary>
		/// Holds solvent names in the same order as the alias entries, so entry firstAliasIndex + i
		/// belongs to solventNames[i].
		/// </summary>
		private ArrayList					solventNames	= new ArrayList();
		private bool						hasBufferSystems= false;

		/// <summary>
		/// Constructor
		/// </summary>
		public AddSolventForm(SortedList<string, Solvent> _solventList)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//
			// Initialize variables
			//
			Init(_solventList);
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public AddSolventForm(SortedList<string, Solvent> _solventList, bool withBufferSystems)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Set before Init, which reads it when it builds the type list.
			hasBufferSystems = withBufferSystems;

			//
			// Initialize variables
			//
			Init(_solventList);
		}

		/// <summary>
		/// Initialize variables.
		/// </summary>
		private void Init(SortedList<string, Solvent> _solventList)
		{
			ConsoleStyles.ChangeBackground(this, BackgroundStyleType.BackgroundBlue);

			solventList = _solventList;

			//
			// Prepare resources
			//
			string	addNewFormat	= Resources.GetString("AddNew");
			string	addAliasFormat	= Resources.GetString("AddAliasFor");

			solventTypes.Add("Acid",			Resources.GetString("SolventTypeAcid"));
			solventTypes.Add("Base",			Resources.GetString("SolventTypeBase"));
			solventTypes.Add("Salt",			Resources.GetString("SolventTypeSalt"));
			solventTypes.Add("Aqueous",			Resources.GetString("SolventTypeAqueous"));
			solventTypes.Add("Modifier",		Resources.GetString("SolventTypeModifier"));
            // BufferSystem is offered only when the second constructor asks for it.
            if(hasBufferSystems)
			    solventTypes.Add("BufferSystem",	Resources.GetString("SolventTypeBufferSystem"));
			solventTypes.Add("None",			Resources.GetString("SolventTypeNone"));

			//
			// Handle solvent types
			//
			foreach(string solventType in solventTypes.Values)
			{
				// Each type entry is the AddNew format filled with the type's display text;
				// SolventType rebuilds this exact string to find the entry again.
				this.solventType.Items.Add(string.Format(addNewFormat, solventType));
			}

			//
			// Handle aliases
			//
			firstAliasIndex	= solventType.Items.Count;

			foreach(string realName in solventList.Keys)
			{
				// A solvent whose list key appears among its own Aliases gets no entry. Every
				// other solvent gets one showing its Name, which is what SolventNameForAlias
				// returns.
				if(!solventList[realName].Aliases.Contains(realName))
				{
					string name	= solventList[realName].Name;

					solventNames.Add(name);
					solventType.Items.Add(string.Format(addAliasFormat, name));
				}
			}

			//
			// Final UI resets
			//
			SolventType	= "None";
		}

		/// <summary>
		/// Controls whether the user is specifying an alias/solvent name.
		/// </summary>
		public bool SpecifyName
		{
			get
			{
				return nameLabel.Visible;
			}
			set
			{
				// Sets the height to 224 when the name field is shown and 172 when it is hidden;
				// the width is kept.
				Size	= new System.Drawing.Size(Size.Width, value ? 224 : 172);

				nameLabel.Visible	= value;
				alias.Visible		= value;
			}
		}

		/// <summary>
		/// Controls the alias/solvent name specified by the user.
		/// </summary>
		public string SpecifiedName
		{
			get
			{
				return alias.Text.Trim();
			}
			set
			{
				alias.Text	= value.Trim();
			}
		}

		/// <summary>
		/// Returns whether the user is asking to add a solvent or an alias.
		/// </summary>
		public bool AddAlias
		{
			get
			{
				// True for any selection at or after firstAliasIndex. With no selection,
				// SelectedIndex is -1, so this is false.
				return (solventType.SelectedIndex >= firstAliasIndex);
			}
		}

		/// <summary>
		/// Returns the name of the solvent for which an alias will be added.
		/// </summary>
		public string SolventNameForAlias
		{
			get
			{
				if(AddAlias)
				{
					// With 6 type entries, firstAliasIndex is 6, so selected index 8 maps to
					// solventNames[2].
					int	index	= solventType.SelectedIndex - firstAliasIndex;

					if(index >= 0 && index < solventNames.Count)
						return (string)solventNames[index];
				}

				// Null when a type entry is selected or the index falls outside solventNames.
				return null;
			}
		}

		/// <summary>
		/// Returns the type of a solvent that is selected.
		/// </summary>
		public string SolventType
		{
			get
			{
				string	addNewFormat	= Resources.GetString("AddNew");
				string	item	= (string)solventType.SelectedItem;

				// Rebuilds each type's formatted entry and compares it with the selected text. An
				// alias entry or no selection matches nothing and falls through to "None".
				foreach(string st in solventTypes.Keys)
				{
					if(item == string.Format(addNewFormat, solventTypes[st]))
						return st;
				}

				return "None";
			}
			set
			{
				string	addNewFormat	= Resources.GetString("AddNew");

				foreach(string st in solventTypes.Keys)
				{
					// A key is selected only if it is known and its formatted entry is found in
					// the list.
					if(st == value)
					{
						int index	= solventType.FindStringExact(string.Format(addNewFormat, solventTypes[st]));

						if(index >= 0)
						{
							solventType.SelectedIndex	= index;
							return;
						}
					}
				}

				// An unknown key falls back to the first entry, the first type in sorted order.
				solventType.SelectedIndex	= 0;
			}
		}

		private void solventType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Also runs for the selection Init makes through SolventType, so the label is already
			// correct when the dialog first opens.
			if(AddAlias)
				nameLabel.Text	= Resources.GetString("Label_NewAlias");
			else
				nameLabel.Text	= Resources.GetString("Label_NewSolvent");
		}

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddSolventForm));
			this.solventType = new ConsoleDropdown();
			this.okButton = new ConsoleButton();
			this.cancelButton = new ConsoleButton();
			this.alias = new ConsoleTextBox();
			this.prompt = new ConsoleLabel();
			this.nameLabel = new ConsoleLabel();
			((System.ComponentModel.ISupportInitialize)(this.solventType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.alias)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.prompt)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nameLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// solventType
			// 
			this.solventType.BackColor = System.Drawing.Color.White;
			this.solventType.ConsoleBackStyle = ElveZa.BackgroundStyleType.PromptBlue;
			this.solventType.ConsoleFontStyle = ElveZa.FontStyleType.Unchangeable;
			this.solventType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.solventType.Exclusive = false;
			resources.ApplyResources(this.solventType, "solventType");
			this.solventType.ForeColor = System.Drawing.Color.Navy;
			this.solventType.FormattingEnabled = true;
			this.solventType.HasError = false;
			this.solventType.Images = null;
			this.solventType.Name = "solventType";
			this.solventType.Offline = false;
			this.solventType.ToolTip = "";
			this.solventType.SelectedIndexChanged += new System.EventHandler(this.solventType_SelectedIndexChanged);
			// 
			// okButton
			// 
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.BackColor = System.Drawing.Color.White;
			this.okButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.PromptBlue;
			this.okButton.ConsoleFontStyle = ElveZa.FontStyleType.PromptUnchangeable;
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Exclusive = false;
			this.okButton.ForeColor = System.Drawing.Color.Black;
			this.okButton.HasError = false;
			this.okButton.Name = "okButton";
			this.okButton.Offline = false;
			this.okButton.ToolTip = "";
			this.okButton.UseVisualStyleBackColor = false;
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.BackColor = System.Drawing.Color.White;
			this.cancelButton.ConsoleBackStyle = ElveZa.BackgroundStyleType.PromptBlue;
			this.cancelButton.ConsoleFontStyle = ElveZa.FontStyleType.PromptUnchangeable;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Exclusive = false;
			this.cancelButton.ForeColor = System.Drawing.Color.Black;
			this.cancelButton.HasError = false;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Offline = false;
			this.cancelButton.ToolTip = "";
			this.cancelButton.UseVisualStyleBackColor = false;
			// 
			// alias
			// 
			this.alias.BackColor = System.Drawing.Color.White;
			this.alias.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.alias.ConsoleBackStyle = ElveZa.BackgroundStyleType.PromptBlue;
			this.alias.ConsoleFontStyle = ElveZa.FontStyleType.Unchangeable;
			this.alias.Exclusive = false;
			resources.ApplyResources(this.alias, "alias");
			this.alias.ForeColor = System.Drawing.Color.Navy;
			this.alias.HasError = false;
			this.alias.InitializationType = ElveZa.ConsoleTextBox.InitializationTypeEnum.None;
			this.alias.InvariantText = "";
			this.alias.IsSimpleText = true;
			this.alias.Name = "alias";
			this.alias.OffIsZero = false;
			this.alias.Offline = false;
			this.alias.ToolTip = "";
			this.alias.ValidationElement = null;
			this.alias.ValidationSchema = null;
			this.alias.ValidationXPath = null;
			this.alias.Value = 0F;
			// 
			// prompt
			// 
			this.prompt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.prompt.ConsoleBackStyle = ElveZa.BackgroundStyleType.PromptGray;
			this.prompt.ConsoleFontStyle = ElveZa.FontStyleType.Text;
			this.prompt.DecimalPlaces = -1;
			this.prompt.Exclusive = false;
			resources.ApplyResources(this.prompt, "prompt");
			this.prompt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.prompt.Name = "prompt";
			this.prompt.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Float;
			this.prompt.Offline = false;
			this.prompt.WordWrap = false;
			// 
			// nameLabel
			// 
			this.nameLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
			this.nameLabel.ConsoleBackStyle = ElveZa.BackgroundStyleType.PromptGray;
			this.nameLabel.ConsoleFontStyle = ElveZa.FontStyleType.Text;
			this.nameLabel.DecimalPlaces = -1;
			this.nameLabel.Exclusive = false;
			resources.ApplyResources(this.nameLabel, "nameLabel");
			this.nameLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
			this.nameLabel.Name = "nameLabel";
			this.nameLabel.NumericFormat = ElveZa.ConsoleLabel.NumericFormatEnum.Float;
			this.nameLabel.Offline = false;
			this.nameLabel.WordWrap = false;
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ControlBox = false;
			this.Controls.Add(this.nameLabel);
			this.Controls.Add(this.prompt);
			this.Controls.Add(this.alias);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.solventType);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "AddSolventForm";
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.solventType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.alias)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.prompt)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nameLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private System.ComponentModel.IContainer components = null;
		private ElveZa.ConsoleDropdown	solventType;
		private ElveZa.ConsoleButton	okButton;
		private ElveZa.ConsoleButton	cancelButton;
		private ElveZa.ConsoleTextBox	alias;
		private ElveZa.ConsoleLabel		prompt;
		private ElveZa.ConsoleLabel		nameLabel;
	}
}
