namespace DalvaTec
{
    partial class CheckNewsListForm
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
            this.Checklink = new System.Windows.Forms.LinkLabel();
            this.buttonyes = new System.Windows.Forms.Button();
            this.CKCancelShowNews = new System.Windows.Forms.CheckBox();
            this.MsgText = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // Checklink
            // 
            this.Checklink.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.Checklink.Font = new System.Drawing.Font("微軟正黑體", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Checklink.Location = new System.Drawing.Point(169, 76);
            this.Checklink.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.Checklink.Name = "Checklink";
            this.Checklink.Size = new System.Drawing.Size(122, 27);
            this.Checklink.TabIndex = 1;
            this.Checklink.TabStop = true;
            this.Checklink.Text = "查看更多資訊";
            this.Checklink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Checklink_LinkClicked);
            this.Checklink.MouseHover += new System.EventHandler(this.Checklink_MouseHover);
            // 
            // buttonyes
            // 
            this.buttonyes.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonyes.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonyes.Location = new System.Drawing.Point(179, 130);
            this.buttonyes.Margin = new System.Windows.Forms.Padding(5);
            this.buttonyes.MaximumSize = new System.Drawing.Size(88, 37);
            this.buttonyes.MinimumSize = new System.Drawing.Size(88, 37);
            this.buttonyes.Name = "buttonyes";
            this.buttonyes.Size = new System.Drawing.Size(88, 37);
            this.buttonyes.TabIndex = 8;
            this.buttonyes.Text = "確定";
            this.buttonyes.UseVisualStyleBackColor = true;
            this.buttonyes.Click += new System.EventHandler(this.buttonyes_Click);
            // 
            // CKCancelShowNews
            // 
            this.CKCancelShowNews.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.CKCancelShowNews.Location = new System.Drawing.Point(137, 102);
            this.CKCancelShowNews.MinimumSize = new System.Drawing.Size(172, 24);
            this.CKCancelShowNews.Name = "CKCancelShowNews";
            this.CKCancelShowNews.Size = new System.Drawing.Size(182, 24);
            this.CKCancelShowNews.TabIndex = 15;
            this.CKCancelShowNews.Text = "不再顯示此公告資訊";
            this.CKCancelShowNews.UseVisualStyleBackColor = true;
            // 
            // MsgText
            // 
            this.MsgText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MsgText.BackColor = System.Drawing.SystemColors.Control;
            this.MsgText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.MsgText.Location = new System.Drawing.Point(26, 12);
            this.MsgText.Name = "MsgText";
            this.MsgText.Size = new System.Drawing.Size(409, 61);
            this.MsgText.TabIndex = 16;
            this.MsgText.Text = "";
            // 
            // CheckNewsListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(464, 181);
            this.Controls.Add(this.MsgText);
            this.Controls.Add(this.CKCancelShowNews);
            this.Controls.Add(this.buttonyes);
            this.Controls.Add(this.Checklink);
            this.Font = new System.Drawing.Font("微軟正黑體", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.MinimumSize = new System.Drawing.Size(480, 220);
            this.Name = "CheckNewsListForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "智慧局公告訊息";
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.LinkLabel Checklink;
        private System.Windows.Forms.Button buttonyes;
        private System.Windows.Forms.CheckBox CKCancelShowNews;
        private System.Windows.Forms.RichTextBox MsgText;
    }
}
