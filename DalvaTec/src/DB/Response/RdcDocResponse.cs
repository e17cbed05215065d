/*
 * Adds one RdcDoc row from a DTRdcDoc, binding its eight fields by position, so the argument order
 * must match the column list; each value is sent as its string form.
 */
using System.Linq;
using System.Text;
using System.Data.OleDb;
using DalvaTec.DB.Dto;

namespace DalvaTec.DB.Response
{
    public class RdcDocResponse : BaseResponse
    {
        public int Insert(DTRdcDoc rdcDoc)
        {
			StringBuilder sb = new StringBuilder();
			sb.Append("INSERT INTO RdcDoc(UID,RDC_DOC_ID,APPLY_CASE_NO,RDC_DATE_TIME,CASE_CHI_NAME,CASE_REASON,AGENT_CASE_NO,SUCCESS) ");
			sb.Append(" VALUES(");
			sb.Append("?");
			sb.Append(",?");
			sb.Append(",?");
			sb.Append(",?");
			sb.Append(",?");
			sb.Append(",?");
			sb.Append(",?");
			sb.Append(",?");
			sb.Append(")");
            return execNonQuery(sb.ToString(), rdcDoc.UID, rdcDoc.RDC_DOC_ID, rdcDoc.APPLY_CASE_NO, rdcDoc.RDC_DATE_TIME, rdcDoc.CASE_CHI_NAME, rdcDoc.CASE_REASON, rdcDoc.AGENT_CASE_NO, rdcDoc.SUCCESS);
        }

    }
}
