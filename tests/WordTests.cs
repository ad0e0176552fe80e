/*
 * Checks the Word helpers against a real Word. Either the static WordFunctions calls or a WinWord
 * object build a document from Templates/Standard.dotx, or from a template made here, and save it
 * as .docx in the temp folder. Read then parses the saved file with the Open XML SDK so the tests
 * can assert on its paragraphs, styles and tables. WordFunctions keeps its Word in a private
 * static WordMgr field, which RunningWord reaches by reflection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using syraVo.Windows.GUI.Wizard.SqlSrvDoc;
using Xunit;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace SqlSrvDoc.Tests
{
    /// <summary>The Word helpers the wizard builds its document with, checked in the saved .docx.</summary>
    public class WordTests
    {
        /// <summary>
        /// Resolved against the test output folder, so Templates/Standard.dotx must sit beside the
        /// test assembly.
        /// </summary>
        internal static readonly string Template = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates", "Standard.dotx");

        /// <summary>
        /// Saves the active WordFunctions document, closes it, then reads the file; the save must
        /// come first, since closing ends that document.
        /// </summary>
        static W.Body Saved(string name)
        {
            string file = Path.Combine(Path.GetTempPath(), name + ".docx");
            WordFunctions.SaveWordDoc(file);
            WordFunctions.CloseWord();
            return Read(file);
        }

        static W.Body Read(string file)
        {
            // The bytes are read into memory and opened read-only; the type check proves the .dotx
            // source was saved as a document.
            using (var doc = WordprocessingDocument.Open(new MemoryStream(File.ReadAllBytes(file)), false))
            {
                Assert.Equal(WordprocessingDocumentType.Document, doc.DocumentType);
                // A deep clone keeps the Body usable after the package is disposed at the end of
                // the using block.
                return (W.Body)doc.MainDocumentPart.Document.Body.CloneNode(true);
            }
        }

        /// <summary>
        /// Null when the paragraph has no properties or no style.
        /// </summary>
        static string Style(W.Paragraph p) => p.ParagraphProperties?.ParagraphStyleId?.Val;

        /// <summary>The Word application that WordFunctions, and so the wizard, works with.</summary>
        internal static Microsoft.Office.Interop.Word.Application RunningWord()
        {
            // Reflection reaches the private static WordMgr and its wrdWord field, so tests can
            // count Word's open documents.
            var winWord = (WinWord)typeof(WordFunctions).GetField("WordMgr", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            return Ui.Get<Microsoft.Office.Interop.Word.Application>(winWord, "wrdWord");
        }

        [Fact]
        public void ColumnGridStandsWhereItsPlaceholderWas()
        {
            WordFunctions.GenerateWordDoc(Template);
            WordFunctions.InsertDbName("Database [shop]");
            WordFunctions.InsertTableHeading("Orders", "Orders of the customers");
            WordFunctions.InsertTableHeading("Customers", "");
            var grid = new List<string[]> { new[] { "Field", "Type" }, new[] { "Id", "int" }, new[] { "Total", "money" } };
            // Expected order: the Orders heading in Heading2, its description, its table, then the
            // Customers heading directly followed by its table, as an empty description adds no
            // paragraph.
            WordFunctions.InsertTable("{$Orders}", 2, grid);
            WordFunctions.InsertTable("{$Customers}", 2, grid);
            var body = Saved("grid");

            Assert.DoesNotContain("{$", body.InnerText);
            var blocks = body.ChildElements.ToList();
            var heading = blocks.OfType<W.Paragraph>().First(p => p.InnerText == "Orders");
            Assert.Equal("Heading2", Style(heading));
            int at = blocks.IndexOf(heading);
            Assert.Equal("Orders of the customers", blocks[at + 1].InnerText);
            var table = Assert.IsType<W.Table>(blocks[at + 2]);
            var rows = table.Elements<W.TableRow>().Select(r => r.Elements<W.TableCell>().Select(c => c.InnerText).ToArray()).ToList();
            Assert.Equal(new[] { "Field", "Type" }, rows[0]);
            Assert.Equal(new[] { "Total", "money" }, rows[2]);
            // A Bold element anywhere in the first row shows the header row is set bold.
            Assert.NotNull(table.Elements<W.TableRow>().First().Descendants<W.Bold>().FirstOrDefault());
            Assert.Equal("Customers", blocks[at + 3].InnerText);
            Assert.IsType<W.Table>(blocks[at + 4]);
        }

        [Fact]
        public void InsertReplaceParagraphReplacesEveryOccurrence()
        {
            // A 300-character value checks that a long replacement arrives whole.
            string longText = new string('x', 300);
            Ui.Run(() =>
            {
                WordFunctions.GenerateWordDoc(Template);
                WordFunctions.InsertDbParagraph("one {$Name} two {$NAME}");
                WordFunctions.InsertDbParagraph("{$Name}.");
                WordFunctions.InsertDbParagraph("long: {$Long}");
                // {$Name} and {$NAME} both become shop, so this replacement ignores case, unlike
                // InsertTable in the case test below.
                WordFunctions.InsertReplaceParagraph("{$Name}", "shop");
                WordFunctions.InsertReplaceParagraph("{$Long}", longText);
            });
            // Saving and reading happen back on the test thread, after Ui.Run has joined.
            var texts = Saved("replace").Elements<W.Paragraph>().Select(p => p.InnerText).ToList();

            Assert.Contains("one shop two shop", texts);
            Assert.Contains("shop.", texts);
            Assert.Contains("long: " + longText, texts);
        }

        [Fact]
        public void MissingTemplateLeavesNoDocumentAndReportsTheError()
        {
            string missing = Path.Combine(Path.GetTempPath(), "no-such-template.dotx");
            var captions = new List<string>();
            string clipboard = null;
            Ui.Run(() =>
            {
                // Expects one box and text naming the file on the clipboard, read on this STA
                // thread.
                using (Ui.Answer("OK", captions))
                    WordFunctions.GenerateWordDoc(missing);
                clipboard = Clipboard.GetText();
            });

            Assert.Single(captions);
            Assert.Contains("no-such-template.dotx", clipboard);
            // Word is still reachable but must hold no document.
            Assert.Equal(0, RunningWord().Documents.Count);
        }

        [Fact]
        public void GridReplacesOnlyThePlaceholderOfTheSameCaseAndNoneThatIsMissing()
        {
            WordFunctions.GenerateWordDoc(Template);
            WordFunctions.InsertDbParagraph("{$case}");
            WordFunctions.InsertDbParagraph("{$CASE}");
            // InsertTable matches case: only {$CASE} gives way to a table, which follows the kept
            // {$case}; {$missing} adds nothing.
            WordFunctions.InsertTable("{$CASE}", 1, new List<string[]> { new[] { "Field" } });
            WordFunctions.InsertTable("{$missing}", 1, new List<string[]> { new[] { "Other" } });
            var blocks = Saved("case").ChildElements.ToList();

            var kept = blocks.OfType<W.Paragraph>().Single(p => p.InnerText.Contains("{$"));
            Assert.Equal("{$case}", kept.InnerText);
            Assert.IsType<W.Table>(blocks[blocks.IndexOf(kept) + 1]);
            Assert.Single(blocks.OfType<W.Table>());
        }

        [Fact]
        public void InsertTableAddsEachTableAtTheEnd()
        {
            string file = Path.Combine(Path.GetTempPath(), "tables.docx");
            // A WinWord of its own; InsertTable without a placeholder appends at the end.
            var word = new WinWord();
            word.LoadWordDoc(Template);
            word.InsertDatabaseToolParagraph("Before the tables");
            word.InsertTable(2, new List<string[]> { new[] { "A", "B" }, new[] { "1", "2" } });
            word.InsertTable(2, new List<string[]> { new[] { "C", "D" }, new[] { "3", "4" } });
            word.SaveActiveWordDoc(file);
            word.TryToCloseExistingWordDoc();

            // Empty blocks are dropped; tables are named by their first cell.
            var order = Read(file).ChildElements.Where(e => e is W.Table || e.InnerText.Length > 0)
                .Select(e => e is W.Table ? "table " + e.Descendants<W.TableCell>().First().InnerText : e.InnerText);
            Assert.Equal(new[] { "Before the tables", "table A", "table C" }, order);
        }

        [Fact]
        public void MergeFillsBothFieldFormsAndSavesTheMergedDocument()
        {
            string dir = Path.GetTempPath(), template = Path.Combine(dir, "letter.dotx"), data = Path.Combine(dir, "letter-data.doc"), file = Path.Combine(dir, "letter.docx");
            // Local builders for runs, for space-preserving texts so Dear and from keep their
            // trailing blanks, and for field-character runs.
            W.Run Run(OpenXmlElement e) => new W.Run(e);
            W.Text Text(string t) => new W.Text(t) { Space = SpaceProcessingModeValues.Preserve };
            W.Run Mark(W.FieldCharValues type) => Run(new W.FieldChar { FieldCharType = type });
            // NAME is a simple field and CITY a complex field of begin, code, separate, result and
            // end runs, so both field forms get merged.
            using (var t = WordprocessingDocument.Create(template, WordprocessingDocumentType.Template))
                t.AddMainDocumentPart().Document = new W.Document(new W.Body(
                    new W.Paragraph(Run(Text("Dear ")), new W.SimpleField(Run(Text("«NAME»"))) { Instruction = " MERGEFIELD NAME " }),
                    new W.Paragraph(Run(Text("from ")), Mark(W.FieldCharValues.Begin), Run(new W.FieldCode(" MERGEFIELD CITY ")), Mark(W.FieldCharValues.Separate),
                        Run(Text("«CITY»")), Mark(W.FieldCharValues.End), Run(Text("."))),
                    new W.Paragraph(Run(Text("Regards")))));
            var word = new WinWord();
            var captions = new List<string>();
            bool saved = false;
            Ui.Run(() =>
            {
                using (Ui.Answer("OK", captions))
                {
                    // The first row names the fields, and each further row is one record.
                    word.CreateMailMergeDateSource(data, new List<string[]> { new[] { "NAME", "CITY" }, new[] { "Alice Example", "Berlin" }, new[] { "Bob Sample", "Paris" } });
                    word.LoadWordDoc(template, data);
                    saved = word.SaveActiveWordDoc(file);
                    word.TryToCloseExistingWordDoc();
                }
            });

            // Each record yields the three template paragraphs, with one empty paragraph between
            // records; no box may come up.
            Assert.Empty(captions);
            Assert.True(saved);
            Assert.Equal(new[] { "Dear Alice Example", "from Berlin.", "Regards", "", "Dear Bob Sample", "from Paris.", "Regards" },
                Read(file).Elements<W.Paragraph>().Select(p => p.InnerText));
        }
    }
}
