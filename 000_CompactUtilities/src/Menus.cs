using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ElveZa.CompactUtilities
{
	/// <summary>
	/// An entry of the compact screen's menu: the instrument's main item (its MenuItems are listed when it is
	/// opened: Click) and the commands under it (Select). An item with a MenuDisplay (Editing) puts its page
	/// (MainControl) into parameter entry; the display (an acknowledge panel) then takes the menu's place until
	/// the user leaves parameter entry through it. Offline, only OfflineEnabled items can be selected.
	/// </summary>
	public class BaseMenuItem
	{
		public delegate void SelectEventHandler(object sender, EventArgs e);

		public delegate void ClickEventHandler(object sender, EventArgs e);

		public event SelectEventHandler Select;

		public event ClickEventHandler Click;

		readonly List<BaseMenuItem> menuItems = new List<BaseMenuItem>();

		public BaseMenuItem()
		{
			Enabled = true;
			Selection = -1;
		}

		public string Text { get; set; }

		/// <summary>
		/// A name of the item that stays when Text is translated.
		/// </summary>
		public string ReferenceText { get; set; }

		/// <summary>
		/// The item belongs to the menu every page has (the instrument's own items come after such items).
		/// </summary>
		public bool IsBaseMenu { get; set; }

		public bool Enabled { get; set; }

		public bool OfflineEnabled { get; set; }

		/// <summary>
		/// Selecting the item starts parameter entry on MainControl.
		/// </summary>
		public bool Editing { get; set; }

		/// <summary>
		/// The index of the highlighted sub-item (-1: none).
		/// </summary>
		public int Selection { get; set; }

		public Control MenuDisplay { get; set; }

		public BasePageControl MainControl { get; set; }

		public List<BaseMenuItem> MenuItems
		{
			get { return menuItems; }
		}

		/// <summary>
		/// Joins the MenuDisplay to the page: acknowledging it (accept or cancel) leaves parameter entry and hides it.
		/// </summary>
		public void SetupMenuDisplay()
		{
			AcknowledgeMenuPanel panel = MenuDisplay as AcknowledgeMenuPanel;
			if (panel == null)
				return;
			panel.Visible = false;
			panel.Acknowledged += delegate
			{
				if (MainControl != null)
					MainControl.Editing = false;
				panel.Visible = false;
			};
		}

		/// <summary>
		/// Whether the user may select the item now.
		/// </summary>
		public bool IsSelectable(bool offline)
		{
			return Enabled && (!offline || OfflineEnabled);
		}

		/// <summary>
		/// The user opened this item's menu.
		/// </summary>
		public void PerformClick()
		{
			if (Click != null)
				Click(this, EventArgs.Empty);
		}

		/// <summary>
		/// The user chose this item.
		/// </summary>
		public void PerformSelect()
		{
			if (Select != null)
				Select(this, EventArgs.Empty);
			if (Editing && MenuDisplay != null && MainControl != null && MainControl.Editing)
			{
				MenuDisplay.Visible = true;
				MenuDisplay.BringToFront();
			}
		}
	}

	/// <summary>
	/// A prompt with Accept and Cancel that the user must answer (e.g. to leave parameter entry).
	/// </summary>
	public class AcknowledgeMenuPanel : Panel
	{
		public delegate void AcknowledgedEventHandler(object sender, bool accepted);

		public event AcknowledgedEventHandler Acknowledged;

		readonly Label prompt = new Label();

		public AcknowledgeMenuPanel(string title, string message)
		{
			Text = title;
			Height = 28;
			Dock = DockStyle.Bottom;
			BackColor = Color.FromArgb(213, 223, 238);
			Button accept = new Button();
			accept.Text = StandardResources.GetString("AckMenu_Accept");
			accept.Dock = DockStyle.Right;
			accept.Width = 64;
			accept.Click += delegate { Acknowledge(true); };
			Button cancel = new Button();
			cancel.Text = StandardResources.GetString("AckMenu_Cancel");
			cancel.Dock = DockStyle.Right;
			cancel.Width = 64;
			cancel.Click += delegate { Acknowledge(false); };
			prompt.Text = string.IsNullOrEmpty(title) ? message : title + " " + message;
			prompt.Dock = DockStyle.Fill;
			prompt.TextAlign = ContentAlignment.MiddleLeft;
			Controls.Add(prompt);
			Controls.Add(accept);
			Controls.Add(cancel);
		}

		public string Message
		{
			get { return prompt.Text; }
		}

		public void Acknowledge(bool accepted)
		{
			if (Acknowledged != null)
				Acknowledged(this, accepted);
		}
	}
}
