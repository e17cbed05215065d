/*
 * Adds one BoxDoc row from a DTBoxDoc, binding its six fields through the inherited execNonQuery
 * and returning the affected-row count.
 */
using System.Linq;
using System.Text;
using System.Data.OleDb;
using DalvaTec.DB.Dto;

namespace DalvaTec.DB.Response
{
    public class BoxDocResponse : BaseResponse
    {
        public int Insert(DTBoxDoc boxDoc)
        {
			StringBuilder sb = new StringBuilder();
			sb.Append("INSERT INTO BoxDoc(UID,ISSUE_NO,ISSUE_DATE,APPLY_CASE_NO,ISSUE_TYPE,AGENT_CASE_NO) ");
			sb.Append(" VALUES(");
			sb.Append("?");
			sb.Append(",?");
			sb.Append(",?");
			sb.Append(",?");
			sb.Append(",?");
			sb.Append(",?");
			sb.Append(")");
            // The argument order must match the column list, because each ? is bound by position.
            return execNonQuery(sb.ToString(), boxDoc.UID, boxDoc.ISSUE_NO, boxDoc.ISSUE_DATE, boxDoc.APPLY_CASE_NO, boxDoc.ISSUE_TYPE, boxDoc.AGENT_CASE_NO);
        }

    }
}
