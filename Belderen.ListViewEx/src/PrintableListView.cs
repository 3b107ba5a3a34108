using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Belderen.ListViewEx;
using Belderen.ListViewEx.Export;
using Belderen.ListViewEx.Properties;

/// <summary>
/// A list view whose context menu exports its rows to Excel or XML and prints them through the
/// print dialog, scaled to the page width (FitToPage) and turned (Landscape) as set.
/// </summary>
public class PrintableListView : ListView
{
    private int _printRow;

    /// <summary>
    /// Document title of the exports and heading of the printout.
    /// </summary>
    public string Title { get; set; }

    public string[] Autogroups { get; set; }

    public bool FitToPage { get; set; }

    public bool Landscape { get; set; }

    /// <summary>
    /// Shows the image file behind the rows at the given anchor; a missing file leaves the
    /// background as it is.
    /// </summary>
    public void SetBackgroundImage(string fileName, ImagePosition position)
    {
        if (!File.Exists(fileName)) return;

        using (System.Drawing.Image image = System.Drawing.Image.FromFile(fileName))
        {
            string anchor = position.ToString();
            float fx = anchor.EndsWith("Left") ? 0f : anchor.EndsWith("Right") ? 1f : 0.5f;
            float fy = anchor.StartsWith("Top") ? 0f : anchor.StartsWith("Bottom") ? 1f : 0.5f;
            Bitmap background = new Bitmap(Math.Max(1, ClientSize.Width), Math.Max(1, ClientSize.Height));
            using (Graphics g = Graphics.FromImage(background))
            {
                g.Clear(BackColor);
                g.DrawImage(image, fx * (background.Width - image.Width), fy * (background.Height - image.Height));
            }
            BackgroundImage = background;
        }
    }

    /// <summary>
    /// Builds the context menu (Excel, XML, Print) in the given language.
    /// </summary>
    public void InitContextMenue(CultureInfo culture)
    {
        Resources.Culture = culture;
        if (ContextMenuStrip != null) ContextMenuStrip.Dispose();
        ContextMenuStrip = new ContextMenuStrip();
        ContextMenuStrip.Items.Add(Resources.Menu_ExportExcel, null, (s, e) =>
        {
            if (HasExportData()) Excel2007.SaveAsExcel(Name, Title, new XPListViewItemCollection(Items));
        });
        ContextMenuStrip.Items.Add(Resources.Menu_ExportXml, null, (s, e) =>
        {
            if (HasExportData()) XML.SaveAsXML(Name, Title, this);
        });
        ContextMenuStrip.Items.Add(Resources.Menu_Print, null, (s, e) => Print());
    }

    private bool HasExportData()
    {
        if (Items.Count > 0) return true;
        MessageBox.Show(Resources.EmptyExportData, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        return false;
    }

    private void Print()
    {
        using (PrintDocument document = new PrintDocument())
        using (PrintDialog dlg = new PrintDialog())
        {
            document.DocumentName = Title;
            document.DefaultPageSettings.Landscape = Landscape;
            document.BeginPrint += (s, e) => _printRow = 0;
            document.PrintPage += PrintPage;
            dlg.Document = document;
            if (dlg.ShowDialog(this) == DialogResult.OK) document.Print();
        }
    }

    /// <summary>
    /// Draws the title (first page), the column headings and as many rows as fit on the page.
    /// </summary>
    private void PrintPage(object sender, PrintPageEventArgs e)
    {
        Rectangle margins = e.MarginBounds;
        int width = 0;
        foreach (ColumnHeader column in Columns) width += Math.Max(column.Width, 0);
        float scale = FitToPage && width > margins.Width ? (float)margins.Width / width : 1f;
        float lineHeight = Font.GetHeight(e.Graphics) + 4;
        float y = 0;

        e.Graphics.TranslateTransform(margins.Left, margins.Top);
        e.Graphics.ScaleTransform(scale, scale);
        using (Font bold = new Font(Font, FontStyle.Bold))
        {
            if (_printRow == 0 && !string.IsNullOrEmpty(Title))
            {
                e.Graphics.DrawString(Title, bold, Brushes.Black, 0, y);
                y += 2 * lineHeight;
            }

            string[] headings = new string[Columns.Count];
            for (int i = 0; i < headings.Length; i++) headings[i] = Columns[i].Text;
            PrintLine(e.Graphics, headings, bold, y);
            y += lineHeight;

            while (_printRow < Items.Count && y + lineHeight <= margins.Height / scale)
            {
                ListViewItem item = Items[_printRow++];
                string[] cells = new string[Math.Min(item.SubItems.Count, Columns.Count)];
                for (int i = 0; i < cells.Length; i++) cells[i] = item.SubItems[i].Text;
                PrintLine(e.Graphics, cells, Font, y);
                y += lineHeight;
            }
        }
        e.HasMorePages = _printRow < Items.Count;
    }

    /// <summary>
    /// One line a cell, unclipped: libgdiplus clips a printer's text to a rectangle off its place,
    /// so rows below the first line printed nothing.
    /// </summary>
    private void PrintLine(Graphics g, string[] cells, Font font, float y)
    {
        float x = 0;
        using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.NoClip))
            for (int i = 0; i < cells.Length; i++)
            {
                float width = Math.Max(Columns[i].Width, 0);
                g.DrawString(cells[i], font, Brushes.Black, new RectangleF(x, y, width, font.GetHeight(g) + 4), format);
                x += width;
            }
    }
}
