/*
 * Holds one applicant's id, email, customer and type as public fields, with no behavior.
 */
namespace syvebex.s050.common.vo
{
    /// <summary>
    /// 在擷取電子F檔資訊中，供記錄申請人資料的VO
    /// </summary>
    public class Applicant
    {
        public string id;
        public string email;
        public string customer;
        public string type;
    }
}
