/*
 * Shows an about dialog that fills its version label from the running assembly's version info,
 * fades in on load and fades out before it closes. Every Close, whether from the OK button, the
 * five-second timer1 or the window frame, goes through OnClosing. OnClosing cancels the first
 * close and starts the fade-out; the fade timer calls Close again once opacity reaches zero.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Belderen.Wia;
using System.Reflection;

namespace Belderen.Wia
{

    /// <summary>
    /// Summary description for AboutForm.
    /// </summary>
    public class About : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        //this is to have a timed close
        private System.Windows.Forms.Timer timer1;

        private System.Windows.Forms.LinkLabel linkHome;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Timer m_fadeInOutTimer;
        /// <summary>
        /// True while fading in: OnLoad sets it, the fade tick clears it at full opacity, and
        /// OnClosing clears it to turn the same timer into a fade-out.
        /// </summary>
        private bool _fadeInFlag;

        public About()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            InitData();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }


        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(About));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.m_fadeInOutTimer = new System.Windows.Forms.Timer(this.components);
            this.linkHome = new System.Windows.Forms.LinkLabel();
            this.btnOK = new System.Windows.Forms.Button();
            this.labelVersion = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 5000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // m_fadeInOutTimer
            // 
            this.m_fadeInOutTimer.Tick += new System.EventHandler(this.m_fadeInOutTimer_Tick);
            // 
            // linkHome
            // 
            this.linkHome.ActiveLinkColor = System.Drawing.Color.MidnightBlue;
            this.linkHome.BackColor = System.Drawing.Color.Transparent;
            this.linkHome.ForeColor = System.Drawing.Color.Transparent;
            this.linkHome.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.linkHome.LinkColor = System.Drawing.Color.Blue;
            this.linkHome.LinkVisited = true;
            this.linkHome.Location = new System.Drawing.Point(-1, 219);
            this.linkHome.Name = "linkHome";
            this.linkHome.Size = new System.Drawing.Size(102, 20);
            this.linkHome.TabIndex = 59;
            this.linkHome.TabStop = true;
            this.linkHome.Text = "www.imagingvendor.example";
            this.linkHome.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.linkHome.VisitedLinkColor = System.Drawing.Color.MediumBlue;
            this.linkHome.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkHome_LinkClicked);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnOK.ForeColor = System.Drawing.Color.Black;
            this.btnOK.Location = new System.Drawing.Point(188, 219);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 58;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // labelVersion
            // 
            this.labelVersion.ForeColor = System.Drawing.Color.Black;
            this.labelVersion.Location = new System.Drawing.Point(-1, 196);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(140, 23);
            this.labelVersion.TabIndex = 57;
            this.labelVersion.Text = "App 1.0";
            this.labelVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Properties.Resources.scanner;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(275, 193);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // About
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(275, 257);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.linkHome);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.labelVersion);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "About";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "About";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        public bool IsButtonVisible
        {
            get { return btnOK.Visible; }
            set { this.btnOK.Visible = value; }
        }
        public void ShowVersion()
        {
            this.ShowDialog();
            this.Refresh();
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void linkHome_LinkClicked_1(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.imagingvendor.example");
        }

        /// <summary>
        /// Nothing sets this timer's Interval, so it runs at the WinForms default of 100 ms. Each
        /// tick then moves Opacity by 100 / 1000.0 = 0.1, which is about ten ticks for a full fade.
        /// </summary>
        private void m_fadeInOutTimer_Tick(object sender, System.EventArgs e)
        {
            if (!_fadeInFlag)
            {
                Opacity -= m_fadeInOutTimer.Interval / 1000.0;
                if (Opacity > 0.0)
                    m_fadeInOutTimer.Enabled = true;
                else
                {
                    m_fadeInOutTimer.Enabled = false;
                    // Opacity is now 0, so OnClosing lets this second Close through instead of
                    // cancelling it.
                    Close();
                }
            }
            else
            {
                Opacity += m_fadeInOutTimer.Interval / 1000.0;
                m_fadeInOutTimer.Enabled = Opacity < 1.0;
                _fadeInFlag = (Opacity < 1.0);
            }
        }

        /// <summary>
        /// timer1 starts enabled with a 5000 ms interval, so the dialog begins its fade-out about
        /// five seconds after it is created.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            Close();
        }

        private void InitData()
        {
            string strPath = System.Reflection.Assembly.GetExecutingAssembly().Location.ToString();
            string ver = FileVersionInfo.GetVersionInfo(strPath).FileVersion.ToString();
            labelVersion.Text = FileVersionInfo.GetVersionInfo(strPath).ProductName.ToString() + " " + ver;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // In the designer the form stays fully visible and no fade starts.
            if (this.DesignMode)
                return;
            _fadeInFlag = true;
            this.Opacity = 0;
            m_fadeInOutTimer.Enabled = true;
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
            {
                // A close already cancelled elsewhere is left alone. Otherwise a visible form
                // defers closing and fades out from its current opacity, even part way through a
                // fade-in.
                if (!e.Cancel && this.Opacity > 0)
                {
                    _fadeInFlag = false;
                    m_fadeInOutTimer.Enabled = true;
                    e.Cancel = true;
                }
            }
        }

        private void linkHome_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.imagingvendor.example");
        }

    }
}
