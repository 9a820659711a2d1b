using System;
using System.Drawing;
using System.Windows.Forms;
using Northwoods.Go;

namespace ElveZa
{
    /// <summary>
    /// The diagram's properties window in development mode: shows the properties of the object selected in
    /// the process view (AMTForm sets View and Object) and repaints the view after an edit.
    /// </summary>
    public class PropsForm : Form
    {
        private PropertyGrid grid;
        private GoView view = null;

        public PropsForm()
        {
            grid = new PropertyGrid();
            grid.Dock = DockStyle.Fill;
            grid.PropertyValueChanged += new PropertyValueChangedEventHandler(grid_PropertyValueChanged);
            Controls.Add(grid);
            Text = "Properties";
            ClientSize = new Size(280, 400);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
        }

        /// <summary>The view the object is shown in; it is repainted after each change.</summary>
        public GoView View
        {
            get { return view; }
            set { view = value; }
        }

        /// <summary>The object whose properties are shown (null shows none).</summary>
        public object Object
        {
            get { return grid.SelectedObject; }
            set
            {
                grid.SelectedObject = value;
                Text = value == null ? "Properties" : "Properties - " + value.GetType().Name;
            }
        }

        private void grid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            if (view != null)
                view.Invalidate();
        }
    }
}
