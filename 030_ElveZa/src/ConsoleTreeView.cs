using System;
using System.Collections;
using System.Windows.Forms;
using System.Diagnostics;

namespace ElveZa
{
    /// <summary>
    /// Summary description for ConsoleTreeView
    /// </summary>
    public class ConsoleTreeView : TreeView
    {
        #region Constructors

        /// <summary>
        /// constructor
        /// </summary>
        public ConsoleTreeView()
        {

            // Exceptions here are logged and swallowed, so constructing the control never throws.
            try
            {
                // This call is required by the Windows.Forms Designer.
                InitializeComponent();
                // This must stay "|" to match the separator that NonlocalizedFullPath joins with;
                // localized lookups compare against FullPath, which uses this separator.
                this.PathSeparator = "|";
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        #endregion

        #region Dispose

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only managed children are released on the explicit dispose path; the finalizer path
            // goes straight to the base class.
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        #region overrides

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        /// <summary>
        /// Adds the TVS_NOHSCROLL style to the treeview's creation parameters.
        /// </summary>
        protected override CreateParams CreateParams
            {
            // WinForms reads this when the window handle is created, so the style only takes
            // effect on handle creation or re-creation.
            get
                {
                CreateParams p = base.CreateParams;
                p.Style |= 0x8000; // TVS_NOHSCROLL
                return p;
                }
            }

        #endregion

        // Utility methods

        #region Callback support

        public void ClearCallbacks()
        {
            // Removes every registered callback; Callback with any key then does nothing.
            callbacks.Clear();
        }

        /// <summary>
        /// A second registration under the same key replaces the first. A null key throws, because
        /// Hashtable rejects null keys.
        /// </summary>
        public void SetCallback(string key, TreeViewDelegate cb)
        {
            // adds the callback using a string key
            callbacks[key] = cb;
        }

        /// <summary>
        /// An unknown key finds no entry, so nothing is called and no error is raised.
        /// </summary>
        public void Callback(string key)
        {
            // calls the requested callback delegate
            TreeViewDelegate cb = (TreeViewDelegate)callbacks[key];
            if ( cb != null )
                cb();
        }
        #endregion

        // Selection

        #region SelectNode

        /// <summary>
        /// Method: SelectNode(),
        /// Purpose: will search for a node and select it.
        /// </summary>
        public bool SelectNode(string path, bool localized)
        {
            // A null or empty path is rejected before FindTreeNodeByPath, which calls ToLower on
            // the path and would throw on null.
            if ( String.IsNullOrEmpty(path) )
                return false;

            // With localized true, the path is matched against node Text (FullPath); otherwise it
            // is matched against node Name.
            TreeNode n = FindTreeNodeByPath(this.Nodes, path, localized);

            if ( n != null )
            {
                SelectNode(n);
                return true;
            }

            return false;
        }

        /// <summary>
        /// HideSelection is turned off so the highlight stays visible after focus leaves. The node
        /// is assigned again after Focus/Select so it is still the final selection.
        /// </summary>
        public void SelectNode(TreeNode n)
        {
            this.HideSelection = false;
            this.SelectedNode = n;
            this.Focus();
            this.Select();
            this.SelectedNode = n;
        }

        #endregion

        #region Helper (path manipulation)
        /// <summary>
        /// Static helper which computes path regardless whether node has parent
        /// </summary>
        /// <param name="child"></param>
        public static string NonlocalizedFullPath(TreeNode child)
        {
            // Builds the path from Name values, joined root first and lower-cased. For example,
            // "System" > "Pump" gives "system|pump".
            string path = child.Name;
            if ( path == null )
            {
                path = String.Empty;
                return path;
            }

            while ( child.Parent != null )
            {
                string s = child.Parent.Name;
                // If any ancestor has a null Name, the whole path becomes empty. SelectNode never
                // searches for an empty path, so such a node cannot be matched.
                if( s == null )
                {
                    path = String.Empty;
                    break;
                }

                path = s + "|" + path;
                child = child.Parent;
            }
                
            return path.ToLower();
        }

        /// <summary>
        /// helper static method, finds a tree node recursively
        /// </summary>
        /// <param name="nodes">collection of nodes to search</param>
        /// <param name="path">path to node being sought</param>
        /// <returns></returns>
        public static TreeNode FindTreeNodeByPath(TreeNodeCollection nodes, string path, bool localized)
        {
            // Depth-first, pre-order search: the first match in tree order wins, even if a later
            // node has the same path. Both branches compare case-insensitively. The path must not
            // be null.
            foreach ( TreeNode n in nodes )
            {
                if ( localized )
                {
                    if ( n.FullPath.ToLower() == path.ToLower() )
                        return n;
                }
                else
                {
                    if ( NonlocalizedFullPath(n) == path.ToLower() )
                        return n;
                }

                // recurse
                TreeNode ch = FindTreeNodeByPath(n.Nodes, path, localized);
                if ( ch != null )
                    return ch;
            }

            return null; // not found
        }
        #endregion

        #region Custom Mouse Wheel Support
        private bool customizeMouseWheel = false;
        /// <summary>
        /// Gets or sets a value indicating whether custom mousewheel behaviors apply to the console treeview
        /// </summary>
        public bool CustomizeMouseWheel
        {
            get
            {
                return this.customizeMouseWheel;
            }
            set
            {
                this.customizeMouseWheel = value;
            }
        }

        /// <summary>
        /// Determine whether a virtual key code corresponds to a navigation key used by the Op Mode treeview.
        /// </summary>
        /// <param name="virtualKey">numeric system key code</param>
        /// <returns>true if navigation key being pressed</returns>
        private bool IsNavKey(int virtualKey)
        {
            return (virtualKey == VK_UP || virtualKey == VK_DOWN || virtualKey == VK_PRIOR || virtualKey == VK_NEXT);
        }

        private const int WM_MOUSEWHEEL = 0x020A;
        private const int WM_KEYUP = 0x0101;
        private const int WM_KEYDOWN = 0x0100;
        private const int VK_UP = 0x26; // up arrow nav key
        private const int VK_DOWN = 0x28; // down arrow nav key
        private const int VK_PRIOR = 0x21; // page up nav key
        private const int VK_NEXT = 0x22; // page down nav key

        /// <summary>
        /// When customizeMouseWheel is set, wheel messages and the four navigation keys are raised
        /// as .NET events and are not passed to base. Native default handling for them is replaced,
        /// not added to.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if ( this.customizeMouseWheel )
            {
                int virtualKey = unchecked((int)m.WParam.ToInt64());
                
                // Any intercepted windows message should be decorated here with custom behavior unique
                // to the board mode page states in Op Mode
                if ( m.Msg == WM_MOUSEWHEEL )
                {
                    // value identifying how node wheel button has been rotated
                    // upper 16 bits = count (= 120)
                    // lower 16 bits = direction (>0 => up; <0 => down)
                    int delta = virtualKey >> 16; // extract the upper 16 bits of the value
                    // WParam is a signed int, so the arithmetic shift keeps the sign. One notch up
                    // gives 120 and one notch down gives -120.
                    System.Diagnostics.Trace.WriteLine(string.Format("Wheel: delta={0}", delta));

                    // use .Net method overrides to duplicate mouseWheel default behaviors on the Op Mode treeview
                    OnMouseWheel(new MouseEventArgs(MouseButtons.None, 0, 0, 0, delta));
                }
                else if ( m.Msg == WM_KEYDOWN && IsNavKey(virtualKey) )
                {
                    // use .Net method overrides to duplicate key down default behaviors on the Op Mode treeview
                    switch ( virtualKey )
                    {
                        case VK_UP:
                            OnKeyDown(new KeyEventArgs(Keys.Up));
                            break;
                        case VK_DOWN:
                            OnKeyDown(new KeyEventArgs(Keys.Down));
                            break;
                        case VK_PRIOR:
                            OnKeyDown(new KeyEventArgs(Keys.PageUp));
                            break;
                        case VK_NEXT:
                            OnKeyDown(new KeyEventArgs(Keys.PageDown));
                            break;
                    }
                }
                else if ( m.Msg == WM_KEYUP && IsNavKey(virtualKey) )
                {
                    // use .Net method overrides to duplicate key up default behaviors on the Op Mode treeview
                    switch ( virtualKey )
                    {
                        case VK_UP:
                            OnKeyUp(new KeyEventArgs(Keys.Up));
                            break;
                        case VK_DOWN:
                            OnKeyUp(new KeyEventArgs(Keys.Down));
                            break;
                        case VK_PRIOR:
                            OnKeyUp(new KeyEventArgs(Keys.PageUp));
                            break;
                        case VK_NEXT:
                            OnKeyUp(new KeyEventArgs(Keys.PageDown));
                            break;
                    }
                }
                else
                {
                    // Every other message, including non-navigation keys, still gets default
                    // handling.
                    base.WndProc(ref m);
                }
            }
            else
            {
                // use base class behaviors by default
                base.WndProc(ref m);
            }
        }
        #endregion

        // currently only delegates implementation

        #region Private Implementation
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private Hashtable callbacks = new Hashtable();
        #endregion

        public delegate void TreeViewDelegate();
    }
}
