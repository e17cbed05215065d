/*
 * Refreshes the record counts shown on TreeView nodes, and wraps MessageBox behind a type keyword.
 * Two convenience overloads turn an ArrayList or a single ID into an int array for the main
 * overload. The main overload expands the ALL and Fee group IDs into two receipt child IDs and
 * drops duplicates. For each ID it then looks up a node path, table and filter, counts the
 * matching rows through DBUtility, and writes the count into that child node's text.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using DalvaTec.DB;

namespace DalvaTec.Util
{
    public static class Util_Comm_function
    {
         // 依iFunctionID刷新TreeView中項目之筆數
        // 多筆時以逗號串接：示例--> "(101),(102),(103)"
        // 多筆傳入之狀況
        public static void RefreshTreeViewCount(TreeView m_TreeView, ArrayList arrFunctionID) 
        {
            int[] ary = new int[arrFunctionID.Count];
            for(int i=0;i<arrFunctionID.Count;i++)
            {
                // Each element must be a boxed int; any other element type throws
                // InvalidCastException when it is unboxed.
                ary[i] = (int)arrFunctionID[i];
            }
            Util_Comm_function.RefreshTreeViewCount(m_TreeView, ary);
        }

        // 依iFunctionID刷新TreeView中項目之筆數
        // 單筆時
        public static void RefreshTreeViewCount(TreeView m_TreeView, int inFunctionID)
        {
            int[] a = new int[1];
            a[0] = inFunctionID;
            Util_Comm_function.RefreshTreeViewCount(m_TreeView, a);
        }
        // 依iFunctionID刷新TreeView中項目之筆數
        // 多筆時以逗號串接：示例--> "(101),(102),(103)"
        // 多筆傳入之狀況
        public static void RefreshTreeViewCount(TreeView m_TreeView, int[] iFunctionID)
        {

            string sTreeFunctionName = "";// TreeView 節點之Name
            string sTreeFunctionName_Child = "";// TreeView 節點之Name
            string sTreeFunctionName_Text = "";// TreeView 節點之Text
            string sTableName = "";//依功能ID 轉tableName
            string sWhereClause = ""; // 條件
            int iFunctionID_Child = 0;

            // Holds the distinct child IDs to refresh, in the order first seen. Example: for input
            // {ALL, Fee, Fee_ElecRecDL}, ALL adds Fee_ElecRecDL and Fee_Move2Old, then Fee and the
            // third ID find both already present, so only two counts are queried.
            System.Collections.ArrayList arrFunctionID = new System.Collections.ArrayList();
            
            // 刷新筆數
            try
            {
                for (int i = 0; i < iFunctionID.Length; i++)
                {
                   

                    if (iFunctionID[i] == (int)Util_Common.FunctionID.ALL)
                    {
                        if (!arrFunctionID.Contains((int)Util_Common.FunctionID.Fee_ElecRecDL))
                        {
                            arrFunctionID.Add((int)Util_Common.FunctionID.Fee_ElecRecDL);
                        }
                        if (!arrFunctionID.Contains((int)Util_Common.FunctionID.Fee_Move2Old))
                        {
                            arrFunctionID.Add((int)Util_Common.FunctionID.Fee_Move2Old);
                        }
                     

                    }else if (iFunctionID[i] == (int)Util_Common.FunctionID.Fee){

                        if (!arrFunctionID.Contains((int)Util_Common.FunctionID.Fee_ElecRecDL))
                        {
                            arrFunctionID.Add((int)Util_Common.FunctionID.Fee_ElecRecDL);
                        }
                        if (!arrFunctionID.Contains((int)Util_Common.FunctionID.Fee_Move2Old))
                        {
                            arrFunctionID.Add((int)Util_Common.FunctionID.Fee_Move2Old);
                        }

                    }
                    else
                    {
                        // Any other ID is kept as given; the switch below decides whether it can
                        // be refreshed.
                        if (!arrFunctionID.Contains(iFunctionID[i]))
                        {
                            arrFunctionID.Add(iFunctionID[i]);
                        }
                    }


                }

                for (int i = 0; i < arrFunctionID.Count; i++)
                {
                    iFunctionID_Child = (int)arrFunctionID[i];

                    // 取得節點名稱
                    switch (iFunctionID_Child)
                    {
                        case (int)Util_Common.FunctionID.Fee_ElecRecDL:
                            sTreeFunctionName = "Fee";
                            sTreeFunctionName_Child = "ElecRecDL";
                            sTreeFunctionName_Text = "電子收據";
                            sTableName = "ElecReceipt";
                            sWhereClause = @"where ISHISTORY=false and ISCompleted=true ";
                            break;


                        case (int)Util_Common.FunctionID.Fee_Move2Old:
                            sTreeFunctionName = "Fee";
                            sTreeFunctionName_Child = "Move2Old";
                            sTreeFunctionName_Text = "歷史區";
                            sTableName = "ElecReceipt";
                            sWhereClause = @"where ISHISTORY=true  and ISCompleted=true ";
                            break;
      
                        // An ID without a case returns from the whole method. IDs after it in the
                        // list are not refreshed, while earlier ones have already been updated.
                        default:
                            return;
                    }

                    int iTableCount = 0;
                    // The table name and where clause come only from the fixed cases above, never
                    // from the caller.
                    iTableCount = DBUtility.GetSimpleDataCount(sTableName, sWhereClause);

                    // 刷新筆數
                    m_TreeView.Nodes[sTreeFunctionName].Nodes[sTreeFunctionName_Child].Text = string.Format("{0}({1})", sTreeFunctionName_Text, iTableCount);
                    
                }
            }
            catch (Exception ex)
            {
                // Database and node lookup failures are passed on to the caller rather than
                // swallowed.
                throw ex;
            }

        }

        /// <summary>
        /// 顯示messageBox
        /// </summary>
        /// <param name="sType">error/eerror/info/question/warning</param>
        /// <param name="sText">顯示錯誤訊息</param>
        /// <param name="sCaption">顯示標題</param>
        /// <returns></returns>
        public static DialogResult fShowMessageBox(string sType, string sText, string sCaption)
        {
            // The type is matched case-insensitively. Only question shows Yes and No, the other
            // three known types show OK with their own icon, and any unrecognized string gets a
            // plain box with no icon. A null type throws.
            DialogResult chkOcpt;

            if (sType.ToLower().Equals("error"))
            {
                chkOcpt = MessageBox.Show(sText, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (sType.ToLower().Equals("info"))
            {
                chkOcpt = MessageBox.Show(sText, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (sType.ToLower().Equals("question"))
            {
                chkOcpt = MessageBox.Show(sText, sCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }
            else if (sType.ToLower().Equals("warning"))
            {
                chkOcpt = MessageBox.Show(sText, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
                chkOcpt = MessageBox.Show(sText, sCaption);

            return chkOcpt;
        }
    }
}
