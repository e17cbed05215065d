/*
 * Sets DOWNLOAD_TIME and ORIDOWNLOAD_TIME on ElecIssue rows matching both ISSUE_NO and RCV_SN,
 * returning how many rows changed, which is 0 when none match.
 */
using System.Linq;
using System.Text;
using System.Data.OleDb;
using DalvaTec.DB.Dto;
namespace DalvaTec.DB.Response
{
	public class ElecIssueResponse : BaseResponse
    {
        public int UpdateDLTimeByIssuenoAndRcvsn(DTElecIssue bean)
        {
			StringBuilder sb = new StringBuilder();
			sb.Append(" UPDATE ElecIssue ");
			sb.Append(" SET DOWNLOAD_TIME = ?");
			sb.Append(" ,ORIDOWNLOAD_TIME = ?");
			sb.Append(" WHERE ISSUE_NO = ?");
			sb.Append(" AND RCV_SN = ?");
            return execNonQuery(sb.ToString(), bean.DOWNLOAD_TIME, bean.ORIDOWNLOAD_TIME, bean.ISSUE_NO, bean.RCV_SN);
        }

    }
}
