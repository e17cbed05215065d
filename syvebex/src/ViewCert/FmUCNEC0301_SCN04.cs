/*
 * Lets the user choose where the login certificate comes from. Each of the three buttons opens its
 * own modal dialog. When that dialog returns OK, its Signer is copied into this form and this
 * form's DialogResult is set to OK, which closes it so the caller can read Signer. Any other
 * result leaves this form open and Signer unchanged. Msg, if set before the form loads, replaces
 * the default prompt label.
 */
using System;
using System.Windows.Forms;
using DalvaTec;
using syvebex.s050.common.vo;

namespace ViewCert
{
    public partial class FmUCNEC0301_SCN04 : Form
    {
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
        /// Read only in the Load handler, so it must be set before the form is shown; an empty
        /// value keeps the designer's prompt text.
        /// </summary>
        public string Msg { get => msg; set => msg = value; }
        private string msg = string.Empty;

        public FmUCNEC0301_SCN04()
        {
            InitializeComponent();
        }

        private void FmUCNEC0301_SCN04_Load(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(msg))
            {
                lbMsg.Text = msg;
                lbMsg.Refresh();
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            using (FmUCNEC0301_SCN02 frm = new FmUCNEC0301_SCN02())
            {
                DialogResult dr = frm.ShowDialog();

                if (dr == DialogResult.OK)
                {
                    this.signer = frm.Signer;
                    this.DialogResult = dr;
                }
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            using (FmUCNEC0301_SCN01 frm = new FmUCNEC0301_SCN01())
            {
                DialogResult dr = frm.ShowDialog();

                if (dr == DialogResult.OK)
                {
                    this.signer = frm.Signer;
                    this.DialogResult = dr;
                }
            }
        }

        private void btnMobileLogin_Click(object sender, EventArgs e)
        {
            using (FmUCNEC0401_SCN01 frm = new FmUCNEC0401_SCN01())
            {
                DialogResult dr = frm.ShowDialog();

                if (dr == DialogResult.OK)
                {
                    this.signer = frm.Signer;
                    this.DialogResult = dr;
                }
            }
        }
    }
}
