using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Fees
{
    partial class CreditCardReview
    {
        /// <summary>
        /// 必要的設計器變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        /// 
        private void InitializeComponent(string creditcardSuccessKey)
        {
            this.webView2 = new Microsoft.Web.WebView2.WinForms.WebView2();
            this.SuspendLayout();
            // 
            // webView2
            // 
            this.webView2.Dock = DockStyle.Fill; // 將控件填充到窗體
            this.webView2.Location = new System.Drawing.Point(0, 0); // 調整位置
            this.webView2.Name = "webView2";
            this.webView2.TabIndex = 0;

            // 加載新的URL，並附加查詢參數
            webView2.Source = new Uri($@"{Properties.Settings.Default.HPPRequestURL}?KEY={creditcardSuccessKey}");

            this.webView2.NavigationCompleted += WebView2_NavigationCompleted;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.webView2);
            this.MaximizeBox = false;   // 移除標題欄的最大化按鈕
            this.MinimizeBox = false;   // 移除標題欄的最小化按鈕
            this.Name = "CreditCardReview";
            this.ShowIcon = false;  // 取消title的icon
            this.ShowInTaskbar = false; // 不在工作列顯示
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen; // 將窗體顯示在螢幕中央
            this.Text = "信用卡繳費";
            this.FormClosing += new FormClosingEventHandler(CreditCardReview_FormClosing);
            this.ResumeLayout(false);
            
        }

        #endregion

        private Microsoft.Web.WebView2.WinForms.WebView2 webView2;
    }
}
