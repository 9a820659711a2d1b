/*
 * Holds the process diagram as a Go document, restyles the links in its "System" layer to show or
 * stop flow animation, and saves and loads itself as XML. Store writes through the module, node,
 * link and label transformers, while Load reads through the flow-link and comment transformers.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using Northwoods.Go;
using Northwoods.Go.Xml;

namespace ElveZa
{
    [Serializable]
    public class ProcessDocument : GoDocument
    {
        public ProcessDocument()
        {
        }

        /// <summary>
        /// Routing around objects uses only the bounds of each object's selection object, not the
        /// object's whole bounds.
        /// </summary>
        public override RectangleF GetAvoidableRectangle(GoObject obj)
        {
            return obj.SelectionObject.Bounds;
        }

        public void ShowProperties()
        {
            System.Windows.Forms.MessageBox.Show("properties for ProcessDocument NYI");
        }

        /// <summary>
        /// Looks at the top-level objects of the System layer and the direct children of groups,
        /// not deeper levels; skipping the undo manager keeps these pen swaps out of undo history.
        /// </summary>
        public void SetLinkPen(Pen p, bool animation)
        {
            this.SkipsUndoManager = true;
            foreach (GoObject obj in Layers.Find("System"))
            {
                if (obj is GoGroup)
                {
                    foreach (GoObject item in (GoGroup)obj)
                    {
                        SetLinkPen(item, p, animation);
                    }
                }
                else
                {
                    SetLinkPen(obj, p, animation);
                }
            }
            this.SkipsUndoManager = false;
          
        }

        /// <summary>
        /// With animation on, only flowing links get p and the others keep their pen; with it off,
        /// every link gets its idle pen, or a black 1-width pen when none is set.
        /// </summary>
        private void SetLinkPen(GoObject obj, Pen p, bool animation)
        {
            if (obj is AMTLink)
            {
                AMTLink link = (AMTLink)obj;
                if (animation && link.Flowing)
                    link.Pen = p;
                else if (!animation)
                {
                    if (link.Info.IdlePen == null)
                        link.Pen = new Pen(Color.Black, 1f);
                    else
                        link.Pen = link.Info.IdlePen;
                }
            }
        }

        public void Store(Stream file)
        {
            GoXmlWriter r = new GoXmlWriter();
            r.RootElementName = "diagram";
            r.AddTransformer(new TransformModule());
            r.AddTransformer(new TransformMultiPortNode());
            r.AddTransformer(new TransformLink());
            r.AddTransformer(new TransformLabel());
            r.Objects = this;
            r.Generate(file);
        }

        public void Load(Stream file)
        {
            // The clear and the load run in one transaction, so they form a single step named
            // "loaded from file".
            StartTransaction();
            Clear();

            GoXmlReader loader = new GoXmlReader();
            loader.AddTransformer(new TransformFlowLink());
            loader.AddTransformer(new TransformComment());
            loader.RootObject = this;
            loader.Consume(file);
            FinishTransaction("loaded from file");
        }
    }
}
