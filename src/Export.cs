/*
 * Renders the decision table held by the Table singleton as HTML, either onto the Windows
 * clipboard or into a file the user picks. Both paths start a StringBuilder with a document
 * prologue and then call CreateBody. CreateBody cuts the test-case columns into groups at split
 * markers and has DrawTable emit one bordered HTML table per group, leaving out excluded test
 * cases and blank condition or action rows. The clipboard path wraps the text in the CF_HTML
 * header with byte offsets, and the file path writes it with a StreamWriter. Exceptions in either
 * path are caught, reported through a MessageBox object and returned as false.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace DecisionTableCreator
{
    /// <summary>
    /// Eager singleton with a private constructor, so all callers share Instance; apart from that
    /// static field the class keeps no state and reads everything from the Table and Setting
    /// singletons.
    /// </summary>
    public sealed class Export : IExport
    {
        #region InstanceMembers

        /// <summary>
        /// Builds the CF_HTML clipboard payload. Its text header carries StartHTML, EndHTML,
        /// StartFragment and EndFragment, which are byte offsets from the start of the payload to
        /// the HTML wrapper and to the fragment between the StartFragment and EndFragment markers.
        /// </summary>
        private static void CopyHtmlToClipBoard(string html)
        {
            Encoding enc = Encoding.UTF8;
            // Six-digit zero padding gives each offset field a fixed width, so a header formatted
            // with zeros has the same byte length as the final one; this holds while every offset
            // stays below 1,000,000 bytes.
            string begin = "Version:0.9\r\nStartHTML:{0:000000}\r\nEndHTML:{1:000000}\r\nStartFragment:{2:000000}\r\nEndFragment:{3:000000}\r\n";

            string htmlFragment = "<html>\r\n<head>\r\n<meta http-equiv=\"Content-Type\"" +
                " content=\"text/html; charset=" + enc.WebName + "\">\r\n<title>HTML clipboard</title>\r\n</head>\r\n<body>\r\n<!--StartFragment-->";

            string endFragment = "<!--EndFragment-->\r\n</body>\r\n</html>\r\n";

            // Example: the zero-filled header is 89 bytes, so StartHTML is 89; with a 200-byte
            // wrapper head and a 1000-byte table, StartFragment is 289, EndFragment is 1289, and
            // EndHTML adds the closing part's bytes to 1289.
            string begin_sample = String.Format(begin, 0, 0, 0, 0);

            // Offsets are UTF-8 byte counts, not character counts, because the payload is stored
            // below as UTF-8 bytes; any non-ASCII text in the table makes the two differ.
            int count_begin = enc.GetByteCount(begin_sample);
            int count_html = enc.GetByteCount(htmlFragment);
            int count_fragment = enc.GetByteCount(html);
            int count_endfragment = enc.GetByteCount(endFragment);

            string header = String.Format(begin, count_begin,
                                                    count_begin + count_html + count_fragment + count_endfragment,
                                                    count_begin + count_html,
                                                    count_begin + count_html + count_fragment);

            string htmlText = header + htmlFragment + html + endFragment;

            // Cache data to clip board
            DataObject obj = new DataObject();
            // The encoded bytes are handed over as a MemoryStream under the HTML clipboard format.
            obj.SetData(DataFormats.Html, new MemoryStream(enc.GetBytes(htmlText)));

            // Passing true asks the clipboard to keep the data after the application exits.
            Clipboard.SetDataObject(obj, true);
        }

        /// <summary>
        /// Builds the whole table document and places it on the clipboard; any exception from
        /// building or copying is caught, reported, and turned into false.
        /// </summary>
        private static bool WriteToClipboard()
        {
            bool
                result = false;

            StringBuilder
                html = new StringBuilder();

            try
            {

                // Unlike WriteToFile, no HEAD element or line breaks are added here, because
                // CopyHtmlToClipBoard puts its own wrapper around this text.
                html.Append("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01 Transitional//EN\" \"http://www.w3.org/TR/html4/loose.dtd\">");
                html.Append("<HTML>");

                CreateBody(html);

                html.Append("</HTML>");

                CopyHtmlToClipBoard(html.ToString());

                result = true;

            }
            catch
            {
                new MessageBox("Error occurred while copying to Clipboard");

                result = false;

            }

            return (result);
        }
        /// <summary>
        /// True only when the copy finished without an exception.
        /// </summary>
        public bool ExportToClipboard()
        {
            return WriteToClipboard();
        }
        /// <summary>
        /// Created when the class is first used, so Instance never returns null.
        /// </summary>
        private static Export instance = new Export();
        public static Export Instance
        {
            get
            {
                return (instance);
            }
        }
        private Export()
        {
        }
        #endregion

    #region StaticMembers

        /// <summary>
        /// Shows a save dialog limited to .html files and writes only when the user confirms with a
        /// non-empty file name; cancelling returns false without touching any file.
        /// RestoreDirectory puts the process's current directory back after the dialog closes.
        /// </summary>
        private static bool SaveAsFile()
        {
            bool
                result = false;

            SaveFileDialog
                saveFile = new SaveFileDialog();

            saveFile.Title = "Save information as HTML file";
            saveFile.Filter = "HTML file (*.html)|*.html";
            saveFile.RestoreDirectory = true;

            if (saveFile.ShowDialog() == DialogResult.OK)
            {
                if (!string.IsNullOrEmpty(saveFile.FileName))
                {
                    result = WriteToFile(
                        saveFile.FileName);
                }


            }

            return (result);
        }

        /// <summary>
        /// Emits one HTML table for the test-case columns from firstTestCase up to, but not
        /// including, lastTestCase. Each row begins with a caption cell and then adds one cell for
        /// each column whose Excluded flag is false, so an excluded column is left out of every row
        /// alike.
        /// </summary>
        private static void DrawTable(StringBuilder html, int firstTestCase, int lastTestCase)
        {

            Setting
                setting = Setting.Instance;

            bool
                shade;

            Table
                table = Table.Instance;


            // create the header

            html.Append("<TABLE border=\"1\" cellpadding=\"2\" cellspacing=\"0\">\n");
            html.Append("\t<TR>\n");
            // The blank top-left cell keeps the TC captions above the test-case columns.
            html.Append("\t\t<TD bgcolor=\"" + setting.HtmlCellColor + "\">&nbsp</TD>\n");

            for (int i = firstTestCase; i < lastTestCase; i++)
            {
                if (!(table.TestCases[i].Excluded))
                {
                    html.Append("\t\t<TD align=\"center\" bgcolor=\"" + setting.HtmlCaptionConditionColor + "\"><strong>TC" + table.TestCases[i].Text+ "</strong></TD>\n");
                }
            }

            html.Append("\t</TR>\n");

            // create conditions

            html.Append("\t<TR>\n");
            html.Append("\t\t<TD bgcolor=\"" + setting.HtmlCaptionConditionColor + "\"><i><strong>Conditions</strong></i></TD>\n");

            // Shading alternates over included columns and restarts as shaded in each row, so a
            // column has the same colour in every row. Example: with columns 0, 1 and 2 and column
            // 1 excluded, column 0 is shaded and column 2 plain.
            shade = true;

            for (int i = firstTestCase; i < lastTestCase; i++)
            {
                if (!(table.TestCases[i].Excluded))
                {
                    if (shade)
                    {
                        html.Append("\t\t<TD bgcolor=\"" + setting.HtmlTestCaseShadeColor + "\">&nbsp</TD>\n");
                    }
                    else
                    {
                        html.Append("\t\t<TD bgcolor=\"" + setting.HtmlCellColor + "\">&nbsp</TD>\n");
                    }

                    shade = !(shade);
                }
            }

            html.Append("\t</TR>\n");

            // A condition with empty text is left out as a whole row, but i still counts it, so
            // CellCondition[i] keeps matching Conditions[i].
            for (int i = 0; i < table.TotalConditions; i++)
            {
                if (!string.IsNullOrEmpty(table.Conditions[i].Text))
                {
                    html.Append("\t<TR>\n");
                    html.Append("\t\t<TD>" + table.Conditions[i].Text + "</TD>\n");

                    shade = true;

                    for (int j = firstTestCase; j < lastTestCase; j++)
                    {
                        if (!(table.TestCases[j].Excluded))
                        {
                            if (shade)
                            {
                                html.Append("\t\t<TD align=\"center\" bgcolor=\"" + setting.HtmlTestCaseShadeColor + "\">" + table.TestCases[j].CellCondition[i].Text + "</TD>\n");
                            }
                            else
                            {
                                html.Append("\t\t<TD align=\"center\" bgcolor=\"" + setting.HtmlCellColor + "\">" + table.TestCases[j].CellCondition[i].Text + "</TD>\n");
                            }

                            shade = !(shade);
                        }
                    }

                    html.Append("\t</TR>\n");
                }
            }

            // create actions

            html.Append("\t<TR>\n");
            // The non-breaking spaces widen the Actions caption cell.
            html.Append("\t\t<TD bgcolor=\"" + setting.HtmlCaptionActionColor + "\"><i><strong>Actions&nbsp&nbsp&nbsp&nbsp&nbsp</strong></i></TD>\n");

            shade = true;

            for (int i = firstTestCase; i < lastTestCase; i++)
            {
                if (!(table.TestCases[i].Excluded))
                {
                    if (shade)
                    {
                        html.Append("\t\t<TD bgcolor=\"" + setting.HtmlTestCaseShadeColor + "\">&nbsp</TD>\n");
                    }
                    else
                    {
                        html.Append("\t\t<TD bgcolor=\"" + setting.HtmlCellColor + "\">&nbsp</TD>\n");
                    }

                    shade = !(shade);
                }
            }

            html.Append("\t</TR>\n");

            // Action rows follow the same rules as condition rows, reading CellAction[i] for
            // Actions[i].
            for (int i = 0; i < table.TotalActions; i++)
            {
                if (!string.IsNullOrEmpty(table.Actions[i].Text))
                {
                    html.Append("\t<TR>\n");
                    html.Append("\t\t<TD>" + table.Actions[i].Text + "</TD>\n");

                    shade = true;

                    for (int j = firstTestCase; j < lastTestCase; j++)
                    {
                        if (!(table.TestCases[j].Excluded))
                        {
                            if (shade)
                            {
                                html.Append("\t\t<TD align=\"center\" bgcolor=\"" + setting.HtmlTestCaseShadeColor + "\">" + table.TestCases[j].CellAction[i].Text + "</TD>\n");
                            }
                            else
                            {
                                html.Append("\t\t<TD align=\"center\" bgcolor=\"" + setting.HtmlCellColor + "\">" + table.TestCases[j].CellAction[i].Text + "</TD>\n");
                            }

                            shade = !(shade);

                        }
                    }

                    html.Append("\t</TR>\n");
                }
            }

            html.Append("</TABLE>\n");
            // The line break keeps the tables drawn one after another by CreateBody apart.
            html.Append("<BR>\n");

        }

        /// <summary>
        /// Puts all tables in one BODY element. A new table starts after every column whose Split
        /// entry is not OFF, and the last column always ends a table.
        /// </summary>
        private static void CreateBody(StringBuilder html)
        {

            Table
                table = Table.Instance;


            html.Append("<BODY>\n");

            for (int i = 0, j = 0; j < table.TotalTestCases; i = j)
            {
                // Example: with five test cases and only Split[1] set, the first pass stops at j =
                // 1 and draws columns 0 and 1; the next pass stops at the bound j = 4 and draws
                // columns 2 to 4. The bound lets the last column close the final table whatever
                // its Split value.
                while (table.Split[j] == (int)SPLIT.OFF && j < table.TotalTestCases - 1)
                {
                    j++;
                }

                // lastTestCase is exclusive, hence j + 1, so the column carrying the split belongs
                // to the table it ends.
                DrawTable(html, i, j + 1);

                // After this step, i = j in the loop header starts the next table just past the
                // column drawn last.
                j++;
            }

            html.Append("</BODY>\n");

        }

        /// <summary>
        /// Any failure while creating or writing the file is caught and reported as false. The
        /// writer is closed in either case.
        /// </summary>
        private static bool WriteToFile(string fileName)
        {
            bool
                result = false;

            StreamWriter
                outputFile;

            StringBuilder
                html = new StringBuilder();

            try
            {

                // File.CreateText replaces an existing file of that name. This prologue, unlike
                // the clipboard one, has a HEAD with a title and newline-separated tags.
                using (outputFile = File.CreateText(fileName))
                {

                    html.Append("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01 Transitional//EN\" \"http://www.w3.org/TR/html4/loose.dtd\">\n");
                    html.Append("<HTML>\n");
                    html.Append("<HEAD>\n");
                    html.Append("\t<TITLE>Output from Decision Table Creator</TITLE>\n");
                    html.Append("</HEAD>\n");

                    CreateBody(html);

                    html.Append("</HTML>");

                    outputFile.Write(html.ToString());
                    outputFile.Close();
                }

                // Reached only when the using block ended without an exception.
                result = true;

            }
            catch
            {
                new MessageBox("Error occurred while saving file");

                result = false;

            }

            return (result);
        }

        /// <summary>
        /// Returns false when the dialog is cancelled or the write fails.
        /// </summary>
        public bool ExportToHTML()
        {
            return (SaveAsFile());
        }

        #endregion

        }
}
