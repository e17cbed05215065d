/*
 * Reads a case's attached documents into m_Case through SpecSetter, flags very large PDFs and asks
 * whether to go on, and separately checks whether the case was already sent or exported. Failures
 * are not thrown to the caller: they go out as validError events, while validStarted and
 * validEnded bracket the reading step. In batch mode any prompt counts as a refusal, since no
 * dialog is shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using iTextSharp.text.pdf;
using log4net;
using DalvaTec.Validator;

namespace Validator.Lib
{
    /// <summary>
    /// 讀取附送書件(說明書、基本資料表等 mapping 有 tag 者)、檢查 PDF 大小，及送件前重覆送件檢查
    /// </summary>
    public class Validator_PDF
    {
        private static readonly ILog logger = LogManager.GetLogger("AppLogger");

        public event ValidStartedEventHandler validStarted;
        public event ValidErrorEventHandler validError;
        public event ValidEndedEventHandler validEnded;

        private ManagerTrans m_Manager;
        private Case045 m_Case;

        //大於500MB 且 每頁大於2MB 者提示
        private const long SIZE_LIMIT = 500L * 1024 * 1024;
        /// <summary>
        /// Compared with the average bytes per page, not any single page. Example: a 600 MB file
        /// with 200 pages averages 3 MB and is listed; with 400 pages it averages 1.5 MB and is
        /// not.
        /// </summary>
        private const long PAGE_LIMIT = 2L * 1024 * 1024;

        public Validator_PDF(ManagerTrans manager)
        {
            m_Manager = manager;
            m_Case = manager.m_NowCase;
        }

        public void Valid(ArrayList Linkpdf)
        {
            validStarted?.Invoke(this, new Args_ValidEvent("讀取附送書件開始："));
            try
            {
                // SpecSetter takes m_Case by ref, so it may replace this validator's case
                // reference; GetFileSizeOverList then reads whatever case it leaves there.
                SpecSetter specSetter = new SpecSetter(ref m_Case);
                // Spec errors are re-raised with this validator as sender, so subscribers only
                // need to watch validError.
                specSetter.validError += onSpecError;
                // Cases with metadata read the documents listed in Linkpdf; the others go through
                // Set040Spec, which is not given Linkpdf.
                if (m_Case.m_HasMetadata)
                {
                    specSetter.SetSpec(Linkpdf);
                }
                else
                {
                    specSetter.Set040Spec();
                }

                List<string> fileSizeOverList = GetFileSizeOverList();
                if (fileSizeOverList.Count > 0)
                {
                    using (PopDuplicate popDuplicate = new PopDuplicate(fileSizeOverList))
                    {
                        // Order matters: in batch mode ShowDialog is never reached and the step
                        // fails; otherwise only a Yes answer lets it pass.
                        if (Case045.Global.GetisBatch() || popDuplicate.ShowDialog() != DialogResult.Yes)
                        {
                            validError?.Invoke(this, new Args_ValidEvent("使用者中斷" + m_Manager.m_FunctionType + "流程。"));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception becomes a validError carrying its message; validEnded still
                // follows, so the step is closed either way.
                logger.Error(ex.Message, ex);
                validError?.Invoke(this, new Args_ValidEvent(ex.Message));
            }
            validEnded?.Invoke(this, new Args_ValidEvent("讀取附送書件"));
        }

        private void onSpecError(object sender, Args_ValidEvent e)
        {
            validError?.Invoke(this, e);
        }

        private List<string> GetFileSizeOverList()
        {
            List<string> list = new List<string>();
            // The application form's source path comes first, then each attached file's; empty or
            // missing paths are skipped below.
            List<string> paths = new List<string> { m_Case.m_App.m_FileSrcPath };
            foreach (File045 file in m_Case.m_Files)
            {
                paths.Add(file.m_FileSrcPath);
            }
            foreach (string path in paths)
            {
                // Files at or under SIZE_LIMIT are skipped before opening, so only large files are
                // parsed by PdfReader to count pages.
                if (string.IsNullOrEmpty(path) || !File.Exists(path) || new FileInfo(path).Length <= SIZE_LIMIT)
                {
                    continue;
                }
                PdfReader reader = new PdfReader(path);
                // Integer division of file length by page count gives the average page size tested
                // against PAGE_LIMIT.
                if (new FileInfo(path).Length / reader.NumberOfPages > PAGE_LIMIT)
                {
                    list.Add(path);
                }
                reader.Close();
            }
            return list;
        }

        /// <summary>
        /// 送件/匯出前檢查案件是否已送件或已匯出；有重覆時詢問是否繼續
        /// </summary>
        public void Valid_SentCaseDuplicate(string destID)
        {
            File045 app = m_Case.m_App;
            using (PopDuplicate popDuplicate = new PopDuplicate(m_Manager.m_FunctionType, ref app, destID))
            {
                // 建構時無重覆即預設為 Yes，不顯示
                if (popDuplicate.DialogResult != DialogResult.Yes && (Case045.Global.GetisBatch() || popDuplicate.ShowDialog() != DialogResult.Yes))
                {
                    // Nothing is returned; the caller learns of the refusal only through its
                    // validError handler.
                    validError?.Invoke(this, new Args_ValidEvent("使用者中斷" + m_Manager.m_FunctionType + "流程。"));
                }
            }
        }
    }
}
