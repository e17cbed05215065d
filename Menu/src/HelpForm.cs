/*
 * The window Program runs: a menu tree plus a login bar. Each node's name is its key in the
 * menuActions dictionary. The partial-class files add their own nodes and actions from the
 * constructor. A click looks up the clicked node's action, runs it, and then refreshes the node
 * counts. CheckLogin is the shared gate that shows the certificate login when no signer is logged
 * in. CheckUpdateStatus turns the progress code in UpdateRecord.xml into text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DalvaTec.Util;
using syvebex.s050.common.vo;
using ViewCert;

namespace TreeMenu
{
    /// <summary>
    /// E-SET 主畫面：功能樹狀選單(節點名稱依 Util_Common.FunctionID / Util_Comm_function)
    /// </summary>
    public partial class HelpForm : Form
    {
        /// <summary>
        /// 功能節點(TreeNode.Name)與其開啟的畫面；每個畫面加入選單時於此登記一筆
        /// </summary>
        internal readonly Dictionary<string, Action> menuActions = new Dictionary<string, Action>();

        /// <summary>
        /// 憑證登入列(登入憑證 / 簽章人)
        /// </summary>
        private readonly SignBar signBar = new SignBar { Dock = DockStyle.Fill };

        public HelpForm()
        {
            // This must run first, because the Add*Functions calls look up and append to nodes
            // that InitializeComponent creates. Nodes.Add appends, so the root order ends as the
            // designer's four nodes, then ElecIssue, BoxDoc and CaseReview.
            InitializeComponent();
            panelLogin.Controls.Add(signBar);
            AddFeeFunctions();
            AddIssueSignFunctions();
            menuActions["Valid"] = () => { using (var form = new Validator.FolderSelecter("檢核")) form.ShowDialog(this); };
            menuActions["BoxIn"] = () => { using (var form = new Validator.FolderSelecter("匯入")) form.ShowDialog(this); };
            AddDocFunctions();
            menuActions["SendBox"] = () => { using (var form = new BoxInForm()) form.ShowDialog(this); };
        }

        private void HelpForm_Load(object sender, EventArgs e)
        {
            treeMenu.ExpandAll();
            Util_Comm_function.RefreshTreeViewCount(treeMenu, (int)Util_Common.FunctionID.ALL);
        }

        private void treeMenu_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            OpenFunction(e.Node.Name);
        }

        /// <summary>
        /// 開啟節點的畫面，關閉後刷新各節點筆數
        /// </summary>
        internal void OpenFunction(string nodeName)
        {
            Action openScreen;
            // Parent nodes such as Fee or CaseReview have no action, so clicking them does
            // nothing.
            if (menuActions.TryGetValue(nodeName, out openScreen))
            {
                openScreen();
                // The actions shown here open modal dialogs, so the counts refresh only after the
                // screen closes.
                Util_Comm_function.RefreshTreeViewCount(treeMenu, (int)Util_Common.FunctionID.ALL);
            }
        }

        /// <summary>
        /// 需登入者的畫面開啟前：未登入時顯示與登入列相同的憑證登入(FmUCNEC0301_SCN04)，登入後登入列顯示簽章人；回傳是否已登入
        /// </summary>
        private bool CheckLogin()
        {
            if (Signer.LoginSigner == null)
            {
                using (FmUCNEC0301_SCN04 login = new FmUCNEC0301_SCN04())
                {
                    // The return value depends on LoginSigner afterwards, not on the dialog
                    // result. The bar updates only when the dialog returns OK and a signer is set.
                    if (login.ShowDialog(this) == DialogResult.OK && Signer.LoginSigner != null)
                    {
                        signBar.ShowSigner();
                    }
                }
            }
            return Signer.LoginSigner != null;
        }

        /// <summary>
        /// 讀取 Config\UpdateRecord.xml 的更新狀態代碼(FLOW)，回傳其說明
        /// </summary>
        public static string CheckUpdateStatus()
        {
            // The code stays "00" when the file or the FLOW element is missing. A code with no
            // matching case, such as "35", is returned unchanged.
            string isRunning = "00";
            string updateStatusXml = Util_Common._s045Path + "Config\\UpdateRecord.xml";
            if (File.Exists(updateStatusXml))
            {
                XmlDocument updateDoc = new XmlDocument();
                updateDoc.Load(updateStatusXml);
                if (updateDoc.SelectNodes("//FLOW").Count > 0)
                {
                    isRunning = updateDoc.SelectSingleNode("//FLOW").InnerText;
                }
            }
            switch (isRunning)
            {
                case "00": return "未更新";
                case "10": return "已開啟更新程式";
                case "20": return "下載更新檔中";
                case "30": return "更新檔下載完成";
                case "40": return "更新檔比對成功";
                case "50": return "解壓縮更新檔中";
                case "60": return "更新檔已覆蓋";
                case "70": return "更新完成";
                default: return isRunning;
            }
        }
    }
}
