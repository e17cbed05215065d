/*
 * Runs a batch of selected cases through validation, transformation, zipping, signing and then
 * either online sending or export, showing progress in a modal form. The constructor builds a
 * ManagerTrans cursor over the cases, and Load decides whether the BackgroundWorker may start.
 * DoWork walks each case through stages that each run only while m_Manager.GetResult() stays true;
 * onValidError calls SetFailed, which makes later stages skip. Stage events are turned into
 * ReportProgress calls, so ProgressChanged on the UI thread writes them to the summary list or the
 * coloured detail box. On completion a result panel appears, and its buttons close the form with
 * different DialogResult values for the caller.
 */
using Porter;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using syvebex.s050.common.vo;
using DalvaTec;
using static DalvaTec.DB.edit;
using DalvaTec.DB.editTableAdapters;
using DalvaTec.Dictionary;
using DalvaTec.Service;
using DalvaTec.Validator;
using Validator.Lib;

namespace Validator
{
	public class ReporterSent : Form
	{
		/// <summary>
		/// Static, so one list is shared by every instance of this form; it is handed to each Valid
		/// and TransformXML call for all cases.
		/// </summary>
		public static ArrayList Linkpdf = new ArrayList();

		private static readonly log4net.ILog _logger = log4net.LogManager.GetLogger("AppLogger");

		/// <summary>
		/// Holds the case cursor (GetNext, m_NowCase), the per-case result flag and the progress
		/// percentage; every stage and handler reads or changes it.
		/// </summary>
		public ManagerTrans m_Manager;

		/// <summary>
		/// Used only by the export checks, which map each ID to its SAVE\&lt;id&gt; folder.
		/// </summary>
		private List<string> InIDs;

		/// <summary>
		/// Set through PopError's ResumeNextChanged; once true, onValidEnded stops asking the user
		/// after a failed stage.
		/// </summary>
		private bool m_isResumeNext;

		/// <summary>
		/// Accumulates every Detail message in ProgressChanged, after Load resets it to an HTML
		/// skeleton; Save As writes the accumulated text to disk.
		/// </summary>
		private string WebDetail = "";

		/// <summary>
		/// Target folder for the exported zip, the CSV list and the Word template.
		/// </summary>
		private string ExpZipPath = "";

		/// <summary>
		/// Set per case by ExportSendZip, so after the loop it holds the last case's name; its
		/// first character prefixes the CSV name.
		/// </summary>
		private string ExportZipName = "";

		private System.ComponentModel.IContainer components;

		private TextBox txtList;

		private Label label1;

		private Label label2;

		private Panel panel1;

		private Label labSummary;

		private Button btnBoxIn;

		private Button btnLogSent;

		private Button btnSaveAs;

		private Panel panel2;

		private ProgressBar progressBar1;

		private Button btnCancel;

		private BackgroundWorker backgroundWorker1;

		private Label labelPercent;

		private Label label3;

		private SaveFileDialog saveFileDialog1;

		private Button btnCSV;

		private Button btnFail;

		private Button btnSent;

		private SaveFileDialog saveFileDialog2;

		private Label labelZipSent;

		private RichTextBox WinDetial;

		/// <summary>
		/// Overwritten for each ID in ValidatorFileSize; only its first entry is read.
		/// </summary>
		public string[] m_ZipPath { get; set; }

		public ReporterSent(List<string> inIDs, List<string> caseNos, string functionType, string zipPath)
		{
			// Must run first, because the next lines use WinDetial and BoxInBtn uses btnBoxIn.
			InitializeComponent();
			Font font = new Font(new FontFamily("Times New Roman"), 10f, FontStyle.Regular);
			WinDetial.SelectionFont = font;
			ExpZipPath = zipPath;
			InIDs = inIDs;
			BoxInBtn(functionType);
			m_Manager = new ManagerTrans(inIDs, caseNos, functionType, Global.GetisOffLine());
			// Manager errors go through the same handler as stage errors, so they also mark the
			// current case as failed.
			m_Manager.validError += onValidError;
		}

		private void ReporterSent_Load(object sender, EventArgs e)
		{
			string functionType = m_Manager.m_FunctionType;
			// Retitles the form and labels with the function type, because the same form serves
			// both sending and export.
			Text = "當次" + functionType + "記錄";
			label1.Text = functionType + "摘要清單：";
			label2.Text = functionType + "詳細資訊：";
			label3.Text = "案件" + functionType + "進度：";
			btnCancel.Text = "中斷" + functionType;
			RichTextLineHight richTextLineHight = new RichTextLineHight();
			richTextLineHight.SetLineSpace(WinDetial, 15);
			WinDetial.Text = WebDetail;
			// The box has already received the previous value; from here WebDetail is rebuilt as
			// HTML for Save As.
			WebDetail = "<html><head> <style type='text/css'> body{font-size:10pt; } </style> </head><body><p></p></body></html>";
			panel1.Hide();
			panel2.Show();
			// With no signer certificate logged in, nothing runs and the form closes. An export of
			// several IDs first checks the case kinds, a single export only checks zip sizes, and
			// a send starts the worker at once.
			if (Signer.LoginSigner == null)
			{
				if (functionType == "送件")
				{
					MessageBox.Show("簽章送件前請先登錄簽章人憑證");
				}
				else
				{
					MessageBox.Show("匯出臨櫃送件檔前請先登錄簽章人憑證");
					Case045.Global.SetisExpSendF();
				}
				Close();
			}
			else if (InIDs.Count > 1 && functionType == "匯出")
			{
				CheckAllFileType();
			}
			else if (functionType == "匯出")
			{
				if (!ValidatorFileSize(functionType))
				{
					Close();
				}
				else
				{
					backgroundWorker1.RunWorkerAsync();
				}
			}
			else
			{
				backgroundWorker1.RunWorkerAsync();
			}
		}

		/// <summary>
		/// Reads the BoxIn rows of every ID and records whether any row is a patent and whether any
		/// is not. Each adapter is disposed in finally, even if GetData throws.
		/// </summary>
		private void CheckAllFileType()
		{
			bool havPat = false;
			bool havTra = false;
			foreach (string inID in InIDs)
			{
				BoxInTableAdapter boxInTableAdapter = new BoxInTableAdapter();
				try
				{
					BoxInDataTable boxInTable = boxInTableAdapter.GetData(inID);
					foreach (BoxInRow row in boxInTable.Rows)
					{
						if (row.isPatent)
						{
							havPat = true;
						}
						else
						{
							havTra = true;
						}
					}
				}
				finally
				{
					if (boxInTableAdapter != null)
					{
						boxInTableAdapter.Dispose();
					}
				}
			}
			ShowMsgorProcess(havPat, havTra);
		}

		/// <summary>
		/// Equal flags mean either both kinds are present or no rows were found, and both block the
		/// export. Example: one patent ID and one non-patent ID give true/true, so the user is
		/// warned and the form closes.
		/// </summary>
		private void ShowMsgorProcess(bool havPat, bool havTra)
		{
			if (havPat == havTra)
			{
				MessageBox.Show("匯出臨櫃送件檔時，請將專利案件與商標案件分開選取匯出。", "提醒", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				Close();
			}
			else if (!ValidatorFileSize(m_Manager.m_FunctionType))
			{
				Close();
			}
			else
			{
				string caseKind = "";
				// The kind letter is only written to the log.
				caseKind = ((!havPat) ? "T" : "p");
				_logger.Info($"匯出案件類型為：({caseKind})，匯出案件數量：({InIDs.Count})");
				backgroundWorker1.RunWorkerAsync();
			}
		}

		/// <summary>
		/// Checks sizes only for export while online; sending or offline mode returns true without
		/// touching the file system. Any single zip under 500 MB makes the whole batch fail after
		/// the warning.
		/// </summary>
		public bool ValidatorFileSize(string functionType)
		{
			bool hasSmallZip = false;
			for (int i = 0; i < InIDs.Count; i++)
			{
				if (functionType == "匯出" && !Global.GetisOffLine())
				{
					string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SAVE\\" + InIDs[i]);
					// Entries come back as full paths, so the Path.Combine below returns the first
					// entry unchanged.
					m_ZipPath = Directory.GetFileSystemEntries(path, "*.zip");
					string init_ZipPath = Path.Combine(path, m_ZipPath[0]);
					FileInfo fileInfo = new FileInfo(init_ZipPath);
					// Integer division floors, so 524,287,999 bytes gives 511,999 KB and then 499
					// MB, counting as small, while exactly 524,288,000 bytes gives 500 and passes.
					long sizeMB = fileInfo.Length / 1024 / 1024;
					if (sizeMB < 500)
					{
						hasSmallZip = true;
					}
				}
			}
			if (hasSmallZip)
			{
				DialogResult dialogResult = MessageBox.Show("檢查「電子申請服務正常」且「您選擇的檔案小於500MB」，請使用「簽章並送件」功能進行送件。", "警告!!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				// The box has only an OK button, so a shown warning in practice always returns
				// false.
				if (dialogResult == DialogResult.OK)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Each case runs app-exists, PDF, XML, spec transform, folder import, zip, S050 XML,
		/// digest, signature and send/export in that order. A stage runs only if GetResult is still
		/// true, and isCancel is checked between stages so a cancel request stops the case at the
		/// next boundary.
		/// </summary>
		private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
		{
			// The first Master lines are the selected count and a blank separator.
			backgroundWorker1.ReportProgress(0, new State_User("Master", "選擇" + m_Manager.m_FunctionType + "筆數：" + m_Manager.GetCaseCount() + "筆"));
			backgroundWorker1.ReportProgress(0, new State_User("Master", ""));
			try
			{
				while (m_Manager.GetNext())
				{
					if (isCancel(sender, e))
					{
						return;
					}
					// GetNewStep advances the manager's percentage; the stage objects report
					// through the same four handlers.
					backgroundWorker1.ReportProgress(m_Manager.GetNewStep(), new State_User("Master", m_Manager.GetStartMessage()));
					Validator_AppExist validator_AppExist = new Validator_AppExist(m_Manager);
					validator_AppExist.validStarted += onValidStarted;
					validator_AppExist.validError += onValidError;
					validator_AppExist.validEnded += onValidEnded;
					validator_AppExist.m_isImport = false;
					validator_AppExist.Valid(Linkpdf);
					if (m_Manager.GetResult())
					{
						if (isCancel(sender, e))
						{
							return;
						}
						backgroundWorker1.ReportProgress(m_Manager.GetNewStep());
						Validator_PDF validator_PDF = new Validator_PDF(m_Manager);
						validator_PDF.validStarted += onValidStarted;
						validator_PDF.validError += onValidError;
						validator_PDF.validEnded += onValidEnded;
						validator_PDF.Valid(Linkpdf);
						if (m_Manager.GetResult())
						{
							if (isCancel(sender, e))
							{
								return;
							}
							backgroundWorker1.ReportProgress(m_Manager.GetNewStep());
							Validator_XMLSeq validator_XMLSeq = null;
							Validator_XML validator_XML = null;
							// Cases without metadata skip XML validation and keep their current
							// result.
							if (m_Manager.m_NowCase.m_HasMetadata)
							{
								validator_XMLSeq = new Validator_XMLSeq(m_Manager.m_NowCase.m_App);
								validator_XMLSeq.validStarted += onValidStarted;
								validator_XMLSeq.validError += onValidError;
								validator_XMLSeq.validEnded += onValidEnded;
								validator_XMLSeq.Valid();
								validator_XML = new Validator_XML(m_Manager.m_NowCase.m_App);
								validator_XML.validStarted += onValidStarted;
								validator_XML.validError += onValidError;
								validator_XML.validEnded += onValidEnded;
								validator_XML.Valid();
								// Also validates every non-empty XML file of the case, not only
								// the application.
								ValidatorXMLContent();
							}
							if (m_Manager.GetResult())
							{
								if (m_Manager.m_NowCase.m_HasMetadata)
								{
									Transformer_Spec transformer_Spec = new Transformer_Spec(m_Manager);
									transformer_Spec.validStarted += onValidStarted;
									transformer_Spec.validError += onValidError;
									transformer_Spec.validEnded += onValidEnded;
									transformer_Spec.Transform();
									transformer_Spec = null;
								}
								if (isCancel(sender, e))
								{
									return;
								}
								backgroundWorker1.ReportProgress(m_Manager.GetNewStep());
								Importer_Folder importer_Folder = new Importer_Folder(m_Manager);
								importer_Folder.validStarted += onValidStarted;
								importer_Folder.validError += onValidError;
								importer_Folder.validEnded += onValidEnded;
								importer_Folder.m_isImport = false;
								// Metadata cases transform XML using Linkpdf; the other cases only
								// go through Valid050Md5.
								if (m_Manager.m_NowCase.m_HasMetadata)
								{
									importer_Folder.TransformXML(Linkpdf);
								}
								else
								{
									importer_Folder.Valid050Md5();
								}
								importer_Folder = null;
								if (isCancel(sender, e))
								{
									return;
								}
								backgroundWorker1.ReportProgress(m_Manager.GetNewStep());
								string path = m_Manager.m_NowCase.m_Path0;
								string directory = AppDomain.CurrentDomain.BaseDirectory;
								// Zips m_Path0 to SAVE\<DestID>\<AppCode><DestID>.zip;
								// Get_RdcDocId_or_ZipFile rebuilds this same path to record the
								// export size.
								string init_SendPath = Path.Combine(directory, "SAVE\\" + m_Manager.m_NowCase.m_DestID + "\\" + m_Manager.m_NowCase.m_App.m_AppCode + m_Manager.m_NowCase.m_DestID + ".zip");
								ZipLib.Zip(path, init_SendPath, 9, "");
								// These two are hooked only to validError, so they add failures
								// but no start or end lines.
								Creator_S050XML creator_S = new Creator_S050XML(m_Manager);
								Validator_PDF validator_PDF2 = new Validator_PDF(m_Manager);
								creator_S.validError += onValidError;
								validator_PDF2.validError += onValidError;
								if (m_Manager.m_NowCase.m_HasMetadata)
								{
									creator_S.Create();
									validator_PDF2.Valid_SentCaseDuplicate(m_Manager.m_NowCase.m_DestID);
								}
								else
								{
									creator_S.InsertSignTag();
								}
								creator_S = null;
								if (isCancel(sender, e))
								{
									return;
								}
								backgroundWorker1.ReportProgress(m_Manager.GetNewStep());
								Editor_CaseDigest editor_CaseDigest = new Editor_CaseDigest(m_Manager);
								editor_CaseDigest.validStarted += onValidStarted;
								editor_CaseDigest.valiWarn += onValiWarn;
								editor_CaseDigest.validError += onValidError;
								editor_CaseDigest.validEnded += onValidEnded;
								editor_CaseDigest.Edit();
								// Signing and sending happen only when ComCheck passes; the broker
								// is disposed by the using block after Result returns.
								if (editor_CaseDigest.ComCheck())
								{
									if (isCancel(sender, e))
									{
										return;
									}
									backgroundWorker1.ReportProgress(m_Manager.GetNewStep());
									using (Broker_Signature broker = new Broker_Signature(m_Manager.m_NowCase.m_DestID, m_Manager.m_NowCase.m_App.m_AppCode))
									{
										broker.validStarted += onValidStarted;
										broker.validError += onValidError;
										broker.validWarn += onValiWarn;
										broker.validEnded += onValidEnded;
										broker.FillSignature();
										if (isCancel(sender, e))
										{
											return;
										}
										backgroundWorker1.ReportProgress(m_Manager.GetNewStep());
										Result(broker, sender, e);
									}
								}
								editor_CaseDigest = null;
							}
							validator_XMLSeq = null;
							validator_XML = null;
						}
						validator_PDF = null;
					}
					validator_AppExist = null;
					if (isCancel(sender, e))
					{
						return;
					}
					// One summary line per case, whether it succeeded or failed, unless a cancel
					// was requested.
					backgroundWorker1.ReportProgress(m_Manager.GetNewStep(), new State_User("Master", " ...... " + m_Manager.GetResultMessage()));
				}
				// Reached only when the loop ends without a cancel return or an exception;
				// afterwards the two global flags are reset.
				CopyTemplateAndList();
				Case045.Global.SetisExpSendF();
				Global.SetisOffLineF();
			}
			catch (Exception ex)
			{
				// The exception is handled here, so RunWorkerCompleted never sees it in e.Error.
				// Messages containing this text cancel the manager; any other exception resets the
				// flags, fails the process and logs the stack trace.
				if (ex.ToString().Contains("舊電子"))
				{
					_logger.Error($"{m_Manager.m_FunctionType}發生錯誤。 錯誤訊息：{ex.Message}");
					MessageBox.Show(m_Manager.m_FunctionType + "流程發生錯誤。 \n請重新執行" + m_Manager.m_FunctionType + "流程，或是請洽客服人員。");
					m_Manager.SetCancel();
				}
				else
				{
					Case045.Global.SetisExpSendF();
					Global.SetisOffLineF();
					m_Manager.FailProcess();
					_logger.Error($"{m_Manager.m_FunctionType}發生錯誤。 錯誤訊息：{ex.StackTrace}");
					MessageBox.Show(m_Manager.m_FunctionType + "流程發生錯誤。 \n請重新執行" + m_Manager.m_FunctionType + "流程，或是請洽客服人員。");
				}
			}
		}

		/// <summary>
		/// Validates order and content of each case file whose document text is non-empty; files
		/// with empty text are skipped.
		/// </summary>
		private void ValidatorXMLContent()
		{
			foreach (File045 file in m_Manager.m_NowCase.m_Files)
			{
				if (!(file.m_Doc.InnerText == ""))
				{
					Validator_XMLSeq validator_XMLSeq = new Validator_XMLSeq(file);
					validator_XMLSeq.validStarted += onValidStarted;
					validator_XMLSeq.validError += onValidError;
					validator_XMLSeq.validEnded += onValidEnded;
					validator_XMLSeq.Valid();
					Validator_XML validator_XML = new Validator_XML(file);
					validator_XML.validStarted += onValidStarted;
					validator_XML.validError += onValidError;
					validator_XML.validEnded += onValidEnded;
					validator_XML.Valid();
				}
			}
		}

		private void Result(Broker_Signature broker, object sender, DoWorkEventArgs e)
		{
			// Hands over to sending or export only if the case is still valid and the broker's
			// member check passes; the CaseSender is disposed when done.
			if (m_Manager.GetResult() && broker.CheckMember())
			{
				using (CaseSender caseSender = new CaseSender(broker.m_PathXML, broker.m_PathZip))
				{
					caseSender.validStarted += onValidStarted;
					caseSender.validError += onValidError;
					caseSender.validEnded += onValidEnded;
					if (isCancel(sender, e))
					{
						return;
					}
					backgroundWorker1.ReportProgress(m_Manager.GetNewStep());
					Get_RdcDocId_or_ZipFile(sender, e, caseSender);
				}
			}
		}

		/// <summary>
		/// Export only. Success is judged by the exact message "匯出成功！". The CSV is named &lt;first
		/// char of ExportZipName&gt;_yyyyMMddHHmmss.csv; without an ExportZipName (no export zip made)
		/// neither the CSV nor the templates are written.
		/// </summary>
		private void CopyTemplateAndList()
		{
			List<string> exportedIds = new List<string>();
			List<string> failedIds = new List<string>();
			if (m_Manager.m_FunctionType.Equals("匯出"))
			{
				// An empty ExportZipName yields an empty type, which skips writing below.
				string exportType = string.IsNullOrEmpty(ExportZipName) ? "" : ExportZipName.Substring(0, 1);
				foreach (Case045 @case in m_Manager.m_Cases)
				{
					// Any other message, including a failure text, puts the case on the failed
					// list.
					if (@case.m_ResultMessage.Equals("匯出成功！"))
					{
						exportedIds.Add(@case.m_SrcID.ToString());
					}
					else
					{
						failedIds.Add(@case.m_SrcID.ToString());
					}
				}
				_logger.Info($"案件匯出完成。匯出成功檔案：{exportedIds.Count}件，匯出失敗檔案：{failedIds.Count}件");
				_logger.Info($"匯出臨櫃送件清單開始...匯出檔案類型：{exportType}");
				if (m_Manager.m_NowCase.m_Result.ToString() != "falied" && exportType != "")
				{
					// Only the successful IDs go into the CSV. Example: ExportZipName "Xabc.zip"
					// gives X_<yyyyMMddHHmmss>.csv in ExpZipPath.
					Exporter exporter = new Exporter(ZipType.ExpSend, exportedIds);
					exporter.WriteCSV(ExpZipPath + "\\" + exportType + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".csv");
					CopytoPath(ExpZipPath, exportType, "word");
					_logger.Info($"匯出臨櫃送件清單成功。匯出檔案類型：{exportType}，檔案放置位置：{ExpZipPath}");
				}
			}
		}

		private void Get_RdcDocId_or_ZipFile(object sender, DoWorkEventArgs e, CaseSender caseSender)
		{
			// Send mode: a reply without a "result" key counts as FAIL. SUCCESS (any letter case)
			// stores and shows the reply, FAIL reports error ER20040196 with failReason and marks
			// the case failed, and any other value does nothing.
			if (m_Manager.m_FunctionType.Equals("送件"))
			{
				Hashtable hashtable = caseSender.FillSendDigest(sender, e, m_Manager);
				if (!hashtable.ContainsKey("result"))
				{
					hashtable.Add("result", "FAIL");
				}
				if (hashtable["result"].ToString().ToUpper().Equals("SUCCESS"))
				{
					m_Manager.m_NowCase.setResultHT(hashtable);
					ShowSendFinalResult(hashtable);
				}
				if (hashtable["result"].ToString().ToUpper().Equals("FAIL"))
				{
					string code = "ER20040196";
					string[] parameters = new string[1]
					{
						Convert.ToString(hashtable["failReason"])
					};
					onValidError(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR(code, parameters).getMsgText()));
				}
			}
			else
			{
				// Export mode: the returned zip name is recorded even when the case failed, but
				// the copy and size are recorded only when m_Result is not "failed".
				ExportZipName = caseSender.ExportSendZip(sender, e, m_Manager);
				if (m_Manager.m_NowCase.m_Result.ToString() != "failed")
				{
					onValidStarted(this, new Args_ValidEvent("<font color='black'>匯出臨櫃送件檔開始：</font>"));
					string path = AppDomain.CurrentDomain.BaseDirectory;
					string zipSavePath = Path.Combine(path, "SAVE\\" + m_Manager.m_NowCase.m_DestID + "\\" + m_Manager.m_NowCase.m_App.m_AppCode + m_Manager.m_NowCase.m_DestID + ".zip");
					CopytoPath(ExpZipPath, ExportZipName, "zip");
					m_Manager.m_NowCase.setExpZipName(ExportZipName);
					m_Manager.m_NowCase.setExpZipSize(m_Manager, zipSavePath);
					onValidStarted(this, new Args_ValidEvent("<font color='blue'>匯出臨櫃送件檔成功。</font>"));
					onValidStarted(this, new Args_ValidEvent($"<font color='blue'>臨櫃送件檔名稱={ExportZipName}</font>"));
					_logger.Info($"匯出臨櫃送件檔成功。臨櫃送件檔名稱={ExportZipName}");
				}
			}
		}

		/// <summary>
		/// Shows each of the three reply fields only when present. The memo is Base64 text decoded
		/// as UTF-8; invalid Base64 throws FormatException up to the catch in DoWork.
		/// </summary>
		private void ShowSendFinalResult(Hashtable resultHT)
		{
			if (resultHT.ContainsKey("receiveNo"))
			{
				onValidStarted(this, new Args_ValidEvent($"<font color='blue'>收件編號={resultHT["receiveNo"].ToString()}</font>"));
			}
			if (resultHT.ContainsKey("rdcDocId"))
			{
				onValidStarted(this, new Args_ValidEvent($"<font color='blue'>收文文號={resultHT["rdcDocId"].ToString()}</font>"));
			}
			if (resultHT.ContainsKey("applyCaseNo"))
			{
				onValidStarted(this, new Args_ValidEvent($"<font color='blue'>申請案號={resultHT["applyCaseNo"].ToString()}</font>"));
			}
			_logger.Info("===顯示Server回傳的送件資訊===");
			if (resultHT.ContainsKey("memo"))
			{
				byte[] bytes = Convert.FromBase64String(resultHT["memo"].ToString());
				onValidStarted(this, new Args_ValidEvent($"<font color='red'>備註訊息={Encoding.UTF8.GetString(bytes)}</font>"));
			}
		}

		/// <summary>
		/// Returns the file's whole text, disposing the reader before returning.
		/// </summary>
		private string DebugXMLReader(string p_Path)
		{
			using (StreamReader streamReader = new StreamReader(p_Path))
			{
				string result = streamReader.ReadToEnd();
				return result;
			}
		}

		/// <summary>
		/// "zip" copies SAVE\&lt;DestID&gt;\&lt;ExportName&gt;. Any other copyType ignores
		/// ExportName and copies the fixed application template from the Help folder. An existing
		/// target is overwritten.
		/// </summary>
		public void CopytoPath(string ZipPath, string ExportName, string copyType)
		{
			string sourceFileName = null;
			if (copyType == "zip")
			{
				sourceFileName = AppDomain.CurrentDomain.BaseDirectory + "SAVE\\" + m_Manager.m_NowCase.m_DestID + "\\" + ExportName;
			}
			else
			{
				ExportName = "電子傳達替代方式申請函範本.docx";
				sourceFileName = string.Format("{0}Help\\申請表單與填表須知\\臨櫃光碟送件申請函範本\\{1}", AppDomain.CurrentDomain.BaseDirectory, ExportName);
			}
			File.Copy(sourceFileName, ZipPath + "\\" + ExportName, overwrite: true);
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			// CancelAsync only requests a stop; the worker sees it at its next isCancel check,
			// while the manager is marked cancelled at once.
			if (MessageBox.Show("確定要中斷送件?", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				backgroundWorker1.CancelAsync();
				m_Manager.SetCancel();
			}
		}

		/// <summary>
		/// Each result button closes the form with its own DialogResult (OK, Abort, Retry, Yes) so
		/// the caller can choose the next screen.
		/// </summary>
		private void btnSent_Click(object sender, EventArgs e)
		{
			Case045.Global.SetisExpSendF();
			Close();
			base.DialogResult = DialogResult.OK;
		}

		private void btnFail_Click(object sender, EventArgs e)
		{
			Close();
			base.DialogResult = DialogResult.Abort;
		}

		private void btnBoxIn_Click(object sender, EventArgs e)
		{
			if (m_Manager.m_FunctionType.Equals("匯出"))
			{
				btnBoxIn.Visible = false;
			}
			Close();
			base.DialogResult = DialogResult.Retry;
		}

		private void btnLogSent_Click(object sender, EventArgs e)
		{
			Close();
			base.DialogResult = DialogResult.Yes;
		}

		/// <summary>
		/// Writes the accumulated WebDetail text as UTF-8 to the chosen .htm file.
		/// </summary>
		private void btnSaveAs_Click(object sender, EventArgs e)
		{
			if (saveFileDialog1.ShowDialog() == DialogResult.OK)
			{
				File.WriteAllText(saveFileDialog1.FileName, WebDetail, Encoding.UTF8);
				MessageBox.Show("另存簽章送件記錄 完成!", "另存簽章送件記錄", MessageBoxButtons.OK);
			}
		}

		/// <summary>
		/// Lists the IDs the manager reports as sent, using the SentCreateSuccess CSV layout.
		/// </summary>
		private void btnCSV_Click(object sender, EventArgs e)
		{
			if (saveFileDialog2.ShowDialog() == DialogResult.OK)
			{
				Exporter exporter = new Exporter(ZipType.SentCreateSuccess, m_Manager.GetSentIDs());
				exporter.WriteCSV(saveFileDialog2.FileName);
				MessageBox.Show("匯出送件成功清單 完成!", "匯出送件成功清單", MessageBoxButtons.OK);
			}
		}

		/// <summary>
		/// Routes by substring, with the first match winning. "￣" lines are shown gray (drawn black
		/// by ProgressChanged) and kept out of the case log. The search-start line adds a rule to
		/// the log and is shown with no colour. The font tag is stripped for display but kept in
		/// the log.
		/// </summary>
		private void onValidStarted(object sender, Args_ValidEvent args)
		{
			if (args.m_Message.IndexOf("￣") > -1)
			{
				backgroundWorker1.ReportProgress((int)m_Manager.m_Percentage, new State_User("Detail", "gray", args.m_Message + "\n"));
				return;
			}
			if (args.m_Message.IndexOf("尋找申請書開始") > -1)
			{
				string message = "<hr/>" + args.m_Message;
				m_Manager.m_NowCase.m_Log.AppendLine("<font color='black' face='新細明體'>" + message + "</font><br/>");
				backgroundWorker1.ReportProgress((int)m_Manager.m_Percentage, new State_User("Detail", args.m_Message + "\n"));
				return;
			}
			// "> 0" skips a match at position 0; a tagged message such as "<font color='blue'>x"
			// has "blue" at index 13.
			if (args.m_Message.IndexOf("blue") > 0)
			{
				m_Manager.m_NowCase.m_Log.AppendLine("<font color='blue'>" + args.m_Message + "</font><br/>");
				args.m_Message = args.m_Message.Replace("<font color='blue'>", "");
				args.m_Message = args.m_Message.Replace("</font>", "");
				backgroundWorker1.ReportProgress((int)m_Manager.m_Percentage, new State_User("Detail", "blue", args.m_Message + "\n"));
				return;
			}
			if (args.m_Message.IndexOf("red") > 0)
			{
				m_Manager.m_NowCase.m_Log.AppendLine("<font color='red'>" + args.m_Message + "</font><br/>");
				args.m_Message = args.m_Message.Replace("<font color='red'>", "");
				args.m_Message = args.m_Message.Replace("</font>", "");
				backgroundWorker1.ReportProgress((int)m_Manager.m_Percentage, new State_User("Detail", "red", args.m_Message + "\n"));
				return;
			}
			m_Manager.m_NowCase.m_Log.AppendLine("<font color='black'>" + args.m_Message + "</font><br/>");
			args.m_Message = args.m_Message.Replace("<font color='black'>", "");
			args.m_Message = args.m_Message.Replace("</font>", "");
			backgroundWorker1.ReportProgress((int)m_Manager.m_Percentage, new State_User("Detail", "black", args.m_Message + "\n"));
		}

		private void onValidError(object sender, Args_ValidEvent args)
		{
			// Marking failure first makes every later GetResult check in DoWork skip the remaining
			// stages of this case.
			m_Manager.SetFailed();
			m_Manager.m_NowCase.m_Log.AppendLine("<font color='red'> »" + args.m_Message + "</font><br/>");
			backgroundWorker1.ReportProgress((int)m_Manager.m_Percentage, new State_User("Detail", "red", " »" + args.m_Message.Replace(Environment.NewLine, "\n") + "\n"));
		}

		private void onValiWarn(object sender, Args_ValidEvent args)
		{
			// Unlike errors, warnings leave the case result unchanged.
			m_Manager.m_NowCase.m_Log.AppendLine("<font color='orange'> »" + args.m_Message + "</font><br/>");
			backgroundWorker1.ReportProgress((int)m_Manager.m_Percentage, new State_User("Detail", "orange", " »" + args.m_Message.Replace(Environment.NewLine, "\n") + "\n"));
		}

		private void alertError(string err_message)
		{
			// Choosing Cancel in the popup requests a worker stop; other answers may only change
			// m_isResumeNext.
			using (PopError popError = new PopError(err_message, m_Manager.m_FunctionType))
			{
				popError.ResumeNextChanged += onResumeNextChanged;
				if (popError.ShowDialog() == DialogResult.Cancel)
				{
					backgroundWorker1.CancelAsync();
				}
			}
		}

		private void onResumeNextChanged(object sender, Args_ValidEvent e)
		{
			m_isResumeNext = e.isResumeNext;
		}

		private void onValidEnded(object sender, Args_ValidEvent args)
		{
			// A throwaway DoWorkEventArgs lets isCancel run here; its Cancel flag is discarded,
			// but SetCancel still reaches the manager.
			if (!isCancel(sender, new DoWorkEventArgs(args)))
			{
				if (m_Manager.GetResult())
				{
					m_Manager.m_NowCase.m_Log.AppendLine(args.m_Message + "成功。<br/><br/>");
					backgroundWorker1.ReportProgress((int)m_Manager.m_Percentage, new State_User("Detail", "black", args.m_Message + "成功。\n\n"));
				}
				else
				{
					m_Manager.m_NowCase.m_Log.AppendLine("<font color='red'>" + args.m_Message + "失敗。</font><br/><br/>");
					backgroundWorker1.ReportProgress((int)m_Manager.m_Percentage, new State_User("Detail", "red", args.m_Message + "失敗。\n\n"));
					// Asks whether to go on only if more cases remain and the user has not chosen
					// to resume without asking.
					if (m_Manager.HasNext() && !m_isResumeNext)
					{
						alertError(m_Manager.GetQueryMessage());
					}
				}
			}
		}

		private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// Runs on the UI thread. Updates are ignored once a cancel is pending. The percentage
			// must fit the bar's range, which defaults to 0–100.
			if (!backgroundWorker1.CancellationPending)
			{
				progressBar1.Value = e.ProgressPercentage;
				labelPercent.Text = "預估完成比例" + e.ProgressPercentage + "%";
				if (!(e.UserState is State_User state_User))
				{
					return;
				}
				// Any update carrying a state clears this label, so a "Sent" text lasts only until
				// the next message.
				labelZipSent.Text = "";
				if (state_User.m_target.Equals("Master"))
				{
					if (txtList != null)
					{
						txtList.AppendText(state_User.m_message + Environment.NewLine);
					}
					return;
				}
				if (state_User.m_target.Equals("Detail"))
				{
					WebDetail += state_User.m_message;
					if (state_User.m_color == null)
					{
						WinDetial.SelectionColor = Color.Black;
					}
					else if (state_User.m_color.Equals("orange"))
					{
						WinDetial.SelectionColor = Color.Orange;
					}
					else if (state_User.m_color.Equals("red"))
					{
						WinDetial.SelectionColor = Color.Red;
					}
					else if (state_User.m_color.Equals("blue"))
					{
						WinDetial.SelectionColor = Color.Blue;
					}
					else
					{
						WinDetial.SelectionColor = Color.Black;
					}
					WinDetial.LanguageOption = RichTextBoxLanguageOptions.UIFonts;
					Font font = new Font(new FontFamily("新細明體"), 10f, FontStyle.Regular);
					WinDetial.SelectionFont = font;
					WinDetial.SelectionIndent = 10;
					// Text inserted at the caret takes the selection colour and font set above;
					// then the caret moves to the end and scrolls.
					WinDetial.SelectedText = state_User.m_message;
					WinDetial.SelectionStart = WinDetial.TextLength;
					WinDetial.ScrollToCaret();
				}
				else if (state_User.m_target.Equals("Sent"))
				{
					labelZipSent.Text = state_User.m_message;
				}
			}
		}

		private bool isCancel(object sender, DoWorkEventArgs e)
		{
			// Sets e.Cancel so RunWorkerCompleted reports Cancelled, and also marks the manager.
			if (backgroundWorker1.CancellationPending)
			{
				e.Cancel = true;
				m_Manager.SetCancel();
				return true;
			}
			return false;
		}

		private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// After a cancel the manager is advanced once more, the form returns Cancel and is
			// disposed. Without cancel or error, the progress panel is swapped for the summary
			// panel, and the CSV button is hidden when nothing succeeded.
			if (e.Cancelled)
			{
				m_Manager.GetNext();
				MessageBox.Show("使用者停止送件作業。");
				base.DialogResult = DialogResult.Cancel;
				Dispose(disposing: true);
			}
			else if (e.Error != null)
			{
				MessageBox.Show("發生錯誤。 詳細錯誤訊息：" + e.Error.ToString());
			}
			else
			{
				labSummary.Text = m_Manager.GetBriefReport();
				panel2.Hide();
				if (m_Manager.GetSuccessCount() < 1)
				{
					btnCSV.Visible = false;
				}
				panel1.Show();
			}
		}

		private void BoxInBtn(string functionType)
		{
			// Export has no "continue sending" path, so that button is hidden from the start.
			if (functionType == "匯出")
			{
				btnBoxIn.Visible = false;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
			// The manager is disposed whenever it is set, regardless of the disposing flag.
			if (m_Manager != null)
			{
				m_Manager.Dispose(true);
			}
		}

		/// <summary>
		/// Layout setup. panel1 (result buttons) and panel2 (progress) occupy nearly the same area,
		/// and Load and RunWorkerCompleted switch which one is visible. The worker is wired for
		/// progress reports and cancellation.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtList = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnSent = new System.Windows.Forms.Button();
			this.labSummary = new System.Windows.Forms.Label();
			this.btnBoxIn = new System.Windows.Forms.Button();
			this.btnCSV = new System.Windows.Forms.Button();
			this.btnFail = new System.Windows.Forms.Button();
			this.btnLogSent = new System.Windows.Forms.Button();
			this.btnSaveAs = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.labelZipSent = new System.Windows.Forms.Label();
			this.labelPercent = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.btnCancel = new System.Windows.Forms.Button();
			this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.saveFileDialog2 = new System.Windows.Forms.SaveFileDialog();
			this.WinDetial = new System.Windows.Forms.RichTextBox();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			base.SuspendLayout();
			this.txtList.BackColor = System.Drawing.SystemColors.Info;
			this.txtList.Location = new System.Drawing.Point(35, 84);
			this.txtList.Multiline = true;
			this.txtList.Name = "txtList";
			this.txtList.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtList.Size = new System.Drawing.Size(388, 395);
			this.txtList.TabIndex = 7;
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(37, 62);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(89, 12);
			this.label1.TabIndex = 8;
			this.label1.Text = "送件摘要清單：";
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(443, 62);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(89, 12);
			this.label2.TabIndex = 9;
			this.label2.Text = "送件詳細資訊：";
			this.panel1.Controls.Add(this.btnSent);
			this.panel1.Controls.Add(this.labSummary);
			this.panel1.Controls.Add(this.btnBoxIn);
			this.panel1.Location = new System.Drawing.Point(30, 487);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(767, 86);
			this.panel1.TabIndex = 12;
            this.btnSent.Image = global::Validator.Properties.Resources.ok;
			this.btnSent.Location = new System.Drawing.Point(630, 30);
			this.btnSent.Name = "btnSent";
			this.btnSent.Size = new System.Drawing.Size(124, 34);
			this.btnSent.TabIndex = 11;
			this.btnSent.Text = "結束";
			this.btnSent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnSent.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnSent.UseVisualStyleBackColor = true;
			this.btnSent.Click += new System.EventHandler(btnSent_Click);
			this.labSummary.AutoSize = true;
			this.labSummary.Location = new System.Drawing.Point(63, 9);
			this.labSummary.Name = "labSummary";
			this.labSummary.Size = new System.Drawing.Size(0, 12);
			this.labSummary.TabIndex = 10;
            this.btnBoxIn.Image = global::Validator.Properties.Resources.add;
			this.btnBoxIn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnBoxIn.Location = new System.Drawing.Point(460, 30);
			this.btnBoxIn.Name = "btnBoxIn";
			this.btnBoxIn.Size = new System.Drawing.Size(134, 34);
			this.btnBoxIn.TabIndex = 1;
			this.btnBoxIn.Text = "繼續傳送其他案件";
			this.btnBoxIn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnBoxIn.UseVisualStyleBackColor = true;
			this.btnBoxIn.Click += new System.EventHandler(btnBoxIn_Click);
            this.btnCSV.Image = global::Validator.Properties.Resources.export;
			this.btnCSV.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnCSV.Location = new System.Drawing.Point(510, 27);
			this.btnCSV.Name = "btnCSV";
			this.btnCSV.Size = new System.Drawing.Size(133, 37);
			this.btnCSV.TabIndex = 13;
			this.btnCSV.Text = "匯出送件成功清單";
			this.btnCSV.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnCSV.UseVisualStyleBackColor = true;
			this.btnCSV.Click += new System.EventHandler(btnCSV_Click);
            this.btnFail.Image = global::Validator.Properties.Resources.fail;
			this.btnFail.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnFail.Location = new System.Drawing.Point(6, 29);
			this.btnFail.Name = "btnFail";
			this.btnFail.Size = new System.Drawing.Size(113, 37);
			this.btnFail.TabIndex = 12;
			this.btnFail.Text = "至送件失敗匣";
			this.btnFail.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnFail.UseVisualStyleBackColor = true;
			this.btnFail.Click += new System.EventHandler(btnFail_Click);
            this.btnLogSent.Image = global::Validator.Properties.Resources.history;
			this.btnLogSent.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnLogSent.Location = new System.Drawing.Point(373, 27);
			this.btnLogSent.Name = "btnLogSent";
			this.btnLogSent.Size = new System.Drawing.Size(129, 38);
			this.btnLogSent.TabIndex = 3;
			this.btnLogSent.Text = "至日誌-送件記錄";
			this.btnLogSent.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnLogSent.UseVisualStyleBackColor = true;
			this.btnLogSent.Click += new System.EventHandler(btnLogSent_Click);
            this.btnSaveAs.Image = global::Validator.Properties.Resources.save;
			this.btnSaveAs.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnSaveAs.Location = new System.Drawing.Point(127, 28);
			this.btnSaveAs.Name = "btnSaveAs";
			this.btnSaveAs.Size = new System.Drawing.Size(134, 37);
			this.btnSaveAs.TabIndex = 4;
			this.btnSaveAs.Text = "另存簽章送件記錄";
			this.btnSaveAs.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnSaveAs.UseVisualStyleBackColor = true;
			this.btnSaveAs.Click += new System.EventHandler(btnSaveAs_Click);
			this.panel2.Controls.Add(this.labelZipSent);
			this.panel2.Controls.Add(this.labelPercent);
			this.panel2.Controls.Add(this.label3);
			this.panel2.Controls.Add(this.progressBar1);
			this.panel2.Controls.Add(this.btnCancel);
			this.panel2.Location = new System.Drawing.Point(31, 485);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(766, 88);
			this.panel2.TabIndex = 13;
			this.labelZipSent.AutoSize = true;
			this.labelZipSent.Location = new System.Drawing.Point(635, 54);
			this.labelZipSent.Name = "labelZipSent";
			this.labelZipSent.Size = new System.Drawing.Size(0, 12);
			this.labelZipSent.TabIndex = 4;
			this.labelPercent.AutoSize = true;
			this.labelPercent.Location = new System.Drawing.Point(629, 30);
			this.labelPercent.Name = "labelPercent";
			this.labelPercent.Size = new System.Drawing.Size(77, 12);
			this.labelPercent.TabIndex = 3;
			this.labelPercent.Text = "預估完成比例";
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(6, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(89, 12);
			this.label3.TabIndex = 2;
			this.label3.Text = "案件送件進度：";
			this.progressBar1.Location = new System.Drawing.Point(7, 24);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(613, 21);
			this.progressBar1.TabIndex = 1;
            this.btnCancel.Image = global::Validator.Properties.Resources.Stop;
			this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnCancel.Location = new System.Drawing.Point(346, 48);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(89, 32);
			this.btnCancel.TabIndex = 0;
			this.btnCancel.Text = "中斷送件";
			this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(btnCancel_Click);
			this.backgroundWorker1.WorkerReportsProgress = true;
			this.backgroundWorker1.WorkerSupportsCancellation = true;
			this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(backgroundWorker1_DoWork);
			this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(backgroundWorker1_ProgressChanged);
			this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
			this.saveFileDialog1.DefaultExt = "htm";
			this.saveFileDialog1.Filter = "htm檔案 | *.htm";
			this.saveFileDialog1.Title = "記錄另存新檔";
			this.saveFileDialog2.DefaultExt = "csv";
			this.saveFileDialog2.Filter = "csv檔案 | *.csv";
			this.saveFileDialog2.Title = "記錄送件成功清單";
			this.WinDetial.BackColor = System.Drawing.Color.White;
			this.WinDetial.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.WinDetial.Cursor = System.Windows.Forms.Cursors.Default;
			this.WinDetial.Font = new System.Drawing.Font("Times New Roman", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.WinDetial.Location = new System.Drawing.Point(443, 84);
			this.WinDetial.Name = "WinDetial";
			this.WinDetial.ReadOnly = true;
			this.WinDetial.RightMargin = 330;
			this.WinDetial.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
			this.WinDetial.Size = new System.Drawing.Size(356, 395);
			this.WinDetial.TabIndex = 16;
			this.WinDetial.Text = "";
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
			base.Name = "ReporterSent";
			this.Text = "簽章並送件";
			base.Load += new System.EventHandler(ReporterSent_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
