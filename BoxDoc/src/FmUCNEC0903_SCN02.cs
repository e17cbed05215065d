/*
 * A failed-download dialog: CaseMsg, ErrorMsg and DownloadMsg pass text to and from its labels and
 * read-only box, and the caller reads DialogResult, where Retry comes from Retry or Enter and
 * Cancel from Cancel or Esc.
 */
using System;
using System.Windows.Forms;

namespace BoxDoc
{
    /// <summary>
    /// 檔案下載失敗：顯示案件、錯誤訊息與下載紀錄，由使用者選擇重試(Retry)或取消(Cancel)
    /// </summary>
    public partial class FmUCNEC0903_SCN02 : Form
    {
        public FmUCNEC0903_SCN02()
        {
            InitializeComponent();
        }

        public string CaseMsg
        {
            get { return lbCase.Text; }
            set { lbCase.Text = value; }
        }

        public string ErrorMsg
        {
            get { return lbError.Text; }
            set { lbError.Text = value; }
        }

        public string DownloadMsg
        {
            get { return tbDownloadMsg.Text; }
            set { tbDownloadMsg.Text = value; }
        }
    }
}
