namespace TreeMenu
{
    partial class HelpForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("電子收據");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("歷史區");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("規費", new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2});
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("檢核");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("匯入");
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("編輯匣");
            this.panelLogin = new System.Windows.Forms.Panel();
            this.treeMenu = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // panelLogin
            // 
            this.panelLogin.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLogin.Location = new System.Drawing.Point(0, 0);
            this.panelLogin.Name = "panelLogin";
            this.panelLogin.Size = new System.Drawing.Size(784, 48);
            this.panelLogin.TabIndex = 0;
            // 
            // treeMenu
            // 
            this.treeMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeMenu.Location = new System.Drawing.Point(0, 48);
            this.treeMenu.Name = "treeMenu";
            treeNode1.Name = "ElecRecDL";
            treeNode1.Text = "電子收據";
            treeNode2.Name = "Move2Old";
            treeNode2.Text = "歷史區";
            treeNode3.Name = "Fee";
            treeNode3.Text = "規費";
            treeNode4.Name = "Valid";
            treeNode4.Text = "檢核";
            treeNode5.Name = "BoxIn";
            treeNode5.Text = "匯入";
            treeNode6.Name = "SendBox";
            treeNode6.Text = "編輯匣";
            this.treeMenu.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode4,
            treeNode5,
            treeNode6,
            treeNode3});
            this.treeMenu.Size = new System.Drawing.Size(784, 513);
            this.treeMenu.TabIndex = 1;
            this.treeMenu.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeMenu_NodeMouseClick);
            // 
            // HelpForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.treeMenu);
            this.Controls.Add(this.panelLogin);
            this.Font = new System.Drawing.Font("微軟正黑體", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Name = "HelpForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "E-SET";
            this.Load += new System.EventHandler(this.HelpForm_Load);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// 憑證登入列(ViewCert)的位置
        /// </summary>
        private System.Windows.Forms.Panel panelLogin;
        internal System.Windows.Forms.TreeView treeMenu;
    }
}
