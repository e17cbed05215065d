/*
 * Adds the document-download and case-review entries to the menu tree and registers their screens
 * in menuActions under the same node names.
 */
using System.Windows.Forms;

namespace TreeMenu
{
    public partial class HelpForm
    {
        /// <summary>
        /// 公文下載(未完成檔案)、案件收發文(收文 / 發文)
        /// </summary>
        private void AddDocFunctions()
        {
            treeMenu.Nodes.Add("BoxDoc", "公文下載(未完成檔案)");
            TreeNode caseReview = treeMenu.Nodes.Add("CaseReview", "案件收發文");
            caseReview.Nodes.Add("RdcDoc", "收文");
            caseReview.Nodes.Add("IssueDoc", "發文");
            // These keys must match the node names added above, because OpenFunction looks up each
            // action by node name.
            menuActions["BoxDoc"] = () => { using (var form = new BoxDoc.FmUCNEC0903_SCN01()) form.ShowDialog(this); };
            menuActions["RdcDoc"] = () => OpenCaseReview("收文");
            menuActions["IssueDoc"] = () => OpenCaseReview("發文");
        }

        /// <summary>
        /// 案件收發文：輸入申請案號，開啟該案的收文或發文清單
        /// </summary>
        private void OpenCaseReview(string dataType)
        {
            if (!CheckLogin())
            {
                return;
            }
            string caseNo = Microsoft.VisualBasic.Interaction.InputBox("申請案號", dataType + "查詢", "").Trim();
            // InputBox returns an empty string when cancelled, so both cancel and a blank entry
            // end here.
            if (caseNo.Length == 0)
            {
                return;
            }
            // The entered number serves as both DocNo and ApplNo.
            using (var form = new CaseReview.FmCaseReview1002_SCN01 { DataType = dataType, DocNo = caseNo, ApplNo = caseNo })
            {
                form.ShowDialog(this);
            }
        }
    }
}
