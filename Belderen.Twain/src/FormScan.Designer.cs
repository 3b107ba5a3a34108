using System.Windows.Forms;
using Belderen.Twain.TwainLib;
using Belderen.Imaging.MultiImageViewer;
using Belderen.ScalablePictureBox;

namespace Belderen.Twain
{
    partial class FormScan
    {
        private readonly System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            ReleaseScanning();

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormScan));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.printToolStripMenuItemPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.printPreviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.twainToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scanWithGUIToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imagesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.versionHistoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonOpen = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSaveImage = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonTwain = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonTwainGUI = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonTwainSettings = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonSettings = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonClear = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonPrintPreview = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonCopyStation = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonUndo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonFlipHorizontal = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonFlipVertical = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonInvert = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonGreyscale = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonBrightness = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonContrast = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDeskew = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonTurnRight = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonTurnLeft = new System.Windows.Forms.ToolStripButton();
            this.tbarImageSize = new System.Windows.Forms.TrackBar();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.sbpStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.scalablePictureBox1 = new ScalablePictureBox2();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.scrollBar = new Belderen.Imaging.MultiImageViewer.MyVScrollBar();
            this.pnlImages = new Belderen.Imaging.MultiImageViewer.Viewer();
            this.LabelRotateImage = new System.Windows.Forms.Label();
            this.angle = new System.Windows.Forms.NumericUpDown();
            this.twainControl1 = new Belderen.Twain.TwainLib.TwainControl();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.tbarImageSize.BeginInit();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.angle.BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.twainToolStripMenuItem,
            this.imagesToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(621, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.toolStripSeparator2,
            this.saveToolStripMenuItem,
            this.toolStripSeparator1,
            this.printToolStripMenuItemPrint,
            this.printPreviewToolStripMenuItem,
            this.toolStripSeparator7,
            this.closeToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Image = global::Belderen.Twain.Properties.Resources.folder_new;
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.openToolStripMenuItem.Text = "Open";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(140, 6);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Image = global::Belderen.Twain.Properties.Resources.disk_blue;
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.saveToolStripMenuItem.Text = "&Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(140, 6);
            // 
            // printToolStripMenuItemPrint
            // 
            this.printToolStripMenuItemPrint.Image = global::Belderen.Twain.Properties.Resources.printer;
            this.printToolStripMenuItemPrint.Name = "printToolStripMenuItemPrint";
            this.printToolStripMenuItemPrint.Size = new System.Drawing.Size(143, 22);
            this.printToolStripMenuItemPrint.Text = "Print";
            this.printToolStripMenuItemPrint.Click += new System.EventHandler(this.printToolStripMenuItemPrint_Click);
            // 
            // printPreviewToolStripMenuItem
            // 
            this.printPreviewToolStripMenuItem.Image = global::Belderen.Twain.Properties.Resources.printer_view;
            this.printPreviewToolStripMenuItem.Name = "printPreviewToolStripMenuItem";
            this.printPreviewToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.printPreviewToolStripMenuItem.Text = "Print preview";
            this.printPreviewToolStripMenuItem.Click += new System.EventHandler(this.printPreviewToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(140, 6);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.closeToolStripMenuItem.Text = "&Close";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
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
            this.copyToolStripMenuItem.Image = global::Belderen.Twain.Properties.Resources.copy;
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(102, 22);
            this.copyToolStripMenuItem.Text = "&Copy";
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Image = global::Belderen.Twain.Properties.Resources.paste;
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(102, 22);
            this.pasteToolStripMenuItem.Text = "&Paste";
            // 
            // twainToolStripMenuItem
            // 
            this.twainToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.scanToolStripMenuItem,
            this.scanWithGUIToolStripMenuItem,
            this.settingsToolStripMenuItem});
            this.twainToolStripMenuItem.Name = "twainToolStripMenuItem";
            this.twainToolStripMenuItem.Size = new System.Drawing.Size(51, 20);
            this.twainToolStripMenuItem.Text = "&Twain";
            // 
            // scanToolStripMenuItem
            // 
            this.scanToolStripMenuItem.Image = global::Belderen.Twain.Properties.Resources.scanner1;
            this.scanToolStripMenuItem.Name = "scanToolStripMenuItem";
            this.scanToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.scanToolStripMenuItem.Text = "&Scan";
            this.scanToolStripMenuItem.Click += new System.EventHandler(this.scanToolStripMenuItem_Click);
            // 
            // scanWithGUIToolStripMenuItem
            // 
            this.scanWithGUIToolStripMenuItem.Image = global::Belderen.Twain.Properties.Resources.scanner1;
            this.scanWithGUIToolStripMenuItem.Name = "scanWithGUIToolStripMenuItem";
            this.scanWithGUIToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.scanWithGUIToolStripMenuItem.Text = "Scan with GUI";
            this.scanWithGUIToolStripMenuItem.Click += new System.EventHandler(this.scanWithGUIToolStripMenuItem_Click);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.Image = global::Belderen.Twain.Properties.Resources.wrench;
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.settingsToolStripMenuItem.Text = "Scan source";
            this.settingsToolStripMenuItem.Click += new System.EventHandler(this.settingsToolStripMenuItem_Click);
            // 
            // imagesToolStripMenuItem
            // 
            this.imagesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.refreshToolStripMenuItem,
            this.clearViewToolStripMenuItem});
            this.imagesToolStripMenuItem.Name = "imagesToolStripMenuItem";
            this.imagesToolStripMenuItem.Size = new System.Drawing.Size(57, 20);
            this.imagesToolStripMenuItem.Text = "&Images";
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Image = global::Belderen.Twain.Properties.Resources.refresh;
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.Size = new System.Drawing.Size(113, 22);
            this.refreshToolStripMenuItem.Text = "&Refresh";
            this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
            // 
            // clearViewToolStripMenuItem
            // 
            this.clearViewToolStripMenuItem.Image = global::Belderen.Twain.Properties.Resources.delete;
            this.clearViewToolStripMenuItem.Name = "clearViewToolStripMenuItem";
            this.clearViewToolStripMenuItem.Size = new System.Drawing.Size(113, 22);
            this.clearViewToolStripMenuItem.Text = "&Clear";
            this.clearViewToolStripMenuItem.Click += new System.EventHandler(this.clearViewToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.settingsToolStripMenuItem1});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            this.toolsToolStripMenuItem.Text = "Tools";
            // 
            // settingsToolStripMenuItem1
            // 
            this.settingsToolStripMenuItem1.Image = global::Belderen.Twain.Properties.Resources.index;
            this.settingsToolStripMenuItem1.Name = "settingsToolStripMenuItem1";
            this.settingsToolStripMenuItem1.Size = new System.Drawing.Size(116, 22);
            this.settingsToolStripMenuItem1.Text = "&Settings";
            this.settingsToolStripMenuItem1.Click += new System.EventHandler(this.settingsToolStripMenuItem1_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.versionHistoryToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // versionHistoryToolStripMenuItem
            // 
            this.versionHistoryToolStripMenuItem.Image = global::Belderen.Twain.Properties.Resources.about;
            this.versionHistoryToolStripMenuItem.Name = "versionHistoryToolStripMenuItem";
            this.versionHistoryToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.versionHistoryToolStripMenuItem.Text = "Version history";
            this.versionHistoryToolStripMenuItem.Click += new System.EventHandler(this.versionHistoryToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Image = global::Belderen.Twain.Properties.Resources.about;
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.aboutToolStripMenuItem.Text = "&About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonOpen,
            this.toolStripButtonSaveImage,
            this.toolStripSeparator3,
            this.toolStripButtonTwain,
            this.toolStripButtonTwainGUI,
            this.toolStripButtonTwainSettings,
            this.toolStripSeparator4,
            this.toolStripButtonSettings,
            this.toolStripButtonClear,
            this.toolStripButtonRefresh,
            this.toolStripSeparator5,
            this.toolStripButtonPrintPreview,
            this.toolStripButtonPrint,
            this.toolStripButtonCopyStation,
            this.toolStripSeparator8,
            this.toolStripButtonUndo,
            this.toolStripSeparator9,
            this.toolStripButtonFlipHorizontal,
            this.toolStripButtonFlipVertical,
            this.toolStripSeparator10,
            this.toolStripButtonInvert,
            this.toolStripButtonGreyscale,
            this.toolStripButtonBrightness,
            this.toolStripButtonContrast,
            this.toolStripButtonDeskew,
            this.toolStripButtonTurnRight,
            this.toolStripButtonTurnLeft});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(621, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButtonOpen
            // 
            this.toolStripButtonOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonOpen.Image = global::Belderen.Twain.Properties.Resources.folder_new;
            this.toolStripButtonOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonOpen.Name = "toolStripButtonOpen";
            this.toolStripButtonOpen.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonOpen.ToolTipText = "Open files";
            this.toolStripButtonOpen.Click += new System.EventHandler(this.toolStripButtonOpen_Click);
            // 
            // toolStripButtonSaveImage
            // 
            this.toolStripButtonSaveImage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSaveImage.Image = global::Belderen.Twain.Properties.Resources.disk_blue;
            this.toolStripButtonSaveImage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSaveImage.Name = "toolStripButtonSaveImage";
            this.toolStripButtonSaveImage.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonSaveImage.ToolTipText = "Save Image";
            this.toolStripButtonSaveImage.Click += new System.EventHandler(this.toolStripButtonSaveImage_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonTwain
            // 
            this.toolStripButtonTwain.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonTwain.Image = global::Belderen.Twain.Properties.Resources.scanner1;
            this.toolStripButtonTwain.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonTwain.Name = "toolStripButtonTwain";
            this.toolStripButtonTwain.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonTwain.ToolTipText = "Scan with Twain";
            this.toolStripButtonTwain.Click += new System.EventHandler(this.toolStripButtonTwain_Click);
            // 
            // toolStripButtonTwainGUI
            // 
            this.toolStripButtonTwainGUI.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonTwainGUI.Image = global::Belderen.Twain.Properties.Resources.scanner1;
            this.toolStripButtonTwainGUI.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonTwainGUI.Name = "toolStripButtonTwainGUI";
            this.toolStripButtonTwainGUI.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonTwainGUI.ToolTipText = "Scan with Twain GUI";
            this.toolStripButtonTwainGUI.Click += new System.EventHandler(this.toolStripButtonTwainGUI_Click);
            // 
            // toolStripButtonTwainSettings
            // 
            this.toolStripButtonTwainSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonTwainSettings.Image = global::Belderen.Twain.Properties.Resources.wrench;
            this.toolStripButtonTwainSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonTwainSettings.Name = "toolStripButtonTwainSettings";
            this.toolStripButtonTwainSettings.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonTwainSettings.ToolTipText = "Twain settings";
            this.toolStripButtonTwainSettings.Click += new System.EventHandler(this.toolStripButtonTwainSettings_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonSettings
            // 
            this.toolStripButtonSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSettings.Image = global::Belderen.Twain.Properties.Resources.index;
            this.toolStripButtonSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSettings.Name = "toolStripButtonSettings";
            this.toolStripButtonSettings.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonSettings.Text = "toolStripButton1";
            this.toolStripButtonSettings.Click += new System.EventHandler(this.toolStripButtonSettings_Click);
            // 
            // toolStripButtonClear
            // 
            this.toolStripButtonClear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonClear.Image = global::Belderen.Twain.Properties.Resources.delete;
            this.toolStripButtonClear.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonClear.Name = "toolStripButtonClear";
            this.toolStripButtonClear.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonClear.Click += new System.EventHandler(this.toolStripButtonClear_Click);
            // 
            // toolStripButtonRefresh
            // 
            this.toolStripButtonRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonRefresh.Image = global::Belderen.Twain.Properties.Resources.refresh;
            this.toolStripButtonRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonRefresh.Name = "toolStripButtonRefresh";
            this.toolStripButtonRefresh.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonRefresh.ToolTipText = "Refresh";
            this.toolStripButtonRefresh.Click += new System.EventHandler(this.toolStripButtonRefresh_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonPrintPreview
            // 
            this.toolStripButtonPrintPreview.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonPrintPreview.Image = global::Belderen.Twain.Properties.Resources.printer_view;
            this.toolStripButtonPrintPreview.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPrintPreview.Name = "toolStripButtonPrintPreview";
            this.toolStripButtonPrintPreview.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonPrintPreview.Click += new System.EventHandler(this.toolStripButtonPrintPreview_Click);
            // 
            // toolStripButtonPrint
            // 
            this.toolStripButtonPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonPrint.Image = global::Belderen.Twain.Properties.Resources.printer;
            this.toolStripButtonPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPrint.Name = "toolStripButtonPrint";
            this.toolStripButtonPrint.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonPrint.Text = "toolStripButton1";
            this.toolStripButtonPrint.ToolTipText = "Print";
            this.toolStripButtonPrint.Click += new System.EventHandler(this.toolStripButtonPrint_Click);
            // 
            // toolStripButtonCopyStation
            // 
            this.toolStripButtonCopyStation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonCopyStation.Image = global::Belderen.Twain.Properties.Resources.copyStation;
            this.toolStripButtonCopyStation.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonCopyStation.Name = "toolStripButtonCopyStation";
            this.toolStripButtonCopyStation.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonCopyStation.Text = "Copy station";
            this.toolStripButtonCopyStation.Click += new System.EventHandler(this.toolStripButtonCopyStation_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonUndo
            // 
            this.toolStripButtonUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonUndo.Image = global::Belderen.Twain.Properties.Resources.undo;
            this.toolStripButtonUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonUndo.Name = "toolStripButtonUndo";
            this.toolStripButtonUndo.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonUndo.Text = "toolStripButton1";
            this.toolStripButtonUndo.ToolTipText = "Undo";
            this.toolStripButtonUndo.Click += new System.EventHandler(this.toolStripButtonUndo_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonFlipHorizontal
            // 
            this.toolStripButtonFlipHorizontal.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonFlipHorizontal.Image = global::Belderen.Twain.Properties.Resources.layout_horizontal;
            this.toolStripButtonFlipHorizontal.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonFlipHorizontal.Name = "toolStripButtonFlipHorizontal";
            this.toolStripButtonFlipHorizontal.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonFlipHorizontal.Text = "toolStripButtonRotateHorizontal";
            this.toolStripButtonFlipHorizontal.ToolTipText = "Rotate horizontal";
            this.toolStripButtonFlipHorizontal.Click += new System.EventHandler(this.toolStripButtonFlipHorizontal_Click);
            // 
            // toolStripButtonFlipVertical
            // 
            this.toolStripButtonFlipVertical.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonFlipVertical.Image = global::Belderen.Twain.Properties.Resources.layout_vertical;
            this.toolStripButtonFlipVertical.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonFlipVertical.Name = "toolStripButtonFlipVertical";
            this.toolStripButtonFlipVertical.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonFlipVertical.Text = "toolStripButtonRotateVertical";
            this.toolStripButtonFlipVertical.ToolTipText = "Rotate vertical";
            this.toolStripButtonFlipVertical.Click += new System.EventHandler(this.toolStripButtonFlipVertical_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonInvert
            // 
            this.toolStripButtonInvert.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonInvert.Image = global::Belderen.Twain.Properties.Resources.yinyang;
            this.toolStripButtonInvert.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonInvert.Name = "toolStripButtonInvert";
            this.toolStripButtonInvert.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonInvert.ToolTipText = "Invert";
            this.toolStripButtonInvert.Click += new System.EventHandler(this.toolStripButtonInvert_Click);
            // 
            // toolStripButtonGreyscale
            // 
            this.toolStripButtonGreyscale.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonGreyscale.Image = global::Belderen.Twain.Properties.Resources.grayscale;
            this.toolStripButtonGreyscale.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonGreyscale.Name = "toolStripButtonGreyscale";
            this.toolStripButtonGreyscale.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonGreyscale.ToolTipText = "Greyscale";
            this.toolStripButtonGreyscale.Click += new System.EventHandler(this.toolStripButtonGreyscale_Click);
            // 
            // toolStripButtonBrightness
            // 
            this.toolStripButtonBrightness.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonBrightness.Image = global::Belderen.Twain.Properties.Resources.weight;
            this.toolStripButtonBrightness.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonBrightness.Name = "toolStripButtonBrightness";
            this.toolStripButtonBrightness.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonBrightness.ToolTipText = "Brightness";
            this.toolStripButtonBrightness.Click += new System.EventHandler(this.toolStripButtonBrightness_Click);
            // 
            // toolStripButtonContrast
            // 
            this.toolStripButtonContrast.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonContrast.Image = global::Belderen.Twain.Properties.Resources.flashlight;
            this.toolStripButtonContrast.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonContrast.Name = "toolStripButtonContrast";
            this.toolStripButtonContrast.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonContrast.Text = "Contrast";
            this.toolStripButtonContrast.Click += new System.EventHandler(this.toolStripButtonContrast_Click);
            // 
            // toolStripButtonDeskew
            // 
            this.toolStripButtonDeskew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDeskew.Image = global::Belderen.Twain.Properties.Resources.components;
            this.toolStripButtonDeskew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDeskew.Name = "toolStripButtonDeskew";
            this.toolStripButtonDeskew.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonDeskew.Click += new System.EventHandler(this.toolStripButtonDeskew_Click);
            // 
            // toolStripButtonTurnRight
            // 
            this.toolStripButtonTurnRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonTurnRight.Image = global::Belderen.Twain.Properties.Resources.arrow_rotate_clockwise;
            this.toolStripButtonTurnRight.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonTurnRight.Name = "toolStripButtonTurnRight";
            this.toolStripButtonTurnRight.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonTurnRight.Click += new System.EventHandler(this.toolStripButtonTurnRight_Click);
            // 
            // toolStripButtonTurnLeft
            // 
            this.toolStripButtonTurnLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonTurnLeft.Image = global::Belderen.Twain.Properties.Resources.arrow_rotate_anticlockwise;
            this.toolStripButtonTurnLeft.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonTurnLeft.Name = "toolStripButtonTurnLeft";
            this.toolStripButtonTurnLeft.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonTurnLeft.Click += new System.EventHandler(this.toolStripButtonTurnLeft_Click);
            // 
            // tbarImageSize
            // 
            this.tbarImageSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbarImageSize.Location = new System.Drawing.Point(446, 52);
            this.tbarImageSize.Maximum = 500;
            this.tbarImageSize.Minimum = 75;
            this.tbarImageSize.Name = "tbarImageSize";
            this.tbarImageSize.Size = new System.Drawing.Size(143, 45);
            this.tbarImageSize.TabIndex = 6;
            this.tbarImageSize.TickFrequency = 25;
            this.tbarImageSize.Value = 75;
            this.tbarImageSize.ValueChanged += new System.EventHandler(this.tbarImageSize_ValueChanged);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sbpStatus,
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 464);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(621, 22);
            this.statusStrip1.TabIndex = 10;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // sbpStatus
            // 
            this.sbpStatus.Name = "sbpStatus";
            this.sbpStatus.Size = new System.Drawing.Size(39, 17);
            this.sbpStatus.Text = "Ready";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(65, 17);
            this.toolStripStatusLabel1.Text = "Pictureinfo";
            // 
            // scalablePictureBox1
            // 
            this.scalablePictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scalablePictureBox1.Location = new System.Drawing.Point(12, 20);
            this.scalablePictureBox1.Name = "scalablePictureBox1";
            this.scalablePictureBox1.Picture = null;
            this.scalablePictureBox1.Size = new System.Drawing.Size(248, 320);
            this.scalablePictureBox1.TabIndex = 11;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.splitContainer1.Location = new System.Drawing.Point(0, 103);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.scalablePictureBox1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.AutoScroll = true;
            this.splitContainer1.Panel2.Controls.Add(this.scrollBar);
            this.splitContainer1.Panel2.Controls.Add(this.pnlImages);
            this.splitContainer1.Size = new System.Drawing.Size(609, 343);
            this.splitContainer1.SplitterDistance = 278;
            this.splitContainer1.TabIndex = 12;
            // 
            // scrollBar
            // 
            this.scrollBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scrollBar.Location = new System.Drawing.Point(298, 0);
            this.scrollBar.Name = "scrollBar";
            this.scrollBar.Size = new System.Drawing.Size(17, 340);
            this.scrollBar.TabIndex = 8;
            this.scrollBar.ValLargeChange = 0;
            this.scrollBar.ValueChanged += new System.EventHandler(this.OnScrollChanged);
            // 
            // pnlImages
            // 
            this.pnlImages.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlImages.ControlLimit = 9999;
            this.pnlImages.HorizontalSpacing = 0;
            this.pnlImages.Location = new System.Drawing.Point(17, 20);
            this.pnlImages.Name = "pnlImages";
            this.pnlImages.Size = new System.Drawing.Size(278, 320);
            this.pnlImages.TabIndex = 7;
            this.pnlImages.VerticalSpacing = 0;
            this.pnlImages.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlImages_MouseDown);
            this.pnlImages.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlImages_MouseMove);
            this.pnlImages.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlImages_MouseUp);
            // 
            // LabelRotateImage
            // 
            this.LabelRotateImage.AutoSize = true;
            this.LabelRotateImage.Location = new System.Drawing.Point(12, 61);
            this.LabelRotateImage.Name = "LabelRotateImage";
            this.LabelRotateImage.Size = new System.Drawing.Size(71, 13);
            this.LabelRotateImage.TabIndex = 83;
            this.LabelRotateImage.Text = "&Rotate Image";
            // 
            // angle
            // 
            this.angle.DecimalPlaces = 1;
            this.angle.Location = new System.Drawing.Point(132, 59);
            this.angle.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.angle.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.angle.Name = "angle";
            this.angle.Size = new System.Drawing.Size(78, 20);
            this.angle.TabIndex = 82;
            this.angle.ValueChanged += new System.EventHandler(this.angle_ValueChanged);
            // 
            // twainControl1
            // 
            this.twainControl1.Units = Belderen.Twain.TwainLib.TwUnit.Inches;
            this.twainControl1.FinishScanning += new Belderen.Twain.TwainLib.FinishScanningEventHandler(this.twainControl1_FinishScanning);
            // 
            // FormScan
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(621, 486);
            this.Controls.Add(this.LabelRotateImage);
            this.Controls.Add(this.angle);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.tbarImageSize);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FormScan";
            this.Text = "Lumora Twain Scan";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.FormScan_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.FormScan_DragEnter);
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.FormScan_DragOver);
            this.DragLeave += new System.EventHandler(this.FormScan_DragLeave);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormScan_KeyDown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tbarImageSize.EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.angle.EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem twainToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripMenuItem scanToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButtonTwain;
        private System.Windows.Forms.ToolStripButton toolStripButtonTwainGUI;
        private System.Windows.Forms.ToolStripMenuItem scanWithGUIToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButtonSaveImage;
        private TwainControl twainControl1;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButtonTwainSettings;
        private System.Windows.Forms.TrackBar tbarImageSize;
        private Viewer pnlImages;
        private MyVScrollBar scrollBar;
        private ToolStripMenuItem imagesToolStripMenuItem;
        private ToolStripMenuItem refreshToolStripMenuItem;
        private ToolStripMenuItem clearViewToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolStripButtonOpen;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton toolStripButtonRefresh;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem versionHistoryToolStripMenuItem;
        private ToolStripMenuItem toolsToolStripMenuItem;
        private ToolStripMenuItem settingsToolStripMenuItem1;
        private ToolStripButton toolStripButtonSettings;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel sbpStatus;
        private ToolStripButton toolStripButtonClear;
        private ScalablePictureBox2 scalablePictureBox1;
        private SplitContainer splitContainer1;
        private ToolStripButton toolStripButtonPrintPreview;
        private ToolStripButton toolStripButtonPrint;
        private ToolStripMenuItem printToolStripMenuItemPrint;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem printPreviewToolStripMenuItem;
        private ToolStripButton toolStripButtonCopyStation;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripButton toolStripButtonFlipHorizontal;
        private ToolStripButton toolStripButtonFlipVertical;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripButton toolStripButtonUndo;
        private Label LabelRotateImage;
        private NumericUpDown angle;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripButton toolStripButtonInvert;
        private ToolStripButton toolStripButtonGreyscale;
        private ToolStripButton toolStripButtonBrightness;
        private ToolStripButton toolStripButtonContrast;
        private ToolStripButton toolStripButtonDeskew;
        private ToolStripButton toolStripButtonTurnRight;
        private ToolStripButton toolStripButtonTurnLeft;
        #endregion
    }
}
