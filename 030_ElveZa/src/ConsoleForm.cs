using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Menus;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace ElveZa
{
    /// <summary>
    /// Base class for all AcQuity standard dialog windows, forms, or displays.
    /// Provides functionality found in all AcQuity console dialog windows. More directly derive from this class to create standard consts windows. 
    /// Do not use along side <see cref="RemoteConsoleForm"/>.
    /// </summary>
    public class ConsoleForm : System.Windows.Forms.Form, ISupportInitialize
    {
        /// <summary>
        /// Created only in the constructor's non-design-mode branch, so it can be null.
        /// </summary>
        private FormPersistence persistence;
        private bool offline = false;
        private bool exclusive = false;
        /// <summary>
        /// Maps a module tag string to a bool. Modules that were never set read as false, meaning
        /// online and shared. A null module name throws at Hashtable.Contains.
        /// </summary>
        private System.Collections.Hashtable moduleOffline = new System.Collections.Hashtable();
        private System.Collections.Hashtable moduleExclusive = new System.Collections.Hashtable();

        #region Methods and methods for inheriting console forms to begin with
        /// <summary>
        /// Create console form.
        /// </summary>
        public ConsoleForm()
        { 
            if (!this.DesignMode) this.persistence = new FormPersistence(this); 
        }

        /// <summary>
        /// Returns offline state of module.
        /// </summary>
        /// <param name="module">Tagged module name.</param>
        /// <returns>true=Offline false = online</returns>
        public bool IsOffline(string module)
        {
            // An unknown module reports online.
            if (this.moduleOffline.Contains(module)) return (bool)this.moduleOffline[module];
            else return false;
        }

        /// <summary>
        /// Query exclusive status of module.
        /// </summary>
        /// <param name="module">Tagged module name.</param>
        /// <returns>true = exclusive access false = exclusive not allowed</returns>
        public bool IsExclusive(string module)
        {
            if (this.moduleExclusive.Contains(module)) return (bool)this.moduleExclusive[module];
            else return false;
        }

        /// <summary>
        /// Walks the whole control tree depth-first. Controls match by a string Tag equal to the
        /// module, and a null module matches every console control. Children of controls that don't
        /// match are still visited.
        /// </summary>
        private void SetChildrenOffline(Control node, string module, bool sw)
        {
            if (node is IConsoleControl)
            {
                if ((module == null) || (node.Tag as string == module))
                {
                    ((IConsoleControl)node).Offline = sw;
                    // Forces a repaint so the new state shows immediately.
                    node.Invalidate();
                }
            }
            foreach (Control c in node.Controls)
                this.SetChildrenOffline(c, module, sw);
        }

        private void SetChildrenExclusive(Control node, string module, bool sw)
        {
            if (node is IConsoleControl)
            {
                if ((module == null) || (node.Tag as string == module))
                {
                    ((IConsoleControl)node).Exclusive = sw;
                    node.Invalidate();
                }
            }
            foreach (Control c in node.Controls)
                this.SetChildrenExclusive(c, module, sw);
        }

        /// <summary>
        /// Set offline and online for controls based on a tagged module name.
        /// </summary>
        /// <param name="module">Tagged module name.</param>
        /// <param name="sw">true = offline, false= online</param>
        public void SetOffline(string module, bool sw)
        {
            // Adds or overwrites, so each module keeps a single entry.
            if (!this.moduleOffline.Contains(module)) this.moduleOffline.Add(module, sw);
            else this.moduleOffline[module] = sw;
            foreach (Control c in this.Controls)
            {
                // Toolbars get their own per-module call as well as the recursive walk over their
                // children.
                if (c is ConsoleToolBar) ((ConsoleToolBar)c).SetOffline(module, sw);
                this.SetChildrenOffline(c, module, sw);
            }
        }

        /// <summary>
        /// Set offline and online for controls based on a tagged module name.
        /// </summary>
        /// <param name="module">Tagged module name.</param>
        /// <param name="swOffline">true = offline, false= online</param>
        /// <param name="swExclusive">true = exclusive access, false = shared access allowed.</param>
        public void SetOffline(string module, bool swOffline, bool swExclusive)
        {
            // This overload records only the offline state. The exclusive flag goes to toolbars
            // alone, not to moduleExclusive or to child controls.
            if (!this.moduleOffline.Contains(module)) this.moduleOffline.Add(module, swOffline);
            else this.moduleOffline[module] = swOffline;
            foreach (Control c in this.Controls)
            {
                if (c is ConsoleToolBar) ((ConsoleToolBar)c).SetOffline(module, swOffline, swExclusive);
                this.SetChildrenOffline(c, module, swOffline);
            }
        }

        /// <summary>
        /// Set exclusive mode and shared mode for controls based on tagged module name.
        /// </summary>
        /// <param name="module">Tagged module name.</param>
        /// <param name="sw">true = exclusive false = shared</param>
        public void SetExclusive(string module, bool sw)
        {
            if (!this.moduleExclusive.Contains(module)) this.moduleExclusive.Add(module, sw);
            else this.moduleExclusive[module] = sw;
            foreach (Control c in this.Controls)
            {
                if (c is ConsoleToolBar) ((ConsoleToolBar)c).SetExclusive(module, sw);
                this.SetChildrenExclusive(c, module, sw);
            }
        }

        /// <summary>
        /// Query offline mode of form
        /// </summary>
        public bool Offline
        {
            get { return this.offline; }
            set
            {
                this.offline = value;
                // The whole form changes: a null module reaches every console control regardless
                // of Tag. The module tables are not updated, so IsOffline is unaffected.
                foreach (Control c in this.Controls)
                {
                    if (c is ConsoleToolBar)
                    {
                        // The form's Tag is cast to string, so a Tag set here must be a string.
                        // Toolbars are skipped when Tag is null.
                        if (this.Tag != null) ((ConsoleToolBar)c).SetOffline((string)this.Tag, this.offline);
                    }
                    this.SetChildrenOffline(c, null, this.offline);
                }
            }
        }

        /// <summary>
        /// Query exclusive mode of form.
        /// </summary>
        public bool Exclusive
        {
            get { return this.exclusive; }
            set
            {
                this.exclusive = value;
                foreach (Control c in this.Controls)
                {
                    if (c is ConsoleToolBar)
                    {
                        // A Tag that is not a string skips the toolbars, but child controls are
                        // still changed.
                        if (this.Tag is string)
                            ((ConsoleToolBar)c).SetExclusive((string)this.Tag, this.exclusive);
                    }
                    // The null module changes every console control. moduleExclusive is left
                    // untouched.
                    this.SetChildrenExclusive(c, null, this.exclusive);
                }
            }
        }

        /// <summary>
        /// Method for coordinating background color changes.
        /// </summary>
        /// <param name="withChildren">Whether or not to do childrend forms</param>
        public virtual void ApplyColorStyle(bool withChildren)
        {
        }

        /// <summary>
        /// Attach main form's toolbar to the child form.
        /// </summary>
        public virtual ConsoleToolBar ToolBar
        {
            // The base form has no toolbar. Derived forms override this.
            get { return null; }
        }

        /// <summary>
        /// Method for coordinating background color changes with children.
        /// </summary>
        /// <param name="c">A child control that needs its color change.</param>
        protected void ApplyColorStyle(Control c)
        {
            // Assigning a label its own ConsoleBackStyle re-runs the setter so the style is
            // applied again. A label's children are not visited.
            if (c is ConsoleLabel)
            {
                BackgroundStyleType consoleBackStyle = ((ConsoleLabel)c).ConsoleBackStyle;
                ((ConsoleLabel)c).ConsoleBackStyle = consoleBackStyle;
            }
            else if (c.Controls.Count > 0)
            {
                // Recursion descends only into controls that are not labels.
                foreach (Control child in c.Controls)
                    this.ApplyColorStyle(child);
            }
        }

        /// <summary>
        /// Add a menu bar to a form.
        /// </summary>
        /// <param name="f">Target form.</param>
        /// <returns>The menu control that was added.</returns>
        public virtual MenuControl AddMenu(Form f)
        {
            return null;
        }

        /// <summary>
        /// Virtual method to set up PumpStat LEDs on a form. <see cref="ConsoleStatusLED"/>
        /// <seealso cref="ConsoleSysStatus"/>
        /// </summary>
        /// <param name="f">Console form.</param>
        /// <param name="pumpDoc">XML change stream.</param>
        /// <param name="power">Power LED</param>
        /// <param name="run">Run LED</param>
        public virtual void SetLeds(ConsoleForm f, XmlDocument pumpDoc,
            ConsoleStatusLED power, ConsoleStatusLED run)
        {
        }
        #endregion

        /// <summary>
        /// Marks start of component initialization. Currently does nothing.
        /// </summary>
        public void BeginInit()
        {
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConsoleForm));
            this.SuspendLayout();
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ConsoleForm";
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Marks the end of component initialization. Applies the correct background coloring to the form. Currently such background coloring
        /// is not allowed for ParentForm or SystemForm.
        /// </summary>
        public void EndInit()
        {
            // Skipped for forms named ParentForm or SystemForm, and inside the Visual Studio
            // process (devenv) so that design-time views are not restyled.
            if (this.Name != "ParentForm" && this.Name != "SystemForm" &&
                Process.GetCurrentProcess().ProcessName != "devenv")
                ConsoleStyles.ChangeBackground(this, BackgroundStyleType.PanelColor);
        }
    }
}
