/*
 * Builds read-only member-data dialogs from caption/value string pairs. Each subclass passes a
 * title and its own pairs for one kind of member, and the base form lays them out as rows of a
 * two-column table with a 確定 button underneath. The form sizes itself to fit the table.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ViewCert
{
    /// <summary>
    /// 會員資料查詢結果: a read-only list of caption / value pairs, closed with 確定.
    /// </summary>
    internal class MemberForm : Form
    {
        protected MemberForm(string title, params string[] captionsAndValues)
        {
            Text = title;
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            var table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Padding = new Padding(10) };
            // Arguments come in pairs, the caption at an even index and its value at the next, so
            // the count must be even. The table fills row by row, putting each label in column 0
            // and its text box in column 1.
            for (int i = 0; i < captionsAndValues.Length; i += 2)
            {
                table.Controls.Add(new Label { Text = captionsAndValues[i], AutoSize = true, Anchor = AnchorStyles.Right });
                table.Controls.Add(new TextBox { Text = captionsAndValues[i + 1], ReadOnly = true, Width = 320 });
            }
            var ok = new Button { Text = "確定", DialogResult = DialogResult.OK };
            // Row Length / 2 is the first row after the pairs. MemberAppForm passes 13 pairs (26
            // strings), which fill rows 0 to 12, so the button lands in row 13, column 1.
            table.Controls.Add(ok, 1, captionsAndValues.Length / 2);
            // The same button answers both Enter and Esc, so either key closes the form with OK.
            AcceptButton = CancelButton = ok;
            Controls.Add(table);
        }
    }

    /// <summary>會員資料 - 自然人(申請人)</summary>
    internal class MemberAppForm : MemberForm
    {
        public MemberAppForm(MemberInfromation m)
            : base("會員資料 - 自然人(申請人)", "帳號", m.Uid, "中文姓名", m.FullNameCH, "英文姓名", m.FullNameEN, "電子郵件", m.Email,
                   "電話", m.TelephoneNumber, "行動電話", m.Mobile, "傳真", m.FaxNumber, "聯絡地址", m.LocalConAddrCH,
                   "英文地址", m.LocalConAddrEN, "國籍地址", m.NationalAddrAllO, "憑證號碼", m.CertificateNumber,
                   "憑證序號", m.SerialNumber, "狀態", m.Status) { }
    }

    /// <summary>會員資料 - 自然人(代理人)</summary>
    internal class MemberAgentForm : MemberForm
    {
        public MemberAgentForm(MemberInfromation m)
            : base("會員資料 - 自然人(代理人)", "帳號", m.Uid, "中文姓名", m.FullNameCH, "英文姓名", m.FullNameEN, "代理人證號", m.AttorneyNumber,
                   "事務所代號", m.OfficeID, "事務所名稱", m.OfficeName, "事務所地址", m.OfficeAddrCH, "事務所英文地址", m.OfficeAddrEN,
                   "電子郵件", m.Email, "電話", m.TelephoneNumber, "行動電話", m.Mobile, "傳真", m.FaxNumber,
                   "憑證號碼", m.CertificateNumber, "憑證序號", m.SerialNumber, "狀態", m.Status) { }
    }

    /// <summary>會員資料 - 法人</summary>
    internal class CompanyMemberForm : MemberForm
    {
        public CompanyMemberForm(MemberInfromation m)
            : base("會員資料 - 法人", "帳號", m.Uid, "中文名稱", m.CompanyNameCH, "英文名稱", m.CompanyNameEN, "代表人", m.RpsNameCH,
                   "代表人英文名", m.RpsNameEN, "電子郵件", m.Email, "電話", m.TelephoneNumber, "傳真", m.FaxNumber,
                   "聯絡地址", m.LocalConAddrCH, "英文地址", m.LocalConAddrEN, "憑證號碼", m.CertificateNumber,
                   "憑證序號", m.SerialNumber, "狀態", m.Status) { }
    }
}
