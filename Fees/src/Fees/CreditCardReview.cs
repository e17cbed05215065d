/*
 * Hosts a payment page in a WebView2 control and decides, after each finished navigation, whether
 * the dialog may close. The key and message sit in static fields that outlive any one dialog; the
 * constructor fills them and builds the page address from the key. Each completion maps the stored
 * message to a success or failure word, and reaching the configured authorized or cancelled
 * address sets DialogResult after five seconds. Closing early asks for confirmation.
 */
using Microsoft.Web.WebView2.WinForms; // 需要先安裝套件
using System.Threading.Tasks;
using System;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;

namespace Fees
{
    public partial class CreditCardReview : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set true only when the authorized address loads; FormClosing reads it to decide whether
        /// to show the confirm prompt.
        /// </summary>
        public bool exeCompleted = false;
        private static string _creditcardSuccessKey = "";
        private static string _creditcardSuccessMsg = "";


        public CreditCardReview(string creditcardSuccessKey,string creditcardSuccessMsg )
        {
            // A non-empty key passed in replaces the static key; with an empty one, a new dialog
            // reuses a key left by an earlier one until clearKeyText empties it.
            if (!string.IsNullOrEmpty(creditcardSuccessKey)) {
                _creditcardSuccessKey = creditcardSuccessKey;
                _creditcardSuccessMsg = creditcardSuccessMsg;
            }
            InitializeComponent(_creditcardSuccessKey);
        }


        /// <summary>
        /// The three checks run in order on every completion, so on the authorized address the
        /// first block sets exeCompleted false and the second sets it back to true.
        /// </summary>
        private async void WebView2_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            if (e.IsSuccess)
            {
                this.exeCompleted = false;
                try
                {
                    string result;
                    result = await ExecuteJavaScriptAsync(_creditcardSuccessMsg);
                    if (result.Equals("成功", StringComparison.CurrentCultureIgnoreCase))
                    {
                        clearKeyText(); // 成功時把KEY值清掉
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Error executing JavaScript:" + ex.Message);
                }
            }

            // 已授權
            if (webView2.Source.ToString() == Properties.Settings.Default.EATMReceiverURL + "?id=1%26fromSys%3dNEW045")
            {
                // The address must match the configured URL plus this exact percent-encoded query,
                // since the test is plain string equality.
                this.exeCompleted = true;

                string result;
                result = await ExecuteJavaScriptAsync(_creditcardSuccessMsg);
                if (result.Equals("成功", StringComparison.CurrentCultureIgnoreCase))
                {
                    await Task.Delay(5000); // 等五秒自動關閉
                    this.DialogResult = DialogResult.OK;
                    clearKeyText();
                }
            }

            // 已取消
            if (webView2.Source.ToString() == Properties.Settings.Default.EATMReceiverURL + "?id=0%26fromSys%3dNEW045")
            {
                // Cancellation leaves exeCompleted false, so any later close of this dialog still
                // shows the confirm prompt.
                this.exeCompleted = false;
                string result;
                result = await ExecuteJavaScriptAsync(_creditcardSuccessMsg);
                if (result.Equals("失敗", StringComparison.CurrentCultureIgnoreCase))
                {
                    await Task.Delay(5000); // 等五秒自動關閉

                    this.DialogResult = DialogResult.OK;
                    clearKeyText();
                }
            }
        }

        /// <summary>
        /// Runs no script: returns "成功" only when the message is exactly "成功", otherwise "失敗", and
        /// its finally block empties the stored key on every call.
        /// </summary>
        private async Task<string> ExecuteJavaScriptAsync(string creditcardSuccessMsg)
        {

            try
            {
                // 在后台线程中执行相应的操作
                return await Task.Run(() =>
                {
                    return creditcardSuccessMsg == "成功" ? "成功" : "失敗";
                });
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error executing script: " + ex.Message);
                return "處理失敗"; // 或者根据需要返回其他消息

            }
            finally
            {
                // 無論是否有錯誤發生，都會執行的代碼
                clearKeyText();
            }

        }


        private void CreditCardReview_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!this.exeCompleted) 
            {
                if (MessageBox.Show(this, "操作未完成，確認關閉??", "操作未完成，確認關閉??", System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.Cancel)
                {
                    // Choosing Cancel keeps the dialog open but still empties the stored key.
                    e.Cancel = true; // 取消關閉
                    clearKeyText();
                }
            }
        }

        private static void clearKeyText()
        {
            _creditcardSuccessKey = "";
        }
    }
}
