/*
 * Exports list view contents to spreadsheet files in two independent ways. SaveAsExcel asks the
 * user for a path and writes each item's sub-item texts into an .xlsx worksheet through
 * ExcelPackage, then reports success or failure in message boxes. ListViewToDataSet copies a
 * ListView's column headers and items into a DataTable of string columns.
 * ExportDataTableToWorksheet writes such a table as an XML spreadsheet through XmlTextWriter, one
 * String cell per value, with no dialog and no message box. Neither export writes the column names
 * as a row; both start item data in the first row.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using OfficeOpenXml;
using Belderen.ListViewEx.Properties;
using Belderen.Logging;

namespace Belderen.ListViewEx.Export
{
    /// <summary>
    /// Holds only static methods and no fields, so every call is independent. A table from
    /// ListViewToDataSet can be passed to ExportDataTableToWorksheet, whose worksheet then takes
    /// the name "DataTable".
    /// </summary>
    public class Excel2007
    {
        /// <summary>
        /// Save ListView As Excel Document
        /// </summary>
        /// <param name="name">Worksheet Name</param>
        /// <param name="title">Document Title</param>
        /// <param name="items">XPListView items</param>
        public static void SaveAsExcel(string name, string title, XPListViewItemCollection items)
        {
            // Exceptions from the dialog, the file deletion, building the workbook or saving are
            // all caught below, logged and shown to the user instead of propagating to the caller.
            try
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.CheckPathExists = true;
                dlg.RestoreDirectory = true;
                dlg.Filter = "XLSX file (*.xlsx)|*.xlsx";
                dlg.FilterIndex = 1;

                // The suggested file name is the title plus ".xlsx", so a title "Hosts" gives
                // "Hosts.xlsx"; a null or empty title gives "Export.xlsx".
                if (!string.IsNullOrEmpty(title))
                    dlg.FileName = string.Format("{0}.xlsx", title);
                else
                    dlg.FileName = "Export.xlsx";

                DialogResult res = dlg.ShowDialog();

                // delete file if exists
                if (res == DialogResult.OK && File.Exists(dlg.FileName))
                    File.Delete(dlg.FileName);

                if (res != DialogResult.OK) return;

                // Because an existing file at the path was deleted above, the package starts from
                // an empty workbook instead of loading the old file, and the workbook holds no
                // sheets when the new one is added.
                using (ExcelPackage excelPackage = new ExcelPackage(new FileInfo(dlg.FileName)))
                {
                    // The sheet takes its name from the name parameter; the title parameter only
                    // shapes the suggested file name.
                    ExcelWorksheet ws = excelPackage.Workbook.Worksheets.Add(name);

                    int col = 1;
                    int row = 1;

                    // Placeholder text for an empty export. The loop below writes the first item's
                    // first sub-item into this same cell, so the placeholder remains only when
                    // nothing is written there, such as when items is empty.
                    ws.Cell(1, 1).Value = Resources.EmptyExportData;

                    // Rows and columns are 1-based: the n-th item goes to row n and its k-th
                    // sub-item to column k. For example, two items with three sub-items each fill
                    // A1:C2. No header row is written, so item data starts at row 1.
                    foreach (ListViewItem item in items)
                    {
                        foreach (ListViewItem.ListViewSubItem subItem in item.SubItems)
                        {
                            ws.Cell(row, col).Value = subItem.Text;
                            col++;
                        }

                        // Resetting col before the next item makes every row start at column 1,
                        // even when items have different sub-item counts.
                        col = 1;
                        row++;
                    }

                    // Both properties get the application name; the title argument plays no part
                    // in the workbook properties.
                    excelPackage.Workbook.Properties.Title = Resources.AppName;
                    excelPackage.Workbook.Properties.Author = Resources.AppName;
                    
                    // Save writes the package to the chosen path, and the success message is shown
                    // only after Save returns.
                    excelPackage.Save();

                    MessageBox.Show(
                        string.Format(Resources.FileExported,
                        dlg.FileName), Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk
                                );
                }
            }
            catch (Exception e)
            {
                // The error is logged and also reported with the format name and the exception
                // message; the method then returns normally.
                Log.Error(e);
                MessageBox.Show(string.Format(Resources.ErrorExport, "Excel2007", e.Message),
                    Resources.AppName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds a table named "DataTable" with one string column per column header, in header
        /// order, and one row per item, in item order.
        /// </summary>
        public static DataTable ListViewToDataSet(ListView listview)
        {
            DataTable dataTable = new DataTable("DataTable");

            // add data columns
            foreach (ColumnHeader header in listview.Columns)
                dataTable.Columns.Add(header.Text, typeof(string));

            // add data rows 
            object[] items = new object[listview.Columns.Count];

            // The items array is shared by every row, and each pass overwrites all of its slots,
            // so no value from an earlier item carries over. Sub-items beyond the column count are
            // ignored. For example, in a 4-column view an item with 2 sub-items gives its two
            // texts followed by two empty strings.
            foreach (ListViewItem item in listview.Items)
            {
                ListViewItem.ListViewSubItemCollection subItems = item.SubItems;

                // Reads one sub-item per column; columns past an item's last sub-item stay empty.
                for (int i = 0; i < items.Length; i++)
                    items[i] = i < subItems.Count ? subItems[i].Text : string.Empty;  
                
                dataTable.Rows.Add(items);
            }

            return dataTable;
        }

        /// <summary>
        /// Writes dataSource as an XML spreadsheet at fileName, creating or overwriting the file.
        /// The sheet takes the table's name, every value becomes a String cell, and the column
        /// names are not written.
        /// </summary>
        public static void ExportDataTableToWorksheet(DataTable dataSource, string fileName)
        {
            XmlTextWriter xmlWriter = null;
            try
            {
                // The writer is created inside the try, so a failure to open the path is also only
                // logged.
                xmlWriter = new XmlTextWriter(fileName, Encoding.UTF8);

                // Use automatic indentation for readability.
                xmlWriter.Formatting = Formatting.Indented;

                // Begin writing.
                xmlWriter.WriteStartDocument();
                // Processing instruction placed ahead of the root element that identifies the
                // document as an Excel spreadsheet.
                xmlWriter.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");

                // - Workbook (Start)
                xmlWriter.WriteStartElement("Workbook", "urn:schemas-microsoft-com:office:spreadsheet");
                // Declares the o, x, ss and html prefixes on the root element. The later ss: and
                // x: attributes pass a prefix with a null namespace, so they resolve through these
                // declarations.
                xmlWriter.WriteAttributeString("xmlns", "o", null, "urn:schemas-microsoft-com:office:office");
                xmlWriter.WriteAttributeString("xmlns", "x", null, "urn:schemas-microsoft-com:office:excel");
                xmlWriter.WriteAttributeString("xmlns", "ss", null, "urn:schemas-microsoft-com:office:spreadsheet");
                xmlWriter.WriteAttributeString("xmlns", "html", null, "http://www.w3.org/TR/REC-html40");

                // -- DocumentProperties (Start)
                xmlWriter.WriteStartElement("DocumentProperties", "urn:schemas-microsoft-com:office:office");
                // Author and LastAuthor are both the current Windows user name.
                xmlWriter.WriteElementString("Author", Environment.UserName);
                xmlWriter.WriteElementString("LastAuthor", Environment.UserName);
                // The "s" pattern gives yyyy-MM-ddTHH:mm:ss with no zone. The value comes from
                // UtcNow, so a "Z" is appended to mark it as UTC.
                xmlWriter.WriteElementString("Created", (DateTime.UtcNow.ToString("s")) + "Z");
                xmlWriter.WriteElementString("Company", "Unknown");
                xmlWriter.WriteElementString("Version", "11.8122");
                // -- DocumentProperties (End)
                xmlWriter.WriteEndElement();

                // -- ExcelWorkbook (Start)
                xmlWriter.WriteStartElement("ExcelWorkbook", "urn:schemas-microsoft-com:office:excel");
                // Fixed window size and position values; they do not depend on the data.
                xmlWriter.WriteElementString("WindowHeight", "13170");
                xmlWriter.WriteElementString("WindowWidth", "17580");
                xmlWriter.WriteElementString("WindowTopX", "120");
                xmlWriter.WriteElementString("WindowTopY", "60");
                xmlWriter.WriteElementString("ProtectStructure", "False");
                xmlWriter.WriteElementString("ProtectWindows", "False");
                // -- ExcelWorkbook (End)
                xmlWriter.WriteEndElement();

                // -- Styles (Start)
                xmlWriter.WriteStartElement("Styles");

                // --- Style (ID = 'Default') (Start)
                xmlWriter.WriteStartElement("Style");
                // A single style with ID "Default" and name "Normal", which sets bottom vertical
                // alignment.
                xmlWriter.WriteAttributeString("ss", "ID", null, "Default");
                xmlWriter.WriteAttributeString("ss", "Name", null, "Normal");

                xmlWriter.WriteStartElement("Alignment");
                xmlWriter.WriteAttributeString("ss", "Vertical", null, "Bottom");
                xmlWriter.WriteEndElement();

                // WriteElementString with a null value writes each of these as an empty element
                // with no content.
                xmlWriter.WriteElementString("Borders", null);
                xmlWriter.WriteElementString("Font", null);
                xmlWriter.WriteElementString("Interior", null);
                xmlWriter.WriteElementString("NumberFormat", null);
                xmlWriter.WriteElementString("Protection", null);

                // --- Style (ID = 'Default') (End)
                xmlWriter.WriteEndElement();

                // -- Styles (End)
                xmlWriter.WriteEndElement();

                // -- Worksheet (Start)
                xmlWriter.WriteStartElement("Worksheet");
                // The sheet name comes from the table, so a table from ListViewToDataSet gives a
                // sheet named "DataTable".
                xmlWriter.WriteAttributeString("ss", "Name", null, dataSource.TableName);

                // --- Table (Start)
                xmlWriter.WriteStartElement("Table");
                // The declared sizes come from the same table the loop below writes, so they match
                // the cells emitted. For example, 3 columns by 10 rows gives 3 and 10, with no
                // extra header row.
                xmlWriter.WriteAttributeString("ss", "ExpandedColumnCount", null, dataSource.Columns.Count.ToString());
                xmlWriter.WriteAttributeString("ss", "ExpandedRowCount", null, dataSource.Rows.Count.ToString());
                xmlWriter.WriteAttributeString("x", "FullColumns", null, "1");
                xmlWriter.WriteAttributeString("x", "FullRows", null, "1");
                xmlWriter.WriteAttributeString("ss", "DefaultColumnWidth", null, "60");

                // loop through each row in the data table
                foreach (DataRow row in dataSource.Rows)
                {
                    // ---- Row (Start)
                    xmlWriter.WriteStartElement("Row");

                    // loop through each item (cell) in the row
                    foreach (object item in row.ItemArray)
                    {
                        // ----- Cell (Start)
                        xmlWriter.WriteStartElement("Cell");

                        // ------ Data (Start)
                        xmlWriter.WriteStartElement("Data");
                        // Every cell is typed String whatever the value's runtime type, so numeric
                        // values are stored as text.
                        xmlWriter.WriteAttributeString("ss", "Type", null, "String");
                        xmlWriter.WriteValue(item);
                        // ------ Data (End)
                        xmlWriter.WriteEndElement();

                        // ----- Cell (End)
                        xmlWriter.WriteEndElement();
                    }

                    // ---- Row (End)
                    xmlWriter.WriteEndElement();
                }

                // --- Table (End)
                xmlWriter.WriteEndElement();

                // --- WorksheetOptions (Start)
                xmlWriter.WriteStartElement("WorksheetOptions", "urn:schemas-microsoft-com:office:excel");

                // ---- PageSetup (Start)
                xmlWriter.WriteStartElement("PageSetup");

                // ----- Header (Start)
                xmlWriter.WriteStartElement("Header");
                xmlWriter.WriteAttributeString("x", "Margin", null, "0.4921259845");
                // ----- Header (End)
                xmlWriter.WriteEndElement();

                // ----- Footer (Start)
                xmlWriter.WriteStartElement("Footer");
                xmlWriter.WriteAttributeString("x", "Margin", null, "0.4921259845");
                // ----- Footer (End)
                xmlWriter.WriteEndElement();

                // ----- PageMargins (Start)
                xmlWriter.WriteStartElement("PageMargins");
                xmlWriter.WriteAttributeString("x", "Bottom", null, "0.984251969");
                xmlWriter.WriteAttributeString("x", "Left", null, "0.78740157499999996");
                xmlWriter.WriteAttributeString("x", "Right", null, "0.78740157499999996");
                xmlWriter.WriteAttributeString("x", "Top", null, "0.984251969");
                // ----- PageMargins (End)
                xmlWriter.WriteEndElement();

                // ---- PageSetup (End)
                xmlWriter.WriteEndElement();

                // ---- Selected
                xmlWriter.WriteElementString("Selected", null);

                // ---- Panes (Start)
                xmlWriter.WriteStartElement("Panes");

                // ----- Pane (Start)
                xmlWriter.WriteStartElement("Pane");
                xmlWriter.WriteElementString("Number", "1");
                xmlWriter.WriteElementString("ActiveRow", "1");
                xmlWriter.WriteElementString("ActiveCol", "1");
                // ----- Pane (End)
                xmlWriter.WriteEndElement();

                // ---- Panes (End)
                xmlWriter.WriteEndElement();

                xmlWriter.WriteElementString("ProtectObjects", "False");
                xmlWriter.WriteElementString("ProtectScenarios", "False");

                // --- WorksheetOptions (End)
                xmlWriter.WriteEndElement();

                // -- Worksheet (End)
                xmlWriter.WriteEndElement();

                // - Workbook (End)
                xmlWriter.WriteEndElement();
            }
            catch (Exception e)
            {
                // Errors are only logged here; nothing is rethrown or shown to the user.
                Log.Error(e);
            }
            finally
            {
                // Runs after both success and failure. The null check covers a failure in the
                // writer's constructor, and Close releases the file handle.
                if (xmlWriter != null)
                {
                    // save the workbook to a specified location
                    xmlWriter.Flush();
                    xmlWriter.Close();
                }
            }
        }
    }
}
