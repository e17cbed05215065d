/*
 * Asks the user whether to install an update and, once they agree, moves a file-based update flow
 * forward. The current stage is the FLOW text in a status XML under the S045 root. RoCheckUpdate
 * branches on that stage: getStatusOfUpdate and toUnzipFile pass control to UpdateFolder.DoUpdate
 * once every zip named in the items XML is on disk, and otherwise reset the stage to 00. When the
 * stage ends at 00, initStatusUpdateFlow sets it to 10 and starts the update with the XML given to
 * the constructor. A running ClientUpdaterCheck process blocks a new start.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Media;
using System.Xml;
using System.Xml.XPath;
using TreeMenu;
using DalvaTec.Util;

namespace Menu
{
    public class UpdateForm : System.Windows.Forms.Form
    {
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger("AppLogger");
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.LinkLabel updatelink;
        private System.Windows.Forms.Button buttonyes;
        private System.Windows.Forms.Button buttonno;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Read from the user-scoped environment variable. Every path below is plain concatenation,
        /// so the value must end in a backslash; if the variable is unset, the null concatenates as
        /// empty and the paths become relative.
        /// </summary>
        private string s045Root = Environment.GetEnvironmentVariable("S045", EnvironmentVariableTarget.User);
        //2021-10-14 依現行生成更新更新XML檔理位置，變更取值位置
        private string UpdateStatusXml = "";
        private string UpdateItemXml = "";
        private string UpdateXml = "";
        /// <summary>
        /// The passed XML is stored untouched and only used when a fresh flow is started from stage
        /// 00.
        /// </summary>
        public UpdateForm(string updateXml)
        {    
            UpdateStatusXml = s045Root + "Config\\UpdateRecord.xml";
            UpdateItemXml = s045Root + "UpdateZip\\Html2Pdf-update-items.xml";
            UpdateXml = updateXml;
            InitializeComponent();          
        }
        private void UpdateForm_Load(object sender, EventArgs e)
        {
          
        }
 
        private void updatelink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("https://www.ip-office.example/tw/cp-60-574870-4a835-1.html");
        }
        private void buttonno_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
        }
        /// <summary>
        /// A new ToolTip is created on every hover and shown for 4500 ms, offset from the link's
        /// position. It shows the same address that LinkClicked opens.
        /// </summary>
        private void updatelink_MouseHover(object sender, EventArgs e)
        {
            ToolTip T1 = new System.Windows.Forms.ToolTip();
            Point l = updatelink.Location;
            string s = "https://www.ip-office.example/tw/cp-60-574870-4a835-1.html";
            T1.ToolTipTitle = "連結網址：";
            T1.Show(s, this, l.X + 72,l.Y + 50, 4500);
        }

        private void UpdateForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing without an answer counts as "NO". The caller of ShowDialog disposes the form.
            if (this.DialogResult == DialogResult.Cancel)
            {
                this.DialogResult = DialogResult.No;
            }
        }

        /// <summary>
        /// The Yes button's DialogResult is OK, so the form closes after this handler unless the
        /// handler sets DialogResult to None.
        /// </summary>
        private void buttonyes_Click(object sender, EventArgs e)
        {   
            //檢查背景是否正在更新中，若已經在更新則詢問人員是否等待，若等待則自動關閉，不允許再開啟其他執行檔
            Process[] Checkpro = Process.GetProcessesByName("ClientUpdaterCheck");
            // Returning here leaves DialogResult at OK, so the dialog closes while the background
            // process keeps running.
            if (Checkpro.Length>0)
            {               
                string UpdateMsg = "";
                UpdateMsg = HelpForm.CheckUpdateStatus();
                DialogResult warning = MessageBox.Show("目前已有背景更新機制運作中，請勿再觸發更新機制避免重複更新。\n目前更新狀態為：" + UpdateMsg, "E-SET更新作業");
                if (warning == DialogResult.OK)
                {
                    return;
                }
            
            }
            else //若未在更新中則允許引發更新
            {
                bool toClose = RoCheckUpdate();
                if (!toClose)
                {
                    // None cancels the close that the button's OK result would cause, so the
                    // dialog stays open when no updater process started.
                    this.DialogResult = DialogResult.None;
                }
            }
        }

        /// <summary>
        /// Returns whether the dialog may close. It is false only when the flow started fresh from
        /// 00 and neither updater process is running afterwards.
        /// </summary>
        private bool RoCheckUpdate()
        {
            bool toClose = true;
            string isRunning = "00";
            XmlDocument UpdateDoc = new XmlDocument();
            string UpdateRecord = "<UPDATE><FLOW>00</FLOW></UPDATE>";

            // A missing file or a missing FLOW node leaves the stage at 00. The default branch
            // then creates the file, so the reload after the switch always finds it.
            if (System.IO.File.Exists(UpdateStatusXml))
            {
                UpdateDoc.Load(UpdateStatusXml);
                if(UpdateDoc.SelectNodes("//FLOW").Count > 0)
                {
                    isRunning = UpdateDoc.SelectSingleNode("//FLOW").InnerText;
                }
            }

            logger.Info("[更新FLOW]_取得目前更新狀態：「" + isRunning + "」");

            //更新狀態代碼：00-未更新，10-已開啟Updater.exe，30-等待更新檔下載，40-更新檔已下載，可解壓縮更新

            switch (isRunning)
            {
                //2021-10-14 增加判斷目前下載中狀態，若仍有任一檔案未下載完成，則等待下載畫面
                case "30":
                    getStatusOfUpdate(UpdateRecord);  //如果仍有檔案無下載則等待
                    break;
                case "40": //如無下載，則開始解壓縮檔案
                    toUnzipFile(UpdateRecord);
                    break;                
                // Stages 00, 10 or any unknown code are forced back to 00, which then triggers
                // initStatusUpdateFlow below.
                default:
                    System.IO.File.WriteAllText(UpdateStatusXml, UpdateRecord);
                    break;
            }
          
            // The file is read again because the branches above may have rewritten it. Only a
            // stage that ends at 00 starts a new flow. A 30 the user declined to wait on is left
            // unchanged and lets the dialog close.
            UpdateDoc.Load(UpdateStatusXml);
            if (UpdateDoc.SelectNodes("//FLOW").Count > 0)
            {
                isRunning = UpdateDoc.SelectSingleNode("//FLOW").InnerText;
                logger.Info("[更新FLOW]_目前更新狀態：「" + isRunning + "」");
            }

            if (isRunning == "00")//未更新
            {
                toClose = initStatusUpdateFlow();
            }

            return toClose;
        }

        /// <summary>
        /// Handles stage 30. If all listed zips exist locally and the user agrees to wait, it hands
        /// off to DoUpdate. Declining leaves the stage at 30, and any missing item file or zip
        /// resets it to 00.
        /// </summary>
        private void	getStatusOfUpdate(string UpdateRecord)
        {
            XmlDocument UpdateDoc = new XmlDocument();
            string zipName = "";
            if (System.IO.File.Exists(UpdateItemXml))
            {
               
                UpdateDoc.Load(UpdateItemXml);
                // InnerText of the whole document is the concatenated text of all its nodes, not
                // one element. That full string is what DoUpdate receives.
                zipName = UpdateDoc.InnerText;
                bool isPass = CheckZipCount(UpdateDoc);
                logger.Info("[更新FLOW]_確認資料夾下更新ZIP檔皆存在(30)：" + isPass);
                // CheckZipCount returns true when there are no URL nodes, so the URL count is
                // tested separately. With an empty list the flow falls to the reset.
                if (UpdateDoc.SelectNodes("//URL").Count > 0 && isPass!=false)
                {
                    //有網址再帶下載
                    DialogResult dResult = MessageBox.Show("目前等待更新人數過多，是否確認於背景等待下載更新檔?", "Html2Pdf更新作業", MessageBoxButtons.YesNo);

                    if (dResult == DialogResult.Yes)
                    {
                        //開啟背景更新作業
                        UpdateFolder.DoUpdate(zipName);
                        return;
                    }
                }
                else
                {
                    System.IO.File.WriteAllText(UpdateStatusXml, UpdateRecord);

                }
            }
            else
            {   //無檔名資訊顯示可能畫面被打開
                //20211119等待檔案下載完成前，檔案均存在此，若使用者強制關閉更新則重新歸類爲00，解決畫面於下載過程中跳出更新視窗問題
                System.IO.File.WriteAllText(UpdateStatusXml, UpdateRecord);
            }
          
        }

        //21/11/18增加確認資料夾是否存在更新檔
        private bool CheckZipCount(XmlDocument serverDoc)
        {
            bool isPass = true;
            // A zip counts as present when a file with the last path segment of its URL exists in
            // UpdateZip. For example, a URL ending in /pkg/v2.zip is checked as the root plus
            // UpdateZip\v2.zip. One missing file fails the whole check.
            if (serverDoc.SelectNodes("//URL").Count > 0)
            {
                //有網址再帶下載
                foreach (XmlNode serverNode in serverDoc.SelectNodes("//URL")) //比較是否在資料夾內
                {
                    string serverUrl = serverNode.InnerText;
                    string[] serverIndex = serverUrl.Split('/');
                    int ncounts = serverIndex.Length;
                    string serverName = serverIndex[ncounts - 1].ToString();
                    string localZipFile = s045Root + "UpdateZip\\" + serverName;
                    if (!System.IO.File.Exists(localZipFile))
                    {
                        isPass = false;
                    }
                }
            }
            return isPass;
        }

        /// <summary>
        /// Handles stage 40 with the same presence test as CheckZipCount, done inline. It starts
        /// DoUpdate without asking the user, or resets the stage to 00 if anything is missing.
        /// </summary>
        private void toUnzipFile(string UpdateRecord)
        {
            XmlDocument UpdateDoc = new XmlDocument();
            string zipName = "";
            if (System.IO.File.Exists(UpdateItemXml))
            {

                UpdateDoc.Load(UpdateItemXml);
                zipName = UpdateDoc.InnerText;

                bool isPass = true;
                if (UpdateDoc.SelectNodes("//URL").Count > 0)
                {
                    //有網址再帶下載
                    foreach (XmlNode serverNode in UpdateDoc.SelectNodes("//URL")) //比較是否在資料夾內
                    {
                        string serverUrl = serverNode.InnerText;
                        string[] serverIndex = serverUrl.Split('/');
                        int ncounts = serverIndex.Length;
                        string serverName = serverIndex[ncounts - 1].ToString();
                        string localZipFile = s045Root + "UpdateZip\\" + serverName;
                        if (!System.IO.File.Exists(localZipFile))
                        {
                            isPass = false;
                        }
                    }
                }
                logger.Info("[更新FLOW]_確認資料夾下更新ZIP檔皆存在(40)：" + isPass);
                if (UpdateDoc.SelectNodes("//URL").Count > 0 && isPass != false)
                {
                    //開啟背景更新作業
                    UpdateFolder.DoUpdate(zipName);
                    // Returning skips the reset below, so the status file keeps whatever stage it
                    // held before.
                    return;
                  
                }
                System.IO.File.WriteAllText(UpdateStatusXml, UpdateRecord);
            }
            else
            {
                //無檔名資訊顯示可能畫面被打開
                //20211119等待檔案下載完成前，檔案均存在此，若使用者強制關閉更新則重新歸類爲00，解決畫面於下載過程中跳出更新視窗問題
                System.IO.File.WriteAllText(UpdateStatusXml, UpdateRecord);
             
            }
        }


        /// <summary>
        /// Writes stage 10 before calling DoUpdate, so a second dialog opened meanwhile reads 10
        /// and resets it rather than seeing 00.
        /// </summary>
        private bool initStatusUpdateFlow()
        {
            bool toClose = true;
            string UpdateRecord = "<UPDATE><FLOW>10</FLOW></UPDATE>";
            System.IO.File.WriteAllText(UpdateStatusXml, UpdateRecord);
            logger.Info("[更新FLOW]_更新狀態變更：「10」");                       
            UpdateFolder.DoUpdate(UpdateXml);

            //若背景更新程式與Updater皆未執行，則不關閉畫面
            Process[] clientUpdateProcess = System.Diagnostics.Process.GetProcessesByName("ClientUpdaterCheck");
            Process[] proc = System.Diagnostics.Process.GetProcessesByName("Updater");
            int procCount = clientUpdateProcess.Length;
            int updaterCount = proc.Length;
            // No ClientUpdaterCheck or Updater process found right after DoUpdate means nothing
            // was launched, so the dialog stays open.
            if (procCount == 0 && updaterCount == 0)
            {
                toClose = false;
            }
            return toClose;
        }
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {           
            this.updatelink = new System.Windows.Forms.LinkLabel();
            this.buttonyes = new System.Windows.Forms.Button();
            this.buttonno = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();            
            // 
            // updatelink
            // 
            this.updatelink.Font = new System.Drawing.Font("微軟正黑體", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.updatelink.Location = new System.Drawing.Point(154, 65);
            this.updatelink.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.updatelink.Name = "updatelink";
            this.updatelink.Size = new System.Drawing.Size(166, 27);
            this.updatelink.TabIndex = 1;
            this.updatelink.TabStop = true;
            this.updatelink.Text = "查看本次更新內容";
            this.updatelink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.updatelink_LinkClicked);
            this.updatelink.MouseHover += new System.EventHandler(this.updatelink_MouseHover);       
            // 
            // buttonyes
            // 
            this.buttonyes.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonyes.Location = new System.Drawing.Point(289, 97);
            this.buttonyes.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonyes.Name = "buttonyes";
            this.buttonyes.Size = new System.Drawing.Size(75, 34);
            this.buttonyes.TabIndex = 8;
            this.buttonyes.Text = "更新";
            this.buttonyes.UseVisualStyleBackColor = true;
            this.buttonyes.Click += new System.EventHandler(this.buttonyes_Click);
            // 
            // buttonno
            // 
            this.buttonno.DialogResult = System.Windows.Forms.DialogResult.No;
            this.buttonno.Location = new System.Drawing.Point(86, 95);
            this.buttonno.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.buttonno.Name = "buttonno";
            this.buttonno.Size = new System.Drawing.Size(75, 34);
            this.buttonno.TabIndex = 7;
            this.buttonno.Text = "取消";
            this.buttonno.UseVisualStyleBackColor = true;           
            this.buttonno.Click += new System.EventHandler(this.buttonno_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(57, 31);
            this.label1.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(383, 29);
            this.label1.TabIndex = 5;
            this.label1.Text = "已有較新版之程式，是否要進行更新(建議更新)";
            // 
            // UpdateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(454, 163);
            this.Controls.Add(this.buttonyes);
            this.Controls.Add(this.buttonno);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.updatelink);
            this.Font = new System.Drawing.Font("微軟正黑體", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Name = "UpdateForm";
            this.Text = "系統更新";
            this.Load += new System.EventHandler(this.UpdateForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UpdateForm_FormClosing);
            this.ResumeLayout(false);
        }       
        #endregion

    }
 
}
