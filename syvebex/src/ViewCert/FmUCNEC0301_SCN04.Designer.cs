namespace ViewCert
{
    partial class FmUCNEC0301_SCN04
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

        private void InitializeComponent()
        {
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.lbMsg = new System.Windows.Forms.Label();
            this.btnMobileLogin = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Image = global::ViewCert.Properties.Resources.software;
            this.button1.Location = new System.Drawing.Point(285, 22);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(110, 31);
            this.button1.TabIndex = 0;
            this.button1.Text = "軟體憑證";
            this.button1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Image = global::ViewCert.Properties.Resources.card;
            this.button2.Location = new System.Drawing.Point(169, 22);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(110, 31);
            this.button2.TabIndex = 1;
            this.button2.Text = "卡片憑證";
            this.button2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // lbMsg
            // 
            this.lbMsg.AutoSize = true;
            this.lbMsg.Location = new System.Drawing.Point(22, 7);
            this.lbMsg.Name = "lbMsg";
            this.lbMsg.Size = new System.Drawing.Size(89, 12);
            this.lbMsg.TabIndex = 2;
            this.lbMsg.Text = "請選擇登入憑證";
            // 
            // btnMobileLogin
            // 
            this.btnMobileLogin.AutoSize = true;
            this.btnMobileLogin.Image = global::ViewCert.Properties.Resources.certificate;
            this.btnMobileLogin.Location = new System.Drawing.Point(24, 22);
            this.btnMobileLogin.Name = "btnMobileLogin";
            this.btnMobileLogin.Size = new System.Drawing.Size(139, 31);
            this.btnMobileLogin.TabIndex = 3;
            this.btnMobileLogin.Text = "行動自然人憑證登入";
            this.btnMobileLogin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnMobileLogin.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnMobileLogin.UseVisualStyleBackColor = true;
            this.btnMobileLogin.Click += new System.EventHandler(this.btnMobileLogin_Click);
            // 
            // FmUCNEC0301_SCN04
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(419, 59);
            this.Controls.Add(this.btnMobileLogin);
            this.Controls.Add(this.lbMsg);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Name = "FmUCNEC0301_SCN04";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "讀取憑證";
            this.Load += new System.EventHandler(this.FmUCNEC0301_SCN04_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label lbMsg;
        private System.Windows.Forms.Button btnMobileLogin;
    }
}
