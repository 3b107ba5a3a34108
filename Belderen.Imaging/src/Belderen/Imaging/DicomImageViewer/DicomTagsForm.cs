/*
 * Shows the tag lines of a DICOM file as a sortable, printable list with four columns. The
 * constructor builds the list view, sets the UI culture and then adds the column headers, so a
 * caller can pass the lines to SetString on a new instance, which adds one row per line. Each line
 * is split by fixed positions, by its first "//" and by the first colon after that.
 */
namespace Belderen.Imaging.DicomImageViewer
{
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Belderen.ListViewEx;
using Belderen.Imaging.Properties;
using PrintableListView = global::PrintableListView;

/// <summary>
/// Define a Windows Form to display DICOM Tags.
/// </summary>
public class DicomTagsForm : Form
{
    #region Members

    // Holds the section of the List String that we display in this form.
    private List<string> str;
    /// <summary>
    /// Window title, also formatted into the list view's text and print title by InitListView.
    /// </summary>
    private string _title;
    private PrintableListView listView1;
    private IContainer components = null;

    #endregion Members

    #region Construction

    /// <summary>
    /// Initializes a new instance of the <see cref="DicomTagsForm"/> class.
    /// </summary>
    /// <param name="title"></param>
    public DicomTagsForm(
      string title)
    {
      this.InitializeComponent();
      this.Text = title;
      this._title = title;
      // Runs before InitListView so the culture is already set when the column header strings are
      // read from Resources.
      this.Language();
      this.InitListView();
    }

    #endregion Construction

    #region Methods
    /// <summary>
    /// Set the List String that we display in this form.
    /// </summary>
    /// <param name="strg"></param>
    public void SetString(
      ref List<string> strg)
    {
      this.str = strg;
      for (int i = 0; i < this.str.Count; i++)
      {
        string s = this.str[i];
        // Each line needs a "//" and a colon after it, or Substring gets -1 and throws. For
        // "00280010//Rows:512" the row is 0028, 0010, Rows, 512. Group and element always come
        // from the first eight characters, wherever "//" lies.
        int index = s.IndexOf("//");
        string tag = s.Substring(0, index);
        string groupTag = s.Substring(0, 4);
        string elementTag = s.Substring(4, 4);
        string rest = s.Substring(index + 2);
        int colon = rest.IndexOf(":");
        string description = rest.Substring(0, colon);
        string tagValue = rest.Substring(colon + 1);
        this.listView1.Items.Add(new XPListViewItem(new string[] { groupTag, elementTag, description, tagValue }, 0));
      }

      // A width of -2 fits each column to the wider of its header and its contents, replacing the
      // 150 set in InitListView.
      foreach (ColumnHeader col in this.listView1.Columns)
        col.Width = -2;
    }
    void Language()
    {
      System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(Config.Globalization.Culture.Name);
    }

    void InitListView()
    {
      // Clear removes the columns as well as the items, so the four columns are rebuilt from
      // scratch.
      this.listView1.Clear();

      this.listView1.Columns.Add(Resources.DicomGroupTag, 150, HorizontalAlignment.Left);
      this.listView1.Columns.Add(Resources.DicomElementTag, 150, HorizontalAlignment.Left);
      this.listView1.Columns.Add(Resources.DicomTagDescription, 150, HorizontalAlignment.Left);
      this.listView1.Columns.Add(Resources.DicomTagValue, 150, HorizontalAlignment.Left);
      this.listView1.Text = string.Format(Resources.DicomInfo, _title);
      this.listView1.Title = string.Format(Resources.DicomInfo, _title);
      this.listView1.View = View.Details;
      this.listView1.CheckBoxes = false;
      // Ascending sort orders the rows by the first column, the group tag, compared as text.
      this.listView1.Sorting = SortOrder.Ascending;
      this.listView1.AllowColumnReorder = true;
      SetBackgroundImage(this.listView1);
      this.listView1.InitContextMenue(Config.Globalization.Culture);
    }
    void SetBackgroundImage(PrintableListView listview)
    {
      listview.AllowColumnReorder = true;
      listview.SetBackgroundImage("Background.jpg", ImagePosition.TopLeft);
    }

    #endregion Methods
    #region Dispose

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(
      bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion Dispose

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DicomTagsForm));
      listView1 = new PrintableListView();
      SuspendLayout();
      // 
      // listView1
      // 
      listView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      listView1.Autogroups = new string[] { "System.String[]" };
      listView1.FitToPage = false;
      listView1.Landscape = false;
      listView1.Location = new Point(0, -2);
      listView1.MultiSelect = false;
      listView1.Name = "listView1";
      listView1.Size = new Size(542, 352);
      listView1.TabIndex = 4;
      listView1.Title = "";
      listView1.UseCompatibleStateImageBehavior = false;
      listView1.View = View.Details;
      // 
      // DicomTagsForm
      // 
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      ClientSize = new Size(541, 348);
      Controls.Add(listView1);
      FormBorderStyle = FormBorderStyle.SizableToolWindow;
      ShowIcon = false;
      Name = "DicomTagsForm";
      StartPosition = FormStartPosition.CenterScreen;
      Text = "DICOM Tags";
      ResumeLayout(false);

    }

    #endregion Component Designer generated code
  }
}
