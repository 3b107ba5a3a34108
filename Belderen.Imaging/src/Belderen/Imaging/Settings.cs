/*
 * Settings dialog for two preferences: the UI language (German or English), kept through
 * Config.Globalization, and whether the logo is shown at startup, kept as a value under a per-user
 * registry key. The constructor sets the thread UI culture from the configured culture, localizes
 * the captions, then loads both stores into the controls. OK writes the controls back to both
 * stores and closes; Cancel closes without writing. The ShowLogo property lets callers read the
 * stored flag without showing the dialog.
 */
using Microsoft.Win32;
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using Belderen.Imaging;

namespace Belderen.Imaging
{
	public class Settings : System.Windows.Forms.Form
	{

		private const string RegPath = @"SOFTWARE\LorsaRix-IT\ImageClient";
		/// <summary>
		/// Relative to HKEY_CURRENT_USER; each setting is a named value under this key.
		/// </summary>
		private const string RegPathSettings = @"SOFTWARE\LorsaRix-IT\ImageClient\Settings";
		
		#region registry Keys
		private const string c_showLogo = "ShowLogo";
		#endregion

		#region variables
		/// <summary>
		/// Set only when LoadSettings has read the registry key, so the ShowLogo getter reloads
		/// until that succeeds.
		/// </summary>
		private bool _loadDone = false;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPageSettings;
		private System.Windows.Forms.GroupBox groupBoxLanguage;
		private System.Windows.Forms.RadioButton radioButtonEnglish;
		private System.Windows.Forms.RadioButton radioButtonGerman;
		private System.Windows.Forms.CheckBox checkBoxShowLogoAtStartup;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;

		//parameters
		private bool _showLogo = true;
		#endregion
		
		private System.ComponentModel.IContainer components = null;

		public Settings()
		{
			InitializeComponent();
			Language();
			LoadAllConfig();
		}//Settings

		
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			Save();
			SaveConfig();
			Close();
		}//buttonOK_Click

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			Close();	
		}//buttonCancel_Click

		private void Language() 
		{
			// This must run before the caption assignments below, because Properties.Resources
			// resolves strings by the current UI culture.
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(Config.Globalization.Culture.Name);

			//window
			Text=Properties.Resources.Settings;

			//Settings tab
			tabPageSettings.Text = Properties.Resources.Settings;
			checkBoxShowLogoAtStartup.Text = Properties.Resources.ShowLogo;

			//language
			groupBoxLanguage.Text = Properties.Resources.Language;

			//buttons
			buttonCancel.Text = Properties.Resources.Cancel;

		}//Language

		private void LoadAllConfig() 
		{
			try 
			{
				LoadConfig();
				// If the key does not exist, LoadSettings returns false and _showLogo keeps its
				// default of true.
				LoadSettings();

				checkBoxShowLogoAtStartup.Checked = _showLogo;
			}//try
			catch (Exception ex) 
			{
				// A failure is logged, then shown in an error dialog with the product name and
				// file version of the executing assembly; the settings form stays open.
				Logging.Log.Error(ex);

				string PathName=System.Reflection.Assembly.GetExecutingAssembly().Location.ToString();
				string Version = System.Diagnostics.FileVersionInfo.GetVersionInfo(PathName).FileVersion.ToString();
				string AppName = System.Diagnostics.FileVersionInfo.GetVersionInfo(PathName).ProductName.ToString();

				new Belderen.Tools.ErrorForm(ex,String.Empty,Version,AppName,PathName).ShowDialog();

			}//catch
		}//LoadAllConfig

		private void LoadConfig() 
		{
			string sCulture = Config.Globalization.Culture.Name;
			string sUICulture = Config.Globalization.UICulture.Name;

			//language radio buttons
			if(sCulture.ToLower().StartsWith("de")) radioButtonGerman.Checked = true;
			// Only the language prefix is compared, so "de-AT" or "de-DE" selects German; any
			// other culture leaves both buttons unchecked.
			if(sCulture.ToLower().StartsWith("en")) radioButtonEnglish.Checked = true;

		}//LoadConfig

		private void Save()
		{

			try 
			{
				// The checkbox state is copied into the field first, because SaveSettings writes
				// the field, not the control.
				_showLogo = checkBoxShowLogoAtStartup.Checked;

				SaveConfig();
				SaveSettings();
				
				Close();
			}//try
			catch (Exception ex) 
			{
				Logging.Log.Error(ex);

				string PathName=System.Reflection.Assembly.GetExecutingAssembly().Location.ToString();
				string Version = System.Diagnostics.FileVersionInfo.GetVersionInfo(PathName).FileVersion.ToString();
				string AppName = System.Diagnostics.FileVersionInfo.GetVersionInfo(PathName).ProductName.ToString();

				new Belderen.Tools.ErrorForm(ex,String.Empty,Version,AppName,PathName).ShowDialog();

			}//catch
		}//Save

		private void SaveConfig() 
		{
			// If neither button is checked, the stored culture is left unchanged.
			if(radioButtonGerman.Checked) 
			{
				Config.Globalization.CultureName = "de-AT";
				Config.Globalization.UICultureName = "de-AT";
			}//if
			if(radioButtonEnglish.Checked) 
			{
				Config.Globalization.CultureName = "en-US";
				Config.Globalization.UICultureName = "en-US";
			}//if

		}//SaveConfig

		private void SaveSettings()
		{
			RegistryKey currentRK=null;
			RegistryKey rk=null;

			try 
			{
				currentRK = Registry.CurrentUser;
        		rk = currentRK.OpenSubKey(RegPathSettings);

				// The existing key is deleted together with its subkeys and recreated, so only the
				// values written below remain.
				if(rk!=null) { rk.Close(); currentRK.DeleteSubKeyTree(RegPathSettings); }

				rk = currentRK.CreateSubKey(RegPathSettings);
				// A bool is not an int, so the registry stores it as the string "True" or "False";
				// LoadSettings parses that string back with Convert.ToBoolean.
				rk.SetValue(c_showLogo,_showLogo);

			}//try
			catch (Exception ex) 
			{
				Logging.Log.Error(ex);

				string PathName=System.Reflection.Assembly.GetExecutingAssembly().Location.ToString();
				string Version = System.Diagnostics.FileVersionInfo.GetVersionInfo(PathName).FileVersion.ToString();
				string AppName = System.Diagnostics.FileVersionInfo.GetVersionInfo(PathName).ProductName.ToString();

				new Belderen.Tools.ErrorForm(ex,String.Empty,Version,AppName,PathName).ShowDialog();

			}//catch
			finally
			{
				if(rk!=null)rk.Close();
				if(currentRK!=null)currentRK.Close();
			}//finally
		}//SaveSettings

		public bool ShowLogo
		{
			get
			{
				// When the key is missing, _loadDone stays false, so every read repeats the full
				// load, including the control updates.
				if(!_loadDone)LoadAllConfig();
				return _showLogo;
			}//get
			set
			{
				// Changes only the in-memory value; nothing is written to the registry, and Save
				// overwrites it with the checkbox state.
				_showLogo=value;
			}//set
		}//ShowLogo

		/// <summary>
		/// Returns false when the key is missing or reading fails, with the failure logged; returns
		/// true after a read.
		/// </summary>
		public bool LoadSettings()
		{
			RegistryKey currentRK=null;
			RegistryKey rk=null;
			try 
			{
				currentRK = Registry.CurrentUser;
				rk = currentRK.OpenSubKey(RegPathSettings);
				if(rk==null)return false;

				// A missing value gives null, which Convert.ToBoolean turns into false.
				_showLogo=Convert.ToBoolean(rk.GetValue(c_showLogo));

				_loadDone=true;
				return true;
			}//try
			catch (Exception ex) 
			{
				Logging.Log.Error(ex);
				return false;
			}//catch
			finally
			{
				if(rk!=null)rk.Close();
				if(currentRK!=null)currentRK.Close();
			}//finally
		}//LoadSettings

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}//Dispose

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Settings));
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPageSettings = new System.Windows.Forms.TabPage();
			this.groupBoxLanguage = new System.Windows.Forms.GroupBox();
			this.radioButtonEnglish = new System.Windows.Forms.RadioButton();
			this.radioButtonGerman = new System.Windows.Forms.RadioButton();
			this.checkBoxShowLogoAtStartup = new System.Windows.Forms.CheckBox();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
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
			this.groupBoxLanguage.Location = new System.Drawing.Point(8, 39);
			this.groupBoxLanguage.Name = "groupBoxLanguage";
			this.groupBoxLanguage.Size = new System.Drawing.Size(328, 73);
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
		}//InitializeComponent
	}//Settings
}//namespace
