using Belderen.ScalablePictureBox;
    partial class PictureForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is only created when the designer adds container components. The child
            // controls are disposed by base.Dispose through the Controls collection. The loaded
            // bitmaps are freed in PictureForm_FormClosed, not here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PictureForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unloadImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.printToolStripMenuItemPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.printPreviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.undoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.invertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.grayscaleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.brightnessToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contrastToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gammaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.colorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.BPPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.convolutionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.smoothToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gaussianBlurToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.meanRemovalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sharpenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.embossLaplacianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.edgeDetectQuickToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.customToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.edgeDetectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kirshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.prewittToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sobelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.horizontalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verticalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.homogenityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.differenceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.edgeEnhanceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fadeEdgesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vignetteEdgesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.customFiltersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rotateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flipToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.horzToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bothToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rotateRightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rotateLeftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deskewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.displacementFiltersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.randomJitterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.swirlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.normalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.antiAliasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sphereToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.normalToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.antiAliasToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.timeWarpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.normalToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.antiAliasToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.moireToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.waterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.normalToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.antiAliasToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.pixelateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.noGridToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gridToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.redEyeRemoverToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.colorSpacesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saturationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.luminanceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hLSChartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hSLPickerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageFormatConverterToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.magnifierToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.watermarkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mulltiPageTiffExplorerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exifInfoToolStripMenuExifInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.versionHistoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusImageViewer = new System.Windows.Forms.StatusStrip();
            this.seperator1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.currentDirInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.ImageInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonOpen = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonPrintPreview = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonUndo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonResize = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDeskew = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonTurnRight = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonTurnLeft = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonFlipHorizontal = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonFlipVertical = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonInvert = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonGreyscale = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonBrightness = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonContrast = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonPrevious = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonNextPage = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonmagnifierMinus = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonmagnifierPlus = new System.Windows.Forms.ToolStripButton();
            this.imageMagnifier1 = new Belderen.Imaging.ImageMagnifier();
            this.scalablePictureBox1 = new ScalablePictureBox2();
            this.menuStrip1.SuspendLayout();
            this.statusImageViewer.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.imageToolStripMenuItem,
            this.convolutionToolStripMenuItem,
            this.edgeDetectionToolStripMenuItem,
            this.customFiltersToolStripMenuItem,
            this.displacementFiltersToolStripMenuItem,
            this.colorSpacesToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(652, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.saveasToolStripMenuItem,
            this.unloadImageToolStripMenuItem,
            this.toolStripSeparator6,
            this.printToolStripMenuItemPrint,
            this.printPreviewToolStripMenuItem,
            this.toolStripSeparator7,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // loadToolStripMenuItem
            // 
            this.loadToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.folder;
            this.loadToolStripMenuItem.Name = "loadToolStripMenuItem";
            this.loadToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.loadToolStripMenuItem.Text = "&Load";
            this.loadToolStripMenuItem.Click += new System.EventHandler(this.loadToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.disk_blue;
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.saveToolStripMenuItem.Text = "&Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // saveasToolStripMenuItem
            // 
            this.saveasToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.save_as;
            this.saveasToolStripMenuItem.Name = "saveasToolStripMenuItem";
            this.saveasToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.saveasToolStripMenuItem.Text = "Save &as";
            this.saveasToolStripMenuItem.Click += new System.EventHandler(this.saveasToolStripMenuItem_Click);
            // 
            // unloadImageToolStripMenuItem
            // 
            this.unloadImageToolStripMenuItem.Name = "unloadImageToolStripMenuItem";
            this.unloadImageToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.unloadImageToolStripMenuItem.Text = "Unload Image";
            this.unloadImageToolStripMenuItem.Click += new System.EventHandler(this.unloadImageToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(145, 6);
            // 
            // printToolStripMenuItemPrint
            // 
            this.printToolStripMenuItemPrint.Image = global::Belderen.Imaging.Properties.Resources.printer;
            this.printToolStripMenuItemPrint.Name = "printToolStripMenuItemPrint";
            this.printToolStripMenuItemPrint.Size = new System.Drawing.Size(148, 22);
            this.printToolStripMenuItemPrint.Text = "Print";
            this.printToolStripMenuItemPrint.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
            // 
            // printPreviewToolStripMenuItem
            // 
            this.printPreviewToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.printer_view;
            this.printPreviewToolStripMenuItem.Name = "printPreviewToolStripMenuItem";
            this.printPreviewToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.printPreviewToolStripMenuItem.Text = "Print preview";
            this.printPreviewToolStripMenuItem.Click += new System.EventHandler(this.printPreviewToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(145, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.exitToolStripMenuItem.Text = "&Close";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.undoToolStripMenuItem,
            this.toolStripSeparator1,
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.editToolStripMenuItem.Text = "&Edit";
            // 
            // undoToolStripMenuItem
            // 
            this.undoToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.undo;
            this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
            this.undoToolStripMenuItem.Size = new System.Drawing.Size(103, 22);
            this.undoToolStripMenuItem.Text = "&Undo";
            this.undoToolStripMenuItem.Click += new System.EventHandler(this.undoToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(100, 6);
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.cut;
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.Size = new System.Drawing.Size(103, 22);
            this.cutToolStripMenuItem.Text = "Cut";
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.copy;
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(103, 22);
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.paste;
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(103, 22);
            this.pasteToolStripMenuItem.Text = "Paste";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // imageToolStripMenuItem
            // 
            this.imageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.invertToolStripMenuItem,
            this.grayscaleToolStripMenuItem,
            this.brightnessToolStripMenuItem,
            this.contrastToolStripMenuItem,
            this.gammaToolStripMenuItem,
            this.colorToolStripMenuItem,
            this.BPPToolStripMenuItem});
            this.imageToolStripMenuItem.Name = "imageToolStripMenuItem";
            this.imageToolStripMenuItem.Size = new System.Drawing.Size(45, 20);
            this.imageToolStripMenuItem.Text = "F&ilter";
            // 
            // invertToolStripMenuItem
            // 
            this.invertToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.yinyang;
            this.invertToolStripMenuItem.Name = "invertToolStripMenuItem";
            this.invertToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.invertToolStripMenuItem.Text = "&Invert";
            this.invertToolStripMenuItem.Click += new System.EventHandler(this.invertToolStripMenuItem_Click);
            // 
            // grayscaleToolStripMenuItem
            // 
            this.grayscaleToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.grayscale;
            this.grayscaleToolStripMenuItem.Name = "grayscaleToolStripMenuItem";
            this.grayscaleToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.grayscaleToolStripMenuItem.Text = "Grayscale";
            this.grayscaleToolStripMenuItem.Click += new System.EventHandler(this.grayscaleToolStripMenuItem_Click);
            // 
            // brightnessToolStripMenuItem
            // 
            this.brightnessToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.weight;
            this.brightnessToolStripMenuItem.Name = "brightnessToolStripMenuItem";
            this.brightnessToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.brightnessToolStripMenuItem.Text = "Brightness";
            this.brightnessToolStripMenuItem.Click += new System.EventHandler(this.brightnessToolStripMenuItem_Click);
            // 
            // contrastToolStripMenuItem
            // 
            this.contrastToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.flashlight;
            this.contrastToolStripMenuItem.Name = "contrastToolStripMenuItem";
            this.contrastToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.contrastToolStripMenuItem.Text = "Contrast";
            this.contrastToolStripMenuItem.Click += new System.EventHandler(this.contrastToolStripMenuItem_Click);
            // 
            // gammaToolStripMenuItem
            // 
            this.gammaToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.pie_chart;
            this.gammaToolStripMenuItem.Name = "gammaToolStripMenuItem";
            this.gammaToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.gammaToolStripMenuItem.Text = "Gamma";
            this.gammaToolStripMenuItem.Click += new System.EventHandler(this.gammaToolStripMenuItem_Click);
            // 
            // colorToolStripMenuItem
            // 
            this.colorToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.palette;
            this.colorToolStripMenuItem.Name = "colorToolStripMenuItem";
            this.colorToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.colorToolStripMenuItem.Text = "Color";
            this.colorToolStripMenuItem.Click += new System.EventHandler(this.colorToolStripMenuItem_Click);
            // 
            // BPPToolStripMenuItem
            // 
            this.BPPToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.brush1;
            this.BPPToolStripMenuItem.Name = "BPPToolStripMenuItem";
            this.BPPToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.BPPToolStripMenuItem.Text = "BPP Converter";
            this.BPPToolStripMenuItem.Click += new System.EventHandler(this.BPPToolStripMenuItem_Click);
            // 
            // convolutionToolStripMenuItem
            // 
            this.convolutionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.smoothToolStripMenuItem,
            this.gaussianBlurToolStripMenuItem,
            this.meanRemovalToolStripMenuItem,
            this.sharpenToolStripMenuItem,
            this.embossLaplacianToolStripMenuItem,
            this.edgeDetectQuickToolStripMenuItem,
            this.customToolStripMenuItem});
            this.convolutionToolStripMenuItem.Name = "convolutionToolStripMenuItem";
            this.convolutionToolStripMenuItem.Size = new System.Drawing.Size(85, 20);
            this.convolutionToolStripMenuItem.Text = "&Convolution";
            // 
            // smoothToolStripMenuItem
            // 
            this.smoothToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.colors;
            this.smoothToolStripMenuItem.Name = "smoothToolStripMenuItem";
            this.smoothToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.smoothToolStripMenuItem.Text = "&Smooth";
            this.smoothToolStripMenuItem.Click += new System.EventHandler(this.smoothToolStripMenuItem_Click);
            // 
            // gaussianBlurToolStripMenuItem
            // 
            this.gaussianBlurToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.brush1;
            this.gaussianBlurToolStripMenuItem.Name = "gaussianBlurToolStripMenuItem";
            this.gaussianBlurToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.gaussianBlurToolStripMenuItem.Text = "Gaussian Blur";
            this.gaussianBlurToolStripMenuItem.Click += new System.EventHandler(this.gaussianBlurToolStripMenuItem_Click);
            // 
            // meanRemovalToolStripMenuItem
            // 
            this.meanRemovalToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.bomb;
            this.meanRemovalToolStripMenuItem.Name = "meanRemovalToolStripMenuItem";
            this.meanRemovalToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.meanRemovalToolStripMenuItem.Text = "Mean Removal";
            this.meanRemovalToolStripMenuItem.Click += new System.EventHandler(this.meanRemovalToolStripMenuItem_Click);
            // 
            // sharpenToolStripMenuItem
            // 
            this.sharpenToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.pen_blue;
            this.sharpenToolStripMenuItem.Name = "sharpenToolStripMenuItem";
            this.sharpenToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.sharpenToolStripMenuItem.Text = "Sharpen";
            this.sharpenToolStripMenuItem.Click += new System.EventHandler(this.sharpenToolStripMenuItem_Click);
            // 
            // embossLaplacianToolStripMenuItem
            // 
            this.embossLaplacianToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.bottle;
            this.embossLaplacianToolStripMenuItem.Name = "embossLaplacianToolStripMenuItem";
            this.embossLaplacianToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.embossLaplacianToolStripMenuItem.Text = "Emboss Laplacian";
            this.embossLaplacianToolStripMenuItem.Click += new System.EventHandler(this.embossLaplacianToolStripMenuItem_Click);
            // 
            // edgeDetectQuickToolStripMenuItem
            // 
            this.edgeDetectQuickToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.candle;
            this.edgeDetectQuickToolStripMenuItem.Name = "edgeDetectQuickToolStripMenuItem";
            this.edgeDetectQuickToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.edgeDetectQuickToolStripMenuItem.Text = "Edge detect quick";
            this.edgeDetectQuickToolStripMenuItem.Click += new System.EventHandler(this.edgeDetectQuickToolStripMenuItem_Click);
            // 
            // customToolStripMenuItem
            // 
            this.customToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.convolution;
            this.customToolStripMenuItem.Name = "customToolStripMenuItem";
            this.customToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.customToolStripMenuItem.Text = "Custom";
            this.customToolStripMenuItem.Click += new System.EventHandler(this.customToolStripMenuItem_Click);
            // 
            // edgeDetectionToolStripMenuItem
            // 
            this.edgeDetectionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.kirshToolStripMenuItem,
            this.prewittToolStripMenuItem,
            this.sobelToolStripMenuItem,
            this.horizontalToolStripMenuItem,
            this.verticalToolStripMenuItem,
            this.homogenityToolStripMenuItem,
            this.differenceToolStripMenuItem,
            this.edgeEnhanceToolStripMenuItem,
            this.fadeEdgesToolStripMenuItem,
            this.vignetteEdgesToolStripMenuItem});
            this.edgeDetectionToolStripMenuItem.Name = "edgeDetectionToolStripMenuItem";
            this.edgeDetectionToolStripMenuItem.Size = new System.Drawing.Size(99, 20);
            this.edgeDetectionToolStripMenuItem.Text = "Edge &Detection";
            // 
            // kirshToolStripMenuItem
            // 
            this.kirshToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.component_green;
            this.kirshToolStripMenuItem.Name = "kirshToolStripMenuItem";
            this.kirshToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.kirshToolStripMenuItem.Text = "Kirsh";
            this.kirshToolStripMenuItem.Click += new System.EventHandler(this.kirshToolStripMenuItem_Click);
            // 
            // prewittToolStripMenuItem
            // 
            this.prewittToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.component_yellow;
            this.prewittToolStripMenuItem.Name = "prewittToolStripMenuItem";
            this.prewittToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.prewittToolStripMenuItem.Text = "Prewitt";
            this.prewittToolStripMenuItem.Click += new System.EventHandler(this.prewittToolStripMenuItem_Click);
            // 
            // sobelToolStripMenuItem
            // 
            this.sobelToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.component_red;
            this.sobelToolStripMenuItem.Name = "sobelToolStripMenuItem";
            this.sobelToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.sobelToolStripMenuItem.Text = "Sobel";
            this.sobelToolStripMenuItem.Click += new System.EventHandler(this.sobelToolStripMenuItem_Click);
            // 
            // horizontalToolStripMenuItem
            // 
            this.horizontalToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.layout_horizontal;
            this.horizontalToolStripMenuItem.Name = "horizontalToolStripMenuItem";
            this.horizontalToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.horizontalToolStripMenuItem.Text = "Horizontal";
            this.horizontalToolStripMenuItem.Click += new System.EventHandler(this.horizontalToolStripMenuItem_Click);
            // 
            // verticalToolStripMenuItem
            // 
            this.verticalToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.layout_vertical;
            this.verticalToolStripMenuItem.Name = "verticalToolStripMenuItem";
            this.verticalToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.verticalToolStripMenuItem.Text = "Vertical";
            this.verticalToolStripMenuItem.Click += new System.EventHandler(this.verticalToolStripMenuItem_Click);
            // 
            // homogenityToolStripMenuItem
            // 
            this.homogenityToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.brush3;
            this.homogenityToolStripMenuItem.Name = "homogenityToolStripMenuItem";
            this.homogenityToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.homogenityToolStripMenuItem.Text = "Homogenity";
            this.homogenityToolStripMenuItem.Click += new System.EventHandler(this.homogenityToolStripMenuItem_Click);
            // 
            // differenceToolStripMenuItem
            // 
            this.differenceToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.morphology;
            this.differenceToolStripMenuItem.Name = "differenceToolStripMenuItem";
            this.differenceToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.differenceToolStripMenuItem.Text = "Difference";
            this.differenceToolStripMenuItem.Click += new System.EventHandler(this.differenceToolStripMenuItem_Click);
            // 
            // edgeEnhanceToolStripMenuItem
            // 
            this.edgeEnhanceToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.laserpointer;
            this.edgeEnhanceToolStripMenuItem.Name = "edgeEnhanceToolStripMenuItem";
            this.edgeEnhanceToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.edgeEnhanceToolStripMenuItem.Text = "Edge Enhance";
            this.edgeEnhanceToolStripMenuItem.Click += new System.EventHandler(this.edgeEnhanceToolStripMenuItem_Click);
            // 
            // fadeEdgesToolStripMenuItem
            // 
            this.fadeEdgesToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.selection;
            this.fadeEdgesToolStripMenuItem.Name = "fadeEdgesToolStripMenuItem";
            this.fadeEdgesToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.fadeEdgesToolStripMenuItem.Text = "Fade Edges";
            this.fadeEdgesToolStripMenuItem.Click += new System.EventHandler(this.fadeEdgesToolStripMenuItem_Click);
            // 
            // vignetteEdgesToolStripMenuItem
            // 
            this.vignetteEdgesToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.breakpoint_selection;
            this.vignetteEdgesToolStripMenuItem.Name = "vignetteEdgesToolStripMenuItem";
            this.vignetteEdgesToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.vignetteEdgesToolStripMenuItem.Text = "Vignette Edges";
            this.vignetteEdgesToolStripMenuItem.Click += new System.EventHandler(this.vignetteEdgesToolStripMenuItem_Click);
            // 
            // customFiltersToolStripMenuItem
            // 
            this.customFiltersToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.resizeToolStripMenuItem,
            this.rotateToolStripMenuItem,
            this.flipToolStripMenuItem,
            this.rotateRightToolStripMenuItem,
            this.rotateLeftToolStripMenuItem,
            this.deskewToolStripMenuItem});
            this.customFiltersToolStripMenuItem.Name = "customFiltersToolStripMenuItem";
            this.customFiltersToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.customFiltersToolStripMenuItem.Text = "Custo&m";
            // 
            // resizeToolStripMenuItem
            // 
            this.resizeToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.resize;
            this.resizeToolStripMenuItem.Name = "resizeToolStripMenuItem";
            this.resizeToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.resizeToolStripMenuItem.Text = "&Resize";
            this.resizeToolStripMenuItem.Click += new System.EventHandler(this.resizeToolStripMenuItem_Click);
            // 
            // rotateToolStripMenuItem
            // 
            this.rotateToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.rotate;
            this.rotateToolStripMenuItem.Name = "rotateToolStripMenuItem";
            this.rotateToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.rotateToolStripMenuItem.Text = "Rotate";
            this.rotateToolStripMenuItem.Click += new System.EventHandler(this.rotateToolStripMenuItem_Click);
            // 
            // flipToolStripMenuItem
            // 
            this.flipToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.horzToolStripMenuItem,
            this.vertToolStripMenuItem,
            this.bothToolStripMenuItem});
            this.flipToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.layout_center;
            this.flipToolStripMenuItem.Name = "flipToolStripMenuItem";
            this.flipToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.flipToolStripMenuItem.Text = "&Flip";
            // 
            // horzToolStripMenuItem
            // 
            this.horzToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.layout_horizontal;
            this.horzToolStripMenuItem.Name = "horzToolStripMenuItem";
            this.horzToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.horzToolStripMenuItem.Text = "Horizontal";
            this.horzToolStripMenuItem.Click += new System.EventHandler(this.horzToolStripMenuItem_Click);
            // 
            // vertToolStripMenuItem
            // 
            this.vertToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.layout_vertical;
            this.vertToolStripMenuItem.Name = "vertToolStripMenuItem";
            this.vertToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.vertToolStripMenuItem.Text = "Vertical";
            this.vertToolStripMenuItem.Click += new System.EventHandler(this.vertToolStripMenuItem_Click);
            // 
            // bothToolStripMenuItem
            // 
            this.bothToolStripMenuItem.Name = "bothToolStripMenuItem";
            this.bothToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.bothToolStripMenuItem.Text = "Both";
            this.bothToolStripMenuItem.Click += new System.EventHandler(this.bothToolStripMenuItem_Click);
            // 
            // rotateRightToolStripMenuItem
            // 
            this.rotateRightToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.arrow_rotate_clockwise;
            this.rotateRightToolStripMenuItem.Name = "rotateRightToolStripMenuItem";
            this.rotateRightToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.rotateRightToolStripMenuItem.Text = "Rotate Right";
            this.rotateRightToolStripMenuItem.Click += new System.EventHandler(this.rotateRightToolStripMenuItem_Click);
            // 
            // rotateLeftToolStripMenuItem
            // 
            this.rotateLeftToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.arrow_rotate_anticlockwise;
            this.rotateLeftToolStripMenuItem.Name = "rotateLeftToolStripMenuItem";
            this.rotateLeftToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.rotateLeftToolStripMenuItem.Text = "Rotate Left";
            this.rotateLeftToolStripMenuItem.Click += new System.EventHandler(this.rotateLeftToolStripMenuItem_Click);
            // 
            // deskewToolStripMenuItem
            // 
            this.deskewToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.components;
            this.deskewToolStripMenuItem.Name = "deskewToolStripMenuItem";
            this.deskewToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.deskewToolStripMenuItem.Text = "Deskew";
            this.deskewToolStripMenuItem.Click += new System.EventHandler(this.deskewToolStripMenuItem_Click);
            // 
            // displacementFiltersToolStripMenuItem
            // 
            this.displacementFiltersToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.randomJitterToolStripMenuItem,
            this.swirlToolStripMenuItem,
            this.sphereToolStripMenuItem,
            this.timeWarpToolStripMenuItem,
            this.moireToolStripMenuItem,
            this.waterToolStripMenuItem,
            this.pixelateToolStripMenuItem,
            this.redEyeRemoverToolStripMenuItem});
            this.displacementFiltersToolStripMenuItem.Name = "displacementFiltersToolStripMenuItem";
            this.displacementFiltersToolStripMenuItem.Size = new System.Drawing.Size(91, 20);
            this.displacementFiltersToolStripMenuItem.Text = "Dis&placement";
            // 
            // randomJitterToolStripMenuItem
            // 
            this.randomJitterToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.die;
            this.randomJitterToolStripMenuItem.Name = "randomJitterToolStripMenuItem";
            this.randomJitterToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.randomJitterToolStripMenuItem.Text = "Random Jitter";
            this.randomJitterToolStripMenuItem.Click += new System.EventHandler(this.randomJitterToolStripMenuItem_Click);
            // 
            // swirlToolStripMenuItem
            // 
            this.swirlToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.normalToolStripMenuItem,
            this.antiAliasToolStripMenuItem});
            this.swirlToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.target1;
            this.swirlToolStripMenuItem.Name = "swirlToolStripMenuItem";
            this.swirlToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.swirlToolStripMenuItem.Text = "Swirl";
            // 
            // normalToolStripMenuItem
            // 
            this.normalToolStripMenuItem.Name = "normalToolStripMenuItem";
            this.normalToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.normalToolStripMenuItem.Text = "Normal";
            this.normalToolStripMenuItem.Click += new System.EventHandler(this.normalToolStripMenuItem_Click);
            // 
            // antiAliasToolStripMenuItem
            // 
            this.antiAliasToolStripMenuItem.Name = "antiAliasToolStripMenuItem";
            this.antiAliasToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.antiAliasToolStripMenuItem.Text = "Anti alias";
            this.antiAliasToolStripMenuItem.Click += new System.EventHandler(this.antiAliasToolStripMenuItem_Click);
            // 
            // sphereToolStripMenuItem
            // 
            this.sphereToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.normalToolStripMenuItem1,
            this.antiAliasToolStripMenuItem1});
            this.sphereToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.chrystal_ball;
            this.sphereToolStripMenuItem.Name = "sphereToolStripMenuItem";
            this.sphereToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.sphereToolStripMenuItem.Text = "Sphere";
            // 
            // normalToolStripMenuItem1
            // 
            this.normalToolStripMenuItem1.Name = "normalToolStripMenuItem1";
            this.normalToolStripMenuItem1.Size = new System.Drawing.Size(122, 22);
            this.normalToolStripMenuItem1.Text = "Normal";
            this.normalToolStripMenuItem1.Click += new System.EventHandler(this.normalToolStripMenuItem1_Click);
            // 
            // antiAliasToolStripMenuItem1
            // 
            this.antiAliasToolStripMenuItem1.Name = "antiAliasToolStripMenuItem1";
            this.antiAliasToolStripMenuItem1.Size = new System.Drawing.Size(122, 22);
            this.antiAliasToolStripMenuItem1.Text = "Anti alias";
            this.antiAliasToolStripMenuItem1.Click += new System.EventHandler(this.antiAliasToolStripMenuItem1_Click);
            // 
            // timeWarpToolStripMenuItem
            // 
            this.timeWarpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.normalToolStripMenuItem2,
            this.antiAliasToolStripMenuItem2});
            this.timeWarpToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.funnel;
            this.timeWarpToolStripMenuItem.Name = "timeWarpToolStripMenuItem";
            this.timeWarpToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.timeWarpToolStripMenuItem.Text = "Time Warp";
            // 
            // normalToolStripMenuItem2
            // 
            this.normalToolStripMenuItem2.Name = "normalToolStripMenuItem2";
            this.normalToolStripMenuItem2.Size = new System.Drawing.Size(122, 22);
            this.normalToolStripMenuItem2.Text = "Normal";
            this.normalToolStripMenuItem2.Click += new System.EventHandler(this.normalToolStripMenuItem2_Click);
            // 
            // antiAliasToolStripMenuItem2
            // 
            this.antiAliasToolStripMenuItem2.Name = "antiAliasToolStripMenuItem2";
            this.antiAliasToolStripMenuItem2.Size = new System.Drawing.Size(122, 22);
            this.antiAliasToolStripMenuItem2.Text = "Anti alias";
            this.antiAliasToolStripMenuItem2.Click += new System.EventHandler(this.antiAliasToolStripMenuItem2_Click);
            // 
            // moireToolStripMenuItem
            // 
            this.moireToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.ghost;
            this.moireToolStripMenuItem.Name = "moireToolStripMenuItem";
            this.moireToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.moireToolStripMenuItem.Text = "Moire";
            this.moireToolStripMenuItem.Click += new System.EventHandler(this.moireToolStripMenuItem_Click);
            // 
            // waterToolStripMenuItem
            // 
            this.waterToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.normalToolStripMenuItem3,
            this.antiAliasToolStripMenuItem3});
            this.waterToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.potion_blue;
            this.waterToolStripMenuItem.Name = "waterToolStripMenuItem";
            this.waterToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.waterToolStripMenuItem.Text = "Water";
            // 
            // normalToolStripMenuItem3
            // 
            this.normalToolStripMenuItem3.Name = "normalToolStripMenuItem3";
            this.normalToolStripMenuItem3.Size = new System.Drawing.Size(122, 22);
            this.normalToolStripMenuItem3.Text = "Normal";
            this.normalToolStripMenuItem3.Click += new System.EventHandler(this.normalToolStripMenuItem3_Click);
            // 
            // antiAliasToolStripMenuItem3
            // 
            this.antiAliasToolStripMenuItem3.Name = "antiAliasToolStripMenuItem3";
            this.antiAliasToolStripMenuItem3.Size = new System.Drawing.Size(122, 22);
            this.antiAliasToolStripMenuItem3.Text = "Anti alias";
            this.antiAliasToolStripMenuItem3.Click += new System.EventHandler(this.antiAliasToolStripMenuItem3_Click);
            // 
            // pixelateToolStripMenuItem
            // 
            this.pixelateToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.noGridToolStripMenuItem,
            this.gridToolStripMenuItem});
            this.pixelateToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.morphology1;
            this.pixelateToolStripMenuItem.Name = "pixelateToolStripMenuItem";
            this.pixelateToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.pixelateToolStripMenuItem.Text = "Pixelate";
            // 
            // noGridToolStripMenuItem
            // 
            this.noGridToolStripMenuItem.Name = "noGridToolStripMenuItem";
            this.noGridToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.noGridToolStripMenuItem.Text = "No grid";
            this.noGridToolStripMenuItem.Click += new System.EventHandler(this.noGridToolStripMenuItem_Click);
            // 
            // gridToolStripMenuItem
            // 
            this.gridToolStripMenuItem.Name = "gridToolStripMenuItem";
            this.gridToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.gridToolStripMenuItem.Text = "Grid";
            this.gridToolStripMenuItem.Click += new System.EventHandler(this.gridToolStripMenuItem_Click);
            // 
            // redEyeRemoverToolStripMenuItem
            // 
            this.redEyeRemoverToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.Eye;
            this.redEyeRemoverToolStripMenuItem.Name = "redEyeRemoverToolStripMenuItem";
            this.redEyeRemoverToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.redEyeRemoverToolStripMenuItem.Text = "Red eye remover";
            this.redEyeRemoverToolStripMenuItem.Click += new System.EventHandler(this.redEyeRemoverToolStripMenuItem_Click);
            // 
            // colorSpacesToolStripMenuItem
            // 
            this.colorSpacesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.hueToolStripMenuItem,
            this.saturationToolStripMenuItem,
            this.luminanceToolStripMenuItem,
            this.hLSChartToolStripMenuItem,
            this.hSLPickerToolStripMenuItem});
            this.colorSpacesToolStripMenuItem.Name = "colorSpacesToolStripMenuItem";
            this.colorSpacesToolStripMenuItem.Size = new System.Drawing.Size(84, 20);
            this.colorSpacesToolStripMenuItem.Text = "Color&Spaces";
            // 
            // hueToolStripMenuItem
            // 
            this.hueToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.threshold;
            this.hueToolStripMenuItem.Name = "hueToolStripMenuItem";
            this.hueToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.hueToolStripMenuItem.Text = "Hue";
            this.hueToolStripMenuItem.Click += new System.EventHandler(this.hueToolStripMenuItem_Click);
            // 
            // saturationToolStripMenuItem
            // 
            this.saturationToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.bullet_ball_yellow;
            this.saturationToolStripMenuItem.Name = "saturationToolStripMenuItem";
            this.saturationToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.saturationToolStripMenuItem.Text = "Saturation";
            this.saturationToolStripMenuItem.Click += new System.EventHandler(this.saturationToolStripMenuItem_Click);
            // 
            // luminanceToolStripMenuItem
            // 
            this.luminanceToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.bullet_square_blue;
            this.luminanceToolStripMenuItem.Name = "luminanceToolStripMenuItem";
            this.luminanceToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.luminanceToolStripMenuItem.Text = "Luminance";
            this.luminanceToolStripMenuItem.Click += new System.EventHandler(this.luminanceToolStripMenuItem_Click);
            // 
            // hLSChartToolStripMenuItem
            // 
            this.hLSChartToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.histogram_window;
            this.hLSChartToolStripMenuItem.Name = "hLSChartToolStripMenuItem";
            this.hLSChartToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.hLSChartToolStripMenuItem.Text = "HLS Chart";
            this.hLSChartToolStripMenuItem.Click += new System.EventHandler(this.hLSChartToolStripMenuItem_Click);
            // 
            // hSLPickerToolStripMenuItem
            // 
            this.hSLPickerToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.pen_blue;
            this.hSLPickerToolStripMenuItem.Name = "hSLPickerToolStripMenuItem";
            this.hSLPickerToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.hSLPickerToolStripMenuItem.Text = "HSL Picker";
            this.hSLPickerToolStripMenuItem.Click += new System.EventHandler(this.hSLPickerToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.imageFormatConverterToolStripMenuItem1,
            this.magnifierToolStripMenuItem,
            this.watermarkToolStripMenuItem,
            this.mulltiPageTiffExplorerToolStripMenuItem,
            this.optionsToolStripMenuItem,
            this.exifInfoToolStripMenuExifInfo});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(47, 20);
            this.toolsToolStripMenuItem.Text = "&Tools";
            // 
            // imageFormatConverterToolStripMenuItem1
            // 
            this.imageFormatConverterToolStripMenuItem1.Image = global::Belderen.Imaging.Properties.Resources.transform;
            this.imageFormatConverterToolStripMenuItem1.Name = "imageFormatConverterToolStripMenuItem1";
            this.imageFormatConverterToolStripMenuItem1.Size = new System.Drawing.Size(203, 22);
            this.imageFormatConverterToolStripMenuItem1.Text = "Image Format &Converter";
            this.imageFormatConverterToolStripMenuItem1.Click += new System.EventHandler(this.imageFormatConverterToolStripMenuItem1_Click);
            // 
            // magnifierToolStripMenuItem
            // 
            this.magnifierToolStripMenuItem.CheckOnClick = true;
            this.magnifierToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.telescope;
            this.magnifierToolStripMenuItem.Name = "magnifierToolStripMenuItem";
            this.magnifierToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.magnifierToolStripMenuItem.Text = "&Magnifier";
            this.magnifierToolStripMenuItem.Click += new System.EventHandler(this.magnifToolStripMenuItem_Click);
            // 
            // watermarkToolStripMenuItem
            // 
            this.watermarkToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.rubberstamp;
            this.watermarkToolStripMenuItem.Name = "watermarkToolStripMenuItem";
            this.watermarkToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.watermarkToolStripMenuItem.Text = "Watermark";
            this.watermarkToolStripMenuItem.Click += new System.EventHandler(this.watermarkToolStripMenuItem_Click);
            // 
            // mulltiPageTiffExplorerToolStripMenuItem
            // 
            this.mulltiPageTiffExplorerToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.flashlight;
            this.mulltiPageTiffExplorerToolStripMenuItem.Name = "mulltiPageTiffExplorerToolStripMenuItem";
            this.mulltiPageTiffExplorerToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.mulltiPageTiffExplorerToolStripMenuItem.Text = "Mullti page tiff explorer";
            this.mulltiPageTiffExplorerToolStripMenuItem.Click += new System.EventHandler(this.mulltiPageTiffExplorerToolStripMenuItem_Click);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.wrench;
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.optionsToolStripMenuItem.Text = "&Options";
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // exifInfoToolStripMenuExifInfo
            // 
            this.exifInfoToolStripMenuExifInfo.Image = global::Belderen.Imaging.Properties.Resources.document_info;
            this.exifInfoToolStripMenuExifInfo.Name = "exifInfoToolStripMenuExifInfo";
            this.exifInfoToolStripMenuExifInfo.Size = new System.Drawing.Size(203, 22);
            this.exifInfoToolStripMenuExifInfo.Text = "Exif Info";
            this.exifInfoToolStripMenuExifInfo.Click += new System.EventHandler(this.exifInfoToolStripMenuExifInfo_Click);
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
            this.versionHistoryToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.about;
            this.versionHistoryToolStripMenuItem.Name = "versionHistoryToolStripMenuItem";
            this.versionHistoryToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.versionHistoryToolStripMenuItem.Text = "Version history";
            this.versionHistoryToolStripMenuItem.Visible = false;
            this.versionHistoryToolStripMenuItem.Click += new System.EventHandler(this.versionHistoryToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Image = global::Belderen.Imaging.Properties.Resources.about;
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.aboutToolStripMenuItem.Text = "&About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // statusImageViewer
            // 
            this.statusImageViewer.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.seperator1,
            this.currentDirInfo,
            this.ImageInfo});
            this.statusImageViewer.Location = new System.Drawing.Point(0, 312);
            this.statusImageViewer.Name = "statusImageViewer";
            this.statusImageViewer.Size = new System.Drawing.Size(652, 22);
            this.statusImageViewer.TabIndex = 3;
            this.statusImageViewer.Text = "statusStrip1";
            // 
            // seperator1
            // 
            this.seperator1.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.seperator1.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.seperator1.Name = "seperator1";
            this.seperator1.Size = new System.Drawing.Size(4, 17);
            // 
            // currentDirInfo
            // 
            this.currentDirInfo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.currentDirInfo.Name = "currentDirInfo";
            this.currentDirInfo.Size = new System.Drawing.Size(0, 17);
            this.currentDirInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ImageInfo
            // 
            this.ImageInfo.Name = "ImageInfo";
            this.ImageInfo.Size = new System.Drawing.Size(0, 17);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonOpen,
            this.toolStripButtonSave,
            this.toolStripSeparator2,
            this.toolStripButtonPrintPreview,
            this.toolStripButtonPrint,
            this.toolStripSeparator3,
            this.toolStripButtonUndo,
            this.toolStripSeparator4,
            this.toolStripButtonResize,
            this.toolStripButtonDeskew,
            this.toolStripButtonTurnRight,
            this.toolStripButtonTurnLeft,
            this.toolStripButtonFlipHorizontal,
            this.toolStripButtonFlipVertical,
            this.toolStripButtonInvert,
            this.toolStripButtonGreyscale,
            this.toolStripButtonBrightness,
            this.toolStripButtonContrast,
            this.toolStripSeparator5,
            this.toolStripButtonPrevious,
            this.toolStripButtonNextPage,
            this.toolStripSeparator8,
            this.toolStripButtonmagnifierMinus,
            this.toolStripButtonmagnifierPlus});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(652, 25);
            this.toolStrip1.TabIndex = 6;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButtonOpen
            // 
            this.toolStripButtonOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonOpen.Image = global::Belderen.Imaging.Properties.Resources.folder;
            this.toolStripButtonOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonOpen.Name = "toolStripButtonOpen";
            this.toolStripButtonOpen.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonOpen.Text = "toolStripButton1";
            this.toolStripButtonOpen.ToolTipText = "Open file";
            this.toolStripButtonOpen.Click += new System.EventHandler(this.toolStripButtonOpen_Click);
            // 
            // toolStripButtonSave
            // 
            this.toolStripButtonSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSave.Image = global::Belderen.Imaging.Properties.Resources.disk_blue;
            this.toolStripButtonSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSave.Name = "toolStripButtonSave";
            this.toolStripButtonSave.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonSave.Text = "toolStripButton1";
            this.toolStripButtonSave.ToolTipText = "Save";
            this.toolStripButtonSave.Click += new System.EventHandler(this.toolStripButtonSave_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonPrintPreview
            // 
            this.toolStripButtonPrintPreview.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonPrintPreview.Image = global::Belderen.Imaging.Properties.Resources.printer_view;
            this.toolStripButtonPrintPreview.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPrintPreview.Name = "toolStripButtonPrintPreview";
            this.toolStripButtonPrintPreview.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonPrintPreview.Click += new System.EventHandler(this.toolStripButtonPrintPreview_Click);
            // 
            // toolStripButtonPrint
            // 
            this.toolStripButtonPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonPrint.Image = global::Belderen.Imaging.Properties.Resources.printer;
            this.toolStripButtonPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPrint.Name = "toolStripButtonPrint";
            this.toolStripButtonPrint.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonPrint.Text = "toolStripButton1";
            this.toolStripButtonPrint.ToolTipText = "Print";
            this.toolStripButtonPrint.Click += new System.EventHandler(this.toolStripButtonPrint_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonUndo
            // 
            this.toolStripButtonUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonUndo.Image = global::Belderen.Imaging.Properties.Resources.undo;
            this.toolStripButtonUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonUndo.Name = "toolStripButtonUndo";
            this.toolStripButtonUndo.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonUndo.Text = "toolStripButton1";
            this.toolStripButtonUndo.ToolTipText = "Undo";
            this.toolStripButtonUndo.Click += new System.EventHandler(this.toolStripButtonUndo_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonResize
            // 
            this.toolStripButtonResize.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonResize.Image = global::Belderen.Imaging.Properties.Resources.resize;
            this.toolStripButtonResize.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonResize.Name = "toolStripButtonResize";
            this.toolStripButtonResize.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonResize.Text = "toolStripButton1";
            this.toolStripButtonResize.ToolTipText = "Resize";
            this.toolStripButtonResize.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripButtonDeskew
            // 
            this.toolStripButtonDeskew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDeskew.Image = global::Belderen.Imaging.Properties.Resources.components;
            this.toolStripButtonDeskew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDeskew.Name = "toolStripButtonDeskew";
            this.toolStripButtonDeskew.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonDeskew.Text = "Deskew";
            this.toolStripButtonDeskew.Click += new System.EventHandler(this.toolStripButtonDeskew_Click);
            // 
            // toolStripButtonTurnRight
            // 
            this.toolStripButtonTurnRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonTurnRight.Image = global::Belderen.Imaging.Properties.Resources.arrow_rotate_clockwise;
            this.toolStripButtonTurnRight.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonTurnRight.Name = "toolStripButtonTurnRight";
            this.toolStripButtonTurnRight.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonTurnRight.Click += new System.EventHandler(this.toolStripButtonTurnRight_Click);
            // 
            // toolStripButtonTurnLeft
            // 
            this.toolStripButtonTurnLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonTurnLeft.Image = global::Belderen.Imaging.Properties.Resources.arrow_rotate_anticlockwise;
            this.toolStripButtonTurnLeft.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonTurnLeft.Name = "toolStripButtonTurnLeft";
            this.toolStripButtonTurnLeft.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonTurnLeft.Click += new System.EventHandler(this.toolStripButtonTurnLeft_Click);
            // 
            // toolStripButtonFlipHorizontal
            // 
            this.toolStripButtonFlipHorizontal.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonFlipHorizontal.Image = global::Belderen.Imaging.Properties.Resources.layout_horizontal;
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
            this.toolStripButtonFlipVertical.Image = global::Belderen.Imaging.Properties.Resources.layout_vertical;
            this.toolStripButtonFlipVertical.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonFlipVertical.Name = "toolStripButtonFlipVertical";
            this.toolStripButtonFlipVertical.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonFlipVertical.Text = "toolStripButtonRotateVertical";
            this.toolStripButtonFlipVertical.ToolTipText = "Rotate vertical";
            this.toolStripButtonFlipVertical.Click += new System.EventHandler(this.toolStripButtonFlipVertical_Click);
            // 
            // toolStripButtonInvert
            // 
            this.toolStripButtonInvert.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonInvert.Image = global::Belderen.Imaging.Properties.Resources.yinyang;
            this.toolStripButtonInvert.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonInvert.Name = "toolStripButtonInvert";
            this.toolStripButtonInvert.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonInvert.ToolTipText = "Invert";
            this.toolStripButtonInvert.Click += new System.EventHandler(this.toolStripButtonInvert_Click);
            // 
            // toolStripButtonGreyscale
            // 
            this.toolStripButtonGreyscale.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonGreyscale.Image = global::Belderen.Imaging.Properties.Resources.grayscale;
            this.toolStripButtonGreyscale.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonGreyscale.Name = "toolStripButtonGreyscale";
            this.toolStripButtonGreyscale.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonGreyscale.ToolTipText = "Greyscale";
            this.toolStripButtonGreyscale.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripButtonBrightness
            // 
            this.toolStripButtonBrightness.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonBrightness.Image = global::Belderen.Imaging.Properties.Resources.weight;
            this.toolStripButtonBrightness.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonBrightness.Name = "toolStripButtonBrightness";
            this.toolStripButtonBrightness.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonBrightness.ToolTipText = "Brightness";
            this.toolStripButtonBrightness.Click += new System.EventHandler(this.toolStripButtonBrightness_Click);
            // 
            // toolStripButtonContrast
            // 
            this.toolStripButtonContrast.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonContrast.Image = global::Belderen.Imaging.Properties.Resources.flashlight;
            this.toolStripButtonContrast.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonContrast.Name = "toolStripButtonContrast";
            this.toolStripButtonContrast.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonContrast.Text = "Contrast";
            this.toolStripButtonContrast.Click += new System.EventHandler(this.toolStripButtonContrast_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonPrevious
            // 
            this.toolStripButtonPrevious.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonPrevious.Enabled = false;
            this.toolStripButtonPrevious.Image = global::Belderen.Imaging.Properties.Resources.nav_left_blue;
            this.toolStripButtonPrevious.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPrevious.Name = "toolStripButtonPrevious";
            this.toolStripButtonPrevious.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonPrevious.Text = "Previous Page";
            this.toolStripButtonPrevious.Click += new System.EventHandler(this.toolStripButtonPrevious_Click);
            // 
            // toolStripButtonNextPage
            // 
            this.toolStripButtonNextPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonNextPage.Enabled = false;
            this.toolStripButtonNextPage.Image = global::Belderen.Imaging.Properties.Resources.nav_right_blue;
            this.toolStripButtonNextPage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonNextPage.Name = "toolStripButtonNextPage";
            this.toolStripButtonNextPage.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonNextPage.Text = "Next page";
            this.toolStripButtonNextPage.Click += new System.EventHandler(this.toolStripButtonNextPage_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonmagnifierMinus
            // 
            this.toolStripButtonmagnifierMinus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonmagnifierMinus.Enabled = false;
            this.toolStripButtonmagnifierMinus.Image = global::Belderen.Imaging.Properties.Resources.document_zoom_out;
            this.toolStripButtonmagnifierMinus.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonmagnifierMinus.Name = "toolStripButtonmagnifierMinus";
            this.toolStripButtonmagnifierMinus.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonmagnifierMinus.Text = "toolStripButton1";
            this.toolStripButtonmagnifierMinus.Click += new System.EventHandler(this.toolStripButtonmagnifierMinus_Click);
            // 
            // toolStripButtonmagnifierPlus
            // 
            this.toolStripButtonmagnifierPlus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonmagnifierPlus.Enabled = false;
            this.toolStripButtonmagnifierPlus.ForeColor = System.Drawing.Color.Coral;
            this.toolStripButtonmagnifierPlus.Image = global::Belderen.Imaging.Properties.Resources.document_zoom_in;
            this.toolStripButtonmagnifierPlus.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonmagnifierPlus.Name = "toolStripButtonmagnifierPlus";
            this.toolStripButtonmagnifierPlus.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonmagnifierPlus.Text = "toolStripButton2";
            this.toolStripButtonmagnifierPlus.Click += new System.EventHandler(this.toolStripButtonmagnifierPlus_Click);
            // 
            // imageMagnifier1
            // 
            this.imageMagnifier1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.imageMagnifier1.ImageToMagnify = null;
            this.imageMagnifier1.Location = new System.Drawing.Point(181, 132);
            this.imageMagnifier1.MagnificationCoefficient = 1;
            this.imageMagnifier1.Name = "imageMagnifier1";
            this.imageMagnifier1.Size = new System.Drawing.Size(373, 31);
            this.imageMagnifier1.TabIndex = 5;
            this.imageMagnifier1.Visible = false;
            // 
            // scalablePictureBox1
            // 
            this.scalablePictureBox1.AllowDrop = true;
            this.scalablePictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scalablePictureBox1.Location = new System.Drawing.Point(0, 52);
            this.scalablePictureBox1.Name = "scalablePictureBox1";
            this.scalablePictureBox1.Picture = null;
            this.scalablePictureBox1.Size = new System.Drawing.Size(652, 257);
            this.scalablePictureBox1.TabIndex = 4;
            this.scalablePictureBox1.DragDrop += new System.Windows.Forms.DragEventHandler(this.imageScroller1_DragDrop);
            this.scalablePictureBox1.DragEnter += new System.Windows.Forms.DragEventHandler(this.imageScroller1_DragEnter);
            this.scalablePictureBox1.DragOver += new System.Windows.Forms.DragEventHandler(this.imageScroller1_DragOver);
            this.scalablePictureBox1.DragLeave += new System.EventHandler(this.imageScroller1_DragLeave);
            // 
            // PictureForm
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(652, 334);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.imageMagnifier1);
            this.Controls.Add(this.scalablePictureBox1);
            this.Controls.Add(this.statusImageViewer);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "PictureForm";
            this.Text = "LorsaRix Image Viewer";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PictureForm_FormClosed);
            this.Load += new System.EventHandler(this.PictureForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PictureForm_KeyDown);
            this.KeyPreview = true;
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusImageViewer.ResumeLayout(false);
            this.statusImageViewer.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.Windows.Forms.MenuStrip menuStrip1;
        /// <summary>
        /// The designer texts on the menus are overwritten by AppLanguage at startup, so the
        /// resource strings are what users actually see.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        /// <summary>
        /// Holds the Filter menu; AppLanguage sets its text from Menu_Filter.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem imageToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusImageViewer;
        private System.Windows.Forms.ToolStripStatusLabel seperator1;
        private System.Windows.Forms.ToolStripStatusLabel currentDirInfo;
        /// <summary>
        /// AllowDrop is set, and its four drag events are wired to the imageScroller1 handlers. It
        /// shares its area with imageMagnifier1, and the magnifier toggle shows one while hiding
        /// the other.
        /// </summary>
        private ScalablePictureBox2 scalablePictureBox1;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem imageFormatConverterToolStripMenuItem1;
        /// <summary>
        /// CheckOnClick is set, so the Click handler already sees Checked flipped.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem magnifierToolStripMenuItem;
        /// <summary>
        /// Starts hidden with coefficient 1; the magnifier toggle sets 5 when it shows the control.
        /// </summary>
        private Belderen.Imaging.ImageMagnifier imageMagnifier1;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem undoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem invertToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem grayscaleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem brightnessToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contrastToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gammaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem colorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem convolutionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem smoothToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gaussianBlurToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem meanRemovalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sharpenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem embossLaplacianToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem edgeDetectQuickToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem customToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem edgeDetectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kirshToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem prewittToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sobelToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem horizontalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem verticalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem homogenityToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem differenceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem edgeEnhanceToolStripMenuItem;
        /// <summary>
        /// The Custom menu holds resize, rotate, flip, the quarter turns and deskew.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem customFiltersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resizeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem displacementFiltersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem randomJitterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem swirlToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem normalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem antiAliasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sphereToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem normalToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem antiAliasToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem timeWarpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem normalToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem antiAliasToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem moireToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem waterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem normalToolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem antiAliasToolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem pixelateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem noGridToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gridToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem colorSpacesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hueToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saturationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem luminanceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hLSChartToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hSLPickerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem watermarkToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItemPrint;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButtonUndo;
        private System.Windows.Forms.ToolStripButton toolStripButtonSave;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButtonOpen;
        private System.Windows.Forms.ToolStripButton toolStripButtonPrint;
        /// <summary>
        /// Its Click is wired to toolStripButton1_Click, and the Greyscale button's Click to
        /// toolStripButton2_Click.
        /// </summary>
        private System.Windows.Forms.ToolStripButton toolStripButtonResize;
        /// <summary>
        /// The designer tooltip reads "Rotate horizontal", but AppLanguage replaces it with the
        /// localised Horizontal text. Clicking it calls FlipHorizontal.
        /// </summary>
        private System.Windows.Forms.ToolStripButton toolStripButtonFlipHorizontal;
        private System.Windows.Forms.ToolStripButton toolStripButtonFlipVertical;
        /// <summary>
        /// Written by ShowImageinfo, the page counter, paste and page loads; currentDirInfo shows
        /// the opened path.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel ImageInfo;
        private System.Windows.Forms.ToolStripButton toolStripButtonGreyscale;
        private System.Windows.Forms.ToolStripButton toolStripButtonInvert;
        private System.Windows.Forms.ToolStripButton toolStripButtonBrightness;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        /// <summary>
        /// Both page buttons start disabled and are enabled only by SetMultiTiffNavigateButtons.
        /// </summary>
        private System.Windows.Forms.ToolStripButton toolStripButtonPrevious;
        private System.Windows.Forms.ToolStripButton toolStripButtonNextPage;
        private System.Windows.Forms.ToolStripMenuItem mulltiPageTiffExplorerToolStripMenuItem;
        /// <summary>
        /// Hidden in the designer, so its handler cannot be reached from the menu.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem versionHistoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fadeEdgesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem BPPToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unloadImageToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton toolStripButtonPrintPreview;
        private System.Windows.Forms.ToolStripMenuItem printPreviewToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButtonContrast;
        private System.Windows.Forms.ToolStripMenuItem exifInfoToolStripMenuExifInfo;
        private System.Windows.Forms.ToolStripMenuItem vignetteEdgesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        /// <summary>
        /// Both zoom buttons start disabled and are enabled only while the magnifier is shown.
        /// </summary>
        private System.Windows.Forms.ToolStripButton toolStripButtonmagnifierMinus;
        private System.Windows.Forms.ToolStripButton toolStripButtonmagnifierPlus;
        private System.Windows.Forms.ToolStripMenuItem redEyeRemoverToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rotateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem flipToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem horzToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vertToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bothToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deskewToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButtonDeskew;
        private System.Windows.Forms.ToolStripMenuItem rotateRightToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rotateLeftToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButtonTurnRight;
        private System.Windows.Forms.ToolStripButton toolStripButtonTurnLeft;
        #endregion
    }
