using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using ElveZa;

namespace ElveZa
{
	/// <summary>
	/// Column picker list. When Floating, a double-click or Return picks a column and Escape
	/// cancels; each of these hides the parent window and records the outcome in Result.
	/// </summary>
	public class ColumnListView : ConsoleListView, ISupportInitialize
	{
		public ColumnListView()
		{
		}

		private bool hideDisabledEntries = true;

		[RefreshProperties(RefreshProperties.All)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool Floating
		{
			get { return floating; }
			set { floating = value; }
		}

		public bool HideDisabledEntries
		{
			get { return hideDisabledEntries; }
			set { hideDisabledEntries = value; }
		}

		ColumnType currentColumn = null;		// currently selected column
		bool floating = false;
		ColumnCatalog catalog = new ColumnCatalog();
		string currentFilter = null;
		int lastIndex = -1;

		protected override void OnItemSelectionChanged(ListViewItemSelectionChangedEventArgs e)
		{
			base.OnItemSelectionChanged(e);
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			// In floating mode the double-click never reaches the base handler. A double-click on
			// empty space still counts as OK but leaves CurrentColumn null.
			if (floating)
			{
				var pt = Control.MousePosition;
				// MousePosition is in screen coordinates, so it is converted to client coordinates
				// before the hit test.
				var clientPoint = PointToClient(pt);
				ListViewItem item = GetItemAt(clientPoint.X, clientPoint.Y);
				if (item == null)
					currentColumn = null;
				else
					currentColumn = (ColumnType) item.Tag;
				result = DialogResult.OK;
				this.Parent.Hide();
				return;
			}
			else
				base.OnDoubleClick(e);
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			if (floating)
			{
				if (e.KeyCode == Keys.Escape)
				{
					result = DialogResult.Cancel;
					this.Parent.Hide();
					return;
				}
				if (e.KeyCode == Keys.Return && SelectedItems.Count > 0)
				{
					result = DialogResult.OK;
					// Return only picks a column when something is selected; otherwise the key
					// goes on to the base handler.
					CurrentColumn = (ColumnType) SelectedItems[0].Tag;
					this.Parent.Hide();
					return;
				}
			}
			base.OnKeyUp(e);
		}

		/// <summary>
		/// Result stays at its last value until it is set again, because no code shown here resets
		/// it.
		/// </summary>
		DialogResult result = DialogResult.None;				// by default, dismissing the list will have nothing selected

		public DialogResult Result
		{
			get { return result; }
			set { result = value; }
		}

		public void FillColumnList(bool factoryDefaults, string selectedColumn)
		{
			// This always reloads the catalog, so edits made to it since the last fill are picked
			// up.
			catalog.Load(factoryDefaults);
			Hashtable types = new Hashtable();												// initialize column type list
			var list = SetupGroups(types);													// set up groups
			RefreshColumnList(Filter, list, types, selectedColumn);					// fill in list filtered to current column
		}

		private void AddToColumnList(ColumnType s, string name, SortedList<string, ColumnType> list, string filterName)
		{
			// Disabled columns are still listed when hideDisabledEntries is false.
			if (!hideDisabledEntries || s.Enabled)
			{
				// The invariant default and new names are swapped for their localized forms before
				// the empty check and before sorting.
				if (name == ColumnCatalog.DefaultColumnNameInvariant) 
					name = ColumnCatalog.DefaultColumnName; 
				else if (name == ColumnCatalog.NewColumnNameInvariant) 
					name = ColumnCatalog.NewColumnName;

				if (!string.IsNullOrEmpty(name))
				{
					bool enabled = false;
					// A null filter or the "all" entry lets every type through, so the "all" label
					// is never treated as a real type.
					if (filterName == null || filterName == ColumnListView.AllColumnTypes)
						enabled = true;
					else if (filterName == s.Type)
						enabled = true;
					if (enabled)
						list.Add(name, s);
				}
			}
		}

		public SortedList<string, ColumnType> SetupGroups(Hashtable types)
		{
			SortedList<string, ColumnType> list = new SortedList<string, ColumnType>();
			// Items and groups are cleared together, so every item is rebuilt against freshly
			// created groups.
			Items.Clear();
			Groups.Clear();
			if (!catalog.IsLoaded)
				catalog.Load(false);
			foreach (ColumnType column in catalog)
			{
				// Only one group is made per distinct type. Columns with an empty type get no
				// group and are listed ungrouped.
				if (!string.IsNullOrEmpty(column.Type) && types[column.Type] == null && column.Type != AllColumnTypes)
				{
					types[column.Type] = new ListViewGroup(column.Type);								// create and set aside a list view group for this
					Groups.Add((ListViewGroup) types[column.Type]);
				}
				// This uses the Filter property rather than a parameter, so Filter must be set
				// before this call.
				AddToColumnList(column, column.LocalName, list, Filter);
			}
			return list;
		}

		bool blockRecursion = false;					// just in case, to prevent infinite recursion

		// call this to add items to List View.

		public bool RefreshColumnList(string filterName, SortedList<string, ColumnType> list, Hashtable types, string selectedName)
		{
			// RefreshColumnList returns false and adds nothing when it is re-entered, for example
			// from a handler raised by SelectByName.
			if (blockRecursion)
				return false;

			blockRecursion = true;
			foreach (string name in list.Keys)
			{
				ColumnType column = list[name];
				ListViewGroup group = null;
				if (!string.IsNullOrEmpty(column.Type))
					group = (ListViewGroup) types[column.Type];				// this should never be null, since SetupGroups created it
				int index = list.IndexOfKey(name);
				// Items are added in the list's sorted key order, so the row order is alphabetical
				// by display name.
				ListViewItem item = Items.Add(name);						// add it to the list
				if (group != null && column.Type != AllColumnTypes)
					item.Group = group;
				item.SubItems.Add(column.Length.ToString());
				item.SubItems.Add(column.Diameter.ToString("F1"));
				item.SubItems.Add(column.ParticleSize.ToString("F1"));
				item.SubItems.Add(column.Comment);
				item.Tag = list.Values[index];
				// The check box shows the column's Enabled flag, not whether the row is selected.
				item.Checked = list.Values[index].Enabled;
			}
			// This runs before the guard is cleared, so any re-entry from the selection change is
			// rejected.
			SelectByName(selectedName);
			blockRecursion = false;
			return true;
		}

		public ColumnCatalog Catalog
		{
			get { return catalog; }
		}

		public void Initialize()
		{
			FillColumnList(false, null);
			// The first row is selected after filling, even though FillColumnList already selected
			// it through SelectByName(null).
			SelectByIndex(0);
		}

		//
		// is the first item selected?
		//

		public bool AtTopOfList
		{
			get { return CountSelected == 1 && SelectedIndices[0] == 0; }
		}

		//
		// is the last item selected?
		//

		public bool AtBottomOfList
		{
			get { return CountSelected == 1 && SelectedIndices[0] == (Items.Count - 1); }
		}

		//
		// what column is currently selected in the list?
		//

		public ColumnType CurrentColumn
		{
			get { return currentColumn; }
			set { currentColumn = value; }
		}

		//
		// filter the list by column type (c18, c8, etc.)
		//

		public string Filter
		{
			get { return currentFilter; }
			set { currentFilter = value; }
		}

		//
		// select by index, just so we can concentrate all the code in one place
		//

		public void SelectByIndex(int index)
		{
			SelectedItems.Clear();
			// An out-of-range index clears the selection and sets CurrentColumn to null.
			if (index >= 0 && index < Items.Count)
			{
				Items[index].Selected = true;
				Items[index].EnsureVisible();
				currentColumn = (ColumnType) Items[index].Tag;
			}
			else
				currentColumn = null;
		}

		//
		// select by name - this converts the name to an index and then calls SelectByIndex(index)
		//

		public void SelectByName(string columnName)
		{
			// A null or empty name selects the first row when there is one; otherwise nothing
			// changes.
			if (string.IsNullOrEmpty(columnName))
			{
				if (Items.Count > 0)
				{
					SelectByIndex(0);
				}
				return;
			}
			foreach (ListViewItem item in Items)						// brute force search of list
			{
				// Only exact, case-sensitive matches count. If no row matches, the selection and
				// CurrentColumn are left as they were.
				if (item.Text == columnName)
				{
					LastIndex = item.Index;
					SelectByIndex(item.Index);
					break;
				}
			}
		}

		//
		// the number of selected items in the list
		//

		public int CountSelected
		{
			get
			{
				return SelectedItems.Count;
			}
		}

		//
		// the index of the last item that was selected by name
		//

		public int LastIndex
		{
			get { return lastIndex; }
			set
			{
				lastIndex = value;
				// A negative value is stored but does not scroll the list.
				if (lastIndex >= 0)
					EnsureVisible(lastIndex);
			}
		}

		public static string AllColumnTypes
		{
			get { return ElveZa.Resources.GetString("ColumnType_All"); }
		}

		public static string NoColumn
		{
			get { return ElveZa.Resources.GetString("ColumnPosition_NoColumn"); }
		}

		#region ISupportInitialize Members

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
			FullyCustomHeader = true;
			// Default headers are added only when the designer has defined none, so columns set in
			// the designer are kept.
			if (Columns.Count == 0)
			{
				ColumnHeader name = Columns.Add("name", 300);
				ColumnHeader length = Columns.Add("length", 60);
				ColumnHeader diameter = Columns.Add("diameter", 60);
				ColumnHeader particle = Columns.Add("particle", 60);
				ColumnHeader comment = Columns.Add("comment", 80);
				name.Text = Resources.GetString("ColumnHeader_Name");
				length.Text = Resources.GetString("ColumnHeader_Length");
				diameter.Text = Resources.GetString("ColumnHeader_Diameter");
				particle.Text = Resources.GetString("ColumnHeader_Particle");
				comment.Text = Resources.GetString("ColumnHeader_Comment");
			}
		}

		#endregion
	}
}
