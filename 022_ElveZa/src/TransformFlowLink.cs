/*
 * Maps FlowLink objects to "flow" XML elements and GoComment objects to "comment" elements for
 * GoXmlWriter and GoXmlReader. Ports are stored as the writer's shared-object ids and resolved
 * back with the reader's FindShared, so a link reconnects to the ports read in the same document.
 * Label text and placement travel with the link, and LayoutChildren reapplies the placement once
 * all label values are set.
 */
using System.Drawing;
using Northwoods.Go;
using Northwoods.Go.Xml;

namespace ElveZa
{
    public class TransformFlowLink : GoXmlTransformer
    {
        public TransformFlowLink()
        {
            base.TransformerType = typeof(FlowLink);
            this.ElementName = "flow";
        }

        public override void GenerateAttributes(object obj)
        {
            base.GenerateAttributes(obj);

            FlowLink fl = (FlowLink)obj;

            GoPort p = fl.FromPort as GoPort;
            if (p != null)
            {
                string s = this.Writer.FindShared(p);
                base.WriteAttrVal("from", s);
            }
            p = fl.ToPort as GoPort;
            if (p != null)
            {
                string s = this.Writer.FindShared(p);
                base.WriteAttrVal("to", s);
            }

            base.WriteAttrVal("points", fl.RealLink.CopyPointsArray());
            LinkLabel ll = fl.Label;
            if (ll != null)
            {
                base.WriteAttrVal("label", ll.Text);
                // An offset of (-99999, -99999) is not written, so on load the label keeps the
                // offset it already has.
                if (ll.Offset != new SizeF(-99999, -99999)) base.WriteAttrVal("labeloffset", ll.Offset);
                base.WriteAttrVal("labelsegment", ll.Segment);
                base.WriteAttrVal("labelpercentage", ll.SegmentPercentage);
            }
        }

        public override void ConsumeAttributes(object obj)
        {
            base.ConsumeAttributes(obj);

            FlowLink fl = (FlowLink)obj;
            string from = base.StringAttr("from", null);
            if (from != null)
            {
                // An id that resolves to nothing or to a non-port gives null, which leaves the
                // link unconnected at that end.
                GoPort p = base.Reader.FindShared(from) as GoPort;
                fl.FromPort = p;
            }
            string to = base.StringAttr("to", null);
            if (to != null)
            {
                GoPort p = base.Reader.FindShared(to) as GoPort;
                fl.ToPort = p;
            }

            if (base.IsAttrPresent("points"))
                fl.RealLink.SetPoints(base.PointFArrayAttr("points", null));

            LinkLabel ll = fl.Label;
            // Label values are read only when a label attribute exists and the link has a label; a
            // missing segment becomes 3 and a missing percentage becomes 50.
            if (base.IsAttrPresent("label") && ll != null)
            {
                ll.Text = base.StringAttr("label", ll.Text);
                if (base.IsAttrPresent("labeloffset")) ll.Offset = base.SizeFAttr("labeloffset", ll.Offset);
                ll.Segment = base.Int32Attr("labelsegment", 3);
                ll.SegmentPercentage = base.SingleAttr("labelpercentage", 50);
                fl.LayoutChildren(null);
            }
        }
    }

    public class TransformComment : GoXmlTransformer
    {
        public TransformComment()
        {
            base.TransformerType = typeof(GoComment);
            this.ElementName = "comment";
        }

        public override void GenerateAttributes(object obj)
        {
            base.GenerateAttributes(obj);
            GoComment c = (GoComment)obj;
            base.WriteAttrVal("xy", c.Position);
            base.WriteAttrVal("text", c.Text);
        }

        public override void ConsumeAttributes(object obj)
        {
            base.ConsumeAttributes(obj);
            GoComment c = (GoComment)obj;
            // A missing text becomes empty and a missing position becomes (110, 110).
            c.Text = base.StringAttr("text", "");
            c.Position = base.PointFAttr("xy", new PointF(110, 110));
        }
    }
}
