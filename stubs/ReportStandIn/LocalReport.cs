// Stand-in for the report renderer Microsoft.Reporting.WinForms, which Mono lacks and no registry
// serves. It keeps only the members that the program calls. A report is rendered as plain text
// from its RDLC definition: each declared parameter with its value, then each declared dataset's
// rows with the declared fields read from the bound objects. Export formats get that text's
// bytes; the "Image" format gets one EMF page per page of text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
    public delegate Stream CreateStreamCallback(string name, string extension, Encoding encoding, string mimeType, bool willSeek);

    public enum ProcessingMode { Local, Remote }

    public class ReportParameter
    {
        public ReportParameter(string name)
        {
            Name = name;
            Values = new StringCollection();
        }

        public ReportParameter(string name, string value) : this(name)
        {
            Values.Add(value);
        }

        public string Name { get; set; }
        public StringCollection Values { get; private set; }
    }

    public class ReportDataSource
    {
        public ReportDataSource(string name, object dataSourceValue)
        {
            Name = name;
            Value = dataSourceValue;
        }

        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ReportDataSourceCollection : Collection<ReportDataSource>
    {
    }

    public class Warning
    {
        public string Message { get; set; }
    }

    public class LocalReport
    {
        const int LinesPerPage = 60;
        readonly Dictionary<string, StringCollection> parameterValues = new Dictionary<string, StringCollection>();

        public LocalReport()
        {
            DataSources = new ReportDataSourceCollection();
        }

        public string ReportEmbeddedResource { get; set; }
        public bool EnableExternalImages { get; set; }
        public ReportDataSourceCollection DataSources { get; private set; }

        public void SetParameters(ReportParameter parameter)
        {
            SetParameters(new[] { parameter });
        }

        /// <summary>
        /// Each name must be a parameter that the definition declares.
        /// </summary>
        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            List<string> declared = LoadDefinition().Parameters;
            foreach (ReportParameter parameter in parameters)
            {
                if (!declared.Contains(parameter.Name))
                    throw new ArgumentException("An attempt was made to set a report parameter '" + parameter.Name + "' that is not defined in this report.");
                parameterValues[parameter.Name] = parameter.Values;
            }
        }

        public void Refresh()
        {
        }

        /// <summary>
        /// PDF, WORDOPENXML, EXCELOPENXML and the other formats give the rendered text.
        /// </summary>
        public byte[] Render(string format)
        {
            return Encoding.UTF8.GetBytes(RenderText());
        }

        /// <summary>
        /// For "Image", writes one EMF page for every sixty lines into a stream from
        /// createStream; other formats write the text into a single stream.
        /// </summary>
        public void Render(string format, string deviceInfo, CreateStreamCallback createStream, out Warning[] warnings)
        {
            warnings = new Warning[0];
            if (format != "Image")
            {
                byte[] bytes = Render(format);
                createStream(ReportEmbeddedResource, "txt", Encoding.UTF8, "text/plain", false).Write(bytes, 0, bytes.Length);
                return;
            }
            string[] lines = RenderText().Split('\n');
            for (int page = 0; page * LinesPerPage < lines.Length; page++)
            {
                Stream stream = createStream(ReportEmbeddedResource + "_" + page, "emf", null, "image/emf", true);
                byte[] emf = EmfPage.Write(lines.Skip(page * LinesPerPage).Take(LinesPerPage).ToList());
                stream.Write(emf, 0, emf.Length);
            }
        }

        /// <summary>
        /// The report as plain text: its name, the declared parameters with their values, then
        /// each declared dataset as a table of its fields.
        /// </summary>
        public string RenderText()
        {
            ReportDefinition definition = LoadDefinition();
            StringBuilder sb = new StringBuilder();
            sb.Append(ReportEmbeddedResource).Append('\n');
            foreach (string name in definition.Parameters)
            {
                StringCollection values;
                parameterValues.TryGetValue(name, out values);
                sb.Append(name).Append(": ").Append(values == null ? "" : string.Join(", ", values.Cast<string>())).Append('\n');
            }
            foreach (KeyValuePair<string, List<KeyValuePair<string, string>>> dataSet in definition.DataSets)
            {
                sb.Append('\n').Append(dataSet.Key).Append('\n');
                sb.Append(string.Join("\t", dataSet.Value.Select(f => f.Key))).Append('\n');
                ReportDataSource source = DataSources.LastOrDefault(d => d.Name == dataSet.Key);
                IEnumerable rows = source == null ? null : source.Value as IEnumerable;
                if (rows == null)
                    continue;
                foreach (object row in rows)
                    sb.Append(string.Join("\t", dataSet.Value.Select(f => FieldValue(row, f.Value)))).Append('\n');
            }
            return sb.ToString();
        }

        static string FieldValue(object row, string dataField)
        {
            PropertyInfo property = row == null ? null : row.GetType().GetProperty(dataField);
            object value = property == null ? null : property.GetValue(row, null);
            // A NUL, as in a logger's padded description, draws nothing.
            return value == null ? "" : value.ToString().Replace("\0", "");
        }

        class ReportDefinition
        {
            public List<string> Parameters = new List<string>();
            /// <summary>
            /// Each dataset's fields, as field name and the data field it reads.
            /// </summary>
            public List<KeyValuePair<string, List<KeyValuePair<string, string>>>> DataSets = new List<KeyValuePair<string, List<KeyValuePair<string, string>>>>();
        }

        /// <summary>
        /// Reads the definition named by ReportEmbeddedResource from whichever loaded assembly
        /// embeds it.
        /// </summary>
        ReportDefinition LoadDefinition()
        {
            Stream stream = null;
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly.IsDynamic)
                    continue;
                stream = assembly.GetManifestResourceStream(ReportEmbeddedResource);
                if (stream != null)
                    break;
            }
            if (stream == null)
                throw new InvalidOperationException("The report definition '" + ReportEmbeddedResource + "' has not been specified or is not embedded.");
            XDocument document;
            using (stream)
                document = XDocument.Load(stream);
            ReportDefinition definition = new ReportDefinition();
            foreach (XElement parameter in document.Descendants().Where(e => e.Name.LocalName == "ReportParameter"))
                definition.Parameters.Add((string)parameter.Attribute("Name"));
            foreach (XElement dataSet in document.Descendants().Where(e => e.Name.LocalName == "DataSet"))
            {
                List<KeyValuePair<string, string>> fields = dataSet.Descendants().Where(e => e.Name.LocalName == "Field")
                    .Select(f => new KeyValuePair<string, string>((string)f.Attribute("Name"),
                        f.Elements().Where(e => e.Name.LocalName == "DataField").Select(e => e.Value).FirstOrDefault()))
                    .ToList();
                definition.DataSets.Add(new KeyValuePair<string, List<KeyValuePair<string, string>>>((string)dataSet.Attribute("Name"), fields));
            }
            return definition;
        }
    }

    /// <summary>
    /// Writes one US Letter page as an enhanced metafile at 96 dpi: a header, the text of each line
    /// as the outlines of its glyphs, and the end-of-file record. libgdiplus plays paths but skips
    /// text records, so each line is a path of Bézier figures filled with the black stock brush
    /// (alternate filling keeps the holes of "0" or "8"). The path's coordinates are in tenths of a
    /// pixel, scaled down by the world transform.
    /// </summary>
    static class EmfPage
    {
        const int Width = 816, Height = 1056, LineHeight = 16, Margin = 24, Scale = 10;
        const float FontSize = 12;

        public static byte[] Write(List<string> lines)
        {
            List<byte[]> records = new List<byte[]>();
            // EMR_MODIFYWORLDTRANSFORM (left multiply), then EMR_SELECTOBJECT of BLACK_BRUSH.
            records.Add(Record(36, r => { r.Write(1f / Scale); r.Write(0f); r.Write(0f); r.Write(1f / Scale); r.Write(0f); r.Write(0f); r.Write(2); }));
            records.Add(Record(37, r => r.Write(unchecked((int)0x80000004))));
            for (int i = 0; i < lines.Count; i++)
            {
                using (GraphicsPath path = new GraphicsPath())
                {
                    path.AddString(lines[i].Replace("\t", "    "), FontFamily.GenericMonospace, (int)FontStyle.Regular, FontSize,
                        new PointF(Margin, Margin + i * LineHeight), StringFormat.GenericTypographic);
                    if (path.PointCount > 0)
                        records.AddRange(TextPath(path));
                }
            }
            int size = 88 + records.Sum(r => r.Length) + 20;
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            w.Write(1); w.Write(88);
            w.Write(0); w.Write(0); w.Write(Width - 1); w.Write(Height - 1);
            w.Write(0); w.Write(0); w.Write(21590); w.Write(27940);
            w.Write(0x464D4520); w.Write(0x10000); w.Write(size); w.Write(records.Count + 2);
            w.Write((short)1); w.Write((short)0); w.Write(0); w.Write(0); w.Write(0);
            w.Write(Width); w.Write(Height); w.Write(216); w.Write(279);
            foreach (byte[] record in records)
                w.Write(record);
            w.Write(14); w.Write(20); w.Write(0); w.Write(16); w.Write(20);
            return ms.ToArray();
        }

        /// <summary>
        /// EMR_BEGINPATH; for each figure EMR_MOVETOEX to its start, EMR_POLYBEZIERTO16 through its
        /// segments (a line as a Bézier with its control points at its ends) and EMR_CLOSEFIGURE;
        /// then EMR_ENDPATH and EMR_FILLPATH.
        /// </summary>
        static IEnumerable<byte[]> TextPath(GraphicsPath path)
        {
            PointF[] points = path.PathPoints;
            byte[] types = path.PathTypes;
            Rectangle bounds = Rectangle.Round(path.GetBounds());
            Action<BinaryWriter> writeBounds = w => { w.Write(bounds.Left); w.Write(bounds.Top); w.Write(bounds.Right); w.Write(bounds.Bottom); };
            yield return Record(59, w => { });
            for (int start = 0; start < points.Length; )
            {
                List<PointF> curve = new List<PointF>();
                int end = start + 1;
                for (; end < points.Length && (types[end] & 7) != 0; end++)
                {
                    if ((types[end] & 7) == 1)
                        curve.AddRange(new[] { points[end - 1], points[end], points[end] });
                    else
                        curve.Add(points[end]);
                }
                if (curve.Count > 0)
                {
                    PointF first = points[start];
                    yield return Record(27, w => { w.Write(Scaled(first.X)); w.Write(Scaled(first.Y)); });
                    yield return Record(88, w =>
                    {
                        writeBounds(w);
                        w.Write(curve.Count);
                        foreach (PointF point in curve)
                        {
                            w.Write((short)Scaled(point.X));
                            w.Write((short)Scaled(point.Y));
                        }
                    });
                    yield return Record(61, w => { });
                }
                start = end;
            }
            yield return Record(60, w => { });
            yield return Record(62, writeBounds);
        }

        static int Scaled(float value)
        {
            return (int)Math.Round(value * Scale);
        }

        /// <summary>
        /// One record: its type, its size in bytes and what write puts after them.
        /// </summary>
        static byte[] Record(int type, Action<BinaryWriter> write)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            w.Write(type); w.Write(0);
            write(w);
            w.Flush();
            byte[] record = ms.ToArray();
            BitConverter.GetBytes(record.Length).CopyTo(record, 4);
            return record;
        }
    }
}
