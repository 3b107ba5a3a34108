/*
 * Runs the MDI main window, which opens barcode and scanner child windows and routes File and Edit
 * commands to the active barcode window. The constructor builds the controls, applies the UI
 * language, then reads saved settings to decide on the splash and the background image. Save, Save
 * As, Print and Copy all pass through OnActiveBarCode, which picks the active BarCodeForm and
 * turns any exception into a log entry and an error dialog. AppLanguage must run after
 * InitializeComponent and again after the Options dialog, since it sets every menu and toolbar
 * text.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;

using LorsaRix.Licensing;
using Belderen.BarCode.Client.Properties;
using Belderen.Logging;
using Belderen.Tools;
using Belderen.Update;

namespace Belderen.BarCode.Client.Forms
{
    /// <summary>
    /// Main MDI window of the barcode client. Barcode windows and the barcode scanner open as its
    /// children; File and Edit work on the active barcode window. Menu and toolbar texts follow
    /// the language setting.
    /// </summary>
    public class BarCodeMain : Form
    {
        /// <summary>
        /// Passed to ShowLogo when the splash screen is enabled in the settings.
        /// </summary>
        private const string _key = "YOUR-PRODUCT-KEY";
        /// <summary>
        /// Given to LicensingLibrary as the vendor web site when the registration dialog opens.
        /// </summary>
        private const string _webSite = "http://www.product-vendor.example";

        public BarCodeMain()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the menu and toolbar items whose
            // texts this sets.
            AppLanguage();

            // Settings reads the splash and background choices of the Options dialog.
            Settings settings = new Settings();
            // The same Settings form serves as the Options dialog; here it is only loaded, not
            // shown.
            settings.LoadSettings();
            // ShowVersion is called inside the constructor, before the main window is first shown.
            if (settings.ShowLogo)
                new ShowLogo(_key).ShowVersion();
            if (!settings.BackgroundImageDisabled)
                BackgroundImage = Resources.High_Def__2560x1600;
        }

        private void toolStripButtonBarCode_Click(object sender, EventArgs e)
        {
            BarCodeForm barCode = new BarCodeForm();
            // As an MDI child it becomes ActiveMdiChild when focused, which is how the File and
            // Edit commands find it.
            barCode.MdiParent = this;
            barCode.Show();
        }

        /// <summary>
        /// Opens the barcode library's detection window as a child, in the current language.
        /// </summary>
        private void toolStripButtonBarCodeScanner_Click(object sender, EventArgs e)
        {
            Detecting detecting = new Detecting();
            detecting.MdiParent = this;
            // The scanner gets the same configured culture that AppLanguage applies to this
            // window.
            detecting.Language(Config.Globalization.Culture);
            detecting.Show();
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Save(false) asks for a file name only if this barcode window has none yet.
            OnActiveBarCode(barCode => barCode.Save(false));
        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OnActiveBarCode(barCode => barCode.Save(true));
        }

        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OnActiveBarCode(barCode => barCode.Print());
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OnActiveBarCode(barCode => barCode.Copy());
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Closes whichever child is active, barcode window or scanner; with no child open
            // nothing happens.
            if (ActiveMdiChild != null)
                ActiveMdiChild.Close();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Closing the MDI parent also closes its open child windows.
            Close();
        }

        /// <summary>
        /// ShowDialog blocks until the options dialog closes; then the chosen language is applied
        /// to this window's texts.
        /// </summary>
        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Settings settings = new Settings();
            settings.ShowDialog(this);
            // Only this window's texts are refreshed. Barcode windows already open keep the texts
            // they set in their constructors, while new ones pick up the new culture.
            AppLanguage();
        }

        /// <summary>
        /// Asks when to update. The update web service only takes error reports and offers no newer
        /// version, so an update now finds none.
        /// </summary>
        private void updateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AskForUpdate askForUpdate = new AskForUpdate(ApplicationGlobals.AppName);
            askForUpdate.ShowDialog(this);
            // Any answer other than Now closes without a message.
            if (askForUpdate.UserWantToStartUpdate == AskForUpdate.StartUpdate.Now)
                MessageBox.Show(this, Resources.NoUpdate, Resources.AppName);
        }

        private void registerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A new licensing object is built for each Register click, from the internal and the
            // display application names.
            LicensingLibrary licensing = new LicensingLibrary(ApplicationGlobals.AppName, Resources.AppName, _webSite, string.Empty, string.Empty);
            frmRegistration frmReg = new frmRegistration(licensing);
            frmReg.ShowDialog(this);
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Belderen.Imaging.About about = new Belderen.Imaging.About();
            about.ShowDialog(this);
        }

        private void toolStripButtonVertical_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileVertical);
        }

        private void toolStripButtonHorizontal_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileHorizontal);
        }

        private void toolStripButtonCascade_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.Cascade);
        }

        private void toolStripButtonArangeIcons_Click(object sender, EventArgs e)
        {
            // ArrangeIcons lines up only minimized child windows; open ones stay where they are.
            LayoutMdi(MdiLayout.ArrangeIcons);
        }

        /// <summary>
        /// Runs a File or Edit job on the active barcode window, if there is one. A failure is
        /// logged and shown in ErrorForm.
        /// </summary>
        private void OnActiveBarCode(Action<BarCodeForm> job)
        {
            // The cast gives null for the scanner window or when no child is open, so jobs only
            // ever run on a barcode window.
            BarCodeForm barCode = ActiveMdiChild as BarCodeForm;
            if (barCode == null)
                return;
            try
            {
                // Exceptions from Save, Print or Copy, such as a failed file write or clipboard
                // access, are handled below instead of reaching the application.
                job(barCode);
            }
            catch (Exception ex)
            {
                // Logged before the version lookups below, so the failure is recorded even if
                // building the report fails.
                Log.Error(ex);

                // File version and product name are read from the running executable's version
                // resource and passed to ErrorForm with the exception.
                string exeFile = Assembly.GetExecutingAssembly().Location.ToString();
                string exeFileVersion = FileVersionInfo.GetVersionInfo(exeFile).FileVersion.ToString();
                string productName = FileVersionInfo.GetVersionInfo(exeFile).ProductName.ToString();

                ErrorForm errorForm = new ErrorForm(ex, string.Empty, exeFileVersion, productName, exeFile);
                errorForm.ShowDialog(this);
            }
        }

        /// <summary>
        /// The culture is set before the resources are read, because the resource properties look
        /// up values by the current UI culture.
        /// </summary>
        private void AppLanguage()
        {
            // The culture is rebuilt by name from the configured one. Every resource lookup on
            // this thread afterwards uses it, including lookups in windows opened later.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(Config.Globalization.Culture.Name);

            this.Text = Resources.AppName;

            fileToolStripMenuItem.Text = Resources.Menu_File;
            saveToolStripMenuItem.Text = Resources.Menu_Save;
            saveAsToolStripMenuItem.Text = Resources.Menu_SaveAs;
            printToolStripMenuItem.Text = Resources.Menu_Print;
            closeToolStripMenuItem.Text = Resources.Menu_Close;
            exitToolStripMenuItem.Text = Resources.Menu_Exit;

            editToolStripMenuItem.Text = Resources.Menu_Edit;
            copyToolStripMenuItem.Text = Resources.Menu_Copy;

            toolsToolStripMenuItem.Text = Resources.Menu_Tools;
            optionsToolStripMenuItem.Text = Resources.Menu_Option;

            helpToolStripMenuItem.Text = Resources.Menu_Help;
            updateToolStripMenuItem.Text = Resources.Menu_Update;
            registerToolStripMenuItem.Text = Resources.Menu_Register;
            aboutToolStripMenuItem.Text = Resources.Menu_About;

            toolStripButtonBarCode.Text = Resources.Toolbar_BarCode;
            toolStripButtonBarCodeScanner.Text = Resources.Toolbar_BarCodeScanner;
            // Tooltips show no mnemonics, so the '&' markers are stripped.
            toolStripButtonVertical.ToolTipText = Resources.Menu_LayoutVertcal.Replace("&", "");
            toolStripButtonHorizontal.ToolTipText = Resources.Menu_LayoutHorizontal.Replace("&", "");
            toolStripButtonCascade.ToolTipText = Resources.Menu_LayoutCascade.Replace("&", "");
            toolStripButtonArangeIcons.ToolTipText = Resources.Menu_LayoutArangeIcons.Replace("&", "");
        }

        /// <summary>
        /// Creates the menu and toolbar and hooks each item to its click handler. Item texts are
        /// left empty here and filled in by AppLanguage.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonBarCode = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonBarCodeScanner = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonVertical = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonHorizontal = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonCascade = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonArangeIcons = new System.Windows.Forms.ToolStripButton();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Name = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.printToolStripMenuItem,
            this.toolStripSeparator1,
            this.closeToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionsToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.optionsToolStripMenuItem.Image = global::Belderen.BarCode.Client.Properties.Resources.wrench;
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.updateToolStripMenuItem,
            this.registerToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.updateToolStripMenuItem.Image = global::Belderen.BarCode.Client.Properties.Resources.update;
            this.updateToolStripMenuItem.Name = "updateToolStripMenuItem";
            this.updateToolStripMenuItem.Click += new System.EventHandler(this.updateToolStripMenuItem_Click);
            this.registerToolStripMenuItem.Image = global::Belderen.BarCode.Client.Properties.Resources.key1;
            this.registerToolStripMenuItem.Name = "registerToolStripMenuItem";
            this.registerToolStripMenuItem.Click += new System.EventHandler(this.registerToolStripMenuItem_Click);
            this.aboutToolStripMenuItem.Image = global::Belderen.BarCode.Client.Properties.Resources.about;
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonBarCode,
            this.toolStripButtonBarCodeScanner,
            this.toolStripSeparator2,
            this.toolStripButtonVertical,
            this.toolStripButtonHorizontal,
            this.toolStripButtonCascade,
            this.toolStripButtonArangeIcons});
            this.toolStrip1.Name = "toolStrip1";
            this.toolStripButtonBarCode.Image = global::Belderen.BarCode.Client.Properties.Resources.barcode;
            this.toolStripButtonBarCode.Name = "toolStripButtonBarCode";
            this.toolStripButtonBarCode.Click += new System.EventHandler(this.toolStripButtonBarCode_Click);
            this.toolStripButtonBarCodeScanner.Image = global::Belderen.BarCode.Client.Properties.Resources.BarCodeScanner;
            this.toolStripButtonBarCodeScanner.Name = "toolStripButtonBarCodeScanner";
            this.toolStripButtonBarCodeScanner.Click += new System.EventHandler(this.toolStripButtonBarCodeScanner_Click);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripButtonVertical.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonVertical.Image = global::Belderen.BarCode.Client.Properties.Resources.application_tile_vertical;
            this.toolStripButtonVertical.Name = "toolStripButtonVertical";
            this.toolStripButtonVertical.Click += new System.EventHandler(this.toolStripButtonVertical_Click);
            this.toolStripButtonHorizontal.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonHorizontal.Image = global::Belderen.BarCode.Client.Properties.Resources.application_tile_horizontal;
            this.toolStripButtonHorizontal.Name = "toolStripButtonHorizontal";
            this.toolStripButtonHorizontal.Click += new System.EventHandler(this.toolStripButtonHorizontal_Click);
            this.toolStripButtonCascade.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonCascade.Image = global::Belderen.BarCode.Client.Properties.Resources.application_cascade;
            this.toolStripButtonCascade.Name = "toolStripButtonCascade";
            this.toolStripButtonCascade.Click += new System.EventHandler(this.toolStripButtonCascade_Click);
            this.toolStripButtonArangeIcons.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonArangeIcons.Image = global::Belderen.BarCode.Client.Properties.Resources.application_view_icons;
            this.toolStripButtonArangeIcons.Name = "toolStripButtonArangeIcons";
            this.toolStripButtonArangeIcons.Click += new System.EventHandler(this.toolStripButtonArangeIcons_Click);
            // 
            // BarCodeMain
            // 
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "BarCodeMain";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem saveAsToolStripMenuItem;
        private ToolStripMenuItem printToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem closeToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem toolsToolStripMenuItem;
        private ToolStripMenuItem optionsToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem updateToolStripMenuItem;
        private ToolStripMenuItem registerToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButtonBarCode;
        private ToolStripButton toolStripButtonBarCodeScanner;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolStripButtonVertical;
        private ToolStripButton toolStripButtonHorizontal;
        private ToolStripButton toolStripButtonCascade;
        private ToolStripButton toolStripButtonArangeIcons;
    }
}
