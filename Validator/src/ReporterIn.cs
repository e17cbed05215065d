/*
 * Runs the check or the import of each selected case folder on a BackgroundWorker and shows the
 * progress in two panes: a summary list and a coloured detail log. For each case the worker runs
 * the application-form check, then the attached-document check, then the two XML validators on the
 * form and on each non-empty file, and on import the spec transform and zip packaging; each stage
 * runs only while ManagerTrans still reports success. Validators report through shared handlers
 * that mark failure, append HTML to the case log and post progress, so all UI updates pass through
 * ProgressChanged or Invoke.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DalvaTec.Service;
using DalvaTec.Validator;
using Validator.Lib;

namespace Validator
{
	/// <summary>
	/// 檢核/匯入進度視窗：依序處理 FolderSelecter 選擇的案件資料夾(ReporterSent 的檢核/匯入版)。
	/// 檢核：申請書、附送書件、XML 驗證；匯入再轉換說明書及申請書、打包 SAVE\&lt;DestID&gt;\&lt;AppCode&gt;&lt;DestID&gt;.zip。
	/// </summary>
	public class ReporterIn : Form
	{
		/// <summary>
		/// Static, so the same list is handed to every validator for every case and is shared with
		/// any other instance.
		/// </summary>
		public static ArrayList Linkpdf = new ArrayList();

		private static readonly log4net.ILog _logger = log4net.LogManager.GetLogger("AppLogger");

		public ManagerTrans m_Manager;

		/// <summary>
		/// Set from the error dialog's checkbox; once true, later failures no longer pop the
		/// continue dialog.
		/// </summary>
		private bool m_isResumeNext;

		private System.ComponentModel.IContainer components;

		private TextBox txtList;

		private Label label1;

		private Label label2;

		private Label label3;

		private Panel panel1;

		private Label labSummary;

		private Button btnOK;

		private Panel panel2;

		private ProgressBar progressBar1;

		private Label labelPercent;

		private Button btnCancel;

		private BackgroundWorker backgroundWorker1;

		private RichTextBox WinDetial;

		/// <summary>
		/// functionType 為「檢核」或「匯入」；pListBox 的項目為案件資料夾(DirectoryInfo)。
		/// </summary>
		public ReporterIn(ListBox pListBox, string functionType)
		{
			InitializeComponent();
			// The manager supplies the case list, progress percent and pass/fail state that every
			// step below reads; its own errors go to the same handler as the validators'.
			m_Manager = new ManagerTrans(pListBox, functionType);
			m_Manager.validError += onValidError;
		}

		private void ReporterIn_Load(object sender, EventArgs e)
		{
			string functionType = m_Manager.m_FunctionType;
			Text = "當次" + functionType + "記錄";
			label1.Text = functionType + "摘要清單：";
			label2.Text = functionType + "詳細資訊：";
			label3.Text = "案件" + functionType + "進度：";
			btnCancel.Text = "中斷" + functionType;
			new RichTextLineHight().SetLineSpace(WinDetial, 15);
			panel1.Hide();
			panel2.Show();
			// Work starts only after the labels are set; the progress panel stays up until
			// RunWorkerCompleted swaps in the summary panel.
			backgroundWorker1.RunWorkerAsync();
		}

		private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
		{
			// Progress 0 with the Master target writes the case count and then a blank line to the
			// summary list.
			backgroundWorker1.ReportProgress(0, new State_User("Master", "選擇" + m_Manager.m_FunctionType + "筆數：" + m_Manager.GetCaseCount() + "筆"));
			backgroundWorker1.ReportProgress(0, new State_User("Master", ""));
			try
			{
				// GetNext moves to the next case and false ends the loop; cancellation is checked
				// before each case and between stages.
				while (m_Manager.GetNext())
				{
					if (isCancel(e))
					{
						return;
					}
					backgroundWorker1.ReportProgress(m_Manager.GetNewStep(), new State_User("Master", m_Manager.GetStartMessage()));
					Validator_AppExist validator_AppExist = new Validator_AppExist(m_Manager);
					validator_AppExist.validStarted += onValidStarted;
					validator_AppExist.validError += onValidError;
					validator_AppExist.validEnded += onValidEnded;
					validator_AppExist.valiWarn += onValiWarn;
					// The application-form check is told whether this folder is being imported.
					validator_AppExist.m_isImport = m_Manager.IsImportFolder();
					validator_AppExist.Valid(Linkpdf);
					// GetResult reflects every earlier failure of this case, because onValidError
					// calls SetFailed; one failed stage therefore skips all later ones.
					if (m_Manager.GetResult() && !isCancel(e))
					{
						backgroundWorker1.ReportProgress(m_Manager.GetNewStep());
						Validator_PDF validator_PDF = new Validator_PDF(m_Manager);
						validator_PDF.validStarted += onValidStarted;
						validator_PDF.validError += onValidError;
						validator_PDF.validEnded += onValidEnded;
						validator_PDF.Valid(Linkpdf);
						if (m_Manager.GetResult() && m_Manager.IsImportFolder())
						{
							// Runs only for imports and only after the document check passed; a
							// refusal fails the case before the XML checks.
							CheckImportDuplicate();
						}
						if (m_Manager.GetResult() && !isCancel(e))
						{
							backgroundWorker1.ReportProgress(m_Manager.GetNewStep());
							ValidXML(m_Manager.m_NowCase.m_App);
							foreach (File045 file in m_Manager.m_NowCase.m_Files)
							{
								// Files whose document has no text are skipped; the application
								// form is validated regardless.
								if (!(file.m_Doc.InnerText == ""))
								{
									ValidXML(file);
								}
							}
							if (m_Manager.GetResult() && m_Manager.IsImportFolder() && !isCancel(e))
							{
								Import();
							}
						}
					}
					if (isCancel(e))
					{
						return;
					}
					// Posted whether the case passed or failed, closing its summary entry with the
					// result message.
					backgroundWorker1.ReportProgress(m_Manager.GetNewStep(), new State_User("Master", " ...... " + m_Manager.GetResultMessage()));
				}
				// 檢核不留案件：清除檢核時建立的編輯匣資料及 SAVE 目錄
				if (!m_Manager.m_FunctionType.Equals("匯入"))
				{
					DeleteValidBoxIns();
				}
			}
			catch (Exception ex)
			{
				// The try wraps the whole loop, so an exception ends the run rather than just this
				// case: the case is marked failed, FailProcess runs and the message goes to both
				// panes.
				_logger.Error($"{m_Manager.m_FunctionType}發生錯誤。 錯誤訊息：{ex}");
				m_Manager.SetFailed();
				m_Manager.FailProcess();
				backgroundWorker1.ReportProgress((int)m_Manager.m_Percentage, new State_User("Detail", "red", " »" + ex.Message + "\n"));
				backgroundWorker1.ReportProgress((int)m_Manager.m_Percentage, new State_User("Master", " ...... " + m_Manager.GetResultMessage()));
			}
		}

		private void ValidXML(File045 file)
		{
			// Both validators run in turn; nothing tests GetResult between them, so the second
			// runs even when the first failed.
			Validator_XMLSeq validator_XMLSeq = new Validator_XMLSeq(file);
			validator_XMLSeq.validStarted += onValidStarted;
			validator_XMLSeq.validError += onValidError;
			validator_XMLSeq.validEnded += onValidEnded;
			validator_XMLSeq.Valid();
			Validator_XML validator_XML = new Validator_XML(file);
			validator_XML.validStarted += onValidStarted;
			validator_XML.validError += onValidError;
			validator_XML.validWarn += onValiWarn;
			validator_XML.validEnded += onValidEnded;
			validator_XML.Valid();
		}

		/// <summary>
		/// 說明書與申請書轉換至 SAVE\&lt;DestID&gt;\0，再打包成送件時讀取的案件壓縮檔。
		/// </summary>
		private void Import()
		{
			Transformer_Spec transformer_Spec = new Transformer_Spec(m_Manager);
			transformer_Spec.validStarted += onValidStarted;
			transformer_Spec.validError += onValidError;
			transformer_Spec.validEnded += onValidEnded;
			transformer_Spec.Transform();
			// Packaging is skipped after a failed transform; the handlers have already logged the
			// failure.
			if (!m_Manager.GetResult())
			{
				return;
			}
			backgroundWorker1.ReportProgress(m_Manager.GetNewStep());
			Importer_Folder importer_Folder = new Importer_Folder(m_Manager);
			importer_Folder.validStarted += onValidStarted;
			importer_Folder.validError += onValidError;
			importer_Folder.validEnded += onValidEnded;
			importer_Folder.m_isImport = true;
			importer_Folder.TransformXML(Linkpdf);
			if (m_Manager.GetResult())
			{
				Case045 nowCase = m_Manager.m_NowCase;
				// DestID is appended to AppCode with no separator. Example: AppCode "A01" and
				// DestID "7" give BaseDirectory\SAVE\7\A017.zip.
				string zipPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SAVE\\" + nowCase.m_DestID + "\\" + nowCase.m_App.m_AppCode + nowCase.m_DestID + ".zip");
				ZipLib.Zip(nowCase.m_Path0, zipPath, 9, "");
				nowCase.setExpZipSize(m_Manager, zipPath);
			}
		}

		/// <summary>
		/// 匯入前檢查編輯匣及已送件是否有相同案件；有則詢問是否繼續匯入。
		/// </summary>
		private void CheckImportDuplicate()
		{
			Case045 nowCase = m_Manager.m_NowCase;
			File045 app = nowCase.m_App;
			// The contact file code depends on m_isPatent; when it is absent an empty XmlDocument
			// is passed, so the dialog always gets a document.
			File045 contact = nowCase.FindFile045viaCode(nowCase.m_isPatent ? "A9801" : "B9801");
			XmlDocument tactDoc = (contact == null) ? new XmlDocument() : contact.m_Doc;
			// Invoke runs the dialog on the UI thread and blocks the worker until it returns; a
			// case with no duplicate comes back Yes without showing anything.
			DialogResult result = (DialogResult)Invoke(new Func<DialogResult>(delegate
			{
				using (PopDuplicate popDuplicate = new PopDuplicate(m_Manager.m_FunctionType, ref app, ref tactDoc, nowCase.m_DestID))
				{
					return (popDuplicate.DialogResult == DialogResult.Yes) ? DialogResult.Yes : popDuplicate.ShowDialog(this);
				}
			}));
			if (result != DialogResult.Yes)
			{
				// Raised through onValidError so the case fails and is logged like any validator
				// error.
				onValidError(this, new Args_ValidEvent("使用者中斷匯入流程。"));
			}
		}

		private void DeleteValidBoxIns()
		{
			List<string> inIDs = new List<string>();
			foreach (Case045 @case in m_Manager.m_Cases)
			{
				// Only cases that were given a DestID are passed for deletion.
				if (!string.IsNullOrEmpty(@case.m_DestID))
				{
					inIDs.Add(@case.m_DestID);
				}
			}
			Case045.DeleteBoxIns(inIDs, true);
		}

		private bool isCancel(DoWorkEventArgs e)
		{
			if (backgroundWorker1.CancellationPending)
			{
				// Setting e.Cancel makes RunWorkerCompleted see Cancelled; the manager is also
				// told the run was stopped.
				e.Cancel = true;
				m_Manager.SetCancel();
				return true;
			}
			return false;
		}

		private void onValidStarted(object sender, Args_ValidEvent args)
		{
			// Font tags are stripped for display; the raw message is still scanned below for
			// colour names.
			string message = args.m_Message.Replace("<font color='blue'>", "").Replace("<font color='red'>", "").Replace("<font color='black'>", "").Replace("</font>", "");
			// Messages containing ￣ are shown grey in the detail pane only and are not written to
			// the case log.
			if (args.m_Message.IndexOf("￣") > -1)
			{
				backgroundWorker1.ReportProgress((int)m_Manager.m_Percentage, new State_User("Detail", "gray", message + "\n"));
				return;
			}
			// Example: "<font color='blue'>讀取" has "blue" at index 13, so it shows blue; text with
			// no colour name falls to black.
			string color = (args.m_Message.IndexOf("blue") > 0) ? "blue" : ((args.m_Message.IndexOf("red") > 0) ? "red" : "black");
			// A horizontal rule goes before the message that starts the application-form search,
			// which separates the steps in the HTML log.
			m_Manager.m_NowCase.m_Log.AppendLine(((args.m_Message.IndexOf("尋找申請書開始") > -1) ? "<hr/>" : "") + "<font color='" + color + "'>" + message + "</font><br/>");
			backgroundWorker1.ReportProgress((int)m_Manager.m_Percentage, new State_User("Detail", color, message + "\n"));
		}

		private void onValidError(object sender, Args_ValidEvent args)
		{
			m_Manager.SetFailed();
			m_Manager.m_NowCase.m_Log.AppendLine("<font color='red'> »" + args.m_Message + "</font><br/>");
			// Newlines become \n for the rich text box; the HTML log keeps the message as given.
			backgroundWorker1.ReportProgress((int)m_Manager.m_Percentage, new State_User("Detail", "red", " »" + args.m_Message.Replace(Environment.NewLine, "\n") + "\n"));
		}

		private void onValiWarn(object sender, Args_ValidEvent args)
		{
			m_Manager.m_NowCase.m_Log.AppendLine("<font color='orange'> »" + args.m_Message + "</font><br/>");
			backgroundWorker1.ReportProgress((int)m_Manager.m_Percentage, new State_User("Detail", "orange", " »" + args.m_Message.Replace(Environment.NewLine, "\n") + "\n"));
		}

		private void onValidEnded(object sender, Args_ValidEvent args)
		{
			// The outcome follows the case's overall result, not this step alone, so after one
			// failure every later ending in the case reports failure.
			if (m_Manager.GetResult())
			{
				m_Manager.m_NowCase.m_Log.AppendLine(args.m_Message + "成功。<br/><br/>");
				backgroundWorker1.ReportProgress((int)m_Manager.m_Percentage, new State_User("Detail", "black", args.m_Message + "成功。\n\n"));
			}
			else
			{
				m_Manager.m_NowCase.m_Log.AppendLine("<font color='red'>" + args.m_Message + "失敗。</font><br/><br/>");
				backgroundWorker1.ReportProgress((int)m_Manager.m_Percentage, new State_User("Detail", "red", args.m_Message + "失敗。\n\n"));
				// 尚有其他案件時，詢問是否繼續(可勾選後續錯誤一併略過)
				if (m_Manager.HasNext() && !m_isResumeNext && !backgroundWorker1.CancellationPending)
				{
					// Invoke blocks the worker while the dialog is up; Cancel there calls
					// CancelAsync, which the loop sees at its next isCancel check.
					Invoke(new Action<string>(alertError), m_Manager.GetQueryMessage());
				}
			}
		}

		private void alertError(string err_message)
		{
			using (PopError popError = new PopError(err_message, m_Manager.m_FunctionType))
			{
				popError.ResumeNextChanged += onResumeNextChanged;
				if (popError.ShowDialog(this) == DialogResult.Cancel)
				{
					backgroundWorker1.CancelAsync();
				}
			}
		}

		private void onResumeNextChanged(object sender, Args_ValidEvent e)
		{
			m_isResumeNext = e.isResumeNext;
		}

		private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// ProgressBar throws when Value exceeds Maximum, which is 100 by default, so higher
			// values are clamped.
			progressBar1.Value = Math.Min(e.ProgressPercentage, 100);
			labelPercent.Text = "預估完成比例" + progressBar1.Value + "%";
			// Reports without a State_User, such as the bare GetNewStep reports, only move the
			// bar.
			if (!(e.UserState is State_User state_User))
			{
				return;
			}
			if (state_User.m_target.Equals("Master"))
			{
				txtList.AppendText(state_User.m_message + Environment.NewLine);
			}
			else if (state_User.m_target.Equals("Detail"))
			{
				switch (state_User.m_color)
				{
					case "orange": WinDetial.SelectionColor = Color.Orange; break;
					case "red": WinDetial.SelectionColor = Color.Red; break;
					case "blue": WinDetial.SelectionColor = Color.Blue; break;
					case "gray": WinDetial.SelectionColor = Color.Gray; break;
					default: WinDetial.SelectionColor = Color.Black; break;
				}
				WinDetial.SelectionIndent = 10;
				// Inserting through SelectedText applies the chosen colour and indent to this
				// message alone; moving the caret to the end makes the next insert append.
				WinDetial.SelectedText = state_User.m_message;
				WinDetial.SelectionStart = WinDetial.TextLength;
				WinDetial.ScrollToCaret();
			}
		}

		private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (e.Cancelled)
			{
				m_Manager.GetNext();
				MessageBox.Show("使用者停止" + m_Manager.m_FunctionType + "作業。");
				// On cancel the form closes with Cancel and the summary panel is never shown.
				DialogResult = DialogResult.Cancel;
				return;
			}
			// Otherwise the progress panel gives way to the summary and the OK button, which
			// closes the form with OK.
			labSummary.Text = m_Manager.GetBriefReport();
			panel2.Hide();
			panel1.Show();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("確定要中斷" + m_Manager.m_FunctionType + "?", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				backgroundWorker1.CancelAsync();
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
			// The manager is disposed after the form's controls, and the cleared field keeps a
			// second Dispose call from disposing it again.
			if (m_Manager != null)
			{
				m_Manager.Dispose(true);
				m_Manager = null;
			}
		}

		private void InitializeComponent()
		{
			this.txtList = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.labSummary = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.labelPercent = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
			this.WinDetial = new System.Windows.Forms.RichTextBox();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			base.SuspendLayout();
			this.txtList.BackColor = System.Drawing.SystemColors.Info;
			this.txtList.Location = new System.Drawing.Point(35, 84);
			this.txtList.Multiline = true;
			this.txtList.Name = "txtList";
			this.txtList.ReadOnly = true;
			this.txtList.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtList.Size = new System.Drawing.Size(388, 395);
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(37, 62);
			this.label1.Name = "label1";
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(443, 62);
			this.label2.Name = "label2";
			this.WinDetial.BackColor = System.Drawing.Color.White;
			this.WinDetial.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.WinDetial.Location = new System.Drawing.Point(443, 84);
			this.WinDetial.Name = "WinDetial";
			this.WinDetial.ReadOnly = true;
			this.WinDetial.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
			this.WinDetial.Size = new System.Drawing.Size(356, 395);
			this.panel1.Controls.Add(this.labSummary);
			this.panel1.Controls.Add(this.btnOK);
			this.panel1.Location = new System.Drawing.Point(30, 487);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(767, 86);
			this.labSummary.AutoSize = true;
			this.labSummary.Location = new System.Drawing.Point(63, 9);
			this.labSummary.Name = "labSummary";
			this.btnOK.Image = global::Validator.Properties.Resources.ok;
			this.btnOK.Location = new System.Drawing.Point(630, 30);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(124, 34);
			this.btnOK.Text = "結束";
			this.btnOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(btnOK_Click);
			this.panel2.Controls.Add(this.label3);
			this.panel2.Controls.Add(this.progressBar1);
			this.panel2.Controls.Add(this.labelPercent);
			this.panel2.Controls.Add(this.btnCancel);
			this.panel2.Location = new System.Drawing.Point(31, 485);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(766, 88);
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(6, 8);
			this.label3.Name = "label3";
			this.progressBar1.Location = new System.Drawing.Point(7, 24);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(613, 21);
			this.labelPercent.AutoSize = true;
			this.labelPercent.Location = new System.Drawing.Point(629, 30);
			this.labelPercent.Name = "labelPercent";
			this.labelPercent.Text = "預估完成比例";
			this.btnCancel.Image = global::Validator.Properties.Resources.Stop;
			this.btnCancel.Location = new System.Drawing.Point(346, 48);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(89, 32);
			this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(btnCancel_Click);
			this.backgroundWorker1.WorkerReportsProgress = true;
			this.backgroundWorker1.WorkerSupportsCancellation = true;
			this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(backgroundWorker1_DoWork);
			this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(backgroundWorker1_ProgressChanged);
			this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(837, 577);
			base.ControlBox = false;
			base.Controls.Add(this.WinDetial);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.txtList);
			base.Controls.Add(this.panel1);
			base.Controls.Add(this.panel2);
			base.Name = "ReporterIn";
			base.Load += new System.EventHandler(ReporterIn_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
