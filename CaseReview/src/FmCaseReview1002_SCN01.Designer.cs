namespace CaseReview
{
    partial class FmCaseReview1002_SCN01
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lbAPPLY_CASE_NO = new System.Windows.Forms.Label();
            this.lbRDC_DATE_TIME = new System.Windows.Forms.Label();
            this.lbRDC_DOC_ID = new System.Windows.Forms.Label();
            this.lbCASE_CHI_NAME = new System.Windows.Forms.Label();
            this.lbCASE_REASON = new System.Windows.Forms.Label();
            this.btnUCNEC1002_SCN01 = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.gvFILE_TYPE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gvFILE_NAME = new System.Windows.Forms.DataGridViewLinkColumn();
            this.gvOBJECT_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gvRDC_DOC_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gvID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "申請案號";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "案由";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(207, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "收/發文文號";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 34);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 3;
            this.label4.Text = "案件名稱";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(398, 11);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 4;
            this.label5.Text = "收文日期";
            // 
            // lbAPPLY_CASE_NO
            // 
            this.lbAPPLY_CASE_NO.AutoSize = true;
            this.lbAPPLY_CASE_NO.Location = new System.Drawing.Point(71, 11);
            this.lbAPPLY_CASE_NO.Name = "lbAPPLY_CASE_NO";
            this.lbAPPLY_CASE_NO.Size = new System.Drawing.Size(53, 12);
            this.lbAPPLY_CASE_NO.TabIndex = 5;
            this.lbAPPLY_CASE_NO.Text = "申請案號";
            // 
            // lbRDC_DATE_TIME
            // 
            this.lbRDC_DATE_TIME.AutoSize = true;
            this.lbRDC_DATE_TIME.Location = new System.Drawing.Point(457, 11);
            this.lbRDC_DATE_TIME.Name = "lbRDC_DATE_TIME";
            this.lbRDC_DATE_TIME.Size = new System.Drawing.Size(68, 12);
            this.lbRDC_DATE_TIME.TabIndex = 6;
            this.lbRDC_DATE_TIME.Text = "收/發文日期";
            // 
            // lbRDC_DOC_ID
            // 
            this.lbRDC_DOC_ID.AutoSize = true;
            this.lbRDC_DOC_ID.Location = new System.Drawing.Point(277, 11);
            this.lbRDC_DOC_ID.Name = "lbRDC_DOC_ID";
            this.lbRDC_DOC_ID.Size = new System.Drawing.Size(53, 12);
            this.lbRDC_DOC_ID.TabIndex = 7;
            this.lbRDC_DOC_ID.Text = "收文文號";
            // 
            // lbCASE_CHI_NAME
            // 
            this.lbCASE_CHI_NAME.AutoSize = true;
            this.lbCASE_CHI_NAME.Location = new System.Drawing.Point(71, 34);
            this.lbCASE_CHI_NAME.Name = "lbCASE_CHI_NAME";
            this.lbCASE_CHI_NAME.Size = new System.Drawing.Size(53, 12);
            this.lbCASE_CHI_NAME.TabIndex = 8;
            this.lbCASE_CHI_NAME.Text = "案件名稱";
            // 
            // lbCASE_REASON
            // 
            this.lbCASE_REASON.AutoSize = true;
            this.lbCASE_REASON.Location = new System.Drawing.Point(71, 58);
            this.lbCASE_REASON.Name = "lbCASE_REASON";
            this.lbCASE_REASON.Size = new System.Drawing.Size(29, 12);
            this.lbCASE_REASON.TabIndex = 9;
            this.lbCASE_REASON.Text = "案由";
            // 
            // btnUCNEC1002_SCN01
            // 
            this.btnUCNEC1002_SCN01.Image = global::CaseReview.Properties.Resources.Open_icon;
            this.btnUCNEC1002_SCN01.Location = new System.Drawing.Point(500, 47);
            this.btnUCNEC1002_SCN01.Name = "btnUCNEC1002_SCN01";
            this.btnUCNEC1002_SCN01.Size = new System.Drawing.Size(72, 36);
            this.btnUCNEC1002_SCN01.TabIndex = 10;
            this.btnUCNEC1002_SCN01.Text = "返回";
            this.btnUCNEC1002_SCN01.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnUCNEC1002_SCN01.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnUCNEC1002_SCN01.UseVisualStyleBackColor = true;
            this.btnUCNEC1002_SCN01.Click += new System.EventHandler(this.btnUCNEC1002_SCN01_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(214)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(159)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView1.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dataGridView1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.gvFILE_TYPE,
            this.gvFILE_NAME,
            this.gvOBJECT_ID,
            this.gvRDC_DOC_ID,
            this.gvID});
            this.dataGridView1.GridColor = System.Drawing.SystemColors.ButtonFace;
            this.dataGridView1.Location = new System.Drawing.Point(12, 89);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 24;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(560, 261);
            this.dataGridView1.TabIndex = 11;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // 
            // gvFILE_TYPE
            // 
            this.gvFILE_TYPE.DataPropertyName = "FILE_TYPE";
            this.gvFILE_TYPE.HeaderText = "類別";
            this.gvFILE_TYPE.Name = "gvFILE_TYPE";
            this.gvFILE_TYPE.ReadOnly = true;
            // 
            // gvFILE_NAME
            // 
            this.gvFILE_NAME.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.gvFILE_NAME.DataPropertyName = "FILE_NAME";
            this.gvFILE_NAME.HeaderText = "檔名";
            this.gvFILE_NAME.Name = "gvFILE_NAME";
            this.gvFILE_NAME.ReadOnly = true;
            this.gvFILE_NAME.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.gvFILE_NAME.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // gvOBJECT_ID
            // 
            this.gvOBJECT_ID.DataPropertyName = "OBJECT_ID";
            this.gvOBJECT_ID.HeaderText = "OBJECT_ID";
            this.gvOBJECT_ID.Name = "gvOBJECT_ID";
            this.gvOBJECT_ID.ReadOnly = true;
            this.gvOBJECT_ID.Visible = false;
            // 
            // gvRDC_DOC_ID
            // 
            this.gvRDC_DOC_ID.DataPropertyName = "DOC_NO";
            this.gvRDC_DOC_ID.HeaderText = "RDC_DOC_ID";
            this.gvRDC_DOC_ID.Name = "gvRDC_DOC_ID";
            this.gvRDC_DOC_ID.ReadOnly = true;
            this.gvRDC_DOC_ID.Visible = false;
            // 
            // gvID
            // 
            this.gvID.DataPropertyName = "ID";
            this.gvID.HeaderText = "ID";
            this.gvID.Name = "gvID";
            this.gvID.ReadOnly = true;
            this.gvID.Visible = false;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            // 
            // FmCaseReview1002_SCN01
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 362);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.btnUCNEC1002_SCN01);
            this.Controls.Add(this.lbCASE_REASON);
            this.Controls.Add(this.lbCASE_CHI_NAME);
            this.Controls.Add(this.lbRDC_DOC_ID);
            this.Controls.Add(this.lbRDC_DATE_TIME);
            this.Controls.Add(this.lbAPPLY_CASE_NO);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.MaximumSize = new System.Drawing.Size(600, 400);
            this.Name = "FmCaseReview1002_SCN01";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "收/發文資訊";
            this.Load += new System.EventHandler(this.FmUCNEC1002_SCN03_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lbAPPLY_CASE_NO;
        private System.Windows.Forms.Label lbRDC_DATE_TIME;
        private System.Windows.Forms.Label lbRDC_DOC_ID;
        private System.Windows.Forms.Label lbCASE_CHI_NAME;
        private System.Windows.Forms.Label lbCASE_REASON;
        private System.Windows.Forms.Button btnUCNEC1002_SCN01;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn gvTYPE_NAME;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private System.Windows.Forms.DataGridViewLinkColumn dataGridViewLinkColumn1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.DataGridViewTextBoxColumn gvFILE_TYPE;
        private System.Windows.Forms.DataGridViewLinkColumn gvFILE_NAME;
        private System.Windows.Forms.DataGridViewTextBoxColumn gvOBJECT_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn gvRDC_DOC_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn gvID;
    }
}
