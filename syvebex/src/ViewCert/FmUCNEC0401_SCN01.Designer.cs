namespace ViewCert
{
    partial class FmUCNEC0401_SCN01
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FmUCNEC0401_SCN01));
            this.label1 = new System.Windows.Forms.Label();
            this.tb_IdInput = new System.Windows.Forms.TextBox();
            this.btnGetQr = new System.Windows.Forms.Button();
            this.picturebox_QrCode = new System.Windows.Forms.PictureBox();
            this.btn_ReGetQr = new System.Windows.Forms.Button();
            this.lb_PS = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picturebox_QrCode)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微軟正黑體", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 26);
            this.label1.TabIndex = 0;
            this.label1.Text = "ID：";
            // 
            // tb_IdInput
            // 
            this.tb_IdInput.Font = new System.Drawing.Font("微軟正黑體", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tb_IdInput.Location = new System.Drawing.Point(73, 15);
            this.tb_IdInput.Name = "tb_IdInput";
            this.tb_IdInput.Size = new System.Drawing.Size(137, 29);
            this.tb_IdInput.TabIndex = 1;
            // 
            // btnGetQr
            // 
            this.btnGetQr.Font = new System.Drawing.Font("微軟正黑體", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.btnGetQr.Location = new System.Drawing.Point(216, 15);
            this.btnGetQr.Name = "btnGetQr";
            this.btnGetQr.Size = new System.Drawing.Size(107, 29);
            this.btnGetQr.TabIndex = 2;
            this.btnGetQr.Text = "取QRcode";
            this.btnGetQr.UseVisualStyleBackColor = true;
            this.btnGetQr.Click += new System.EventHandler(this.btnGetQr_Click);
            // 
            // picturebox_QrCode
            // 
            this.picturebox_QrCode.Location = new System.Drawing.Point(23, 63);
            this.picturebox_QrCode.Name = "picturebox_QrCode";
            this.picturebox_QrCode.Size = new System.Drawing.Size(300, 300);
            this.picturebox_QrCode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picturebox_QrCode.TabIndex = 3;
            this.picturebox_QrCode.TabStop = false;
            // 
            // btn_ReGetQr
            // 
            this.btn_ReGetQr.Font = new System.Drawing.Font("微軟正黑體", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.btn_ReGetQr.Location = new System.Drawing.Point(96, 396);
            this.btn_ReGetQr.Name = "btn_ReGetQr";
            this.btn_ReGetQr.Size = new System.Drawing.Size(151, 29);
            this.btn_ReGetQr.TabIndex = 9;
            this.btn_ReGetQr.Text = "重新取得QRcode";
            this.btn_ReGetQr.UseVisualStyleBackColor = true;
            this.btn_ReGetQr.Visible = false;
            this.btn_ReGetQr.Click += new System.EventHandler(this.btn_ReGetQr_Click);
            // 
            // lb_PS
            // 
            this.lb_PS.AutoSize = true;
            this.lb_PS.Font = new System.Drawing.Font("微軟正黑體", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.lb_PS.ForeColor = System.Drawing.Color.Red;
            this.lb_PS.Location = new System.Drawing.Point(10, 369);
            this.lb_PS.Name = "lb_PS";
            this.lb_PS.Size = new System.Drawing.Size(323, 20);
            this.lb_PS.TabIndex = 10;
            this.lb_PS.Text = "如驗證碼已過期，請點選\"重新取得QRcode\"";
            this.lb_PS.Visible = false;
            // 
            // FmUCNEC0401_SCN01
            // 
            this.AcceptButton = this.btnGetQr;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(345, 440);
            this.Controls.Add(this.lb_PS);
            this.Controls.Add(this.btn_ReGetQr);
            this.Controls.Add(this.picturebox_QrCode);
            this.Controls.Add(this.btnGetQr);
            this.Controls.Add(this.tb_IdInput);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FmUCNEC0401_SCN01";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "行動自然人憑證登入";
            ((System.ComponentModel.ISupportInitialize)(this.picturebox_QrCode)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tb_IdInput;
        private System.Windows.Forms.Button btnGetQr;
        private System.Windows.Forms.PictureBox picturebox_QrCode;
        private System.Windows.Forms.Button btn_ReGetQr;
        private System.Windows.Forms.Label lb_PS;
    }
}
