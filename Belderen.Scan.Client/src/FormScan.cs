/*
 * Main scan-client window. The constructor builds the controls, applies the interface language,
 * derives the product code and caption from the assembly version, optionally shows the logo and
 * sets the starting MDI layout. Licence handling waits until the window is shown; the about and
 * register handlers each build their own LicensingLibrary from the same cached fields. Each scan
 * or browse action has a menu item and a toolbar button that share one helper: ScanTwain opens a
 * separate window, while ScanWia and ShowDirectoryBrowser open MDI children. AppLanguage reads the
 * culture from the shared configuration and runs again after the options dialog closes.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

using LorsaRix.Common.Gui;
using LorsaRix.Licensing;
using Belderen.Logging;
using Belderen.Scan.Client.Config;
using Belderen.Scan.Client.Properties;
using Belderen.Tools;
using ApplicationGlobals = Belderen.Image.Client.ApplicationGlobals;
using Settings = Belderen.Imaging.Settings;
using ShowLogo = Belderen.Image.Client.ShowLogo;

namespace Belderen.Scan.Client
{
    /// <summary>
    /// Main MDI window. It hosts the scan and browser child windows, runs the licence check once it
    /// is first shown, and rebuilds menu texts whenever the interface language changes.
    /// </summary>
    public class FormScan : Form
    {
        private const string _product = "ScanClient";
        /// <summary>
        /// This key is shared by the trial check and the logo form.
        /// </summary>
        private const string _key = "YOUR-PRODUCT-KEY";

        /// <summary>
        /// Holds only the major version number as text; the constructor sets it.
        /// </summary>
        private string _version;
        private string _productCode;
        private string _productName;
        private string _webSite;
        private string _formCaption;
        private string _companyName;
        /// <summary>
        /// Trial length in days, handed to every LicensingLibrary this form creates.
        /// </summary>
        private int _trialDays;
        /// <summary>
        /// This value is passed to the TWAIN form's constructor.
        /// </summary>
        private bool _isregistered = false;
        /// <summary>
        /// Only CheckTrialVersion sets this.
        /// </summary>
        private bool _trialVersionExpired = false;
        /// <summary>
        /// Starts true; only FormScan_Shown clears it, once a licence is confirmed.
        /// </summary>
        private bool _trialMode = true;

        public FormScan()
        {
            InitializeComponent();

            // This runs right after InitializeComponent so the designer's default texts are
            // replaced before anything is shown.
            AppLanguage();

            // The major component of the running assembly's version, for example 3 for version
            // 3.2.
            _version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Major.ToString();
            // Only the major version goes into the product code, so all minor releases of one
            // major share a licence. For example, version 3.2 gives "BelderenScanClient-V3".
            _productCode = "BelderenScanClient-V" + _version;
            _productName = "lorsaRix Belderen.Scan.Client";
            _webSite = "http://vendor.example/";
            // The caption uses major and minor. For example, version 3.2 gives "lorsaRix
            // Belderen.Scan.Client 3.2".
            _formCaption = _productName + " " + _version + "." + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Minor.ToString();
            _companyName = "LorsaRix";

            _trialDays = 30;

            // ProgramName is static, so the name holds for every later use of GuiException.
            GuiException.ProgramName = _productName;

            // A fresh Settings instance reads the stored options; only its ShowLogo flag is used
            // here.
            Settings settings = new Settings();
            settings.LoadSettings();
            if (settings.ShowLogo)
                ShowProductLogo();

            // At this point no child windows exist yet, so this only sets the starting
            // arrangement.
            LayoutMdi(System.Windows.Forms.MdiLayout.TileVertical);

            // This is a static switch, so cross-thread access checks are off for every control in
            // the process, not only for this form.
            Control.CheckForIllegalCrossThreadCalls = false;

            _isregistered = true;
        }

        /// <summary>
        /// This runs on Shown rather than in the constructor, so the nag dialog can use the visible
        /// main window as its owner. Any exception is reported through GuiException and does not
        /// stop the application.
        /// </summary>
        private void FormScan_Shown(object sender, System.EventArgs e)
        {
            try
            {
                // The same five arguments are used in the about and register handlers. Keep them
                // in step so all three describe the same product.
                LicensingLibrary licensing = new LicensingLibrary(
                    _productCode,
                    _productName,
                    _webSite,
                    string.Empty,
                    string.Empty
                );

                // TrialDays is set before CheckLicense, so the check uses this form's trial
                // length.
                licensing.TrialDays = _trialDays;
                licensing.CheckLicense();
                // For an unlicensed user the nag dialog is shown, and then the licence is checked
                // again. This picks up a registration made inside the dialog.
                if (!licensing.LicensedUser)
                {
                    frmNag nag = new frmNag(licensing, "http://vendor.example");
                    // The nag dialog is modal to this window, so the second check below runs only
                    // after it closes.
                    nag.ShowDialog(this);

                    // A failed second check ends the application. Application.Exit returns, so the
                    // lines below still run before the message loop stops.
                    if (!licensing.CheckLicense())
                        System.Windows.Forms.Application.Exit();

                    // _trialMode is cleared only for a licensed user. It stays true when the user
                    // keeps running on a valid trial.
                    if (licensing.LicensedUser)
                    { 
                        _trialMode = false;
                    }
                }
                else
                {
                    _trialMode = false;
                }
            }
            catch (Exception ex)
            {
                GuiException.HandleException(ex);
            }
        }

        private void supportToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.vendor.example");
        }

        private void closeToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Closing the MDI container also closes its MDI children.
            Close();
        }

        /// <summary>
        /// The licence is checked first, so AdditionalInfo reflects the current licence state when
        /// it is passed to the about box.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            LicensingLibrary licensing = new LicensingLibrary(
                _productCode,
                _productName,
                _webSite,
                string.Empty,
                string.Empty
            );

            licensing.TrialDays = _trialDays;
            licensing.CheckLicense();

            frmAbout aboutForm = new frmAbout(
                _productName,
                _formCaption,
                _companyName,
                _webSite,
                "info@vendor.example",
                "contact@vendor.example",
                licensing.AdditionalInfo
            );
            aboutForm.ShowDialog(this);
        }

        private void ScanWiaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu item and the toolbar button both call ScanWia, so any change in behaviour
            // belongs there.
            ScanWia();
        }

        private void toolStripButtonWia_Click(object sender, EventArgs e)
        {
            ScanWia();
        }

        private void scanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu item and the toolbar button both call ScanTwain.
            ScanTwain();
        }

        private void toolStripButtonTwain_Click(object sender, EventArgs e)
        {
            ScanTwain();
        }

        private void FormScan_Load(object sender, EventArgs e)
        {
        }

        private void directoryBrowserToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowDirectoryBrowser();
        }

        private void toolStripButtonDirectoryBrowser_Click(object sender, EventArgs e)
        {
            ShowDirectoryBrowser();
        }

        private void updateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The update dialog is disposed when the using block ends, after it closes.
            using (Belderen.Update.AskForUpdate ask = new Belderen.Update.AskForUpdate(_productName))
                ask.ShowDialog(this);
        }

        /// <summary>
        /// ShowDialog blocks until the options dialog closes. Only then is the chosen culture
        /// reapplied to this window's texts.
        /// </summary>
        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Settings settings = new Settings();
            // The Settings type that loads options in the constructor also serves as the options
            // dialog.
            settings.ShowDialog(this);
            AppLanguage();
        }

        /// <summary>
        /// Unlike the about handler, this does not call CheckLicense before handing the object to
        /// the registration form.
        /// </summary>
        private void registerToolStripMenuItemUser_Click(object sender, EventArgs e)
        {
            LicensingLibrary licensing = new LicensingLibrary(
                _productCode,
                _productName,
                _webSite,
                string.Empty,
                string.Empty
            );

            licensing.TrialDays = _trialDays;
            frmRegistration frmReg = new frmRegistration(licensing);
            frmReg.ShowDialog(this);
        }

        private void infoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RegisterInfo frm = new RegisterInfo();
            frm.ShowDialog(this);
        }

        private void toolStripButtonVertical_Click(object sender, EventArgs e)
        {
            // LayoutMdi moves only MDI children, so the TWAIN window, which has no MdiParent, is
            // not arranged.
            LayoutMdi(System.Windows.Forms.MdiLayout.TileVertical);
        }

        private void toolStripButtonHorizontal_Click(object sender, EventArgs e)
        {
            LayoutMdi(System.Windows.Forms.MdiLayout.TileHorizontal);
        }

        private void toolStripButtonCascade_Click(object sender, EventArgs e)
        {
            LayoutMdi(System.Windows.Forms.MdiLayout.Cascade);
        }

        private void toolStripButtonArangeIcons_Click(object sender, EventArgs e)
        {
            // ArrangeIcons lines up only the minimised child windows.
            LayoutMdi(System.Windows.Forms.MdiLayout.ArrangeIcons);
        }

        /// <summary>
        /// Sets the caption and the visibility of the register menu from the stored trial data. It
        /// returns false when there is no install date, or when evaluation is "ON" and ExpireStatus
        /// is true. It returns true otherwise, and sets _trialVersionExpired in the second "ON"
        /// branch.
        /// </summary>
        private bool CheckTrialVersion()
        {
            TrialCheck Check = new TrialCheck(ApplicationGlobals.AppName, _key);

            // SettingsLoad is called before DaysToRun, StartDate and EvaluationMode are read
            // below.
            Check.SettingsLoad();

            Expire expire = new Expire();

            // Convert.ToInt32 throws if DaysToRun is not numeric. For a null value it yields 0.
            expire.DaysSelect = Convert.ToInt32(Check.DaysToRun);
            expire.DateInstall = Check.StartDate;
            expire.EvaluationVersion = Check.EvaluationMode;

            // DateTime.MinValue means no install date has been stored yet. This is treated as an
            // unregistered trial without evaluating expiry.
            if (Check.StartDate == DateTime.MinValue)
            {
                this.Text = "LorsaRix Scan Client - UNREGISTERED TRIAL VERSION";
                registerToolStripMenuItem.Visible = true;
                return false;
            }
            else
            {
                if (Check.EvaluationMode == "ON" && expire.ExpireStatus == true)
                {
                    this.Text = "LorsaRix Scan Client - UNREGISTERED TRIAL VERSION";
                    registerToolStripMenuItem.Visible = true;
                    return false;
                }
                // Datum expire (Datum expire je překročen)
                else if (Check.EvaluationMode == "ON" && expire.ExpireStatus == false)
                {
                    this.Text = "LorsaRix Scan Client - UNREGISTERED TRIAL VERSION" +
                                " - expired date of evaluation copy";
                    registerToolStripMenuItem.Visible = true;
                    // This flag is set only in this branch, alongside a true result.
                    _trialVersionExpired = true;
                    return true;
                }
                // Datum expire (Datum expire není překročen) - reg.ok
                else
                {
                    // Any evaluation mode other than "ON" ends here: plain caption, and the
                    // register menu is hidden.
                    this.Text = "LorsaRix Scan Client";
                    registerToolStripMenuItem.Visible = false;
                    return true;
                }
            }
        }

        /// <summary>
        /// The culture must be set before the resources are read, because the strongly typed
        /// resource properties look up values by the current UI culture.
        /// </summary>
        private void AppLanguage()
        {
            // Only the current thread's UI culture changes, so forms running on other threads keep
            // their own culture.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(Belderen.Scan.Client.Config.Globalization.Culture.Name);

            // Each menu item's text is set here as well as in InitializeComponent; an item missing
            // from this list keeps its designer text after a language change.
            fileToolStripMenuItem.Text = Belderen.Scan.Client.Properties.Resources.Menu_File;
            closeToolStripMenuItem.Text = Belderen.Scan.Client.Properties.Resources.Menu_Close;

            editToolStripMenuItem.Text = Belderen.Scan.Client.Properties.Resources.Menu_Edit;
            copyToolStripMenuItem.Text = Belderen.Scan.Client.Properties.Resources.Menu_Copy;
            pasteToolStripMenuItem.Text = Belderen.Scan.Client.Properties.Resources.Menu_Paste;

            // The Pool menu holds only the directory browser item.
            poolToolStripMenuItem.Text = Belderen.Scan.Client.Properties.Resources.Menu_Pool;
            directoryBrowserToolStripMenuItem.Text = Belderen.Scan.Client.Properties.Resources.Menu_DirectoryBrowser;

            twainToolStripMenuItem.Text = Belderen.Scan.Client.Properties.Resources.Menu_Twain;
            scanToolStripMenuItem.Text = Belderen.Scan.Client.Properties.Resources.Menu_Scan;

            wiaToolStripMenuItem.Text = Belderen.Scan.Client.Properties.Resources.Menu_Wia;
            // The WIA and TWAIN scan items deliberately share the Menu_Scan text.
            ScanWiaToolStripMenuItem.Text = Belderen.Scan.Client.Properties.Resources.Menu_Scan;

            toolsToolStripMenuItem.Text = Belderen.Scan.Client.Properties.Resources.Menu_Tools;
            optionsToolStripMenuItem.Text = Belderen.Scan.Client.Properties.Resources.Menu_Option;

            helpToolStripMenuItem.Text = Belderen.Scan.Client.Properties.Resources.Menu_Help;
            updateToolStripMenuItem.Text = Belderen.Scan.Client.Properties.Resources.Menu_Update;
            // registerToolStripMenuItem is the submenu parent and registerToolStripMenuItemUser is
            // an item inside it, so both show Menu_Register.
            registerToolStripMenuItem.Text = Belderen.Scan.Client.Properties.Resources.Menu_Register;
            aboutToolStripMenuItem.Text = Belderen.Scan.Client.Properties.Resources.Menu_About;
            registerToolStripMenuItemUser.Text = Belderen.Scan.Client.Properties.Resources.Menu_Register;
            supportToolStripMenuItem.Text = Belderen.Scan.Client.Properties.Resources.Menu_Support;

            // Tooltips do not show mnemonics, so the '&' access-key markers are stripped. For
            // example, "&Twain" becomes "Twain".
            toolStripButtonTwain.ToolTipText = Belderen.Scan.Client.Properties.Resources.Menu_Twain.Replace("&", "");
            toolStripButtonWia.ToolTipText = Belderen.Scan.Client.Properties.Resources.Menu_Wia.Replace("&", "");
            toolStripButtonDirectoryBrowser.ToolTipText = Belderen.Scan.Client.Properties.Resources.Menu_DirectoryBrowser.Replace("&", "");            
            // These keys are spelled as they stand in the resources; a key with different spelling
            // would not compile against the generated Resources class.
            toolStripButtonVertical.ToolTipText = Belderen.Scan.Client.Properties.Resources.Menu_LayoutVertcal.Replace("&", "");
            toolStripButtonHorizontal.ToolTipText = Belderen.Scan.Client.Properties.Resources.Menu_LayoutHorizontal.Replace("&", "");
            toolStripButtonCascade.ToolTipText = Belderen.Scan.Client.Properties.Resources.Menu_LayoutCascade.Replace("&", "");
            toolStripButtonArangeIcons.ToolTipText = Belderen.Scan.Client.Properties.Resources.Menu_LayoutArangeIcons.Replace("&", "");
        }

        /// <summary>
        /// Opens a TWAIN scan window. Any failure is logged and shown in ErrorForm, so it never
        /// reaches the main window.
        /// </summary>
        private void ScanTwain()
        {
            try
            {             
                // The TWAIN form gets no MdiParent, so it opens as a separate top-level window.
                // Only its position is copied from this form.
                Belderen.Twain.FormScan frmScan = new Belderen.Twain.FormScan(_isregistered);
                // Only the position is copied; the TWAIN form keeps its own size.
                frmScan.Left = this.Left;
                frmScan.Top = this.Top;
                frmScan.ControlBox = true;
                // The culture is passed by name here. The directory browser instead receives a
                // CultureInfo.
                frmScan.Language(Belderen.Scan.Client.Config.Globalization.Culture.Name);
                // Show is not modal, so ScanTwain returns at once and errors raised later inside
                // that window are not caught here.
                frmScan.Show();
            }
            catch (Exception ex)
            {
                Belderen.Logging.Log.Error(ex);

                // Version and product name come from the file's version resource at the time of
                // the error, not from the values cached in the constructor.
                string exeFile = System.Reflection.Assembly.GetExecutingAssembly().Location.ToString();
                // GetVersionInfo is read twice, once for the version and once for the product
                // name.
                string exeFileVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(exeFile).FileVersion.ToString();
                string productName = System.Diagnostics.FileVersionInfo.GetVersionInfo(exeFile).ProductName.ToString();

                ErrorForm errorForm = new ErrorForm(ex,
                                                    string.Empty,
                                                    exeFileVersion,
                                                    productName,
                                                    exeFile);
                // Without an owner, the error dialog is modal to the application rather than to a
                // specific window.
                errorForm.ShowDialog();
            }
        }

        /// <summary>
        /// Opens a WIA window as an MDI child, so the Layout buttons also arrange it.
        /// </summary>
        private void ScanWia()
        {
            try
            {
                Belderen.Wia.MainForm wiaForm = new Belderen.Wia.MainForm();
                // MdiParent is set before Show, so the window opens inside this container.
                wiaForm.MdiParent = this;
                wiaForm.Left = this.Left;
                wiaForm.Top = this.Top;
                wiaForm.ControlBox = true;
                // The culture is passed by name, as it is for the TWAIN form.
                wiaForm.Language(Belderen.Scan.Client.Config.Globalization.Culture.Name);
                wiaForm.Show();
            }
            catch (Exception ex)
            {
                // This catch block repeats ScanTwain's logging and error dialog step by step.
                Belderen.Logging.Log.Error(ex);

                string exeFile = System.Reflection.Assembly.GetExecutingAssembly().Location.ToString();
                string exeFileVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(exeFile).FileVersion.ToString();
                string productName = System.Diagnostics.FileVersionInfo.GetVersionInfo(exeFile).ProductName.ToString();

                ErrorForm errorForm = new ErrorForm(ex,
                                                    string.Empty,
                                                    exeFileVersion,
                                                    productName,
                                                    exeFile);
                errorForm.ShowDialog();
            }
        }

        /// <summary>
        /// Each call creates a new browser window. Repeated clicks open several browsers.
        /// </summary>
        private void ShowDirectoryBrowser()
        {
            DirectoryBrowser browser = new DirectoryBrowser();

            // As an MDI child, the browser closes with the main window and is moved by the layout
            // buttons.
            browser.MdiParent = this;
            browser.Left = this.Left;
            browser.Top = this.Top;
            browser.ControlBox = true;

            // DirectoryBrowser.Language takes a CultureInfo and uses it only for the window
            // caption.
            browser.Language(new CultureInfo(Belderen.Scan.Client.Config.Globalization.Culture.Name));
            browser.Show();
        }

        /// <summary>
        /// The logo form is created, has its version shown and is refreshed. It is never closed
        /// here.
        /// </summary>
        private void ShowProductLogo()
        {
            // ShowLogo receives the same key as the trial check.
            ShowLogo zstartFrm = new ShowLogo(_key);
            zstartFrm.ShowVersion();
            // Refresh repaints the logo at once rather than waiting for the message loop.
            zstartFrm.Refresh();
        }

        /// <summary>
        /// Exceptions during disposal are logged and not rethrown, so shutting down the form cannot
        /// fail because of them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // InitializeComponent never assigns components, so this check finds null and only
                // base.Dispose does any work.
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                // base.Dispose runs inside the try block, so its exceptions are logged as well.
                base.Dispose(disposing);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Creates every menu item and toolbar button, wires their Click handlers and the form's
        /// Load and Shown events, and sets the English default texts that AppLanguage then
        /// replaces.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new
                    System.ComponentModel.ComponentResourceManager(typeof(FormScan));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.poolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.directoryBrowserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.twainToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wiaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ScanWiaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.infoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerToolStripMenuItemUser = new System.Windows.Forms.ToolStripMenuItem();
            this.supportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonTwain = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonWia = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonDirectoryBrowser = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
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
            this.poolToolStripMenuItem,
            this.twainToolStripMenuItem,
            this.wiaToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(672, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator1,
            this.closeToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(100, 6);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(103, 22);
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
            this.copyToolStripMenuItem.Image = global::Belderen.Scan.Client.Properties.Resources.copy;
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(102, 22);
            this.copyToolStripMenuItem.Text = "&Copy";
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Image = global::Belderen.Scan.Client.Properties.Resources.paste;
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(102, 22);
            this.pasteToolStripMenuItem.Text = "&Paste";
            // 
            // poolToolStripMenuItem
            // 
            this.poolToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.directoryBrowserToolStripMenuItem});
            this.poolToolStripMenuItem.Name = "poolToolStripMenuItem";
            this.poolToolStripMenuItem.Size = new System.Drawing.Size(43, 20);
            this.poolToolStripMenuItem.Text = "&Pool";
            // 
            // directoryBrowserToolStripMenuItem
            // 
            this.directoryBrowserToolStripMenuItem.Image = global::Belderen.Scan.Client.Properties.Resources.folder_document;
            this.directoryBrowserToolStripMenuItem.Name = "directoryBrowserToolStripMenuItem";
            this.directoryBrowserToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.directoryBrowserToolStripMenuItem.Text = "&Directory browser";
            this.directoryBrowserToolStripMenuItem.Click += new System.EventHandler(this.directoryBrowserToolStripMenuItem_Click);
            // 
            // twainToolStripMenuItem
            // 
            this.twainToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.scanToolStripMenuItem});
            this.twainToolStripMenuItem.Name = "twainToolStripMenuItem";
            this.twainToolStripMenuItem.Size = new System.Drawing.Size(50, 20);
            this.twainToolStripMenuItem.Text = "&Twain";
            // 
            // scanToolStripMenuItem
            // 
            this.scanToolStripMenuItem.Image = global::Belderen.Scan.Client.Properties.Resources.scanner;
            this.scanToolStripMenuItem.Name = "scanToolStripMenuItem";
            this.scanToolStripMenuItem.Size = new System.Drawing.Size(99, 22);
            this.scanToolStripMenuItem.Text = "&Scan";
            this.scanToolStripMenuItem.Click += new System.EventHandler(this.scanToolStripMenuItem_Click);
            // 
            // wiaToolStripMenuItem
            // 
            this.wiaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ScanWiaToolStripMenuItem});
            this.wiaToolStripMenuItem.Name = "wiaToolStripMenuItem";
            this.wiaToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.wiaToolStripMenuItem.Text = "&Wia";
            // 
            // ScanWiaToolStripMenuItem
            // 
            this.ScanWiaToolStripMenuItem.Image = global::Belderen.Scan.Client.Properties.Resources.camera;
            this.ScanWiaToolStripMenuItem.Name = "ScanWiaToolStripMenuItem";
            this.ScanWiaToolStripMenuItem.Size = new System.Drawing.Size(99, 22);
            this.ScanWiaToolStripMenuItem.Text = "&Scan";
            this.ScanWiaToolStripMenuItem.Click += new System.EventHandler(this.ScanWiaToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionsToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(47, 20);
            this.toolsToolStripMenuItem.Text = "&Tools";
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Image = global::Belderen.Scan.Client.Properties.Resources.wrench;
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.optionsToolStripMenuItem.Text = "&Options";
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.updateToolStripMenuItem,
            this.registerToolStripMenuItem,
            this.supportToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // updateToolStripMenuItem
            // 
            this.updateToolStripMenuItem.Image = global::Belderen.Scan.Client.Properties.Resources.update;
            this.updateToolStripMenuItem.Name = "updateToolStripMenuItem";
            this.updateToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.updateToolStripMenuItem.Text = "Update";
            this.updateToolStripMenuItem.Click += new System.EventHandler(this.updateToolStripMenuItem_Click);
            // 
            // registerToolStripMenuItem
            // 
            this.registerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.infoToolStripMenuItem,
            this.registerToolStripMenuItemUser});
            this.registerToolStripMenuItem.Image = global::Belderen.Scan.Client.Properties.Resources.registerinfo;
            this.registerToolStripMenuItem.Name = "registerToolStripMenuItem";
            this.registerToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.registerToolStripMenuItem.Text = "&Register";
            // 
            // infoToolStripMenuItem
            // 
            this.infoToolStripMenuItem.Image = global::Belderen.Scan.Client.Properties.Resources.registerinfo;
            this.infoToolStripMenuItem.Name = "infoToolStripMenuItem";
            this.infoToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.infoToolStripMenuItem.Text = "&Info";
            this.infoToolStripMenuItem.Click += new System.EventHandler(this.infoToolStripMenuItem_Click);
            // 
            // registerToolStripMenuItemUser
            // 
            this.registerToolStripMenuItemUser.Image = global::Belderen.Scan.Client.Properties.Resources.key1;
            this.registerToolStripMenuItemUser.Name = "registerToolStripMenuItemUser";
            this.registerToolStripMenuItemUser.Size = new System.Drawing.Size(116, 22);
            this.registerToolStripMenuItemUser.Text = "&Register";
            this.registerToolStripMenuItemUser.Click += new System.EventHandler(this.registerToolStripMenuItemUser_Click);
            // 
            // supportToolStripMenuItem
            // 
            this.supportToolStripMenuItem.Image = global::Belderen.Scan.Client.Properties.Resources.support;
            this.supportToolStripMenuItem.Name = "supportToolStripMenuItem";
            this.supportToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.supportToolStripMenuItem.Text = "Support";
            this.supportToolStripMenuItem.Click += new System.EventHandler(this.supportToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Image = global::Belderen.Scan.Client.Properties.Resources.about;
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.aboutToolStripMenuItem.Text = "&About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new System.Drawing.Point(0, 461);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(672, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonTwain,
            this.toolStripSeparator2,
            this.toolStripButtonWia,
            this.toolStripSeparator3,
            this.toolStripButtonDirectoryBrowser,
            this.toolStripSeparator4,
            this.toolStripButtonVertical,
            this.toolStripButtonHorizontal,
            this.toolStripButtonCascade,
            this.toolStripButtonArangeIcons});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(672, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButtonTwain
            // 
            this.toolStripButtonTwain.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonTwain.Image = global::Belderen.Scan.Client.Properties.Resources.scanner;
            this.toolStripButtonTwain.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonTwain.Name = "toolStripButtonTwain";
            this.toolStripButtonTwain.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonTwain.ToolTipText = "Scan";
            this.toolStripButtonTwain.Click += new System.EventHandler(this.toolStripButtonTwain_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonWia
            // 
            this.toolStripButtonWia.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonWia.Image = global::Belderen.Scan.Client.Properties.Resources.camera;
            this.toolStripButtonWia.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonWia.Name = "toolStripButtonWia";
            this.toolStripButtonWia.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonWia.ToolTipText = "Scan with WIA";
            this.toolStripButtonWia.Click += new System.EventHandler(this.toolStripButtonWia_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonDirectoryBrowser
            // 
            this.toolStripButtonDirectoryBrowser.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDirectoryBrowser.Image = global::Belderen.Scan.Client.Properties.Resources.folder_document;
            this.toolStripButtonDirectoryBrowser.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDirectoryBrowser.Name = "toolStripButtonDirectoryBrowser";
            this.toolStripButtonDirectoryBrowser.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonDirectoryBrowser.ToolTipText = "Directory browser";
            this.toolStripButtonDirectoryBrowser.Click += new System.EventHandler(this.toolStripButtonDirectoryBrowser_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonVertical
            // 
            this.toolStripButtonVertical.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonVertical.Image = global::Belderen.Scan.Client.Properties.Resources.application_tile_horizontal;
            this.toolStripButtonVertical.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonVertical.Name = "toolStripButtonVertical";
            this.toolStripButtonVertical.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonVertical.ToolTipText = "Layout vertical";
            this.toolStripButtonVertical.Click += new System.EventHandler(this.toolStripButtonVertical_Click);
            // 
            // toolStripButtonHorizontal
            // 
            this.toolStripButtonHorizontal.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonHorizontal.Image = global::Belderen.Scan.Client.Properties.Resources.application_tile_vertical;
            this.toolStripButtonHorizontal.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonHorizontal.Name = "toolStripButtonHorizontal";
            this.toolStripButtonHorizontal.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonHorizontal.ToolTipText = "Layout horizontal";
            this.toolStripButtonHorizontal.Click += new System.EventHandler(this.toolStripButtonHorizontal_Click);
            // 
            // toolStripButtonCascade
            // 
            this.toolStripButtonCascade.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonCascade.Image = global::Belderen.Scan.Client.Properties.Resources.application_cascade;
            this.toolStripButtonCascade.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonCascade.Name = "toolStripButtonCascade";
            this.toolStripButtonCascade.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonCascade.ToolTipText = "Layout cascade";
            this.toolStripButtonCascade.Click += new System.EventHandler(this.toolStripButtonCascade_Click);
            // 
            // toolStripButtonArangeIcons
            // 
            this.toolStripButtonArangeIcons.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonArangeIcons.Image = global::Belderen.Scan.Client.Properties.Resources.application_view_icons;
            this.toolStripButtonArangeIcons.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonArangeIcons.Name = "toolStripButtonArangeIcons";
            this.toolStripButtonArangeIcons.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonArangeIcons.ToolTipText = "Arange icons";
            this.toolStripButtonArangeIcons.Click += new System.EventHandler(this.toolStripButtonArangeIcons_Click);
            // 
            // FormScan
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(672, 483);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.Name = "FormScan";
            this.Text = "LorsaRix Scan Client & Photocopier";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FormScan_Load);
            this.Shown += new System.EventHandler(this.FormScan_Shown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Fields for the controls built in InitializeComponent; AppLanguage and CheckTrialVersion
        /// change several of them after construction.
        /// </summary>
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem closeToolStripMenuItem;
        private ToolStripMenuItem twainToolStripMenuItem;
        private ToolStripMenuItem wiaToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private StatusStrip statusStrip1;
        private ToolStrip toolStrip1;
        private ToolStripMenuItem scanToolStripMenuItem;
        private ToolStripMenuItem ScanWiaToolStripMenuItem;
        private ToolStripButton toolStripButtonTwain;
        private ToolStripButton toolStripButtonWia;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem pasteToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem poolToolStripMenuItem;
        private ToolStripMenuItem directoryBrowserToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton toolStripButtonDirectoryBrowser;
        private ToolStripMenuItem updateToolStripMenuItem;
        /// <summary>
        /// Parent of the info and register items; CheckTrialVersion shows or hides it as a whole.
        /// </summary>
        private ToolStripMenuItem registerToolStripMenuItem;
        private ToolStripMenuItem toolsToolStripMenuItem;
        private ToolStripMenuItem optionsToolStripMenuItem;
        private ToolStripMenuItem infoToolStripMenuItem;
        private System.ComponentModel.IContainer components = null;
        private ToolStripMenuItem registerToolStripMenuItemUser;
        private ToolStripMenuItem supportToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton toolStripButtonVertical;
        private ToolStripButton toolStripButtonHorizontal;
        private ToolStripButton toolStripButtonCascade;
        private ToolStripButton toolStripButtonArangeIcons;
    }
}
