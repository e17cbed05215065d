using System;
using System.Windows.Forms;
using log4net;
using SYVEBEX.Security;
using syvebex.s050.common.vo;

namespace ViewCert
{
    /// <summary>
    /// 軟體憑證登入: choose the certificate file (.pfx), type its PIN, log in through GPKILib.
    /// </summary>
    public partial class FmUCNEC0301_SCN02 : Form
    {
        private static readonly ILog _logger = LogManager.GetLogger("AppLogger");

        /// <summary>
        /// 領證者資訊
        /// </summary>
        public Signer Signer
        {
            get { return signer; }
            set { signer = value; }
        }

        private Signer signer;

        public FmUCNEC0301_SCN02()
        {
            InitializeComponent();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                tbPfxPath.Text = openFileDialog1.FileName;
            }
        }

        /// <summary>
        /// 登入: the signer becomes Signer.LoginSigner and joins Signer.SignerSet under its Id.
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            try
            {
                Signer tempsigner = GPKILib.LoginCheckPFX(tbPfxPath.Text.Trim(), tbPinCode.Text);
                this.Signer = tempsigner;
                Signer.LoginSigner = tempsigner;
                Signer.SignerSet[tempsigner.Id] = tempsigner;
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                _logger.Error("軟體憑證登入失敗!!\n" + ex.ToString());
                lbError.Text = "憑證登入失敗：" + ex.Message;
            }
        }
    }
}
