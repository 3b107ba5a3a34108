using System.Drawing;
using System.Windows.Forms;
using AForge.Imaging.Formats;

/// <summary>
/// Shows the details the decoder found in an image file (size, depth, value range) in a property
/// grid.
/// </summary>
public class FormPropertyGrid : Form
{
    public FormPropertyGrid(ImageInfo info)
    {
        var propertyGrid = new PropertyGrid
        {
            Dock = DockStyle.Fill,
            ToolbarVisible = false,
            SelectedObject = info
        };
        Controls.Add(propertyGrid);
        ClientSize = new Size(300, 260);
        FormBorderStyle = FormBorderStyle.SizableToolWindow;
        StartPosition = FormStartPosition.CenterScreen;
        Text = info != null ? info.Format : string.Empty;
    }
}
