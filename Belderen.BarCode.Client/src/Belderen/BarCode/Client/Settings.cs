/*
 * A WinForms dialog that edits three per-user preferences: interface language (German or English),
 * whether a logo is shown at startup, and whether the background image is disabled. The
 * constructor first sets the window's captions from the configured culture. It then selects the
 * language radio button from the global Config.Globalization culture and reads the two flags from
 * a registry key under HKEY_CURRENT_USER into fields and checkboxes. OK copies the checkbox states
 * into the fields, writes fixed culture names back to Config.Globalization and rewrites the
 * registry key. The ShowLogo and BackgroundImageDisabled properties let callers read the flags,
 * loading them first if no registry read has succeeded yet. Failures are logged, and in most paths
 * they are also shown in an ErrorForm.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using Belderen.Logging;
using Microsoft.Win32;
using Belderen.BarCode.Client.Properties;
using Belderen.Tools;

namespace Belderen.BarCode.Client
{
    public class Settings : System.Windows.Forms.Form
    {
        private const string RegPath = @"SOFTWARE\LorsaRix-IT\BarCodeClient";
        /// <summary>
        /// Key that SaveSettings deletes and recreates on every save and that LoadSettings reads
        /// the two flags from.
        /// </summary>
        private const string RegPathSettings = @"SOFTWARE\LorsaRix-IT\BarCodeClient\Settings";

        /// <summary>
        /// Value names inside the settings key; LoadSettings and SaveSettings must use the same
        /// names for a saved flag to be read back.
        /// </summary>
        private const string c_showLogo = "ShowLogo";
        private const string c_backgroundImageDisabled = "BackgroundImageDisabled";

        /// <summary>
        /// Set only when LoadSettings finds the key and parses both values, so after a missing key
        /// or a failed read each property getter goes back to the registry.
        /// </summary>
        private bool _loadDone;
        
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageSettings;
        private System.Windows.Forms.GroupBox groupBoxLanguage;
        private System.Windows.Forms.RadioButton radioButtonEnglish;
        private System.Windows.Forms.RadioButton radioButtonGerman;
        private System.Windows.Forms.CheckBox checkBoxShowLogoAtStartup;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;

        /// <summary>
        /// Both flags default to true, and they keep that value when the registry key does not
        /// exist, because LoadSettings returns before touching them.
        /// </summary>
        private bool _showLogo = true;
        private bool _backgroundImageDisabled = true;
        private CheckBox checkBoxNoBackgroundImage;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first, because Language and LoadAllConfig write to controls
        /// that it creates.
        /// </summary>
        public Settings()
        {
            InitializeComponent();
            Language();
            this.LoadAllConfig();
        }

        /// <summary>
        /// Save already copies the checkboxes, writes both stores and closes the form; the
        /// SaveConfig that follows writes the same culture names again, because the radio buttons
        /// have not changed.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            Save();
            this.SaveConfig();
            this.Close();
        }

        /// <summary>
        /// Closes without copying the checkbox states into the fields, so nothing is written to
        /// Config.Globalization or the registry.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Sets the thread's UI culture from the configured Culture (not UICulture) name, so the
        /// Resources lookups below return text in that language. The OK button keeps its designer
        /// caption.
        /// </summary>
        private void Language()
        {
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(Belderen.BarCode.Client.Config.Globalization.Culture.Name);

            this.Text = Resources.Settings;

            this.tabPageSettings.Text = Resources.Settings;
            this.checkBoxShowLogoAtStartup.Text = Resources.ShowLogo;
            this.checkBoxNoBackgroundImage.Text = Resources.NoBackgroundImage;
            this.groupBoxLanguage.Text = Resources.Language;

            this.buttonCancel.Text = Resources.Cancel;
        }

        /// <summary>
        /// Selects the radio buttons from the culture, then loads the flags, then mirrors the
        /// fields into the checkboxes. If LoadSettings returns false, the checkboxes show whatever
        /// the fields already held.
        /// </summary>
        private void LoadAllConfig()
        {
            try
            {
                this.LoadConfig();
                this.LoadSettings();
                this.checkBoxShowLogoAtStartup.Checked = this._showLogo;
                this.checkBoxNoBackgroundImage.Checked = this._backgroundImageDisabled;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                
                // The file version and product name of the running assembly fill in the ErrorForm.
                string fullName = Assembly.GetExecutingAssembly().Location.ToString();
                string ver = FileVersionInfo.GetVersionInfo(fullName).FileVersion.ToString();
                string title = FileVersionInfo.GetVersionInfo(fullName).ProductName.ToString();

                // show error box
                ErrorForm errorForm = new ErrorForm(ex, string.Empty, ver, title, fullName);
                errorForm.ShowDialog();
            }
        }

        /// <summary>
        /// Uses a case-insensitive prefix test: "de-AT" checks German and "en-US" checks English. A
        /// name such as "fr-FR" leaves both buttons as the designer left them, unchecked, and
        /// SaveConfig then writes no culture.
        /// </summary>
        private void LoadConfig()
        {
            string cultureName = Belderen.BarCode.Client.Config.Globalization.Culture.Name;
            string uiCultureName = Belderen.BarCode.Client.Config.Globalization.UICulture.Name;

            if (cultureName.ToLower().StartsWith("de"))
                this.radioButtonGerman.Checked = true;

            if (!cultureName.ToLower().StartsWith("en"))
                return;

            this.radioButtonEnglish.Checked = true;
        }

        /// <summary>
        /// The fields are set before SaveSettings runs, because SaveSettings writes the fields and
        /// not the checkboxes. SaveSettings handles its own exceptions, so this catch only sees
        /// failures from SaveConfig and Close.
        /// </summary>
        private void Save()
        {
            try
            {
                this._showLogo = this.checkBoxShowLogoAtStartup.Checked;
                this._backgroundImageDisabled = this.checkBoxNoBackgroundImage.Checked;
                this.SaveConfig();
                this.SaveSettings();
                this.Close();
            }
            catch (Exception ex)
            {
                Log.Error(ex);

                string fullName = Assembly.GetExecutingAssembly().Location.ToString();
                string ver = FileVersionInfo.GetVersionInfo(fullName).FileVersion.ToString();
                string title = FileVersionInfo.GetVersionInfo(fullName).ProductName.ToString();

                // show error box
                ErrorForm errorForm = new ErrorForm(ex, string.Empty, ver, title, fullName);
                errorForm.ShowDialog();
            }
        }

        /// <summary>
        /// Maps the selected button to a fixed culture name and writes the same value to both the
        /// culture and the UI culture. With neither button checked, Config.Globalization is left
        /// unchanged.
        /// </summary>
        private void SaveConfig()
        {
            if (this.radioButtonGerman.Checked)
            {
                Belderen.BarCode.Client.Config.Globalization.CultureName = "de-AT";
                Belderen.BarCode.Client.Config.Globalization.UICultureName = "de-AT";
            }

            if (!this.radioButtonEnglish.Checked)
                return;

            Belderen.BarCode.Client.Config.Globalization.CultureName = "en-US";
            Belderen.BarCode.Client.Config.Globalization.UICultureName = "en-US";
        }

        /// <summary>
        /// The key is opened only to test whether it exists, then closed before DeleteSubKeyTree,
        /// which clears stale values and subkeys before a fresh key is created. Each bool goes
        /// through SetValue as text such as "True", and Convert.ToBoolean in LoadSettings parses it
        /// back.
        /// </summary>
        private void SaveSettings()
        {
            RegistryKey rkSoftware = null;
            RegistryKey registryKey = null;
            
            try
            {
                rkSoftware = Registry.CurrentUser;
                registryKey = rkSoftware.OpenSubKey(RegPathSettings);
                registryKey?.Close();
                if (registryKey != null)
                    rkSoftware.DeleteSubKeyTree(RegPathSettings);
                registryKey = rkSoftware.CreateSubKey(RegPathSettings);
                registryKey.SetValue(c_showLogo, this._showLogo);
                registryKey.SetValue(c_backgroundImageDisabled, this._backgroundImageDisabled);
            }
            catch (Exception ex)
            {
               Log.Error(ex);

                string fullName = Assembly.GetExecutingAssembly().Location.ToString();
                string ver = FileVersionInfo.GetVersionInfo(fullName).FileVersion.ToString();
                string title = FileVersionInfo.GetVersionInfo(fullName).ProductName.ToString();

                // show error box
                ErrorForm errorForm = new ErrorForm(ex, string.Empty, ver, title, fullName);
                errorForm.ShowDialog();
            }
            finally
            {
                // Both handles are closed even when a step above fails.
                if (registryKey != null) registryKey.Close();
                if (rkSoftware != null) rkSoftware.Close();
            }
        }

        /// <summary>
        /// The getter loads lazily on first use. The setter changes only the field, and the next
        /// Save overwrites it with the checkbox state.
        /// </summary>
        public bool ShowLogo
        {
            get
            {
                if (!this._loadDone)
                    this.LoadAllConfig();
                
                return this._showLogo;
            }
            set
            {
                this._showLogo = value;
            }
        }

        /// <summary>
        /// Loads lazily in the same way as ShowLogo.
        /// </summary>
        public bool BackgroundImageDisabled
        {
            get
            {
                if (!this._loadDone)
                    this.LoadAllConfig();

                return this._backgroundImageDisabled;
            }
            set
            {
                this._backgroundImageDisabled = value;
            }
        }

        /// <summary>
        /// Returns false when the key is missing, leaving the fields and _loadDone unchanged. A
        /// missing value yields null, which Convert.ToBoolean turns into false. Text such as "yes"
        /// throws FormatException, which is logged and returns false, although the first field may
        /// already have been changed.
        /// </summary>
        public bool LoadSettings()
        {
            RegistryKey rkSoftware = null;
            RegistryKey registryKey = null;
            
            try
            {
                rkSoftware = Registry.CurrentUser;
                registryKey = rkSoftware.OpenSubKey(RegPathSettings);
                if (registryKey == null)
                    return false;
                this._showLogo = Convert.ToBoolean(registryKey.GetValue(c_showLogo));
                this._backgroundImageDisabled = Convert.ToBoolean(registryKey.GetValue(c_backgroundImageDisabled));
                this._loadDone = true;
                return true;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                return false;
            }
            finally
            {
                if (registryKey != null) registryKey.Close();
                if (rkSoftware != null) rkSoftware.Close();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class, so normally only the base disposal runs.
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Settings));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageSettings = new System.Windows.Forms.TabPage();
            this.groupBoxLanguage = new System.Windows.Forms.GroupBox();
            this.radioButtonEnglish = new System.Windows.Forms.RadioButton();
            this.radioButtonGerman = new System.Windows.Forms.RadioButton();
            this.checkBoxShowLogoAtStartup = new System.Windows.Forms.CheckBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.checkBoxNoBackgroundImage = new System.Windows.Forms.CheckBox();
            this.tabControl1.SuspendLayout();
            this.tabPageSettings.SuspendLayout();
            this.groupBoxLanguage.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageSettings);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(347, 391);
            this.tabControl1.TabIndex = 15;
            // 
            // tabPageSettings
            // 
            this.tabPageSettings.Controls.Add(this.checkBoxNoBackgroundImage);
            this.tabPageSettings.Controls.Add(this.groupBoxLanguage);
            this.tabPageSettings.Controls.Add(this.checkBoxShowLogoAtStartup);
            this.tabPageSettings.Location = new System.Drawing.Point(4, 22);
            this.tabPageSettings.Name = "tabPageSettings";
            this.tabPageSettings.Size = new System.Drawing.Size(339, 365);
            this.tabPageSettings.TabIndex = 2;
            this.tabPageSettings.Text = "Settings";
            this.tabPageSettings.UseVisualStyleBackColor = true;
            // 
            // groupBoxLanguage
            // 
            this.groupBoxLanguage.Controls.Add(this.radioButtonEnglish);
            this.groupBoxLanguage.Controls.Add(this.radioButtonGerman);
            this.groupBoxLanguage.Location = new System.Drawing.Point(8, 62);
            this.groupBoxLanguage.Name = "groupBoxLanguage";
            this.groupBoxLanguage.Size = new System.Drawing.Size(328, 73);
            this.groupBoxLanguage.TabIndex = 4;
            this.groupBoxLanguage.TabStop = false;
            this.groupBoxLanguage.Text = "Language";
            // 
            // radioButtonEnglish
            // 
            this.radioButtonEnglish.AutoSize = true;
            this.radioButtonEnglish.Location = new System.Drawing.Point(6, 42);
            this.radioButtonEnglish.Name = "radioButtonEnglish";
            this.radioButtonEnglish.Size = new System.Drawing.Size(59, 17);
            this.radioButtonEnglish.TabIndex = 5;
            this.radioButtonEnglish.TabStop = true;
            this.radioButtonEnglish.Text = "English";
            this.radioButtonEnglish.UseVisualStyleBackColor = true;
            // 
            // radioButtonGerman
            // 
            this.radioButtonGerman.AutoSize = true;
            this.radioButtonGerman.Location = new System.Drawing.Point(6, 19);
            this.radioButtonGerman.Name = "radioButtonGerman";
            this.radioButtonGerman.Size = new System.Drawing.Size(62, 17);
            this.radioButtonGerman.TabIndex = 4;
            this.radioButtonGerman.TabStop = true;
            this.radioButtonGerman.Text = "German";
            this.radioButtonGerman.UseVisualStyleBackColor = true;
            // 
            // checkBoxShowLogoAtStartup
            // 
            this.checkBoxShowLogoAtStartup.AutoSize = true;
            this.checkBoxShowLogoAtStartup.Location = new System.Drawing.Point(14, 16);
            this.checkBoxShowLogoAtStartup.Name = "checkBoxShowLogoAtStartup";
            this.checkBoxShowLogoAtStartup.Size = new System.Drawing.Size(127, 17);
            this.checkBoxShowLogoAtStartup.TabIndex = 1;
            this.checkBoxShowLogoAtStartup.Text = "Show Logo at startup";
            this.checkBoxShowLogoAtStartup.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(197, 409);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 14;
            this.buttonCancel.Text = "&Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(86, 409);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 13;
            this.buttonOK.Text = "&OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // checkBoxNoBackgroundImage
            // 
            this.checkBoxNoBackgroundImage.AutoSize = true;
            this.checkBoxNoBackgroundImage.Location = new System.Drawing.Point(14, 39);
            this.checkBoxNoBackgroundImage.Name = "checkBoxNoBackgroundImage";
            this.checkBoxNoBackgroundImage.Size = new System.Drawing.Size(131, 17);
            this.checkBoxNoBackgroundImage.TabIndex = 5;
            this.checkBoxNoBackgroundImage.Text = "No background image";
            this.checkBoxNoBackgroundImage.UseVisualStyleBackColor = true;
            // 
            // Settings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(367, 456);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Settings";
            this.Text = "Settings";
            this.tabControl1.ResumeLayout(false);
            this.tabPageSettings.ResumeLayout(false);
            this.tabPageSettings.PerformLayout();
            this.groupBoxLanguage.ResumeLayout(false);
            this.groupBoxLanguage.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
