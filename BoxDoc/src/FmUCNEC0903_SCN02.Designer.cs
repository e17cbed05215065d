namespace BoxDoc
{
    partial class FmUCNEC0903_SCN02
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lbCase;
        private System.Windows.Forms.Label lbError;
        private System.Windows.Forms.TextBox tbDownloadMsg;
        private System.Windows.Forms.Button btnRetry;
        private System.Windows.Forms.Button btnCancel;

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
            this.lbCase = new System.Windows.Forms.Label();
            this.lbError = new System.Windows.Forms.Label();
            this.tbDownloadMsg = new System.Windows.Forms.TextBox();
            this.btnRetry = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbCase
            // 
            this.lbCase.Location = new System.Drawing.Point(12, 9);
            this.lbCase.Name = "lbCase";
            this.lbCase.Size = new System.Drawing.Size(460, 20);
            this.lbCase.TabIndex = 0;
            // 
            // lbError
            // 
            this.lbError.ForeColor = System.Drawing.Color.Red;
            this.lbError.Location = new System.Drawing.Point(12, 32);
            this.lbError.Name = "lbError";
            this.lbError.Size = new System.Drawing.Size(460, 40);
            this.lbError.TabIndex = 1;
            // 
            // tbDownloadMsg
            // 
            this.tbDownloadMsg.Location = new System.Drawing.Point(12, 75);
            this.tbDownloadMsg.Multiline = true;
            this.tbDownloadMsg.Name = "tbDownloadMsg";
            this.tbDownloadMsg.ReadOnly = true;
            this.tbDownloadMsg.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbDownloadMsg.Size = new System.Drawing.Size(460, 200);
            this.tbDownloadMsg.TabIndex = 2;
            // 
            // btnRetry
            // 
            this.btnRetry.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.btnRetry.Location = new System.Drawing.Point(292, 285);
            this.btnRetry.Name = "btnRetry";
            this.btnRetry.Size = new System.Drawing.Size(85, 28);
            this.btnRetry.TabIndex = 3;
            this.btnRetry.Text = "重試";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(387, 285);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 28);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消";
            // 
            // FmUCNEC0903_SCN02
            // 
            this.AcceptButton = this.btnRetry;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(484, 325);
            this.Controls.Add(this.lbCase);
            this.Controls.Add(this.lbError);
            this.Controls.Add(this.tbDownloadMsg);
            this.Controls.Add(this.btnRetry);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FmUCNEC0903_SCN02";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "檔案下載失敗";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
