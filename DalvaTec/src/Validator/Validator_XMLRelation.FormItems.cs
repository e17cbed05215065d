/*
 * Adds a set of rule checks to Validator_XMLRelation that read the form document m_Doc, and for
 * some checks the file settings in m_File. Each check that finds a problem builds an
 * Args_ValidEvent from a numbered message and passes it to db. Most checks test only whether nodes
 * exist, or read the first match of an XPath, so a later duplicate node is not examined.
 * Placeholder values such as NA and 後補 exempt a field from several of the checks. A few checks
 * read nodes without first testing that they exist, so they expect those nodes to be present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using DalvaTec.Service;
using System.Web.Services;


namespace DalvaTec.Validator
{
    public partial class Validator_XMLRelation
    {

        //SpecSeq
        private void ValidSpecSeq()
        {
            // Only whether the nodes exist matters: a sequence node anywhere with no description01
            // node anywhere gives ER20040068.
            if (m_Doc.SelectNodes("//sequence").Count > 0)
            {
                XmlNodeList PNode = m_Doc.SelectNodes("//description01");

                if (PNode.Count == 0)
                {
                    db(this, new Args_ValidEvent(DalvaTec.Service.SyvebexMessageHandler.getSyvebexMessageERROR("ER20040068").getMsgText()));

                }
            }
        }



        //驗證代理人如有NA則報錯
        private void ValidAppman()
        {
            // Expects a check-list/contact node; if it is missing, SelectSingleNode returns null
            // and reading InnerText throws. Only the two listed contact values lead to the name
            // check.
            if (m_Doc.SelectSingleNode("//check-list/contact").InnerText.Equals("未變更本案基本資料") || m_Doc.SelectSingleNode("//check-list/contact").InnerText.Equals("外審無須附送"))
            {
                string[] tPath={
                                "//simpleapplicant/simpleap-tw-name",
                                "//simpleapplicant/simpleap-tw-comname",
                                "//simpleapplicant/simpleap-en-name",
                                "//simpleapplicant/simpleap-en-comname"};
                ValidAppman(tPath);
            }
        }

        /// <summary>
        /// The break exits only the inner loop, but the outcome is one flag. Any number of exact NA
        /// or NA,NA matches across all paths yields a single ER20040114. For example, a tw-name of
        /// NA plus an en-name of NA,NA gives one message.
        /// </summary>
        private void ValidAppman(string[] xapplicants)
        {
            bool IsReplace = false;
            foreach (string xapplicant in xapplicants)
            {
                foreach (XmlNode node in m_Doc.SelectNodes(xapplicant))
                {
                    if (node.InnerText.Equals("NA") || node.InnerText.Equals("NA,NA"))
                    {
                        IsReplace = true;
                        break;
                    }
                }
            }

            if (IsReplace == true)
            {
                db(this, new Args_ValidEvent(DalvaTec.Service.SyvebexMessageHandler.getSyvebexMessageERROR("ER20040114").getMsgText()));
            }
        }



        //檢查文號長度
        private void Validfilereferenceid()
        {
            // The limit is in UTF-8 bytes, not characters, and only the first file-reference-id is
            // measured. Sixty ASCII characters pass, but 21 CJK characters at 3 bytes each make 63
            // bytes and fail.
            if ((m_Doc.SelectNodes("//file-reference-id").Count > 0) && (System.Text.Encoding.GetEncoding("utf-8").GetByteCount(m_Doc.SelectSingleNode("//file-reference-id").InnerText) > 60))
            {
                db(this, new Args_ValidEvent(DalvaTec.Service.SyvebexMessageHandler.getSyvebexMessageERROR("ER20040057").getMsgText()));
            }
        }




        private void validclaim()
        {

            // The two claim forms exclude each other: if both tags appear anywhere, ER20040106 is
            // sent.
            if (m_Doc.SelectNodes("//claim").Count > 0 && m_Doc.SelectNodes("//claim01").Count > 0)
            {
                db(this, new Args_ValidEvent(DalvaTec.Service.SyvebexMessageHandler.getSyvebexMessageERROR("ER20040106").getMsgText()));
            }



        }


        //檢查圖片數量
        private void validTradePic()
        {
            // Only the first cl-mark-representation is looked at. The relative path img counts
            // only its direct img children, and two or more gives ER20040060.
            if (m_Doc.SelectNodes("//cl-mark-representation").Count > 0)
            {
                XmlNode img = m_Doc.SelectSingleNode("//cl-mark-representation");
                if (img.SelectNodes("img").Count > 1)
                {
                    db(this, new Args_ValidEvent(DalvaTec.Service.SyvebexMessageHandler.getSyvebexMessageERROR("ER20040060").getMsgText()));
                }
            }
        }



        //FormName,false:NA and 後補,要偵錯。
        private void ValidAppNum(string FormName)
        {
            // Each of the three number fields is checked on its own, so one document can produce
            // up to three ER20040100 messages. The match is exact, so a value like NA1 passes.
            // FormName supplies the label only for application-num.
            if (m_Doc.SelectNodes("//original-application-num").Count > 0)
            {
                if ((m_Doc.SelectSingleNode("//original-application-num").InnerText == "NA") || (m_Doc.SelectSingleNode("//original-application-num").InnerText == "後補"))
                {
                    db(this, new Args_ValidEvent(DalvaTec.Service.SyvebexMessageHandler.getSyvebexMessageERROR("ER20040100", "原申請案號").getMsgText()));
                }
            }


            if (m_Doc.SelectNodes("//application-num").Count > 0)
            {
                if ((m_Doc.SelectSingleNode("//application-num").InnerText == "NA") || (m_Doc.SelectSingleNode("//application-num").InnerText == "後補"))
                {
                    db(this, new Args_ValidEvent(DalvaTec.Service.SyvebexMessageHandler.getSyvebexMessageERROR("ER20040100", FormName).getMsgText()));
                }
            }


            if (m_Doc.SelectNodes("//design-application-num").Count > 0)
            {
                if ((m_Doc.SelectSingleNode("//design-application-num").InnerText == "NA") || (m_Doc.SelectSingleNode("//design-application-num").InnerText == "後補"))
                {
                    db(this, new Args_ValidEvent(DalvaTec.Service.SyvebexMessageHandler.getSyvebexMessageERROR("ER20040100", "原設計申請案號").getMsgText()));
                }
            }



        }








        //TMark92   92年前服務標章不可申請註冊
        private void TMark92()
        {
            // Both codes are tried against the same first case-code. A node can equal only one of
            // them, so at most one ER20040059 results.
            List<string> CaseCodeList = new List<string>() { "AAR", "BC" };

            foreach (string CodeCase in CaseCodeList)
            {

                if (m_Doc.SelectNodes("//case-code").Count > 0 && m_Doc.SelectNodes("//type-of-mark").Count > 0)
                {
                    if ((m_Doc.SelectSingleNode("//case-code").InnerText == CodeCase) && (m_Doc.SelectSingleNode("//type-of-mark").InnerText == "商標(92年修正前服務標章)"))
                    {
                        db(this, new Args_ValidEvent(DalvaTec.Service.SyvebexMessageHandler.getSyvebexMessageERROR("ER20040059").getMsgText()));
                    }
                }
            }
        }


        //61.	請檢查代理人專利的欄位：應繳規費有變動者66與不變動者欄位67是否未設為必填欄位？
        private void SupplyFee()
        {

            // The mere presence of either tag is reported, whatever it contains; if both are
            // present, two ER20040105 messages go out.
            if (m_Doc.SelectNodes("//opt-claim06").Count > 0)
            {
                db(this, new Args_ValidEvent(DalvaTec.Service.SyvebexMessageHandler.getSyvebexMessageERROR("ER20040105", "【本次修正申請專利範圍-應繳規費有變動者】", "【發明專利案修正申請專利範圍-應繳規費有變動者】").getMsgText()));
            }
            if (m_Doc.SelectNodes("//opt-claim07").Count > 0)
            {
                db(this, new Args_ValidEvent(DalvaTec.Service.SyvebexMessageHandler.getSyvebexMessageERROR("ER20040105", "【本次修正申請專利範圍-應繳規費不變者】", "【發明專利案修正申請專利範圍-應繳規費不變者】").getMsgText()));
            }
        }


        //申請內容取訊息偵錯需顯示
        private void ValidAppContent()
        {
            // A missing case-code leaves CaseCode empty, which falls into default, so the content
            // check still runs. Only 22202 skips it.
            string CaseCode = "";
            if (m_Doc.SelectNodes("//case-code").Count > 0)
            {
                CaseCode = m_Doc.SelectSingleNode("//case-code").InnerText;
            }
            switch (CaseCode)
            {
                case("22202"):  //再審查
                    break;
                default:
                    ValidAppContent(CaseCode);
                    break;
            }
        }

        //檢查有無申請內容
        private void ValidAppContent(string CaseCode)
        {
            // Fails only when no application-content node exists at all; an empty one passes.
            if (m_Doc.SelectNodes("//application-content").Count < 1)
            {
                db(this, new Args_ValidEvent(DalvaTec.Service.SyvebexMessageHandler.getSyvebexMessageERROR("ER20040102", "【申請內容】").getMsgText()));
            }

        }


        //新式樣新型技報專用
        /// <summary>
        ///   新型技報填 新式樣
        ///   新型原案不為 E
        /// </summary>
        private void ValidNewtypeTechnicalReport()
        {
            // When the patent type is the technical-report value, application-num is read without
            // a presence check and passed to CheckApplicationNum. The second test runs
            // independently, so a technical report with a long number goes through both checks.
            if (m_Doc.SelectNodes("//type-of-patent").Count > 0 && m_Doc.SelectSingleNode("//type-of-patent").InnerText == "新型技報")
            {
                CheckApplicationNum(m_Doc.SelectSingleNode("//application-num").InnerText);
            }
            if (m_Doc.SelectNodes("//application-num").Count > 0
                         && m_Doc.SelectSingleNode("//application-num").InnerText.Length > 9)
            {
                ValidApplication_numE(m_Doc.SelectSingleNode("//application-num").InnerText);
            }
        }


        //非新型技報不可填E
        private void ValidApplication_numE(string Application_num)
        {
            // The caller guarantees the number is longer than 9 characters, so index 9, the tenth
            // character, exists. An E there is accepted only for case codes 24806, 24808, 24810
            // and 24814; any other code gives ER20040204. A case-code node must exist.
            if ((Application_num.Substring(9, 1)) == "E")
            {
                switch (m_Doc.SelectSingleNode("//case-code").InnerText)
                {
                    case ("24806"):
                        break;
                    case ("24808"):
                        break;
                    case ("24810"):
                        break;
                    case ("24814"):
                        break;
                    default:

                        db(this, new Args_ValidEvent(DalvaTec.Service.SyvebexMessageHandler.getSyvebexMessageERROR("ER20040204").getMsgText()));

                        break;
                }

            }
        }
        //新型技報檢查能否填E
        private void CheckApplicationNum(string ApplicationNum)
        {
            // Short-circuit order keeps Substring safe: a 9-character number makes Length != 12
            // true, so the error is sent without reaching Substring(9, 1). A valid value has
            // exactly 12 characters with E as the tenth.
            if ((ApplicationNum.Length != 12) || (ApplicationNum.Substring(9, 1) != "E"))
            {
                db(this, new Args_ValidEvent(DalvaTec.Service.SyvebexMessageHandler.getSyvebexMessageERROR("ER20040103").getMsgText()));

            }
        }





        /// <summary>
        /// 申請書選項
        /// </summary>
        private void ValidTypeOfPatent()
        {

            // A missing or placeholder patent type skips the whole option check without any
            // message.
            if (m_Doc.SelectNodes("//type-of-patent").Count < 1) return;
            if (m_Doc.SelectSingleNode("//type-of-patent").InnerText.Equals("NA") || m_Doc.SelectSingleNode("//type-of-patent").InnerText.Equals("後補")) return;

            try
            {
                // Each direct child of check-list whose local name contains one of these words is
                // tested with ValidTypeOfSpe. The break after the first failing word means a child
                // is added to ErrOption only once.
                string[] nodeNames = new string[] { "abstract", "description", "claims", "drawing" };
                List<string> ErrOption = new List<string>();//錯誤的申請書選項
                XmlNode cNodes = m_Doc.SelectSingleNode("//check-list");
                foreach (XmlNode node in cNodes)
                {
                    foreach (string nodeName in nodeNames)
                    {
                        if (node.LocalName.Contains(nodeName))
                        {
                            if (ValidTypeOfSpe(m_Doc.DocumentElement.LocalName, node))
                            {
                                ErrOption.Add(node.LocalName);
                                break;
                            }
                        }
                    }
                }

                string ErrOpt = "";

                if (ErrOption.Count > 0)
                {
                    //nameMapping
                    XmlDocument xDoc = new XmlDocument();
                    // Each erroneous option name is looked up among the children of the mapping
                    // element by their name attribute, and every match adds its element name in
                    // brackets. For example, ErrOption ["abstract01"] with a child <X
                    // name="abstract01"> builds 【X】. All names then go into one ER20040203
                    // message.
                    xDoc.Load(m_File.m_MappingPath);
                    XmlNode NodeList = xDoc.SelectSingleNode("//附送書件");
                    foreach (string errorNode in ErrOption)
                    {
                        foreach (XmlNode MapNode in NodeList)
                        {
                            if (MapNode.Attributes["name"].InnerText == errorNode)
                            {
                                ErrOpt += "【" + MapNode.Name + "】";
                            }

                        }
                    }

                    db(this, new Args_ValidEvent(DalvaTec.Service.SyvebexMessageHandler.getSyvebexMessageERROR("ER20040203", ErrOpt).getMsgText()));

                }
            }
            catch (Exception)
            {

            }

        }

        //驗證申請書特殊欄位
        private bool ValidTypeOfSpe(string AppName, XmlNode node)
        {

            // Derives the expected two-digit suffix from the number's fourth character: 1 gives
            // 01, 2 gives 02, and 3 gives 03, or 04 when a tenth character D is present. Any other
            // character leaves Spe empty, so every option is flagged. Expects both type-of-patent
            // and application-num to exist.
            bool Err = false;
            string type_of_patent = m_Doc.SelectSingleNode("//type-of-patent").InnerText;
            string application_num = m_Doc.SelectSingleNode("//application-num").InnerText;
            //申請書特殊欄
            string Spe = "";
            switch (application_num.Substring(3, 1))
            {
                case "1":
                    Spe = "01";
                    break;
                case "2":
                    Spe = "02";
                    break;
                case "3":
                    if (application_num.Length > 9)
                    {
                        if (application_num.Substring(9, 1) == "D")
                        {
                            Spe = "04";
                        }
                        else
                        {
                            Spe = "03";
                        }
                    }
                    else
                    {
                        Spe = "03";
                    }
                    break;
                default:
                    break;

            }

            // Compares the last two characters of the option's local name, so drawing04 matches
            // Spe 04.
            if (node.LocalName.Substring(node.LocalName.Length - 2, 2) != Spe)
            {
                Err = true;
            }
            // For a reexam root this result replaces the suffix result entirely. tmp is 03 or 04
            // when that text appears after position 1 in the name, otherwise 01. Example: claims02
            // with Spe 02 gives tmp 01, so Err is true.
            if (AppName == "reexam")
            {
                string tmp = "";
                if (node.LocalName.IndexOf("03") > 1)
                {
                    tmp = "03";
                }
                else if (node.LocalName.IndexOf("04") > 1)
                {
                    tmp = "04";
                }
                else
                {
                    tmp = "01";
                }
                if (tmp != Spe)
                {
                    Err = true;
                }
                else if (tmp == Spe)
                {
                    Err = false;
                }

            }

            return Err;
        }

        //必填欄位轉譯需求
        private void ValidRequiredcolumn()
        {

            // Case codes V, BC, W and X are exempt from needing application content. case-code is
            // read without a presence check.
            List<string> noErrList = new List<string>() { "V", "BC", "W", "X" };
            string CaseCode = m_Doc.SelectSingleNode("//case-code").InnerText;

            if (!noErrList.Contains(CaseCode))
            {
                ValidAppContent(CaseCode);
            }
        }



        private void Valid_RegistrationItems()
        {
            int cnt = 0;
            // Counts direct children of the registration-items element whose text contains 是. At
            // least one is required; if no children exist, the count is also 0 and ER20040206 is
            // sent.
            XmlNodeList tNode = m_Doc.SelectNodes("//login-review-changelogin-registration-items/*");

            foreach (System.Xml.XmlNode node in tNode)
            {
                if (node.InnerText.Contains("是"))
                {
                    cnt++;
                }
            }

            if (cnt < 1)
            {
                db(this, new Args_ValidEvent(DalvaTec.Service.SyvebexMessageHandler.getSyvebexMessageERROR("ER20040206").getMsgText()));
            }

        }
        

        /// <summary>
        /// 重單代理人名稱
        /// </summary>
        static public string TwComname = string.Empty;

        //同一類別不可重複填寫
        private void ValidClassNumber()
        {
            // Trimming spaces and leading zeros makes 05 and 5 the same class. A value of 000
            // becomes empty and is skipped. Every repeat after the first is reported: three
            // entries of 5 give two ER20040017 messages.
            List<string> classes = new List<string>();
            foreach (XmlNode node in m_Doc.SelectNodes("//classnumber"))
            {
                string number = node.InnerText.Trim().TrimStart('0');
                if (number == "" || number == "NA" || number == "後補") continue;
                if (classes.Contains(number))
                {
                    db(this, new Args_ValidEvent(DalvaTec.Service.SyvebexMessageHandler.getSyvebexMessageERROR("ER20040017", number).getMsgText()));
                }
                classes.Add(number);
            }
        }

        //申請標的：類別須為第1至45類，各類須有商品或服務名稱且不重複
        private void ValidGoods()
        {
            // The class number must parse as an integer from 1 to 45 unless it is NA or 後補. A
            // missing classnumber defaults to empty, fails TryParse, and is reported with an empty
            // argument.
            foreach (XmlNode node in m_Doc.SelectNodes("//goodsandservicelist"))
            {
                string classNumber = XMLUtil.GetOptionValue(node, "./classnumber", "");
                int number;
                if (classNumber != "NA" && classNumber != "後補" && (!int.TryParse(classNumber, out number) || number < 1 || number > 45))
                {
                    db(this, new Args_ValidEvent(DalvaTec.Service.SyvebexMessageHandler.getSyvebexMessageERROR("ER20040014", classNumber).getMsgText()));
                }
                // Items are split on both ASCII and full-width semicolons, then trimmed.
                // Duplicates are grouped on the trimmed text, so "a;a ；b" reports a once, however
                // many copies there are.
                string[] items = XMLUtil.GetOptionValue(node, "./items", "").Split(new[] { ';', '；' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).ToArray();
                if (items.Length == 0)
                {
                    db(this, new Args_ValidEvent(DalvaTec.Service.SyvebexMessageHandler.getSyvebexMessageERROR("ER20040024", classNumber).getMsgText()));
                }
                foreach (string item in items.GroupBy(x => x).Where(g => g.Count() > 1).Select(g => g.Key))
                {
                    db(this, new Args_ValidEvent(DalvaTec.Service.SyvebexMessageHandler.getSyvebexMessageERROR("ER20040025", classNumber, item).getMsgText()));
                }
            }
        }

        //商標種類須與申請書相符：團體、證明標章申請書不可為商標，商標申請書不可為團體或證明標章
        private void ValidMark()
        {
            // Any type other than exactly 商標, or 商標 followed by an opening parenthesis, counts as
            // a group type. A group file must have a group type. A non-group file with a
            // mark-application root must not have one. Either mismatch gives ER20040028.
            string type = XMLUtil.GetOptionValue(m_Doc, "//type-of-mark", "");
            if (type == "" || type == "NA" || type == "後補") return;
            string root = m_Doc.DocumentElement.LocalName;
            bool isGroupType = type != "商標" && !type.StartsWith("商標(");
            bool isMarkApplication = root == "trademark-application" || root.EndsWith("-mark-application") || root.EndsWith("-marks-application");
            if ((m_File.m_IsGroup && !isGroupType) || (!m_File.m_IsGroup && isMarkApplication && isGroupType))
            {
                db(this, new Args_ValidEvent(DalvaTec.Service.SyvebexMessageHandler.getSyvebexMessageERROR("ER20040028", type, m_File.m_TwName_long).getMsgText()));
            }
        }

        //分割件數須為2以上之整數
        private void Validpacking()
        {
            // Each package-num must be an integer of 2 or more, so 1, abc and empty text are all
            // reported. NA and 後補 are skipped.
            foreach (XmlNode node in m_Doc.SelectNodes("//package-num"))
            {
                int count;
                if (node.InnerText == "NA" || node.InnerText == "後補") continue;
                if (!int.TryParse(node.InnerText, out count) || count < 2)
                {
                    db(this, new Args_ValidEvent(DalvaTec.Service.SyvebexMessageHandler.getSyvebexMessageERROR("ER20040044", node.InnerText).getMsgText()));
                }
            }
        }

        //影音檔、聲音檔格式
        private void bioDeposit()
        {
            ValidMediaFile("//multimedia", "影音", new[] { ".mp4", ".avi", ".mpg", ".mpeg", ".wmv" });
            ValidMediaFile("//cl-sound-mark", "聲音", new[] { ".wav", ".mp3" });
        }

        /// <summary>
        /// Lower-casing makes the suffix match case-insensitive: CLIP.MP4 passes, clip.mov fails.
        /// Empty and placeholder values are skipped, and the message lists all allowed extensions.
        /// </summary>
        private void ValidMediaFile(string xPath, string kind, string[] extensions)
        {
            foreach (XmlNode node in m_Doc.SelectNodes(xPath))
            {
                string file = node.InnerText.Trim();
                if (file == "" || file == "NA" || file == "後補") continue;
                if (!extensions.Any(x => file.ToLower().EndsWith(x)))
                {
                    db(this, new Args_ValidEvent(DalvaTec.Service.SyvebexMessageHandler.getSyvebexMessageERROR("ER20040029", kind, file, string.Join("、", extensions)).getMsgText()));
                }
            }
        }

        //撤回理由
        private void ValidCallawayReason()
        {
            // The count test comes first, so SelectSingleNode is only read when a reason exists.
            // Whitespace-only text counts as missing.
            if (m_Doc.SelectNodes("//reason").Count < 1 || m_Doc.SelectSingleNode("//reason").InnerText.Trim() == "")
            {
                db(this, new Args_ValidEvent(DalvaTec.Service.SyvebexMessageHandler.getSyvebexMessageERROR("ER20040066", "【撤回理由】").getMsgText()));
            }
        }

        //評定、異議、廢止之商品或服務
        private void ValidCancelItem()
        {
            // Only presence matters; the label uses the form's short name from m_File.
            if (m_Doc.SelectNodes("//cancel-item").Count < 1)
            {
                db(this, new Args_ValidEvent(DalvaTec.Service.SyvebexMessageHandler.getSyvebexMessageERROR("ER20040066", "【" + m_File.m_TwName_short + "之商品或服務】").getMsgText()));
            }
        }
    }
}
