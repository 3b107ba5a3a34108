using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using EvneZo.Forms.Controls;
using Belderen.Tools;
using Belderen.BarCode.Client.Properties;

namespace Belderen.BarCode.Client
{
    /// <summary>
    /// Summary for ShowLogo
    /// </summary>
    public class ShowLogo : Form
    {
        /// <summary>
        /// Enabled from construction with a 5000 ms interval; its tick calls Close, which starts
        /// the fade-out.
        /// </summary>
        public System.Windows.Forms.Timer timer1;
        private LinkLabel linkHome;
        private EvneZo.Forms.Controls.LabelGradient labelVersion;
        private EvneZo.Forms.Controls.LabelGradient labelRegister;
        private LabelGradient labelGradient1;
        private PictureBox pictureBox1;
        public Button btnOK;

        /// <summary>
        /// No interval is set in the designer, so the WinForms default of 100 ms applies, and each
        /// tick moves Opacity by 100 / 1000 = 0.1.
        /// </summary>
        private System.Windows.Forms.Timer _fadeInOutTimer;
        private System.ComponentModel.IContainer components;
        private LabelGradient labelGradientCopyRight;
        private WaterEffect waterEffect1;
        /// <summary>
        /// True while fading in and false while fading out; m_fadeInOutTimer_Tick reads it to
        /// choose the direction.
        /// </summary>
        private bool _fadeInFlag;
        private LinkLabel linkLabelMail;
        private string _key;

        /// <summary>
        /// InitializeComponent must run first, because InitData and CheckTrial write to labels it
        /// creates.
        /// </summary>
        public ShowLogo(string key)
        {
            _key = key;
            this.InitializeComponent();
            InitData();
            CheckTrial();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only the exact, case-sensitive value "ON" counts as evaluation mode. In that mode,
        /// ExpireStatus true shows the unregistered text plus the remaining days: with 12 days, the
        /// second line is "12" followed by the DaysRemaining text. Otherwise the label shows the
        /// registered user and company on two lines.
        /// </summary>
        private bool CheckTrial()
        {
            TrialCheck trialCheck = new TrialCheck(ApplicationGlobals.AppName, _key);
            trialCheck.SettingsLoad();

            if (trialCheck.EvaluationMode == "ON")
            {
                trialCheck.CheckLic();

                Expire expire = new Expire();
                
                expire.DaysSelect = Convert.ToInt32(trialCheck.DaysToRun);
                expire.DateInstall = trialCheck.StartDate;
                expire.EvaluationVersion = trialCheck.EvaluationMode;
                var expireStatus = expire.ExpireStatus;
                if (expireStatus)
                {
                    labelRegister.Text = Resources.UnregisteredVersion;
                    labelRegister.Text += System.Environment.NewLine + expire.DaysRemaining.ToString() + Resources.DaysRemaining;
                }
                else if (!expireStatus)
                {
                    // Appends to the label's current designer text instead of replacing it.
                    labelRegister.Text += System.Environment.NewLine + Resources.EvaluationCopyExpired;
                }
                // Writes Expire's ErrorStatus to standard output on every evaluation-mode run,
                // whatever the status.
                Console.WriteLine("Error : " + expire.ErrorStatus);
                return expireStatus;
            }
            else
            {
                labelRegister.GradientColorTwo = Color.LimeGreen;
                labelRegister.Text = trialCheck.RegisteredUser + System.Environment.NewLine + trialCheck.RegisteredCompany;
                return true;
            }
        }

        private void InitData()
        {
            string fullName = Assembly.GetExecutingAssembly().Location.ToString();
            string ver = FileVersionInfo.GetVersionInfo(fullName).FileVersion.ToString();
            labelVersion.Text = FileVersionInfo.GetVersionInfo(fullName).ProductName.ToString() + " " + ver;
            if (DateTime.Now.Year > 2008)
                labelGradientCopyRight.Text = "(c) 2020 - " + String.Format("{0}", DateTime.Now.Year);
            else
                labelGradientCopyRight.Text = "(c) 2020";
        }

        /// <summary>
        /// ShowDialog blocks until the form closes, so Refresh runs only afterwards.
        /// </summary>
        public void ShowVersion()
        {
            this.ShowDialog();
            this.Refresh();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ShowLogo));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.linkHome = new System.Windows.Forms.LinkLabel();
            this.labelVersion = new EvneZo.Forms.Controls.LabelGradient();
            this.labelRegister = new EvneZo.Forms.Controls.LabelGradient();
            this.labelGradient1 = new EvneZo.Forms.Controls.LabelGradient();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnOK = new System.Windows.Forms.Button();
            this._fadeInOutTimer = new System.Windows.Forms.Timer(this.components);
            this.labelGradientCopyRight = new EvneZo.Forms.Controls.LabelGradient();
            this.waterEffect1 = new EvneZo.Forms.Controls.WaterEffect();
            this.linkLabelMail = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 5000;
            this.timer1.Tick += new System.EventHandler(this.timer_elaps);
            // 
            // linkHome
            // 
            this.linkHome.ActiveLinkColor = System.Drawing.Color.MidnightBlue;
            this.linkHome.BackColor = System.Drawing.Color.White;
            this.linkHome.ForeColor = System.Drawing.Color.Transparent;
            this.linkHome.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.linkHome.LinkColor = System.Drawing.Color.Blue;
            this.linkHome.LinkVisited = true;
            this.linkHome.Location = new System.Drawing.Point(184, 144);
            this.linkHome.Name = "linkHome";
            this.linkHome.Size = new System.Drawing.Size(144, 20);
            this.linkHome.TabIndex = 44;
            this.linkHome.TabStop = true;
            this.linkHome.Text = "www.product-vendor.example";
            this.linkHome.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.linkHome.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkHome_LinkClicked);
            // 
            // labelVersion
            // 
            this.labelVersion.GradientColorTwo = System.Drawing.Color.Navy;
            this.labelVersion.Location = new System.Drawing.Point(184, 96);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(144, 23);
            this.labelVersion.TabIndex = 46;
            this.labelVersion.Text = "App 1.0";
            this.labelVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelRegister
            // 
            this.labelRegister.GradientColorTwo = System.Drawing.Color.OrangeRed;
            this.labelRegister.Location = new System.Drawing.Point(8, 184);
            this.labelRegister.Name = "labelRegister";
            this.labelRegister.Size = new System.Drawing.Size(320, 40);
            this.labelRegister.TabIndex = 47;
            this.labelRegister.Text = "LorsaRix";
            this.labelRegister.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelGradient1
            // 
            this.labelGradient1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelGradient1.GradientColorTwo = System.Drawing.Color.DarkBlue;
            this.labelGradient1.Location = new System.Drawing.Point(184, 8);
            this.labelGradient1.Name = "labelGradient1";
            this.labelGradient1.Size = new System.Drawing.Size(144, 88);
            this.labelGradient1.TabIndex = 49;
            this.labelGradient1.Text = "Barcode Client";
            this.labelGradient1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.Location = new System.Drawing.Point(8, 224);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(320, 40);
            this.pictureBox1.TabIndex = 50;
            this.pictureBox1.TabStop = false;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnOK.ForeColor = System.Drawing.Color.Black;
            this.btnOK.Location = new System.Drawing.Point(136, 232);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 51;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // _fadeInOutTimer
            // 
            this._fadeInOutTimer.Tick += new System.EventHandler(this.m_fadeInOutTimer_Tick);
            // 
            // labelGradientCopyRight
            // 
            this.labelGradientCopyRight.GradientColorTwo = System.Drawing.Color.Navy;
            this.labelGradientCopyRight.Location = new System.Drawing.Point(184, 120);
            this.labelGradientCopyRight.Name = "labelGradientCopyRight";
            this.labelGradientCopyRight.Size = new System.Drawing.Size(144, 23);
            this.labelGradientCopyRight.TabIndex = 52;
            this.labelGradientCopyRight.Text = "(C) 2020 ";
            this.labelGradientCopyRight.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // waterEffect1
            // 
            this.waterEffect1.BackColor = System.Drawing.Color.White;
            this.waterEffect1.ImageBitmap = global::Belderen.BarCode.Client.Properties.Resources.barcode;
            this.waterEffect1.Location = new System.Drawing.Point(8, 8);
            this.waterEffect1.Name = "waterEffect1";
            this.waterEffect1.scale = 1;
            this.waterEffect1.Size = new System.Drawing.Size(176, 176);
            this.waterEffect1.TabIndex = 53;
            this.waterEffect1.Paint += new System.Windows.Forms.PaintEventHandler(this.waterEffect1_Paint);
            // 
            // linkLabelMail
            // 
            this.linkLabelMail.ActiveLinkColor = System.Drawing.Color.MidnightBlue;
            this.linkLabelMail.BackColor = System.Drawing.Color.White;
            this.linkLabelMail.ForeColor = System.Drawing.Color.Transparent;
            this.linkLabelMail.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.linkLabelMail.LinkColor = System.Drawing.Color.Blue;
            this.linkLabelMail.LinkVisited = true;
            this.linkLabelMail.Location = new System.Drawing.Point(184, 165);
            this.linkLabelMail.Name = "linkLabelMail";
            this.linkLabelMail.Size = new System.Drawing.Size(144, 19);
            this.linkLabelMail.TabIndex = 54;
            this.linkLabelMail.TabStop = true;
            this.linkLabelMail.Text = "info@product-vendor.example";
            this.linkLabelMail.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.linkLabelMail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelMail_LinkClicked);
            // 
            // ShowLogo
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.Navy;
            this.ClientSize = new System.Drawing.Size(336, 272);
            this.Controls.Add(this.linkLabelMail);
            this.Controls.Add(this.waterEffect1);
            this.Controls.Add(this.labelGradientCopyRight);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.linkHome);
            this.Controls.Add(this.labelGradient1);
            this.Controls.Add(this.labelRegister);
            this.Controls.Add(this.labelVersion);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShowLogo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ShowLogo";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Close goes through OnClosing, so this tick starts the fade-out rather than closing at
        /// once.
        /// </summary>
        private void timer_elaps(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Hands the web address to the shell, which opens it in the default browser.
        /// </summary>
        private void linkHome_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("http://www.product-vendor.example");
        }

        /// <summary>
        /// A mailto address makes the shell open the default mail client.
        /// </summary>
        private void linkLabelMail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("mailto:info@product-vendor.example");
        }

        /// <summary>
        /// Skipped in the designer. At runtime the form starts fully transparent, and the timer
        /// raises Opacity towards 1.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (this.DesignMode) return;

            _fadeInFlag = true;
            Opacity = 0;
            _fadeInOutTimer.Enabled = true;
        }

        /// <summary>
        /// Cancellation by base handlers is respected. At Opacity 0 the fade-out is finished and
        /// the close goes through; otherwise, even midway through the fade-in, the close is
        /// cancelled and a fade-out starts from the current opacity.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            if (e.Cancel)
                return;
            if (Opacity <= 0)
                return;
            _fadeInFlag = false;
            _fadeInOutTimer.Enabled = true;
            e.Cancel = true;
        }

        /// <summary>
        /// Fading out from 1.0 in 0.1 steps takes ten ticks. The timer is then stopped and Close
        /// runs, and OnClosing lets it through because Opacity is 0. Fading in, the timer stops and
        /// the flag clears once Opacity reaches 1; Form.Opacity clamps values to the range 0 to 1.
        /// </summary>
        private void m_fadeInOutTimer_Tick(object sender, EventArgs e)
        {
            if (_fadeInFlag == false) // fade out
            {
                Opacity -= _fadeInOutTimer.Interval / 1000.0;
                if (Opacity > 0)
                    _fadeInOutTimer.Enabled = true;
                else
                {
                    _fadeInOutTimer.Enabled = false;
                    Close();
                }
            }
            else // fade in
            {
                Opacity += _fadeInOutTimer.Interval / 1000.0;
                _fadeInOutTimer.Enabled = Opacity < 1;
                _fadeInFlag = Opacity < 1;
            }
        }

        /// <summary>
        /// Empty handler attached to waterEffect1's Paint event in InitializeComponent; it adds no
        /// drawing.
        /// </summary>
        private void waterEffect1_Paint(object sender, PaintEventArgs e)
        {
        }
    }
}
