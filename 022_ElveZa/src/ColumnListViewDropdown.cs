/*
 * Fills a dropdown with a bracketed no-column entry followed by the sorted names of enabled
 * catalog columns, then replaces its native list with a floating ColumnListViewTool once
 * AddListViewTool has set one. A left click toggles that tool just below the control. When the
 * tool hides after an OK result, its chosen name becomes the dropdown's selection, and
 * DropDownClosed is raised on every hide.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using ElveZa;

namespace ElveZa
{
	public class ColumnListViewDropdown : ConsoleDropdown
	{
		private const int WM_LBUTTONDOWN = 0x0201;
		private const int WM_LBUTTONDBLCLK = 0x0203;

		ColumnListViewTool clv = null;

		public ColumnListViewDropdown()
		{
			Populate();
		}

		public ColumnListViewTool ListViewTool
		{
			get { return clv; }
		}

		public void AddListViewTool(ColumnListViewTool t)
		{
			// The tool, created here or passed in, gets the close handler that copies its choice back.
			if (t == null)
				clv = new ColumnListViewTool();
			else
				clv = t;
			clv.VisibleChanged += new EventHandler(clv_VisibleChanged);
		}

		public void ShowListView(string columnName)
		{
			if (clv != null)
			{
				Point pt = Parent.PointToScreen(Location);
				// Screen coordinates of the control's top-left corner, shifted down by its height,
				// so the tool opens directly beneath it.
				clv.Location = new Point(pt.X, pt.Y + Size.Height);
				clv.SelectedColumnName = columnName;
				clv.Show(Parent);
			}
		}

		public void clv_VisibleChanged(object sender, EventArgs e)
		{
			if (clv != null && !clv.Visible)
			{
				if (clv.DialogResult == DialogResult.OK)
				{
					SelectedItem = clv.SelectedColumnName;
					// A null chosen name means no column, so the bracketed no-column entry is
					// selected instead.
					if (SelectedItem == null)
						SelectedItem = ColumnCatalog.BracketedName(ColumnListView.NoColumn);
				}
				OnDropDownClosed(new EventArgs());
			}
		}

		protected override void WndProc(ref Message m)
		{
			if (clv != null)
			{
				if (m.Msg == WM_LBUTTONDOWN)
				{
					if (clv.Visible)
						clv.Hide();
					else
						ShowListView(SelectedItem as string);
					// Returning without calling the base handler keeps the native list from
					// opening.
					return;
				}
				if (m.Msg == WM_LBUTTONDBLCLK)
					return;
			}
			base.WndProc(ref m);
		}

		public void Populate()
		{
			Items.Clear();
			Items.Add(ColumnCatalog.BracketedName(ColumnListView.NoColumn));
			ColumnCatalog ColumnCatalog = new ColumnCatalog();
			ColumnCatalog.Load(false);
			List<string> names = new List<string>();
			foreach (ColumnType column in ColumnCatalog)
			{
				string name = column.LocalName;
				// Invariant default and new names are swapped for their localized forms before
				// sorting.
				if (name == ColumnCatalog.DefaultColumnNameInvariant) name = ColumnCatalog.DefaultColumnName;
				else if (name == ColumnCatalog.NewColumnNameInvariant) name = ColumnCatalog.NewColumnName;
				if (column.Enabled)
					names.Add(name);
			}
			names.Sort();
			foreach (string column in names)
				Items.Add(column);
			// Index 0 is always the no-column entry added above.
			if (Items.Count > 0)
				SelectedIndex = 0;
		}
	}
}
