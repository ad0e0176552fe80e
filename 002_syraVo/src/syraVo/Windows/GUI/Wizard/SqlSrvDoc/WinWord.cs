/*
 * Drives a hidden Microsoft Word through COM automation to build a document: LoadWordDoc (directly
 * or after LoadWordDocFromImage2OwnFiles writes template bytes to disk) starts Word, creates a
 * document from a template file and can mail-merge it, and CreateMailMergeDateSource writes a
 * table of rows to its own document file. The wrdWord and wrdDoc fields hold the current Word
 * process and document, and each loading method first calls TryToCloseExistingWordDoc before
 * replacing them. Once a document is loaded, the append methods add styled paragraphs and tables
 * at the end-of-document bookmark, ReplaceTxt and ReplaceTextViaTable fill placeholders, and
 * ShowWord or SaveActiveWordDoc finish the result. Most failures are caught here and shown through
 * Logger.ShowException, while the table methods only return false.
 */
using System.Collections.Generic;
using System;
using System.IO;
using System.Runtime.InteropServices;
using syraVo.Windows.GUI.Logging;

namespace syraVo.Windows.GUI.Wizard.SqlSrvDoc {

    public class WinWord {

        /// <summary>
        /// Win32 lookup of a top-level window by class name and/or title; it returns one matching
        /// handle, or 0 when none matches.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "FindWindow")]
        private static extern int FindWindow(string strclassName, string strWindowName);

        /// <summary>
        /// In Win32 this call minimizes the given window; it does not destroy it or end its
        /// process.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "CloseWindow")]
        private static extern bool CloseWindow(System.IntPtr hWnd);

        /// <summary>
        /// Set by LoadWordDoc and CreateMailMergeDateSource and read by every other method; stays
        /// null until one of them has started Word.
        /// </summary>
        private Microsoft.Office.Interop.Word.Application wrdWord = null;
        /// <summary>
        /// After a mail merge this is switched to the merged document, so later calls write into
        /// the merge result, not the template copy.
        /// </summary>
        private Microsoft.Office.Interop.Word.Document wrdDoc = null;
        /// <summary>
        /// Boxed values because the interop methods take their optional arguments as ref object;
        /// Missing.Value makes Word use its default for that argument.
        /// </summary>
        private object oFalse = false;
        private object oTrue = true;
        private object oMissing = System.Reflection.Missing.Value;
        /// <summary>
        /// Word's predefined bookmark that marks the end of the document; AppendParagraph and
        /// InsertTable write at its range.
        /// </summary>
        private object oEndOfDoc = "\\endofdoc";
        /// <summary>
        /// Built-in style identifiers, boxed so they can be passed by ref to Range.set_Style; the
        /// Insert wrappers below each pick one.
        /// </summary>
        private object oStyleHeading1 = Microsoft.Office.Interop.Word.WdBuiltinStyle.wdStyleHeading1;
        private object oStyleHeading2 = Microsoft.Office.Interop.Word.WdBuiltinStyle.wdStyleHeading2;
        private object oStyleHeading3 = Microsoft.Office.Interop.Word.WdBuiltinStyle.wdStyleHeading3;
        private object oStyleNormal = Microsoft.Office.Interop.Word.WdBuiltinStyle.wdStyleNormal;
        private object oStyleList = Microsoft.Office.Interop.Word.WdBuiltinStyle.wdStyleListBullet2;
        /// <summary>
        /// Text passed to InsertDatabaseToolParagraphSmaller gets the built-in Note Heading style.
        /// </summary>
        private object oStyleCode = Microsoft.Office.Interop.Word.WdBuiltinStyle.wdStyleNoteHeading;

        /// <summary>
        /// Needs a loaded document; with wrdWord null or no active document the exception is caught
        /// and shown through Logger.
        /// </summary>
        public void SetSpellChecking(bool pSpellCheckingIsTunrnedOn) {
            try {
                wrdWord.ActiveDocument.SpellingChecked = pSpellCheckingIsTunrnedOn;
                wrdWord.ActiveDocument.ShowSpellingErrors = pSpellCheckingIsTunrnedOn;
            }
            catch (Exception ex) {
                Logger.ShowException(ex);
            }
        }

        /// <summary>
        /// Writes imgData to pShortFileName in the user's Personal folder, overwriting a file of
        /// that name, then builds the document from it. LoadWordDoc catches its own errors, so true
        /// only means the file was written; false means writing failed and was logged.
        /// </summary>
        public bool LoadWordDocFromImage2OwnFiles(byte[] imgData, string pShortFileName,string pMailMergeDataFileFullPath ="") {

            bool nReturn = true;

            try {

                // Example: "Tpl.dot" becomes the Personal folder path followed by "\Tpl.dot".
                String path = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\" + pShortFileName;

                FileStream f = new FileStream(path, FileMode.Create, FileAccess.Write);
                BinaryWriter bw = new BinaryWriter(f);
                bw.Write(imgData);
                bw.Flush();
                bw.Close();
                f.Close();
                // The merge path is passed on unchanged; the default empty string loads the
                // template without a merge.
                LoadWordDoc(path, pMailMergeDataFileFullPath);
            }
            catch (Exception ex) {
                Logger.ShowException(ex);
                nReturn = false;
            }

            return nReturn;
        }

        /// <summary>
        /// Writes lstDS into an 8-column table of a new blank document, saves it as pFileName and
        /// quits Word again, so no Word stays open on success.
        /// </summary>
        public bool CreateMailMergeDateSource(string pFileName, List<string[]> lstDS) {

            bool nReturn = true;
            object f = pFileName;
            try {
                // Quits any Word this instance still holds, since wrdWord is overwritten next.
                TryToCloseExistingWordDoc();

                wrdWord = new Microsoft.Office.Interop.Word.Application();
                // Hidden with alerts off so no window or message box interrupts the automation.
                wrdWord.Visible = false;
                wrdWord.DisplayAlerts = Microsoft.Office.Interop.Word.WdAlertLevel.wdAlertsNone;
                wrdDoc = null;


                 object f2 = pFileName;
                 object visible = true;
                // With the template argument missing, Word creates a blank document; the last
                // argument only makes its window visible, the application itself stays hidden.
                wrdDoc = wrdWord.Documents.Add(ref oMissing, ref oMissing, ref oMissing, ref visible);


                Microsoft.Office.Interop.Word.Selection sel = wrdWord.Selection;
                wrdDoc.Activate();

                // One table row per list entry and always 8 columns, placed at the selection of
                // the new empty document.
                Microsoft.Office.Interop.Word.Table tableCourse = wrdDoc.Tables.Add(sel.Range, lstDS.Count, 8, ref oMissing, ref oMissing);
                for (int i = 0; i < lstDS.Count; i++) {
                    // GetUpperBound(0) + 1 is the array length: a row of 3 strings fills columns 1
                    // to 3 and leaves 4 to 8 empty, while a row of 9 makes Cell throw and the
                    // method end in the catch.
                    for (int j = 0; j < lstDS[i].GetUpperBound(0) + 1; j++) {
                        tableCourse.Cell(i + 1, j + 1).Range.InsertAfter(lstDS[i][j]);

                    }
                }


                Microsoft.Office.Interop.Word.Document wrdDoc3 = (Microsoft.Office.Interop.Word.Document)wrdDoc;
                // Saved to pFileName with every other SaveAs option left at Word's default; the
                // document is closed and Word quit right after.
                wrdDoc3.SaveAs(ref f, Microsoft.Office.Interop.Word.WdSaveFormat.wdFormatDocument, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
                wrdDoc3.Close(System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value);


                Microsoft.Office.Interop.Word.Application wrdWord4 = (Microsoft.Office.Interop.Word.Application)wrdWord;
                wrdWord4.Quit(System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value);



            }
            catch (Exception ex) {
                // The hidden Word started above is quit without saving.
                try { wrdWord.Quit(ref oFalse, ref oMissing, ref oMissing); } catch { }
                Logger.ShowException(ex);

                // Any failure from starting Word to saving ends here as false.
                nReturn = false;
            }

            return nReturn;
        }



        /// <summary>
        /// Starts a new hidden Word with a document based on pFileName and, when
        /// pMailMergeDataFileFullPath names an existing file, merges that data into a new document
        /// that replaces it. Errors are logged and quit Word; nothing is returned.
        /// </summary>
        public void LoadWordDoc(string pFileName, string pMailMergeDataFileFullPath = "") {


            try {
                // Quits the Word this instance held before, since wrdWord and wrdDoc are replaced
                // below.
                TryToCloseExistingWordDoc();

                wrdWord = new Microsoft.Office.Interop.Word.Application();
                wrdWord.Visible = false;
                wrdWord.DisplayAlerts = Microsoft.Office.Interop.Word.WdAlertLevel.wdAlertsNone;
                wrdDoc = null;


                object f = pFileName;
                object visible = true;
                // Passing the file as the Template argument creates a new, unsaved document based
                // on it, so pFileName itself is left unchanged.
                wrdDoc = wrdWord.Documents.Add(ref f, ref oMissing, ref oMissing, ref visible);
                wrdDoc.Activate();

                // An empty path skips the merge; a null one throws here and the catch quits Word.
                // A path to a missing file also skips the merge, and Word then stays hidden until
                // ShowWord.
                if (pMailMergeDataFileFullPath.Length > 0) {
                    if (File.Exists(pMailMergeDataFileFullPath)) {
                        // The third argument (ConfirmConversions) is false, so Word opens the data
                        // file without asking about its format.
                        wrdDoc.MailMerge.OpenDataSource(pMailMergeDataFileFullPath, Microsoft.Office.Interop.Word.WdOpenFormat.wdOpenFormatWebPages,
                                             oFalse, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing);

                        Microsoft.Office.Interop.Word.MailMerge daMerge = wrdDoc.MailMerge;
                        daMerge.Destination = Microsoft.Office.Interop.Word.WdMailMergeDestination.wdSendToNewDocument;
                        // Executes the merge into a new document without pausing on errors; that
                        // new document becomes Word's active document.
                        daMerge.Execute(ref oFalse);



                        // Marking the template copy as saved lets it close without a prompt;
                        // wrdDoc then moves to the merged document.
                        wrdDoc.Saved = true;
                        wrdDoc.Close(oFalse, oMissing, oMissing);
                        wrdDoc = wrdWord.ActiveDocument;

                        // The data file is consumed: it is deleted once the merge has run.
                        File.Delete(pMailMergeDataFileFullPath);

                        // Only the merge branch shows Word here; without a merge it stays hidden
                        // until ShowWord.
                        wrdWord.Visible = true;
                    }
                }



            }
            catch (Exception ex) {
                // On any failure Word is quit without saving; wrdWord and wrdDoc keep their
                // references to it.
                try {
                    object saveChanges = false;
                    object outFormat = System.Reflection.Missing.Value;

                    if (wrdWord != null) wrdWord.Quit(ref saveChanges, ref outFormat, ref outFormat);
                } catch {
                }
                Logger.ShowException(ex);

            }
        }

        /// <summary>
        /// Brings the hidden Word to the front with the caret at the top of the document; without a
        /// Word started it does nothing.
        /// </summary>
        public void ShowWord() {

            try {
                if (wrdWord != null) {
                    try {
                        // Selecting the first paragraph and then setting Start and End to 0
                        // collapses the selection to the start of the document. Failures here are
                        // ignored so the window is still shown.
                        wrdWord.ActiveDocument.Paragraphs[1].Range.Select();
                        wrdWord.Application.Selection.Start = 0;
                        wrdWord.Application.Selection.End = 0;
                    } catch { }
                    wrdWord.Visible = true;
                    wrdWord.ShowMe();
                    wrdWord.Activate();

                }
            } catch (Exception ex) {
                // If showing fails, Word is quit without saving, so the document built so far is
                // discarded.
                try {
                    object saveChanges = false;
                    object outFormat =  System.Reflection.Missing.Value;

                    if (wrdWord != null) wrdWord.Quit(ref saveChanges, ref outFormat, ref outFormat);
                } catch {
                }
                Logger.ShowException(ex);
            }
        }

        /// <summary>
        /// Saves wrdDoc under pSaveAsFileName with every other option left to Word; false when no
        /// document is loaded or saving failed and was logged.
        /// </summary>
        public bool SaveActiveWordDoc(string pSaveAsFileName) {

            bool nReturn = false;

            try {
                if (wrdDoc != null) {
                    object fName = pSaveAsFileName;
                    wrdDoc.SaveAs2000(ref fName, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing);

                    nReturn = true;
                }
            }
            catch (Exception ex) {

                Logger.ShowException(ex);
                nReturn = false;
            }

            return nReturn;
        }


        /// <summary>
        /// Replaces every occurrence of OldTxt in the whole active document with NewTxt. True means
        /// the search ran, even when nothing matched, because Find.Execute's result is not checked;
        /// false on a logged error.
        /// </summary>
        public bool ReplaceTxt(string OldTxt, string NewTxt) {

            bool nReturn = false;
            try {

                if (wrdWord != null) {

                    if (wrdWord.ActiveDocument != null) {
                        Microsoft.Office.Interop.Word.Range r = wrdWord.ActiveDocument.Content;

                        object oText = OldTxt;
                        object WholeText = true;
                        object bFalse = false;
                        object WholeWordFind = Microsoft.Office.Interop.Word.WdFindWrap.wdFindContinue;
                        object bMatchCase = false;
                        object bMatchWildcards = false;
                        object bMatchSoundsLike = false;
                        object bMatchAllWordForms = false;
                        object bMatchSpecial = false;
                        object bReplaceAll = Microsoft.Office.Interop.Word.WdReplace.wdReplaceAll;
                        object oMissing = System.Reflection.Missing.Value;
                        // Word's Find replacement text is limited to 255 characters, so longer
                        // text goes through the clipboard: 254 characters are passed directly, 255
                        // or more use the clipboard branch.
                        if (NewTxt.Length < 255) {
                            object oNewText = NewTxt;
                            // By position Word receives: case-insensitive, no whole-word,
                            // wildcard, sounds-like or word-form matching, forward, wrapping
                            // around the document, no formatting, replace all.
                            r.Find.Execute(ref oText, ref bMatchCase, ref bMatchWildcards, ref bMatchSoundsLike, ref bMatchAllWordForms, ref bFalse, ref WholeText, ref WholeWordFind, ref bFalse, ref oNewText, ref bReplaceAll, ref bMatchSpecial, ref bMatchSpecial, ref bMatchSpecial, ref bMatchSpecial);
                        } else {
                            // "^c" as replacement text makes Word insert the clipboard contents.
                            // The WinForms clipboard needs the calling thread to be STA; otherwise
                            // it throws and the method returns false.
                            System.Windows.Forms.Clipboard.SetText(NewTxt);
                            object oNewText = "^c";
                            r.Find.Execute(ref oText, ref bMatchCase, ref bMatchWildcards, ref bMatchSoundsLike, ref bMatchAllWordForms, ref bFalse, ref WholeText, ref WholeWordFind, ref bFalse, ref oNewText, ref bReplaceAll, ref bMatchSpecial, ref bMatchSpecial, ref bMatchSpecial, ref bMatchSpecial);
                            // The clipboard is left holding "-", so neither NewTxt nor what the
                            // caller had on the clipboard stays there.
                            System.Windows.Forms.Clipboard.SetText("-");
                            
                        }
                        nReturn = true;
                    }
                }
            } catch (Exception ex) {
                Logger.ShowException(ex);
                nReturn = false;
            }
            return nReturn;
        } //ReplaceTxt


        /// <summary>
        /// Replaces the first case-sensitive occurrence of pPlaceHolderTxt with a table of
        /// CellValues.Count rows and NrOfCols columns. Row 1 is treated as the header. Every row
        /// must hold at least NrOfCols strings. Errors are not logged here; they only make the
        /// method return false, as does a placeholder that isn't found.
        /// </summary>
        public bool ReplaceTextViaTable(string pPlaceHolderTxt, int NrOfCols, List<string[]> CellValues,bool pShowTableBorder=true, bool pFirstRowBoldAndItalic = true, bool pFirstRowHasGrayBackGround = true, bool pTableFullPaperWidth = false) {
            bool nReturn = true;

            try {
                // A null CellValues throws here and leads to false.
                int nrOfRows = CellValues.Count;
                // With no Word or no active document nothing is done and the method returns true.
                if (wrdWord != null) {
                    if (wrdWord.ActiveDocument != null) {

                        Microsoft.Office.Interop.Word.Range r = wrdWord.ActiveDocument.Content;


                        object textToFind = pPlaceHolderTxt;
                        object replaceWith = pPlaceHolderTxt;
                        object matchCase = true;
                        // Nothing is replaced here. A successful find narrows r to the matched
                        // text, so the table is created over the placeholder and takes its place.
                        // Without a match no table is added and false is returned.
                        object replace = Microsoft.Office.Interop.Word.WdReplace.wdReplaceNone;
                        object findWrap = Microsoft.Office.Interop.Word.WdFindWrap.wdFindStop;
                        object matchWildChars = false;
                        object matchAllWordForms = false;
                        object matchWholeWord = false;
                        object matchWithSoundsLike = false;
                        object missing = false;
                        // By position: case-sensitive, no whole-word, wildcard or word-form
                        // matching, searching forward from the start of the content, stopping at
                        // the end without wrapping; only the first match is used.
                        if (!r.Find.Execute(ref textToFind, ref matchCase, ref matchWholeWord, ref matchWildChars, ref matchWithSoundsLike, ref matchAllWordForms, ref oTrue,
                            ref findWrap, ref missing, ref replaceWith, ref replace, ref missing, ref missing, ref missing, ref missing))
                            return false;

                        r.Select();

                        Microsoft.Office.Interop.Word.Table datatable = wrdDoc.Tables.Add(r, nrOfRows, NrOfCols, ref oMissing, ref oMissing);
                        // A percent width of 100 makes the table span the full text width;
                        // otherwise columns are auto-fitted to their content at the end.
                        if (pTableFullPaperWidth) {
                            datatable.PreferredWidthType = Microsoft.Office.Interop.Word.WdPreferredWidthType.wdPreferredWidthPercent;
                            datatable.PreferredWidth = 100;
                        }
                        // 2 points of space before and after each paragraph in the table.
                        datatable.Range.ParagraphFormat.SpaceBefore=2;
                        datatable.Range.ParagraphFormat.SpaceAfter=2;
                        // Convert.ToInt32(false) is 0, so no row may break across a page.
                        datatable.Rows.AllowBreakAcrossPages = Convert.ToInt32(false);
                        // Borderless: all eight border kinds get no line and are hidden. Bordered:
                        // outer edges and inner lines are single lines, only the two diagonals
                        // stay off.
                        if (!pShowTableBorder) {
                            datatable.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderBottom].LineStyle = Microsoft.Office.Interop.Word.WdLineStyle.wdLineStyleNone;
                            datatable.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderDiagonalDown].LineStyle = Microsoft.Office.Interop.Word.WdLineStyle.wdLineStyleNone;
                            datatable.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderDiagonalUp].LineStyle = Microsoft.Office.Interop.Word.WdLineStyle.wdLineStyleNone;
                            datatable.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderHorizontal].LineStyle = Microsoft.Office.Interop.Word.WdLineStyle.wdLineStyleNone;
                            datatable.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderLeft].LineStyle = Microsoft.Office.Interop.Word.WdLineStyle.wdLineStyleNone;
                            datatable.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderRight].LineStyle = Microsoft.Office.Interop.Word.WdLineStyle.wdLineStyleNone;
                            datatable.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderTop].LineStyle = Microsoft.Office.Interop.Word.WdLineStyle.wdLineStyleNone;
                            datatable.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderVertical].LineStyle = Microsoft.Office.Interop.Word.WdLineStyle.wdLineStyleNone;
                            datatable.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderBottom].Visible = false;
                            datatable.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderDiagonalDown].Visible = false;
                            datatable.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderDiagonalUp].Visible = false;
                            datatable.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderHorizontal].Visible = false;
                            datatable.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderLeft].Visible = false;
                            datatable.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderRight].Visible = false;
                            datatable.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderTop].Visible = false;
                            datatable.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderVertical].Visible = false;
                        } else {
                            datatable.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderBottom].LineStyle = Microsoft.Office.Interop.Word.WdLineStyle.wdLineStyleSingle;
                            datatable.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderDiagonalDown].LineStyle = Microsoft.Office.Interop.Word.WdLineStyle.wdLineStyleNone;
                            datatable.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderDiagonalUp].LineStyle = Microsoft.Office.Interop.Word.WdLineStyle.wdLineStyleNone;
                            datatable.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderHorizontal].LineStyle = Microsoft.Office.Interop.Word.WdLineStyle.wdLineStyleSingle;
                            datatable.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderLeft].LineStyle = Microsoft.Office.Interop.Word.WdLineStyle.wdLineStyleSingle;
                            datatable.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderRight].LineStyle = Microsoft.Office.Interop.Word.WdLineStyle.wdLineStyleSingle;
                            datatable.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderTop].LineStyle = Microsoft.Office.Interop.Word.WdLineStyle.wdLineStyleSingle;
                            datatable.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderVertical].LineStyle = Microsoft.Office.Interop.Word.WdLineStyle.wdLineStyleSingle;
                            datatable.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderBottom].Visible = true;
                            datatable.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderDiagonalDown].Visible = false;
                            datatable.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderDiagonalUp].Visible = false;
                            datatable.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderHorizontal].Visible = true;
                            datatable.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderLeft].Visible = true;
                            datatable.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderRight].Visible =true;
                            datatable.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderTop].Visible = true;
                            datatable.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderVertical].Visible = true;

                        }


                        // Word cells are 1-based and the list is 0-based: Cell(2, 3) gets
                        // CellValues[1][2]. A row with fewer than NrOfCols strings throws, leaving
                        // the table partly filled.
                        for (int r1 = 1; r1 <= nrOfRows; r1++) {
                            for (int c = 1; c <= NrOfCols; c++) {
                                
                                datatable.Cell(r1, c).Range.Text = CellValues[r1-1][c-1];

                            }
                        }

                        // Header formatting is applied to row 1 only, after all cells are filled.
                        if (pFirstRowBoldAndItalic) {
                            datatable.Rows[1].Range.Font.Bold = 1;
                            datatable.Rows[1].Range.Font.Italic = 1;

                        }

                        if (pFirstRowHasGrayBackGround) {
                            datatable.Rows[1].Shading.BackgroundPatternColor = Microsoft.Office.Interop.Word.WdColor.wdColorGray10;

                        }
                        // Full-width tables skip AutoFit and keep the 100 percent width set above.
                        if (!pTableFullPaperWidth) {
                            datatable.Columns.AutoFit();
                        }
                    }
                }

            }
            catch (Exception ex) {
                // Whatever was written to the table before the failure stays in the document.
                nReturn = false;
            }

            return nReturn;
        }


        /// <summary>
        /// Appends a table at the end of the document with the same filling and options as
        /// ReplaceTextViaTable; in bordered mode no border is set, so the table keeps the borders
        /// Tables.Add gives it. Returns true also when no Word is loaded, and false on an unlogged
        /// error.
        /// </summary>
        public bool InsertTable(int NrOfCols, List<string[]> CellValues,bool pShowTableBorder = true, bool pFirstRowBoldAndItalic = true, bool pFirstRowHasGrayBackGround = true, bool pTableFullPaperWidth = false) {
            bool nReturn = true;


            try {


                int nrOfRows = CellValues.Count;


                if (wrdWord != null) {

                    if (wrdWord.ActiveDocument != null) {

                        // The end-of-document range is taken before the new paragraph is added, so
                        // the table is created at that position.
                        Microsoft.Office.Interop.Word.Range r = wrdDoc.Bookmarks.get_Item(ref oEndOfDoc).Range;

                        r.Select();
                        wrdDoc.Paragraphs.Add();

                        Microsoft.Office.Interop.Word.Table datatable = wrdDoc.Tables.Add(r, nrOfRows, NrOfCols, ref oMissing, ref oMissing);
                        if (pTableFullPaperWidth) {
                            datatable.PreferredWidthType = Microsoft.Office.Interop.Word.WdPreferredWidthType.wdPreferredWidthPercent;
                            datatable.PreferredWidth = 100;
                        }
                        datatable.Range.ParagraphFormat.SpaceBefore = 2;
                        datatable.Range.ParagraphFormat.SpaceAfter = 2;
                        datatable.Rows.AllowBreakAcrossPages = Convert.ToInt32(false);
                        if (!pShowTableBorder) {
                            datatable.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderBottom].LineStyle = Microsoft.Office.Interop.Word.WdLineStyle.wdLineStyleNone;
                            datatable.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderDiagonalDown].LineStyle = Microsoft.Office.Interop.Word.WdLineStyle.wdLineStyleNone;
                            datatable.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderDiagonalUp].LineStyle = Microsoft.Office.Interop.Word.WdLineStyle.wdLineStyleNone;
                            datatable.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderHorizontal].LineStyle = Microsoft.Office.Interop.Word.WdLineStyle.wdLineStyleNone;
                            datatable.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderLeft].LineStyle = Microsoft.Office.Interop.Word.WdLineStyle.wdLineStyleNone;
                            datatable.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderRight].LineStyle = Microsoft.Office.Interop.Word.WdLineStyle.wdLineStyleNone;
                            datatable.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderTop].LineStyle = Microsoft.Office.Interop.Word.WdLineStyle.wdLineStyleNone;
                            datatable.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderVertical].LineStyle = Microsoft.Office.Interop.Word.WdLineStyle.wdLineStyleNone;
                            datatable.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderBottom].Visible = false;
                            datatable.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderDiagonalDown].Visible = false;
                            datatable.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderDiagonalUp].Visible = false;
                            datatable.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderHorizontal].Visible = false;
                            datatable.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderLeft].Visible = false;
                            datatable.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderRight].Visible = false;
                            datatable.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderTop].Visible = false;
                            datatable.Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderVertical].Visible = false;
                        }


                        // Same mapping as in ReplaceTextViaTable: Cell(r1, c) gets CellValues[r1 -
                        // 1][c - 1], and a short row throws.
                        for (int r1 = 1; r1 <= nrOfRows; r1++) {
                            for (int c = 1; c <= NrOfCols; c++) {

                                datatable.Cell(r1, c).Range.Text = CellValues[r1 - 1][c - 1];

                            }
                        }

                        if (pFirstRowBoldAndItalic) {
                            datatable.Rows[1].Range.Font.Bold = 1;
                            datatable.Rows[1].Range.Font.Italic = 1;

                        }

                        if (pFirstRowHasGrayBackGround) {
                            datatable.Rows[1].Shading.BackgroundPatternColor = Microsoft.Office.Interop.Word.WdColor.wdColorGray10;

                        }
                        if (!pTableFullPaperWidth) {
                            datatable.Columns.AutoFit();
                        }
                        // A paragraph is added after the table, so the document again ends in a
                        // paragraph outside it for the next append.
                        wrdDoc.Paragraphs.Add();


                    }
                }

            }
            catch (Exception ex) {
                nReturn = false;
            }

            return nReturn;
        }





        /// <summary>
        /// Writes pText into the last (empty) paragraph of the document through the "\endofdoc"
        /// bookmark, gives it pStyle and starts a new empty paragraph after it for the next call.
        /// A pFontSize above 0 sets the size of this paragraph's text.
        /// </summary>
        private void AppendParagraph(string pText, object pStyle, int pFontSize = 0) {

            try {
                if (wrdDoc != null) {
                    Microsoft.Office.Interop.Word.Range r = wrdDoc.Bookmarks.get_Item(ref oEndOfDoc).Range;
                    // The bookmark range is empty at the end of the document, so setting its text
                    // inserts pText there.
                    r.Text = pText;
                    r.set_Style(ref pStyle);
                    if (pFontSize > 0) {
                        // Font size in points for this text only, overriding the size of the
                        // style.
                        r.Font.Size = pFontSize;
                    }
                    // Closing the paragraph leaves a new empty last paragraph, so the next call
                    // does not write into this one.
                    r.InsertParagraphAfter();
                }
            }
            catch (Exception ex) {
                // Errors are logged and swallowed, so callers go on appending the next paragraph.
                Logger.ShowException(ex);
            }
        }

        /// <summary>
        /// Database name as a Heading 1 paragraph.
        /// </summary>
        public void InsertDatabaseToolDbName(string pDbName) {
            AppendParagraph(pDbName, oStyleHeading1);
        }

        /// <summary>
        /// Plain text in the Normal style.
        /// </summary>
        public void InsertDatabaseToolParagraph(string pParagraphText) {
            AppendParagraph(pParagraphText, oStyleNormal);
        }

        /// <summary>
        /// Code (procedure and function scripts) in the code style with an 8 pt font.
        /// </summary>
        public void InsertDatabaseToolParagraphSmaller(string pParagraphText) {
            AppendParagraph(pParagraphText, oStyleCode, 8);
        }

        /// <summary>
        /// One item in the List Bullet 2 style.
        /// </summary>
        public void InsertDatabaseToolStyleList(string pStyleListText) {
            AppendParagraph(pStyleListText, oStyleList);
        }

        /// <summary>
        /// Heading of a table or view with its description below. A table also gets the "{$" +
        /// name + "}" placeholder that ReplaceTextViaTable later replaces with its column grid.
        /// </summary>
        public void InsertDatabaseToolHeading(string pName, string pDescription, string pObjectType) {
            AppendParagraph(pName, oStyleHeading2);
            if (!String.IsNullOrEmpty(pDescription)) {
                AppendParagraph(pDescription, oStyleNormal);
            }
            if (pObjectType == "Table") {
                AppendParagraph("{$" + pName + "}", oStyleNormal);
            }
        }

        /// <summary>
        /// Heading 3 with the object type in brackets, e.g. ("Columns", "Table") gives "Columns
        /// (Table)".
        /// </summary>
        public void InsertDatabaseSubHeading(string pSubHeading, string pObjectType) {
            AppendParagraph(pSubHeading + " (" + pObjectType + ")", oStyleHeading3);
        }


        /// <summary>
        /// Closes every open document of the held Word without saving and quits it; wrdWord and
        /// wrdDoc keep their references afterwards.
        /// </summary>
        public void TryToCloseExistingWordDoc() {

            object saveChanges = false;

            try {
                if (wrdWord != null) {
                    if (wrdWord.Documents.Count > 0) {

                        // A failure while closing a document skips the Quit below and is only
                        // logged.
                        foreach (Microsoft.Office.Interop.Word.Document d in wrdWord.Documents) {
                            d.Close(ref saveChanges, ref oMissing, ref oMissing);
                        }
                    }
                    wrdWord.Quit(ref saveChanges, ref oMissing, ref oMissing);
                }
            }
            catch (Exception ex) {

                Logger.ShowException(ex);
            }
        }

        /// <summary>
        /// Looks up a single window whose class name is "Opusapp" and passes its handle to
        /// CloseWindow; when none is found nothing happens.
        /// </summary>
        public void CloseAllWordInstances() {
            int OpenWordTasks = FindWindow("Opusapp", null);
            if (OpenWordTasks != 0) {
                try {
                    // Errors from the call are ignored.
                    CloseWindow((System.IntPtr)OpenWordTasks);
                } catch { }
            }

        }
    } //CLS WinWord
}
