using System;

namespace Belderen.Image.Client
{
	public class ShowLogo : System.Windows.Forms.Form
	{
		/// <summary>
		/// Enabled in InitializeComponent, so it starts counting at construction; its first tick,
		/// after 5000 ms, closes the form.
		/// </summary>
		public System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.LinkLabel linkHome;
		private EvneZo.Forms.Controls.LabelGradient labelVersion;
		private EvneZo.Forms.Controls.LabelGradient labelRegister;
		private EvneZo.Forms.Controls.LabelGradient labelGradient1;
		private System.Windows.Forms.PictureBox pictureBox1;
		public System.Windows.Forms.Button btnOK;
		/// <summary>
		/// Drives both fades; its Interval is not set here, so it keeps the Timer default of 100
		/// ms, giving 0.1 of opacity per tick.
		/// </summary>
		private System.Windows.Forms.Timer _fadeInOutTimer;
		private System.ComponentModel.IContainer components;
		private EvneZo.Forms.Controls.LabelGradient labelGradientCopyRight;
		private EvneZo.Forms.Controls.WaterEffect waterEffect1;
		/// <summary>
		/// True while fading in, false while fading out; read by each fade tick.
		/// </summary>
		private bool _fadeInFlag;
		private System.Windows.Forms.LinkLabel linkLabelMail;
		private string _key=null;

		public ShowLogo(string key)
		{
			_key=key;
			InitializeComponent();
			InitData();
			// Its return value is not used here; it only sets labelRegister.
			CheckTrial();
		} //ShowLogo
		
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


		private bool CheckTrial()
		{
			Belderen.Tools.TrialCheck trial=new Belderen.Tools.TrialCheck(ApplicationGlobals.AppName, _key);
				
			trial.SettingsLoad();

			// Only the exact string "ON" counts as evaluation mode; any other value is shown as
			// registered, in green, with user and company.
			if(trial.EvaluationMode=="ON")
			{
				trial.CheckLic();

				Belderen.Tools.Expire expire= new Belderen.Tools.Expire();
				expire.DaysSelect=Convert.ToInt32(trial.DaysToRun);
				expire.DateInstall=trial.StartDate;
				expire.EvaluationVersion = trial.EvaluationMode;        
            
				bool expireStatus=expire.ExpireStatus;
				// True means the evaluation period is still running, so the text is replaced with
				// the unregistered notice plus the remaining days; false appends the expired
				// notice to the designer text.
				if(expireStatus)
				{
					labelRegister.Text=Properties.Resources.UnregisteredVersion;
					labelRegister.Text+=Environment.NewLine+expire.DaysRemaining.ToString()+Properties.Resources.DaysRemaining;
				}//if
				else if(expireStatus==false)
				{
					labelRegister.Text+=Environment.NewLine+Properties.Resources.EvaluationCopyExpired;
				}//else if
				Console.WriteLine("Error : "+expire.ErrorStatus);

				return expireStatus;
				
			}//if trial = yes
			else
			{
				labelRegister.GradientColorTwo=System.Drawing.Color.LimeGreen;
				labelRegister.Text=trial.RegisteredUser+Environment.NewLine+trial.RegisteredCompany;	
				return true;
			}//else trial=yes


		}//CheckTrial

		
		private void InitData()
		{
			// Product name and file version come from the file version resource of the executing
			// assembly, joined by a space.
			string PathName=System.Reflection.Assembly.GetExecutingAssembly().Location.ToString();
			string Version = System.Diagnostics.FileVersionInfo.GetVersionInfo(PathName).FileVersion.ToString();
			labelVersion.Text=System.Diagnostics.FileVersionInfo.GetVersionInfo(PathName).ProductName.ToString()+" "+Version;

			if(System.DateTime.Now.Year>2008)
			{
				labelGradientCopyRight.Text=String.Format("(c) 2020 - {0}", System.DateTime.Now.Year);
			}//if
			else
			{
				labelGradientCopyRight.Text=String.Format("(c) 2020");
			}//else
		}//InitData

		
		public void ShowVersion()
		{
			ShowDialog();
		}//ShowVersion


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShowLogo));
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
			this.linkHome.Size = new System.Drawing.Size(144, 19);
			this.linkHome.TabIndex = 44;
			this.linkHome.TabStop = true;
			this.linkHome.Text = "www.lorsarix.com";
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
			this.labelGradient1.Text = "Image Client";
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
			this.labelGradientCopyRight.Text = "(C) 2008 ";
			this.labelGradientCopyRight.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// waterEffect1
			// 
			this.waterEffect1.BackColor = System.Drawing.Color.White;
			this.waterEffect1.ImageBitmap = global::Belderen.Image.Client.Properties.Resources.imageprocessing;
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
			this.linkLabelMail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.linkLabelMail.ForeColor = System.Drawing.Color.Transparent;
			this.linkLabelMail.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.linkLabelMail.LinkColor = System.Drawing.Color.Blue;
			this.linkLabelMail.LinkVisited = true;
			this.linkLabelMail.Location = new System.Drawing.Point(184, 165);
			this.linkLabelMail.Name = "linkLabelMail";
			this.linkLabelMail.Size = new System.Drawing.Size(144, 19);
			this.linkLabelMail.TabIndex = 54;
			this.linkLabelMail.TabStop = true;
			this.linkLabelMail.Text = "info@lorsarix.com";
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

		}//InitializeComponent
		#endregion

		private void timer_elaps(object sender, System.EventArgs e)
		{
			Close();
		}//timer_elaps

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			Close();
		}//btnOk_Click

		private void linkHome_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.lorsarix.com");
		}//linkHome_LinkClicked

		private void linkLabelMail_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start("mailto:info@lorsarix.com");
		}//linkLabelMail_LinkClicked

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Skipped in the designer so the form is not left transparent there.
			if (DesignMode) return;
			_fadeInFlag = true;
			Opacity = 0;
			_fadeInOutTimer.Enabled = true;
		}//OnLoad

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			base.OnClosing(e);
			// A close already cancelled by someone else, or one arriving after the fade-out has
			// reached zero, passes through unchanged; the second case is how the final Close from
			// the tick ends the form.
			if (e.Cancel || Opacity <= 0) return;
			_fadeInFlag = false;
			_fadeInOutTimer.Enabled = true;
			// The first close is cancelled so the fade-out can run first.
			e.Cancel = true;
		}//OnClosing

		private void m_fadeInOutTimer_Tick(object sender, EventArgs e)
		{
			if (!_fadeInFlag)
			{
				// With the default 100 ms interval this subtracts 0.1, so a fully opaque form
				// reaches zero after about ten ticks.
				Opacity -= ((double)_fadeInOutTimer.Interval) / 1000;
				if (Opacity > 0)
				{
					_fadeInOutTimer.Enabled = true;
				}
				else
				{
					_fadeInOutTimer.Enabled = false;
					Close();
				}//else
			}//if
			else
			{
				Opacity += ((double)_fadeInOutTimer.Interval) / 1000;
				// The timer and the fade-in flag both turn off once Opacity reaches 1.
				_fadeInOutTimer.Enabled = Opacity < 1;
				_fadeInFlag = Opacity < 1;
			}//else
		}//m_fadeInOutTimer_Tick

		private void waterEffect1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		
		}//waterEffect1_Paint
	}//ShowLogo
}//namespace
