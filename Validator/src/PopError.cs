/*
 * Error prompt showing a message with Stop and Continue buttons, whose title and button texts take
 * the caller's action name when the form loads. Stop sets DialogResult to Cancel and Continue sets
 * it to OK. Toggling the checkbox raises ResumeNextChanged with its state, so the owner can apply
 * the same choice to later errors.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DalvaTec.Validator;


namespace Validator
{
    /// <summary>
    /// 匯入過程、匯入後之錯誤提示
    /// </summary>
    public class PopError : Form
    {
        #region events
        /// <summary>
        /// 錯誤一併略過選項-被改變事件 
        /// </summary>
        public event ResumeNextChangedEventHandler ResumeNextChanged;
        #endregion
        #region properties
        /// <summary>
        /// 動作類型
        /// </summary>
        private String m_functionType;
        #endregion


        
        /// <summary>
        /// 錯誤提示：視窗title、固定、停止...
        /// </summary>
        /// <param name="message">錯誤提示訊息</param>
        /// <param name="functionType">動作類型</param>
        public PopError(String message, String functionType)
        {
            InitializeComponent();

            this.txtMessage.Text = message;
            this.m_functionType = functionType;
           
        }

        private void PopError_Load(Object sender, EventArgs e)
        {
            // Runs on Load and replaces the designer's default texts with ones built from the
            // action name.
            this.Text = m_functionType + "錯誤提示";

            this.btnStop.Text = "停止" + m_functionType;
            this.btnContinue.Text = "繼續" + m_functionType;
           
        }
        private void onResumeNextChanged(Object sender, EventArgs e)
        {
            // The message is empty; only isResumeNext carries the checkbox state, and it is sent
            // on every check-state change.
            Args_ValidEvent args_ValidEvent = new Args_ValidEvent("");
            args_ValidEvent.isResumeNext = this.isErrorResumeNext.Checked;

            if (null != this.ResumeNextChanged)
            {
                this.ResumeNextChanged(this, args_ValidEvent);
            }
        }
        private void btnStop_Click(Object sender, EventArgs e)
        {
            // Setting DialogResult closes a form shown with ShowDialog; Esc does the same through
            // CancelButton, and Enter picks Continue through AcceptButton.
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnContinue_Click(Object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (null != components)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// ControlBox is turned off here, so the form has no title-bar close box and the two
        /// buttons end the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PopError));
            this.btnStop = new System.Windows.Forms.Button();
            this.btnContinue = new System.Windows.Forms.Button();
            this.isErrorResumeNext = new System.Windows.Forms.CheckBox();
            this.txtMessage = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btnStop
            // 
            this.btnStop.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnStop.Image = ((System.Drawing.Image)(resources.GetObject("btnStop.Image")));
            this.btnStop.Location = new System.Drawing.Point(29, 96);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(92, 25);
            this.btnStop.TabIndex = 0;
            this.btnStop.Text = "停止匯入";
            this.btnStop.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnStop.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnContinue
            // 
            this.btnContinue.Image = ((System.Drawing.Image)(resources.GetObject("btnContinue.Image")));
            this.btnContinue.Location = new System.Drawing.Point(137, 96);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(102, 25);
            this.btnContinue.TabIndex = 1;
            this.btnContinue.Text = "繼續匯入";
            this.btnContinue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnContinue.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnContinue.UseVisualStyleBackColor = true;
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // isErrorResumeNext
            // 
            this.isErrorResumeNext.AutoSize = true;
            this.isErrorResumeNext.Location = new System.Drawing.Point(257, 101);
            this.isErrorResumeNext.Name = "isErrorResumeNext";
            this.isErrorResumeNext.Size = new System.Drawing.Size(185, 16);
            this.isErrorResumeNext.TabIndex = 2;
            this.isErrorResumeNext.Text = "後續有錯誤是否一併套用略過?";
            this.isErrorResumeNext.UseVisualStyleBackColor = true;
            this.isErrorResumeNext.CheckStateChanged += new System.EventHandler(this.onResumeNextChanged);
            // 
            // txtMessage
            // 
            this.txtMessage.BackColor = System.Drawing.SystemColors.Control;
            this.txtMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtMessage.ForeColor = System.Drawing.Color.Red;
            this.txtMessage.Location = new System.Drawing.Point(29, 19);
            this.txtMessage.Margin = new System.Windows.Forms.Padding(10);
            this.txtMessage.Multiline = true;
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.Size = new System.Drawing.Size(428, 64);
            this.txtMessage.TabIndex = 4;
            // 
            // PopError
            // 
            this.AcceptButton = this.btnContinue;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnStop;
            this.ClientSize = new System.Drawing.Size(495, 142);
            this.ControlBox = false;
            this.Controls.Add(this.txtMessage);
            this.Controls.Add(this.isErrorResumeNext);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.btnStop);
            this.Name = "PopError";
            this.Text = "匯入錯誤提示";
            this.Load += new System.EventHandler(this.PopError_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #region Windows Form Designer Control

        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Button btnContinue;
        private CheckBox isErrorResumeNext;
        private System.Windows.Forms.TextBox txtMessage;
  
        #endregion


    }
}
