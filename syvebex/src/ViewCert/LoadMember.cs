/*
 * Loads one member's details from the member information web service by ID. parserData fetches the
 * reply, splits it on '|' and '+' into key=value entries and stores them in a Hashtable. It then
 * copies the known keys into a MemberInfromation object in a fixed order: account, names, phones,
 * addresses, certificate, others. The call returns the value of the Result entry, so callers read
 * MemberInformation only after calling it. sID is set only by the one-argument constructor.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Text;
using DalvaTec;
using log4net;
using ViewCert.WebReference;

namespace ViewCert
{
    class LoadMember
    {
        private static readonly ILog _logger = LogManager.GetLogger("AppLogger");

        private MemberInfromation memberInformation;
        private Hashtable keyMap;
        private string sID;

        /// <summary>
        /// 設定會員資訊
        /// </summary>
        internal MemberInfromation MemberInformation
        {
            get { return memberInformation; }
            set { memberInformation = value; }
        }

        public LoadMember()
        {
            memberInformation = new MemberInfromation();
        }

        public LoadMember(string sID)
        {
            memberInformation = new MemberInfromation();
            this.sID = sID;
        }

        /// <summary>
        /// Returns the value of the Result key, null if the reply has none, or the exception text
        /// when the service call or the splitting throws; in that case MemberInformation keeps
        /// whatever was set before the failure.
        /// </summary>
        public string parserData()
        {
            string result = "";
            try
            {
                StringBuilder data = new StringBuilder();
                ArrayList arrList = new System.Collections.ArrayList();
                MemberInfoService memberInfoService = new MemberInfoService();
                data.Append(memberInfoService.queryInfo(sID));

                // A reply such as Result=0|Uid=u1+Mail=m yields the entries Result=0, Uid=u1 and
                // Mail=m; consecutive or trailing separators yield empty entries, which are
                // skipped later.
                char[] charSplit = { '|', '+' };
                int num = data.ToString().Split(charSplit).Length;
                for (int i = 0; i < num; i++)
                {
                    arrList.Add(data.ToString().Split(charSplit)[i]);
                }

                this.setIntoKeyMap(arrList);

                result = (String)this.keyMap["Result"];

            }
            catch (System.Exception ex)
            {
                _logger.Error(ex.StackTrace);
                result = ex.ToString();
            }
            return result;
        }

        /// <summary>
        /// 轉存資料成keyMap
        /// </summary>
        /// <param name="arrText"></param>
        private void setIntoKeyMap(ArrayList arrText)
        {
            // Each call starts a new map. The key is the text before the first '=' and the value
            // is the text between the first and second '=', so a=b=c stores b under a. An entry
            // with no '=' or a repeated key throws here, outside the try below, and the exception
            // reaches parserData.
            keyMap = new System.Collections.Hashtable();
            String key = "";
            String value = "";

            foreach (String text in arrText)
            {
                if (text.Equals("") || text == null)
                {
                    continue;
                }
                key = text.Split('=')[0];
                value = text.Split('=')[1];
                keyMap.Add(key, value);
            }

            // The setters run in this order, and the first one to throw stops the rest; the error
            // is only logged, so later fields stay unset.
            try
            {
                if (keyMap != null && keyMap.Count != 0)
                {
                    this.setAccountAbout(keyMap);
                    this.setNameAbout(keyMap);
                    this.setTelAbout(keyMap);
                    this.setAddrAbout(keyMap);
                    this.setCertificateAbout(keyMap);
                    this.setOthers(keyMap);
                }
            }
            catch (System.Exception ex)
            {
                _logger.Error(ex.StackTrace);
            }

        }

        /// <summary>
        /// 填入關於帳號有關的資訊
        /// </summary>
        /// <param name="data"></param>
        private void setAccountAbout(Hashtable data)
        {
            // A missing key leaves the property null, since the Hashtable indexer returns null for
            // absent keys; the same holds in every setter below.
            this.setAccountType(data);
            memberInformation.Uid = (String)data["Uid"];
            memberInformation.Email = (String)data["Mail"];
        }

        /// <summary>
        /// 帳號類型分類
        /// </summary>
        /// <param name="data"></param>
        private void setAccountType(Hashtable data)
        {

            // Type 1 is split by whether AttorneyNumber is empty: empty gives Person_Application,
            // anything else gives Person_Agent. Type 2 gives Compony, and any other value leaves
            // AccountType unchanged. A missing Type, or a missing AttorneyNumber with Type 1,
            // throws a NullReferenceException that setIntoKeyMap catches, so no later setter runs.
            String type = (String)data["Type"];

            if (type.Equals("1"))
            {
                if (((String)data["AttorneyNumber"]).Equals(""))
                {
                    memberInformation.AccountType = "Person_Application";
                }
                else
                {
                    memberInformation.AccountType = "Person_Agent";
                }
            }
            else if (type.Equals("2"))
            {
                memberInformation.AccountType = "Compony";
            }

            return;

        }

        /// <summary>
        /// 帳號類型姓名欄位相關
        /// </summary>
        /// <param name="data"></param>
        private void setNameAbout(Hashtable data)
        {
            memberInformation.FullNameCH = (String)data["FullNameCH"];
            memberInformation.FullNameEN = (String)data["FullNameEN"];
            memberInformation.CompanyNameCH = (String)data["CompanyNameCH"];
            memberInformation.CompanyNameEN = (String)data["CompanyNameEN"];
            memberInformation.RpsNameCH = (String)data["RpsNameCH"];
            memberInformation.RpsNameEN = (String)data["RpsNameEN"];
            memberInformation.OfficeID = (String)data["OfficeID"];
            memberInformation.OfficeName = (String)data["OfficeName"];
        }

        /// <summary>
        /// 電話相關
        /// </summary>
        /// <param name="data"></param>
        private void setTelAbout(Hashtable data)
        {
            // Phone numbers read the first of each numbered key and pass through fixNumber, so a
            // missing key becomes an empty string rather than null.
            memberInformation.TelephoneNumber = this.fixNumber((String)data["TelephoneNumber1"]);
            memberInformation.Mobile = this.fixNumber((String)data["Mobile1"]);
            memberInformation.FaxNumber = this.fixNumber((String)data["FaxNumber"]);
        }

        /// <summary>
        /// 地址相關
        /// </summary>
        /// <param name="data"></param>
        private void setAddrAbout(Hashtable data)
        {
            memberInformation.LocalConAddrCH = (String)data["LocalConAddrCH"];
            memberInformation.LocalConAddrEN = (String)data["LocalConAddrEN"];
            memberInformation.NationalAddrAllO = (String)data["NationalAddrAllO"];
            memberInformation.OfficeAddrCH = (String)data["OfficeAddrCH"];
            memberInformation.OfficeAddrEN = (String)data["OfficeAddrEN"];
        }

        /// <summary>
        /// 憑證號碼
        /// </summary>
        /// <param name="data"></param>
        private void setCertificateAbout(Hashtable data)
        {
            memberInformation.CertificateNumber = (String)data["CertificateNumber"];
            memberInformation.SerialNumber = (String)data["SerialNumber"];
        }

        private void setOthers(Hashtable data)
        {
            // AttorneyNumber is trimmed of outer dashes in the same way as the phone numbers.
            memberInformation.AttorneyNumber = this.fixNumber((String)data["AttorneyNumber"]);


            // Status is set only when the key exists: empty or 0 maps to an empty label, 1 and 2
            // map to their labels, and any other number maps to an empty label. A non-numeric
            // value makes int.Parse throw, which setIntoKeyMap catches and logs.
            if (data["Status"] != null)
            {
                int num;
                if (((String)data["Status"]).Equals(""))
                {
                    num = 0;
                }
                else
                {
                    num = int.Parse((String)data["Status"]);
                }
                switch (num)
                {
                    case 0:
                        {
                            memberInformation.Status = "";
                            break;
                        }
                    case 1:
                        {
                            memberInformation.Status = "正常";
                            break;
                        }
                    case 2:
                        {
                            memberInformation.Status = "處分中";
                            break;
                        }
                    default:
                        {
                            memberInformation.Status = "";
                            break;
                        }
                }
            }

        }

        /// <summary>
        /// 處理數字的方法
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private String fixNumber(String data)
        {
            // Strips every leading and trailing dash but keeps inner ones: -02-1234- becomes
            // 02-1234 and --- becomes an empty string. Null and empty input return an empty
            // string.
            if (data == null || data.Equals(""))
            {
                return "";
            }
            else
            {
                while (data.StartsWith("-"))
                {
                    data = data.Substring(1, data.Length - 1);
                }
                while (data.EndsWith("-"))
                {
                    data = data.Substring(0, data.Length - 1);
                }
                return data;
            }
        }
    }
}
