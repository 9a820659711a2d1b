// Stand-in for the outside UI library's Collections namespace (no registry serves the library).
// A typed-collection base that tells its owner when items come and go, so menus and tool bars rebuild.
using System;
using System.Collections;

namespace Crownwood.DotNetMagic.Collections
{
    /// <summary>Raised after the contents of a <see cref="CollectionWithEvents"/> changed.</summary>
    public delegate void CollectionChange(int index, object value);

    public class CollectionWithEvents : CollectionBase
    {
        public event CollectionChange Inserted;
        public event CollectionChange Removed;
        public event EventHandler Cleared;

        protected override void OnInsertComplete(int index, object value)
        {
            if (Inserted != null)
                Inserted(index, value);
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            if (Removed != null)
                Removed(index, value);
        }

        protected override void OnSetComplete(int index, object oldValue, object newValue)
        {
            if (Removed != null)
                Removed(index, oldValue);
            if (Inserted != null)
                Inserted(index, newValue);
        }

        protected override void OnClearComplete()
        {
            if (Cleared != null)
                Cleared(this, EventArgs.Empty);
        }
    }
}
