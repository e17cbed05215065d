namespace BoxDoc
{
    partial class FmUCNEC0903_SCN01
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel panelStep1;
        private System.Windows.Forms.Panel panelStep2;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Label label4;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Button btnUCNEC0901_SCN01;
        private System.Windows.Forms.Label lbMsg;

        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lbprogress;
        private System.Windows.Forms.Label lbfileCount;
        private System.Windows.Forms.Panel panel1;
        private Microsoft.Web.WebView2.WinForms.WebView2 webViewDetail;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel2;
        private Microsoft.Web.WebView2.WinForms.WebView2 webViewList;
        private System.Windows.Forms.WebBrowser webBrowser2;
        private System.Windows.Forms.WebBrowser webBrowser1;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelStep1 = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.lbprogress = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btnStop = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.panelStep2 = new System.Windows.Forms.Panel();
            this.lbfileCount = new System.Windows.Forms.Label();
            this.lbMsg = new System.Windows.Forms.Label();
            this.btnUCNEC0901_SCN01 = new System.Windows.Forms.Button();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.panel1 = new System.Windows.Forms.Panel();
            this.webViewDetail = new Microsoft.Web.WebView2.WinForms.WebView2();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.webViewList = new Microsoft.Web.WebView2.WinForms.WebView2();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.webBrowser2 = new System.Windows.Forms.WebBrowser();
            this.panelStep1.SuspendLayout();
            this.panelStep2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.webViewDetail)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.webViewList)).BeginInit();
            this.SuspendLayout();
            // 
            // panelStep1
            // 
            this.panelStep1.Controls.Add(this.label6);
            this.panelStep1.Controls.Add(this.lbprogress);
            this.panelStep1.Controls.Add(this.label4);
            this.panelStep1.Controls.Add(this.btnStop);
            this.panelStep1.Controls.Add(this.label3);
            this.panelStep1.Controls.Add(this.progressBar1);
            this.panelStep1.Location = new System.Drawing.Point(170, 470);
            this.panelStep1.Name = "panelStep1";
            this.panelStep1.Size = new System.Drawing.Size(614, 100);
            this.panelStep1.TabIndex = 1;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(498, 31);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(14, 12);
            this.label6.TabIndex = 7;
            this.label6.Text = "%";
            // 
            // lbprogress
            // 
            this.lbprogress.AutoSize = true;
            this.lbprogress.Location = new System.Drawing.Point(476, 31);
            this.lbprogress.Name = "lbprogress";
            this.lbprogress.Size = new System.Drawing.Size(11, 12);
            this.lbprogress.TabIndex = 6;
            this.lbprogress.Text = "0";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(397, 31);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 12);
            this.label4.TabIndex = 5;
            this.label4.Text = "預估完成比例";
            // 
            // btnStop
            // 
            this.btnStop.Image = global::BoxDoc.Properties.Resources.Stop;
            this.btnStop.Location = new System.Drawing.Point(179, 57);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(75, 26);
            this.btnStop.TabIndex = 4;
            this.btnStop.Text = "中斷";
            this.btnStop.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnStop.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 5);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 3;
            this.label3.Text = "下載進度";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(3, 20);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(386, 23);
            this.progressBar1.TabIndex = 0;
            // 
            // panelStep2
            // 
            this.panelStep2.Controls.Add(this.lbfileCount);
            this.panelStep2.Controls.Add(this.lbMsg);
            this.panelStep2.Controls.Add(this.btnUCNEC0901_SCN01);
            this.panelStep2.Location = new System.Drawing.Point(3, 470);
            this.panelStep2.Name = "panelStep2";
            this.panelStep2.Size = new System.Drawing.Size(525, 97);
            this.panelStep2.TabIndex = 2;
            // 
            // lbfileCount
            // 
            this.lbfileCount.AutoSize = true;
            this.lbfileCount.Location = new System.Drawing.Point(151, 16);
            this.lbfileCount.Name = "lbfileCount";
            this.lbfileCount.Size = new System.Drawing.Size(11, 12);
            this.lbfileCount.TabIndex = 8;
            this.lbfileCount.Text = "0";
            // 
            // lbMsg
            // 
            this.lbMsg.AutoSize = true;
            this.lbMsg.Location = new System.Drawing.Point(7, 16);
            this.lbMsg.Name = "lbMsg";
            this.lbMsg.Size = new System.Drawing.Size(149, 12);
            this.lbMsg.TabIndex = 7;
            this.lbMsg.Text = "下載完成，共下載檔案數：";
            // 
            // btnUCNEC0901_SCN01
            // 
            this.btnUCNEC0901_SCN01.Image = global::BoxDoc.Properties.Resources.Open;
            this.btnUCNEC0901_SCN01.Location = new System.Drawing.Point(315, 31);
            this.btnUCNEC0901_SCN01.Name = "btnUCNEC0901_SCN01";
            this.btnUCNEC0901_SCN01.Size = new System.Drawing.Size(106, 35);
            this.btnUCNEC0901_SCN01.TabIndex = 5;
            this.btnUCNEC0901_SCN01.Text = "完成下載";
            this.btnUCNEC0901_SCN01.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnUCNEC0901_SCN01.UseVisualStyleBackColor = true;
            this.btnUCNEC0901_SCN01.Click += new System.EventHandler(this.btnUCNEC0901_SCN01_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "文字檔 (*.txt)|*.txt";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.webBrowser2);
            this.panel1.Controls.Add(this.webViewDetail);
            this.panel1.Location = new System.Drawing.Point(395, 22);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(386, 442);
            this.panel1.TabIndex = 5;
            // 
            // webViewDetail
            // 
            this.webViewDetail.AllowExternalDrop = true;
            this.webViewDetail.CreationProperties = null;
            this.webViewDetail.DefaultBackgroundColor = System.Drawing.Color.White;
            this.webViewDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webViewDetail.Location = new System.Drawing.Point(0, 0);
            this.webViewDetail.Name = "webViewDetail";
            this.webViewDetail.Size = new System.Drawing.Size(386, 442);
            this.webViewDetail.TabIndex = 1;
            this.webViewDetail.ZoomFactor = 1D;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "下載清單摘要";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(395, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "下載詳細資料";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 4.282655F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 95.71735F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(784, 467);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.webBrowser1);
            this.panel2.Controls.Add(this.webViewList);
            this.panel2.Location = new System.Drawing.Point(3, 22);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(386, 442);
            this.panel2.TabIndex = 6;
            // 
            // webViewList
            // 
            this.webViewList.AllowExternalDrop = true;
            this.webViewList.CreationProperties = null;
            this.webViewList.DefaultBackgroundColor = System.Drawing.Color.White;
            this.webViewList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webViewList.Location = new System.Drawing.Point(0, 0);
            this.webViewList.Name = "webViewList";
            this.webViewList.Size = new System.Drawing.Size(386, 442);
            this.webViewList.TabIndex = 0;
            this.webViewList.ZoomFactor = 1D;
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(386, 442);
            this.webBrowser1.TabIndex = 1;
            this.webBrowser1.Visible = false;
            // 
            // webBrowser2
            // 
            this.webBrowser2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser2.Location = new System.Drawing.Point(0, 0);
            this.webBrowser2.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser2.Name = "webBrowser2";
            this.webBrowser2.Size = new System.Drawing.Size(386, 442);
            this.webBrowser2.TabIndex = 2;
            this.webBrowser2.Visible = false;
            // 
            // FmUCNEC0903_SCN01
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.panelStep2);
            this.Controls.Add(this.panelStep1);
            this.MaximumSize = new System.Drawing.Size(800, 600);
            this.Name = "FmUCNEC0903_SCN01";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "公文下載-下載未完成檔案";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FmUCNEC0903_SCN01_FormClosing);
            this.Load += new System.EventHandler(this.FmUCNEC0903_SCN01_Load);
            this.panelStep1.ResumeLayout(false);
            this.panelStep1.PerformLayout();
            this.panelStep2.ResumeLayout(false);
            this.panelStep2.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.webViewDetail)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.webViewList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
