/*
 * Lists the imported cases still shown in the BoxIn table and passes the checked ones to
 * Validator.ReporterSent, either to sign and send them or to export counter-submission files to a
 * chosen folder. Each button sets a Case045.Global flag and then calls RunReporter. RunReporter
 * gathers the checked rows, shows the reporter modally and reloads the list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DalvaTec.DB;
using DalvaTec.Util;
using DalvaTec.Validator;

namespace TreeMenu
{
    /// <summary>
    /// 編輯匣：已匯入(BoxIn 顯示中)的案件；勾選案件後「簽章並送件」或「匯出臨櫃送件檔」(ReporterSent)
    /// </summary>
    public class BoxInForm : Form
    {
        internal CheckedListBox listCases;
        private Button btnSend;
        private Button btnExport;
        /// <summary>
        /// These rows back listCases: item i of the list is row i, and RunReporter relies on this
        /// to map checked indices back to InID and CaseNo.
        /// </summary>
        private DataTable m_Cases;

        public BoxInForm()
        {
            InitializeComponent();
            LoadCases();
        }

        /// <summary>
        /// 列出編輯匣中的案件(依匯入時間)
        /// </summary>
        private void LoadCases()
        {
            // The query orders by InTime ascending, so the oldest imports come first.
            m_Cases = DBUtility.QueryTable("SELECT InID, CaseNo, `file-reference-id`, `application-name`, InTime FROM BoxIn WHERE isShowIn = true ORDER BY InTime");
            listCases.Items.Clear();
            foreach (DataRow row in m_Cases.Rows)
            {
                listCases.Items.Add(string.Format("{0}　{1}　{2}　{3}", row["CaseNo"], row["file-reference-id"], row["application-name"], row["InTime"]));
            }
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            // The flag is set before the selection check, which happens inside RunReporter.
            Case045.Global.SetisExpSendF();
            RunReporter("送件", "");
        }

        /// <summary>
        /// 匯出臨櫃送件檔：選擇存放資料夾；電子申請服務無法連線時以離線狀態匯出
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog { Description = "請選擇臨櫃送件檔存放資料夾" })
            {
                // The selection is checked before the folder dialog, so the user is not asked for
                // a folder when nothing is checked.
                if (listCases.CheckedIndices.Count == 0)
                {
                    MessageBox.Show("請勾選要匯出的案件");
                    return;
                }
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                Case045.Global.SetisExpSendT();
                // A default DateTime from the server-time call counts as no connection, and the
                // export then runs offline.
                if (Util_Common.GetServerDateTime() == default(DateTime))
                {
                    Validator.Global.SetisOffLineT();
                }
                RunReporter("匯出", dialog.SelectedPath);
            }
        }

        /// <summary>
        /// 以勾選的案件開啟送件/匯出畫面，結束後重新列出編輯匣
        /// </summary>
        internal DialogResult RunReporter(string functionType, string zipPath)
        {
            List<string> inIDs = new List<string>();
            List<string> caseNos = new List<string>();
            foreach (int index in listCases.CheckedIndices)
            {
                // inIDs and caseNos are filled together, so position k in one list matches
                // position k in the other.
                inIDs.Add(m_Cases.Rows[index]["InID"].ToString());
                caseNos.Add(m_Cases.Rows[index]["CaseNo"].ToString());
            }
            if (inIDs.Count == 0)
            {
                MessageBox.Show("請勾選要" + functionType + "的案件");
                return DialogResult.None;
            }
            DialogResult result;
            using (Validator.ReporterSent reporter = new Validator.ReporterSent(inIDs, caseNos, functionType, zipPath))
            {
                result = reporter.ShowDialog(this);
            }
            // Reloading rebuilds the items, which clears the check marks and drops any case no
            // longer shown in BoxIn.
            LoadCases();
            return result;
        }

        private void InitializeComponent()
        {
            this.listCases = new CheckedListBox();
            this.btnSend = new Button();
            this.btnExport = new Button();
            this.SuspendLayout();
            this.listCases.CheckOnClick = true;
            this.listCases.Dock = DockStyle.Fill;
            this.listCases.Name = "listCases";
            this.btnSend.Dock = DockStyle.Bottom;
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new Size(784, 36);
            this.btnSend.Text = "簽章並送件";
            this.btnSend.Click += new EventHandler(this.btnSend_Click);
            this.btnExport.Dock = DockStyle.Bottom;
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new Size(784, 36);
            this.btnExport.Text = "匯出臨櫃送件檔";
            this.btnExport.Click += new EventHandler(this.btnExport_Click);
            this.ClientSize = new Size(784, 461);
            this.Controls.Add(this.listCases);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.btnExport);
            this.Font = new Font("微軟正黑體", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            this.Name = "BoxInForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "編輯匣";
            this.ResumeLayout(false);
        }
    }
}
