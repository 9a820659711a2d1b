/*
 * Extends a diagram document with link pen switching and XML save and load. SetLinkPen walks the
 * "System" layer, going one level into groups, and changes only AMTLink pens, without recording
 * undo steps. Store writes the document under a "diagram" root element through four writer
 * transformers. Load clears the document and reads a stream inside one transaction, using
 * transformers for flow links and comments. TransformFlowLink saves and restores a flow link's
 * ports as shared ids, together with its points and label. TransformComment saves and restores a
 * comment's position and text.
 */
namespace ElveZa {
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.IO;
    using Northwoods.Go;
    using Northwoods.Go.Tools;
    using Northwoods.Go.Xml;
    
    /// <summary>Extend the GoDocument class to store model of displayed shapes.</summary>
    [Serializable]
    public class ProcessDocument : GoDocument {
        public ProcessDocument() {}
        /// <summary>
        /// Routing avoids only the bounds of the selection object, not the whole object.
        /// </summary>
        public override RectangleF GetAvoidableRectangle(GoObject obj) {
            return obj.SelectionObject.Bounds;
        }
        #region Document links and things (set pen, store, load)
        /// <summary>
        /// Calling this method means showing the properties of the item currently selected.
        /// </summary>
        public void ShowProperties() {
            System.Windows.Forms.MessageBox.Show("properties for ProcessDocument NYI");
        }
        /// <summary>
        /// Turning off SkipsUndoManager afterwards makes later edits undoable again. Only top-level
        /// objects and the direct children of top-level groups are visited.
        /// </summary>
        public void SetLinkPen(Pen p, bool animation) {
            SkipsUndoManager = true;
            foreach (GoObject o in this.Layers.Find("System")) {
                if (o is GoGroup) {
                    foreach (GoObject obj in (GoGroup)o) {
                        SetLinkPen(obj,p,animation);
                    }
                } else {
                    SetLinkPen(o,p,animation);
                }
            }
            SkipsUndoManager = false;
        }
        /// <summary>
        /// With animation, only flowing links take p, and other links keep their pen. Without
        /// animation, p is ignored and each link gets its IdlePen, or a new 1-pixel black pen when
        /// IdlePen is null. Objects that are not AMTLink are left alone.
        /// </summary>
        private void SetLinkPen(GoObject obj, Pen p, bool animation) {
            if (obj is AMTLink) {
                AMTLink link = (AMTLink) obj;
                if ((animation) && (link.Flowing)) {
                    link.Pen = p;
                } else {
                    if (!animation) {
                        if (link.Info.IdlePen == null) {
                            link.Pen = new Pen(Color.Black,1);
                        } else {
                            link.Pen = link.Info.IdlePen;
                        }
                    }
                }
            }
        }
        public void Store(Stream file) {
            GoXmlWriter w = new GoXmlWriter();
            w.RootElementName = "diagram";
            w.AddTransformer(new TransformModule());
            w.AddTransformer(new TransformMultiPortNode());
            w.AddTransformer(new TransformLink());
            w.AddTransformer(new TransformLabel());
            // Setting Objects to this document makes Generate write its contents to the stream.
            w.Objects = this;
            w.Generate(file);
        }
        public void Load(Stream file) {
            // Clearing and loading share one transaction, so both are recorded as a single "loaded
            // from file" step.
            this.StartTransaction();
            this.Clear();
            GoXmlReader r = new GoXmlReader();
            // register non-standard GoNodes and GoLinks with GoXmlReader
            r.AddTransformer(new TransformFlowLink());
            r.AddTransformer(new TransformComment());
            // load drawing to this document
            r.RootObject = this;
            r.Consume(file);
            this.FinishTransaction("loaded from file");
        }
        #endregion
    }
    /// <summary>
    /// Maps FlowLink to a "flow" element whose from and to attributes hold the writer's shared ids
    /// for the link's ports.
    /// </summary>
    public class TransformFlowLink : GoXmlTransformer {
        public TransformFlowLink() {
            this.TransformerType = typeof(FlowLink);
            this.ElementName = "flow";
        }
        public override void GenerateAttributes(object obj) {
            base.GenerateAttributes(obj);
            FlowLink link = (FlowLink) obj;
            // assume there is a shared port for each FlowLink
            GoPort from = link.FromPort as GoPort;
            // An end is written only when its port is a GoPort; other IGoPort kinds produce no
            // attribute.
            if (from != null) {
                string fid = this.Writer.FindShared(from);
                this.WriteAttrVal("from", fid);
            }
            GoPort to = link.ToPort as GoPort;
            if (to != null) {
                string tid = this.Writer.FindShared(to);
                this.WriteAttrVal("to", tid);
            }
            this.WriteAttrVal("points",((GoStroke)link.RealLink).CopyPointsArray());
            LinkLabel label = link.Label;
            if (label != null) {
                this.WriteAttrVal("label",label.Text);
                // The offset is left out when it equals (-99999,-99999); on load, a missing offset
                // keeps the label's current one.
                if (label.Offset != new System.Drawing.SizeF(-99999,-99999)) 
                    this.WriteAttrVal("labeloffset",label.Offset);
                this.WriteAttrVal("labelsegment",label.Segment);
                this.WriteAttrVal("labelpercentage",label.SegmentPercentage);
            }
        }
        /// <summary>
        /// A port is looked up by its shared id; if the result is not a GoPort, that end is set to
        /// null.
        /// </summary>
        public override void ConsumeAttributes(object obj) {
            base.ConsumeAttributes(obj);
            FlowLink link = (FlowLink) obj;
            string from = this.StringAttr("from",null);
            if (from != null) {
                GoPort port = this.Reader.FindShared(from) as GoPort;
                link.FromPort = port;
            }
            string to = this.StringAttr("to",null);
            if (to != null) {
                GoPort port = this.Reader.FindShared(to) as GoPort;
                link.ToPort = port;
            }
            if (this.IsAttrPresent("points")) ((GoStroke)link.RealLink).SetPoints(this.PointFArrayAttr("points",null));
            LinkLabel label = link.Label;
            // Label values are read only when a label attribute is present and the link has a
            // label. Segment defaults to 3 and percentage to 50, and LayoutChildren then places
            // the label again.
            if ((this.IsAttrPresent("label")) && (label != null)) {
                label.Text = this.StringAttr("label",label.Text);
                if (this.IsAttrPresent("labeloffset")) label.Offset = this.SizeFAttr("labeloffset",label.Offset);
                label.Segment = this.Int32Attr("labelsegment",3);
                label.SegmentPercentage = this.SingleAttr("labelpercentage",50);
                ((GoGroup)link).LayoutChildren(null);
            }
        }
    }
    /// <summary>
    /// Maps GoComment to a "comment" element that carries its position and text.
    /// </summary>
    public class TransformComment : GoXmlTransformer {
        public TransformComment() {
            this.TransformerType = typeof(GoComment);
            this.ElementName = "comment";
        }
        public override void GenerateAttributes(object obj) {
            base.GenerateAttributes(obj);
            GoComment c = (GoComment)obj;
            this.WriteAttrVal("xy",c.Position);
            this.WriteAttrVal("text",c.Text);
        }
        public override void ConsumeAttributes(object obj) {
            base.ConsumeAttributes(obj);
            GoComment c = (GoComment)obj;
            c.Text = this.StringAttr("text","");
            // A missing text attribute becomes an empty string, and a missing position becomes
            // (110,110).
            c.Position = this.PointFAttr("xy",new PointF(110,110));
        }
    }
}
