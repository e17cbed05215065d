using System;
using System.Windows.Forms;
using syvebex.s050.common.vo;

namespace ViewCert
{
    /// <summary>
    /// 卡片憑證登入. The card library is not part of this build yet: the screen says so and returns Cancel.
    /// </summary>
    public class FmUCNEC0301_SCN01 : Form
    {
        /// <summary>
        /// 領證者資訊
        /// </summary>
        public Signer Signer { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            MessageBox.Show("未安裝卡片憑證元件(讀卡機程式庫)，請改用軟體憑證或行動自然人憑證登入。", "卡片憑證");
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
