/*
 * Shows a small topmost wait window, centered and kept off the taskbar, holding an image and a
 * disabled multiline text box; the designer method builds the controls and Init then clears the
 * text box.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Belderen.Update
{
	/// <summary>
	/// Belderen update
	/// </summary>
	public class WaitForDownload : Form
	{
		public WaitForDownload()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
			// Must follow InitializeComponent, which creates the textBoxUpload that Init clears.
			Init();
		}

		private void Init()
		{
			textBoxUpload.Clear();
			CheckForIllegalCrossThreadCalls = false;
			Application.EnableVisualStyles();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// InitializeComponent never assigns components, so it can still be null here.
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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(WaitForDownload));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.textBoxUpload = new TextBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(21, 73);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(217, 20);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// textBoxUpload
			// 
			this.textBoxUpload.Enabled = false;
			this.textBoxUpload.Location = new Point(21, 12);
			this.textBoxUpload.Multiline = true;
			this.textBoxUpload.Name = "textBoxUpload";
			this.textBoxUpload.Size = new Size(217, 55);
			this.textBoxUpload.TabIndex = 1;
			// 
			// WaitForDownload
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(261, 114);
			this.Controls.Add(this.textBoxUpload);
			this.Controls.Add(this.pictureBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.ShowIcon = false;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WaitForDownload";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Update ...";
			this.TopMost = true;
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox pictureBox1;
		private TextBox textBoxUpload;
	}
}
