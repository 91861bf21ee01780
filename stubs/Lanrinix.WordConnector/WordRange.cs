// Stand-in for the maker's Word wrapper (Lanrinix.WordConnector), working on DocumentFormat.OpenXml: ranges, bookmarks, lists.
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using Lanrinix.WordConnector.Consts;
using Lanrinix.WordConnector.Interfaces;

namespace Lanrinix.WordConnector.MSO
{
    // The content lies after StartAfter inside StartParent (from its first child when null)
    // and before EndBefore inside EndParent (to its last child when null).
    internal sealed class WordRange : IRange, IListFormat
    {
        private readonly WordDocument document;

        internal WordRange(WordDocument document, OpenXmlElement startParent, OpenXmlElement startAfter, OpenXmlElement endParent, OpenXmlElement endBefore)
        {
            this.document = document;
            StartParent = startParent;
            StartAfter = startAfter;
            EndParent = endParent;
            EndBefore = endBefore;
        }

        internal OpenXmlElement StartParent { get; }

        internal OpenXmlElement StartAfter { get; }

        internal OpenXmlElement EndParent { get; private set; }

        internal OpenXmlElement EndBefore { get; }

        /// <summary>
        /// Only a setter exists in this stub, whereas Word's Range.Text can also be read to get the
        /// range's text.
        /// </summary>
        public IListFormat ListFormat
        {
            get { return this; }
        }

        public string Text
        {
            set
            {
                RunProperties format = Format();
                Delete();
                Paragraph paragraph;
                OpenXmlElement before = null;
                if (EndParent is Paragraph)
                {
                    paragraph = (Paragraph)EndParent;
                    before = EndBefore;
                }
                else if (StartParent is Paragraph)
                {
                    paragraph = (Paragraph)StartParent;
                }
                else
                {
                    paragraph = new Paragraph();
                    InsertAfter(StartParent, StartAfter, paragraph);
                }

                string[] lines = (value ?? string.Empty).Replace("\r\n", "\r").Replace('\n', '\r').Split('\r');
                for (int i = 0; i < lines.Length; i++)
                {
                    if (i > 0)
                        paragraph = SplitParagraph(paragraph, before);
                    if (lines[i].Length > 0)
                        InsertBefore(paragraph, before, WordDocument.MakeRun(format, lines[i]));
                }
                if (EndParent is Paragraph)
                    EndParent = paragraph;
            }
        }

        /// <summary>
        /// The what argument is ignored here: this stub always returns the start of a following
        /// paragraph, whereas Word's GoToNext moves to the next item of the kind asked for, such as
        /// a page, line or bookmark.
        /// </summary>
        public IRange GoToNext(WdGoToItem what)
        {
            var paragraph = EndParent as Paragraph;
            if (paragraph != null && EndBefore != null && paragraph != StartParent && !EndBefore.ElementsBefore().OfType<Run>().Any())
                return new WordRange(document, paragraph, null, paragraph, null);

            Dictionary<OpenXmlElement, int> order = Order();
            int key = paragraph != null ? Last(order, paragraph) : EndKey(order);
            Paragraph next = document.Body.Descendants<Paragraph>().FirstOrDefault(p => order[p] > key)
                ?? paragraph ?? document.Body.Descendants<Paragraph>().Last();
            return new WordRange(document, next, null, next, null);
        }

        public void Delete()
        {
            if (StartParent == EndParent)
            {
                RemoveBetween(StartParent, StartAfter, EndBefore);
                return;
            }
            var endChain = new HashSet<OpenXmlElement>(EndParent.Ancestors()) { EndParent };
            OpenXmlElement container = new[] { StartParent }.Concat(StartParent.Ancestors()).First(endChain.Contains);
            OpenXmlElement first = StartAfter;
            OpenXmlElement last = EndBefore;
            if (StartParent != container)
            {
                RemoveBetween(StartParent, StartAfter, null);
                first = ChildOf(container, StartParent);
            }
            if (EndParent != container)
            {
                RemoveBetween(EndParent, null, EndBefore);
                last = ChildOf(container, EndParent);
            }
            RemoveBetween(container, first, last);

            var startParagraph = StartParent as Paragraph;
            var endParagraph = EndParent as Paragraph;
            if (startParagraph != null && endParagraph != null && startParagraph.Parent == container && endParagraph.Parent == container)
            {
                startParagraph.ParagraphProperties = endParagraph.ParagraphProperties == null
                    ? null : (ParagraphProperties)endParagraph.ParagraphProperties.CloneNode(true);
                foreach (OpenXmlElement element in endParagraph.ChildElements.Where(e => !(e is ParagraphProperties)).ToList())
                {
                    element.Remove();
                    startParagraph.AppendChild(element);
                }
                endParagraph.Remove();
                EndParent = startParagraph;
            }
        }

        public void InsertParagraphAfter()
        {
            var paragraph = EndParent as Paragraph;
            if (paragraph != null)
                EndParent = SplitParagraph(paragraph, EndBefore);
            else
                InsertBefore(EndParent, EndBefore, new Paragraph());
        }

        public void ApplyNumberDefault()
        {
            ApplyList(true);
        }

        public void ApplyBulletDefault()
        {
            ApplyList(false);
        }

        private void ApplyList(bool numbered)
        {
            var level = new Level(
                new StartNumberingValue { Val = 1 },
                new NumberingFormat { Val = numbered ? NumberFormatValues.Decimal : NumberFormatValues.Bullet },
                new LevelText { Val = numbered ? "%1." : "\u2022" },
                new LevelJustification { Val = LevelJustificationValues.Left },
                new PreviousParagraphProperties(new Indentation { Left = "720", Hanging = "360" }))
            {
                LevelIndex = 0
            };
            var definition = new AbstractNum(new MultiLevelType { Val = MultiLevelValues.SingleLevel }, level);
            int number = document.AddNumbering(definition, new NumberingInstance());
            foreach (Paragraph paragraph in Paragraphs())
            {
                if (paragraph.ParagraphProperties == null)
                    paragraph.ParagraphProperties = new ParagraphProperties();
                paragraph.ParagraphProperties.NumberingProperties = new NumberingProperties(
                    new NumberingLevelReference { Val = 0 },
                    new NumberingId { Val = number });
            }
        }

        private List<Paragraph> Paragraphs()
        {
            if (StartParent == EndParent && StartParent is Paragraph)
                return new List<Paragraph> { (Paragraph)StartParent };
            Dictionary<OpenXmlElement, int> order = Order();
            int from = StartParent is Paragraph ? order[StartParent]
                : StartAfter != null ? Last(order, StartAfter) + 1 : order[StartParent] + 1;
            int to = EndKey(order);
            return document.Body.Descendants<Paragraph>().Where(p => order[p] <= to && Last(order, p) >= from).ToList();
        }

        private int EndKey(Dictionary<OpenXmlElement, int> order)
        {
            return EndBefore != null ? order[EndBefore] - 1 : Last(order, EndParent);
        }

        private Dictionary<OpenXmlElement, int> Order()
        {
            var order = new Dictionary<OpenXmlElement, int>();
            int index = 0;
            order[document.Body] = index++;
            foreach (OpenXmlElement element in document.Body.Descendants())
                order[element] = index++;
            return order;
        }

        private static int Last(Dictionary<OpenXmlElement, int> order, OpenXmlElement element)
        {
            OpenXmlElement last = element.Descendants().LastOrDefault();
            return order[last ?? element];
        }

        private RunProperties Format()
        {
            for (OpenXmlElement node = StartAfter != null ? StartAfter.NextSibling() : StartParent.FirstChild;
                 node != null && node != EndBefore;
                 node = node.NextSibling())
            {
                Run run = node as Run ?? node.Descendants<Run>().FirstOrDefault();
                if (run != null)
                    return run.RunProperties;
            }
            if (StartAfter != null)
            {
                Run previous = StartAfter.ElementsBefore().OfType<Run>().LastOrDefault();
                if (previous != null)
                    return previous.RunProperties;
            }
            Paragraph paragraph = EndParent as Paragraph ?? StartParent as Paragraph;
            ParagraphMarkRunProperties mark = paragraph == null || paragraph.ParagraphProperties == null
                ? null : paragraph.ParagraphProperties.ParagraphMarkRunProperties;
            return mark == null ? null : new RunProperties(mark.ChildElements.Select(e => e.CloneNode(true)));
        }

        private static OpenXmlElement ChildOf(OpenXmlElement container, OpenXmlElement element)
        {
            while (element.Parent != container)
                element = element.Parent;
            return element;
        }

        private static void RemoveBetween(OpenXmlElement parent, OpenXmlElement after, OpenXmlElement before)
        {
            OpenXmlElement node = after != null ? after.NextSibling() : parent.FirstChild;
            while (node != null && node != before)
            {
                OpenXmlElement next = node.NextSibling();
                if (!IsProperties(node))
                    node.Remove();
                node = next;
            }
        }

        internal static bool IsProperties(OpenXmlElement element)
        {
            return element.LocalName.EndsWith("Pr") || element.LocalName == "tblGrid";
        }

        internal static Paragraph SplitParagraph(Paragraph paragraph, OpenXmlElement from)
        {
            var second = new Paragraph();
            if (paragraph.ParagraphProperties != null)
            {
                second.AppendChild(paragraph.ParagraphProperties.CloneNode(true));
                SectionProperties section = paragraph.ParagraphProperties.GetFirstChild<SectionProperties>();
                if (section != null)
                    section.Remove();
            }
            for (OpenXmlElement node = from; node != null;)
            {
                OpenXmlElement next = node.NextSibling();
                node.Remove();
                second.AppendChild(node);
                node = next;
            }
            paragraph.InsertAfterSelf(second);
            return second;
        }

        internal static void InsertAfter(OpenXmlElement parent, OpenXmlElement after, OpenXmlElement element)
        {
            if (after != null)
            {
                after.InsertAfterSelf(element);
                return;
            }
            OpenXmlElement properties = parent.ChildElements.TakeWhile(e => IsProperties(e) && !(e is SectionProperties)).LastOrDefault();
            if (properties != null)
                properties.InsertAfterSelf(element);
            else
                parent.PrependChild(element);
        }

        internal static void InsertBefore(OpenXmlElement parent, OpenXmlElement before, OpenXmlElement element)
        {
            if (before == null && parent.LastChild is SectionProperties)
                before = parent.LastChild;
            if (before != null)
                before.InsertBeforeSelf(element);
            else
                parent.AppendChild(element);
        }
    }

    internal sealed class WordBookmarks : IBookmarks
    {
        private readonly WordDocument document;

        internal WordBookmarks(WordDocument document)
        {
            this.document = document;
        }

        /// <summary>
        /// The value is ignored in this stub, whereas in Word setting Bookmarks.ShowHidden changes
        /// whether hidden bookmarks are included in the collection.
        /// </summary>
        public bool ShowHidden
        {
            set { }
        }

        public bool Exists(string name)
        {
            return Find(document, name) != null;
        }

        public IBookmark this[string name]
        {
            get
            {
                if (!Exists(name))
                    throw new ArgumentException("Закладка не найдена: " + name);
                return new WordBookmark(document, name);
            }
        }

        public void Add(string name, IRange range)
        {
            BookmarkStart old = Find(document, name);
            var target = (WordRange)range;
            string id = document.NextBookmarkId().ToString();
            WordRange.InsertAfter(target.StartParent, target.StartAfter, new BookmarkStart { Name = name, Id = id });
            WordRange.InsertBefore(target.EndParent, target.EndBefore, new BookmarkEnd { Id = id });
            if (old != null)
            {
                BookmarkEnd oldEnd = End(document, old);
                if (oldEnd != null)
                    oldEnd.Remove();
                old.Remove();
            }
        }

        internal static BookmarkStart Find(WordDocument document, string name)
        {
            return document.Body.Descendants<BookmarkStart>().FirstOrDefault(b => b.Name != null && b.Name.Value == name);
        }

        internal static BookmarkEnd End(WordDocument document, BookmarkStart start)
        {
            return document.Body.Descendants<BookmarkEnd>().FirstOrDefault(e => e.Id != null && e.Id.Value == start.Id.Value);
        }
    }

    internal sealed class WordBookmark : IBookmark
    {
        private readonly WordDocument document;
        private readonly string name;

        internal WordBookmark(WordDocument document, string name)
        {
            this.document = document;
            this.name = name;
        }

        internal BookmarkEnd End
        {
            get { return WordBookmarks.End(document, WordBookmarks.Find(document, name)); }
        }

        public IRange Range
        {
            get
            {
                BookmarkStart start = WordBookmarks.Find(document, name);
                BookmarkEnd end = WordBookmarks.End(document, start);
                return new WordRange(document, start.Parent, start, end.Parent, end);
            }
        }
    }
}
