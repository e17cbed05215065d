/*
 * Both panels fill the whole bar and only one is visible at a time. A login dialog that succeeds
 * flips them, and clicking the name opens a detail popup placed under the bar.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ViewCert.Properties;
using syvebex.s050.common.vo;

namespace ViewCert
{
    /// <summary>
    /// 憑證登入列 of the main window. Logged out it shows SignInTypePanel (登入憑證, through FmUCNEC0301_SCN04);
    /// logged in, SignInformationPanel with the signer in lbSignName, whose click opens SignDetail (憑證資訊,
    /// 登出, 會員資料查詢). SignDetail finds these three controls by name.
    /// </summary>
    public class SignBar : UserControl
    {
        private Panel SignInTypePanel;
        private Button btnSignIn;
        private Panel SignInformationPanel;
        private Label lbSignName;

        public SignBar()
        {
            this.InitializeComponent();
        }

        private void btnSignIn_Click(object sender, EventArgs e)
        {
            using (FmUCNEC0301_SCN04 frm = new FmUCNEC0301_SCN04())
            {
                // The bar switches only when the dialog ends with OK and a login signer is set;
                // otherwise it stays logged out.
                if (frm.ShowDialog(this) == DialogResult.OK && Signer.LoginSigner != null)
                    this.ShowSigner();
            }
        }

        /// <summary>Shows Signer.LoginSigner as the signer.</summary>
        public void ShowSigner()
        {
            // Requires Signer.LoginSigner to be set, since its Name is read.
            this.lbSignName.Text = "簽章人:" + Signer.LoginSigner.Name;
            this.SignInformationPanel.Visible = true;
            this.SignInTypePanel.Visible = false;
        }

        private void lbSignName_Click(object sender, EventArgs e)
        {
            SignDetail signDetail = new SignDetail(this, Signer.LoginSigner);
            // Aligns the popup's right edge with the bar's and its top with the bar's bottom. For
            // a 560-wide, 30-high bar and a popup 200 wide, this is (360, 30) in bar coordinates.
            signDetail.Location = this.PointToScreen(new Point(this.Width - signDetail.Width, this.Height));
            signDetail.Show(this.FindForm());
        }

        private void InitializeComponent()
        {
            this.SignInTypePanel = new Panel();
            this.btnSignIn = new Button();
            this.SignInformationPanel = new Panel();
            this.lbSignName = new Label();
            this.SignInTypePanel.SuspendLayout();
            this.SignInformationPanel.SuspendLayout();
            this.SuspendLayout();
            this.btnSignIn.AutoSize = true;
            this.btnSignIn.Dock = DockStyle.Right;
            this.btnSignIn.Image = (Image) Resources.certificate;
            this.btnSignIn.Name = "btnSignIn";
            this.btnSignIn.Text = "登入憑證";
            this.btnSignIn.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnSignIn.UseVisualStyleBackColor = true;
            this.btnSignIn.Click += new EventHandler(this.btnSignIn_Click);
            this.SignInTypePanel.Controls.Add((Control) this.btnSignIn);
            this.SignInTypePanel.Dock = DockStyle.Fill;
            this.SignInTypePanel.Name = "SignInTypePanel";
            this.lbSignName.Cursor = Cursors.Hand;
            this.lbSignName.Dock = DockStyle.Right;
            this.lbSignName.Font = new Font("微軟正黑體", 10f);
            this.lbSignName.Name = "lbSignName";
            this.lbSignName.Size = new Size(260, 30);
            this.lbSignName.TextAlign = ContentAlignment.MiddleRight;
            this.lbSignName.Click += new EventHandler(this.lbSignName_Click);
            this.SignInformationPanel.Controls.Add((Control) this.lbSignName);
            this.SignInformationPanel.Dock = DockStyle.Fill;
            this.SignInformationPanel.Name = "SignInformationPanel";
            this.SignInformationPanel.Visible = false;
            this.Controls.Add((Control) this.SignInformationPanel);
            this.Controls.Add((Control) this.SignInTypePanel);
            this.Name = "SignBar";
            this.Size = new Size(560, 30);
            this.SignInTypePanel.ResumeLayout(false);
            this.SignInTypePanel.PerformLayout();
            this.SignInformationPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
