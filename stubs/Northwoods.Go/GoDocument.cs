// Stand-in for the outside diagram library's model (Northwoods.Go.GoDocument, GoLayer,
// GoLayerCollection), written from how the callers use them: a document holds layers of objects;
// the views that show it repaint when its objects change.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace Northwoods.Go
{
    /// <summary>A list of top-level objects, painted in order.</summary>
    [Serializable]
    public class GoLayer : IEnumerable<GoObject>
    {
        private readonly List<GoObject> objects = new List<GoObject>();
        private readonly GoDocument document;
        private object identifier;
        private bool allowView = true;
        private bool allowSelect = true;

        internal GoLayer(GoDocument document)
        {
            this.document = document;
        }

        public GoDocument Document { get { return document; } }

        public object Identifier { get { return identifier; } set { identifier = value; } }

        public bool AllowView { get { return allowView; } set { allowView = value; document.Invalidate(); } }
        public bool AllowSelect { get { return allowSelect; } set { allowSelect = value; } }

        public int Count { get { return objects.Count; } }

        public virtual void Add(GoObject obj)
        {
            if (obj == null || obj.layer == this && obj.Parent == null) return;
            obj.Remove();
            obj.layer = this;
            objects.Add(obj);
            document.OnObjectAdded(obj);
        }

        public virtual bool Remove(GoObject obj)
        {
            if (obj == null || obj.layer != this || !objects.Remove(obj)) return false;
            obj.layer = null;
            document.OnObjectRemoved(obj);
            return true;
        }

        public bool Contains(GoObject obj) { return obj != null && obj.layer == this && objects.Contains(obj); }

        internal void RemoveAll()
        {
            foreach (GoObject o in objects) o.layer = null;
            objects.Clear();
        }

        /// <summary>The top-most object of this layer whose visible part holds the point.</summary>
        internal GoObject PickObject(PointF p)
        {
            for (int i = objects.Count - 1; i >= 0; i--)
            {
                GoObject o = objects[i];
                if (!o.Visible || !o.ContainsPoint(p)) continue;
                GoGroup g = o as GoGroup;
                if (g != null)
                {
                    GoObject inner = g.PickObject(p);
                    if (inner != null) return inner;
                }
                return o;
            }
            return null;
        }

        internal void Paint(Graphics g, GoView view)
        {
            if (!allowView) return;
            foreach (GoObject o in objects.ToArray())
                if (o.Visible) o.Paint(g, view);
        }

        public IEnumerator<GoObject> GetEnumerator() { return ((IEnumerable<GoObject>)objects.ToArray()).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>The layers of a document, bottom first.</summary>
    public class GoLayerCollection : IEnumerable<GoLayer>
    {
        private readonly List<GoLayer> layers = new List<GoLayer>();
        private readonly GoDocument document;
        private GoLayer defaultLayer;

        internal GoLayerCollection(GoDocument document)
        {
            this.document = document;
            defaultLayer = new GoLayer(document);
            layers.Add(defaultLayer);
        }

        /// <summary>The layer that GoDocument.Add puts objects into.</summary>
        public GoLayer Default
        {
            get { return defaultLayer; }
            set { if (value != null && layers.Contains(value)) defaultLayer = value; }
        }

        public int Count { get { return layers.Count; } }

        /// <summary>A new layer right above dest; above all layers when dest is null.</summary>
        public GoLayer CreateNewLayerAfter(GoLayer dest)
        {
            GoLayer l = new GoLayer(document);
            int i = dest == null ? -1 : layers.IndexOf(dest);
            if (i < 0) layers.Add(l);
            else layers.Insert(i + 1, l);
            return l;
        }

        /// <summary>The first layer whose Identifier equals id; null when none.</summary>
        public GoLayer Find(object id)
        {
            foreach (GoLayer l in layers)
                if (Equals(l.Identifier, id)) return l;
            return null;
        }

        public IEnumerator<GoLayer> GetEnumerator() { return ((IEnumerable<GoLayer>)layers.ToArray()).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>The model: layers of objects, shown by any number of views.</summary>
    [Serializable]
    public class GoDocument : IEnumerable<GoObject>
    {
        private readonly GoLayerCollection layers;
        [NonSerialized] private List<GoView> views = new List<GoView>();
        private RectangleF bounds;
        private bool allowSelect = true, allowMove = true, allowLink = true, allowDelete = true, allowEdit = true, allowResize = true;
        private bool allowCopy = true, allowInsert = true, allowReshape = true;
        private Color paperColor = Color.Empty;
        private bool skipsUndoManager;
        private int transactionLevel;
        private bool repaintPending;

        public GoDocument()
        {
            layers = new GoLayerCollection(this);
        }

        public GoLayerCollection Layers { get { return layers; } }

        public bool AllowSelect { get { return allowSelect; } set { allowSelect = value; } }
        public bool AllowMove { get { return allowMove; } set { allowMove = value; } }
        public bool AllowLink { get { return allowLink; } set { allowLink = value; } }
        public bool AllowDelete { get { return allowDelete; } set { allowDelete = value; } }
        public bool AllowEdit { get { return allowEdit; } set { allowEdit = value; } }
        public bool AllowResize { get { return allowResize; } set { allowResize = value; } }
        // Kept for callers that set them; this stand-in has no copy, insert or reshape tools.
        public bool AllowCopy { get { return allowCopy; } set { allowCopy = value; } }
        public bool AllowInsert { get { return allowInsert; } set { allowInsert = value; } }
        public bool AllowReshape { get { return allowReshape; } set { allowReshape = value; } }

        /// <summary>The color views paint behind the document (Empty: the view's own BackColor).</summary>
        public Color PaperColor { get { return paperColor; } set { paperColor = value; } }

        /// <summary>When true, changes are not recorded as edits.</summary>
        public bool SkipsUndoManager { get { return skipsUndoManager; } set { skipsUndoManager = value; } }

        /// <summary>The document's extent; it grows to take in objects added to it.</summary>
        public RectangleF Bounds
        {
            get { return bounds; }
            set { bounds = value; Invalidate(); }
        }

        /// <summary>The union of all objects' bounds.</summary>
        public virtual RectangleF ComputeBounds()
        {
            bool any = false;
            RectangleF r = RectangleF.Empty;
            foreach (GoObject o in this)
            {
                if (!any) { r = o.Bounds; any = true; }
                else r = RectangleF.Union(r, o.Bounds);
            }
            return r;
        }

        /// <summary>The area that links avoid around an object.</summary>
        public virtual RectangleF GetAvoidableRectangle(GoObject obj)
        {
            return obj.Bounds;
        }

        /// <summary>Adds an object to the default layer.</summary>
        public virtual void Add(GoObject obj)
        {
            layers.Default.Add(obj);
        }

        public virtual bool Remove(GoObject obj)
        {
            GoLayer l = obj == null ? null : obj.layer;
            return l != null && obj.Parent == null && l.Remove(obj);
        }

        /// <summary>Removes every object from every layer; the layers stay.</summary>
        public virtual void Clear()
        {
            foreach (GoLayer l in layers) l.RemoveAll();
            foreach (GoView v in Views) v.Selection.Clear();
            Invalidate();
        }

        public int Count
        {
            get
            {
                int n = 0;
                foreach (GoLayer l in layers) n += l.Count;
                return n;
            }
        }

        public IEnumerator<GoObject> GetEnumerator()
        {
            foreach (GoLayer l in layers)
                foreach (GoObject o in l)
                    yield return o;
        }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        /// <summary>The top-most object at the point in a visible layer.</summary>
        internal GoObject PickObject(PointF p, bool selectableOnly)
        {
            GoLayer[] all = new List<GoLayer>(layers).ToArray();
            for (int i = all.Length - 1; i >= 0; i--)
            {
                if (!all[i].AllowView || selectableOnly && !all[i].AllowSelect) continue;
                GoObject o = all[i].PickObject(p);
                if (o != null) return o;
            }
            return null;
        }

        #region Transactions
        /// <summary>Starts a group of changes; views repaint once when the outermost one finishes.</summary>
        public virtual bool StartTransaction()
        {
            transactionLevel++;
            return true;
        }

        public virtual bool FinishTransaction(string name)
        {
            if (transactionLevel == 0) return false;
            if (--transactionLevel == 0 && repaintPending)
            {
                repaintPending = false;
                Invalidate();
            }
            return true;
        }

        #endregion

        #region Views and changes
        internal List<GoView> Views
        {
            get { if (views == null) views = new List<GoView>(); return views; }
        }

        internal void Invalidate()
        {
            if (transactionLevel > 0) { repaintPending = true; return; }
            foreach (GoView v in Views) v.Invalidate();
        }

        internal void RaiseChanged(GoChangedEventArgs e)
        {
            Invalidate();
        }

        internal void OnObjectAdded(GoObject obj)
        {
            bounds = bounds.IsEmpty ? obj.Bounds : RectangleF.Union(bounds, obj.Bounds);
            RaiseChanged(new GoChangedEventArgs(obj, 902, 0, null, GoObject.NullRect, 0, obj, obj.Bounds));
        }

        internal void OnObjectRemoved(GoObject obj)
        {
            foreach (GoView v in Views) v.Selection.Remove(obj);
            RaiseChanged(new GoChangedEventArgs(obj, 903, 0, obj, obj.Bounds, 0, null, GoObject.NullRect));
        }
        #endregion
    }
}
