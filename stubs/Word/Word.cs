// Stand-in for the Microsoft.Office.Interop.Word interop assembly (MS Word COM automation):
// the members the wizard calls, with the document kept and written as Open XML (DocumentFormat.OpenXml).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Microsoft.Office.Interop.Word {
    public enum WdAlertLevel { wdAlertsNone = 0, wdAlertsMessageBox = -2, wdAlertsAll = -1 }
    public enum WdOpenFormat { wdOpenFormatWebPages = 7 }
    public enum WdMailMergeDestination { wdSendToNewDocument = 0 }
    public enum WdSaveFormat { wdFormatDocument = 0, wdFormatXMLDocument = 12, wdFormatDocumentDefault = 16 }
    public enum WdFindWrap { wdFindStop = 0, wdFindContinue = 1, wdFindAsk = 2 }
    public enum WdReplace { wdReplaceNone = 0, wdReplaceOne = 1, wdReplaceAll = 2 }
    public enum WdPreferredWidthType { wdPreferredWidthAuto = 1, wdPreferredWidthPercent = 2, wdPreferredWidthPoints = 3 }
    public enum WdBorderType { wdBorderTop = -1, wdBorderLeft = -2, wdBorderBottom = -3, wdBorderRight = -4, wdBorderHorizontal = -5, wdBorderVertical = -6, wdBorderDiagonalDown = -7, wdBorderDiagonalUp = -8 }
    public enum WdLineStyle { wdLineStyleNone = 0, wdLineStyleSingle = 1 }
    public enum WdColor { wdColorAutomatic = -16777216, wdColorGray10 = 15132390 }
    public enum WdBuiltinStyle { wdStyleNormal = -1, wdStyleHeading1 = -2, wdStyleHeading2 = -3, wdStyleHeading3 = -4, wdStyleListBullet2 = -55, wdStyleNoteHeading = -78 }

    /// <summary>The Application co-class; Word has no window here, so visibility is only kept.</summary>
    public class Application : _Application { }

    public class _Application {
        internal readonly List<Document> docs = new List<Document>();
        internal Document active;
        internal Range sel;
        public bool Visible { get; set; }
        public WdAlertLevel DisplayAlerts { get; set; }
        public Documents Documents { get { return new Documents(this); } }
        public Application Application { get { return (Application)this; } }
        public Selection Selection { get { return new Selection(this); } }
        public Document ActiveDocument {
            get {
                if (active == null) throw new COMException("This command is not available because no document is open.");
                return active;
            }
        }
        /// <summary>
        /// Both do nothing here; in Word, ShowMe shows the Office Assistant or Help and Activate
        /// brings Word's window to the front.
        /// </summary>
        public void ShowMe() { }
        public void Activate() { }
        public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument) { Quit(SaveChanges, OriginalFormat, RouteDocument); }
        /// <summary>
        /// Close ignores SaveChanges, so nothing is saved, and the object stays usable afterwards,
        /// whereas Word saves or prompts as asked and then exits.
        /// </summary>
        public void Quit(object SaveChanges, object OriginalFormat, object RouteDocument) {
            foreach (Document d in docs.ToList()) d.Close(SaveChanges, OriginalFormat, RouteDocument);
        }

        internal Document Open(byte[] bytes) {
            var d = new Document { app = this, ms = new MemoryStream() };
            d.ms.Write(bytes, 0, bytes.Length);
            d.pkg = WordprocessingDocument.Open(d.ms, true);
            if (d.pkg.DocumentType != WordprocessingDocumentType.Document) d.pkg.ChangeDocumentType(WordprocessingDocumentType.Document);
            docs.Add(d);
            active = d;
            sel = null;
            return d;
        }
    }

    public class Documents : IEnumerable {
        private readonly _Application app;
        internal Documents(_Application a) { app = a; }
        public int Count { get { return app.docs.Count; } }
        public IEnumerator GetEnumerator() { return app.docs.ToList().GetEnumerator(); }

        /// <summary>A new document from the template file; a missing template gives a blank document.</summary>
        public Document Add(ref object Template, ref object NewTemplate, ref object DocumentType, ref object Visible) {
            // NewTemplate, DocumentType and Visible are ignored here; Word opens the file as a
            // template when NewTemplate is true.
            string name = Template as string;
            if (name != null) return app.Open(File.ReadAllBytes(name));
            var ms = new MemoryStream();
            using (var blank = WordprocessingDocument.Create(ms, WordprocessingDocumentType.Document))
                blank.AddMainDocumentPart().Document = new W.Document(new W.Body(new W.Paragraph()));
            return app.Open(ms.ToArray());
        }
    }

    public class Document {
        internal _Application app;
        internal MemoryStream ms;
        internal WordprocessingDocument pkg;
        internal string dataSource;
        internal W.Body Body { get { return pkg.MainDocumentPart.Document.Body; } }
        public bool SpellingChecked { get; set; }
        public bool ShowSpellingErrors { get; set; }
        /// <summary>
        /// Saved turns true after SaveAs but edits never clear it, while Word sets it to false
        /// whenever the document changes.
        /// </summary>
        public bool Saved { get; set; }
        public Range Content { get { return new Range(this, Body); } }
        public Paragraphs Paragraphs { get { return new Paragraphs(this); } }
        public Tables Tables { get { return new Tables(this); } }
        public Bookmarks Bookmarks { get { return new Bookmarks(this); } }
        public MailMerge MailMerge { get { return new MailMerge(this); } }
        public void Activate() { app.active = this; }

        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument) { Close(SaveChanges, OriginalFormat, RouteDocument); }
        /// <summary>
        /// All three arguments are ignored and the package is dropped unsaved; Word saves, discards
        /// or prompts as SaveChanges asks.
        /// </summary>
        public void Close(object SaveChanges, object OriginalFormat, object RouteDocument) {
            pkg.Dispose();
            app.docs.Remove(this);
            if (app.active == this) app.active = app.docs.LastOrDefault();
            app.sel = null;
        }

        /// <summary>Writes the document as a Word (Open XML) file, whatever format is asked for.</summary>
        public void SaveAs(ref object FileName, object FileFormat, params object[] More) {
            pkg.MainDocumentPart.Document.Save();
            using (var fs = new FileStream((string)FileName, FileMode.Create)) pkg.Clone(fs).Dispose();
            Saved = true;
        }
        /// <summary>
        /// Only FileName is used; Password, WritePassword and the other options have no effect
        /// here, unlike Word.
        /// </summary>
        public void SaveAs2000(ref object FileName, ref object FileFormat, ref object LockComments, ref object Password, ref object AddToRecentFiles, ref object WritePassword, ref object ReadOnlyRecommended, ref object EmbedTrueTypeFonts, ref object SaveNativePictureFormat, ref object SaveFormsData, ref object SaveAsAOCELetter) {
            SaveAs(ref FileName, FileFormat);
        }

        internal byte[] Bytes() {
            pkg.MainDocumentPart.Document.Save();
            var copy = new MemoryStream();
            pkg.Clone(copy).Dispose();
            return copy.ToArray();
        }

        /// <summary>Puts a block (paragraph or table) at the end of the body, before its section properties.</summary>
        internal void AddBlock(OpenXmlElement e) {
            var sp = Body.GetFirstChild<W.SectionProperties>();
            if (sp != null) sp.InsertBeforeSelf(e); else Body.AppendChild(e);
        }

        internal W.Paragraph LastParagraph() {
            var last = Body.ChildElements.LastOrDefault(e => !(e is W.SectionProperties)) as W.Paragraph;
            if (last == null) AddBlock(last = new W.Paragraph());
            return last;
        }
    }

    /// <summary>
    /// Mail merge from a data source that is a Word file whose first table holds the field names
    /// in row 1 and a record in each further row (as WinWord.CreateMailMergeDateSource writes it);
    /// MERGEFIELD fields of the main document, simple (w:fldSimple) or complex (w:fldChar begin,
    /// w:instrText, separate, result, end), take the record's values.
    /// </summary>
    public class MailMerge {
        private readonly Document doc;
        internal MailMerge(Document d) { doc = d; }
        public WdMailMergeDestination Destination { get; set; }
        /// <summary>
        /// Only the name is kept, to be read by Execute; Word opens the data source at once and
        /// takes Format and the other arguments into account.
        /// </summary>
        public void OpenDataSource(string Name, object Format, params object[] More) { doc.dataSource = Name; }

        public void Execute(ref object Pause) {
            List<string[]> rows;
            using (var src = WordprocessingDocument.Open(new MemoryStream(File.ReadAllBytes(doc.dataSource)), false))
                rows = src.MainDocumentPart.Document.Body.Descendants<W.Table>().First().Elements<W.TableRow>()
                    .Select(r => r.Elements<W.TableCell>().Select(c => c.InnerText.Trim()).ToArray()).ToList();
            Document res = doc.app.Open(doc.Bytes());
            var blocks = res.Body.ChildElements.Where(e => !(e is W.SectionProperties)).ToList();
            blocks.ForEach(b => b.Remove());
            foreach (string[] rec in rows.Skip(1)) {
                // Records are parted by a paragraph holding a page break, where Word starts each
                // merged record in a new section.
                if (rec != rows[1]) res.AddBlock(new W.Paragraph(new W.Run(new W.Break { Type = W.BreakValues.Page })));
                foreach (OpenXmlElement b in blocks) {
                    OpenXmlElement copy = b.CloneNode(true);
                    foreach (W.SimpleField f in copy.Descendants<W.SimpleField>().ToList()) {
                        string v = Value(f.Instruction.Value, rows[0], rec);
                        if (v == null) continue;
                        f.InsertAfterSelf(ValueRun(v));
                        f.Remove();
                    }
                    var runs = copy.Descendants<W.Run>().ToList();
                    for (int k = 0; k < runs.Count; k++) {
                        if (Mark(runs[k]) != W.FieldCharValues.Begin) continue;
                        int e = k, depth = 0;
                        string instr = "";
                        for (; e < runs.Count; e++) {
                            if (Mark(runs[e]) == W.FieldCharValues.Begin) depth++;
                            if (Mark(runs[e]) == W.FieldCharValues.End && --depth == 0) break;
                            if (depth == 1) instr += string.Concat(runs[e].Elements<W.FieldCode>().Select(c => c.Text));
                        }
                        string v = e < runs.Count ? Value(instr, rows[0], rec) : null;
                        if (v == null) continue;
                        runs[e].InsertAfterSelf(ValueRun(v));
                        for (int j = k; j <= e; j++) runs[j].Remove();
                        k = e;
                    }
                    res.AddBlock(copy);
                }
            }
        }

        private static W.FieldCharValues? Mark(W.Run r) {
            W.FieldChar c = r.GetFirstChild<W.FieldChar>();
            return c == null ? (W.FieldCharValues?)null : c.FieldCharType.Value;
        }

        /// <summary>The record's value of a MERGEFIELD instruction's field, or null for another field.</summary>
        private static string Value(string instruction, string[] names, string[] rec) {
            Match m = Regex.Match(instruction, @"MERGEFIELD\s+""?([^\s""]+)", RegexOptions.IgnoreCase);
            if (!m.Success) return null;
            int i = Array.FindIndex(names, n => string.Equals(n, m.Groups[1].Value, StringComparison.OrdinalIgnoreCase));
            return i >= 0 && i < rec.Length ? rec[i] : "";
        }

        private static W.Run ValueRun(string v) { return new W.Run(new W.Text(v) { Space = SpaceProcessingModeValues.Preserve }); }
    }

    public class Selection {
        private readonly _Application app;
        internal Selection(_Application a) { app = a; }
        public Range Range {
            get { return app.sel ?? new Range(app.ActiveDocument, app.ActiveDocument.Body.Descendants<W.Paragraph>().First(), 0, 0); }
        }
        /// <summary>Setting Start or End to 0 puts the cursor at the start of the document.</summary>
        public int Start { get { return 0; } set { if (value == 0) app.sel = null; } }
        /// <summary>
        /// Start and End always read 0 and ignore any other value here, whereas Word gives and
        /// moves the selection's character positions.
        /// </summary>
        public int End { get { return 0; } set { if (value == 0) app.sel = null; } }
    }

    public class Bookmarks {
        private readonly Document doc;
        internal Bookmarks(Document d) { doc = d; }

        /// <summary>Only Word's predefined "\endofdoc": the end of the last paragraph.</summary>
        public Bookmark get_Item(ref object Index) {
            if ((string)Index != "\\endofdoc") throw new COMException("The requested member of the collection does not exist.");
            W.Paragraph p = doc.LastParagraph();
            return new Bookmark { Range = new Range(doc, p, Range.TextOf(p).Length, 0) };
        }
    }

    public class Bookmark { public Range Range { get; internal set; } }

    public class Paragraphs {
        private readonly Document doc;
        internal Paragraphs(Document d) { doc = d; }
        public Paragraph this[int Index] { get { return new Paragraph { Range = new Range(doc, doc.Body.Descendants<W.Paragraph>().ElementAt(Index - 1)) }; } }
        public Paragraph Add() {
            var p = new W.Paragraph();
            doc.AddBlock(p);
            return new Paragraph { Range = new Range(doc, p) };
        }
    }

    public class Paragraph { public Range Range { get; internal set; } }

    /// <summary>
    /// A whole element (body, paragraph, table, row, cell) or, with Start 0 or more, the text
    /// from Start of Len characters inside one paragraph. Text counts the w:t text only.
    /// </summary>
    public class Range {
        internal Document doc;
        internal OpenXmlElement el;
        internal int start, len;
        internal Range(Document d, OpenXmlElement e, int s = -1, int l = 0) { doc = d; el = e; start = s; len = l; }

        internal IEnumerable<W.Paragraph> Paras() {
            return el is W.Paragraph ? new[] { (W.Paragraph)el } : el.Descendants<W.Paragraph>();
        }
        internal static string TextOf(W.Paragraph p) { return string.Concat(p.Descendants<W.Text>().Select(t => t.Text)); }

        public string Text {
            get {
                // No \r follows the last paragraph, unlike Word, where the text of a range over
                // whole paragraphs ends with the paragraph mark.
                string s = string.Join("\r", Paras().Select(TextOf));
                return start < 0 ? s : s.Substring(start, len);
            }
            set {
                if (start >= 0) {
                    Splice((W.Paragraph)el, start, len, value);
                    len = value.Length;
                    return;
                }
                var ps = Paras().ToList();
                foreach (W.Paragraph p in ps.Skip(1)) p.Remove();
                Splice(ps[0], 0, TextOf(ps[0]).Length, value);
            }
        }

        public Font Font { get { return new Font(this); } }
        public ParagraphFormat ParagraphFormat { get { return new ParagraphFormat(this); } }
        public Find Find { get { return new Find(this); } }
        public void Select() { doc.app.sel = this; }

        public void InsertAfter(string Text) {
            if (start >= 0) {
                Splice((W.Paragraph)el, start + len, 0, Text);
                len += Text.Length;
                return;
            }
            W.Paragraph p = Paras().Last();
            Splice(p, TextOf(p).Length, 0, Text);
        }

        /// <summary>
        /// The range is not widened here; in Word it grows to include the new paragraph.
        /// </summary>
        public void InsertParagraphAfter() { Paras().Last().InsertAfterSelf(new W.Paragraph()); }

        private static readonly Dictionary<WdBuiltinStyle, string> styleIds = new Dictionary<WdBuiltinStyle, string> {
            { WdBuiltinStyle.wdStyleNormal, "Normal" }, { WdBuiltinStyle.wdStyleHeading1, "Heading1" },
            { WdBuiltinStyle.wdStyleHeading2, "Heading2" }, { WdBuiltinStyle.wdStyleHeading3, "Heading3" },
            { WdBuiltinStyle.wdStyleListBullet2, "ListBullet2" }, { WdBuiltinStyle.wdStyleNoteHeading, "NoteHeading" } };

        /// <summary>Gives the range's paragraphs a built-in style, or a style of the document by name or id.</summary>
        public void set_Style(ref object Style) {
            string id = Style is WdBuiltinStyle ? styleIds[(WdBuiltinStyle)Style] : (string)Style;
            var styles = doc.pkg.MainDocumentPart.StyleDefinitionsPart;
            var named = styles == null ? null : styles.Styles.Elements<W.Style>().FirstOrDefault(s => s.StyleName != null && s.StyleName.Val == id);
            // A value that names no style is written as the id as it stands, even if the document
            // lacks such a style, where Word raises an error.
            if (named != null) id = named.StyleId;
            foreach (W.Paragraph p in Paras()) Props(p).ParagraphStyleId = new W.ParagraphStyleId { Val = id };
        }

        internal static W.ParagraphProperties Props(W.Paragraph p) {
            return p.ParagraphProperties ?? (p.ParagraphProperties = new W.ParagraphProperties());
        }

        internal void EachRun(Action<W.RunProperties> set) {
            foreach (W.Run r in Paras().SelectMany(p => p.Descendants<W.Run>()).ToList())
                set(r.RunProperties ?? (r.RunProperties = new W.RunProperties()));
        }

        /// <summary>
        /// Replaces len characters at start of the paragraph's text with s, in runs formatted as
        /// the run where s goes; tabs and line breaks in s become w:tab and w:br.
        /// </summary>
        internal static void Splice(W.Paragraph p, int start, int len, string s) {
            OpenXmlElement at = null;
            W.RunProperties rp = null;
            int pos = 0;
            foreach (W.Text t in p.Descendants<W.Text>().ToList()) {
                string v = t.Text;
                int a = Math.Max(start - pos, 0), b = Math.Max(Math.Min(start + len - pos, v.Length), a);
                t.Space = SpaceProcessingModeValues.Preserve;
                if (at == null && start <= pos + v.Length) {
                    at = t.Parent;
                    rp = at.GetFirstChild<W.RunProperties>();
                    if (b < v.Length) at.InsertAfterSelf(NewRun(rp, new W.Text(v.Substring(b)) { Space = SpaceProcessingModeValues.Preserve }));
                    t.Text = v.Substring(0, a);
                } else if (a < b) {
                    t.Text = v.Remove(a, b - a);
                }
                pos += v.Length;
            }
            // A \r becomes a w:br line break inside the paragraph here, whereas in Word it starts
            // a new paragraph and only \v makes a line break.
            foreach (string part in Regex.Split(s ?? "", "(\r\n|\r|\n|\v|\t)")) {
                if (part.Length == 0) continue;
                OpenXmlElement c = part == "\t" ? new W.TabChar() : "\r\n\v".Contains(part[0]) ? new W.Break() : (OpenXmlElement)new W.Text(part) { Space = SpaceProcessingModeValues.Preserve };
                W.Run r = NewRun(rp, c);
                if (at == null) p.AppendChild(r); else at.InsertAfterSelf(r);
                at = r;
            }
        }

        private static W.Run NewRun(W.RunProperties rp, OpenXmlElement content) {
            var r = new W.Run();
            if (rp != null) r.RunProperties = (W.RunProperties)rp.CloneNode(true);
            r.AppendChild(content);
            return r;
        }
    }

    public class Font {
        private readonly Range range;
        private int bold, italic;
        private float size;
        internal Font(Range r) { range = r; }
        /// <summary>
        /// The getters give only what this object was last set to, 0 when fresh, and setters reach
        /// only runs the range has now; Word reads and sets the text's actual formatting.
        /// </summary>
        public int Bold { get { return bold; } set { bold = value; range.EachRun(p => p.Bold = new W.Bold { Val = value != 0 }); } }
        public int Italic { get { return italic; } set { italic = value; range.EachRun(p => p.Italic = new W.Italic { Val = value != 0 }); } }
        public float Size { get { return size; } set { size = value; range.EachRun(p => p.FontSize = new W.FontSize { Val = ((int)(value * 2)).ToString() }); } }
    }

    public class ParagraphFormat {
        private readonly Range range;
        private float before, after;
        internal ParagraphFormat(Range r) { range = r; }
        /// <summary>
        /// As with Font, the getters give only the value last set on this object, not the
        /// paragraphs' spacing as Word reads it.
        /// </summary>
        public float SpaceBefore { get { return before; } set { before = value; Spacing().ForEach(s => s.Before = ((int)(value * 20)).ToString()); } }
        public float SpaceAfter { get { return after; } set { after = value; Spacing().ForEach(s => s.After = ((int)(value * 20)).ToString()); } }
        private List<W.SpacingBetweenLines> Spacing() {
            return range.Paras().Select(p => Range.Props(p)).Select(pp => pp.SpacingBetweenLines ?? (pp.SpacingBetweenLines = new W.SpacingBetweenLines())).ToList();
        }
    }

    public class Find {
        private readonly Range range;
        internal Find(Range r) { range = r; }

        /// <summary>
        /// Word's parameter order. Without a replace, a match narrows the range to the found text;
        /// wdFindContinue goes on through the rest of the document; "^c" as ReplaceWith is the
        /// clipboard text.
        /// </summary>
        public bool Execute(ref object FindText, ref object MatchCase, ref object MatchWholeWord, ref object MatchWildcards, ref object MatchSoundsLike, ref object MatchAllWordForms, ref object Forward, ref object Wrap, ref object Format, ref object ReplaceWith, ref object Replace, ref object MatchKashida, ref object MatchDiacritics, ref object MatchAlefHamza, ref object MatchControl) {
            string what = (string)FindText, with = ReplaceWith as string ?? "";
            if (with == "^c") with = System.Windows.Forms.Clipboard.GetText();
            // MatchWholeWord, MatchWildcards, Forward, Format and the later options are ignored,
            // wdFindAsk acts as wdFindStop, and codes other than ^c, such as ^p, are plain text;
            // Word honours all of these.
            StringComparison cmp = true.Equals(MatchCase) ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            WdReplace mode = Replace is WdReplace ? (WdReplace)Replace : WdReplace.wdReplaceNone;
            var ps = range.Paras().ToList();
            if (WdFindWrap.wdFindContinue.Equals(Wrap)) ps.AddRange(range.doc.Body.Descendants<W.Paragraph>().Except(ps));
            bool found = false;
            foreach (W.Paragraph p in ps) {
                for (int i = Range.TextOf(p).IndexOf(what, cmp); i >= 0; i = Range.TextOf(p).IndexOf(what, i + with.Length, cmp)) {
                    found = true;
                    if (mode == WdReplace.wdReplaceNone) {
                        range.el = p; range.start = i; range.len = what.Length;
                        return true;
                    }
                    Range.Splice(p, i, what.Length, with);
                    if (mode == WdReplace.wdReplaceOne) return true;
                }
            }
            return found;
        }
    }

    public class Tables {
        private readonly Document doc;
        internal Tables(Document d) { doc = d; }

        /// <summary>
        /// A grid table in the place of Range: over the whole content it replaces the content; over
        /// text in a paragraph it replaces that text, and the paragraph too when nothing is left.
        /// </summary>
        public Table Add(Range Range, int NumRows, int NumColumns, ref object DefaultTableBehavior, ref object AutoFitBehavior) {
            var sp = doc.Body.GetFirstChild<W.SectionProperties>();
            var size = sp == null ? null : sp.GetFirstChild<W.PageSize>();
            var mar = sp == null ? null : sp.GetFirstChild<W.PageMargin>();
            int width = size != null && mar != null ? (int)(size.Width.Value - mar.Left.Value - mar.Right.Value) : 9000;
            string cw = (width / NumColumns).ToString();
            // DefaultTableBehavior and AutoFitBehavior are ignored, so each table gets the
            // TableGrid style and even column widths, while in Word they set the table behavior
            // and autofit rules.
            var t = new W.Table(new W.TableProperties { TableStyle = new W.TableStyle { Val = "TableGrid" }, TableWidth = new W.TableWidth { Width = "0", Type = W.TableWidthUnitValues.Auto } },
                new W.TableGrid(Enumerable.Range(0, NumColumns).Select(c => new W.GridColumn { Width = cw })));
            for (int r = 0; r < NumRows; r++)
                t.AppendChild(new W.TableRow(Enumerable.Range(0, NumColumns).Select(c => new W.TableCell(
                    new W.TableCellProperties(new W.TableCellWidth { Width = cw, Type = W.TableWidthUnitValues.Dxa }), new W.Paragraph()))));
            if (Range.el is W.Body) {
                foreach (OpenXmlElement e in doc.Body.ChildElements.Where(e => !(e is W.SectionProperties)).ToList()) e.Remove();
                doc.Body.PrependChild(t);
            } else {
                W.Paragraph p = Range.Paras().First();
                if (Range.start >= 0) Range.Splice(p, Range.start, Range.len, "");
                if (Range.TextOf(p).Length == 0) p.InsertAfterSelf(t).PreviousSibling().Remove();
                else if (Range.start == 0) p.InsertBeforeSelf(t);
                else p.InsertAfterSelf(t);
            }
            if (t.NextSibling() == null || t.NextSibling() is W.SectionProperties) t.InsertAfterSelf(new W.Paragraph());
            return new Table(doc, t);
        }
    }

    public class Table {
        private readonly Document doc;
        private readonly W.Table table;
        private WdPreferredWidthType widthType = WdPreferredWidthType.wdPreferredWidthAuto;
        private float width;
        internal Table(Document d, W.Table t) { doc = d; table = t; }
        public Range Range { get { return new Range(doc, table); } }
        public Rows Rows { get { return new Rows(doc, table); } }
        public Columns Columns { get { return new Columns(table); } }
        public Borders Borders { get { return new Borders(table.GetFirstChild<W.TableProperties>()); } }
        public Cell Cell(int Row, int Column) {
            return new Cell { Range = new Range(doc, table.Elements<W.TableRow>().ElementAt(Row - 1).Elements<W.TableCell>().ElementAt(Column - 1)) };
        }
        public WdPreferredWidthType PreferredWidthType { get { return widthType; } set { widthType = value; SetWidth(); } }
        public float PreferredWidth { get { return width; } set { width = value; SetWidth(); } }
        private void SetWidth() {
            var w = table.GetFirstChild<W.TableProperties>().TableWidth;
            w.Type = widthType == WdPreferredWidthType.wdPreferredWidthPercent ? W.TableWidthUnitValues.Pct : widthType == WdPreferredWidthType.wdPreferredWidthPoints ? W.TableWidthUnitValues.Dxa : W.TableWidthUnitValues.Auto;
            w.Width = ((int)(width * (widthType == WdPreferredWidthType.wdPreferredWidthPercent ? 50 : 20))).ToString();
        }
    }

    public class Cell { public Range Range { get; internal set; } }

    public class Rows {
        private readonly Document doc;
        private readonly W.Table table;
        private int allowBreak = -1;
        internal Rows(Document d, W.Table t) { doc = d; table = t; }
        public Row this[int Index] { get { return new Row { Range = new Range(doc, table.Elements<W.TableRow>().ElementAt(Index - 1)) }; } }

        /// <summary>0 keeps each row on one page (w:cantSplit).</summary>
        public int AllowBreakAcrossPages {
            // The getter gives only the value last set on this object, -1 when fresh, and every
            // value but 0 lets rows break; Word reads the rows' setting.
            get { return allowBreak; }
            set {
                allowBreak = value;
                foreach (W.TableRow r in table.Elements<W.TableRow>()) {
                    var pr = r.TableRowProperties ?? (r.TableRowProperties = new W.TableRowProperties());
                    pr.RemoveAllChildren<W.CantSplit>();
                    if (value == 0) pr.AppendChild(new W.CantSplit());
                }
            }
        }
    }

    public class Row {
        public Range Range { get; internal set; }
        public Shading Shading { get { return new Shading((W.TableRow)Range.el); } }
    }

    public class Shading {
        private readonly W.TableRow row;
        private WdColor color = WdColor.wdColorAutomatic;
        internal Shading(W.TableRow r) { row = r; }
        /// <summary>A WdColor is 0xBBGGRR; each cell of the row gets it as its fill.</summary>
        public WdColor BackgroundPatternColor {
            // The getter gives only the value last set on this object, automatic when fresh, not
            // the row's fill as Word reads it.
            get { return color; }
            set {
                color = value;
                int v = (int)value;
                string fill = value == WdColor.wdColorAutomatic ? "auto" : string.Format("{0:X2}{1:X2}{2:X2}", v & 0xFF, (v >> 8) & 0xFF, (v >> 16) & 0xFF);
                foreach (W.TableCell c in row.Elements<W.TableCell>())
                    (c.TableCellProperties ?? (c.TableCellProperties = new W.TableCellProperties())).Shading = new W.Shading { Val = W.ShadingPatternValues.Clear, Color = "auto", Fill = fill };
            }
        }
    }

    public class Columns {
        private readonly W.Table table;
        internal Columns(W.Table t) { table = t; }
        /// <summary>
        /// Word fits the columns to their contents; here each column gets a share of the table's
        /// width by its longest line (6 to 30 characters, and 3 more).
        /// </summary>
        public void AutoFit() {
            var pr = table.GetFirstChild<W.TableProperties>();
            pr.TableWidth = new W.TableWidth { Width = "0", Type = W.TableWidthUnitValues.Auto };
            pr.TableLayout = new W.TableLayout { Type = W.TableLayoutValues.Autofit };
            var grid = table.GetFirstChild<W.TableGrid>().Elements<W.GridColumn>().ToList();
            var rows = table.Elements<W.TableRow>().Select(r => r.Elements<W.TableCell>().ToList()).ToList();
            int total = grid.Sum(g => int.Parse(g.Width.Value));
            var need = grid.Select((g, i) => 3 + Math.Max(6, Math.Min(30, rows.Where(r => i < r.Count)
                .SelectMany(r => r[i].Descendants<W.Text>()).Select(t => t.Text.Length).DefaultIfEmpty(0).Max()))).ToList();
            for (int i = 0; i < grid.Count; i++) {
                grid[i].Width = (total * need[i] / need.Sum()).ToString();
                foreach (var r in rows.Where(r => i < r.Count))
                    (r[i].TableCellProperties ?? (r[i].TableCellProperties = new W.TableCellProperties())).TableCellWidth = new W.TableCellWidth { Width = grid[i].Width, Type = W.TableWidthUnitValues.Dxa };
            }
        }
    }

    public class Borders {
        private readonly W.TableProperties props;
        internal Borders(W.TableProperties p) { props = p; }
        public Border this[WdBorderType Index] {
            get {
                var b = props.TableBorders ?? (props.TableBorders = new W.TableBorders(new W.TopBorder(), new W.LeftBorder(), new W.BottomBorder(), new W.RightBorder(), new W.InsideHorizontalBorder(), new W.InsideVerticalBorder()));
                int i = -1 - (int)Index;
                // The diagonals are cell borders in Open XML and are never drawn here.
                return new Border(i < 6 ? (W.BorderType)b.ChildElements[i] : null);
            }
        }
    }

    public class Border {
        private readonly W.BorderType border;
        private WdLineStyle style = WdLineStyle.wdLineStyleSingle;
        private bool visible = true;
        internal Border(W.BorderType b) { border = b; }
        /// <summary>
        /// Each Borders lookup gives a new Border, whose LineStyle and Visible read single and true
        /// until set, whatever the table shows; Word reads the actual border.
        /// </summary>
        public WdLineStyle LineStyle { get { return style; } set { style = value; Set(value != WdLineStyle.wdLineStyleNone); } }
        public bool Visible { get { return visible; } set { visible = value; Set(value); } }
        private void Set(bool on) {
            if (border == null) return;
            border.Val = on ? W.BorderValues.Single : W.BorderValues.Nil;
            border.Size = on ? 4U : 0U;
            border.Color = "auto";
        }
    }
}
