/*
 * Holds one received mail record as strings (receive date, mail number, document id, case number,
 * gist, receiver, receiver code and content), plus a saved path, with no logic of its own.
 */
using System;

/// <summary>
/// MailCaseVO 的摘要描述
/// </summary>
namespace syvebex.s050.common.vo
{
    /// <summary>
    /// MailCaseVO 的摘要描述
    /// </summary>
    public class MailCase
    {
        private String receive_date;
        private String email_no;
        private String rdc_doc_id;
        private String apply_case_no;
        private String gist;
        private String receiver;
        private String receiver_code;
        private String email_content;

        /// <summary>
        /// Each property name is its field name with the first letter capitalised, so receive_date
        /// is exposed as Receive_date.
        /// </summary>
        public String Receive_date { get { return receive_date; } set { receive_date = value; } }
        public String Email_no { get { return email_no; } set { email_no = value; } }
        public String Rdc_doc_id { get { return rdc_doc_id; } set { rdc_doc_id = value; } }
        public String Apply_case_no { get { return apply_case_no; } set { apply_case_no = value; } }
        public String Gist { get { return gist; } set { gist = value; } }
        public String Receiver { get { return receiver; } set { receiver = value; } }

        public String Receiver_code { get { return receiver_code; } set { receiver_code = value; } }
        public String Email_content { get { return email_content; } set { email_content = value; } }


        String savedPath;
        public String SavedPath { get { return savedPath; } set { savedPath = value; } }

    }
}
