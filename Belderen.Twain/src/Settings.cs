/*
 * Presents a dialog that shows a TWAIN source's capabilities, picks the UI language and a logo
 * flag, and edits named scan presets kept under the current user's registry. The constructor
 * builds the controls, localizes them from the configured culture, reads the language and logo
 * setting, fills the paper size list and passes the capabilities to the tree. The Load event then
 * lists the stored presets and applies the active one, or the defaults when no preset exists.
 * Presets are subkeys of one Pattern key, each holding six string values taken from and written
 * back into the combo boxes' text, while a value on the Pattern key itself names the active
 * preset. The preset buttons write to the registry at once, whereas OK persists only the language
 * and the logo flag. The public properties turn the current combo state into TWAIN enum and
 * numeric values for the caller.
 */
using Belderen.Twain.TwainLib;
using Belderen.Twain.Properties;
using Belderen.Tools;
using Belderen.Logging;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Belderen.Twain
{
    /// <summary>
    /// The public scan properties read the controls live, so they report whatever the combos hold
    /// at the moment the caller reads them.
    /// </summary>
    public class Settings : Form
    {
        /// <summary>
        /// Base registry path.
        /// </summary>
        private const string RegPath = @"SOFTWARE\Fabrikam\Twain";
        /// <summary>
        /// Holds the ShowLogo value that SaveSettings writes and LoadSettings reads.
        /// </summary>
        private const string RegPathSettings = @"SOFTWARE\Fabrikam\Twain\Settings";
        /// <summary>
        /// Each subkey below this key is one named preset holding the six value names below, and
        /// the key's own ActivePattern value names the preset loaded when the form opens.
        /// </summary>
        private const string RegPathPattern = @"SOFTWARE\Fabrikam\Twain\Pattern";

        /// <summary>
        /// Value name under the Settings key.
        /// </summary>
        private const string c_showLogo = "ShowLogo";

        /// <summary>
        /// Value names inside each preset subkey; SavePattern writes and LoadPattern reads the same
        /// six, so renaming one makes presets already stored fail to load.
        /// </summary>
        private const string c_color = "Color";
        private const string c_dpi = "Dpi";
        private const string c_duplex = "Duplex";
        private const string c_orientation = "Orientation";
        private const string c_size = "Size";
        private const string c_lightsource = "Lightsource";
        private const string c_activePattern = "ActivePattern";

        /// <summary>
        /// Set by LoadSettings or LoadPattern after a successful read; while it is false, every
        /// ShowLogo read calls LoadAllConfig again.
        /// </summary>
        private bool _loadDone = false;
        /// <summary>
        /// Stays true until LoadSettings reads a stored value, and reaches the registry only
        /// through SaveSettings.
        /// </summary>
        private bool _showLogo = true;
        /// <summary>
        /// Scanner source name from the constructor, used only in the window title.
        /// </summary>
        private string _twainSource;

        /// <summary>
        /// Controls created and laid out by InitializeComponent; the item order of several combo
        /// boxes is relied on by the index-cast properties further down.
        /// </summary>
        private TabControl tabControl1;
        private TabPage tabPageSettings;
        private GroupBox groupBoxLanguage;
        private RadioButton radioButtonEnglish;
        private RadioButton radioButtonGerman;
        private Button buttonCancel;
        private Button buttonOK;
        private TabPage tabPageTwain;
        private ImageList imageListSettings;
        /// <summary>
        /// Receives the capabilities passed to the constructor through its Capabilities property.
        /// </summary>
        private TwainLib.SupportedCapsTree supportedCapsTree1;
        private TabPage tabPageTwainSettings;
        private ComboBox comboBoxTwPixelType;
        private Label labelColor;
        private Label labelDpi;
        private ComboBox comboBoxDpi;
        private GroupBox groupBoxTwain;
        private Label labelLightSource;
        private Label labelDuplex;
        private Label labelOrientation;
        private Label labelSize;
        private ComboBox comboBoxDuplex;
        private ComboBox comboBoxLightSource;
        private ComboBox comboBoxOrientation;
        private ComboBox comboBoxSupportedSize;
        /// <summary>
        /// Lists preset names; an item with image index 1 is the active preset.
        /// </summary>
        private ListView listviewPattern;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabelPattern;
        private TextBox textBoxPattern;
        private Button buttonPatternSave;
        private Button buttonPatternLoad;
        private Label labelPatternname;
        private Button buttonDelete;
        private Button buttonActive;
    
        /// <summary>
        /// Owns the ImageList, so Dispose releases it through this container.
        /// </summary>
        System.ComponentModel.IContainer components = null;

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="Settings"/> class.
        /// </summary>
        public Settings(TwCapabilities capabilities, string twainsource)
        {
            // Must run first, since every later step writes to controls created here.
            InitializeComponent();

            // Lets ShowDialog report OK or Cancel when either button closes the form.
            buttonOK.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;

            // Stored before Language runs because Language puts it into the title.
            _twainSource = twainsource;

            Language();

            // Reads the language and ShowLogo; a failure shows an error dialog, but construction
            // still continues.
            LoadAllConfig();

            // Twain Settings
            InitTwainSettings();

            // Load Twain capability.
            LoadTwainCapability(capabilities);
        }

        #endregion

        #region Events

        /// <summary>
        /// Persists the language and ShowLogo through Save before closing; the preset combos are
        /// not written here, only by the Save button on the preset tab.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            Save();
            SaveConfig();
            Close();
        }

        /// <summary>
        /// Writes nothing, but preset changes already made with Save, Delete or Active on the
        /// preset tab went to the registry immediately and stay.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs when the form is first shown, after the constructor has already filled the size
        /// list that LoadPattern selects into.
        /// </summary>
        private void Settings_Load(object sender, EventArgs e)
        {
            // The list is built first because it applies the defaults when no pattern exists;
            // loading the active pattern afterwards overwrites those defaults when its subkey is
            // found.
            LoadAllPatterns();
            LoadPattern(PatternActive);
            
        }

        #endregion

        #region Methods

        /// <summary>
        /// Takes the culture from TwainConfig's Culture, not its UICulture, and relabels the
        /// controls; labelDpi and buttonOK keep their designer text.
        /// </summary>
        private void Language()
        {
            // The UI culture has to be set before any Resources string is read, or the labels come
            // out in the previous language.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(TwainConfig.Globalization.Culture.Name);

            // The resource carries a mnemonic marker that would show literally in the title.
            Text = Resources.Settings.Replace("&", "");

            // Appends the scanner source, e.g. "Settings - <source>".
            Text = Text + string.Format(" - {0}", _twainSource);

            // General
            tabPageTwainSettings.Text = Resources.TwainPattern;
            labelColor.Text = Resources.Pattern_Color;
            labelDuplex.Text = Resources.Pattern_Duplex;
            labelOrientation.Text= Resources.Pattern_Orientation;
            labelSize.Text = Resources.Pattern_Size;
            labelLightSource.Text = Resources.Pattern_LightSource;
            labelPatternname.Text = Resources.Pattern_Name;
            buttonPatternLoad.Text = Resources.Button_Load;
            buttonPatternSave.Text = Resources.Button_Save;
            buttonDelete.Text = Resources.Button_Delete;
            buttonActive.Text = Resources.Button_Active;

            // Tab captions also come from resources carrying mnemonic markers, so "&" is removed
            // as it is for the title.
            tabPageTwain.Text = Resources.Menu_TwainSettings.Replace("&", "");
            tabPageSettings.Text = Resources.Settings.Replace("&", "");
            groupBoxLanguage.Text = Resources.Language;
            buttonCancel.Text =  Resources.Cancel;
        }

        #region Read all configs

        /// <summary>
        /// Called from the constructor and, lazily, from the ShowLogo getter. Any exception is
        /// logged, shown in an ErrorForm with the assembly's file version and product name, and
        /// then swallowed. LoadSettings catches its own errors, so the dialog here mostly reports
        /// LoadConfig failures.
        /// </summary>
        private void LoadAllConfig()
        {
            try
            {
                LoadConfig();
                // LoadSettings sets _loadDone only when the Settings key exists; with no key, each
                // ShowLogo read repeats this call and also resets the language radio buttons from
                // the config.
                LoadSettings();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                // The error dialog gets the file version and product name of the executing
                // assembly.
                string strLocation = System.Reflection.Assembly.GetExecutingAssembly().Location.ToString();
                string strVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(strLocation).FileVersion.ToString();
                string strProduct = System.Diagnostics.FileVersionInfo.GetVersionInfo(strLocation).ProductName.ToString();

                new ErrorForm(ex, string.Empty, strVersion, strProduct, strLocation).ShowDialog();
            }
        }

        /// <summary>
        /// Sets the language radio buttons from the configured culture so that SaveConfig writes
        /// back the same choice unless the user changes it.
        /// </summary>
        private void LoadConfig()
        {
            string culture = TwainConfig.Globalization.Culture.Name;
            string ui = TwainConfig.Globalization.UICulture.Name;

            // Only "de" and "en" prefixes check a button; with any other culture both stay
            // unchecked and SaveConfig writes nothing.
            if (culture.ToLower().StartsWith("de")) radioButtonGerman.Checked = true;
            if (culture.ToLower().StartsWith("en")) radioButtonEnglish.Checked = true;
        }
        #endregion

        #region Save all configs

        /// <summary>
        /// Writes the language and then ShowLogo, then closes the form. If SaveConfig throws, Close
        /// here is skipped and the error is shown; SaveSettings reports its own errors and does not
        /// throw.
        /// </summary>
        private void Save()
        {
            try
            {
                SaveConfig();
                SaveSettings();

                Close();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                string strLocation = System.Reflection.Assembly.GetExecutingAssembly().Location.ToString();
                string strVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(strLocation).FileVersion.ToString();
                string strProduct = System.Diagnostics.FileVersionInfo.GetVersionInfo(strLocation).ProductName.ToString();

                new ErrorForm(ex, string.Empty, strVersion, strProduct, strLocation).ShowDialog();
            }
        }

        /// <summary>
        /// Writes through the TwainConfig setters; the labels only change language when Language
        /// runs again, in a later instance of this form.
        /// </summary>
        private void SaveConfig()
        {
            if (radioButtonGerman.Checked)
            {
                // German is always stored as de-AT and English as en-US, so a stored "de-DE"
                // becomes "de-AT" after OK.
                TwainConfig.Globalization.CultureName = "de-AT";
                TwainConfig.Globalization.UICultureName = "de-AT";
            }

            if (radioButtonEnglish.Checked)
            {
                TwainConfig.Globalization.CultureName = "en-US";
                TwainConfig.Globalization.UICultureName = "en-US";
            }
        }

        /// <summary>
        /// Opens the Settings key for writing, creating it when missing, and stores _showLogo;
        /// failures are logged and shown in an ErrorForm rather than thrown.
        /// </summary>
        private void SaveSettings()
        {
            RegistryKey hkcu = null;
            RegistryKey hkcuBase = null;
            try
            {
                hkcu = Registry.CurrentUser;
                hkcuBase = hkcu.OpenSubKey(RegPathSettings, true);
                // OpenSubKey returns null for a missing key, so it is created on first save.
                if (hkcuBase == null)
                {
                    hkcuBase = hkcu.CreateSubKey(RegPathSettings);
                    // Key opened
                    hkcuBase = hkcu.OpenSubKey(RegPathSettings, true);
                }
                
                // A bool is written as the string "True" or "False", which Convert.ToBoolean in
                // LoadSettings parses back.
                hkcuBase.SetValue(c_showLogo, _showLogo);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                string strLocation = System.Reflection.Assembly.GetExecutingAssembly().Location.ToString();
                string strVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(strLocation).FileVersion.ToString();
                string strProduct = System.Diagnostics.FileVersionInfo.GetVersionInfo(strLocation).ProductName.ToString();

                new ErrorForm(ex, string.Empty, strVersion, strProduct, strLocation).ShowDialog();
            }
            finally
            {
                // Both handles are closed whether or not the write succeeded.
                hkcuBase?.Close();
                hkcu?.Close();
            }
        }

        #endregion

        #region Add Twain Capability

        /// <summary>
        /// Loads the capability to the application.
        /// </summary>
        private void LoadTwainCapability(TwCapabilities capabilities)
        {
            // An exception from the assignment is only logged, so the dialog still opens.
            try
            {
                supportedCapsTree1.Capabilities = capabilities;
            } 
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        #endregion

        #region PatternHandling

        /// <summary>
        /// The active pattern is a name stored as the ActivePattern value of the Pattern key, not a
        /// subkey.
        /// </summary>
        private string PatternActive
        {
            get
            {
                RegistryKey hkcu = null;
                RegistryKey hkcuBase = null;

                try
                {
                    hkcu = Registry.CurrentUser;
                    hkcuBase = hkcu.OpenSubKey(RegPathPattern);
                    // Returns empty when the Pattern key is missing; a missing ActivePattern value
                    // throws on ToString, is logged and also yields empty.
                    return hkcuBase == null ? string.Empty : hkcuBase.GetValue(c_activePattern).ToString();
                }
                catch (Exception ex)
                {
                    Log.Error(ex);
                    return string.Empty;
                }
                finally
                {
                    hkcuBase?.Close();
                    hkcu?.Close();
                }
            }
            // Creates the Pattern key when it is missing, so an active name can be stored even
            // before any preset exists; errors are only logged.
            set
            {
                RegistryKey hkcu = null;
                RegistryKey hkcuBase = null;
                try
                {
                    hkcu = Registry.CurrentUser;
                    hkcuBase = hkcu.OpenSubKey(RegPathPattern, true);
                    if (hkcuBase == null)
                    {
                        hkcuBase = hkcu.CreateSubKey(RegPathPattern);
                        // Key opened
                        hkcuBase = hkcu.OpenSubKey(RegPathPattern, true);
                    }
                    
                    // An empty name is stored as is, which leaves no pattern marked active.
                    hkcuBase.SetValue(c_activePattern, value);
                }
                catch (Exception ex)
                {
                    Log.Error(ex);
                }
                finally
                {
                    hkcuBase?.Close();
                    hkcu?.Close();
                }
            }
        }

        /// <summary>
        /// Rebuilds the list from the Pattern key's subkeys; the active name is read first so that
        /// the star reflects the stored value.
        /// </summary>
        private void LoadAllPatterns()
        {
            string active = PatternActive;
            
            // Items.Clear keeps the column added in InitTwainSettings, unlike
            // listviewPattern.Clear, which would remove it.
            listviewPattern.Items.Clear();
            RegistryKey hkcu = null;
            RegistryKey hkcuBase = null;
            try
            {
                hkcu = Registry.CurrentUser;
                hkcuBase = hkcu.OpenSubKey(RegPathPattern);
                if (hkcuBase == null)
                {
                    DefaultPattern();
                }
                else
                {
                    // Every subkey under the Pattern key is one preset, named by the subkey.
                    string[] list = hkcuBase.GetSubKeyNames();
                    
                    foreach (string data in list)
                    {
                        ListViewItem item = new ListViewItem(new[] { data }, 0);
                        // Image 1 is the star marking the active preset; all others keep image 0.
                        if (active == data) item.ImageIndex = 1;
                        listviewPattern.Items.Add(item).Checked = false;
                    }

                    // An existing but empty Pattern key gets the defaults just like a missing one.
                    if (list.Length == 0) DefaultPattern();
                }
            }
            catch (Exception ex)
            {
                // A failure partway through the loop leaves the items added so far in the list.
                Log.Error(ex);
            }
            finally
            {
                hkcuBase?.Close();
                hkcu?.Close();
            }
        }

        #endregion

        #region TWAIN Settings

        /// <summary>
        /// Must run before any preset is applied, because DefaultPattern and LoadPattern select
        /// size entries by index or text, which only works once the size combo is filled.
        /// </summary>
        private void InitTwainSettings()
        {
            Array assupportedsize = Enum.GetValues(typeof(TwSupportedSize));
            // Entries follow Enum.GetValues order with the "TwSupportedSize_" prefix removed, so
            // TwSupportedSize_NONE is shown as "NONE".
            for (int i = 0; i < assupportedsize.GetLength(0); i++)
                comboBoxSupportedSize.Items.Add(
                    Enum.GetName(typeof(TwSupportedSize), assupportedsize.GetValue(i)).Replace("TwSupportedSize_", ""));

            // Clear removes columns as well as items, so exactly one column exists; Details view
            // shows nothing without a column.
            listviewPattern.Clear();
            listviewPattern.Columns.Add(Resources.Pattern, 200, HorizontalAlignment.Left);
            listviewPattern.Name = Resources.Pattern;
            listviewPattern.Text = Resources.Pattern;
            listviewPattern.CheckBoxes = false;
            listviewPattern.SmallImageList = imageListSettings;
            // Ascending sort orders the presets by name whatever order the registry returns them
            // in.
            listviewPattern.Sorting = SortOrder.Ascending;
        }

        /// <summary>
        /// Each Text assignment selects the matching list entry, so "RGB" lands on pixel-type index
        /// 2 and "300" on dpi index 7 (50, 72, 96, 150, 200, 240, 266, 300).
        /// </summary>
        private void DefaultPattern()
        {
            comboBoxTwPixelType.Text = "RGB";
            comboBoxDpi.Text = "300";
            // Index 0 is NONE for duplex, ROT0 for orientation and the first enum value for size.
            comboBoxDuplex.SelectedIndex=0;
            comboBoxOrientation.SelectedIndex = 0;
            comboBoxLightSource.Text = "NONE";
            comboBoxSupportedSize.SelectedIndex = 0;
        }

        private string SelectedPattern()
        {
            // MultiSelect is off, so at most one item is selected; with none, an empty name comes
            // back and callers treat it as nothing to do.
            for (int i = listviewPattern.Items.Count, x = 0; x < i; x++)
            {
                // SubItems[0] is the item's own text, which is the preset name.
                if (listviewPattern.Items[x].Selected) return listviewPattern.Items[x].SubItems[0].Text;
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns true only when all six values were read; it is used on form load for the active
        /// preset and by the Load button.
        /// </summary>
        private bool LoadPattern(string patternName)
        {
            // An empty name, which PatternActive returns when nothing is stored, skips the
            // registry entirely.
            if(string.IsNullOrEmpty(patternName)) return false;

            RegistryKey hkcu = null;
            RegistryKey hkcuBase = null;
            // A preset named "Office" is read from the subkey RegPathPattern plus "\Office".
            string regPath = $@"{RegPathPattern}\{patternName}";
            try
            {
                hkcu = Registry.CurrentUser;
                // Opened read-only, so loading never changes the registry.
                hkcuBase = hkcu.OpenSubKey(regPath);

                // A name with no subkey, such as an active preset that was later deleted, returns
                // false and leaves the combos untouched.
                if (hkcuBase == null) return false;
                // Setting Text selects a matching list item, which the index-based properties rely
                // on. A missing value makes ToString throw, leaving the combos set so far holding
                // the new values while the method returns false.
                comboBoxTwPixelType.Text = hkcuBase.GetValue(c_color).ToString();
                comboBoxDpi.Text = hkcuBase.GetValue(c_dpi).ToString();
                comboBoxDuplex.Text = hkcuBase.GetValue(c_duplex).ToString();
                comboBoxOrientation.Text = hkcuBase.GetValue(c_orientation).ToString();
                comboBoxLightSource.Text = hkcuBase.GetValue(c_lightsource).ToString();
                comboBoxSupportedSize.Text = hkcuBase.GetValue(c_size).ToString();
                // Marks settings as loaded so the ShowLogo getter does not read the registry
                // again.
                _loadDone = true;
                return true;
            }
            catch (Exception ex)
            {
                // Errors are logged without a dialog, unlike in SavePattern.
                Log.Error(ex);
                return false;
            }
            finally
            {
                hkcuBase?.Close();
                hkcu?.Close();
            }
        }

        /// <summary>
        /// Values are stored as the combos' display text, which LoadPattern later writes back into
        /// each combo's Text.
        /// </summary>
        private void SavePattern(string patternName, string color, string dpi, string duplex, string orientation, string size, string lightsource)
        {
            // An empty name saves nothing; an existing name has all six values overwritten.
            if (string.IsNullOrEmpty(patternName)) return;

            // The preset name becomes a subkey name under the Pattern key.
            string regPath = $@"{RegPathPattern}\{patternName}";

            RegistryKey hkcu = null;
            RegistryKey hkcuBase = null;

            try
            {
                hkcu = Registry.CurrentUser;
                // Opened writable; when missing, CreateSubKey also creates the Pattern key above
                // it.
                hkcuBase = hkcu.OpenSubKey(regPath, true);
                if (hkcuBase == null)
                {
                    hkcuBase = hkcu.CreateSubKey(regPath);
                    // Key opened
                    hkcuBase = hkcu.OpenSubKey(regPath, true);
                }
                
                // All six are stored as registry strings; Dpi stays text until the Dpi property
                // converts it.
                hkcuBase.SetValue(c_color, color);
                hkcuBase.SetValue(c_dpi, dpi);
                hkcuBase.SetValue(c_duplex, duplex);
                hkcuBase.SetValue(c_orientation, orientation);
                hkcuBase.SetValue(c_size, size);
                hkcuBase.SetValue(c_lightsource, lightsource);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                string strLocation = System.Reflection.Assembly.GetExecutingAssembly().Location.ToString();
                string strVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(strLocation).FileVersion.ToString();
                string strProduct = System.Diagnostics.FileVersionInfo.GetVersionInfo(strLocation).ProductName.ToString();

                new ErrorForm(ex, string.Empty, strVersion, strProduct, strLocation).ShowDialog();
            }
            finally
            {
                hkcuBase?.Close();
                hkcu?.Close();
            }
        }

        /// <summary>
        /// Returns whether the deletion went through; the Delete button ignores the result and
        /// rebuilds the list either way.
        /// </summary>
        private bool DeletePattern(string patternName)
        {
            if (string.IsNullOrEmpty(patternName)) return false;

            RegistryKey hkcu = null;
            RegistryKey hkcuBase = null;
            
            try
            {
                hkcu = Registry.CurrentUser;
                // DeleteSubKey needs the parent opened writable and removes only a key without
                // subkeys, which holds for presets written by SavePattern.
                hkcuBase = hkcu.OpenSubKey(RegPathPattern, true);
                // Returns true even when the Pattern key is absent; a missing subkey makes
                // DeleteSubKey throw, which is logged and returns false. The ActivePattern value
                // is left as it was.
                hkcuBase?.DeleteSubKey(patternName);
                return true;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                return false;
            }
            finally
            {
                hkcuBase?.Close();
                hkcu?.Close();
            }
        }

        #endregion
        #endregion

        #region Public properties

        /// <summary>
        /// Gets the color setting.
        /// </summary>
        public TwPixelType PixelType
        {
            // The list order is the mapping: the selected position is cast straight to
            // TwPixelType, so "RGB" at index 2 yields (TwPixelType)2. Reordering the designer
            // items changes what is scanned, and -1 is cast when nothing is selected.
            get { return (TwPixelType)comboBoxTwPixelType.SelectedIndex; }
        }

        /// <summary>
        /// Gets the resolution setting.
        /// </summary>
        public int Dpi
        {
            // "300" yields 300; empty or non-numeric text throws FormatException to the caller.
            get { return Convert.ToInt32(comboBoxDpi.Text); }
        }

        /// <summary>
        /// Gets the duplex setting.
        /// </summary>
        public TwDuplex Duplex
        {
            // Index 0 is NONE, 1 ONEPASSDUPLEX, 2 TWOPASSDUPLEX.
            get { return (TwDuplex)comboBoxDuplex.SelectedIndex; }
        }

        public TwLightSource LightSource
        {
            // The index follows the designer list RED, GREEN, BLUE, NONE, WHITE, UV, IR, so "NONE"
            // yields 3.
            get { return (TwLightSource)comboBoxLightSource.SelectedIndex; }
        }

        public TwOrientation Orientation
        {
            // ROT0 maps to 0 through ROT270 to 3.
            get { return (TwOrientation)comboBoxOrientation.SelectedIndex; }
        }

        /// <summary>
        /// Matches by text rather than by index, so unlike the other properties it does not depend
        /// on the list order.
        /// </summary>
        public TwSupportedSize SupportedSize
        {
            get
            {
                // Reverses the prefix stripping in InitTwainSettings: "NONE" is looked up as
                // "TwSupportedSize_NONE". Text with no matching enum name also ends as
                // TwSupportedSize_NONE.
                string search = "TwSupportedSize_" + comboBoxSupportedSize.Text;

                Array assupportedsize = Enum.GetValues(typeof(TwSupportedSize));

                for (int i = 0; i < assupportedsize.GetLength(0); i++)
                {
                    // An enum value's ToString gives its member name, such as
                    // "TwSupportedSize_NONE", which is compared with search.
                    if (assupportedsize.GetValue(i).ToString() == search) return (TwSupportedSize)assupportedsize.GetValue(i);
                }

                return TwSupportedSize.TwSupportedSize_NONE;
            }
        }

        /// <summary>
        /// Show logo at initialization?
        /// </summary>
        public bool ShowLogo
        {
            // Each read before a successful load repeats LoadAllConfig, which also reapplies the
            // language radio buttons and may show an error dialog.
            get 
            {
                // Load value not loaded
                if (!_loadDone) LoadAllConfig();

                return _showLogo; 
            }

            // Only changes the field; the value reaches the registry when SaveSettings runs.
            set { _showLogo = value; }
        }
        #endregion

        #region Load methods

        /// <summary>
        /// Loads the settings from the registry.
        /// </summary>
        /// <returns></returns>
        public bool LoadSettings()
        {
            // Public, so callers can refresh _showLogo; returns false when the key is missing or
            // the read fails.
            RegistryKey hkcu = null;
            RegistryKey hkcuBase = null;

            try
            {
                hkcu = Registry.CurrentUser;
                hkcuBase = hkcu.OpenSubKey(RegPathSettings);
                // False means the Settings key does not exist yet and _showLogo keeps its current
                // value.
                if (hkcuBase == null) return false;
                // A missing value reads as null, which Convert.ToBoolean turns into false.
                _showLogo = Convert.ToBoolean(hkcuBase.GetValue(c_showLogo));
                // Set only on success, so a failed read is retried by the next ShowLogo read.
                _loadDone = true;
                return true;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                return false;
            }
            finally
            {
                hkcuBase?.Close();
                hkcu?.Close();
            }
        }
        #endregion

        #region PatternHandling
        /// <summary>
        /// With nothing selected, LoadPattern returns false at once and the status label is
        /// cleared.
        /// </summary>
        private void buttonPatternLoad_Click(object sender, EventArgs e)
        {
            string patternname = SelectedPattern();
            LoadPattern(patternname);
            // Shows the selected name even when loading it failed.
            toolStripStatusLabelPattern.Text = patternname;
        }

        /// <summary>
        /// Saves under the name typed in the box, which may be new or an existing preset.
        /// </summary>
        private void buttonPatternSave_Click(object sender, EventArgs e)
        {
            // Arguments follow SavePattern's parameter order, with size before lightsource.
            SavePattern(textBoxPattern.Text, comboBoxTwPixelType.Text, comboBoxDpi.Text, comboBoxDuplex.Text, comboBoxOrientation.Text, comboBoxSupportedSize.Text, comboBoxLightSource.Text);
            // Reloads so a new preset appears in the list.
            LoadAllPatterns();
        }

        /// <summary>
        /// Only records the name; the preset is applied the next time the form opens, through
        /// Settings_Load.
        /// </summary>
        private void buttonActive_Click(object sender, EventArgs e)
        {
            PatternActive = SelectedPattern();
            // Reloads so the star moves to the newly active preset.
            LoadAllPatterns();
        }

        /// <summary>
        /// Deleting the active preset leaves its name stored as ActivePattern, so the next open
        /// finds no subkey for it.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            DeletePattern(SelectedPattern());
            LoadAllPatterns();
        }

        private void listviewPattern_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Copying the selected name into the box lets Save overwrite that preset.
            textBoxPattern.Text = SelectedPattern();
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Disposes the UI resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Controls are disposed by the base class through the Controls collection; components
            // covers the ImageList.
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Designer layout. Besides positions, it fixes the item order of the pixel type, duplex,
        /// light source and orientation lists that the index-cast properties depend on, and it
        /// wires up each event handler above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(Settings));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageTwainSettings = new System.Windows.Forms.TabPage();
            this.listviewPattern = new System.Windows.Forms.ListView();
            this.imageListSettings = new System.Windows.Forms.ImageList(this.components);
            this.buttonActive = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelPattern = new System.Windows.Forms.ToolStripStatusLabel();
            this.textBoxPattern = new System.Windows.Forms.TextBox();
            this.buttonPatternSave = new System.Windows.Forms.Button();
            this.buttonPatternLoad = new System.Windows.Forms.Button();
            this.labelPatternname = new System.Windows.Forms.Label();
            this.groupBoxTwain = new System.Windows.Forms.GroupBox();
            this.comboBoxSupportedSize = new System.Windows.Forms.ComboBox();
            this.comboBoxOrientation = new System.Windows.Forms.ComboBox();
            this.comboBoxLightSource = new System.Windows.Forms.ComboBox();
            this.comboBoxDuplex = new System.Windows.Forms.ComboBox();
            this.labelSize = new System.Windows.Forms.Label();
            this.labelDpi = new System.Windows.Forms.Label();
            this.labelOrientation = new System.Windows.Forms.Label();
            this.comboBoxDpi = new System.Windows.Forms.ComboBox();
            this.labelDuplex = new System.Windows.Forms.Label();
            this.labelColor = new System.Windows.Forms.Label();
            this.labelLightSource = new System.Windows.Forms.Label();
            this.comboBoxTwPixelType = new System.Windows.Forms.ComboBox();
            this.tabPageTwain = new System.Windows.Forms.TabPage();
            this.supportedCapsTree1 = new Belderen.Twain.TwainLib.SupportedCapsTree();
            this.tabPageSettings = new System.Windows.Forms.TabPage();
            this.groupBoxLanguage = new System.Windows.Forms.GroupBox();
            this.radioButtonEnglish = new System.Windows.Forms.RadioButton();
            this.radioButtonGerman = new System.Windows.Forms.RadioButton();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPageTwainSettings.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.groupBoxTwain.SuspendLayout();
            this.tabPageTwain.SuspendLayout();
            this.tabPageSettings.SuspendLayout();
            this.groupBoxLanguage.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPageTwainSettings);
            this.tabControl1.Controls.Add(this.tabPageTwain);
            this.tabControl1.Controls.Add(this.tabPageSettings);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(389, 391);
            this.tabControl1.TabIndex = 15;
            // 
            // tabPageTwainSettings
            // 
            this.tabPageTwainSettings.Controls.Add(this.listviewPattern);
            this.tabPageTwainSettings.Controls.Add(this.buttonActive);
            this.tabPageTwainSettings.Controls.Add(this.buttonDelete);
            this.tabPageTwainSettings.Controls.Add(this.statusStrip1);
            this.tabPageTwainSettings.Controls.Add(this.textBoxPattern);
            this.tabPageTwainSettings.Controls.Add(this.buttonPatternSave);
            this.tabPageTwainSettings.Controls.Add(this.buttonPatternLoad);
            this.tabPageTwainSettings.Controls.Add(this.labelPatternname);
            this.tabPageTwainSettings.Controls.Add(this.groupBoxTwain);
            this.tabPageTwainSettings.Location = new System.Drawing.Point(4, 22);
            this.tabPageTwainSettings.Name = "tabPageTwainSettings";
            this.tabPageTwainSettings.Size = new System.Drawing.Size(381, 365);
            this.tabPageTwainSettings.TabIndex = 4;
            this.tabPageTwainSettings.Text = "Twain settings";
            this.tabPageTwainSettings.UseVisualStyleBackColor = true;
            // 
            // listviewPattern
            // 
            this.listviewPattern.Location = new System.Drawing.Point(17, 230);
            this.listviewPattern.MultiSelect = false;
            this.listviewPattern.Name = "listviewPattern";
            this.listviewPattern.Size = new System.Drawing.Size(170, 97);
            this.listviewPattern.SmallImageList = this.imageListSettings;
            this.listviewPattern.TabIndex = 13;
            this.listviewPattern.UseCompatibleStateImageBehavior = false;
            this.listviewPattern.View = System.Windows.Forms.View.Details;
            this.listviewPattern.SelectedIndexChanged += new System.EventHandler(this.listviewPattern_SelectedIndexChanged);
            // 
            // imageListSettings
            // 
            this.imageListSettings.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListSettings.ImageStream")));
            this.imageListSettings.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListSettings.Images.SetKeyName(0, "window.png");
            this.imageListSettings.Images.SetKeyName(1, "star_yellow.png");
            // 
            // buttonActive
            // 
            this.buttonActive.Image = global::Belderen.Twain.Properties.Resources.star_yellow;
            this.buttonActive.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonActive.Location = new System.Drawing.Point(284, 304);
            this.buttonActive.Name = "buttonActive";
            this.buttonActive.Size = new System.Drawing.Size(82, 23);
            this.buttonActive.TabIndex = 12;
            this.buttonActive.Text = "Active";
            this.buttonActive.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonActive.UseVisualStyleBackColor = true;
            this.buttonActive.Click += new System.EventHandler(this.buttonActive_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Image = global::Belderen.Twain.Properties.Resources.delete;
            this.buttonDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonDelete.Location = new System.Drawing.Point(196, 304);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(82, 23);
            this.buttonDelete.TabIndex = 11;
            this.buttonDelete.Text = "Delete";
            this.buttonDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelPattern});
            this.statusStrip1.Location = new System.Drawing.Point(0, 343);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(381, 22);
            this.statusStrip1.TabIndex = 10;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabelPattern
            // 
            this.toolStripStatusLabelPattern.Name = "toolStripStatusLabelPattern";
            this.toolStripStatusLabelPattern.Size = new System.Drawing.Size(0, 17);
            // 
            // textBoxPattern
            // 
            this.textBoxPattern.AcceptsReturn = true;
            this.textBoxPattern.Location = new System.Drawing.Point(196, 246);
            this.textBoxPattern.Name = "textBoxPattern";
            this.textBoxPattern.Size = new System.Drawing.Size(170, 20);
            this.textBoxPattern.TabIndex = 9;
            // 
            // buttonPatternSave
            // 
            this.buttonPatternSave.Image = global::Belderen.Twain.Properties.Resources.disk_blue;
            this.buttonPatternSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonPatternSave.Location = new System.Drawing.Point(284, 275);
            this.buttonPatternSave.Name = "buttonPatternSave";
            this.buttonPatternSave.Size = new System.Drawing.Size(82, 23);
            this.buttonPatternSave.TabIndex = 8;
            this.buttonPatternSave.Text = "Save";
            this.buttonPatternSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonPatternSave.UseVisualStyleBackColor = true;
            this.buttonPatternSave.Click += new System.EventHandler(this.buttonPatternSave_Click);
            // 
            // buttonPatternLoad
            // 
            this.buttonPatternLoad.Image = global::Belderen.Twain.Properties.Resources.folder_document;
            this.buttonPatternLoad.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonPatternLoad.Location = new System.Drawing.Point(196, 275);
            this.buttonPatternLoad.Name = "buttonPatternLoad";
            this.buttonPatternLoad.Size = new System.Drawing.Size(82, 23);
            this.buttonPatternLoad.TabIndex = 7;
            this.buttonPatternLoad.Text = "Load";
            this.buttonPatternLoad.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonPatternLoad.UseVisualStyleBackColor = true;
            this.buttonPatternLoad.Click += new System.EventHandler(this.buttonPatternLoad_Click);
            // 
            // labelPatternname
            // 
            this.labelPatternname.AutoSize = true;
            this.labelPatternname.Location = new System.Drawing.Point(193, 230);
            this.labelPatternname.Name = "labelPatternname";
            this.labelPatternname.Size = new System.Drawing.Size(67, 13);
            this.labelPatternname.TabIndex = 6;
            this.labelPatternname.Text = "Patternname";
            // 
            // groupBoxTwain
            // 
            this.groupBoxTwain.Controls.Add(this.comboBoxSupportedSize);
            this.groupBoxTwain.Controls.Add(this.comboBoxOrientation);
            this.groupBoxTwain.Controls.Add(this.comboBoxLightSource);
            this.groupBoxTwain.Controls.Add(this.comboBoxDuplex);
            this.groupBoxTwain.Controls.Add(this.labelSize);
            this.groupBoxTwain.Controls.Add(this.labelDpi);
            this.groupBoxTwain.Controls.Add(this.labelOrientation);
            this.groupBoxTwain.Controls.Add(this.comboBoxDpi);
            this.groupBoxTwain.Controls.Add(this.labelDuplex);
            this.groupBoxTwain.Controls.Add(this.labelColor);
            this.groupBoxTwain.Controls.Add(this.labelLightSource);
            this.groupBoxTwain.Controls.Add(this.comboBoxTwPixelType);
            this.groupBoxTwain.Location = new System.Drawing.Point(17, 18);
            this.groupBoxTwain.Name = "groupBoxTwain";
            this.groupBoxTwain.Size = new System.Drawing.Size(349, 206);
            this.groupBoxTwain.TabIndex = 4;
            this.groupBoxTwain.TabStop = false;
            // 
            // comboBoxSupportedSize
            // 
            this.comboBoxSupportedSize.AutoCompleteCustomSource.AddRange(new string[] {
            "50",
            "75",
            "96",
            "150",
            "200",
            "240",
            "266",
            "300",
            "350",
            "360",
            "400",
            "500",
            "600",
            "720",
            "800",
            "1200",
            "2400",
            "4800",
            "9600",
            "12800"});
            this.comboBoxSupportedSize.FormattingEnabled = true;
            this.comboBoxSupportedSize.Location = new System.Drawing.Point(95, 137);
            this.comboBoxSupportedSize.Name = "comboBoxSupportedSize";
            this.comboBoxSupportedSize.Size = new System.Drawing.Size(121, 21);
            this.comboBoxSupportedSize.TabIndex = 11;
            // 
            // comboBoxOrientation
            // 
            this.comboBoxOrientation.AutoCompleteCustomSource.AddRange(new string[] {
            "50",
            "75",
            "96",
            "150",
            "200",
            "240",
            "266",
            "300",
            "350",
            "360",
            "400",
            "500",
            "600",
            "720",
            "800",
            "1200",
            "2400",
            "4800",
            "9600",
            "12800"});
            this.comboBoxOrientation.FormattingEnabled = true;
            this.comboBoxOrientation.Items.AddRange(new object[] {
            "ROT0",
            "ROT90",
            "ROT180",
            "ROT270"});
            this.comboBoxOrientation.Location = new System.Drawing.Point(95, 110);
            this.comboBoxOrientation.Name = "comboBoxOrientation";
            this.comboBoxOrientation.Size = new System.Drawing.Size(121, 21);
            this.comboBoxOrientation.TabIndex = 10;
            // 
            // comboBoxLightSource
            // 
            this.comboBoxLightSource.AutoCompleteCustomSource.AddRange(new string[] {
            "50",
            "75",
            "96",
            "150",
            "200",
            "240",
            "266",
            "300",
            "350",
            "360",
            "400",
            "500",
            "600",
            "720",
            "800",
            "1200",
            "2400",
            "4800",
            "9600",
            "12800"});
            this.comboBoxLightSource.FormattingEnabled = true;
            this.comboBoxLightSource.Items.AddRange(new object[] {
            "RED",
            "GREEN",
            "BLUE",
            "NONE",
            "WHITE",
            "UV",
            "IR"});
            this.comboBoxLightSource.Location = new System.Drawing.Point(95, 164);
            this.comboBoxLightSource.Name = "comboBoxLightSource";
            this.comboBoxLightSource.Size = new System.Drawing.Size(121, 21);
            this.comboBoxLightSource.TabIndex = 9;
            // 
            // comboBoxDuplex
            // 
            this.comboBoxDuplex.AutoCompleteCustomSource.AddRange(new string[] {
            "NONE",
            "ONEPASSDUPLEX",
            "TWOPASSDUPLEX"});
            this.comboBoxDuplex.FormattingEnabled = true;
            this.comboBoxDuplex.Items.AddRange(new object[] {
            "NONE",
            "ONEPASSDUPLEX",
            "TWOPASSDUPLEX"});
            this.comboBoxDuplex.Location = new System.Drawing.Point(95, 79);
            this.comboBoxDuplex.Name = "comboBoxDuplex";
            this.comboBoxDuplex.Size = new System.Drawing.Size(121, 21);
            this.comboBoxDuplex.TabIndex = 8;
            // 
            // labelSize
            // 
            this.labelSize.AutoSize = true;
            this.labelSize.Location = new System.Drawing.Point(17, 144);
            this.labelSize.Name = "labelSize";
            this.labelSize.Size = new System.Drawing.Size(27, 13);
            this.labelSize.TabIndex = 7;
            this.labelSize.Text = "Size";
            // 
            // labelDpi
            // 
            this.labelDpi.AutoSize = true;
            this.labelDpi.Location = new System.Drawing.Point(17, 54);
            this.labelDpi.Name = "labelDpi";
            this.labelDpi.Size = new System.Drawing.Size(23, 13);
            this.labelDpi.TabIndex = 3;
            this.labelDpi.Text = "Dpi";
            // 
            // labelOrientation
            // 
            this.labelOrientation.AutoSize = true;
            this.labelOrientation.Location = new System.Drawing.Point(18, 118);
            this.labelOrientation.Name = "labelOrientation";
            this.labelOrientation.Size = new System.Drawing.Size(58, 13);
            this.labelOrientation.TabIndex = 6;
            this.labelOrientation.Text = "Orientation";
            // 
            // comboBoxDpi
            // 
            this.comboBoxDpi.AutoCompleteCustomSource.AddRange(new string[] {
            "50",
            "75",
            "96",
            "150",
            "200",
            "240",
            "266",
            "300",
            "350",
            "360",
            "400",
            "500",
            "600",
            "720",
            "800",
            "1200",
            "2400",
            "4800",
            "9600",
            "12800"});
            this.comboBoxDpi.FormattingEnabled = true;
            this.comboBoxDpi.Items.AddRange(new object[] {
            "50",
            "72",
            "96",
            "150",
            "200",
            "240",
            "266",
            "300",
            "350",
            "360",
            "400",
            "500",
            "600",
            "720",
            "800",
            "1200",
            "2400",
            "4800",
            "9600",
            "12800"});
            this.comboBoxDpi.Location = new System.Drawing.Point(95, 46);
            this.comboBoxDpi.Name = "comboBoxDpi";
            this.comboBoxDpi.Size = new System.Drawing.Size(121, 21);
            this.comboBoxDpi.TabIndex = 2;
            // 
            // labelDuplex
            // 
            this.labelDuplex.AutoSize = true;
            this.labelDuplex.Location = new System.Drawing.Point(18, 87);
            this.labelDuplex.Name = "labelDuplex";
            this.labelDuplex.Size = new System.Drawing.Size(40, 13);
            this.labelDuplex.TabIndex = 5;
            this.labelDuplex.Text = "Duplex";
            // 
            // labelColor
            // 
            this.labelColor.AutoSize = true;
            this.labelColor.Location = new System.Drawing.Point(17, 27);
            this.labelColor.Name = "labelColor";
            this.labelColor.Size = new System.Drawing.Size(31, 13);
            this.labelColor.TabIndex = 1;
            this.labelColor.Text = "Color";
            // 
            // labelLightSource
            // 
            this.labelLightSource.AutoSize = true;
            this.labelLightSource.Location = new System.Drawing.Point(18, 172);
            this.labelLightSource.Name = "labelLightSource";
            this.labelLightSource.Size = new System.Drawing.Size(62, 13);
            this.labelLightSource.TabIndex = 4;
            this.labelLightSource.Text = "Lightsource";
            // 
            // comboBoxTwPixelType
            // 
            this.comboBoxTwPixelType.AutoCompleteCustomSource.AddRange(new string[] {
            "BW",
            "CIEXYZ ",
            "CMY",
            "CMYK",
            "Gray",
            "LAB",
            "Palette",
            "RGB ",
            "YUV",
            "YUVK"});
            this.comboBoxTwPixelType.FormattingEnabled = true;
            this.comboBoxTwPixelType.Items.AddRange(new object[] {
            "BW",
            "Gray",
            "RGB",
            "Palette",
            "CMY",
            "CMYK",
            "YUV",
            "YUVK",
            "CIEXYZ",
            "LAB"});
            this.comboBoxTwPixelType.Location = new System.Drawing.Point(95, 19);
            this.comboBoxTwPixelType.Name = "comboBoxTwPixelType";
            this.comboBoxTwPixelType.Size = new System.Drawing.Size(121, 21);
            this.comboBoxTwPixelType.TabIndex = 0;
            // 
            // tabPageTwain
            // 
            this.tabPageTwain.Controls.Add(this.supportedCapsTree1);
            this.tabPageTwain.Location = new System.Drawing.Point(4, 22);
            this.tabPageTwain.Name = "tabPageTwain";
            this.tabPageTwain.Size = new System.Drawing.Size(381, 365);
            this.tabPageTwain.TabIndex = 3;
            this.tabPageTwain.Text = "Twain";
            this.tabPageTwain.UseVisualStyleBackColor = true;
            // 
            // supportedCapsTree1
            // 
            this.supportedCapsTree1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.supportedCapsTree1.Capabilities = null;
            this.supportedCapsTree1.Location = new System.Drawing.Point(14, 16);
            this.supportedCapsTree1.Name = "supportedCapsTree1";
            this.supportedCapsTree1.Size = new System.Drawing.Size(352, 331);
            this.supportedCapsTree1.TabIndex = 0;
            // 
            // tabPageSettings
            // 
            this.tabPageSettings.Controls.Add(this.groupBoxLanguage);
            this.tabPageSettings.Location = new System.Drawing.Point(4, 22);
            this.tabPageSettings.Name = "tabPageSettings";
            this.tabPageSettings.Size = new System.Drawing.Size(381, 365);
            this.tabPageSettings.TabIndex = 2;
            this.tabPageSettings.Text = "Settings";
            this.tabPageSettings.UseVisualStyleBackColor = true;
            // 
            // groupBoxLanguage
            // 
            this.groupBoxLanguage.Controls.Add(this.radioButtonEnglish);
            this.groupBoxLanguage.Controls.Add(this.radioButtonGerman);
            this.groupBoxLanguage.Location = new System.Drawing.Point(8, 13);
            this.groupBoxLanguage.Name = "groupBoxLanguage";
            this.groupBoxLanguage.Size = new System.Drawing.Size(359, 73);
            this.groupBoxLanguage.TabIndex = 4;
            this.groupBoxLanguage.TabStop = false;
            this.groupBoxLanguage.Text = "AppLanguage";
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
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonCancel.Location = new System.Drawing.Point(219, 421);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 14;
            this.buttonCancel.Text = "&Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonOK.Location = new System.Drawing.Point(93, 421);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 13;
            this.buttonOK.Text = "&OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // Settings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(409, 456);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Settings";
            this.Text = "Settings";
            this.Load += new System.EventHandler(this.Settings_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPageTwainSettings.ResumeLayout(false);
            this.tabPageTwainSettings.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBoxTwain.ResumeLayout(false);
            this.groupBoxTwain.PerformLayout();
            this.tabPageTwain.ResumeLayout(false);
            this.tabPageSettings.ResumeLayout(false);
            this.groupBoxLanguage.ResumeLayout(false);
            this.groupBoxLanguage.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
