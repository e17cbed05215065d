namespace FeesReview
{
    partial class UC045_F04_01_SC03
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC045_F04_01_SC03));
            this.pnlTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.webViewDetail = new Microsoft.Web.WebView2.WinForms.WebView2();
            this.panel2 = new System.Windows.Forms.Panel();
            this.webViewList = new Microsoft.Web.WebView2.WinForms.WebView2();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.pnlStep = new System.Windows.Forms.Panel();
            this.lbprogress = new System.Windows.Forms.Label();
            this.btnStop = new System.Windows.Forms.Button();
            this.lbfileCount2 = new System.Windows.Forms.Label();
            this.lbfileCount1 = new System.Windows.Forms.Label();
            this.lbMsg2 = new System.Windows.Forms.Label();
            this.lbMsg1 = new System.Windows.Forms.Label();
            this.lbfileCount = new System.Windows.Forms.Label();
            this.lbMsg = new System.Windows.Forms.Label();
            this.btnGetToFail = new System.Windows.Forms.Button();
            this.btnUCNEC0901_SCN01 = new System.Windows.Forms.Button();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.webBrowser2 = new System.Windows.Forms.WebBrowser();
            this.pnlTableLayout.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.webViewDetail)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.webViewList)).BeginInit();
            this.pnlStep.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTableLayout
            // 
            this.pnlTableLayout.ColumnCount = 2;
            this.pnlTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlTableLayout.Controls.Add(this.label1, 0, 0);
            this.pnlTableLayout.Controls.Add(this.label2, 1, 0);
            this.pnlTableLayout.Controls.Add(this.panel1, 1, 1);
            this.pnlTableLayout.Controls.Add(this.panel2, 0, 1);
            this.pnlTableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTableLayout.Location = new System.Drawing.Point(0, 0);
            this.pnlTableLayout.Name = "pnlTableLayout";
            this.pnlTableLayout.RowCount = 2;
            this.pnlTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 6.224066F));
            this.pnlTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 93.77593F));
            this.pnlTableLayout.Size = new System.Drawing.Size(782, 386);
            this.pnlTableLayout.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 4);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 4, 3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "下載清單摘要";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(395, 4);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 4, 3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "下載詳細資料";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.webBrowser2);
            this.panel1.Controls.Add(this.webViewDetail);
            this.panel1.Location = new System.Drawing.Point(394, 27);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(385, 356);
            this.panel1.TabIndex = 16;
            // 
            // webViewDetail
            // 
            this.webViewDetail.AllowExternalDrop = true;
            this.webViewDetail.BackColor = System.Drawing.Color.White;
            this.webViewDetail.CreationProperties = null;
            this.webViewDetail.DefaultBackgroundColor = System.Drawing.Color.White;
            this.webViewDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webViewDetail.Location = new System.Drawing.Point(0, 0);
            this.webViewDetail.Name = "webViewDetail";
            this.webViewDetail.Size = new System.Drawing.Size(385, 356);
            this.webViewDetail.TabIndex = 15;
            this.webViewDetail.ZoomFactor = 1D;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.webBrowser1);
            this.panel2.Controls.Add(this.webViewList);
            this.panel2.Location = new System.Drawing.Point(3, 27);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(385, 356);
            this.panel2.TabIndex = 17;
            // 
            // webViewList
            // 
            this.webViewList.AllowExternalDrop = true;
            this.webViewList.CreationProperties = null;
            this.webViewList.DefaultBackgroundColor = System.Drawing.Color.White;
            this.webViewList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webViewList.Location = new System.Drawing.Point(0, 0);
            this.webViewList.Name = "webViewList";
            this.webViewList.Size = new System.Drawing.Size(385, 356);
            this.webViewList.TabIndex = 0;
            this.webViewList.ZoomFactor = 1D;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(188, 8);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(380, 23);
            this.progressBar1.TabIndex = 0;
            // 
            // pnlStep
            // 
            this.pnlStep.Controls.Add(this.lbprogress);
            this.pnlStep.Controls.Add(this.btnStop);
            this.pnlStep.Controls.Add(this.lbfileCount2);
            this.pnlStep.Controls.Add(this.progressBar1);
            this.pnlStep.Controls.Add(this.lbfileCount1);
            this.pnlStep.Controls.Add(this.lbMsg2);
            this.pnlStep.Controls.Add(this.lbMsg1);
            this.pnlStep.Controls.Add(this.lbfileCount);
            this.pnlStep.Controls.Add(this.lbMsg);
            this.pnlStep.Controls.Add(this.btnGetToFail);
            this.pnlStep.Controls.Add(this.btnUCNEC0901_SCN01);
            this.pnlStep.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlStep.Location = new System.Drawing.Point(0, 386);
            this.pnlStep.Name = "pnlStep";
            this.pnlStep.Size = new System.Drawing.Size(782, 75);
            this.pnlStep.TabIndex = 2;
            // 
            // lbprogress
            // 
            this.lbprogress.AutoSize = true;
            this.lbprogress.Location = new System.Drawing.Point(582, 14);
            this.lbprogress.Name = "lbprogress";
            this.lbprogress.Size = new System.Drawing.Size(23, 12);
            this.lbprogress.TabIndex = 14;
            this.lbprogress.Text = "   %";
            // 
            // btnStop
            // 
            this.btnStop.Image = Fees.Properties.Resources.Stop;
            this.btnStop.Location = new System.Drawing.Point(350, 35);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(69, 37);
            this.btnStop.TabIndex = 13;
            this.btnStop.Text = " 中斷";
            this.btnStop.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click_1);
            // 
            // lbfileCount2
            // 
            this.lbfileCount2.AutoSize = true;
            this.lbfileCount2.Location = new System.Drawing.Point(50, 55);
            this.lbfileCount2.Name = "lbfileCount2";
            this.lbfileCount2.Size = new System.Drawing.Size(11, 12);
            this.lbfileCount2.TabIndex = 12;
            this.lbfileCount2.Text = "0";
            this.lbfileCount2.Click += new System.EventHandler(this.lbfileCount2_Click);
            // 
            // lbfileCount1
            // 
            this.lbfileCount1.AutoSize = true;
            this.lbfileCount1.Location = new System.Drawing.Point(50, 35);
            this.lbfileCount1.Name = "lbfileCount1";
            this.lbfileCount1.Size = new System.Drawing.Size(11, 12);
            this.lbfileCount1.TabIndex = 11;
            this.lbfileCount1.Text = "0";
            // 
            // lbMsg2
            // 
            this.lbMsg2.AutoSize = true;
            this.lbMsg2.Location = new System.Drawing.Point(10, 55);
            this.lbMsg2.Name = "lbMsg2";
            this.lbMsg2.Size = new System.Drawing.Size(41, 12);
            this.lbMsg2.TabIndex = 10;
            this.lbMsg2.Text = "失敗：";
            // 
            // lbMsg1
            // 
            this.lbMsg1.AutoSize = true;
            this.lbMsg1.Location = new System.Drawing.Point(10, 35);
            this.lbMsg1.Name = "lbMsg1";
            this.lbMsg1.Size = new System.Drawing.Size(41, 12);
            this.lbMsg1.TabIndex = 9;
            this.lbMsg1.Text = "成功：";
            // 
            // lbfileCount
            // 
            this.lbfileCount.AutoSize = true;
            this.lbfileCount.Location = new System.Drawing.Point(90, 15);
            this.lbfileCount.Name = "lbfileCount";
            this.lbfileCount.Size = new System.Drawing.Size(11, 12);
            this.lbfileCount.TabIndex = 8;
            this.lbfileCount.Text = "0";
            // 
            // lbMsg
            // 
            this.lbMsg.AutoSize = true;
            this.lbMsg.Location = new System.Drawing.Point(10, 15);
            this.lbMsg.Name = "lbMsg";
            this.lbMsg.Size = new System.Drawing.Size(77, 12);
            this.lbMsg.TabIndex = 7;
            this.lbMsg.Text = "下載檔案數：";
            // 
            // btnGetToFail
            // 
            this.btnGetToFail.Image = Fees.Properties.Resources.Error;
            this.btnGetToFail.Location = new System.Drawing.Point(372, 35);
            this.btnGetToFail.Name = "btnGetToFail";
            this.btnGetToFail.Size = new System.Drawing.Size(69, 37);
            this.btnGetToFail.TabIndex = 6;
            this.btnGetToFail.Text = "關閉";
            this.btnGetToFail.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnGetToFail.UseVisualStyleBackColor = true;
            this.btnGetToFail.Visible = false;
            this.btnGetToFail.Click += new System.EventHandler(this.btnGetToFail_Click);
            // 
            // btnUCNEC0901_SCN01
            // 
            this.btnUCNEC0901_SCN01.Image = Fees.Properties.Resources.OK;
            this.btnUCNEC0901_SCN01.Location = new System.Drawing.Point(660, 35);
            this.btnUCNEC0901_SCN01.Name = "btnUCNEC0901_SCN01";
            this.btnUCNEC0901_SCN01.Size = new System.Drawing.Size(102, 33);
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
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(385, 356);
            this.webBrowser1.TabIndex = 1;
            this.webBrowser1.Visible = false;
            // 
            // webBrowser2
            // 
            this.webBrowser2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser2.Location = new System.Drawing.Point(0, 0);
            this.webBrowser2.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser2.Name = "webBrowser2";
            this.webBrowser2.Size = new System.Drawing.Size(385, 356);
            this.webBrowser2.TabIndex = 16;
            this.webBrowser2.Visible = false;
            // 
            // UC045_F04_01_SC03
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(782, 461);
            this.Controls.Add(this.pnlTableLayout);
            this.Controls.Add(this.pnlStep);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(800, 597);
            this.Name = "UC045_F04_01_SC03";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "電子收據下載-重新下載電子收據檔案";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UC045_F04_01_SC03_FormClosing);
            this.Load += new System.EventHandler(this.UC045_F04_01_SC03_Load);
            this.pnlTableLayout.ResumeLayout(false);
            this.pnlTableLayout.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.webViewDetail)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.webViewList)).EndInit();
            this.pnlStep.ResumeLayout(false);
            this.pnlStep.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TableLayoutPanel pnlTableLayout;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel pnlStep;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Button btnGetToFail;
        private System.Windows.Forms.Button btnUCNEC0901_SCN01;
        private System.Windows.Forms.Label lbMsg;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Label lbfileCount;
        private System.Windows.Forms.Label lbfileCount2;
        private System.Windows.Forms.Label lbfileCount1;
        private System.Windows.Forms.Label lbMsg2;
        private System.Windows.Forms.Label lbMsg1;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Label lbprogress;
        private Microsoft.Web.WebView2.WinForms.WebView2 webViewDetail;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private Microsoft.Web.WebView2.WinForms.WebView2 webViewList;
        private System.Windows.Forms.WebBrowser webBrowser2;
        private System.Windows.Forms.WebBrowser webBrowser1;
    }
}
