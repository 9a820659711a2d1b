// Stand-in for the outside diagram library's XML support (Northwoods.Go.Xml.GoXmlTransformer,
// GoXmlWriter, GoXmlReader), written from how the callers use them: transformers registered per
// type write an object as an element with attributes and read it back; the writer and reader walk
// the objects and elements and resolve references to shared objects such as ports.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace Northwoods.Go.Xml
{
    /// <summary>Writes objects of one type as an XML element and reads them back.</summary>
    public class GoXmlTransformer
    {
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        public Type TransformerType { get; set; }
        public string ElementName { get; set; }

        /// <summary>Whether the element's child elements are read as child objects of the object.</summary>
        public bool BodyConsumesChildElements { get; set; }

        /// <summary>The writer using this transformer now.</summary>
        public GoXmlWriter Writer { get; set; }

        /// <summary>The reader using this transformer now.</summary>
        public GoXmlReader Reader { get; set; }

        #region Writing
        /// <summary>Writes the object's attributes (and, if it likes, child elements after them).</summary>
        public virtual void GenerateAttributes(object obj)
        {
        }

        /// <summary>Writes the content of the element after the attributes.</summary>
        public virtual void GenerateBody(object obj)
        {
        }

        public void WriteAttrVal(string name, string val)
        {
            if (val != null) Writer.XmlWriter.WriteAttributeString(name, val);
        }

        public void WriteAttrVal(string name, int val) { WriteAttrVal(name, val.ToString(Inv)); }
        public void WriteAttrVal(string name, float val) { WriteAttrVal(name, val.ToString("R", Inv)); }
        public void WriteAttrVal(string name, PointF val) { WriteAttrVal(name, Floats(val.X, val.Y)); }
        public void WriteAttrVal(string name, SizeF val) { WriteAttrVal(name, Floats(val.Width, val.Height)); }

        public void WriteAttrVal(string name, PointF[] val)
        {
            if (val == null) return;
            float[] f = new float[val.Length * 2];
            for (int i = 0; i < val.Length; i++) { f[2 * i] = val[i].X; f[2 * i + 1] = val[i].Y; }
            WriteAttrVal(name, Floats(f));
        }

        private static string Floats(params float[] values)
        {
            StringBuilder sb = new StringBuilder();
            foreach (float f in values)
            {
                if (sb.Length > 0) sb.Append(' ');
                sb.Append(f.ToString("R", Inv));
            }
            return sb.ToString();
        }
        #endregion

        #region Reading
        /// <summary>Makes the object an element is read into: a new TransformerType.</summary>
        public virtual object Allocate()
        {
            return Activator.CreateInstance(TransformerType, true);
        }

        /// <summary>Reads the object's attributes from the current element.</summary>
        public virtual void ConsumeAttributes(object obj)
        {
        }

        /// <summary>Reads the child elements when BodyConsumesChildElements is set.</summary>
        public virtual void ConsumeBody(object obj)
        {
            if (!BodyConsumesChildElements) return;
            foreach (XmlNode n in Reader.CurrentElement.ChildNodes)
            {
                XmlElement el = n as XmlElement;
                if (el == null) continue;
                object child = Reader.ConsumeObject(el);
                if (child != null) ConsumeChild(obj, child);
            }
        }

        /// <summary>Adds an object read from a child element to the object.</summary>
        public virtual void ConsumeChild(object parent, object child)
        {
            GoGroup g = parent as GoGroup;
            GoObject o = child as GoObject;
            if (g != null && o != null) g.Add(o);
        }

        public bool IsAttrPresent(string name)
        {
            return Reader.CurrentElement.HasAttribute(name);
        }

        public string StringAttr(string name, string def)
        {
            XmlElement el = Reader.CurrentElement;
            return el.HasAttribute(name) ? el.GetAttribute(name) : def;
        }

        public int Int32Attr(string name, int def)
        {
            int v;
            string s = StringAttr(name, null);
            return s != null && int.TryParse(s, NumberStyles.Integer, Inv, out v) ? v : def;
        }

        public float SingleAttr(string name, float def)
        {
            float v;
            string s = StringAttr(name, null);
            return s != null && float.TryParse(s, NumberStyles.Float, Inv, out v) ? v : def;
        }

        public PointF PointFAttr(string name, PointF def)
        {
            float[] f = FloatsAttr(name);
            return f != null && f.Length == 2 ? new PointF(f[0], f[1]) : def;
        }

        public SizeF SizeFAttr(string name, SizeF def)
        {
            float[] f = FloatsAttr(name);
            return f != null && f.Length == 2 ? new SizeF(f[0], f[1]) : def;
        }

        public PointF[] PointFArrayAttr(string name, PointF[] def)
        {
            float[] f = FloatsAttr(name);
            if (f == null || f.Length % 2 != 0) return def;
            PointF[] pts = new PointF[f.Length / 2];
            for (int i = 0; i < pts.Length; i++) pts[i] = new PointF(f[2 * i], f[2 * i + 1]);
            return pts;
        }

        private float[] FloatsAttr(string name)
        {
            string s = StringAttr(name, null);
            if (s == null) return null;
            string[] parts = s.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            float[] f = new float[parts.Length];
            for (int i = 0; i < parts.Length; i++)
                if (!float.TryParse(parts[i], NumberStyles.Float, Inv, out f[i])) return null;
            return f;
        }
        #endregion
    }

    /// <summary>Shared code of the writer and the reader: the transformers by type and by element name.</summary>
    public abstract class GoXmlReaderWriterBase
    {
        private readonly Dictionary<Type, GoXmlTransformer> byType = new Dictionary<Type, GoXmlTransformer>();
        private readonly Dictionary<string, GoXmlTransformer> byName = new Dictionary<string, GoXmlTransformer>();

        public void AddTransformer(GoXmlTransformer t)
        {
            if (t == null) throw new ArgumentNullException("t");
            if (t.TransformerType != null) byType[t.TransformerType] = t;
            if (t.ElementName != null) byName[t.ElementName] = t;
        }

        /// <summary>The transformer for the type or its nearest base type that has one.</summary>
        public GoXmlTransformer FindTransformer(Type type)
        {
            for (Type ty = type; ty != null; ty = ty.BaseType)
            {
                GoXmlTransformer t;
                if (byType.TryGetValue(ty, out t)) return t;
            }
            return null;
        }

        public GoXmlTransformer FindTransformer(string elementName)
        {
            GoXmlTransformer t;
            return elementName != null && byName.TryGetValue(elementName, out t) ? t : null;
        }

        /// <summary>The child indexes from a top-level object down to obj, e.g. ".0.2"; null when obj is not under top.</summary>
        internal static string ChildPath(GoObject top, GoObject obj)
        {
            List<int> idx = new List<int>();
            GoObject o = obj;
            while (o != top)
            {
                GoGroup p = o.Parent;
                if (p == null) return null;
                int i = 0;
                while (p[i] != o) i++;
                idx.Insert(0, i);
                o = p;
            }
            StringBuilder sb = new StringBuilder();
            foreach (int i in idx) sb.Append('.').Append(i.ToString(CultureInfo.InvariantCulture));
            return sb.ToString();
        }
    }

    /// <summary>Writes a collection of objects as an XML document, one element per object that has a transformer.</summary>
    public class GoXmlWriter : GoXmlReaderWriterBase
    {
        private List<object> topLevel = new List<object>();

        public GoXmlWriter()
        {
            RootElementName = "go";
        }

        public string RootElementName { get; set; }

        /// <summary>The objects to write; a GoDocument writes all its objects.</summary>
        public IEnumerable Objects { get; set; }

        /// <summary>The XML writer of the element being written.</summary>
        public XmlWriter XmlWriter { get; private set; }

        public void Generate(Stream stream)
        {
            XmlWriterSettings s = new XmlWriterSettings();
            s.Indent = true;
            s.CloseOutput = false;
            s.Encoding = new UTF8Encoding(false);
            using (XmlWriter w = XmlWriter.Create(stream, s))
            {
                XmlWriter = w;
                topLevel = new List<object>();
                if (Objects != null)
                    foreach (object o in Objects)
                        if (o != null && FindTransformer(o.GetType()) != null) topLevel.Add(o);
                w.WriteStartDocument();
                w.WriteStartElement(RootElementName);
                foreach (object o in topLevel) GenerateObject(o);
                w.WriteEndElement();
                w.WriteEndDocument();
                XmlWriter = null;
            }
        }

        /// <summary>Writes one object as the element of its transformer; nothing when it has none.</summary>
        public virtual void GenerateObject(object obj)
        {
            if (obj == null) return;
            GoXmlTransformer t = FindTransformer(obj.GetType());
            if (t == null) return;
            GoXmlWriter oldWriter = t.Writer;
            t.Writer = this;
            XmlWriter.WriteStartElement(t.ElementName);
            t.GenerateAttributes(obj);
            t.GenerateBody(obj);
            XmlWriter.WriteEndElement();
            t.Writer = oldWriter ?? this;
        }

        /// <summary>An id for an object that other elements refer to (such as a port): its place among the objects written.</summary>
        public string FindShared(object obj)
        {
            GoObject o = obj as GoObject;
            if (o == null) return null;
            int i = topLevel.IndexOf(o.TopLevelObject);
            if (i < 0) return null;
            string path = ChildPath(o.TopLevelObject, o);
            return path == null ? null : i.ToString(CultureInfo.InvariantCulture) + path;
        }
    }

    /// <summary>Reads an XML document made by a GoXmlWriter into RootObject.</summary>
    public class GoXmlReader : GoXmlReaderWriterBase
    {
        private readonly List<object> topLevel = new List<object>();

        /// <summary>Where the objects read go: a GoDocument, a GoGroup or a list; a new GoDocument when null.</summary>
        public object RootObject { get; set; }

        /// <summary>The element being read.</summary>
        public XmlElement CurrentElement { get; private set; }

        public object Consume(Stream stream)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(stream);
            if (RootObject == null) RootObject = new GoDocument();
            topLevel.Clear();
            foreach (XmlNode n in doc.DocumentElement.ChildNodes)
            {
                XmlElement el = n as XmlElement;
                if (el == null) continue;
                object obj = ConsumeObject(el);
                if (obj == null) continue;
                topLevel.Add(obj);
                AddToRoot(obj);
            }
            return RootObject;
        }

        private void AddToRoot(object obj)
        {
            GoObject o = obj as GoObject;
            if (RootObject is GoDocument && o != null) ((GoDocument)RootObject).Add(o);
            else if (RootObject is GoGroup && o != null) ((GoGroup)RootObject).Add(o);
            else if (RootObject is GoLayer && o != null) ((GoLayer)RootObject).Add(o);
            else if (RootObject is IList) ((IList)RootObject).Add(obj);
        }

        /// <summary>Reads one element with the transformer of its name; null when it has none.</summary>
        public virtual object ConsumeObject(XmlElement element)
        {
            GoXmlTransformer t = FindTransformer(element.Name);
            if (t == null) return null;
            XmlElement outer = CurrentElement;
            GoXmlReader oldReader = t.Reader;
            CurrentElement = element;
            t.Reader = this;
            try
            {
                object obj = t.Allocate();
                t.ConsumeAttributes(obj);
                t.ConsumeBody(obj);
                return obj;
            }
            finally
            {
                CurrentElement = outer;
                t.Reader = oldReader ?? this;
            }
        }

        /// <summary>The object an id from GoXmlWriter.FindShared stands for, among the objects read so far.</summary>
        public object FindShared(string id)
        {
            if (string.IsNullOrEmpty(id)) return null;
            string[] parts = id.Split('.');
            int i;
            if (!int.TryParse(parts[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out i) || i < 0 || i >= topLevel.Count) return null;
            object o = topLevel[i];
            for (int k = 1; k < parts.Length; k++)
            {
                GoGroup g = o as GoGroup;
                int c;
                if (g == null || !int.TryParse(parts[k], NumberStyles.Integer, CultureInfo.InvariantCulture, out c) || c < 0 || c >= g.Count) return null;
                o = g[c];
            }
            return o;
        }
    }
}
