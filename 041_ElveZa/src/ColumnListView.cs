/*
 * Shows the entries of a ColumnCatalog as a grouped, name-sorted list with one row per column.
 * SetupGroups clears the items and groups, makes one group for each column type and collects the
 * entries that pass the filter. RefreshColumnList then adds a row for each of them, with its
 * length, diameter, particle size and comment, and tags the row with its ColumnType. In floating
 * mode the control works as a picker inside a parent: a double-click, Return or Escape sets Result
 * and CurrentColumn and hides that parent. FillColumnList runs the whole sequence.
 */
using System ;
using System.ComponentModel ;
using System.Drawing ;
using System.Collections ;
using System.Collections.Generic ;
using System.Windows.Forms ;

namespace ElveZa
{
	//
	// The ColumnListView is a specialized ListView.  This was necessary in order
	// to both modify the Data-bound "Virtual" ListView being used and
	// specify an alternate means for selecting items in a keyboard-accelerated
	// fashion.
	//

	public class ColumnListView : ConsoleListView, ISupportInitialize
	{
		/// <summary>
		/// When true, entries whose Enabled is false never reach the list, so they cannot be shown
		/// or picked.
		/// </summary>
		private bool hideDisabledEntries = true ;

		ColumnType currentColumn = null ;

		private bool floating = false ;
		private ColumnCatalog catalog = new ColumnCatalog() ;
		private string currentFilter = null ;

		/// <summary>
		/// Stays at -1 until SelectByName finds a match.
		/// </summary>
		int lastIndex = -1 ;
		private DialogResult result = DialogResult.None ;

		/// <summary>
		/// Set while RefreshColumnList adds rows, so a nested call returns false instead of adding
		/// duplicate rows.
		/// </summary>
		bool blockRecursion = false ;

		public ColumnListView() : base()
		{
		}


		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[RefreshProperties(RefreshProperties.All)]
		public bool Floating
		{
			get
			{
				return floating ;
			}
			set
			{
				floating = value ;
			}
		}

		public bool HideDisabledEntries
		{
			get
			{
				return hideDisabledEntries ;
			}
			set
			{
				hideDisabledEntries = value ;
			}
		}

		protected override void OnItemSelectionChanged(ListViewItemSelectionChangedEventArgs e)
		{
			base.OnItemSelectionChanged(e) ;
		}

		protected override void OnClick(System.EventArgs e)
		{
			base.OnClick(e) ;
		}

		protected override void OnDoubleClick(System.EventArgs e)
		{
			// The mouse position is converted to client coordinates to find the item. A
			// double-click on empty space still returns OK, but with CurrentColumn set to null.
			if (floating)
			{
				Point p = Control.MousePosition ;
				Point control_p = PointToClient(p) ;
				ListViewItem lvi = GetItemAt(control_p.X, control_p.Y) ;
				if (lvi == null)
					currentColumn = null ;
				else
					currentColumn = (ColumnType) lvi.Tag ;

				result = DialogResult.OK ;
				Parent.Hide() ;
			}
			else
			{
				base.OnDoubleClick(e) ;
			}			
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			if (floating)
			{
				// Escape hides the parent without changing CurrentColumn. Return is handled only
				// when an item is selected, and any other key goes to the base class.
				if (e.KeyCode == Keys.Escape)
				{
					result = DialogResult.Cancel ;
					Parent.Hide() ;
					return ;
				}
				if (
					(e.KeyCode == Keys.Return)
					&&
					(SelectedItems.Count > 0)
					)
				{
					result = DialogResult.OK ;
					CurrentColumn = (ColumnType) SelectedItems[0].Tag ;
					Parent.Hide() ;
					return ;
				}
			}

			base.OnKeyUp(e) ;
		}

		public DialogResult Result
		{
			get
			{
				return result ;
			}
			set
			{
				result = value ;
			}
		}

		public void FillColumnList(bool factoryDefaults, string selectedColumn)
		{
			// The catalog is reloaded on every fill. SetupGroups loads it on its own only when it
			// is not already loaded.
			catalog.Load(factoryDefaults) ;

			Hashtable types = new Hashtable() ;
			SortedList<string, ColumnType> list = SetupGroups(types) ;
			RefreshColumnList(Filter, list, types, selectedColumn) ;
		}

		private void AddToColumnList(ColumnType s, string name, SortedList<string, ColumnType> list, string filterName)
		{
			string type = s.Type ;

			if (hideDisabledEntries && (! s.Enabled))
				return ;

			// Placeholder invariant names are swapped for their display names before the empty
			// check, and an entry left with a null or empty name is skipped.
			if (name == ColumnCatalog.DefaultColumnNameInvariant)
			name = ColumnCatalog.DefaultColumnName ;
			else if (name == ColumnCatalog.NewColumnNameInvariant)
				name = ColumnCatalog.NewColumnName ;
			if (string.IsNullOrEmpty(name))
				return ;

			bool process = false ;
			// A null filter or the "all types" label lets every entry through; any other filter
			// needs an exact match with the entry's Type.
			if ((filterName == null) || (filterName == AllColumnTypes))
				process = true ;
			else if (filterName == s.Type)
				process = true ;

			if (! process)
				return ;
			
			// The display name is the sort key, and SortedList.Add throws if that name is already
			// in the list.
			list.Add(name, s) ;
		}

		public SortedList<string, ColumnType> SetupGroups(Hashtable types)
		{
			SortedList<string, ColumnType> list = new SortedList<string, ColumnType>() ;

			Items.Clear() ;
			Groups.Clear() ;

			if (! catalog.IsLoaded)
				catalog.Load(false) ;
			foreach(ColumnType entry in catalog)
			{
				// The types table maps each distinct, non-empty type string to its group and is
				// passed on to RefreshColumnList. The "all types" label never gets a group.
				if ((! string.IsNullOrEmpty(entry.Type)) && (types[entry.Type] == null) && (entry.Type != ColumnListView.AllColumnTypes))
				{
					types[entry.Type] = new ListViewGroup(entry.Type) ;
					Groups.Add((ListViewGroup) types[entry.Type]) ;
				}

				// This uses the Filter property, not the filterName argument given to
				// RefreshColumnList.
				AddToColumnList(entry, entry.LocalName, list, Filter) ;
			}

			return list;
		}

		public bool RefreshColumnList(string filterName, SortedList<string, ColumnType> list, Hashtable types, string selectedName)
		{
			// Rows are appended without clearing Items, so a call that does not follow SetupGroups
			// adds them a second time.
			if (blockRecursion)
				return false ;

			blockRecursion = true ;

			foreach (string key in list.Keys)
			{
				ColumnType entry = list[key] ;

				ListViewGroup group = null ;
				if (! string.IsNullOrEmpty(entry.Type))
					group = (ListViewGroup) types[entry.Type] ;

				// A SortedList keeps its keys and values at matching positions, so
				// list.Values[index] is the same entry as list[key].
				int index = list.IndexOfKey(key) ;
				ListViewItem lvi = Items.Add(key) ;
				if ((group != null) && (entry.Type != ColumnListView.AllColumnTypes))
					lvi.Group = group ;

				lvi.SubItems.Add(entry.Length.ToString()) ;
				lvi.SubItems.Add(entry.Diameter.ToString("F1")) ;
				lvi.SubItems.Add(entry.ParticleSize.ToString("F1")) ;
				lvi.SubItems.Add(entry.Comment) ;
				lvi.Tag = list.Values[index] ;

				// The row's check box shows whether the entry is enabled.
				lvi.Checked = list.Values[index].Enabled ;
			}
			// A null or empty name selects the first row.
			SelectByName(selectedName) ;
			
			blockRecursion = false ;
			return true ;
		}

		public ColumnCatalog Catalog
		{
			get
			{
				return catalog ;
			}
		}

		/// <summary>
		/// Switches between the list and the detail (columns) view, keeping the selected column in sight.
		/// </summary>
		public void ChangeViewMode(View mode)
		{
			View = mode ;
			if (SelectedItems.Count > 0) SelectedItems[0].EnsureVisible() ;
		}

		public void Initialize()
		{
			FillColumnList(false, null) ;
			SelectByIndex(0) ;
		}

		public bool AtTopOfList
		{
			get
			{
				// True only when exactly one item is selected and it is the first row.
				return ((CountSelected == 1) && (SelectedIndices[0] == 0)) ;
			}
		}

		public bool AtBottomOfList
		{
			get
			{
				return ((CountSelected == 1) && (SelectedIndices[0] == Items.Count - 1)) ;
			}
		}

		public ColumnType CurrentColumn
		{
			get
			{
				return currentColumn ;
			}
			set
			{
				currentColumn = value ;
			}
		}


		public string Filter
		{
			get
			{
				return currentFilter ;
			}
			set
			{
				currentFilter = value ;
			}
		}

		public void SelectByIndex(int index)
		{
			// An index out of range, such as 0 on an empty list, leaves nothing selected and sets
			// CurrentColumn to null.
			SelectedItems.Clear() ;
			if ((index >= 0) && (index < Items.Count))
			{
				Items[index].Selected = true ;
				Items[index].EnsureVisible() ;
				currentColumn = (ColumnType) Items[index].Tag ;
			}
			else
				currentColumn = null ;
		}

		public void SelectByName(string columnName)
		{
			if (string.IsNullOrEmpty(columnName))
			{
				if (Items.Count > 0)
				{
					SelectByIndex(0) ;
				}
			}
			else
			{
				// The match is exact against the row text, which is the display name. If nothing
				// matches, the selection and CurrentColumn stay as they were.
				foreach (ListViewItem lvi in Items)
				{
					if(lvi.Text == columnName)
					{
						LastIndex = lvi.Index ;
						SelectByIndex(lvi.Index) ;
						break ;
					}
				}
			}
		}


		public int CountSelected
		{
			get
			{
				return SelectedItems.Count ;
			}
		}

		public int LastIndex
		{
			get
			{
				return lastIndex ;
			}
			set
			{
				lastIndex = value ;
				// Negative values are stored but not scrolled to.
				if (lastIndex >= 0)
					EnsureVisible(lastIndex) ;
			}
		}

		public static string AllColumnTypes
		{
			get
			{
				return Resources.GetString("ColumnType_All") ;
			}
		}

		public static string NoColumn
		{
			get
			{
				return Resources.GetString("ColumnPosition_NoColumn") ;
			}
		}
		#region ISupportInitialize Members

		void ISupportInitialize.BeginInit()
		{

		}

		void ISupportInitialize.EndInit()
		{
			FullyCustomHeader = true ;
			// The default headers are added only when the designer set up no columns. Their order
			// matches the order of the sub-items that RefreshColumnList adds.
			if (Columns.Count == 0)
			{
				ColumnHeader chName = Columns.Add("name", 300) ;
				ColumnHeader chLength = Columns.Add("length", 60) ;
				ColumnHeader chDiameter = Columns.Add("diameter", 60) ;
				ColumnHeader chParticle = Columns.Add("particle", 60) ;
				ColumnHeader chComment = Columns.Add("comment", 80) ;
				chName.Text = Resources.GetString("ColumnHeader_Name") ;
				chLength.Text = Resources.GetString("ColumnHeader_Length") ;
				chDiameter.Text = Resources.GetString("ColumnHeader_Diameter") ;
				chParticle.Text = Resources.GetString("ColumnHeader_Particle") ;
				chComment.Text = Resources.GetString("ColumnHeader_Comment") ;
			}
		}
		#endregion
	}
}
