using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Xml;
using Northwoods.Go;

namespace ElveZa
{
    /// <summary>
    /// A process diagram of the AMT screen (a state chart per automation function, loaded once from the
    /// embedded ElveZa.*Diagram.xml and shared by all views): its states as nodes with the transitions between
    /// them, the running state shown highlighted (ActiveNode), a "Now running" comment, and named process
    /// timers (ProcessTime) shown on the diagram.
    /// The diagram file: &lt;graph&gt; with &lt;node name= text= x= y= [width= height=]/&gt;,
    /// &lt;link from= to=/&gt; and &lt;comment x= y=/&gt; (where the comment goes); timers are stacked below it.
    /// </summary>
    public class GraphDoc : GoDocument
    {
        private static readonly Dictionary<string, GraphDoc> documents = new Dictionary<string, GraphDoc>();
        private static readonly Color IdleColor = Color.White;
        private static readonly Color ActiveColor = Color.LightGreen;

        private readonly Dictionary<string, GoTextNode> nodes = new Dictionary<string, GoTextNode>();
        private readonly Dictionary<string, ProcessTime> timers = new Dictionary<string, ProcessTime>();
        private string location;
        private string activeNode = null;
        private Title comment;

        public GraphDoc(string location)
        {
            this.location = location;
            comment = new Title();
            comment.Name = "Comment";
            comment.Position = new PointF(10, 10);
            Add(comment);
        }

        /// <summary>The diagram's name (the ProcessView it shows).</summary>
        public string Location
        {
            get { return location; }
        }

        /// <summary>
        /// Reads a diagram from the stream and keeps it under name (a later load of the same name replaces it).
        /// A null stream (a resource that is absent) keeps an empty diagram.
        /// </summary>
        public static GraphDoc Load(Stream stream, string name)
        {
            GraphDoc doc = new GraphDoc(name);
            if (stream != null)
            {
                XmlDocument xml = new XmlDocument();
                xml.Load(stream);
                doc.Read(xml.DocumentElement);
            }
            lock (documents)
                documents[name] = doc;
            return doc;
        }

        /// <summary>The diagram loaded under name, or null.</summary>
        public static GraphDoc FindDocument(string name)
        {
            GraphDoc doc;
            lock (documents)
                documents.TryGetValue(name, out doc);
            return doc;
        }

        private void Read(XmlElement graph)
        {
            foreach (XmlElement e in graph.SelectNodes("node"))
            {
                GoTextNode node = new GoTextNode();
                node.Text = e.GetAttribute("text").Length > 0 ? e.GetAttribute("text") : e.GetAttribute("name");
                node.Position = new PointF(Number(e, "x", 0), Number(e, "y", 0));
                if (e.HasAttribute("width"))
                {
                    node.AutoResizes = false;
                    node.Size = new SizeF(Number(e, "width", 100), Number(e, "height", 30));
                }
                nodes[e.GetAttribute("name")] = node;
                Add(node);
            }
            foreach (XmlElement e in graph.SelectNodes("link"))
            {
                GoTextNode from, to;
                if (!nodes.TryGetValue(e.GetAttribute("from"), out from) || !nodes.TryGetValue(e.GetAttribute("to"), out to))
                    continue;
                GoLink link = new GoLink();
                link.FromPort = from.RightPort;
                link.ToPort = to.LeftPort;
                Add(link);
            }
            XmlElement place = graph.SelectSingleNode("comment") as XmlElement;
            if (place != null)
                comment.Position = new PointF(Number(place, "x", 10), Number(place, "y", 10));
        }

        private static float Number(XmlElement e, string name, float def)
        {
            float f;
            return float.TryParse(e.GetAttribute(name), NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : def;
        }

        /// <summary>
        /// The state shown as running: its node is highlighted, the others not. A name the diagram lacks
        /// (or null) highlights none.
        /// </summary>
        public string ActiveNode
        {
            get { return activeNode; }
            set
            {
                activeNode = value;
                foreach (KeyValuePair<string, GoTextNode> pair in nodes)
                {
                    GoShape background = pair.Value.SelectionObject as GoShape;
                    if (background != null)
                        background.BrushColor = pair.Key == value ? ActiveColor : IdleColor;
                }
            }
        }

        /// <summary>The text of the diagram's comment.</summary>
        public string Comment
        {
            get { return comment.Text; }
        }

        public void PlaceComment(string text)
        {
            comment.Text = text;
        }

        /// <summary>Adds the timer name (shown below the comment) unless the diagram has it.</summary>
        public void InitializeTimer(string name)
        {
            if (timers.ContainsKey(name))
                return;
            ProcessTime timer = new ProcessTime();
            timer.Name = name;
            timer.Position = new PointF(comment.Left, comment.Bottom + 10 + timers.Count * 20);
            timer.Update();
            timers[name] = timer;
            Add(timer);
        }

        public ProcessTime GetTimer(string name)
        {
            ProcessTime timer;
            timers.TryGetValue(name, out timer);
            return timer;
        }

        public void StartTimer(string name)
        {
            ProcessTime timer = GetTimer(name);
            if (timer != null)
                timer.Start();
        }

        public void StopTimer(string name)
        {
            ProcessTime timer = GetTimer(name);
            if (timer != null)
                timer.Stop();
        }

        public void ResetTimers()
        {
            foreach (ProcessTime timer in timers.Values)
                timer.Reset();
        }

        /// <summary>Refreshes the shown time of a timer; one the diagram lacks is skipped.</summary>
        public void UpdateTime(string name)
        {
            ProcessTime timer = GetTimer(name);
            if (timer != null)
                timer.Update();
        }
    }
}
