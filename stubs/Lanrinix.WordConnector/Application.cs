// Stand-in for the maker's Word wrapper (Lanrinix.WordConnector), working on DocumentFormat.OpenXml: session and documents.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.CustomProperties;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.VariantTypes;
using DocumentFormat.OpenXml.Wordprocessing;
using Lanrinix.WordConnector.Interfaces;

namespace Lanrinix.WordConnector.MSO
{
    public class Application : IApplication
    {
        private readonly WordDocuments documents = new WordDocuments();

        public IDocuments Documents
        {
            get { return documents; }
        }

        public bool Visible
        {
            // In this stub, setting Visible to true saves each document not yet saved to the
            // OutputPath folder, or to the temp folder when that setting is empty, naming it after
            // its template plus a timestamp; false does nothing. In Word, Visible shows or hides
            // the application window and saves nothing.
            set
            {
                if (!value)
                    return;
                string folder = ConfigurationManager.AppSettings["OutputPath"];
                if (string.IsNullOrEmpty(folder))
                    folder = Path.GetTempPath();
                folder = WordDocument.LocalPath(folder);
                Directory.CreateDirectory(folder);
                foreach (WordDocument document in documents.Open.Where(d => !d.Written).ToList())
                {
                    string name = Path.GetFileNameWithoutExtension(document.FileName)
                        + DateTime.Now.ToString("_yyyyMMdd_HHmmss_fff") + Path.GetExtension(document.FileName);
                    document.Save(Path.Combine(folder, name));
                }
            }
        }

        public void Dispose()
        {
            foreach (WordDocument document in documents.Open.ToList())
                document.Close();
        }
    }

    internal sealed class WordDocuments : IDocuments
    {
        internal readonly List<WordDocument> Open = new List<WordDocument>();

        public IDocument Add(string template)
        {
            var document = new WordDocument(this, template);
            Open.Add(document);
            return document;
        }
    }

    internal sealed class WordDocument : IDocument
    {
        private const string RelationshipNamespace = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";

        private readonly WordDocuments owner;
        private readonly WordprocessingDocument package;
        private OpenXmlElement insertParent;
        private OpenXmlElement insertAfter;

        internal WordDocument(WordDocuments owner, string template)
        {
            this.owner = owner;
            string path = LocalPath(template);
            byte[] bytes = File.ReadAllBytes(path);
            var stream = new MemoryStream();
            stream.Write(bytes, 0, bytes.Length);
            package = WordprocessingDocument.Open(stream, true);
            FileName = Path.GetFileName(path);
        }

        internal string FileName { get; private set; }

        internal bool Written { get; private set; }

        internal MainDocumentPart Main
        {
            get { return package.MainDocumentPart; }
        }

        internal Body Body
        {
            get { return Main.Document.Body; }
        }

        internal WordprocessingDocument Package
        {
            get { return package; }
        }

        public IDocumentProperties CustomDocumentProperties
        {
            get { return new WordProperties(this); }
        }

        public IFields Fields
        {
            get { return new WordFields(this); }
        }

        public IBookmarks Bookmarks
        {
            get { return new WordBookmarks(this); }
        }

        internal static string LocalPath(string path)
        {
            return Path.DirectorySeparatorChar == '\\' ? path : path.Replace('\\', '/');
        }

        public void Save(string path)
        {
            path = LocalPath(path);
            using (var file = File.Create(path))
            using (package.Clone(file))
            {
            }
            Written = true;
            Trace.WriteLine("Документ Word записан: " + path);
        }

        public void Close()
        {
            package.Dispose();
            owner.Open.Remove(this);
        }

        public void GoToBookMark(IBookmark bookmark)
        {
            BookmarkEnd end = ((WordBookmark)bookmark).End;
            insertParent = end.Parent;
            insertAfter = end;
        }

        public IRange AddInDocument(string file)
        {
            List<OpenXmlElement> blocks = Import(file);
            OpenXmlElement parent = insertParent ?? Body;
            OpenXmlElement anchor = insertAfter;
            var paragraph = parent as Paragraph;
            if (paragraph != null)
            {
                List<OpenXmlElement> tail = paragraph.ChildElements
                    .Where(e => !WordRange.IsProperties(e))
                    .SkipWhile(e => anchor != null && e != anchor).Skip(anchor != null ? 1 : 0).ToList();
                if (tail.Any(e => !(e is BookmarkStart || e is BookmarkEnd)))
                    WordRange.SplitParagraph(paragraph, tail[0]);
                parent = paragraph.Parent;
                anchor = paragraph;
            }
            OpenXmlElement before = anchor != null ? anchor.NextSibling() : parent.ChildElements.FirstOrDefault(e => !WordRange.IsProperties(e) || e is SectionProperties);
            foreach (OpenXmlElement block in blocks)
                WordRange.InsertBefore(parent, before, block);
            if (blocks.Count > 0)
            {
                insertParent = parent;
                insertAfter = blocks[blocks.Count - 1];
            }
            return new WordRange(this, parent, anchor, parent, before);
        }

        public void AddInDocumentEnd(string file)
        {
            foreach (OpenXmlElement block in Import(file))
                WordRange.InsertBefore(Body, null, block);
        }

        private List<OpenXmlElement> Import(string file)
        {
            byte[] bytes = File.ReadAllBytes(LocalPath(file));
            using (var stream = new MemoryStream(bytes))
            using (WordprocessingDocument source = WordprocessingDocument.Open(stream, false))
            {
                MainDocumentPart sourceMain = source.MainDocumentPart;
                var holder = new Body(sourceMain.Document.Body.ChildElements
                    .Where(e => !(e is SectionProperties))
                    .Select(e => e.CloneNode(true)));
                List<Style> styles = CopyStyles(sourceMain, holder);
                CopyNumbering(sourceMain, new OpenXmlElement[] { holder }.Concat(styles));
                CopyRelationships(sourceMain, holder);
                RenumberBookmarks(holder);
                List<OpenXmlElement> blocks = holder.ChildElements.ToList();
                foreach (OpenXmlElement block in blocks)
                    block.Remove();
                return blocks;
            }
        }

        private List<Style> CopyStyles(MainDocumentPart sourceMain, OpenXmlElement content)
        {
            var added = new List<Style>();
            Styles sourceStyles = sourceMain.StyleDefinitionsPart == null ? null : sourceMain.StyleDefinitionsPart.Styles;
            if (sourceStyles == null)
                return added;
            StyleDefinitionsPart part = Main.StyleDefinitionsPart ?? Main.AddNewPart<StyleDefinitionsPart>();
            if (part.Styles == null)
                part.Styles = new Styles();
            var wanted = new Queue<string>(content.Descendants<ParagraphStyleId>().Select(s => s.Val.Value)
                .Concat(content.Descendants<RunStyle>().Select(s => s.Val.Value))
                .Concat(content.Descendants<TableStyle>().Select(s => s.Val.Value)));
            while (wanted.Count > 0)
            {
                string id = wanted.Dequeue();
                if (id == null || part.Styles.Elements<Style>().Any(s => s.StyleId == id))
                    continue;
                Style style = sourceStyles.Elements<Style>().FirstOrDefault(s => s.StyleId == id);
                if (style == null)
                    continue;
                var copy = (Style)style.CloneNode(true);
                part.Styles.AppendChild(copy);
                added.Add(copy);
                if (copy.BasedOn != null)
                    wanted.Enqueue(copy.BasedOn.Val);
                if (copy.LinkedStyle != null)
                    wanted.Enqueue(copy.LinkedStyle.Val);
                if (copy.NextParagraphStyle != null)
                    wanted.Enqueue(copy.NextParagraphStyle.Val);
            }
            return added;
        }

        private void CopyNumbering(MainDocumentPart sourceMain, IEnumerable<OpenXmlElement> roots)
        {
            Numbering sourceNumbering = sourceMain.NumberingDefinitionsPart == null ? null : sourceMain.NumberingDefinitionsPart.Numbering;
            if (sourceNumbering == null)
                return;
            var map = new Dictionary<int, int>();
            foreach (NumberingId id in roots.SelectMany(r => r.Descendants<NumberingId>()).ToList())
            {
                int old = id.Val.Value;
                int number;
                if (!map.TryGetValue(old, out number))
                {
                    NumberingInstance instance = sourceNumbering.Elements<NumberingInstance>().FirstOrDefault(n => n.NumberID.Value == old);
                    AbstractNum definition = instance == null ? null
                        : sourceNumbering.Elements<AbstractNum>().FirstOrDefault(a => a.AbstractNumberId.Value == instance.AbstractNumId.Val.Value);
                    if (definition == null)
                        continue;
                    var definitionCopy = (AbstractNum)definition.CloneNode(true);
                    definitionCopy.Nsid = null;
                    number = AddNumbering(definitionCopy, (NumberingInstance)instance.CloneNode(true));
                    map[old] = number;
                }
                id.Val = number;
            }
        }

        private void CopyRelationships(MainDocumentPart sourceMain, OpenXmlElement content)
        {
            var map = new Dictionary<string, string>();
            foreach (OpenXmlElement element in content.Descendants().ToList())
            {
                foreach (OpenXmlAttribute attribute in element.GetAttributes().Where(a => a.NamespaceUri == RelationshipNamespace).ToList())
                {
                    string id;
                    if (!map.TryGetValue(attribute.Value, out id))
                    {
                        id = CopyRelationship(sourceMain, attribute.Value);
                        map[attribute.Value] = id;
                    }
                    if (id != null)
                        element.SetAttribute(new OpenXmlAttribute(attribute.Prefix, attribute.LocalName, attribute.NamespaceUri, id));
                }
            }
        }

        private string CopyRelationship(MainDocumentPart sourceMain, string id)
        {
            OpenXmlPart part = sourceMain.Parts.Where(p => p.RelationshipId == id).Select(p => p.OpenXmlPart).FirstOrDefault();
            if (part != null)
                return Main.GetIdOfPart(Main.AddPart(part));
            HyperlinkRelationship link = sourceMain.HyperlinkRelationships.FirstOrDefault(h => h.Id == id);
            if (link != null)
                return Main.AddHyperlinkRelationship(link.Uri, link.IsExternal).Id;
            ExternalRelationship external = sourceMain.ExternalRelationships.FirstOrDefault(r => r.Id == id);
            if (external != null)
                return Main.AddExternalRelationship(external.RelationshipType, external.Uri).Id;
            return null;
        }

        private void RenumberBookmarks(OpenXmlElement content)
        {
            var names = new HashSet<string>(Body.Descendants<BookmarkStart>().Select(b => b.Name.Value));
            int next = NextBookmarkId();
            var map = new Dictionary<string, string>();
            List<BookmarkStart> starts = content.Descendants<BookmarkStart>().ToList();
            foreach (BookmarkStart start in starts)
                map[start.Id.Value] = names.Contains(start.Name.Value) ? null : (next++).ToString();
            foreach (BookmarkStart start in starts)
            {
                if (map[start.Id.Value] == null)
                    start.Remove();
                else
                    start.Id = map[start.Id.Value];
            }
            foreach (BookmarkEnd end in content.Descendants<BookmarkEnd>().ToList())
            {
                string id;
                if (!map.TryGetValue(end.Id.Value, out id) || id == null)
                    end.Remove();
                else
                    end.Id = id;
            }
        }

        internal int NextBookmarkId()
        {
            int max = 0;
            foreach (BookmarkStart start in Body.Descendants<BookmarkStart>())
            {
                int id;
                if (int.TryParse(start.Id.Value, out id) && id > max)
                    max = id;
            }
            return max + 1;
        }

        internal int AddNumbering(AbstractNum definition, NumberingInstance instance)
        {
            NumberingDefinitionsPart part = Main.NumberingDefinitionsPart ?? Main.AddNewPart<NumberingDefinitionsPart>();
            if (part.Numbering == null)
                part.Numbering = new Numbering();
            Numbering numbering = part.Numbering;
            int definitionId = numbering.Elements<AbstractNum>().Select(a => a.AbstractNumberId.Value).DefaultIfEmpty(-1).Max() + 1;
            int number = numbering.Elements<NumberingInstance>().Select(n => n.NumberID.Value).DefaultIfEmpty(0).Max() + 1;
            definition.AbstractNumberId = definitionId;
            instance.NumberID = number;
            instance.AbstractNumId = new AbstractNumId { Val = definitionId };

            AbstractNum lastDefinition = numbering.Elements<AbstractNum>().LastOrDefault();
            NumberingInstance firstInstance = numbering.Elements<NumberingInstance>().FirstOrDefault();
            if (lastDefinition != null)
                lastDefinition.InsertAfterSelf(definition);
            else if (firstInstance != null)
                firstInstance.InsertBeforeSelf(definition);
            else
                numbering.AppendChild(definition);

            OpenXmlElement lastInstance = numbering.Elements<NumberingInstance>().LastOrDefault() ?? (OpenXmlElement)definition;
            lastInstance.InsertAfterSelf(instance);
            return number;
        }

        internal static Run MakeRun(RunProperties format, string text)
        {
            var run = new Run();
            if (format != null)
                run.AppendChild(format.CloneNode(true));
            var part = new StringBuilder();
            foreach (char c in text)
            {
                if (c == '\t' || c == '\v' || c == '\n' || c == '\r')
                {
                    if (part.Length > 0)
                        run.AppendChild(new Text(part.ToString()) { Space = SpaceProcessingModeValues.Preserve });
                    part.Clear();
                    run.AppendChild(c == '\t' ? (OpenXmlElement)new TabChar() : new Break());
                }
                else
                {
                    part.Append(c);
                }
            }
            if (part.Length > 0)
                run.AppendChild(new Text(part.ToString()) { Space = SpaceProcessingModeValues.Preserve });
            return run;
        }
    }

    internal sealed class WordProperties : IDocumentProperties
    {
        private readonly WordDocument document;

        internal WordProperties(WordDocument document)
        {
            this.document = document;
        }

        private IEnumerable<CustomDocumentProperty> All
        {
            get
            {
                CustomFilePropertiesPart part = document.Package.CustomFilePropertiesPart;
                if (part == null || part.Properties == null)
                    return Enumerable.Empty<CustomDocumentProperty>();
                return part.Properties.Elements<CustomDocumentProperty>();
            }
        }

        public int Count
        {
            get { return All.Count(); }
        }

        public IDocumentProperty this[int index]
        {
            get { return new WordProperty(All.ElementAt(index - 1)); }
        }

        public IDocumentProperty this[string name]
        {
            get
            {
                CustomDocumentProperty property = All.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
                return property == null ? null : new WordProperty(property);
            }
        }
    }

    internal sealed class WordProperty : IDocumentProperty
    {
        private readonly CustomDocumentProperty property;

        internal WordProperty(CustomDocumentProperty property)
        {
            this.property = property;
        }

        public string Name
        {
            get { return property.Name; }
        }

        public object Value
        {
            get { return property.FirstChild == null ? null : property.FirstChild.InnerText; }
            set
            {
                property.RemoveAllChildren();
                property.AppendChild(new VTLPWSTR(Convert.ToString(value)));
            }
        }
    }

    internal sealed class WordFields : IFields
    {
        private readonly WordDocument document;

        internal WordFields(WordDocument document)
        {
            this.document = document;
        }

        /// <summary>
        /// In this stub, only DOCPROPERTY fields whose property exists get new text, taken from the
        /// custom properties, and all other fields keep their old result; Word's Fields.Update
        /// recomputes each updatable field.
        /// </summary>
        public void Update()
        {
            var properties = new WordProperties(document);
            foreach (SimpleField field in document.Body.Descendants<SimpleField>().ToList())
            {
                string text = Value(properties, field.Instruction == null ? null : field.Instruction.Value);
                if (text == null)
                    continue;
                List<Run> runs = field.Elements<Run>().ToList();
                Run result = WordDocument.MakeRun(runs.Count > 0 ? runs[0].RunProperties : null, text);
                foreach (Run run in runs)
                    run.Remove();
                field.AppendChild(result);
            }

            var open = new Stack<ComplexField>();
            foreach (Run run in document.Body.Descendants<Run>().ToList())
            {
                FieldChar mark = run.GetFirstChild<FieldChar>();
                if (mark != null && mark.FieldCharType != null)
                {
                    if (mark.FieldCharType.Value == FieldCharValues.Begin)
                        open.Push(new ComplexField());
                    else if (mark.FieldCharType.Value == FieldCharValues.Separate && open.Count > 0)
                        open.Peek().Separate = run;
                    else if (mark.FieldCharType.Value == FieldCharValues.End && open.Count > 0)
                        Refresh(properties, open.Pop(), run);
                    continue;
                }
                if (open.Count == 0)
                    continue;
                ComplexField field = open.Peek();
                if (field.Separate == null)
                    field.Code.Append(string.Concat(run.Elements<FieldCode>().Select(c => c.Text)));
                else
                    field.Result.Add(run);
            }
        }

        private static void Refresh(WordProperties properties, ComplexField field, Run end)
        {
            string text = Value(properties, field.Code.ToString());
            if (text == null)
                return;
            Run format = field.Result.FirstOrDefault() ?? field.Separate ?? end;
            Run result = WordDocument.MakeRun(format.RunProperties, text);
            if (field.Separate == null)
                end.InsertBeforeSelf(new Run(new FieldChar { FieldCharType = FieldCharValues.Separate }));
            foreach (Run run in field.Result)
                run.Remove();
            end.InsertBeforeSelf(result);
        }

        private static string Value(WordProperties properties, string code)
        {
            code = (code ?? string.Empty).Trim();
            if (!code.StartsWith("DOCPROPERTY", StringComparison.OrdinalIgnoreCase))
                return null;
            string rest = code.Substring("DOCPROPERTY".Length).TrimStart();
            string name;
            if (rest.StartsWith("\""))
            {
                int close = rest.IndexOf('"', 1);
                name = close < 0 ? rest.Substring(1) : rest.Substring(1, close - 1);
            }
            else
            {
                int stop = rest.IndexOfAny(new[] { ' ', '\\' });
                name = stop < 0 ? rest : rest.Substring(0, stop);
            }
            IDocumentProperty property = properties[name];
            if (property == null)
                return null;
            return Convert.ToString(property.Value).Replace("\r\n", "\r");
        }

        private sealed class ComplexField
        {
            internal readonly StringBuilder Code = new StringBuilder();
            internal Run Separate;
            internal readonly List<Run> Result = new List<Run>();
        }
    }
}
