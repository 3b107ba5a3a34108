/*
 * Shows an About dialog with the product name and file version of the executing assembly over a
 * water-effect background. It fades in from zero opacity on load and asks to close itself after
 * five seconds. OnClosing cancels each close request and starts the fade-out, and the timer tick
 * calls Close again at zero opacity, which OnClosing then lets through.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Belderen.Imaging.Properties;

namespace Belderen.Imaging
{
  /// <summary>
  /// Application's About Form
  /// </summary>
  public class About : Form
	{
    private Label labelVersion;
    private Button btnOK;
    private IContainer components;
    /// <summary>
    /// Enabled with a 5000 ms interval in InitializeComponent; its tick requests a close, so the
    /// dialog dismisses itself after five seconds.
    /// </summary>
    private Timer timer1;
    private LinkLabel linkHome;
    private EvneZo.Forms.Controls.WaterEffect waterEffect1;
    private Timer _fadeInOutTimer;
    /// <summary>
    /// True while fading in and false while fading out; m_fadeInOutTimer_Tick picks its direction
    /// from it.
    /// </summary>
    private bool m_fadeInFlag;

    /// <summary>
    /// About
    /// </summary>
    public About()
    {
      InitializeComponent();
      InitData();
      Language();
    }

    public bool IsButtonVisible
    {
      get => btnOK.Visible;
      set => btnOK.Visible = value;
    }

    /// <summary>
    /// 資源清除
    /// </summary>
    /// <param name="disposing">若資源應該被處置為true;否則，false</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// 設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
    /// 這個方的內容。
    /// </summary>
    private void InitializeComponent()
    {
      components = new Container();
      var resources = new ComponentResourceManager(typeof(About));
      labelVersion = new Label();
      btnOK = new Button();
      timer1 = new Timer(components);
      _fadeInOutTimer = new Timer(components);
      linkHome = new LinkLabel();
      waterEffect1 = new EvneZo.Forms.Controls.WaterEffect();
      waterEffect1.SuspendLayout();
      SuspendLayout();
      //
      // labelVersion
      //
      labelVersion.BackColor = Color.Transparent;
      labelVersion.ForeColor = Color.White;
      labelVersion.ImageAlign = ContentAlignment.MiddleRight;
      labelVersion.Location = new Point(12, 380);
      labelVersion.Name = "labelVersion";
      labelVersion.Size = new Size(278, 23);
      labelVersion.TabIndex = 52;
      labelVersion.Text = "App 1.0";
      labelVersion.TextAlign = ContentAlignment.MiddleRight;
      //
      // btnOK
      //
      btnOK.BackColor = Color.WhiteSmoke;
      btnOK.ForeColor = Color.Black;
      btnOK.Location = new Point(215, 406);
      btnOK.Name = "btnOK";
      btnOK.Size = new Size(75, 23);
      btnOK.TabIndex = 54;
      btnOK.Text = "&OK";
      btnOK.UseVisualStyleBackColor = false;
      btnOK.Click += btnOK_Click;
      //
      // timer1
      //
      timer1.Enabled = true;
      timer1.Interval = 5000;
      timer1.Tick += timer1_Tick;
      //
      // _fadeInOutTimer
      //
      _fadeInOutTimer.Tick += m_fadeInOutTimer_Tick;
      //
      // linkHome
      //
      linkHome.ActiveLinkColor = Color.MidnightBlue;
      linkHome.BackColor = Color.Transparent;
      linkHome.ForeColor = Color.Transparent;
      linkHome.ImageAlign = ContentAlignment.MiddleRight;
      linkHome.LinkColor = Color.LightSteelBlue;
      linkHome.LinkVisited = true;
      linkHome.Location = new Point(116, 409);
      linkHome.Name = "linkHome";
      linkHome.Size = new Size(102, 20);
      linkHome.TabIndex = 55;
      linkHome.TabStop = true;
      linkHome.Text = "www.vendor.example";
      linkHome.TextAlign = ContentAlignment.MiddleCenter;
      linkHome.VisitedLinkColor = Color.Cyan;
      linkHome.LinkClicked += linkHome_LinkClicked;
      //
      // waterEffect1
      //
      waterEffect1.BackColor = Color.White;
      waterEffect1.Controls.Add(labelVersion);
      waterEffect1.Controls.Add(linkHome);
      waterEffect1.Controls.Add(btnOK);
      waterEffect1.ImageBitmap = Resources.imageprocessing;
      waterEffect1.Location = new Point(0, 0);
      waterEffect1.Name = "waterEffect1";
      waterEffect1.scale = 1;
      waterEffect1.Size = new Size(301, 444);
      waterEffect1.TabIndex = 0;
      //
      // About
      //
      AutoScaleBaseSize = new Size(5, 13);
      BackColor = Color.White;
      BackgroundImage = Resources.imageprocessing;
      ClientSize = new Size(302, 441);
      Controls.Add(waterEffect1);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      ShowIcon = false;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "About";
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.CenterScreen;
      Text = "About";
      waterEffect1.ResumeLayout(false);
      ResumeLayout(false);
    }

    /// <summary>
    /// Show Version
    /// </summary>
    public void ShowVersion()
    {
      ShowDialog();
      Refresh();
    }

    #region Control Events

    //OK button
    private void btnOK_Click(object sender, EventArgs e)
    {
      Close();
    }

    //檢視網站
    private void linkHome_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
    {
      System.Diagnostics.Process.Start("http://www.vendor.example");
    }

    //執行氤氳Timer
    private void m_fadeInOutTimer_Tick(object sender, EventArgs e)
    {
      if(!m_fadeInFlag)
      {
        // The interval is never set, so the WinForms default of 100 ms gives a step of 0.1 opacity
        // per tick, about ten ticks for a full fade.
        Opacity -= _fadeInOutTimer.Interval / 1000.0;
        if(Opacity > 0.00)
        {
          _fadeInOutTimer.Enabled = true;
        }
        else
        {
          _fadeInOutTimer.Enabled = false;
          // Opacity is now zero, so OnClosing lets this close proceed instead of starting the fade
          // again.
          Close();
        }
      }
      else
      {
        Opacity += _fadeInOutTimer.Interval / 1000.0;
        _fadeInOutTimer.Enabled = Opacity < 1;
        // At full opacity the timer and the flag are both cleared, ending the fade-in.
        m_fadeInFlag = Opacity < 1;
      }
    }

    private void timer1_Tick(object sender, EventArgs e)
    {
      Close();
    }

    private void linkHome_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      System.Diagnostics.Process.Start("http://www.vendor.example");
    }

    #endregion

    /// <summary>
    /// 初始化資料
    /// </summary>
    private void InitData()
    {
      var location = System.Reflection.Assembly.GetExecutingAssembly().Location.ToString();
      var productAppDescription = System.Diagnostics.FileVersionInfo.GetVersionInfo(location).FileVersion.ToString();

      labelVersion.Text = System.Diagnostics.FileVersionInfo.GetVersionInfo(location).ProductName.ToString() + ' ' + productAppDescription;
    }

    //設定語系
    private void Language()
    {
      //Translate
      System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(Config.Globalization.Culture.Name);

      // Read after the UI culture is switched, so the title comes from the configured culture's
      // resources.
      Text = Resources.Dialog_About;
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      if(DesignMode) return;
      m_fadeInFlag = true;
      Opacity = 0;
      _fadeInOutTimer.Enabled = true;
    }

    protected override void OnClosing(CancelEventArgs e)
    {
      base.OnClosing(e);

      // A close that a handler has already cancelled, or one that arrives after the fade-out
      // reached zero opacity, passes through unchanged.
      if(e.Cancel || Opacity <= 0) return;
      m_fadeInFlag = false;
      _fadeInOutTimer.Enabled = true;
      e.Cancel = true;
    }
  }
}
