/*
 * Looks up CaseNoMap rows by APPLY_CASE_NO and reads the matching AGENT_CASE_NO through the
 * inherited parameterized DataTable query.
 */
using System.Linq;
using System.Text;
using System.Data;
using System.Data.OleDb;

namespace DalvaTec.DB.Response
{
    public class CaseNoMapResponse : BaseResponse
    {
        public static string AGENT_CASE_NO = "AGENT_CASE_NO";

        public DataTable getData(string applyCaseNo)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT * FROM CaseNoMap WHERE APPLY_CASE_NO = ?");

            return getDateTableQuery(sb.ToString(), applyCaseNo);

        }

        /// <summary>
        /// Returns an empty string when no row matches. When several rows match, only the first
        /// row's AGENT_CASE_NO is used. A DBNull value also becomes an empty string, because its
        /// ToString is empty.
        /// </summary>
        public string getAgentCaseNo(string applyCaseNo)
        {
            string result = string.Empty;
            DataTable dt = getData(applyCaseNo);
            if (dt.Rows.Count > 0)
            {
                result = getValue(dt.Rows[0][AGENT_CASE_NO]);
            }
            return result;
        }
    }
}
