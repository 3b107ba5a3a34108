namespace Belderen.BarCode
{
    partial class Detecting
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Detecting));
			this.buttonDetect = new System.Windows.Forms.Button();
            this.labelCode = new System.Windows.Forms.Label();
            this.textBoxCodeDetect = new System.Windows.Forms.TextBox();
            this.labelEncoding = new System.Windows.Forms.Label();
            this.cbEncodeTypeDetect = new System.Windows.Forms.ComboBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.printPreviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.versionHistoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonLoad = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPrintPreview = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonWebCam = new System.Windows.Forms.ToolStripButton();
            this.scalablePictureBoxPreview = new Belderen.ScalablePictureBox.ScalablePictureBox2();
            this.statusStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonDetect
            // 
            this.buttonDetect.Image = global::Belderen.BarCode.Properties.Resources.barcode;
            this.buttonDetect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonDetect.Location = new System.Drawing.Point(224, 78);
            this.buttonDetect.Name = "buttonDetect";
            this.buttonDetect.Size = new System.Drawing.Size(103, 23);
            this.buttonDetect.TabIndex = 62;
            this.buttonDetect.Text = "Detect";
            this.buttonDetect.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonDetect.UseVisualStyleBackColor = true;
            this.buttonDetect.Click += new System.EventHandler(this.buttonDetect_Click);
            // 
            // labelCode
            // 
            this.labelCode.AutoSize = true;
            this.labelCode.Location = new System.Drawing.Point(343, 60);
            this.labelCode.Name = "labelCode";
            this.labelCode.Size = new System.Drawing.Size(32, 13);
            this.labelCode.TabIndex = 59;
            this.labelCode.Text = "Code";
            // 
            // textBoxCodeDetect
            // 
            this.textBoxCodeDetect.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxCodeDetect.Location = new System.Drawing.Point(346, 107);
            this.textBoxCodeDetect.Multiline = true;
            this.textBoxCodeDetect.Name = "textBoxCodeDetect";
            this.textBoxCodeDetect.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxCodeDetect.Size = new System.Drawing.Size(252, 311);
            this.textBoxCodeDetect.TabIndex = 58;
            // 
            // labelEncoding
            // 
            this.labelEncoding.AutoSize = true;
            this.labelEncoding.Location = new System.Drawing.Point(9, 60);
            this.labelEncoding.Name = "labelEncoding";
            this.labelEncoding.Size = new System.Drawing.Size(52, 13);
            this.labelEncoding.TabIndex = 57;
            this.labelEncoding.Text = "Encoding";
            // 
            // cbEncodeTypeDetect
            // 
            this.cbEncodeTypeDetect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEncodeTypeDetect.FormattingEnabled = true;
            this.cbEncodeTypeDetect.ItemHeight = 13;
            this.cbEncodeTypeDetect.Items.AddRange(new object[] {
            "*",
            "AZTEC",
            "Bookland/ISBN",
            "Codabar",
            "Code 11",
            "Code 39",
            "Code 93",
            "Code 93 Extended",
            "Code 128",
            "DATAMATRIX",
            "Deutsche Post LeitCode",
            "Deutsche Post IdentCode",
            "EAN-2",
            "EAN-5",
            "EAN-8",
            "EAN-13",
            "EAN-14",
            "EAN-99",
            "EAN-128",
            "FedEx",
            "FIM",
            "French Postal 39 AR",
            "Interleaved 2 of 5",
            "ITF14",
            "ISBN",
            "JAN-8",
            "JAN-13",
            "LOGMARS",
            "MSI",
            "Numly",
            "One Code",
            "OPC",
            "PDF417",
            "PostNet",
            "PZN",
            "QR",
            "Royal Mail",
            "SSCC18",
            "Standard 2 of 5",
            "Swiss Post Parcel",
            "Singapore Post 4-State",
            "TELEPEN",
            "UPC-A",
            "UPC-E",
            "UPC 2 Digit Ext.",
            "UPC 5 Digit Ext."});
            this.cbEncodeTypeDetect.Location = new System.Drawing.Point(12, 80);
            this.cbEncodeTypeDetect.Name = "cbEncodeTypeDetect";
            this.cbEncodeTypeDetect.Size = new System.Drawing.Size(121, 21);
            this.cbEncodeTypeDetect.TabIndex = 56;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 421);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(610, 22);
            this.statusStrip1.TabIndex = 63;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(73, 17);
            this.toolStripStatusLabel1.Text = "Drag && drop";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(610, 24);
            this.menuStrip1.TabIndex = 64;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadToolStripMenuItem,
            this.toolStripSeparator1,
            this.printPreviewToolStripMenuItem,
            this.printToolStripMenuItem,
            this.toolStripSeparator2,
            this.closeToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // loadToolStripMenuItem
            // 
            this.loadToolStripMenuItem.Image = global::Belderen.BarCode.Properties.Resources.folder_new;
            this.loadToolStripMenuItem.Name = "loadToolStripMenuItem";
            this.loadToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.loadToolStripMenuItem.Text = "&Load";
            this.loadToolStripMenuItem.Click += new System.EventHandler(this.buttonLoad_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(140, 6);
            // 
            // printPreviewToolStripMenuItem
            // 
            this.printPreviewToolStripMenuItem.Image = global::Belderen.BarCode.Properties.Resources.printer_view;
            this.printPreviewToolStripMenuItem.Name = "printPreviewToolStripMenuItem";
            this.printPreviewToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.printPreviewToolStripMenuItem.Text = "Print preview";
            this.printPreviewToolStripMenuItem.Click += new System.EventHandler(this.printPreviewToolStripMenuItem_Click);
            // 
            // printToolStripMenuItem
            // 
            this.printToolStripMenuItem.Image = global::Belderen.BarCode.Properties.Resources.printer;
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.printToolStripMenuItem.Text = "Print";
            this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(140, 6);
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
            this.copyToolStripMenuItem.Image = global::Belderen.BarCode.Properties.Resources.copy;
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(102, 22);
            this.copyToolStripMenuItem.Text = "&Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Image = global::Belderen.BarCode.Properties.Resources.paste;
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(102, 22);
            this.pasteToolStripMenuItem.Text = "Paste";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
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
            this.versionHistoryToolStripMenuItem.Image = global::Belderen.BarCode.Properties.Resources.about;
            this.versionHistoryToolStripMenuItem.Name = "versionHistoryToolStripMenuItem";
            this.versionHistoryToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.versionHistoryToolStripMenuItem.Text = "Version history";
            this.versionHistoryToolStripMenuItem.Visible = false;
            this.versionHistoryToolStripMenuItem.Click += new System.EventHandler(this.versionHistoryToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Image = global::Belderen.BarCode.Properties.Resources.about;
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.aboutToolStripMenuItem.Text = "&About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonLoad,
            this.toolStripButtonPrintPreview,
            this.toolStripButtonPrint,
            this.toolStripSeparator3,
            this.toolStripButtonWebCam});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(610, 25);
            this.toolStrip1.TabIndex = 65;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButtonLoad
            // 
            this.toolStripButtonLoad.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonLoad.Image = global::Belderen.BarCode.Properties.Resources.folder_new;
            this.toolStripButtonLoad.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonLoad.Name = "toolStripButtonLoad";
            this.toolStripButtonLoad.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonLoad.Click += new System.EventHandler(this.toolStripButtonLoad_Click);
            // 
            // toolStripButtonPrintPreview
            // 
            this.toolStripButtonPrintPreview.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonPrintPreview.Image = global::Belderen.BarCode.Properties.Resources.printer_view;
            this.toolStripButtonPrintPreview.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPrintPreview.Name = "toolStripButtonPrintPreview";
            this.toolStripButtonPrintPreview.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonPrintPreview.Click += new System.EventHandler(this.toolStripButtonPrintPreview_Click);
            // 
            // toolStripButtonPrint
            // 
            this.toolStripButtonPrint.Image = global::Belderen.BarCode.Properties.Resources.printer;
            this.toolStripButtonPrint.Name = "toolStripButtonPrint";
            this.toolStripButtonPrint.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonPrint.ToolTipText = "Print";
            this.toolStripButtonPrint.Click += new System.EventHandler(this.toolStripButtonPrint_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonWebCam
            // 
            this.toolStripButtonWebCam.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonWebCam.Image = global::Belderen.BarCode.Properties.Resources.camera;
            this.toolStripButtonWebCam.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonWebCam.Name = "toolStripButtonWebCam";
            this.toolStripButtonWebCam.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonWebCam.Text = "WebCam";
            this.toolStripButtonWebCam.Click += new System.EventHandler(this.toolStripButtonWebCam_Click);
            // 
            // scalablePictureBoxPreview
            // 
            this.scalablePictureBoxPreview.AllowDrop = true;
            this.scalablePictureBoxPreview.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.scalablePictureBoxPreview.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.scalablePictureBoxPreview.Location = new System.Drawing.Point(12, 107);
            this.scalablePictureBoxPreview.Name = "scalablePictureBoxPreview";
            this.scalablePictureBoxPreview.Picture = null;
            this.scalablePictureBoxPreview.Size = new System.Drawing.Size(328, 311);
            this.scalablePictureBoxPreview.TabIndex = 66;
            this.scalablePictureBoxPreview.DragDrop += new System.Windows.Forms.DragEventHandler(this.pictureBoxDetect_DragDrop);
            this.scalablePictureBoxPreview.DragEnter += new System.Windows.Forms.DragEventHandler(this.pictureBoxDetect_DragEnter);
            this.scalablePictureBoxPreview.DragOver += new System.Windows.Forms.DragEventHandler(this.pictureBoxDetect_DragOver);
            // 
            // Detecting
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(610, 443);
            this.Controls.Add(this.scalablePictureBoxPreview);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.buttonDetect);
            this.Controls.Add(this.labelCode);
            this.Controls.Add(this.textBoxCodeDetect);
            this.Controls.Add(this.labelEncoding);
            this.Controls.Add(this.cbEncodeTypeDetect);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Detecting";
            this.Text = "Barcode detecting";
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		
		

        #endregion

        System.Windows.Forms.Button buttonDetect;
        
        
        System.Windows.Forms.Label labelCode;
        System.Windows.Forms.TextBox textBoxCodeDetect;
        System.Windows.Forms.Label labelEncoding;
        System.Windows.Forms.ComboBox cbEncodeTypeDetect;
        System.Windows.Forms.StatusStrip statusStrip1;
        System.Windows.Forms.MenuStrip menuStrip1;
        System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        System.Windows.Forms.ToolStripMenuItem loadToolStripMenuItem;
        System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        System.Windows.Forms.ToolStrip toolStrip1;
        System.Windows.Forms.ToolStripButton toolStripButtonLoad;
        System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        System.Windows.Forms.ToolStripMenuItem versionHistoryToolStripMenuItem;
        System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        private Belderen.ScalablePictureBox.ScalablePictureBox2 scalablePictureBoxPreview;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripButton toolStripButtonPrintPreview;
        private System.Windows.Forms.ToolStripButton toolStripButtonPrint;
        private System.Windows.Forms.ToolStripMenuItem printPreviewToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStripButtonWebCam;
    }
}
