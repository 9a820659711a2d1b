using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

namespace ElveZa
{
	/// <summary>
	/// Base class for Console treeviews.
	/// Use to get arrow keys working.
	/// </summary>
	public class ConsoleTreeView : TreeView
	{
		#region Use ConsoleTreeView to get arrow keys to work
		public delegate void TreeViewDelegate();
		private System.ComponentModel.Container components = null;
		private Hashtable callbacks = new Hashtable();

		#region P/Invokes
		private const int WM_MOUSEWHEEL = 0x20A;
		private const int WM_KEYUP = 0x101;
		private const int WM_KEYDOWN = 0x100;
		private const int VK_UP = 38;
		private const int VK_DOWN = 40;
		private const int VK_PRIOR = 33;
		private const int VK_NEXT = 34;
		#endregion P/Invokes

		private bool customizeMouseWheel = false;

		public ConsoleTreeView()
		{
			try
			{
				// Required designer variable.
				InitializeComponent();

				// FullPath and the path arguments to SelectNode use "|", so node text must not
				// contain it.
				PathSeparator = "|";
			}
			catch (System.Exception ex)
			{
				ElveZa.TraceLog.WriteException(ex);
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
		}

		override protected CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				// Adds 0x8000 to the window style bits before the handle is created; changing it
				// takes effect only for newly created handles.
				cp.Style |= 0x8000;
				return cp;
			}
		}
		#region Public interface for callbacks
		public void ClearCallbacks()
		{
			callbacks.Clear();
		}

		/// <summary>
		/// Setting an existing key replaces its callback rather than adding a second one.
		/// </summary>
		public void SetCallback(String key, TreeViewDelegate cb)
		{
			callbacks[key] = cb;
		}
		public void Callback(String key)
		{
			// An unknown key yields null from the Hashtable, so Callback does nothing for it.
			TreeViewDelegate cb = (TreeViewDelegate)callbacks[key];
			if (cb != null)
				cb();
		}
		#endregion Public interface for callbacks
		#region Manipulating Console tree
		/// <summary>
		/// Selects the node found at the specified path
		/// </summary>
		/// <param name="path">path is of the format "foo|bar"
		/// where foo is an immediate child of the root of the tree, and bar
		/// is a child of foo.  each should be the text shown in the tree</param>
		/// <param name="localized">if true, the path is compared with every
		/// child's FullPath.</param>
		/// <returns></returns>
		public bool SelectNode(String path, bool localized)
		{
			if (string.IsNullOrEmpty(path))
				return false;
			TreeNode n = FindTreeNodeByPath(Nodes, path, localized);
			if (n != null)
			{
				SelectNode(n);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Selects the specified node
		/// </summary>
		/// <param name="n">The TreeNode to show as selected</param>
		public void SelectNode(TreeNode n)
		{
			HideSelection = false;
			SelectedNode = n;
			// Selection is assigned again after focusing so the node is still selected once focus
			// has moved.
			Focus();		// Ensures that highlight is visible without clicking
			Select();		// Ensures that highlight is visible without clicking
			SelectedNode = n;
		}

		// Returns, eg if the tree contains foo|bar|baz|frotz, the path "bar|baz|frotz"
		// Unlike the FullPath member, the text values it carries are the ENGLISH
		// strings, so we can use it as our KEY into localized strings.
		public static String NonlocalizedFullPath(TreeNode child)
		{
			String s = child.Name;		// We only add .Name, presumably in English.
			if (s == null)
				s = String.Empty;
			else
			{
				for (; child.Parent != null; child = child.Parent)
				{
					String t = child.Parent.Name;
					if (t == null)
					{
						s = String.Empty;
						break;
					}
					s = t + "|" + s;
				}
			}
			return s.ToLower();
		}

		/// <summary>
		/// Depth-first search that returns the first match, so duplicate paths resolve to the
		/// earliest node in tree order.
		/// </summary>
		public static TreeNode FindTreeNodeByPath(TreeNodeCollection nodes, String path, bool localized)
		{
			foreach (TreeNode child in nodes)
			{
				if (localized)
				{
					if ((child.FullPath.ToLower() == path.ToLower()))
						return child;
				}
				else
				{
					if ((NonlocalizedFullPath(child) == path.ToLower()))
						return child;
				}
				TreeNode r = FindTreeNodeByPath(child.Nodes, path, localized);
				if (r != null)
					return r;
			}
			return null;
		}
		#endregion Manipulating Console tree
		#endregion Use ConsoleTreeView to get arrow keys to work

		#region Patch Up Missing Weakness In Windows For the Mouse Wheel
		// Winforms controls only handle mouse wheel events
		// if they can scroll.  Hence we have to override
		// the WndProc to handle that stuff.
		// See article <http://support.microsoft.com/?kbid=325480>
		// See also http://msdn.microsoft.com/library/en-us/shellcc/platform/commctls/treeview/treeviewrefentry.asp

		/// <summary>
		/// This function returns true if the specified virtual key
		/// is one of the navigation keys handled here.
		/// </summary>
		/// <param name="virtualKey"></param>
		/// <returns></returns>
		private bool IsNavKey(int virtualKey)
		{
			return (virtualKey == VK_UP || virtualKey == VK_DOWN ||
				virtualKey == VK_PRIOR || virtualKey == VK_NEXT);
		}

		public bool CustomizeMouseWheel
		{
			get { return customizeMouseWheel; }
			set { customizeMouseWheel = value; }
		}

		protected override void WndProc(ref Message m)
		{
			if (customizeMouseWheel == true)
			{
				// Only the low 32 bits of WParam are used; on 64-bit its high bits may be set.
				int vk = unchecked((int)m.WParam.ToInt64());
				int delta;
				if (m.Msg == WM_MOUSEWHEEL)
				{
					// The delta is packed into the 16 high bits of wParam
					delta = vk >> 16;
					Trace.WriteLine(String.Format("Wheel: delta={0}", delta));
					// The wheel and navigation-key messages are not passed to base.WndProc, so the
					// native tree control never sees them; only the managed handlers run.
					this.OnMouseWheel(new MouseEventArgs(MouseButtons.None, 0, 0, 0, delta));
				}
				else if (m.Msg == WM_KEYDOWN && IsNavKey(vk))
				{
					switch (vk)
					{
						case VK_UP: this.OnKeyDown(new KeyEventArgs(Keys.Up)); break;
						case VK_DOWN: this.OnKeyDown(new KeyEventArgs(Keys.Down)); break;
						case VK_PRIOR: this.OnKeyDown(new KeyEventArgs(Keys.PageUp)); break;
						case VK_NEXT: this.OnKeyDown(new KeyEventArgs(Keys.PageDown)); break;
						// IsNavKey has already excluded 0x27, so this case is never reached.
						case 0x27: break;
					}
				}
				else if (m.Msg == WM_KEYUP && IsNavKey(vk))
				{
					switch (vk)
					{
						case VK_UP: this.OnKeyUp(new KeyEventArgs(Keys.Up)); break;
						case VK_DOWN: this.OnKeyUp(new KeyEventArgs(Keys.Down)); break;
						case VK_PRIOR: this.OnKeyUp(new KeyEventArgs(Keys.PageUp)); break;
						case VK_NEXT: this.OnKeyUp(new KeyEventArgs(Keys.PageDown)); break;
						case 0x27: break;
					}
				}
				else
					base.WndProc(ref m);
			}
			else
				base.WndProc(ref m);
		}
		#endregion Patch Up Missing Weakness In Windows For the Mouse Wheel
	}
}
