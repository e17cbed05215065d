/*
 * Drives a batch of Case045 cases through the validate, import or send workflows. It holds the
 * case list, the index of the current case and the progress-bar state. A caller advances with
 * GetNext, which finalises the previous case and releases its specs, application and files.
 * GetNext then makes the next unprocessed case current and marks it successful until SetFailed or
 * SetCancel changes that. The Info and Status members read each case's result to build the
 * summary, the per-case messages and the list of destination IDs that succeeded, while progress
 * grows by a fixed step on each GetNewStep call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using DalvaTec.Service;
using DalvaTec.Util;
using DalvaTec.Dictionary;
using log4net;
using DalvaTec.DB;
using DalvaTec.DB.editTableAdapters;


namespace DalvaTec.Validator
{
    public class ManagerTrans : IDisposable
    {
        public int m_Count()
        {
            return m_Cases.Count;
        }
        public ManagerTrans(List<string> inIDs, List<string> caseNos, string functionType, bool isOffLine)
        {
            // Each case is expected to report 11 progress steps. With 3 IDs the step is 100 / 33 ≈
            // 3.03, so 33 calls to GetNewStep reach 100. With no IDs the divisor is zero, and the
            // double division gives positive infinity rather than throwing.
            int stepPerCase = 11;
            m_FunctionType = functionType;
            m_Step = 100.0 / (inIDs.Count * stepPerCase);
            // inIDs and caseNos are read by the same index, so caseNos needs at least as many
            // entries as inIDs.
            for (int i = 0; i < inIDs.Count; i++)
            {
                Case045 case045 = new Case045(inIDs[i], caseNos[i]);
                m_Cases.Add(case045);
            }
        }
        /// <summary>
        /// Builds one case per DirectoryInfo item in the list box, with 5 progress steps per case.
        /// The function type picks validation ("檢核") or import ("匯入") for every case.
        /// </summary>
        public ManagerTrans(ListBox pListBox, string functionType)
        {
            double stepPerCase = 5;
            m_FunctionType = functionType;
            m_Step = 100.0 / (pListBox.Items.Count * stepPerCase);
            foreach (DirectoryInfo dir in pListBox.Items)
            {
                Case045 case045 = null;
                if (functionType.Equals("檢核"))
                {
                    case045 = new Case045(dir.FullName, TransType.valid);
                }
                if (functionType.Equals("匯入"))
                {
                    case045 = new Case045(dir.FullName, TransType.import);
                }
                m_Cases.Add(case045);
            }
            pListBox = null;
        }
        /// <summary>
        /// Single-folder form of the list-box constructor: there is one case, so m_Step is 100 / 5
        /// = 20 per step.
        /// </summary>
        public ManagerTrans(DirectoryInfo folderPath, string functionType)
        {
            double stepPerCase = 5;
            m_FunctionType = functionType;
            m_Step = 100.0 / (1 * stepPerCase);

            Case045 case045 = null;
            if (functionType.Equals("檢核"))
            {
                case045 = new Case045(folderPath.FullName, TransType.valid);
            }
            if (functionType.Equals("匯入"))
            {
                case045 = new Case045(folderPath.FullName, TransType.import);
            }
            m_Cases.Add(case045);
        }
        /// <summary>
        /// Reads m_NowCase, so the result means something only after GetNext has made a case
        /// current.
        /// </summary>
        public bool IsImportFolder()
        {
            if (m_NowCase.m_TransType ==TransType.import)
            {
                return true;
            }
            return false;
        }

        #region Process
        public void DeleteBoxIns(Boolean isDeleteLog)
        {
            using (BoxInTableAdapter boxInTable = new BoxInTableAdapter())
            {
                foreach (Case045 case045 in m_Cases)
                {
                    // Deletes the BoxIn records for every case's destination ID through one shared
                    // table adapter, whether or not the case succeeded. isDeleteLog is passed
                    // through unchanged.
                    Case045.DeleteBoxInAction(boxInTable, case045.m_DestID, isDeleteLog);
                }
            }
        }
        #endregion
        #region Info
        /// <summary>
        /// The total counts only succeeded and failed cases, so cancelled and unprocessed cases are
        /// left out of all three figures.
        /// </summary>
        public string GetBriefReport()
        {
            return "共" + m_FunctionType + $"筆數：{GetCasesCount(CaseResult.successed) + GetCasesCount(CaseResult.failed)}筆。 成功筆數：{GetCasesCount(CaseResult.successed)}筆。 失敗筆數：{GetCasesCount(CaseResult.failed)}筆。";
        }
        public string GetQueryMessage()
        {
            // The displayed position is one-based, and the verb in the question is "送件" whatever
            // m_FunctionType holds.
            return string.Format("執行作業第{0}筆：\r\n{1} 發生錯誤。\r\n請確認是否繼續{2}其他案件？", (m_NowIndex + 1), m_NowCase.m_Name, "送件");
        }
        private int GetCasesCount(CaseResult status)
        {
            int count = 0;
            foreach (Case045 case045 in m_Cases)
            {
                if (case045.m_Result.Equals(status))
                {
                    count++;
                }
            }
            return count;
        }
        public int GetSuccessCount()
        {
            return GetCasesCount(CaseResult.successed);
        }
        public int GetCaseCount()
        {
            return m_Cases.Count;
        }
        #endregion

        #region Next
        /// <summary>
        /// Called once before the first case (index -1) to start the loop and again after each
        /// case. It returns false once the next case no longer has result none.
        /// </summary>
        public bool GetNext()
        {
            // A FinalProcess failure on the finished case is reported through validError and does
            // not stop the move to the next case.
            try
            {
                if (m_NowIndex > -1)
                {
                    m_NowCase.FinalProcess();
                }
            }
            catch (Exception ex)
            {
                validError(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040197", ex.Message).getMsgText()));
            }
            if (HasNext())
            {
                // The finished case's spec, application and file objects are released as soon as
                // the loop moves past it.
                if (m_NowIndex >= 0)
                {

                    foreach (Spec045 spec045 in m_Cases[m_NowIndex].m_Specs)
                    {
                        spec045.Dispose(true);
                    }
                    m_Cases[m_NowIndex].m_App.Dispose(true);
                   
                    foreach (File045 file045 in m_Cases[m_NowIndex].m_Files)
                    {
                        file045.Dispose(true);
                    }
                }
                m_NowIndex++;
                m_NowCase = m_Cases[m_NowIndex];
                // The new current case starts as successed. The caller downgrades it with
                // SetFailed or SetCancel when a step goes wrong, and GetResult and
                // GetResultMessage read this value.
                m_NowCase.m_Result = CaseResult.successed;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Runs the case's post-transfer cleanup before its failure-specific cleanup.
        /// </summary>
        public void FailProcess()
        {
            m_NowCase.AfterTransClean();
            m_NowCase.TransFailedClean();
        }
        /// <summary>
        /// Iteration stops at the first following case whose result is no longer none, even if
        /// later cases are still unprocessed.
        /// </summary>
        public bool HasNext()
        {
            if (m_NowIndex + 1 >= m_Cases.Count)
            {
                return false;
            }
            if (m_Cases[m_NowIndex + 1].m_Result.Equals(CaseResult.none))
            {
                return true;
            }
            return false;
        }
        #endregion

        #region Step/Status
        /// <summary>
        /// Adds m_Step and truncates. For example, with a step of 3.03 the returned values are 3,
        /// 6, 9, and so on.
        /// </summary>
        public int GetNewStep()
        {
            m_Percentage += m_Step;
            return (int)m_Percentage;
        }
        /// <summary>
        /// Stores the message on the current case as well as returning it. For "送件" the success
        /// message also carries m_RDC_DOC_ID.
        /// </summary>
        public string GetResultMessage()
        {
            if (m_NowCase.m_Result.Equals(CaseResult.successed))
            {
                m_NowCase.m_ResultMessage = m_FunctionType + "成功！";
                if (m_FunctionType.Equals("送件"))
                {
                    m_NowCase.m_ResultMessage += "收文文號 = " + m_NowCase.m_RDC_DOC_ID;
                }
            }
            else
            {
                m_NowCase.m_ResultMessage = m_FunctionType + "失敗";
            }
            return m_NowCase.m_ResultMessage;
        }
        public bool GetResult()
        {
            if (m_NowCase.m_Result.Equals(CaseResult.successed))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns the destination IDs of succeeded cases in list order; GetBriefReport counts the
        /// same cases as successes.
        /// </summary>
        public List<string> GetSentIDs()
        {
            List<string> idList = new List<string>();
            foreach (Case045 case045 in m_Cases)
            {
                if (case045.m_Result.Equals(CaseResult.successed))
                {
                    idList.Add(case045.m_DestID);
                }
            }
            return idList;
        }
        public string GetStartMessage()
        {
            return (m_NowIndex + 1) + "." + m_NowCase.m_Name;
        }
        public string GetCaseNo()
        {
            return m_NowCase.m_Name;
        }
        public void SetCancel()
        {
            m_NowCase.m_Result = CaseResult.cancelled;
        }
        public void SetFailed()
        {
            m_NowCase.m_Result = CaseResult.failed;
        }
        #endregion

        #region Field

        public event ValidErrorEventHandler validError;
        public string[] m_ZipPath { get; set; }
        public string m_FunctionType;
        public Case045 m_NowCase;
        public List<Case045> m_Cases = new List<Case045>();
        public double m_Percentage;
        public double m_Step;
        /// <summary>
        /// -1 means no case is current yet; the first GetNext call moves it to 0.
        /// </summary>
        private int m_NowIndex = -1;
        #endregion
        /// <summary>
        /// Disposes each case and drops the list; m_NowCase is also disposed when it is set.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_Cases != null)
                {
                    foreach (Case045 case045 in m_Cases)
                    {
                        case045.Dispose(true);
                    }
                    m_Cases.Clear();
                    m_Cases = null;
                }
                if (m_NowCase != null)
                {
                    m_NowCase.Dispose(true);
                }
            }
        }
        void IDisposable.Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
