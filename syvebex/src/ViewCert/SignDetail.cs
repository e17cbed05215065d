/*
 * A borderless pop-up that fades in to show the logged-in signer's certificate fields, lets the
 * user sign out, and opens a member-information dialog. Construction builds the controls, clips
 * the window to a rounded path and sets the fade rate. The Signer overload then copies values from
 * Signer.LoginSigner through the Cert* setters into the labels. Each time the form becomes
 * visible, opacity is reset and DrawShow starts; its ticks raise opacity and reveal the hidden
 * controls. Hiding, deactivating or signing out rewrites the parent's lbSignName header. Sign-out
 * also swaps the parent's panels and removes the login signer from Signer.SignerSet.
 */
using System.Windows.Forms;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using ViewCert.Properties;
using ViewCert.WebReference;
using log4net;
using syvebex.s050.common.vo;

namespace ViewCert
{
  /// <summary>
  /// Borderless, always-on-top pop-up that fades in to show the logged-in signer's certificate
  /// details. It finds parent controls by name, so the parent must contain lbSignName,
  /// SignInformationPanel and SignInTypePanel, or Find(...)[0] throws.
  /// </summary>
  public class SignDetail : Form
  {
    /// <summary>
    /// Only clearSignData writes to this logger, once per sign-out.
    /// </summary>
    private static readonly ILog logger = LogManager.GetLogger("AppLogger");
    /// <summary>
    /// Backing fields for the Cert* properties. Each setter also writes its label, so field and
    /// label match only when the property is used instead of the field.
    /// </summary>
    private string certName;
    private string certID;
    private string certType;
    private string certIssueUnit;
    private string certIssueDate;
    private string certValidDate;
    private double fadeInSpeed;
    /// <summary>
    /// Holds the last path built by CreateRoundedRectanglePath. SetWindowRegion and every paint
    /// overwrite it, and OnPaint skips drawing while it is null.
    /// </summary>
    private GraphicsPath roundedRect;
    /// <summary>
    /// Searched by control name in clearSignData, OnVisibleChanged and OnDeactivate. A missing name
    /// makes Find(...)[0] throw.
    /// </summary>
    private UserControl mParent;
    private IContainer components;
    /// <summary>
    /// Belongs to components and has no Interval set in InitializeComponent, so each fade step
    /// comes at the Timer default period.
    /// </summary>
    private Timer DrawShow;
    private Label lbCertType;
    private Label lbCertValidDate;
    private Label lbCertIssueDate;
    private Label lbCertIssueUnit;
    private Label lbCertID;
    private Label label3;
    private Label label6;
    private Label label5;
    private Label label4;
    private Label label2;
    private Label label1;
    /// <summary>
    /// Clicks on this panel, label7 and pictureBox1 all go to Member_Click.
    /// </summary>
    private Panel MemberPanel;
    private Label label7;
    private PictureBox pictureBox1;
    private Label lbCertName;
    private Label lbSignOut;

    /// <summary>
    /// certName also feeds the parent's lbSignName header when the pop-up hides or loses
    /// activation.
    /// </summary>
    public string CertName
    {
      get
      {
        return this.certName;
      }
      set
      {
        this.certName = value;
        this.lbCertName.Text = this.certName;
      }
    }

    public string CertID
    {
      get
      {
        return this.certID;
      }
      set
      {
        this.certID = value;
        this.lbCertID.Text = this.certID;
      }
    }

    public string CertType
    {
      get
      {
        return this.certType;
      }
      set
      {
        this.certType = value;
        this.lbCertType.Text = this.certType;
      }
    }

    public string CertIssueUnit
    {
      get
      {
        return this.certIssueUnit;
      }
      set
      {
        this.certIssueUnit = value;
        this.lbCertIssueUnit.Text = this.certIssueUnit;
      }
    }

    public string CertIssueDate
    {
      get
      {
        return this.certIssueDate;
      }
      set
      {
        this.certIssueDate = value;
        this.lbCertIssueDate.Text = this.certIssueDate;
      }
    }

    public string CertValidDate
    {
      get
      {
        return this.certValidDate;
      }
      set
      {
        this.certValidDate = value;
        this.lbCertValidDate.Text = this.certValidDate;
      }
    }

    /// <summary>
    /// A new value takes effect on the next tick, because DrawShow_Tick reads the field each time.
    /// </summary>
    public double FadeInSpeed
    {
      get
      {
        return this.fadeInSpeed;
      }
      set
      {
        this.fadeInSpeed = value;
      }
    }

    /// <summary>
    /// Setting null makes OnPaint skip the outline. Any other value is replaced by OnPaint's
    /// rebuild before it is drawn.
    /// </summary>
    public GraphicsPath RoundedRect
    {
      get
      {
        return this.roundedRect;
      }
      set
      {
        this.roundedRect = value;
      }
    }

    public SignDetail(UserControl Parent)
    {
      // This must run first, because the Cert* setters write straight into the labels it creates.
      this.InitializeComponent();
      this.mParent = Parent;
      this.Focus();
      this.TopMost = true;
      this.ShowInTaskbar = false;
      this.DrawShow.Enabled = false;
      // Each timer tick adds fadeInSpeed / 100 to Opacity, so 38 means +0.38 per tick.
      this.fadeInSpeed = 38.0;
      // This runs after InitializeComponent so that the region uses the designer client size of
      // 537 x 221.
      this.SetWindowRegion();
    }

    /// <summary>
    /// Chains to the base constructor first, so the labels exist before SetSignInformation writes
    /// them.
    /// </summary>
    public SignDetail(UserControl Parent, Signer Signer)
      : this(Parent)
    {
      this.SetSignInformation(Signer);
    }

    private void SetSignInformation(Signer Signer)
    {
      // The argument only decides whether to update. The values themselves come from
      // Signer.LoginSigner.
      if (Signer == null)
        return;
      // Signer.LoginSigner must be non-null here, because every value below is read from it.
      this.CertID = syvebex.s050.common.vo.Signer.LoginSigner.CertId;
      // A four-character ID is shown padded, so "1234" becomes "******1234".
      if (this.CertID != null && this.CertID.Length == 4)
        this.CertID = "******" + this.CertID;
      this.CertName = syvebex.s050.common.vo.Signer.LoginSigner.Name;
      this.CertType = syvebex.s050.common.vo.Signer.LoginSigner.CertTypeName;
      this.CertValidDate = syvebex.s050.common.vo.Signer.LoginSigner.ValidDate;
      this.CertIssueUnit = syvebex.s050.common.vo.Signer.LoginSigner.IssueUnit;
      this.CertIssueDate = syvebex.s050.common.vo.Signer.LoginSigner.issueDate;
    }

    private void SetWindowRegion()
    {
      // The form is borderless with a 537 x 221 client size, so this gives a 535 x 219 rectangle
      // with corner radius 8.
      Rectangle rect = new Rectangle(0, 0, this.Width - 2, this.Height - 2);
      GraphicsPath graphicsPath = this.CreateRoundedRectanglePath(rect, 8);
      this.Region = new Region(graphicsPath);
    }

    /// <summary>
    /// Builds into the roundedRect field and returns that same object, so caller and field share
    /// one GraphicsPath. The arcs have a diameter of radius * 2 and sit bottom-right (0 to 90
    /// degrees), bottom-left (90 to 180) and top-left (180 to 270).
    /// </summary>
    private GraphicsPath CreateRoundedRectanglePath(Rectangle rect, int radius)
    {
      this.roundedRect = new GraphicsPath();
      this.roundedRect.AddLine(rect.X, rect.Y, rect.X + rect.Width, rect.Y);
      this.roundedRect.AddLine(rect.X + rect.Width, rect.Y + radius, rect.Width, rect.Y - radius);
      this.roundedRect.AddArc(rect.X + rect.Width - radius * 2, rect.Y + rect.Height - radius * 2, radius * 2, radius * 2, 0.0f, 90f);
      this.roundedRect.AddLine(rect.X + rect.Width - radius * 2, rect.Y + rect.Height, rect.X + radius, rect.Y + rect.Height);
      this.roundedRect.AddArc(rect.X, rect.Y + rect.Height - radius * 2, radius * 2, radius * 2, 90f, 90f);
      this.roundedRect.AddLine(rect.X, rect.Y + rect.Height, rect.X, rect.Y);
      this.roundedRect.AddArc(rect.X, rect.Y, radius * 2, radius * 2, 180f, 90f);
      this.roundedRect.CloseFigure();
      return this.roundedRect;
    }

    /// <summary>
    /// Draws a 2-pixel outline in RGB 232,232,232 over a path built from Width - 1 by Height - 1.
    /// It draws with a Graphics from CreateGraphics, not e.Graphics.
    /// </summary>
    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
      if (this.CreateGraphics() == null || this.roundedRect == null)
        return;
      Graphics graphics = this.CreateGraphics();
      Rectangle rect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
      Pen pen = new Pen(System.Drawing.Color.FromArgb(byte.MaxValue, 232, 232, 232), 2f);
      GraphicsPath graphicsPath = this.CreateRoundedRectanglePath(rect, 8);
      graphics.DrawPath(pen, this.roundedRect);
      // graphicsPath and roundedRect are the same object, so this disposes the field's path as
      // well. The next paint rebuilds it before drawing.
      graphicsPath.Dispose();
      pen.Dispose();
    }

    private void lbSignOut_Click(object sender, EventArgs e)
    {
      // Hide first. OnVisibleChanged then writes "簽章人:" plus certName while certName still holds
      // the name. Clearing the fields before this would leave the header with an empty name.
      this.Visible = false;
      // Each setter also blanks its label.
      this.CertID = "";
      this.CertName = "";
      this.CertType = "";
      this.CertValidDate = "";
      this.CertIssueUnit = "";
      this.CertIssueDate = "";
      this.clearSignData();
    }

    /// <summary>
    /// This is public, so other code can sign out without the pop-up. It hides the parent's
    /// SignInformationPanel, shows SignInTypePanel, then drops the signer. Signer.LoginSigner must
    /// be non-null and both panel names must exist under mParent.
    /// </summary>
    public void clearSignData()
    {
      SignDetail.logger.Info("卡片憑證登出。");
      this.mParent.Controls.Find("SignInformationPanel", true)[0].Visible = false;
      this.mParent.Controls.Find("SignInTypePanel", true)[0].Visible = true;
      // This reads LoginSigner.Id, so it must run before LoginSigner is set to null.
      Signer.SignerSet.Remove(Signer.LoginSigner.Id);
      Signer.LoginSigner = null;
    }

    private void DrawShow_Tick(object sender, EventArgs e)
    {
      // A tick that arrives after Enabled was set to false changes nothing.
      if (this.DrawShow.Enabled)
      {
        // Starting from 0.15 and adding 0.38 per tick gives 0.53, then 0.91, then 1.0, because
        // Form.Opacity never goes above 1.0. The timer stops on that third tick.
        this.Opacity += this.fadeInSpeed / 100.0;
        // The designer hides every label, so the content appears only once the form is mostly
        // opaque.
        if (this.Opacity > 0.74)
        {
          // This runs on every tick past 0.74, not just once. With a speed of 38, that means the
          // ticks reaching 0.91 and 1.0.
          IEnumerator enumerator = this.Controls.GetEnumerator();
          try
          {
            while (enumerator.MoveNext())
            {
              Control current = (Control) enumerator.Current;
              current.Visible = true;
              // The panel's children are hidden on their own in the designer, and showing the
              // panel does not show them.
              if (current.GetType().Name.Equals("Panel"))
              {
                foreach (Control control in this.MemberPanel.Controls)
                  control.Visible = true;
              }
            }
          }
          finally
          {
            if (enumerator is IDisposable disposable)
              disposable.Dispose();
          }
        }
        // The timer keeps running until Opacity reaches 1.0.
        if (this.Opacity < 1.0)
          return;
        this.DrawShow.Enabled = false;
      }
    }

    protected override void OnVisibleChanged(EventArgs e)
    {
      base.OnVisibleChanged(e);
      if (this.Visible)
      {
        // This replaces the parent's header text for as long as the pop-up is open.
        this.mParent.Controls.Find("lbSignName", true)[0].Text = "憑證資訊";
        // This resets on every show so the fade replays from its start value.
        this.Opacity = 0.15000000596046448;
        this.DrawShow.Enabled = true;
      }
      else
      {
        // String concatenation treats a null certName as empty, so the header then shows only the
        // caption.
        this.mParent.Controls.Find("lbSignName", true)[0].Text = "簽章人:" + this.certName;
        this.DrawShow.Enabled = false;
      }
    }

    protected override void OnDeactivate(EventArgs e)
    {
      base.OnDeactivate(e);
      if (this == null && this.IsDisposed)
        return;
      // Restores the same header as the hidden branch of OnVisibleChanged.
      this.mParent.Controls.Find("lbSignName", true)[0].Text = "簽章人:" + this.certName;
      // Losing focus closes and disposes the pop-up, so each showing needs a new instance.
      this.Close();
      this.Dispose();
    }

    protected override CreateParams CreateParams
    {
      get
      {
        // Windows reads these parameters when the handle is created, so the style applies to
        // handles created after this getter runs.
        CreateParams createParams = base.CreateParams;
        // 0x20000 is the Win32 CS_DROPSHADOW class style, which gives the borderless window a
        // shadow.
        createParams.ClassStyle |= 131072;
        return createParams;
      }
    }

    /// <summary>
    /// The cursor is set on the form itself, not on the control under the mouse.
    /// </summary>
    private void MemberPanel_MouseEnter(object sender, EventArgs e)
    {
      this.Cursor = Cursors.Hand;
    }

    private void MemberPanel_MouseLeave(object sender, EventArgs e)
    {
      this.Cursor = Cursors.Arrow;
    }

    /// <summary>
    /// On hover, the sign-out label swaps its background image and text colour. Leaving restores
    /// the designer's image and RGB 66,66,66.
    /// </summary>
    private void lbSignOut_MouseEnter(object sender, EventArgs e)
    {
      this.Cursor = Cursors.Hand;
      this.lbSignOut.Image = Resources.ButtonBackground_MouseEnter;
      this.lbSignOut.ForeColor = System.Drawing.Color.Sienna;
    }

    private void lbSignOut_MouseLeave(object sender, EventArgs e)
    {
      this.Cursor = Cursors.Arrow;
      this.lbSignOut.Image = Resources.ButtonBackground_MouseLeave;
      this.lbSignOut.ForeColor = System.Drawing.Color.FromArgb(byte.MaxValue, 66, 66, 66);
    }

    private void Member_Click(object sender, EventArgs e)
    {
      // Signer.LoginSigner must be non-null. The lookup runs on the UI thread, so the form stays
      // unresponsive until parserData returns, with the wait cursor showing meanwhile.
      LoadMember loadMember = new LoadMember(syvebex.s050.common.vo.Signer.LoginSigner.id);
      this.Cursor = Cursors.WaitCursor;
      string str = loadMember.parserData();
      this.Cursor = Cursors.Default;
      // parserData returns "0" when a record is found, "1" when no member matches and "ERROR" when
      // the server fails. Any other string is shown as it is. The pop-up closes before each
      // message box.
      switch (str)
      {
        case "ERROR":
          this.Close();
          MessageBox.Show("server端程式執行有誤");
          break;
        case "0":
          // Only the "0" result keeps the pop-up open until showMemberDialog decides.
          this.showMemberDialog(loadMember);
          break;
        case "1":
          this.Close();
          MessageBox.Show("無對應的會員資料");
          break;
        default:
          this.Close();
          MessageBox.Show(str);
          break;
      }
    }

    /// <summary>
    /// Each dialog receives loadMember.MemberInformation and blocks in ShowDialog until it closes.
    /// The AccountType matches are exact, case-sensitive string comparisons.
    /// </summary>
    private void showMemberDialog(LoadMember loadMember)
    {
      // Only these three AccountType values open a dialog. Any other value leaves the pop-up open.
      if (loadMember.MemberInformation.AccountType.Equals("Person_Application"))
      {
        this.Close();
        new MemberAppForm(loadMember.MemberInformation).ShowDialog();
      }
      else if (loadMember.MemberInformation.AccountType.Equals("Person_Agent"))
      {
        this.Close();
        new MemberAgentForm(loadMember.MemberInformation).ShowDialog();
      }
      else
      {
        if (!loadMember.MemberInformation.AccountType.Equals("Compony"))
          return;
        this.Close();
        new CompanyMemberForm(loadMember.MemberInformation).ShowDialog();
      }
    }

    protected override void Dispose(bool disposing)
    {
      // components owns the DrawShow timer, so disposing it stops the fade.
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Every label except lbCertName and lbSignOut starts hidden, and so does pictureBox1;
    /// DrawShow_Tick reveals them later. The sample texts stay until the Cert* setters run, so an
    /// instance built without a Signer shows them.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new Container();
      this.DrawShow = new Timer(this.components);
      this.lbCertType = new Label();
      this.lbCertValidDate = new Label();
      this.lbCertIssueDate = new Label();
      this.lbCertIssueUnit = new Label();
      this.lbCertID = new Label();
      this.label3 = new Label();
      this.label6 = new Label();
      this.label5 = new Label();
      this.label4 = new Label();
      this.label2 = new Label();
      this.label1 = new Label();
      this.MemberPanel = new Panel();
      this.label7 = new Label();
      this.pictureBox1 = new PictureBox();
      this.lbCertName = new Label();
      this.lbSignOut = new Label();
      this.MemberPanel.SuspendLayout();
      ((ISupportInitialize) this.pictureBox1).BeginInit();
      this.SuspendLayout();
      this.DrawShow.Tick += new EventHandler(this.DrawShow_Tick);
      this.lbCertType.BackColor = System.Drawing.Color.Transparent;
      this.lbCertType.Font = new Font("微軟正黑體", 10f);
      this.lbCertType.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
      this.lbCertType.Location = new System.Drawing.Point(357, 100);
      this.lbCertType.Name = "lbCertType";
      this.lbCertType.Size = new Size(168, 20);
      this.lbCertType.TabIndex = 32;
      this.lbCertType.Text = "Company resentative";
      this.lbCertType.Visible = false;
      this.lbCertValidDate.BackColor = System.Drawing.Color.Transparent;
      this.lbCertValidDate.Font = new Font("微軟正黑體", 10f);
      this.lbCertValidDate.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
      this.lbCertValidDate.Location = new System.Drawing.Point(357, 145);
      this.lbCertValidDate.Name = "lbCertValidDate";
      this.lbCertValidDate.Size = new Size(168, 20);
      this.lbCertValidDate.TabIndex = 31;
      this.lbCertValidDate.Text = "03734246";
      this.lbCertValidDate.Visible = false;
      this.lbCertIssueDate.BackColor = System.Drawing.Color.Transparent;
      this.lbCertIssueDate.Font = new Font("微軟正黑體", 10f);
      this.lbCertIssueDate.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
      this.lbCertIssueDate.Location = new System.Drawing.Point(95, 143);
      this.lbCertIssueDate.Name = "lbCertIssueDate";
      this.lbCertIssueDate.Size = new Size(149, 20);
      this.lbCertIssueDate.TabIndex = 30;
      this.lbCertIssueDate.Text = "Test Company";
      this.lbCertIssueDate.Visible = false;
      this.lbCertIssueUnit.BackColor = System.Drawing.Color.Transparent;
      this.lbCertIssueUnit.Font = new Font("微軟正黑體", 10f);
      this.lbCertIssueUnit.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
      this.lbCertIssueUnit.Location = new System.Drawing.Point(95, 100);
      this.lbCertIssueUnit.Name = "lbCertIssueUnit";
      this.lbCertIssueUnit.Size = new Size(179, 20);
      this.lbCertIssueUnit.TabIndex = 29;
      this.lbCertIssueUnit.Text = "公司代表人";
      this.lbCertIssueUnit.Visible = false;
      this.lbCertID.BackColor = System.Drawing.Color.Transparent;
      this.lbCertID.Font = new Font("微軟正黑體", 10f);
      this.lbCertID.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
      this.lbCertID.Location = new System.Drawing.Point(95, 56);
      this.lbCertID.Name = "lbCertID";
      this.lbCertID.Size = new Size(430, 20);
      this.lbCertID.TabIndex = 28;
      this.lbCertID.Text = "測試公司";
      this.lbCertID.Visible = false;
      this.label3.BackColor = System.Drawing.Color.Transparent;
      this.label3.Font = new Font("微軟正黑體", 10f);
      this.label3.ForeColor = System.Drawing.Color.FromArgb(170, 170, 170);
      this.label3.Location = new System.Drawing.Point(20, 56);
      this.label3.Name = "label3";
      this.label3.Size = new Size(57, 20);
      this.label3.TabIndex = 26;
      this.label3.Text = "ID";
      this.label3.TextAlign = ContentAlignment.MiddleRight;
      this.label3.Visible = false;
      this.label6.AutoSize = true;
      this.label6.BackColor = System.Drawing.Color.Transparent;
      this.label6.Font = new Font("微軟正黑體", 10f);
      this.label6.ForeColor = System.Drawing.Color.FromArgb(170, 170, 170);
      this.label6.Location = new System.Drawing.Point(273, 100);
      this.label6.Name = "label6";
      this.label6.Size = new Size(64, 18);
      this.label6.TabIndex = 25;
      this.label6.Text = "憑證類型";
      this.label6.Visible = false;
      this.label5.BackColor = System.Drawing.Color.Transparent;
      this.label5.Font = new Font("微軟正黑體", 10f);
      this.label5.ForeColor = System.Drawing.Color.FromArgb(170, 170, 170);
      this.label5.ImageAlign = ContentAlignment.MiddleRight;
      this.label5.Location = new System.Drawing.Point(12, 98);
      this.label5.Name = "label5";
      this.label5.Size = new Size(65, 20);
      this.label5.TabIndex = 24;
      this.label5.Text = "發卡單位";
      this.label5.TextAlign = ContentAlignment.MiddleRight;
      this.label5.Visible = false;
      this.label4.AutoSize = true;
      this.label4.BackColor = System.Drawing.Color.Transparent;
      this.label4.Font = new Font("微軟正黑體", 10f);
      this.label4.ForeColor = System.Drawing.Color.FromArgb(170, 170, 170);
      this.label4.Location = new System.Drawing.Point(273, 145);
      this.label4.Name = "label4";
      this.label4.Size = new Size(64, 18);
      this.label4.TabIndex = 23;
      this.label4.Text = "有效期限";
      this.label4.Visible = false;
      this.label2.AutoSize = true;
      this.label2.BackColor = System.Drawing.Color.Transparent;
      this.label2.Font = new Font("微軟正黑體", 10f);
      this.label2.ForeColor = System.Drawing.Color.FromArgb(170, 170, 170);
      this.label2.Location = new System.Drawing.Point(13, 145);
      this.label2.Name = "label2";
      this.label2.Size = new Size(64, 18);
      this.label2.TabIndex = 22;
      this.label2.Text = "發卡日期";
      this.label2.Visible = false;
      this.label1.AutoSize = true;
      this.label1.BackColor = System.Drawing.Color.Transparent;
      this.label1.Font = new Font("微軟正黑體", 10f);
      this.label1.ForeColor = System.Drawing.Color.FromArgb(170, 170, 170);
      this.label1.Location = new System.Drawing.Point(27, 14);
      this.label1.Name = "label1";
      this.label1.Size = new Size(50, 18);
      this.label1.TabIndex = 21;
      this.label1.Text = "簽章人";
      this.label1.Visible = false;
      this.MemberPanel.BackColor = System.Drawing.Color.Transparent;
      this.MemberPanel.Controls.Add((Control) this.label7);
      this.MemberPanel.Controls.Add((Control) this.pictureBox1);
      this.MemberPanel.Location = new System.Drawing.Point(5, 180);
      this.MemberPanel.Name = "MemberPanel";
      this.MemberPanel.Size = new Size(135, 37);
      this.MemberPanel.TabIndex = 37;
      this.MemberPanel.Click += new EventHandler(this.Member_Click);
      this.MemberPanel.MouseEnter += new EventHandler(this.MemberPanel_MouseEnter);
      this.MemberPanel.MouseLeave += new EventHandler(this.MemberPanel_MouseLeave);
      this.label7.AutoSize = true;
      this.label7.BackColor = System.Drawing.Color.Transparent;
      this.label7.Font = new Font("微軟正黑體", 10f);
      this.label7.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
      this.label7.Location = new System.Drawing.Point(36, 9);
      this.label7.Margin = new Padding(0);
      this.label7.Name = "label7";
      this.label7.Size = new Size(92, 18);
      this.label7.TabIndex = 35;
      this.label7.Text = "會員資料查詢";
      this.label7.Visible = false;
      this.label7.Click += new EventHandler(this.Member_Click);
      this.label7.MouseEnter += new EventHandler(this.MemberPanel_MouseEnter);
      this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
      this.pictureBox1.BackgroundImageLayout = ImageLayout.Stretch;
      this.pictureBox1.Image = (Image) Resources.People;
      this.pictureBox1.Location = new System.Drawing.Point(10, 5);
      this.pictureBox1.Margin = new Padding(0);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new Size(24, 24);
      this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
      this.pictureBox1.TabIndex = 34;
      this.pictureBox1.TabStop = false;
      this.pictureBox1.Visible = false;
      this.pictureBox1.Click += new EventHandler(this.Member_Click);
      this.pictureBox1.MouseEnter += new EventHandler(this.MemberPanel_MouseEnter);
      this.lbCertName.BackColor = System.Drawing.Color.Transparent;
      this.lbCertName.Font = new Font("微軟正黑體", 10f);
      this.lbCertName.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
      this.lbCertName.Location = new System.Drawing.Point(95, 11);
      this.lbCertName.Name = "lbCertName";
      this.lbCertName.Size = new Size(100, 23);
      this.lbCertName.TabIndex = 38;
      this.lbCertName.Text = "測試者";
      this.lbCertName.TextAlign = ContentAlignment.MiddleLeft;
      this.lbSignOut.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.lbSignOut.BackColor = System.Drawing.Color.Transparent;
      this.lbSignOut.Font = new Font("微軟正黑體", 10f);
      this.lbSignOut.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
      this.lbSignOut.Image = (Image) Resources.ButtonBackground_MouseLeave;
      this.lbSignOut.Location = new System.Drawing.Point(452, 188);
      this.lbSignOut.Name = "lbSignOut";
      this.lbSignOut.Size = new Size(73, 22);
      this.lbSignOut.TabIndex = 39;
      this.lbSignOut.Text = "登出";
      this.lbSignOut.TextAlign = ContentAlignment.MiddleCenter;
      this.lbSignOut.Click += new EventHandler(this.lbSignOut_Click);
      this.lbSignOut.MouseEnter += new EventHandler(this.lbSignOut_MouseEnter);
      this.lbSignOut.MouseLeave += new EventHandler(this.lbSignOut_MouseLeave);
      this.BackColor = System.Drawing.SystemColors.Control;
      this.BackgroundImage = (Image) Resources.SignBackground;
      this.BackgroundImageLayout = ImageLayout.Stretch;
      this.ClientSize = new Size(537, 221);
      this.ControlBox = false;
      this.Controls.Add((Control) this.lbSignOut);
      this.Controls.Add((Control) this.lbCertName);
      this.Controls.Add((Control) this.MemberPanel);
      this.Controls.Add((Control) this.lbCertType);
      this.Controls.Add((Control) this.lbCertValidDate);
      this.Controls.Add((Control) this.lbCertIssueDate);
      this.Controls.Add((Control) this.lbCertIssueUnit);
      this.Controls.Add((Control) this.lbCertID);
      this.Controls.Add((Control) this.label3);
      this.Controls.Add((Control) this.label6);
      this.Controls.Add((Control) this.label5);
      this.Controls.Add((Control) this.label4);
      this.Controls.Add((Control) this.label2);
      this.Controls.Add((Control) this.label1);
      this.DoubleBuffered = true;
      this.FormBorderStyle = FormBorderStyle.None;
      this.Name = "SignDetail";
      this.Opacity = 0.15;
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.Manual;
      this.Text = "SignDetail";
      this.TopMost = true;
      this.MemberPanel.ResumeLayout(false);
      this.MemberPanel.PerformLayout();
      ((ISupportInitialize) this.pictureBox1).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
