/*
 * Asks whether to update now, tomorrow or in three days, and remembers when to ask next in the
 * current user's registry. The constructor builds the registry path from the product name. On
 * Shown, LoadSettings reads the stored date, and the form closes at once while that date lies
 * ahead. Otherwise the user picks an option, and buttonOK_Click stores the matching date through
 * SaveSettings and ends the dialog, after which the caller reads UserWantToStartUpdate.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using Belderen.Update;
using Belderen.Logging;
using System.Windows.Forms;
using System.ComponentModel;
using Timer = System.Timers.Timer;
using BELDEREN = Belderen.Update;
using Belderen;
using System.Drawing;

namespace Belderen.Update
{
	/// <summary>
	/// Belderen update
	/// </summary>
	public class AskForUpdate : Form
	{
		/// <summary>
		/// Key path below HKCU without the Update subkey; LoadSettings and SaveSettings both append
		/// it.
		/// </summary>
		private string _regUpdatePath;

		/// <summary>
		/// Used both as the subkey name and as the value name, giving
		/// HKCU\SOFTWARE\SampleVendor\&lt;product&gt;\Update with a value "Update".
		/// </summary>
		private const string _update = "Update";

		public enum StartUpdate
		{
			Now,
			Tomorrow,
			In3Days,
		};

		/// <summary>
		/// Stays Tomorrow unless OK picks another option, so a form closed any other way reports
		/// Tomorrow and stores nothing.
		/// </summary>
		private StartUpdate _updateWish = StartUpdate.Tomorrow;

		/// <summary>
		/// InitLanguage must follow InitializeComponent, as it sets texts on the controls created
		/// there.
		/// </summary>
		public AskForUpdate(string productName)
		{
			// Required for Windows Form Designer support
			InitializeComponent();
			InitLanguage();
			labelProductName.Text = productName;
			// Registry
			_regUpdatePath = @"SOFTWARE\SampleVendor\" + productName;
		}

		public StartUpdate UserWantToStartUpdate
		{
			get { return _updateWish; }
		}

		/// <summary>
		/// Returns the stored next-ask date, or null when none is stored, the key cannot be opened
		/// or any step throws; on first run it also creates the key.
		/// </summary>
		public DateTime? LoadSettings()
		{
			Microsoft.Win32.RegistryKey currentUser = null;
			Microsoft.Win32.RegistryKey softwarekey = null;
			try
			{
				currentUser = Microsoft.Win32.Registry.CurrentUser;
				// Opened writable so the same path works for loading and saving.
				softwarekey = currentUser.OpenSubKey(_regUpdatePath + @"\" + _update, true);
				if (softwarekey == null)
				{
					// The created key is closed and the key is reopened writable.
					currentUser.CreateSubKey(_regUpdatePath + @"\" + _update).Close();
					softwarekey = currentUser.OpenSubKey(_regUpdatePath + @"\" + _update, true);
				}
				// If even the reopened key is missing, this is handled as no stored date.
				if (softwarekey == null) return null;
				object o = softwarekey.GetValue(_update);
				// SetValue stores the DateTime in its string form, so this parse follows the
				// current culture. A parse failure is caught and logged, and the user is asked
				// again.
				return o == null ? null : (DateTime?)Convert.ToDateTime(o);
			}
			catch (Exception ex)
			{
				Log.Error(ex);
				return null;
			}
			finally
			{
				softwarekey?.Close();
				currentUser?.Close();
			}
		}

		/// <summary>
		/// Errors are logged and not rethrown, so the OK button still closes the dialog when the
		/// registry cannot be written.
		/// </summary>
		public void SaveSettings(DateTime askingAgain)
		{
			Microsoft.Win32.RegistryKey currentUser = null;
			Microsoft.Win32.RegistryKey softwarekey = null;
			try
			{
				currentUser = Microsoft.Win32.Registry.CurrentUser;
				softwarekey = currentUser.OpenSubKey(_regUpdatePath + @"\" + _update, true);
				if (softwarekey == null)
				{
					currentUser.CreateSubKey(_regUpdatePath + @"\" + _update).Close();
					softwarekey = currentUser.OpenSubKey(_regUpdatePath + @"\" + _update, true);
				}
				softwarekey?.SetValue(_update, askingAgain);
			}
			catch (Exception ex)
			{
				Log.Error(ex);
			}
			finally
			{
				softwarekey?.Close();
				currentUser?.Close();
			}
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			if (radioButtonNow.Checked)
			{
				_updateWish = StartUpdate.Now;
				// Storing the current time means the next check is not in the future, so the user
				// is asked again.
				SaveSettings(DateTime.Now);
			}
			// Example: choosing Tomorrow at 10:00 stores 10:00 of the next day; until then Shown
			// closes the form without asking, and afterwards it asks again.
			if (radioButtonStart1DaysLater.Checked)
			{
				_updateWish = StartUpdate.Tomorrow;
				SaveSettings(DateTime.Now.AddDays(1));
			}
			if (radioButtonStart3DaysLater.Checked)
			{
				_updateWish = StartUpdate.In3Days;
				SaveSettings(DateTime.Now.AddDays(3));
			}
			// Ends the modal dialog without disposing it, so the caller can read UserWantToStartUpdate afterwards.
			DialogResult = DialogResult.OK;
		}

		private void AskForUpdate_Shown(object sender, EventArgs e)
		{
			DateTime? d = LoadSettings();
			// With no stored date, the form stays open and asks.
			if (!d.HasValue) return;
			// While a postponed date is still ahead, the form closes without asking. It reports
			// Tomorrow even if three days were chosen.
			if (d > DateTime.Now)
			{
				_updateWish = StartUpdate.Tomorrow;
				Close();
			}
		}

		/// <summary>
		/// Replaces the designer's texts of the three options with ResourcesEx lookups.
		/// </summary>
		private void InitLanguage()
		{
			radioButtonNow.Text = ResourcesEx.Get("Now");
			radioButtonStart1DaysLater.Text = ResourcesEx.Get("In1Days");
			radioButtonStart3DaysLater.Text = ResourcesEx.Get("In3Days");
		}

		/// <summary>
		/// Disposes the designer container when there is one, then the form itself.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AskForUpdate));
			this.groupBoxSelect = new System.Windows.Forms.GroupBox();
			this.radioButtonStart3DaysLater = new System.Windows.Forms.RadioButton();
			this.radioButtonStart1DaysLater = new System.Windows.Forms.RadioButton();
			this.radioButtonNow = new System.Windows.Forms.RadioButton();
			this.buttonOK = new System.Windows.Forms.Button();
			this.labelProductName = new System.Windows.Forms.Label();
			this.groupBoxSelect.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxSelect
			// 
			this.groupBoxSelect.Controls.Add(this.radioButtonStart3DaysLater);
			this.groupBoxSelect.Controls.Add(this.radioButtonStart1DaysLater);
			this.groupBoxSelect.Controls.Add(this.radioButtonNow);
			this.groupBoxSelect.Location = new System.Drawing.Point(12, 24);
			this.groupBoxSelect.Name = "groupBoxSelect";
			this.groupBoxSelect.Size = new System.Drawing.Size(251, 88);
			this.groupBoxSelect.TabIndex = 0;
			this.groupBoxSelect.TabStop = false;
			// 
			// radioButtonStart3DaysLater
			// 
			this.radioButtonStart3DaysLater.AutoSize = true;
			this.radioButtonStart3DaysLater.Location = new System.Drawing.Point(16, 65);
			this.radioButtonStart3DaysLater.Name = "radioButtonStart3DaysLater";
			this.radioButtonStart3DaysLater.Size = new System.Drawing.Size(138, 17);
			this.radioButtonStart3DaysLater.TabIndex = 2;
			this.radioButtonStart3DaysLater.Text = "Remember me in 3 days";
			this.radioButtonStart3DaysLater.UseVisualStyleBackColor = true;
			// 
			// radioButtonStart1DaysLater
			// 
			this.radioButtonStart1DaysLater.AutoSize = true;
			this.radioButtonStart1DaysLater.Location = new System.Drawing.Point(16, 42);
			this.radioButtonStart1DaysLater.Name = "radioButtonStart1DaysLater";
			this.radioButtonStart1DaysLater.Size = new System.Drawing.Size(69, 17);
			this.radioButtonStart1DaysLater.TabIndex = 1;
			this.radioButtonStart1DaysLater.Text = "Tomorrow";
			this.radioButtonStart1DaysLater.UseVisualStyleBackColor = true;
			// 
			// radioButtonNow
			// 
			this.radioButtonNow.AutoSize = true;
			this.radioButtonNow.Checked = true;
			this.radioButtonNow.Location = new System.Drawing.Point(16, 19);
			this.radioButtonNow.Name = "radioButtonNow";
			this.radioButtonNow.Size = new System.Drawing.Size(83, 17);
			this.radioButtonNow.TabIndex = 0;
			this.radioButtonNow.TabStop = true;
			this.radioButtonNow.Text = "&Start update";
			this.radioButtonNow.UseVisualStyleBackColor = true;
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(91, 125);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// labelProductName
			// 
			this.labelProductName.AutoSize = true;
			this.labelProductName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelProductName.Location = new System.Drawing.Point(12, 9);
			this.labelProductName.Name = "labelProductName";
			this.labelProductName.Size = new System.Drawing.Size(83, 13);
			this.labelProductName.TabIndex = 2;
			this.labelProductName.Text = "ProductName";
			// 
			// AskForUpdate
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(272, 160);
			this.Controls.Add(this.labelProductName);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.groupBoxSelect);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.ShowIcon = false;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AskForUpdate";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "www.vendor.example  Update";
			this.TopMost = true;
			this.Shown += new System.EventHandler(this.AskForUpdate_Shown);
			this.groupBoxSelect.ResumeLayout(false);
			this.groupBoxSelect.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBoxSelect;
		private System.Windows.Forms.RadioButton radioButtonStart3DaysLater;
		private System.Windows.Forms.RadioButton radioButtonStart1DaysLater;
		private System.Windows.Forms.RadioButton radioButtonNow;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Label labelProductName;
	}
}
