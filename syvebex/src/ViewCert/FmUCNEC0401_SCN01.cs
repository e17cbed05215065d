/*
 * Runs a login by mobile certificate. The trimmed 10-character ID is posted to a ticket service,
 * the last ticket returned is exchanged for a QR code image, and a push request for the same ID
 * adds more tickets; all of them collect in _sp_ticket. A 5-second timer then posts every
 * collected ticket to a result service until the first value returned is non-empty or a 120-second
 * timer stops polling. On success the member name is fetched by ID, a Signer is built and
 * registered, and DialogResult OK closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using DalvaTec;
using syvebex.s050.common.vo;
using syvebex.s050.common.util;
using log4net;
using System.Timers;

namespace ViewCert
{
    public partial class FmUCNEC0401_SCN01 : Form
    {
        private static readonly ILog _logger = LogManager.GetLogger("AppLogger");

        public event DalvaTec.Validator.ValidErrorEventHandler validError;

        private syvebex.s050.common.vo.Signer signer;

        /// <summary>
        /// 領證者資訊
        /// </summary>
        public Signer Signer
        {
            get { return signer; }
            set { signer = value; }
        }

        /// <summary>
        /// Endpoints are read from application settings when the form is created; the name lookup
        /// URL gets the ID appended as is.
        /// </summary>
        private string API_POST_ATH_01_Get_sp_ticket = Properties.Settings.Default.API_POST_ATH_01_Get_sp_ticket;
        private string API_POST_ATH_01_Get_QRCode = Properties.Settings.Default.API_POST_ATH_01_Get_QRCode;
        private string API_POST_ATH_02_SelectValidResults = Properties.Settings.Default.API_POST_ATH_02_SelectValidResults;
        private string API_POST_ATH_03_PushValid = Properties.Settings.Default.API_POST_ATH_03_PushValid;
        private string API_GET_S020_SelectName = Properties.Settings.Default.API_GET_S020_SelectName;
        private string _UserId = "";
        /// <summary>
        /// Every value parsed from the ticket and push replies of the current attempt, in arrival
        /// order; each poll sends all of them.
        /// </summary>
        private List<string> _sp_ticket = new List<string>();
        /// <summary>
        /// First value of the latest poll reply; a non-empty value means the signature arrived.
        /// </summary>
        private string _SignData = "";
        private System.Timers.Timer timer_5sec = new System.Timers.Timer(5000);
        /// <summary>
        /// Limit for the whole attempt; its handler turns both timers off on its first tick, so
        /// polling lasts at most 120 seconds.
        /// </summary>
        private System.Timers.Timer timer_120sec = new System.Timers.Timer(120000);
        /// <summary>
        /// Cleared when the ticket or push request fails, which stops btnGetQr_Click from starting
        /// the poll; reset at each new attempt.
        /// </summary>
        private bool IsCanCheckATH02 = true;

        public FmUCNEC0401_SCN01()
        {
            InitializeComponent();

            // SynchronizingObject raises Elapsed on the form's thread, so the handlers can update
            // controls and DialogResult; AutoReset repeats the poll every 5 seconds until it is
            // disabled.
            timer_5sec.Elapsed += new System.Timers.ElapsedEventHandler(POST_ATH_02);
            timer_5sec.AutoReset = true;
            timer_5sec.SynchronizingObject = this;

            timer_120sec.Elapsed += new System.Timers.ElapsedEventHandler(UseTimer_120sec_ElapsedEventArgs);
            timer_120sec.AutoReset = true;
            timer_120sec.SynchronizingObject = this;

            ResetValidState();
        }

        /// <summary>
        /// Prepares a fresh attempt: polling is allowed again, tickets from any earlier attempt are
        /// dropped so they are not sent, and both timers are stopped.
        /// </summary>
        private void ResetValidState()
        {
            IsCanCheckATH02 = true;
            _sp_ticket.Clear();
            timer_5sec.Enabled = false;
            timer_120sec.Enabled = false;
            Control.CheckForIllegalCrossThreadCalls = false;
        }

        private void btnGetQr_Click(object sender, EventArgs e)
        {
            _UserId = tb_IdInput.Text.Trim();
            // The ID must be exactly 10 characters after trimming; otherwise only an error dialog
            // is shown and nothing is reset or sent.
            if (_UserId.Length != 10)
            {
                ErrorWin2 errorWin2 = new ErrorWin2("ER27070003");
                errorWin2.changeLink("ID規則錯誤");
                errorWin2.ShowDialog();
                return;
            }
            ResetValidState();
            try
            {
                // A failed QR request throws, so the push request is skipped. Each failure has
                // already shown its error and cleared IsCanCheckATH02 before rethrowing, and the
                // empty catch absorbs the exception.
                POST_ATH_01(_UserId);
                POST_ATH_03(_UserId);
            }
            catch (Exception)
            {
            }

            if (IsCanCheckATH02)
            {
                UseTimer_5sec(true);
                UseTimer_120sec(true);
            }
        }

        private void btn_ReGetQr_Click(object sender, EventArgs e)
        {
            // Repeats the whole attempt with the current ID text, discarding old tickets and
            // fetching a new QR code.
            btnGetQr_Click(sender, e);
        }

        /// <summary>
        /// On success shows the retry button and the expiry hint; on failure shows an error, logs
        /// it and throws an exception with message NewErrorMessage to the caller.
        /// </summary>
        private void POST_ATH_01(string UserId)
        {
            try
            {
                string QRCode_sp_ticket = "";
                Get_QRCode_sp_ticket(UserId, ref QRCode_sp_ticket);
                Get_QRCode(QRCode_sp_ticket);
                btn_ReGetQr.Visible = true;
                lb_PS.Visible = true;
            }
            catch (Exception ex)
            {
                IsCanCheckATH02 = false;
                ErrorWin2 errorWin2 = new ErrorWin2("ER27070001", "取QRcode");
                errorWin2.changeLink("內政部行動自然人憑證");
                errorWin2.ShowDialog();
                _logger.Error("取得QRcode過程發生錯誤!!\n" + ex.ToString());
                throw new Exception("NewErrorMessage");
            }
        }

        /// <summary>
        /// Every parsed reply value is added to _sp_ticket, and QRCode_sp_ticket ends up holding
        /// the last one.
        /// </summary>
        private void Get_QRCode_sp_ticket(string UserId, ref string QRCode_sp_ticket)
        {
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(API_POST_ATH_01_Get_sp_ticket);
            httpWebRequest.Method = "POST";
            httpWebRequest.ContentType = "application/json";
            string json = "{\"idNo\":\"" + UserId + "\"}";
            byte[] bytes = Encoding.UTF8.GetBytes(json);
            using (Stream stream = httpWebRequest.GetRequestStream())
            {
                stream.Write(bytes, 0, bytes.Length);
            }
            using (WebResponse webResponse = httpWebRequest.GetResponse())
            {
                StreamReader streamReader = new StreamReader(webResponse.GetResponseStream(), Encoding.UTF8);
                string result = streamReader.ReadToEnd();
                foreach (string str in json_split_sp_ticket(result))
                {
                    _sp_ticket.Add(str);
                    QRCode_sp_ticket = str;
                }
            }
        }

        /// <summary>
        /// The whole reply body is decoded as an image and shown in the zoomed picture box.
        /// </summary>
        private void Get_QRCode(string QRCode_sp_ticket)
        {
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(API_POST_ATH_01_Get_QRCode);
            httpWebRequest.Method = "POST";
            httpWebRequest.ContentType = "application/json";
            string json = "{\"spTicket\":\"" + QRCode_sp_ticket + "\"}";
            byte[] bytes = Encoding.UTF8.GetBytes(json);
            using (Stream stream = httpWebRequest.GetRequestStream())
            {
                stream.Write(bytes, 0, bytes.Length);
            }
            using (WebResponse webResponse = httpWebRequest.GetResponse())
            {
                Stream stream = webResponse.GetResponseStream();
                Image image = Image.FromStream(stream);
                this.picturebox_QrCode.Image = image;
            }
        }

        /// <summary>
        /// Appends the push reply's parsed values after those of the ticket request; fails the same
        /// way as POST_ATH_01.
        /// </summary>
        private void POST_ATH_03(string UserId)
        {
            try
            {
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(API_POST_ATH_03_PushValid);
                httpWebRequest.Method = "POST";
                httpWebRequest.ContentType = "application/json";
                string json = "{\"idNo\":\"" + UserId + "\"}";
                byte[] bytes = Encoding.UTF8.GetBytes(json);
                using (Stream stream = httpWebRequest.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                }
                using (WebResponse webResponse = httpWebRequest.GetResponse())
                {
                    StreamReader streamReader = new StreamReader(webResponse.GetResponseStream(), Encoding.UTF8);
                    string result = streamReader.ReadToEnd();
                    foreach (string str in json_split_sp_ticket(result))
                    {
                        _sp_ticket.Add(str);
                    }
                }
            }
            catch (Exception ex)
            {
                IsCanCheckATH02 = false;
                ErrorWin2 errorWin2 = new ErrorWin2("ER27070001", "推播過程");
                errorWin2.changeLink("內政部行動自然人憑證");
                errorWin2.ShowDialog();
                _logger.Error("推播過程發生錯誤!!\n" + ex.ToString());
                throw new Exception("NewErrorMessage");
            }
        }

        /// <summary>
        /// Reads a flat JSON object by hand: strips the outer braces, splits on commas and keeps
        /// the text after each piece's last inner quote, so {"a":"x1","b":""} gives x1 and an empty
        /// string. Field names are dropped, so callers depend on field order.
        /// </summary>
        private List<string> json_split_sp_ticket(string response_json)
        {
            List<string> _sp_ticket = new List<string>();
            response_json = response_json.TrimStart('{').TrimEnd('}');
            string[] sp_ticket = response_json.Split(',');
            foreach (string ticket in sp_ticket)
            {
                string temp = ticket;
                // Without this case the piece "b":"" would lose its trailing quotes and yield ":"
                // instead of an empty string.
                if (temp.EndsWith("\"\""))
                {
                    _sp_ticket.Add("");
                    continue;
                }
                temp = temp.TrimEnd('\"');
                temp = temp.Substring(temp.LastIndexOf('\"') + 1);
                _sp_ticket.Add(temp);
            }
            return _sp_ticket;
        }

        /// <summary>
        /// Runs on each 5-second tick: posts all tickets and takes the first parsed reply value as
        /// the signature. A non-empty value stops both timers, saves the signer and sets
        /// DialogResult OK, which closes the modal form; an empty value waits for the next tick.
        /// </summary>
        private void POST_ATH_02(object sender, ElapsedEventArgs e)
        {
            try
            {
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(API_POST_ATH_02_SelectValidResults);
                httpWebRequest.Method = "POST";
                httpWebRequest.ContentType = "application/json";
                string json = MakeUp_ATH_02_request_json();
                byte[] bytes = Encoding.UTF8.GetBytes(json);
                using (Stream stream = httpWebRequest.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                }
                using (WebResponse webResponse = httpWebRequest.GetResponse())
                {
                    using (StreamReader streamReader = new StreamReader(webResponse.GetResponseStream(), Encoding.UTF8))
                    {
                        string result = streamReader.ReadToEnd();
                        _SignData = json_split_sp_ticket(result)[0];
                    }
                }
                if (_SignData != "")
                {
                    // SaveSigner throws only after a failed name lookup, which returns here with
                    // polling stopped and the form still open; other errors are shown inside
                    // SaveSigner, and the form still closes with OK.
                    try
                    {
                        UseTimer_5sec(false);
                        UseTimer_120sec(false);
                        SaveSigner();
                        this.DialogResult = DialogResult.OK;
                    }
                    catch
                    {
                        return;
                    }
                    //在此關閉所有使用行動自然人憑證登入中相關使用的時序
                }
            }
            catch (Exception ex)
            {
                // Any request or parse failure, including having no tickets to send, ends polling
                // before the error is shown.
                UseTimer_5sec(false);
                UseTimer_120sec(false);
                ErrorWin2 errorWin2 = new ErrorWin2("ER27070004");
                errorWin2.changeLink("查詢行動驗證過程發生錯誤");
                errorWin2.ShowDialog();
                _logger.Error("查詢行動驗證過程發生錯誤!!" + ex.ToString());
            }
        }

        /// <summary>
        /// 控制 "5秒/POST_ATH_02(單次查詢行動驗證結果)" timer
        /// </summary>
        /// <param name="action"></param>
        private void UseTimer_5sec(bool action)
        {
            timer_5sec.Enabled = action;
        }

        /// <summary>
        /// 控制 "120秒/關閉5秒timer" timer
        /// </summary>
        /// <param name="action"></param>
        private void UseTimer_120sec(bool action)
        {
            timer_120sec.Enabled = action;
        }

        private void UseTimer_120sec_ElapsedEventArgs(object sender, ElapsedEventArgs e)
        {
            timer_120sec.Enabled = false;
            timer_5sec.Enabled = false;
        }

        /// <summary>
        /// Numbers the tickets from 1 in list order: [t1, t2] becomes
        /// {"spTicket1":"t1","spTicket2":"t2"}. With no tickets it throws, which the poll handles
        /// as a failure.
        /// </summary>
        private string MakeUp_ATH_02_request_json()
        {
            string json = "";
            int counter = 1;
            foreach (string ticket in _sp_ticket)
            {
                json += $"\"spTicket{counter}\":\"{ticket}\",";
                counter++;
            }
            json = json.TrimEnd(',');
            if (json == "")
                throw new Exception("");
            return "{" + json + "}";
        }

        /// <summary>
        /// 存入signer
        /// </summary>
        private void SaveSigner()
        {
            // The name is fetched first, so a failed lookup leaves Signer, the static LoginSigner
            // and SignerSet untouched, and its NewErrorMessage is rethrown as a plain exception;
            // any other error is logged and shown in a message box. The user ID serves as id,
            // certId and the SignerSet key.
            try
            {
                PKCS11Box box = new PKCS11Box();
                syvebex.s050.common.vo.Signer tempsigner = new syvebex.s050.common.vo.Signer();
                tempsigner.signature = _SignData;
                tempsigner.id = _UserId;
                tempsigner.certId = _UserId;
                tempsigner.name = GET_selectName();
                tempsigner.certTypeName = "行動自然人憑證";
                tempsigner.serialNumber = "moica";
                this.Signer = tempsigner;
                syvebex.s050.common.vo.Signer.LoginSigner = tempsigner;
                syvebex.s050.common.vo.Signer.SignerSet.Add(this.Signer.certId, this.Signer);
            }
            catch (Exception ex)
            {
                if (ex.Message.Equals("NewErrorMessage"))
                {
                    throw new Exception();
                }
                _logger.Error(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Looks the member up by appending the ID to the URL. A reply containing Result=1 counts
        /// as failure; otherwise the name is the text from after FullNameCH= (11 characters) to the
        /// next '|', so FullNameCH=ABC|Mail=x gives ABC. Failures inside the try, such as a missing
        /// field or a network error, show the registration error and become NewErrorMessage; an
        /// empty ID throws before the try and is reported by SaveSigner.
        /// </summary>
        private string GET_selectName()
        {
            string Name = "";
            if (_UserId.Equals(""))
            {
                throw new Exception("ID為空值，取人名資料無法執行");
            }
            try
            {
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(API_GET_S020_SelectName + _UserId);
                httpWebRequest.Method = "GET";
                using (WebResponse webResponse = httpWebRequest.GetResponse())
                {
                    using (StreamReader streamReader = new StreamReader(webResponse.GetResponseStream(), Encoding.UTF8))
                    {
                        string result = streamReader.ReadToEnd();
                        if (result.Contains("Result=1"))
                        {
                            throw new Exception("查詢會員資料姓名發生錯誤!!");
                        }
                        Name = result.Substring(result.IndexOf("FullNameCH=") + 11, result.IndexOf("|", result.IndexOf("FullNameCH=")) - result.IndexOf("FullNameCH=") - 11);
                    }
                }
            }
            catch(Exception ex)
            {
                ErrorWin2 errorWin2 = new ErrorWin2("ER27070002");
                errorWin2.changeLink("e網通入口網站");
                errorWin2.ShowDialog();
                _logger.Error("申請人/代理人尚未註冊e網通會員，請先至e網通入口網站完成會員註冊。" + ex.ToString());
                throw new Exception("NewErrorMessage");
            }
            return Name;
        }

        private void CreateQrCode(string QrCode_Url)
        {
        }
    }
}
