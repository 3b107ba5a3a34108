/*
 * Lets the user choose an .xml path and saves a ListView's column headers and items as the XML of
 * a DataSet named "DataSet" that holds one table, "DataTable". Each item becomes one row with a
 * string value per column. Success and failure are both reported in message boxes, and failures
 * are also logged.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Belderen.Logging;
using Belderen.ListViewEx.Properties;

namespace Belderen.ListViewEx.Export
{
    public class XML
    {
        /// <summary>
        /// Save ListView As XML Document
        /// </summary>
        /// <param name="name">Worksheet Name</param>
        /// <param name="title">Document Title</param>
        /// <param name="listview">XPListView</param>
        public static void SaveAsXML(string name, string title, ListView listview)
        {
            try
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.CheckPathExists = true;
                dlg.RestoreDirectory = true;
                dlg.Filter = "XML file (*.xml)|*.xml";
                dlg.FilterIndex = 1;

                // The default name is the title, or a fixed name when there is none.
                if (!string.IsNullOrEmpty(title))
                    dlg.FileName = string.Format("{0}.xml", title);
                else
                    dlg.FileName = "DomainInfo.xml";

                // A cancelled dialog returns before any table or file is created.
                if (dlg.ShowDialog() != DialogResult.OK) return;

                // The table and data set names become element names in the output: "DataSet" wraps
                // the document and "DataTable" wraps each row.
                DataTable dataTable = new DataTable("DataTable");

                // add data columns
                foreach (ColumnHeader header in listview.Columns)
                    dataTable.Columns.Add(header.Text, typeof(string));

                // add data rows 
                object[] items = new object[listview.Columns.Count];

                // Same per-item fill as ListViewToDataSet. The shared array is fully overwritten
                // for each item, and sub-items beyond the column count are dropped.
                foreach (ListViewItem item in listview.Items)
                {
                    ListViewItem.ListViewSubItemCollection subItems = item.SubItems;

                    // One sub-item is read per column header; columns past an item's last sub-item
                    // stay empty.
                    for (int i = 0; i < items.Length; i++)
                        items[i] = i < subItems.Count ? subItems[i].Text : string.Empty;  
                
                    dataTable.Rows.Add(items);
                }
                
                DataSet ds = new DataSet("DataSet");
                ds.Tables.Add(dataTable);
                // The writer creates the chosen file, overwriting any existing one.
                XmlTextWriter xmlTextWriter = new XmlTextWriter(dlg.FileName, Encoding.UTF8);
                // Wraps the data set so its rows can be written out as XML nodes.
                XmlDataDocument xmlDataDoc = new XmlDataDocument(ds);
                xmlDataDoc.DataSet.EnforceConstraints = false;

                XmlDeclaration xmldecl;
                // Declaration with version 1.0, the UTF-8 web name and standalone "yes", prepended
                // so it comes before the data.
                xmldecl = xmlDataDoc.CreateXmlDeclaration("1.0", Encoding.UTF8.WebName, "yes");
                xmlDataDoc.PrependChild(xmldecl);

                xmlTextWriter.Formatting = Formatting.Indented;
                xmlTextWriter.Indentation = 4;

                // The whole document is written, then flushed and closed, before the success
                // message is shown.
                xmlDataDoc.WriteTo(xmlTextWriter);
                xmlTextWriter.Flush();
                xmlTextWriter.Close();

                MessageBox.Show(
                    string.Format(Resources.FileExported, dlg.FileName), 
                    Resources.AppName, MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
            }
            catch (Exception e)
            {
                // The message names "XML" as the failing format, followed by the exception text.
                MessageBox.Show(string.Format(Resources.ErrorExport, "XML", e.Message), 
                    Resources.AppName, 
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Error);

                Log.Error(e);
            }
        }
    }
}
