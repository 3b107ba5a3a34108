/*
 * Lets the user pick several image files, shows each one that loads as a Thumbnail in a panel, and
 * writes a resized copy of each to a target folder in a chosen format. The source list comes from
 * openFileDialog, filled by LoadImage or the FileName setter. DisplayThumbnails turns that list
 * into the panel's child controls, and those children are the work list for ConvertImageFiles.
 * ConvertImageFiles runs on its own thread, reads the form's controls directly, and reports each
 * saved file back through Invoke to DisplayImageInfo. The _converting flag ties things together:
 * it drives EnableControls, blocks closing, and makes CloseForm abort the worker instead of
 * closing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using Belderen.Imaging;

/// -----------------------------------------------------------------------------
/// Project	 : Image
/// Class	 : FormImageConverter
/// 
/// -----------------------------------------------------------------------------
/// <summary>
/// Allows the user to convert a set of images.
/// </summary>
public class FormImageConverter : System.Windows.Forms.Form
{
    // Maps the delegate into this scope.
	private delegate void ImageInfoDelegate(Thumbnail thumbnail, string targetFile, Size toSize);

    /// <summary>
    /// Gets or sets the target path to which the converted images are written.
    /// </summary>
    public string FileName
    {
        // The label text is the only place the target path is kept, and ConvertImageFiles and
        // EnableControls read it from the label too.
        get { return this.LabelTargetPathValue.Text; }
        set 
        { 
            // Setting the target path also rebuilds the thumbnails from the open dialog's current
            // selection and refreshes the button states. A file (PictureForm hands the one it
            // shows) becomes that selection, and its folder the target path.
            if (File.Exists(value))
            {
                // DisplayThumbnails reads openFileDialog.FileNames, so the file set here becomes
                // the one thumbnail it shows.
                openFileDialog.FileName = value;
                // Only the folder goes into the label. A directory path fails File.Exists, so it
                // is stored as given and the dialog's selection stays as it was.
                value = Path.GetDirectoryName(value);
            }
            this.LabelTargetPathValue.Text = value; 
            // Rebuilds from whatever the dialog currently holds, even when only a folder was
            // passed in.
            this.DisplayThumbnails();
            this.EnableControls();
        }
    }

    #region Fields

    /// <summary>
    /// Thread used to convert images.
    /// </summary>
    private Thread _convertThread = null;
    /// <summary>
    /// Wraps DisplayImageInfo and is created in the constructor. The worker thread passes it to
    /// Invoke so the status bar is updated on the UI thread.
    /// </summary>
    private ImageInfoDelegate _imageInfoDelegate = null;
    /// <summary>
    /// Pixel gap that DisplayThumbnails puts before the first thumbnail and between neighbours,
    /// both across and down.
    /// </summary>
    private int _margin = 5;
    /// <summary>
    /// True only while ConvertImageFiles runs. EnableControls, FormResizer_Closing and CloseForm
    /// all branch on it.
    /// </summary>
    private bool _converting = false;

    #endregion

    private System.Windows.Forms.StatusBar statusBar1;
	private System.Windows.Forms.StatusBarPanel statusBarPanelFile;
	private System.Windows.Forms.StatusBarPanel statusBarPanelOriginalSize;
	private System.Windows.Forms.StatusBarPanel statusBarPanelNewSize;
	private System.Windows.Forms.StatusBarPanel statusBarPanelRemainder;
	private System.Windows.Forms.RadioButton RadioButtonSpecified;
	private System.Windows.Forms.RadioButton RadioButtonMaximum;
	private System.Windows.Forms.GroupBox GroupBoxTargetSize;
	private System.Windows.Forms.Label labelTimes;
	private System.Windows.Forms.RadioButton RadioButtonPercentage;
	private System.Windows.Forms.Label labelPercentage;
	private System.Windows.Forms.Label LabelTargetPath;
	private System.Windows.Forms.Label LabelTargetPathValue;
	private System.Windows.Forms.Button ButtonConvert;
	private System.Windows.Forms.FolderBrowserDialog folderBrowserDialogTargetPath;
	private System.Windows.Forms.Button ButtonBrowseTargetPath;
	private System.Windows.Forms.NumericUpDown numericUpDownSpecifiedWidth;
    private System.Windows.Forms.NumericUpDown numericUpDownSpecifiedHeight;
    private System.Windows.Forms.NumericUpDown numericUpDownMaximum;
    private System.Windows.Forms.GroupBox GroupBoxOnConvert;
	private System.Windows.Forms.RadioButton RadioButtonOverwrite;
	private System.Windows.Forms.RadioButton RadioButtonUsePrefix;
	private System.Windows.Forms.TextBox textBoxPrefix;
    private System.Windows.Forms.NumericUpDown numericUpDownPercentage;
    /// <summary>
    /// Its FileNames property is the source list, and DisplayThumbnails reads it every time it
    /// rebuilds the panel.
    /// </summary>
    private System.Windows.Forms.OpenFileDialog openFileDialog;
    private System.Windows.Forms.Button ButtonOpen;
    private System.Windows.Forms.Label LabelSourceImages;
    private System.Windows.Forms.ComboBox comboBoxTargetFormat;
    private System.Windows.Forms.Label LabelTargetFormat;
    /// <summary>
    /// DisplayThumbnails and ConvertImageFiles treat every child of this panel as a Thumbnail, so
    /// it must hold nothing else.
    /// </summary>
    private System.Windows.Forms.Panel panelThumbnails;
    private MenuStrip menuStrip1;
    private ToolStripMenuItem fileToolStripMenuItem;
    private ToolStripMenuItem loadToolStripMenuItem;
    private ToolStripMenuItem saveToolStripMenuItem;
    private ToolStripMenuItem saveAsToolStripMenuItem;
    private ToolStripMenuItem exitToolStripMenuItem;
    private ToolStripMenuItem editToolStripMenuItem;
    private ToolStripMenuItem copyToolStripMenuItem;
    private ToolStripMenuItem pasteToolStripMenuItem;


		private System.ComponentModel.Container components = null;

        /// -------------------------------------------------------------------------
        /// <summary>
        ///  Initializes a new instance of FormImageConverter.
        /// </summary>
        /// -------------------------------------------------------------------------
        public FormImageConverter()
        {
            // This must run first, because Language and the lines below set properties on controls
            // that it creates.
            InitializeComponent();
            // With these checks off, ConvertImageFiles can read control values and set Cursor and
            // Enabled from the worker thread without the framework throwing.
            CheckForIllegalCrossThreadCalls = false;
            // Language sets the thread's UI culture before it reads any resource strings, so the
            // texts come from that culture.
            Language();
        
            // create the delegate used if images are converted successfully.
            _imageInfoDelegate = new ImageInfoDelegate(DisplayImageInfo);

            // initialize the combobox with the format enums
            foreach (TargetImageFormat f in Enum.GetValues(typeof(TargetImageFormat)))
            {
                // The items are the enum values themselves, so GetExtension and GetImageFormat can
                // cast SelectedItem straight back to TargetImageFormat.
                comboBoxTargetFormat.Items.Add(f);
            }

            // set the defaults
            comboBoxTargetFormat.SelectedItem = TargetImageFormat.JPEG;

            // initialize the filter
            openFileDialog.Filter = "Bitmap Files (*.bmp)|*.bmp|JPEG (*.jpg,*jpeg,*.jpe,*.jfif)|*.jpg;*.jpeg;*.jpe;*.jfif|GIF (*.gif)|*.gif|Icon (*.ico)|*.ico|Enhanced Meta File (*.emf)|*.emf|TIFF (*.tif,*.tiff)|*.tif;*.tiff|PNG (*.png)|*.png|All Image Files (*.*)|*.bmp;*.jpg;*.jpeg;*.jpe;*.jfif;*.gif;*.tif;*.tiff;*.png;*.ico,*.*";
            // FilterIndex counts from 1. Counting the pairs in the filter above, 8 selects "All
            // Image Files", and this replaces the 7 set in InitializeComponent.
            openFileDialog.FilterIndex = 8;

            // The panel is still empty at this point, so Convert starts disabled.
            EnableControls();
        }

        /// -------------------------------------------------------------------------
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// -------------------------------------------------------------------------
		protected override void Dispose( bool disposing )
		{
			// disposing is true on an explicit Dispose call, and only then is the designer's
			// component container released. The base call runs in both cases.
			if ( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
    #region Windows Form Designer generated code

        /// -------------------------------------------------------------------------
        /// <summary>
        /// Required method for Designer support - do not modify the contents of this 
        /// method with the code editor.
        /// </summary>
        /// -------------------------------------------------------------------------
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormImageConverter));
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			this.statusBarPanelFile = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanelOriginalSize = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanelNewSize = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanelRemainder = new System.Windows.Forms.StatusBarPanel();
			this.RadioButtonSpecified = new System.Windows.Forms.RadioButton();
			this.RadioButtonMaximum = new System.Windows.Forms.RadioButton();
			this.GroupBoxTargetSize = new System.Windows.Forms.GroupBox();
			this.numericUpDownPercentage = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownMaximum = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownSpecifiedHeight = new System.Windows.Forms.NumericUpDown();
			this.labelPercentage = new System.Windows.Forms.Label();
			this.RadioButtonPercentage = new System.Windows.Forms.RadioButton();
			this.labelTimes = new System.Windows.Forms.Label();
			this.numericUpDownSpecifiedWidth = new System.Windows.Forms.NumericUpDown();
			this.LabelTargetPath = new System.Windows.Forms.Label();
			this.ButtonOpen = new System.Windows.Forms.Button();
			this.ButtonBrowseTargetPath = new System.Windows.Forms.Button();
			this.LabelTargetPathValue = new System.Windows.Forms.Label();
			this.panelThumbnails = new System.Windows.Forms.Panel();
			this.ButtonConvert = new System.Windows.Forms.Button();
			this.folderBrowserDialogTargetPath = new System.Windows.Forms.FolderBrowserDialog();
			this.GroupBoxOnConvert = new System.Windows.Forms.GroupBox();
			this.textBoxPrefix = new System.Windows.Forms.TextBox();
			this.RadioButtonUsePrefix = new System.Windows.Forms.RadioButton();
			this.RadioButtonOverwrite = new System.Windows.Forms.RadioButton();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.LabelSourceImages = new System.Windows.Forms.Label();
			this.comboBoxTargetFormat = new System.Windows.Forms.ComboBox();
			this.LabelTargetFormat = new System.Windows.Forms.Label();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.loadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelFile)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelOriginalSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelNewSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelRemainder)).BeginInit();
			this.GroupBoxTargetSize.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPercentage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaximum)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpecifiedHeight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpecifiedWidth)).BeginInit();
			this.GroupBoxOnConvert.SuspendLayout();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// statusBar1
			// 
			this.statusBar1.Location = new System.Drawing.Point(0, 344);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.statusBarPanelFile,
            this.statusBarPanelOriginalSize,
            this.statusBarPanelNewSize,
            this.statusBarPanelRemainder});
			this.statusBar1.ShowPanels = true;
			this.statusBar1.Size = new System.Drawing.Size(592, 22);
			this.statusBar1.TabIndex = 4;
			this.statusBar1.Text = "statusBar";
			// 
			// statusBarPanelFile
			// 
			this.statusBarPanelFile.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.statusBarPanelFile.Name = "statusBarPanelFile";
			this.statusBarPanelFile.Width = 10;
			// 
			// statusBarPanelOriginalSize
			// 
			this.statusBarPanelOriginalSize.Name = "statusBarPanelOriginalSize";
			this.statusBarPanelOriginalSize.Width = 150;
			// 
			// statusBarPanelNewSize
			// 
			this.statusBarPanelNewSize.Name = "statusBarPanelNewSize";
			this.statusBarPanelNewSize.Width = 150;
			// 
			// statusBarPanelRemainder
			// 
			this.statusBarPanelRemainder.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.statusBarPanelRemainder.Name = "statusBarPanelRemainder";
			this.statusBarPanelRemainder.Width = 265;
			// 
			// RadioButtonSpecified
			// 
			this.RadioButtonSpecified.Location = new System.Drawing.Point(8, 16);
			this.RadioButtonSpecified.Name = "RadioButtonSpecified";
			this.RadioButtonSpecified.Size = new System.Drawing.Size(96, 24);
			this.RadioButtonSpecified.TabIndex = 5;
			this.RadioButtonSpecified.Text = "Specified:";
			// 
			// RadioButtonMaximum
			// 
			this.RadioButtonMaximum.Checked = true;
			this.RadioButtonMaximum.Location = new System.Drawing.Point(8, 40);
			this.RadioButtonMaximum.Name = "RadioButtonMaximum";
			this.RadioButtonMaximum.Size = new System.Drawing.Size(100, 24);
			this.RadioButtonMaximum.TabIndex = 6;
			this.RadioButtonMaximum.TabStop = true;
			this.RadioButtonMaximum.Text = "Maximum:";
			// 
			// GroupBoxTargetSize
			// 
			this.GroupBoxTargetSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.GroupBoxTargetSize.Controls.Add(this.numericUpDownPercentage);
			this.GroupBoxTargetSize.Controls.Add(this.numericUpDownMaximum);
			this.GroupBoxTargetSize.Controls.Add(this.numericUpDownSpecifiedHeight);
			this.GroupBoxTargetSize.Controls.Add(this.labelPercentage);
			this.GroupBoxTargetSize.Controls.Add(this.RadioButtonPercentage);
			this.GroupBoxTargetSize.Controls.Add(this.labelTimes);
			this.GroupBoxTargetSize.Controls.Add(this.RadioButtonSpecified);
			this.GroupBoxTargetSize.Controls.Add(this.RadioButtonMaximum);
			this.GroupBoxTargetSize.Controls.Add(this.numericUpDownSpecifiedWidth);
			this.GroupBoxTargetSize.Location = new System.Drawing.Point(327, 60);
			this.GroupBoxTargetSize.Name = "GroupBoxTargetSize";
			this.GroupBoxTargetSize.Size = new System.Drawing.Size(253, 100);
			this.GroupBoxTargetSize.TabIndex = 7;
			this.GroupBoxTargetSize.TabStop = false;
			this.GroupBoxTargetSize.Text = "Target Size";
			// 
			// numericUpDownPercentage
			// 
			this.numericUpDownPercentage.Location = new System.Drawing.Point(110, 68);
			this.numericUpDownPercentage.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
			this.numericUpDownPercentage.Name = "numericUpDownPercentage";
			this.numericUpDownPercentage.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownPercentage.TabIndex = 20;
			this.numericUpDownPercentage.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.numericUpDownPercentage.ValueChanged += new System.EventHandler(this.numericUpDownPercentage_ValueChanged);
			// 
			// numericUpDownMaximum
			// 
			this.numericUpDownMaximum.Location = new System.Drawing.Point(110, 44);
			this.numericUpDownMaximum.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.numericUpDownMaximum.Name = "numericUpDownMaximum";
			this.numericUpDownMaximum.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownMaximum.TabIndex = 19;
			this.numericUpDownMaximum.Value = new decimal(new int[] {
            768,
            0,
            0,
            0});
			this.numericUpDownMaximum.ValueChanged += new System.EventHandler(this.numericUpDownMaximum_ValueChanged);
			// 
			// numericUpDownSpecifiedHeight
			// 
			this.numericUpDownSpecifiedHeight.Location = new System.Drawing.Point(186, 20);
			this.numericUpDownSpecifiedHeight.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.numericUpDownSpecifiedHeight.Name = "numericUpDownSpecifiedHeight";
			this.numericUpDownSpecifiedHeight.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownSpecifiedHeight.TabIndex = 18;
			this.numericUpDownSpecifiedHeight.Value = new decimal(new int[] {
            600,
            0,
            0,
            0});
			this.numericUpDownSpecifiedHeight.ValueChanged += new System.EventHandler(this.numericUpDownSpecifiedHeight_ValueChanged);
			// 
			// labelPercentage
			// 
			this.labelPercentage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelPercentage.Location = new System.Drawing.Point(172, 68);
			this.labelPercentage.Name = "labelPercentage";
			this.labelPercentage.Size = new System.Drawing.Size(8, 23);
			this.labelPercentage.TabIndex = 13;
			this.labelPercentage.Text = "%";
			this.labelPercentage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// RadioButtonPercentage
			// 
			this.RadioButtonPercentage.Location = new System.Drawing.Point(8, 64);
			this.RadioButtonPercentage.Name = "RadioButtonPercentage";
			this.RadioButtonPercentage.Size = new System.Drawing.Size(100, 24);
			this.RadioButtonPercentage.TabIndex = 11;
			this.RadioButtonPercentage.Text = "Percentage:";
			// 
			// labelTimes
			// 
			this.labelTimes.Font = new System.Drawing.Font("Symbol", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelTimes.Location = new System.Drawing.Point(172, 17);
			this.labelTimes.Name = "labelTimes";
			this.labelTimes.Size = new System.Drawing.Size(8, 23);
			this.labelTimes.TabIndex = 9;
			this.labelTimes.Text = "´";
			this.labelTimes.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// numericUpDownSpecifiedWidth
			// 
			this.numericUpDownSpecifiedWidth.Location = new System.Drawing.Point(110, 20);
			this.numericUpDownSpecifiedWidth.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.numericUpDownSpecifiedWidth.Name = "numericUpDownSpecifiedWidth";
			this.numericUpDownSpecifiedWidth.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownSpecifiedWidth.TabIndex = 17;
			this.numericUpDownSpecifiedWidth.Value = new decimal(new int[] {
            800,
            0,
            0,
            0});
			this.numericUpDownSpecifiedWidth.ValueChanged += new System.EventHandler(this.numericUpDownSpecifiedWidth_ValueChanged);
			// 
			// LabelTargetPath
			// 
			this.LabelTargetPath.Location = new System.Drawing.Point(204, 31);
			this.LabelTargetPath.Name = "LabelTargetPath";
			this.LabelTargetPath.Size = new System.Drawing.Size(86, 23);
			this.LabelTargetPath.TabIndex = 10;
			this.LabelTargetPath.Text = "Target path:";
			this.LabelTargetPath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ButtonOpen
			// 
			this.ButtonOpen.Location = new System.Drawing.Point(106, 31);
			this.ButtonOpen.Name = "ButtonOpen";
			this.ButtonOpen.Size = new System.Drawing.Size(75, 23);
			this.ButtonOpen.TabIndex = 11;
			this.ButtonOpen.Text = "Open...";
			this.ButtonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
			// 
			// ButtonBrowseTargetPath
			// 
			this.ButtonBrowseTargetPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ButtonBrowseTargetPath.Location = new System.Drawing.Point(505, 30);
			this.ButtonBrowseTargetPath.Name = "ButtonBrowseTargetPath";
			this.ButtonBrowseTargetPath.Size = new System.Drawing.Size(75, 23);
			this.ButtonBrowseTargetPath.TabIndex = 13;
			this.ButtonBrowseTargetPath.Text = "Browse...";
			this.ButtonBrowseTargetPath.Click += new System.EventHandler(this.buttonBrowseTargetPath_Click);
			// 
			// LabelTargetPathValue
			// 
			this.LabelTargetPathValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.LabelTargetPathValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.LabelTargetPathValue.Location = new System.Drawing.Point(296, 30);
			this.LabelTargetPathValue.Name = "LabelTargetPathValue";
			this.LabelTargetPathValue.Size = new System.Drawing.Size(192, 24);
			this.LabelTargetPathValue.TabIndex = 12;
			this.LabelTargetPathValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelThumbnails
			// 
			this.panelThumbnails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelThumbnails.AutoScroll = true;
			this.panelThumbnails.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelThumbnails.Location = new System.Drawing.Point(12, 60);
			this.panelThumbnails.Name = "panelThumbnails";
			this.panelThumbnails.Size = new System.Drawing.Size(309, 276);
			this.panelThumbnails.TabIndex = 14;
			// 
			// ButtonConvert
			// 
			this.ButtonConvert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ButtonConvert.Location = new System.Drawing.Point(441, 313);
			this.ButtonConvert.Name = "ButtonConvert";
			this.ButtonConvert.Size = new System.Drawing.Size(128, 23);
			this.ButtonConvert.TabIndex = 15;
			this.ButtonConvert.Text = "Convert";
			this.ButtonConvert.Click += new System.EventHandler(this.buttonConvert_Click);
			// 
			// folderBrowserDialogTargetPath
			// 
			this.folderBrowserDialogTargetPath.Description = "Select the folder to which the converted images will be written.";
			// 
			// GroupBoxOnConvert
			// 
			this.GroupBoxOnConvert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.GroupBoxOnConvert.Controls.Add(this.textBoxPrefix);
			this.GroupBoxOnConvert.Controls.Add(this.RadioButtonUsePrefix);
			this.GroupBoxOnConvert.Controls.Add(this.RadioButtonOverwrite);
			this.GroupBoxOnConvert.Location = new System.Drawing.Point(327, 166);
			this.GroupBoxOnConvert.Name = "GroupBoxOnConvert";
			this.GroupBoxOnConvert.Size = new System.Drawing.Size(253, 88);
			this.GroupBoxOnConvert.TabIndex = 17;
			this.GroupBoxOnConvert.TabStop = false;
			this.GroupBoxOnConvert.Text = "On Convert";
			// 
			// textBoxPrefix
			// 
			this.textBoxPrefix.Location = new System.Drawing.Point(88, 51);
			this.textBoxPrefix.Name = "textBoxPrefix";
			this.textBoxPrefix.Size = new System.Drawing.Size(128, 20);
			this.textBoxPrefix.TabIndex = 2;
			this.textBoxPrefix.Text = "image_";
			this.textBoxPrefix.TextChanged += new System.EventHandler(this.textBoxPrefix_TextChanged);
			// 
			// RadioButtonUsePrefix
			// 
			this.RadioButtonUsePrefix.Checked = true;
			this.RadioButtonUsePrefix.Location = new System.Drawing.Point(8, 48);
			this.RadioButtonUsePrefix.Name = "RadioButtonUsePrefix";
			this.RadioButtonUsePrefix.Size = new System.Drawing.Size(80, 24);
			this.RadioButtonUsePrefix.TabIndex = 1;
			this.RadioButtonUsePrefix.TabStop = true;
			this.RadioButtonUsePrefix.Text = "Use prefix:";
			this.RadioButtonUsePrefix.CheckedChanged += new System.EventHandler(this.radioButtonUsePrefix_CheckedChanged);
			// 
			// RadioButtonOverwrite
			// 
			this.RadioButtonOverwrite.Location = new System.Drawing.Point(8, 24);
			this.RadioButtonOverwrite.Name = "RadioButtonOverwrite";
			this.RadioButtonOverwrite.Size = new System.Drawing.Size(239, 24);
			this.RadioButtonOverwrite.TabIndex = 0;
			this.RadioButtonOverwrite.Text = "Same name, overwrite existing files";
			this.RadioButtonOverwrite.CheckedChanged += new System.EventHandler(this.radioButtonOverwrite_CheckedChanged);
			// 
			// openFileDialog
			// 
			this.openFileDialog.FilterIndex = 7;
			this.openFileDialog.Multiselect = true;
			// 
			// LabelSourceImages
			// 
			this.LabelSourceImages.Location = new System.Drawing.Point(12, 34);
			this.LabelSourceImages.Name = "LabelSourceImages";
			this.LabelSourceImages.Size = new System.Drawing.Size(88, 23);
			this.LabelSourceImages.TabIndex = 19;
			this.LabelSourceImages.Text = "Source Images:";
			this.LabelSourceImages.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboBoxTargetFormat
			// 
			this.comboBoxTargetFormat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxTargetFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTargetFormat.Location = new System.Drawing.Point(441, 269);
			this.comboBoxTargetFormat.Name = "comboBoxTargetFormat";
			this.comboBoxTargetFormat.Size = new System.Drawing.Size(128, 21);
			this.comboBoxTargetFormat.TabIndex = 20;
			// 
			// LabelTargetFormat
			// 
			this.LabelTargetFormat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.LabelTargetFormat.Location = new System.Drawing.Point(327, 269);
			this.LabelTargetFormat.Name = "LabelTargetFormat";
			this.LabelTargetFormat.Size = new System.Drawing.Size(108, 23);
			this.LabelTargetFormat.TabIndex = 21;
			this.LabelTargetFormat.Text = "Target Format:";
			this.LabelTargetFormat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(592, 24);
			this.menuStrip1.TabIndex = 22;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.exitToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
			this.fileToolStripMenuItem.Text = "&File";
			// 
			// loadToolStripMenuItem
			// 
			this.loadToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.folder;
			this.loadToolStripMenuItem.Name = "loadToolStripMenuItem";
			this.loadToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
			this.loadToolStripMenuItem.Text = "&Load";
			this.loadToolStripMenuItem.Click += new System.EventHandler(this.loadToolStripMenuItem_Click);
			// 
			// saveToolStripMenuItem
			// 
			this.saveToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.disk_blue;
			this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
			this.saveToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
			this.saveToolStripMenuItem.Text = "&Save";
			// 
			// saveAsToolStripMenuItem
			// 
			this.saveAsToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.disk_blue;
			this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
			this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
			this.saveAsToolStripMenuItem.Text = "&Save as";
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
			this.exitToolStripMenuItem.Text = "&Exit";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// editToolStripMenuItem
			// 
			this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem});
			this.editToolStripMenuItem.Name = "editToolStripMenuItem";
			this.editToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
			this.editToolStripMenuItem.Text = "&Edit";
			// 
			// copyToolStripMenuItem
			// 
			this.copyToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.copy;
			this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
			this.copyToolStripMenuItem.Size = new System.Drawing.Size(102, 22);
			this.copyToolStripMenuItem.Text = "&Copy";
			this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
			// 
			// pasteToolStripMenuItem
			// 
			this.pasteToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.paste;
			this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
			this.pasteToolStripMenuItem.Size = new System.Drawing.Size(102, 22);
			this.pasteToolStripMenuItem.Text = "&Paste";
			this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
			// 
			// FormImageConverter
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(592, 366);
			this.Controls.Add(this.LabelTargetFormat);
			this.Controls.Add(this.comboBoxTargetFormat);
			this.Controls.Add(this.LabelSourceImages);
			this.Controls.Add(this.GroupBoxOnConvert);
			this.Controls.Add(this.ButtonConvert);
			this.Controls.Add(this.ButtonBrowseTargetPath);
			this.Controls.Add(this.ButtonOpen);
			this.Controls.Add(this.LabelTargetPath);
			this.Controls.Add(this.GroupBoxTargetSize);
			this.Controls.Add(this.statusBar1);
			this.Controls.Add(this.panelThumbnails);
			this.Controls.Add(this.LabelTargetPathValue);
			this.Controls.Add(this.menuStrip1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "FormImageConverter";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Image converter and resizer";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormResizer_Closing);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelFile)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelOriginalSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelNewSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelRemainder)).EndInit();
			this.GroupBoxTargetSize.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPercentage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaximum)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpecifiedHeight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpecifiedWidth)).EndInit();
			this.GroupBoxOnConvert.ResumeLayout(false);
			this.GroupBoxOnConvert.PerformLayout();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

        /// -------------------------------------------------------------------------
        /// <summary>
        /// Sets the language.
        /// </summary>
        /// -------------------------------------------------------------------------
        private void Language()
        {
            // Properties.Resources looks strings up by the current UI culture, so setting it here
            // decides the language of every text assigned below.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(Belderen.Imaging.Config.Globalization.Culture.Name);
            this.Text = Belderen.Imaging.Properties.Resources.Dialog_ImageConverter;
            fileToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_File;
            loadToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Open;
            saveToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Save;
            saveAsToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_SaveAs;
            exitToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Exit;
            editToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Edit;
            copyToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Copy;
            pasteToolStripMenuItem.Text = Belderen.Imaging.Properties.Resources.Menu_Paste;
            // The menu text carries an ampersand as an access-key marker, and it is removed before
            // the same string is used as the button text.
            ButtonOpen.Text = Belderen.Imaging.Properties.Resources.Menu_Open.Replace("&", "");
            LabelSourceImages.Text = Belderen.Imaging.Properties.Resources.Label_SourceImage;
            LabelTargetPath.Text = Belderen.Imaging.Properties.Resources.Label_TargetPath;
            ButtonBrowseTargetPath.Text = Belderen.Imaging.Properties.Resources.Button_Browse;
            GroupBoxTargetSize.Text = Belderen.Imaging.Properties.Resources.Button_GroupBrowse;
            RadioButtonSpecified.Text = Belderen.Imaging.Properties.Resources.Label_Specified;
            RadioButtonMaximum.Text = Belderen.Imaging.Properties.Resources.Label_Maximum;
            RadioButtonPercentage.Text = Belderen.Imaging.Properties.Resources.Label_Percentage;
            GroupBoxOnConvert.Text = Belderen.Imaging.Properties.Resources.Label_OnConvert;
            RadioButtonOverwrite.Text = Belderen.Imaging.Properties.Resources.Label_Overwrite;
            RadioButtonUsePrefix.Text = Belderen.Imaging.Properties.Resources.Label_UsePrefix;
            LabelTargetFormat.Text = Belderen.Imaging.Properties.Resources.Label_TargetFormat;
            ButtonConvert.Text = Belderen.Imaging.Properties.Resources.Button_Convert;
        }

        /// -------------------------------------------------------------------------
        /// <summary>
        /// Enables or disables the controls.
        /// </summary>
        /// -------------------------------------------------------------------------
        private void EnableControls()
        {
            // Convert needs three things: no run in progress, at least one thumbnail, and a target
            // path that is not blank. A path of only spaces trims to "" and leaves the button
            // disabled.
            ButtonConvert.Enabled = !_converting && 
                panelThumbnails.Controls.Count > 0 &&
                LabelTargetPathValue.Text.Trim() != "";

            // Every input that ConvertImageFiles reads is disabled during a run, so those values
            // cannot change mid-run. The Exit menu item is not disabled, so it can still reach
            // CloseForm.
            ButtonBrowseTargetPath.Enabled = !_converting;
            ButtonOpen.Enabled = !_converting;
            loadToolStripMenuItem.Enabled = !_converting;
            GroupBoxOnConvert.Enabled = !_converting;
            GroupBoxTargetSize.Enabled = !_converting;
            comboBoxTargetFormat.Enabled = !_converting;
        }

        /// -------------------------------------------------------------------------
        /// <summary>
        /// Gets the extension for the selected image format.
        /// </summary>
        /// -------------------------------------------------------------------------
        private string GetExtension()
        {
            // The cast needs SelectedItem to hold a TargetImageFormat. The constructor selects
            // JPEG, and the list's DropDownList style allows no free text.
            switch ((TargetImageFormat)comboBoxTargetFormat.SelectedItem)
            {
                case TargetImageFormat.Bitmap:
                    return ".bmp";
                case TargetImageFormat.JPEG:
                    return ".jpg";
                case TargetImageFormat.GIF:
                    return ".gif";
                case TargetImageFormat.TIFF:
                    return ".tif";
                case TargetImageFormat.PNG:
                    return ".png";
                case TargetImageFormat.Icon:
                    return ".ico";
                case TargetImageFormat.EnhancedMetaFile:
                    return ".emf";
            }

            // Any enum value not listed above falls back to .jpg, the same default GetImageFormat
            // uses, so the name and the encoding still agree.
            return ".jpg";
        }

        /// -------------------------------------------------------------------------
        /// <summary>
        /// Gets the image format for the selected file format.
        /// </summary>
        /// -------------------------------------------------------------------------
        private System.Drawing.Imaging.ImageFormat GetImageFormat()
        {
            // This must map each enum value the same way GetExtension does, or a file's extension
            // would not match the format it is written in.
            switch ((TargetImageFormat)comboBoxTargetFormat.SelectedItem)
            {
                case TargetImageFormat.Bitmap:
                    return System.Drawing.Imaging.ImageFormat.Bmp;
                case TargetImageFormat.JPEG:
                    return System.Drawing.Imaging.ImageFormat.Jpeg;
                case TargetImageFormat.GIF:
                    return System.Drawing.Imaging.ImageFormat.Gif;
                case TargetImageFormat.TIFF:
                    return System.Drawing.Imaging.ImageFormat.Tiff;
                case TargetImageFormat.PNG:
                    return System.Drawing.Imaging.ImageFormat.Png;
                case TargetImageFormat.Icon:
                    return System.Drawing.Imaging.ImageFormat.Icon;
                case TargetImageFormat.EnhancedMetaFile:
                    return System.Drawing.Imaging.ImageFormat.Emf;
            }

            return System.Drawing.Imaging.ImageFormat.Jpeg;
        }

        /// -------------------------------------------------------------------------
        /// <summary>
        /// Determines the target size.
        /// </summary>
        /// <param name="image">The image.</param>
        /// -------------------------------------------------------------------------
        private System.Drawing.Size DetermineTargetSize(System.Drawing.Image image)
        {
            // The result starts as the original size and is returned unchanged if no mode below
            // changes it.
            int width = image.Width;
            int height = image.Height;

            // The two boxes describe a landscape size, and their values are swapped for portrait
            // or square images. With boxes of 800 and 600, a 1000×1500 image gets 600×800. The
            // image's own aspect ratio is not kept.
            if (RadioButtonSpecified.Checked)
            {
                // if the image is landscape the orientation of the specified size is also landscape, if 
                // the image is portrait or square the orientation is also portrait or square
                if (image.Width > image.Height)
                {
                    width = (int)numericUpDownSpecifiedWidth.Value;
                    height = (int)numericUpDownSpecifiedHeight.Value;
                }
                else
                {
                    width = (int)numericUpDownSpecifiedHeight.Value;
                    height = (int)numericUpDownSpecifiedWidth.Value;
                }
            }
            // Each side is scaled by the percentage and truncated when cast to int. At 50, a
            // 1024×768 image gives 512×384; at 33 it gives 337×253.
            if (RadioButtonPercentage.Checked)
            {
                width = (int)((decimal)image.Width * numericUpDownPercentage.Value / 100);
                height = (int)((decimal)image.Height * numericUpDownPercentage.Value / 100);
            }
            // Images already within the limit keep their size. Otherwise the longer side becomes
            // the limit and the other side is scaled to match. With a limit of 768, 2048×1536
            // gives 768×576 (1536×768/2048), and a square 1000×1000 takes the else branch and
            // gives 768×768.
            if (RadioButtonMaximum.Checked)
            {
                if (image.Width > numericUpDownMaximum.Value || image.Height > numericUpDownMaximum.Value)
                {
                    if (image.Width > image.Height)
                    {
                        width = (int)numericUpDownMaximum.Value;
                        height = (int)((decimal)image.Height * numericUpDownMaximum.Value / image.Width);
                    }
                    else
                    {
                        width = (int)((decimal)image.Width * numericUpDownMaximum.Value / image.Height);
                        height = (int)numericUpDownMaximum.Value;
                    }
                }
            }

            return new Size(width, height);
        }

        /// -------------------------------------------------------------------------
        /// <summary>
        /// Displays the image info. This method is called when converting the images.
        /// </summary>
        /// <param name="thumbnail">The thumbnail.</param>
        /// <param name="targetFile">The target file.</param>
        /// <param name="toSize">The size.</param>
        /// -------------------------------------------------------------------------
        private void DisplayImageInfo(Thumbnail thumbnail, string targetFile, Size toSize) 
		{
			// Called through Invoke after the file has been saved, so it runs on the UI thread
			// while the worker waits.
			statusBarPanelFile.Text = targetFile;
			statusBarPanelOriginalSize.Text = string.Format("original size: {0} x {1}", thumbnail.Image.Size.Width, thumbnail.Image.Size.Height);
			statusBarPanelNewSize.Text      = string.Format("converted to: {0} x {1}", toSize.Width, toSize.Height);
			// ConvertImageFiles resets every thumbnail to false before a run, so a true here marks
			// one converted during the current run.
			thumbnail.Handled = true;
		}

        /// -------------------------------------------------------------------------
        /// <summary>
        /// Displays the thumbnails.
        /// </summary>
        /// -------------------------------------------------------------------------
        private void DisplayThumbnails()
        {
            // first clear the panel
            while (panelThumbnails.Controls.Count > 0)
            {
                // Each pass takes the first child until the panel is empty, disposing each old
                // thumbnail before the new ones are built.
                Thumbnail t = panelThumbnails.Controls[0] as Thumbnail;
                t.Dispose();
                panelThumbnails.Controls.Remove(t);
            }

            // A value of -1 means the row width is not yet known. It is set from the first
            // thumbnail that loads, because files that fail are skipped.
            int thumbnailsPerRow = -1;

            // now add a thumbnail for each filename
            foreach (string filename in openFileDialog.FileNames)
            {
                Thumbnail t = null;
                
                // some image formats are not supported. The only way we know is by an exception
                try
                {
                    // Any exception other than OutOfMemoryException is not caught here and leaves
                    // DisplayThumbnails, stopping the rest of the list.
                    t = new Thumbnail(filename);
                }
                catch (OutOfMemoryException)
                {
                    // the picture was an unsupported format
                    t = null;
                    // continue with the next image
                    continue;
                }

                // This uses the first thumbnail's width for every row, so all thumbnails are taken
                // to be the same size. For example, a 309-pixel panel and 100-pixel thumbnails
                // give 3 per row.
                if (thumbnailsPerRow < 0)
                {
                    // remember how many thumbails can be placed on a single row
                    thumbnailsPerRow = panelThumbnails.Width / t.Width;
                }
                
                // set the positon
                t.Left = _margin + (t.Width + _margin) * (panelThumbnails.Controls.Count % thumbnailsPerRow);
                // The count of children already added is the new thumbnail's index. With 3 per
                // row, a margin of 5 and 100×100 thumbnails, the fourth one (index 3) goes to Left
                // 5+105×0=5 and Top 5+105×1=110.
                t.Top = _margin + (t.Height + _margin) * (panelThumbnails.Controls.Count / thumbnailsPerRow);
                // and add it to the panel.
                panelThumbnails.Controls.Add(t);
            }
        }

        /// -------------------------------------------------------------------------
        /// <summary>
        /// Converts the image files.
        /// </summary>
        /// -------------------------------------------------------------------------
		private void ConvertImageFiles() 
		{
            // This runs on the worker thread, and the cross-thread setting from the constructor
            // lets it change Cursor and the controls' enabled state.
            Cursor = Cursors.WaitCursor;
            _converting = true;
            EnableControls();

            try
            {
                // One counter serves the whole run, so prefixed names keep rising from image to
                // image and are never reset.
                int fileNameNumber = 1;

                // Clears Handled on all thumbnails first, so after the run only those
                // DisplayImageInfo reached are marked.
                foreach (Thumbnail thumbnail in panelThumbnails.Controls)
                {
                    thumbnail.Handled = false;
                }

                // The format is read once per run. The target size, prefix, path and naming choice
                // are read again for each image.
                string extension = GetExtension();
                System.Drawing.Imaging.ImageFormat imageFormat = GetImageFormat();

                foreach (Thumbnail thumbnail in panelThumbnails.Controls)
                {
                    string sourceFilename = Path.GetFileName(thumbnail.FilePath);
                    string targetFile;

                    if (RadioButtonUsePrefix.Checked)
                    {
                        // The name is the prefix, the number padded to at least four digits, and
                        // the extension. The default prefix and number 1 give image_0001.jpg, and
                        // numbers past 9999 simply get longer.
                        targetFile = Path.Combine(LabelTargetPathValue.Text,
                             textBoxPrefix.Text + fileNameNumber.ToString("0000") + extension);

                        // Prefix mode never writes over an existing file. If image_0001 and
                        // image_0002 exist, the first image becomes image_0003. The next image
                        // starts at 3, finds it now taken and moves on to 0004.
                        while (File.Exists(targetFile))
                        {
                            fileNameNumber++;
                            targetFile = Path.Combine(LabelTargetPathValue.Text,
                                textBoxPrefix.Text + fileNameNumber.ToString("0000") + extension);
                        }
                    }
                    else
                    {
                        // Overwrite mode keeps the source's base name and swaps the extension.
                        // Sources a.png and a.bmp converted to JPEG both become a.jpg, and the
                        // later one replaces the earlier.
                        targetFile = Path.Combine(LabelTargetPathValue.Text, Path.GetFileNameWithoutExtension(sourceFilename) + extension);
                    }

                    try
                    {
                        // DetermineTargetSize sits outside the inner try, so a failure there is
                        // caught by the outer catch and only this image is skipped.
                        Size    toSize      = DetermineTargetSize(thumbnail.Image);
                        System.Drawing.Image    toImage     = null;

                        try
                        {
                            // The Bitmap(Image, Size) constructor draws the thumbnail's image
                            // scaled to toSize into a new bitmap.
                            toImage     = new System.Drawing.Bitmap(thumbnail.Image, toSize);

                            // ImageFileWriter.Save receives the format chosen together with the
                            // extension above, so the two match.
                            ImageFileWriter.Save(toImage, targetFile, imageFormat);

                            // Invoke waits until DisplayImageInfo has run on the UI thread, so the
                            // status bar shows each file as it is saved.
                            this.Invoke(_imageInfoDelegate, new object[] {thumbnail, targetFile, toSize});

                            toImage.Dispose();
                        }
                        catch (ThreadAbortException e)
                        {
                            // A ThreadAbortException from CloseForm is thrown again so the
                            // catch-all below does not treat it as a single failed image. It
                            // climbs out to the outer handler and the finally block.
                            throw e;
                        }
                        catch
                        {
                            // an error occured during the convert/save process of this specific image.
                            // let the user view all other picures converted without any disruption
                        }
                    }
                    catch (ThreadAbortException e)
                    {
                        // At this level too, only an abort leaves the loop, while any other
                        // exception only skips the current image.
                        throw e;
                    }
                    catch
                    {
                        // an exception occured this specific image process
                        // let the user view all other picures converted without any disruption
                    }              
                }
            }
            catch
            {
                // an exception occurs when not all images are completed. don't show it to the user. just
                // show the thread has ended an let the user view all other picures converted without any disruption
            }
            finally
            {
                // The finally block also runs after an abort. It clears _converting and re-enables
                // the controls, after which a second close request can close the form.
                Cursor = Cursors.Default;
                _converting = false;
                EnableControls();
            }
		}

        /// -------------------------------------------------------------------------
        /// <summary>
        /// Loads the image.
        /// </summary>
        /// -------------------------------------------------------------------------
        private void LoadImage()
        {
            // If the dialog is cancelled, the current selection and thumbnails stay as they were.
            if (openFileDialog.ShowDialog().Equals(DialogResult.OK))
            {
                // if the target path is not set, use the first files path as default
                if (LabelTargetPathValue.Text.Trim().Equals(""))
                {
                    // Only a blank target path is filled, with the folder of the first selected
                    // file. A path the user has already set is kept.
                    LabelTargetPathValue.Text = Path.GetDirectoryName(openFileDialog.FileNames[0]);
                }

                // now display all selected images
                DisplayThumbnails();
            }
            // Runs whether or not the dialog was confirmed, so the button states always match the
            // panel and the path.
            EnableControls();
        }

        #region Event handlers

        /// -------------------------------------------------------------------------
        /// <summary>
        /// Handles the Click event of the exitToolStripMenuItem control.
        /// </summary>
        /// -------------------------------------------------------------------------
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CloseForm();
        }

        /// -------------------------------------------------------------------------
        /// <summary>
        /// Handles the Click event of the buttonOpen control.
        /// </summary>
        /// -------------------------------------------------------------------------
        private void buttonOpen_Click(object sender, System.EventArgs e)
        {
            LoadImage();
        }

        /// -------------------------------------------------------------------------
        /// <summary>
        /// Handles the Click event of the buttonBrowseTargetPath control.
        /// </summary>
        /// -------------------------------------------------------------------------
        private void buttonBrowseTargetPath_Click(object sender, System.EventArgs e)
        {
            // The folder browser opens at the current target path.
            folderBrowserDialogTargetPath.SelectedPath = LabelTargetPathValue.Text;
            if (folderBrowserDialogTargetPath.ShowDialog().Equals(DialogResult.OK))
            {
                LabelTargetPathValue.Text = folderBrowserDialogTargetPath.SelectedPath;
                // The new path can be the one thing that enables Convert, so the button states are
                // checked again.
                EnableControls();
            }
        }

        /// -------------------------------------------------------------------------
        /// <summary>
        /// Handles the Click event of the buttonConvert control.
        /// </summary>
        /// -------------------------------------------------------------------------
        private void buttonConvert_Click(object sender, System.EventArgs e)
        {
            // Each click starts a new thread. EnableControls, called at the start of
            // ConvertImageFiles, then disables Convert until the run ends.
            _convertThread = new Thread(new ThreadStart(ConvertImageFiles));
            _convertThread.Start();
        }

        /// -------------------------------------------------------------------------
        /// <summary>
        /// Handles the Click event of the buttonClose control.
        /// </summary>
        /// -------------------------------------------------------------------------
        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            // Uses the same abort-or-close logic as the Exit menu item.
            CloseForm();
        }

        /// -------------------------------------------------------------------------
        /// <summary>
        /// Aborts a running conversion, or closes the form when idle.
        /// </summary>
        /// -------------------------------------------------------------------------
        private void CloseForm()
        {
            // While converting, the first request only aborts the worker and the form stays open.
            // Once the finally block in ConvertImageFiles has cleared _converting, another request
            // closes it.
            if (_converting)
            {
                _convertThread.Abort();
            }
            else
            {
                this.Close();
            }
        }

        /// -------------------------------------------------------------------------
        /// <summary>
        /// Prevents closing the form while converting.
        /// </summary>
        /// -------------------------------------------------------------------------
        private void FormResizer_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancels any close while a run is in progress, including closes that do not go
            // through CloseForm, such as the window's own close box.
            e.Cancel = _converting;
        }

        /// -------------------------------------------------------------------------
        /// <summary>
        /// Handles the ValueChanged event of the numericUpDownSpecifiedWidth control.
        /// </summary>
        /// -------------------------------------------------------------------------
        private void numericUpDownSpecifiedWidth_ValueChanged(object sender, System.EventArgs e)
        {
            // Changing a value selects its mode, so DetermineTargetSize uses what was just edited.
            // InitializeComponent sets the start values before attaching this handler, so the
            // defaults do not change the mode.
            RadioButtonSpecified.Checked = true;
        }

        /// -------------------------------------------------------------------------
        /// <summary>
        /// Handles the ValueChanged event of the numericUpDownSpecifiedHeight control.
        /// </summary>
        /// -------------------------------------------------------------------------
        private void numericUpDownSpecifiedHeight_ValueChanged(object sender, System.EventArgs e)
        {
            // Either box of the specified size selects that mode, like the width box.
            RadioButtonSpecified.Checked = true;
        }

        /// -------------------------------------------------------------------------
        /// <summary>
        /// Handles the ValueChanged event of the numericUpDownMaximum control.
        /// </summary>
        /// -------------------------------------------------------------------------
        private void numericUpDownMaximum_ValueChanged(object sender, System.EventArgs e)
        {
            // Editing the limit selects the maximum mode.
            RadioButtonMaximum.Checked = true;
        }

        /// -------------------------------------------------------------------------
        /// <summary>
        /// Handles the ValueChanged event of the numericUpDownPercentage control.
        /// </summary>
        /// -------------------------------------------------------------------------
        private void numericUpDownPercentage_ValueChanged(object sender, System.EventArgs e)
        {
            // Editing the percentage selects the percentage mode.
            RadioButtonPercentage.Checked = true;
        }

        /// -------------------------------------------------------------------------
        /// <summary>
        /// Handles the CheckedChanged event of the radioButtonOverwrite control.
        /// </summary>
        /// -------------------------------------------------------------------------
        private void radioButtonOverwrite_CheckedChanged(object sender, System.EventArgs e)
        {
            // Refreshes the control states when the naming choice changes.
            EnableControls();
        }

        /// -------------------------------------------------------------------------
        /// <summary>
        /// Handles the CheckedChanged event of the radioButtonUsePrefix control.
        /// </summary>
        /// -------------------------------------------------------------------------
        private void radioButtonUsePrefix_CheckedChanged(object sender, System.EventArgs e)
        {
            // Refreshes the control states when the naming choice changes.
            EnableControls();
        }

        /// -------------------------------------------------------------------------
        /// <summary>
        /// Handles the textChanged event of the textBoxPrefix control.
        /// </summary>
        /// -------------------------------------------------------------------------
        private void textBoxPrefix_TextChanged(object sender, System.EventArgs e)
        {
            // Typing a prefix selects prefix naming. The default text is set in
            // InitializeComponent before this handler is attached, so it does not fire at startup.
            RadioButtonUsePrefix.Checked = true;
            EnableControls();
        }
#endregion
      
        /// <summary>
        /// Does the same as the Open button.
        /// </summary>
        private void loadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LoadImage();
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
  }
