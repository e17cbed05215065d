/*
 * Fills the certificate list from the card when the form loads, then on 登入 opens the card again,
 * logs in with the chosen certificate and the typed PIN, and closes the dialog with OK. Each step
 * opens its own PKCS11Box and closes it when done. On failure the error text comes from the box's
 * ErrorCode or from the exception message, and the dialog stays open for another try.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using log4net;
using syvebex.s050.common.util;
using syvebex.s050.common.vo;
using ViewCert.s050.common.util;

namespace ViewCert
{
    /// <summary>
    /// 卡片憑證登入: choose a certificate on the card in the reader, type the card's PIN, log in through PKCS11Box.
    /// </summary>
    public partial class FmUCNEC0301_SCN01 : Form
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
        /// <summary>
        /// Keys of the certificates, in the same order as cbCert's items. Both are filled in one
        /// loop, so the combo box's selected index picks the matching key at login.
        /// </summary>
        private List<string> labels = new List<string>();

        public FmUCNEC0301_SCN01()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 讀取卡片上之憑證 into the list.
        /// </summary>
        private void FmUCNEC0301_SCN01_Load(object sender, EventArgs e)
        {
            PKCS11Box box = new PKCS11Box();
            if (box.open(PKCS11Box.P11Library))
            {
                foreach (KeyValuePair<string, string> cert in box.getCertificates())
                {
                    labels.Add(cert.Key);
                    cbCert.Items.Add(cert.Value);
                }
            }
            // The box is closed whether or not open succeeded. An empty list, from a failed open
            // or from a card without certificates, leaves login disabled, so SelectedIndex is not
            // -1 when login runs.
            box.close();
            if (cbCert.Items.Count > 0)
            {
                cbCert.SelectedIndex = 0;
            }
            else
            {
                lbError.Text = "讀取卡片失敗：" + FSErrCode.getErrMsg(box.ErrorCode, 0);
                btnLogin.Enabled = false;
            }
        }

        /// <summary>
        /// 登入: the signer becomes Signer.LoginSigner and joins Signer.SignerSet under its Id.
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            PKCS11Box box = new PKCS11Box();
            try
            {
                Signer tempsigner = null;
                if (box.open(PKCS11Box.P11Library))
                {
                    tempsigner = box.login(labels[cbCert.SelectedIndex], tbPinCode.Text);
                }
                // Null covers both a failed open and a failed login; the finally block still
                // closes the box after this return.
                if (tempsigner == null)
                {
                    lbError.Text = "憑證登入失敗：" + FSErrCode.getErrMsg(box.ErrorCode, 0);
                    return;
                }
                this.Signer = tempsigner;
                Signer.LoginSigner = tempsigner;
                Signer.SignerSet[tempsigner.Id] = tempsigner;
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                _logger.Error("卡片憑證登入失敗!!\n" + ex.ToString());
                lbError.Text = "憑證登入失敗：" + ex.Message;
            }
            finally
            {
                box.close();
            }
        }
    }
}
