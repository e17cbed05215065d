/*
 * Builds the request XML for a fee calculation, passes it to DalvaTec.FeeCalculate.FeeCalculate
 * and returns the total amount from the answer. GetFeeResult stores the input application
 * document, or its file path in loadString, and calls feeXml. feeXml resets the output document to
 * a Project root, and Form2CaseType adds one or two Case elements chosen by the static applicant
 * type. SetCase fills each Case from the Get* helpers, and each helper reads the input again, from
 * appDoc when it is set or else by loading the file at loadString. FirstApplicantType, FirstPDF
 * and AppDir must be set before GetFeeResult runs, because the helpers and the save paths read
 * them.
 */
using System;
using System.Xml;
using DalvaTec.FeeCalculate;

/// <summary> 
/// 計算規費
/// </summary>
/// 
public class FeeLib : XmlTagAndAttributeSaveLib
{
    /// <summary>
    /// Input application document given to the first GetFeeResult overload. While it is null, every
    /// helper loads the file at loadString instead.
    /// </summary>
    private XmlDocument appDoc;
    /// <summary>
    /// Static, like loadString, pdfString and _pdfUse, so one value is shared by every FeeLib
    /// instance. Setting FirstApplicantType on one instance changes the type that all instances
    /// use.
    /// </summary>
    private static ApplicantType _ApplicantType;
    /// <summary>
    /// Path of the input XML given to the second GetFeeResult overload. While appDoc is null, each
    /// helper reloads this file on every call, so the file must stay readable for the whole
    /// calculation.
    /// </summary>
    private static string loadString;
    private static string pdfString;
    /// <summary>
    /// Picks where GetPageCount reads the page count for P0106, P0107 and P0501. False reads
    /// total-page-count, and true reads page-number/total-page through GetTotalPg.
    /// </summary>
    private static Boolean _pdfUse;
    /// <summary>
    /// Prefix joined directly to "fee.xml" and "feeResult.xml", so it needs its trailing separator.
    /// A null value gives bare file names, which resolve against the current directory.
    /// </summary>
    private string appDir;

    #region 自行設定參數

        /// <summary>
        /// 檔案路徑
        /// </summary>
        public string AppDir
        {
            set
            {
                appDir = value;
            }
            get
            {
                return appDir;
            }
        }
        /// 案件類別
        public ApplicantType FirstApplicantType
        {
            // Writes the static field, so the value outlives this instance and applies to every
            // instance until it is set again.
            set
            {
                _ApplicantType = value;
            }
            get
            {
                return _ApplicantType;
            }
        }

        /// 是否使用PDF
        public Boolean FirstPDF
        {
            // Stored statically like the applicant type. Only GetPageCount reads it.
            set
            {
                _pdfUse = value;
            }
            get
            {
                return _pdfUse;
            }
        }

        /// <summary>
        /// Instance field that is set from each class 35 list's own isUserDefine, so it holds the
        /// flag of the class 35 list read last.
        /// </summary>
        private Boolean _35IsUserDefine; //是否第35類 使用者自訂
        /// <summary>
        /// Result of GetEqSysName for the most recent goods list that had item text. It is not
        /// reset between lists or between calls. SetCase writes it as the UserDefine tag after its
        /// loop, so that tag reflects the last such list.
        /// </summary>
        private Boolean isUserDefine;   //是否相符 eq.xml 名稱

	#endregion

    /// <summary>
    /// Adds the Case elements for the current applicant type. SetCase picks the Case at position
    /// CaseNum - 1, so CaseNum 1 must come before 2. A type with no branch here adds no Case at
    /// all. Every path returns true.
    /// </summary>
    private bool Form2CaseType(ref XmlDocument docFee)
    {
    	switch (_ApplicantType)
        {
            // Example: P0101 with with-substantive-exam "是" gives Case 4001 and then Case 4003.
            // With "否", or with no such node, only 4001 is added.
            case ApplicantType.P0101:
            case ApplicantType.P0201:
            case ApplicantType.P0301:
                //	中	
                SetCase(1, "4001", ref docFee);
                //實體審查
                if (GetWithSubstantiveExam())
                {
                    SetCase(2, "4003", ref docFee);
                }
                break;
            case ApplicantType.P0102:
            case ApplicantType.P0202:
            case ApplicantType.P0302:
                //	中	展延逾審查期限聲請書
                SetCase(1, "4014", ref docFee);
                break;
            case ApplicantType.P0103:
            case ApplicantType.P0104:
            case ApplicantType.P0205:
                //	中	實體審查聲請書
                SetCase(1, "4022", ref docFee);
                break;
            case ApplicantType.P0203:
            case ApplicantType.P0303:
            case ApplicantType.P0304:
                //	中	申請復審理由書
                SetCase(1, "4023", ref docFee);
                break;
            case ApplicantType.P0105:
                //	中	再審查理由書
                SetCase(1, "4002", ref docFee);
                break;
            case ApplicantType.P0106:
                //	中	補充資料
                SetCase(1, "4003", ref docFee);
                break;
            // P0107 adds case 4003 only when substantive examination is requested. Without it the
            // Project gets no Case, and only the Project attributes and TotalAmount are written.
            case ApplicantType.P0107:
                //實體審查
                if (GetWithSubstantiveExam())
                {
                    SetCase(1, "4003", ref docFee);
                }
                break;
            // GetInventionType returns true only for type-of-patent "design". So "invention" and
            // any other value take the 4005/4013 pair, and "design" takes the 4025/4030 pair.
            case ApplicantType.P0501:
                if(GetInventionType() == false)
                {
                    //	中	分割申請書 for invention
                    SetCase(1, "4005", ref docFee);
                    //低收 附件分割申請書
                    SetCase(2, "4013", ref docFee);
                }
                else
                {
                	//	中	分割申請書 for design
                    SetCase(1, "4025", ref docFee);
                    //低收 附件分割申請書
                    SetCase(2, "4030", ref docFee);
                }
                break;
            // P0801 always adds two Cases, 4031 and 4013, while P0802 adds only 4031.
            case ApplicantType.P0801:
                //	中	附件更正申請書
                SetCase(1, "4031", ref docFee);
                //低收 附件分割申請書
                SetCase(2, "4013", ref docFee);
                break;
            case ApplicantType.P0802:
                //	中	附件更正申請書
                SetCase(1, "4031", ref docFee);
                break;
            //商標總收文
            case ApplicantType.T0101:
            case ApplicantType.T0102:
            case ApplicantType.T0103:
            case ApplicantType.T0104:
            case ApplicantType.T0105:
            case ApplicantType.T0106:
            case ApplicantType.T0107:
            case ApplicantType.T0108:
            case ApplicantType.T0109:
            case ApplicantType.T0110:
            case ApplicantType.T0111:
            case ApplicantType.T0112:
            case ApplicantType.T0113:
            case ApplicantType.T0114:
            case ApplicantType.T0115:
            case ApplicantType.T0116:
            case ApplicantType.T0117:
            case ApplicantType.T0118:
            case ApplicantType.T0119:
                //	中	總收文
                SetCase(1, "0001", ref docFee);
                break;
            case ApplicantType.T0401:
                //	中	申請延展註冊期限
                SetCase(1, "0003", ref docFee);
                break;
            case ApplicantType.T0505:
            case ApplicantType.T0502:
            case ApplicantType.T0201:
                //	中	申請商標移轉登記
                SetCase(1, "0005", ref docFee);
                break;
            // T0507 and T0509 map to 0009, while T0506 and T0508 below map to 4012. SetCase also
            // gives T0506 and T0508 a single empty GoodCategory, whatever goods the input lists.
            case ApplicantType.T0507:
            case ApplicantType.T0509:
                    //179附表一 國際
                    SetCase(1, "0009", ref docFee);
                    break;
            case ApplicantType.T0506:
            case ApplicantType.T0508:
                    //179附表一 國際
                    SetCase(1, "4012", ref docFee);
                    break;
            case ApplicantType.T0301:
                    // 中	罰鍰處分書
                    SetCase(1, "0004", ref docFee);
                    break;
            case ApplicantType.T0601:
                    // 中	申請異議
                    SetCase(1, "0014", ref docFee);
                    break;
            case ApplicantType.T0602:
            case ApplicantType.T0603:
                    // 中	申請評定
                    SetCase(1, "0015", ref docFee);
                    break;
            // P1202 adds case type 4013 as its only Case.
            case ApplicantType.P1202:
                    //低收 附件更正申請書
                    SetCase(1, "4013", ref docFee);
                break;
            
    	}
    	return true;
    }

	/// <summary>
   	/// xml head
   	/// </summary>
   	/// <param name="docFee"></param>
	//產生流程中的XML檔案
    public void feeXml(ref XmlDocument docFee)
    {
        // LoadXml replaces whatever docFee held, so calling this twice on one document rebuilds it
        // rather than stacking Cases.
        XmlNode xmlChildNode = null;

        //-------Front Declaration Start-------

        //建立初始化XmlDocument
        docFee.LoadXml("<Project></Project>");
        XmlElement root1 = docFee.DocumentElement;
        XmlDeclaration xmldecl1 = null;
        //加XmlDeclaration
        xmldecl1 = docFee.CreateXmlDeclaration("1.0", "UTF-8", null);
        xmldecl1.Encoding = "UTF-8";
        //加<?XML version='1.0' encoding="UTF-8" >
        docFee.InsertBefore(xmldecl1, root1);

        //-------Front Declaration End-------
        
        //定位root
        xmlChildNode = docFee.SelectSingleNode("Project");
        //檔名，專利、商標形式
        xmlAttribute(ref docFee, xmlChildNode, "name", "040_FeeFile");
        xmlAttribute(ref docFee, xmlChildNode, "DocumentNo", "" );
        //取得案件類別
        Form2CaseType(ref docFee);
        //定位total
        xmlChildNode = docFee.SelectSingleNode("Project");
        // TotalAmount is added only after Form2CaseType has run, so it follows every Case under
        // Project. It is left empty here and read back from the calculator's answer in
        // GetFeeResult.
        tagVal(ref docFee, xmlChildNode, "TotalAmount", "");
    }

   	/// <summary>
   	/// 取得規費金額
   	/// </summary>
   	/// <param name="_pdfString">pdf路徑</param>
   	/// <returns>string型態的規費값字串</returns>
   	public string GetFeeResult(ref XmlDocument docFee, XmlDocument appDoc, string _pdfString)
    {
       // Keeps the given document for every helper. This overload does not change loadString.
       this.appDoc = appDoc;
        pdfString = _pdfString;
        //產生流程中的XML檔案
        feeXml(ref docFee);
        //儲存xml至fee.xml
        docFee.Save(appDir + "fee.xml");

        //建立費的物件
        DalvaTec.FeeCalculate.FeeCalculate myfee = new DalvaTec.FeeCalculate.FeeCalculate();
        //取得計算後的費用
        try
        {
            // FeeCalc takes the request as an XML string, and its returned string replaces docFee.
            // After this call the caller's document holds the calculator's answer, not the request
            // that was saved in fee.xml.
            docFee.LoadXml(myfee.FeeCalc(docFee.OuterXml));
            //儲存xml至feeResult.xml
            docFee.Save(appDir + "feeResult.xml");
            String XmlPathGoodFee = "/Project/Case/GoodCategory/GoodFee";
            docFee.SelectNodes(XmlPathGoodFee);
            //取得總金額
            return docFee.SelectSingleNode("descendant::TotalAmount").InnerXml.ToString();
        }
        catch (Exception)
        {
            // Any failure from FeeCalc, from parsing its answer, from saving, or from a missing
            // TotalAmount node reaches the caller unchanged.
            throw;
        }
    }

   	/// <summary>
   	/// 取得規費金額
   	/// </summary>
   	/// <param name="_loadString">xml路徑字串</param>
   	/// <param name="_pdfString">pdf路徑</param>
   	/// <returns>string型態的規費값字串</returns>
    //取得規費金額
    public string GetFeeResult(ref XmlDocument docFee, string _loadString, string _pdfString)
    {
        // Only loadString is set here. appDoc keeps any document that an earlier call on this
        // instance gave, and the helpers read loadString only while appDoc is null.
        loadString = _loadString;
        pdfString = _pdfString;
        //產生流程中的XML檔案
        feeXml(ref docFee);
        //儲存xml至fee.xml
        docFee.Save(appDir + "fee.xml");

        //建立費的物件
        DalvaTec.FeeCalculate.FeeCalculate myfee = new DalvaTec.FeeCalculate.FeeCalculate();
        //取得計算後的費用
        try
        {
            // Same sequence as the other overload: fee.xml holds the request, and feeResult.xml
            // and docFee hold the answer. The inner XML of the first TotalAmount in document order
            // is returned.
            docFee.LoadXml(myfee.FeeCalc(docFee.OuterXml));
            //儲存xml至feeResult.xml
            docFee.Save(appDir + "feeResult.xml");
            String XmlPathGoodFee = "/Project/Case/GoodCategory/GoodFee";
            docFee.SelectNodes(XmlPathGoodFee);
            //取得總金額
            return docFee.SelectSingleNode("descendant::TotalAmount").InnerXml.ToString();
        }
        catch (Exception)
        {
            throw;
        }
    }

    #region 設定Fee XML所需之值
    /// <summary>
    /// 設定case內的Node值
    /// </summary>
    private void SetCase(short CaseNum, string CaseType, ref XmlDocument docFee)
    {
        XmlNode xmlChildNode = null;
        String initalItem = null;
        //案件程序
        xmlChildNode = docFee.SelectSingleNode("Project");
        tagVal(ref docFee, xmlChildNode, "Case", "");

        //案件程序個數順序
        XmlNodeList xmlCaseNodeList = xmlChildNode.SelectNodes("Case");
        // Position CaseNum - 1 among Project's Case children, so CaseNum 1 fills the first Case
        // and 2 fills the second.
        xmlChildNode = xmlCaseNodeList[CaseNum - 1];

        //專利號碼
        xmlAttribute(ref docFee, xmlChildNode, "CaseNo", GetCaseNo(CaseType));
        //申請種類
        tagVal(ref docFee, xmlChildNode, "FeeType", GetFeeType());
        //案件程序
        tagVal(ref docFee, xmlChildNode, "CaseType", CaseType);


        //商標類別
        tagVal(ref docFee, xmlChildNode, "TradeType", GetTradeType());

        //計算商品類別的數目(同一商品類別不重複計算(ex:40跟3736 3736只會計算一個40))
        int _35NonItemCount = 0;         //第35類3519商品計數

        int _35ItemCount = 0;        //第35類非3519商品計數

        // The input is loaded here for the goods lists. Each Get* helper called below loads it
        // again on its own when appDoc is null.
        XmlDocument inputLoadDoc = null;
        if (appDoc == null)
        {
            inputLoadDoc = new System.Xml.XmlDocument();
            inputLoadDoc.Load(loadString);
        }
        else
        {
            inputLoadDoc = appDoc;
        }
        //抓要計算的商品類別
        XmlNodeList itemCount1 = inputLoadDoc.SelectNodes("//goodsandservicelist");

        // One empty GoodCategory is written when the input has no goodsandservicelist, or when the
        // type is T0506 or T0508. Any goods in the input are then ignored.
        if (itemCount1.Count == 0 || (ApplicantType.T0506).Equals(_ApplicantType) || (ApplicantType.T0508).Equals(_ApplicantType))
        {
            tagVal(ref docFee, xmlChildNode, "GoodCategory", "");
            XmlNode xmlChildNodeGoodCategory = xmlChildNode.SelectSingleNode("GoodCategory");
            tagVal(ref docFee, xmlChildNodeGoodCategory, "GoodClass", "");
            tagVal(ref docFee, xmlChildNodeGoodCategory, "GoodCount", "");
            tagVal(ref docFee, xmlChildNodeGoodCategory, "GoodFee", "");
        }
        else
        {
            // T0401 writes one GoodCategory without a GoodClass. Its count is 1 when any allgoods
            // node exists, and otherwise the number of classnumber nodes; for example, three
            // classnumber nodes give GoodCount "3".
            if ((ApplicantType.T0401).Equals(_ApplicantType))
            {
                //商品類別
                XmlNodeList xmlFeeNodeList = xmlChildNode.SelectNodes("GoodCategory");
                XmlNodeList xmlFeeNodeList1 = inputLoadDoc.SelectNodes("//allgoods");//國際申請案XPATH
                int iFee = 0; //商品類別的順序
                if (xmlFeeNodeList1.Count != 0)			//國際申請案
                {
                    tagVal(ref docFee, xmlChildNode, "GoodCategory", "");
                    tagVals(docFee, xmlFeeNodeList, "GoodClass", "", iFee);
                    tagVals(docFee, xmlFeeNodeList, "GoodCount", "1", iFee);
                    tagVals(docFee, xmlFeeNodeList, "IsUserDefine", "false", iFee);
                    iFee++;
                }
                else
                {
                    XmlNodeList xmlFeeNodeList2 = inputLoadDoc.SelectNodes("//classnumber");//國內申請案XPATH
                    tagVal(ref docFee, xmlChildNode, "GoodCategory", "");
                    tagVals(docFee, xmlFeeNodeList, "GoodClass", "", iFee);
                    tagVals(docFee, xmlFeeNodeList, "GoodCount", xmlFeeNodeList2.Count.ToString(), iFee);
                    tagVals(docFee, xmlFeeNodeList, "IsUserDefine", "false", iFee);
                    iFee++;
                }
            }
            else
            {
                //商品類別
                XmlNodeList xmlFeeNodeList = xmlChildNode.SelectNodes("GoodCategory");
                // iFee is the position, among this Case's GoodCategory elements, of the category
                // being filled. Each branch that adds a category increments it, so the next
                // category gets the next position.
                int iFee = 0; //商品類別的順序

                //先計算第35類一般項目與第35類3519項目
                foreach (System.Xml.XmlNode inputXmlItems in itemCount1)
                {
                    // Both values are reset for each goods list, so a list without classnumber
                    // text adds no GoodCategory.
                    int productCount = 0;
                    initalItem = "";

                    //XPath判斷是否有國際分類
                    if (!inputXmlItems.SelectSingleNode("classnumber").InnerText.Equals(""))
                    {
                        initalItem = inputXmlItems.SelectSingleNode("classnumber").InnerText;
                    }
                    //XPath判斷是否有商品或服務說明
                    if (!inputXmlItems.SelectSingleNode("items").InnerText.Equals("") && inputXmlItems.SelectSingleNode("items") != null)
                    {
                        // Runs only when the items text is non-empty. Otherwise isUserDefine keeps
                        // the value from an earlier list or an earlier call.
                        isUserDefine = GetEqSysName(inputXmlItems.SelectSingleNode("items").InnerText);
                    }

                    if (!initalItem.Equals(""))
                    {
                        // Counts the ";"-separated items. For example, "a;b;;c" gives 3, because
                        // empty entries from doubled separators are dropped.
                        productCount = GetProductCount(inputXmlItems.SelectSingleNode("items").InnerText);

                        // Any class other than 35 becomes one GoodCategory with all its items
                        // counted. Class 35 is split into two categories below.
                        if (!initalItem.Equals("35"))
                        {
                            tagVal(ref docFee, xmlChildNode, "GoodCategory", "");
                            tagVals(docFee, xmlFeeNodeList, "GoodClass", initalItem, iFee);
                            tagVals(docFee, xmlFeeNodeList, "GoodCount", productCount.ToString(), iFee);
                            if (isUserDefine)
                            {
                                tagVals(docFee, xmlFeeNodeList, "IsUserDefine", "true", iFee);
                            }
                            else
                            {
                                tagVals(docFee, xmlFeeNodeList, "IsUserDefine", "false", iFee);
                            }
                            tagVals(docFee, xmlFeeNodeList, "GoodFee", "", iFee);
                            iFee++;
                        }
                        else
                        {
                            // Index 0 of the array counts matched items whose product.xml id does
                            // not start with "3519", and index 1 counts those whose id does. So
                            // _35ItemCount holds the non-3519 count and _35NonItemCount the 3519
                            // count.
                            int[] _35ItemCount_array = Get35ProductCount(inputXmlItems.SelectSingleNode("items").InnerText);

                            _35ItemCount = _35ItemCount_array[0];
                            _35NonItemCount = _35ItemCount_array[1];

                            //35類的商品服務項目都為自訂類，沒有3519項目及非3519項目
                            _35IsUserDefine = isUserDefine;

                            //沒有3519項目 有非3519項目
                            if (_35ItemCount > 0)
                            {
                                // Example: items "x;y;z", where x and y match ids beginning 3519
                                // and z matches another id, give a class 35 category with count 1
                                // here and a class 3519 category with count 2 below.
                                tagVal(ref docFee, xmlChildNode, "GoodCategory", "");
                                tagVals(docFee, xmlFeeNodeList, "GoodClass", "35", iFee);
                                tagVals(docFee, xmlFeeNodeList, "GoodCount", Convert.ToString(_35ItemCount), iFee);
                                if (_35IsUserDefine)
                                {
                                    tagVals(docFee, xmlFeeNodeList, "IsUserDefine", "true", iFee);
                                }
                                else
                                {
                                    tagVals(docFee, xmlFeeNodeList, "IsUserDefine", "false", iFee);
                                }
                                tagVals(docFee, xmlFeeNodeList, "GoodFee", "", iFee);
                                iFee++;
                            }
                            //有3519項目 沒有非3519項目
                            if (_35NonItemCount > 0)
                            {
                                // Class 35 items whose ids start with 3519 are billed under the
                                // separate class code 3519.
                                tagVal(ref docFee, xmlChildNode, "GoodCategory", "");
                                tagVals(docFee, xmlFeeNodeList, "GoodClass", "3519", iFee);
                                tagVals(docFee, xmlFeeNodeList, "GoodCount", Convert.ToString(_35NonItemCount), iFee);
                                if (_35IsUserDefine)
                                {
                                    tagVals(docFee, xmlFeeNodeList, "IsUserDefine", "true", iFee);
                                }
                                else
                                {
                                    tagVals(docFee, xmlFeeNodeList, "IsUserDefine", "false", iFee);
                                }
                                tagVals(docFee, xmlFeeNodeList, "GoodFee", "", iFee);
                                iFee++;
                            }
                            //35類全部為自訂類
                            iFee = _35AllIsUserDefine(_35NonItemCount, _35ItemCount, docFee, xmlChildNode, xmlFeeNodeList, productCount, iFee);
                        }
                    }
                }
            }
        }
        //分期繳納-目前無實作空白即可
        tagVal(ref docFee, xmlChildNode, "Installment", "");
        //可抵免之事由
        tagVal(ref docFee, xmlChildNode, "CaseCause", GetCaseCause());
        //份數
        tagVal(ref docFee, xmlChildNode, "SplitCount", GetSplitCount(CaseType));
        //總頁數
        tagVal(ref docFee, xmlChildNode, "PageCount", GetPageCount(CaseType));
        //總項數
        tagVal(ref docFee, xmlChildNode, "ItemCount", GetItemCount(CaseType));
        //年數
        tagVal(ref docFee, xmlChildNode, "Year", "");
        //日期
        tagVal(ref docFee, xmlChildNode, "PayDate", "");
        //附中文譯本或說明書原文擇一提出
        tagVal(ref docFee, xmlChildNode, "TranslateExemption", GetTranslateExemption());
        //證明得主張專利實體規定
        tagVal(ref docFee, xmlChildNode, "IdentityExemption", "");
        //判斷是否有優先權回覆
        String Recyieve = "1";
        // Recyieve is fixed at "1", so this block always runs. It writes UserDefine as "True" or
        // "False" from the last GetEqSysName result, and ReceiveTypeExemption is always "1".
        if (Recyieve.Equals("1"))
        {
            //優先權回覆是否為自訂
            if (isUserDefine)
            {
                tagVal(ref docFee, xmlChildNode, "UserDefine", "True");
            }
            else
            {
                tagVal(ref docFee, xmlChildNode, "UserDefine", "False");
            }
        }

        //11/18 優先權回覆數目
        tagVal(ref docFee, xmlChildNode, "ReceiveTypeExemption", Recyieve);

        //案件之費用
        tagVal(ref docFee, xmlChildNode, "CaseFee", "");
        //案件之總金額
        tagVal(ref docFee, xmlChildNode, "CaseAmount", "");

        //身分證明文件費減免
        xmlChildNode = xmlChildNode.SelectSingleNode("IdentityExemption");

        //減免費用
        tagVal(ref docFee, xmlChildNode, "ExemptionFee", "");
    }

    /// <summary>
    /// 11/20 第35類都是自訂用
    /// </summary>
    /// <returns></returns>
    private int _35AllIsUserDefine(int _3519Item, int _non3519Item, XmlDocument docFee, XmlNode CaseXmlNode, XmlNodeList xmlFeeNodeList, int productCount, int iFee)
    {
        // Adds a single class 35 category holding every item only when the list is user-defined
        // and neither count found a product.xml match. It returns iFee advanced by one when it
        // added a category. Both counts are only tested for zero, so their order in the call has
        // no effect.
        if (_35IsUserDefine && _3519Item == 0 && _non3519Item == 0)
        {
            tagVal(ref docFee, CaseXmlNode, "GoodCategory", "");
            tagVals(docFee, xmlFeeNodeList, "GoodClass", "35", iFee);
            tagVals(docFee, xmlFeeNodeList, "GoodCount", Convert.ToString(productCount), iFee);
            tagVals(docFee, xmlFeeNodeList, "IsUserDefine", "true", iFee);
            tagVals(docFee, xmlFeeNodeList, "GoodFee", "", iFee);
            iFee++;
        }
        return iFee;
    }
    #endregion

    #region 特定Tag轉譯方法

    #region 0002
    /// <summary>
    /// 翻譯減免
    /// </summary>
    /// <returns></returns>
    public string GetTranslateExemption()
    {
        XmlDocument inputLoadDoc;
        XmlNode xmlNode;
        // Only P0101 reads the input. The add-translattion attribute of the first
        // specification-page-total gives "1" for "y". "n", any other value, no such node, or any
        // other applicant type give an empty string.
        switch (_ApplicantType)
        {

            case ApplicantType.P0101:
                {
                if (appDoc == null)
                {
                    inputLoadDoc = new System.Xml.XmlDocument();
                    inputLoadDoc.Load(loadString);
                }
                else
                {
                    inputLoadDoc = appDoc;
                }
                xmlNode = inputLoadDoc.DocumentElement;

                if (xmlNode.SelectSingleNode("//specification-page-total") != null)
                {
                    string attrval = xmlNode.SelectSingleNode("//specification-page-total").Attributes["add-translattion"].Value.ToString();
                    if (attrval != null)
                    {
                        switch (attrval)
                        {
                            case "y":
                                return "1";
                            case "n":
                                return "";
                        }
                    }
                }
                break;
                }
        }
        return "";
    }
    #endregion

    #region 0008

    /// <summary>
       /// 是否為eq.xml姓名
       /// </summary>
       /// <param name="items"></param>
       /// <returns></returns>
       public Boolean GetEqSysName(String items)
       {
           // Null or empty items count as not user-defined, so the result is false.
           if (items == null || items.Equals(""))
           {
               return false;
           }
           // Items are narrowed to half-width and their full stops removed before splitting on
           // ";". This lets them compare with product.xml text narrowed the same way.
           items = ToNarrow(items).Replace("。",""); 

           XmlDocument inXML;
           int eqSys = 0;
           string[] arr = null;

           try
           {
               inXML = new XmlDocument();
               // product.xml is read from the application base directory on every call. Any
               // failure to load or parse it is caught below and gives false.
               inXML.Load(AppDomain.CurrentDomain.BaseDirectory + "\\product.xml");
               XmlNodeList productNumber = inXML.SelectNodes("//class/class-3");

               String[] split = new String[] { ";" };
               arr = items.Split(split, StringSplitOptions.RemoveEmptyEntries);

               Boolean isEqual = false;
               foreach (String singleWord in arr)
               {
                   isEqual = false;
                   foreach (XmlNode xmlnode in productNumber)
                   {
                       if (isEqual == true)
                           break;
                       foreach (XmlNode xElement in xmlnode)
                       {
                           // The product text is narrowed and written back into the loaded node
                           // before the comparison. The document is a fresh copy for each call and
                           // is never saved.
                           if (singleWord.Trim().Equals((xElement.InnerText = ToNarrow(xElement.InnerText))))
                           {
                               // isEqual also ends the loop over class-3 nodes, so each item adds
                               // at most one to eqSys, even when it appears in several nodes.
                               eqSys++;
                               isEqual = true;
                               break;
                           }
                       }
                   }
               }

               // True when at least one item has no match. For example, "a;b;c" with only a and b
               // found gives eqSys 2 against 3 items, so true; when all are found the result is
               // false.
               if (arr.Length != eqSys)
               {
                   return true;
               }
               else
               {
                   return false;
               }
           }
           catch (Exception)
           {
               return false;
           }
       }

    #endregion

    #region changeinterval
        public int[] Get35ProductCount(string items)
        {
            //非3519項目, 3519項目
            int[] count = new int[2];
            // Empty or null input returns {0, 0}.
            if (items == null || items.Equals(""))
            {
                return count;
            }
                items = ToNarrow(items).Replace("。", "");

            try
            {
                XmlDocument inXML = new XmlDocument();
                string[] arr = null;
                int _35ItemCount = 0;//3519項目
                int _35NonItemCount = 0;//非3519項目
                inXML.Load(AppDomain.CurrentDomain.BaseDirectory + "\\product.xml"); //載入product.xml，處理路徑要注意
                XmlNodeList productNumber = inXML.SelectNodes("//class/class-3"); //選到class-3商品與服務名稱
                String[] split = new String[] { ";" };
                arr = items.Split(split, StringSplitOptions.RemoveEmptyEntries); //每個商品服務項目用;隔開，變成陣列，就一個一個判斷

                foreach (String singleWord in arr) //每個商品服務項目
                {
                    foreach (XmlNode xmlnode in productNumber)
                    {
                        foreach (XmlNode xElement in xmlnode)
                        {
                            // The product text is compared as stored, without ToNarrow, while the
                            // item text has been narrowed.
                            if (singleWord.Trim().Equals(xElement.InnerText))//每個商品服務項目需與eq.Xml Match
                            {
                                //依id開頭是否為3519判斷是否為3519項目
                                XmlElement xmlAttribute = (XmlElement)xElement;
                                String attrName = xmlAttribute.GetAttribute("id");
                                // An id shorter than four characters makes Substring throw. The
                                // catch then returns {0, 0}, because count is filled only after
                                // the loop.
                                if (attrName.Substring(0, 4).Equals("3519"))
                                {
                                    _35ItemCount++;
                                    // The break leaves only the innermost loop, so an item is
                                    // counted once for each class-3 node that holds a match.
                                    break;
                                }
                                else
                                {
                                    _35NonItemCount++;
                                    break;
                                }
                            }
                        }
                    }
                }
                // Index 0 is the non-3519 count and index 1 the 3519 count. SetCase reads them in
                // this order.
                count[0] = _35NonItemCount;
                count[1] = _35ItemCount;
                return count;
            }
            catch (Exception)
            {
                return count;
            }
        }

        public int GetProductCount(string items)
        {
            if (items == null || items.Equals(""))
            {
                return 0;
            }
                items = ToNarrow(items).Replace("。","");

            try
            {
                string[] arr = null;
                String[] split = new String[] { ";" };
                // Counts items only. It does not check them against product.xml, so unknown items
                // still count.
                arr = items.Split(split, StringSplitOptions.RemoveEmptyEntries);
                return arr.Length;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        //全半形轉換
        public string ToNarrow(string input)
        {
            // Maps full-width characters to ASCII. 12288 is the ideographic space, 12308 and 12309
            // become square brackets, and codes 65281 to 65374 shift down by 65248; for example,
            // full-width "Ａ" 65313 becomes 65 "A". Other characters are kept, and null input
            // throws.
            char[] c = input.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                if (c[i] == 12288) //全型空白
                {
                    c[i] = (char)' ';
                }
                else if (c[i] == 12308) //全型左中括號
                {
                    c[i] = (char)'[';
                }
                else if (c[i] == 12309) //全型右中括號
                {
                    c[i] = (char)']';
                }
                else if (c[i] > 65280 && c[i] < 65375)
                {
                    c[i] = (char)(c[i] - 65248);
                }
            }

            return new String(c);
        }
    #endregion

    #region 0011
    /// <summary>
    /// 申請案號
    /// </summary>
    /// <param name="_CaseType"></param>
    /// <returns></returns>
    public string GetCaseNo(string _CaseType)
    {
        XmlDocument inputLoadDoc;
        //案件類型
        switch (_CaseType)
        {
            //案件類型為
            case "0004":
            case "0005":
            case "4002":
            case "4003":
            case "4005":
            case "4025":
            case "4031":
                {
                    if (appDoc == null)
                    {
                        inputLoadDoc = new System.Xml.XmlDocument();
                        inputLoadDoc.Load(loadString);
                    }
                    else
                    {
                        inputLoadDoc = appDoc;
                    }
                    break;
                }
            default:
                {
                    return "";
                }

        }
        XmlNode xmlNode = inputLoadDoc.DocumentElement;

        //案件種類
        switch (_ApplicantType)
        {
            //商標移轉登記
            case ApplicantType.T0201:
                //轉換前註冊號
                return "";
            //會計商標罰
            case ApplicantType.T0301:
                //轉換前註冊號
                return "";
            //再審查理由書
            //補件狀態下專利權調整單
            case ApplicantType.P0105:
            case ApplicantType.P1202:
                //原案之申請案號
                return "";
        }

        return "";
    }
    #endregion

    #region 0013
    /// <summary>
    /// 申請種類
    /// </summary>
    /// <returns></returns>
    public string GetFeeType()
    {
        // Patent types give "P", trademark types give "T", and any type not listed gives an empty
        // string, which SetCase writes as FeeType.
        switch(_ApplicantType)
        {
            //專利
            case ApplicantType.P0101:
                return "P";
            case ApplicantType.P0102:
            case ApplicantType.P0103:
            case ApplicantType.P0105:
            case ApplicantType.P0106:
            case ApplicantType.P0107:
            case ApplicantType.P0401:
            case ApplicantType.P0501:
            case ApplicantType.P0801:
            case ApplicantType.P0802:
            case ApplicantType.P1202:
            case ApplicantType.P0104:
            case ApplicantType.P1701:
            case ApplicantType.P1001:
            //復審
            case ApplicantType.P0201:
            case ApplicantType.P0202:
            case ApplicantType.P0203:
            case ApplicantType.P0205:
            case ApplicantType.P0301:
            case ApplicantType.P0302:
            case ApplicantType.P0303:
            case ApplicantType.P0304:
            case ApplicantType.P1605:
            //發明/設計/新型
            case ApplicantType.P2021:     
            case ApplicantType.P2022:     
            case ApplicantType.P2023:   
            //會計規費表
            case ApplicantType.P2020:          
            //處分
            case ApplicantType.P2401:     
            //其他書狀未規定者
            case ApplicantType.P0709:  
            //總收文
            case ApplicantType.P9942:  
                return "P";
            //商標
            case ApplicantType.T0101:
            case ApplicantType.T0102:
            case ApplicantType.T0103:
            case ApplicantType.T0104:
            case ApplicantType.T0105:
            case ApplicantType.T0106:
            case ApplicantType.T0107:
            case ApplicantType.T0108:
            case ApplicantType.T0109:
            case ApplicantType.T0110:
            case ApplicantType.T0111:
            case ApplicantType.T0112:
            case ApplicantType.T0113:
            case ApplicantType.T0114:
            case ApplicantType.T0115:
            case ApplicantType.T0116:
            case ApplicantType.T0117:
            case ApplicantType.T0118:
            case ApplicantType.T0119:
            //商標國際評乙商品加收規費
            case ApplicantType.T0505:
            //商標國際評乙備案延展平面相片
            case ApplicantType.T0601:
            //商標國際評乙備案
            case ApplicantType.T0602:
            //商標國際評乙移轉登記
            case ApplicantType.T0603:             
            //國際商標未識別
            case ApplicantType.T0506:
            //國際商標-自然人資料未變更
            case ApplicantType.T0508:
            //國際商標-法人資料未變更
            case ApplicantType.T0507:
            //國際商標-自然人資料變更
            case ApplicantType.T0509:
            //案件12a11-1a
            case ApplicantType.T0502:
            //全國商標資訊網1A商標申請資料
            case ApplicantType.T0401:
            //商標移轉登記
            case ApplicantType.T0201:
            //會計商標罰
            case ApplicantType.T0301:
                return "T";
        }

        return "";
    }
    #endregion

    #region 0014

    /// <summary>
    /// 商標種類
    /// </summary>
    /// <returns></returns>
    public string GetTradeType()
    {
        // Returns "T", "G", "8" or "7" according to the case comments. T0401 and T0201 read
        // type-of-mark from the input through GetTradeTypeFrom, and unlisted types give an empty
        // string.
        switch(_ApplicantType)
        {
            //商標
            case ApplicantType.T0101:
            case ApplicantType.T0102:
            case ApplicantType.T0103:
            case ApplicantType.T0104:
            case ApplicantType.T0106:
            case ApplicantType.T0107:
            case ApplicantType.T0117:
            case ApplicantType.T0118:
            case ApplicantType.T0119:
            //商標國際評乙商品加收規費
            case ApplicantType.T0505:
            //商標國際評乙備案延展平面相片
            case ApplicantType.T0601:
            //商標國際評乙備案
            case ApplicantType.T0602:
            //商標國際評乙移轉登記
            case ApplicantType.T0603:            
            //國際商標未識別
            case ApplicantType.T0506:
            //國際商標-自然人資料未變更
            case ApplicantType.T0508:
            //國際商標-法人資料未變更
            case ApplicantType.T0507:
            //國際商標-自然人資料變更
            case ApplicantType.T0509:
            //案件12a11-1a
            case ApplicantType.T0502:
            //會計商標罰
            case ApplicantType.T0301:
                return "T";
            //團體商標
            case ApplicantType.T0105:
            case ApplicantType.T0108:
                return "G";
            //團體標章
            case ApplicantType.T0109:
            case ApplicantType.T0113:
            case ApplicantType.T0114:
            case ApplicantType.T0115:
            case ApplicantType.T0116:
                return "8";
            //證明標章
            case ApplicantType.T0110:
            case ApplicantType.T0111:
            case ApplicantType.T0112:
                return "7";
            //全國商標資訊網1A商標申請資料
            case ApplicantType.T0401: 
            //商標移轉登記
            case ApplicantType.T0201:
                return GetTradeTypeFrom();
        }
        return "";
    }

    /// <summary>
    /// 從XML判斷商標種類
    /// </summary>
    /// <returns></returns>
    public string GetTradeTypeFrom()
    {
        // Reads the input the same way as the other helpers: from appDoc when it is set, else from
        // the file at loadString.
        XmlDocument inputLoadDoc = null;
        if (appDoc == null)
        {
            inputLoadDoc = new XmlDocument();
            inputLoadDoc.Load(loadString);
        }
        else
        {
            inputLoadDoc = appDoc;
        }
        XmlNode xmlNode = inputLoadDoc.DocumentElement;
        // A missing type-of-mark node throws here, not at the null check. The mapping gives 團體標章
        // "8" and 證明標章 "7", as in GetTradeType.
        if (xmlNode.SelectSingleNode("//type-of-mark").InnerText != null)
        {
            switch (xmlNode.SelectSingleNode("//type-of-mark").InnerText)
            {
                case "商標":
                    return "T";
                case "團體商標":
                    return "G";
                case "團體標章":
                    return "8";
                case "證明標章":
                    return "7";
            }
            // type-of-mark text that is not one of the four values gives an empty string.
            return "";
        }
        return "";
    }
    #endregion

    #region 0016
    /// <summary>
    /// 可抵免之事由
    /// </summary>
    /// <returns></returns>
    public string GetCaseCause()
    {
        // Only T0301 returns "1". SetCase writes the result as CaseCause.
        switch(_ApplicantType)
        {
            //會計商標罰
            case ApplicantType.T0301:
                return "1";
        }
        return "";
    }
    #endregion

    #region 0021
    /// <summary>
    /// 份數
    /// </summary>
    /// <returns></returns>
    public string GetSplitCount(string _CaseType)
    {
        XmlDocument inputLoadDoc;
        XmlNode xmlNode;
        // Returns package-num text only for T0301 combined with one of these case types.
        // Form2CaseType gives T0301 case type 0004, so that path is reached. For other applicant
        // types the input is loaded but nothing is read from it.
        switch(_CaseType)
        {
            //案件類型為
            case "4013":
            case "4030":
            case "0004":
            case "0005":
                {
                    if (appDoc == null)
                    {
                        inputLoadDoc = new XmlDocument();
                        inputLoadDoc.Load(loadString);
                    }
                    else
                    {
                        inputLoadDoc = appDoc;
                    }
                    //案件種類為
                    switch (_ApplicantType)
                    {
                        //會計商標罰
                        case ApplicantType.T0301:
                            xmlNode = inputLoadDoc.DocumentElement;

                            return xmlNode.SelectSingleNode("//package-num").InnerText;
                    }
                    break;
                }
            default:
                break;

        }
        return "";
    }
    #endregion

    #region 0023
    /// <summary>
    /// 總頁數
    /// </summary>
    /// <returns></returns>
    public string GetPageCount(string _CaseType)
    {
        // Always true, so the else-if below is taken exactly when _pdfUse is true.
        Boolean boolBeginPDPPDF = true; //如果true，用CountPDP抓取總頁數，flase用inputLoadDoc抓取總頁數
        
        XmlDocument inputLoadDoc = new XmlDocument();
        XmlNode xmlNode = null;
        
        // Example: P0101 with substantive examination adds Case 4001 and Case 4003. 4001 is not
        // listed here, so its PageCount is empty, while 4003 reads total-page-count from the
        // input.
        switch (_CaseType)
        {
            //案件類型為
            case "4014":
            case "4022":
            case "4003":
            case "4005":
            case "4025":
                {
                    switch (_ApplicantType)
                {
                    //專利申請案件
                    case ApplicantType.P0101:
                    //閱讀申請文件申請書
                    case ApplicantType.P0102:
                    //先申請再修後審定申請書
                    case ApplicantType.P0103:
                        if (appDoc == null)
                        {
                            inputLoadDoc = new System.Xml.XmlDocument();
                            inputLoadDoc.Load(loadString);
                        }
                        else
                        {
                            inputLoadDoc = appDoc;
                        }

                        xmlNode = inputLoadDoc.DocumentElement.SelectSingleNode("//total-page-count");
                        if (xmlNode != null)
                        {
                            return xmlNode.InnerText;
                        }
                        else
                        {
                            return "";
                        }
                    //補充資料
                    //請求實體審查書
                    //分割申請
                    case ApplicantType.P0106:
                    case ApplicantType.P0107:
                    case ApplicantType.P0501:
                        // When _pdfUse is false, total-page-count is read from the input. When it
                        // is true, GetTotalPg reads page-number/total-page instead.
                        if (_pdfUse == false)
                        {
                            if (appDoc == null)
                            {
                                inputLoadDoc = new System.Xml.XmlDocument();
                                inputLoadDoc.Load(loadString);
                            }
                            else
                            {
                                inputLoadDoc = appDoc;
                            }

                            xmlNode = inputLoadDoc.DocumentElement.SelectSingleNode("//total-page-count");
                            if (xmlNode != null)
                            {
                                return xmlNode.InnerText;
                            }
                            else
                            {
                                return "";
                            }
                        }
                        else if (_pdfUse == boolBeginPDPPDF)
                        {
                            return GetTotalPg();
                        }
                        break;
                }
                    break;
                }
            default:
                break;
        }
            return "";
        
    }
    #endregion

    #region 0024
    /// <summary>
    /// 總項數
    /// </summary>
    /// <returns></returns>
    public string GetItemCount(string _CaseType)
    {
        XmlDocument inputLoadDoc;
        XmlNode xmlNode;
        // Only case types 4003 and 4005 return a value: the text of
        // fee-sheet/number-of-claims/item-of-total, or an empty string when that path is absent.
        switch(_CaseType)
        {
            //案件類型為
            case "4003":
            case "4005":
                {
                    //取得定義值設定
                    inputLoadDoc = new XmlDocument();
                    if (appDoc == null)
                    {
                        inputLoadDoc = new System.Xml.XmlDocument();
                        inputLoadDoc.Load(loadString);
                    }
                    else
                    {
                        inputLoadDoc = appDoc;
                    }
                    
                    xmlNode = inputLoadDoc.DocumentElement.SelectSingleNode("//fee-sheet/number-of-claims/item-of-total");
                    if (xmlNode != null)
                    {
                        return xmlNode.InnerText;
                    }
                    else
                    {
                        return "";
                    }
                }
        }
        return "";
    }
    #endregion

    #endregion

    #region 特殊轉譯方法

    #region PDP 抓頁數
    /// <summary>
    /// 抓PDF內的頁數
    /// </summary>
    /// <returns></returns>
    public string GetTotalPg()
    {
        XmlDocument inputLoadDoc = new XmlDocument();

        if (appDoc == null)
        {
            inputLoadDoc = new System.Xml.XmlDocument();
            inputLoadDoc.Load(loadString);
        }
        else
        {
            inputLoadDoc = appDoc;
        }
        // Reads the page-number/total-page text from the input document, giving an empty string
        // when it is absent. No PDF file is opened here.
        XmlNode xmlNode = inputLoadDoc.DocumentElement.SelectSingleNode("//page-number/total-page");
        
        if (xmlNode != null)
        {
            return xmlNode.InnerText;
        }
        else
        {
            return "";
        }
    }
    #endregion

    #region 其他設定判斷
    /// <summary>
       /// 是否發明種類
       /// </summary>
       /// <returns></returns>
       public Boolean GetInventionType()
       {
           XmlDocument inputLoadDoc = new XmlDocument();
           if (appDoc == null)
           {
               inputLoadDoc = new System.Xml.XmlDocument();
               inputLoadDoc.Load(loadString);
           }
           else
           {
               inputLoadDoc = appDoc;
           }
           XmlNode xmlNode = inputLoadDoc.DocumentElement;
           // True only for "design". "invention" and any other value give false, and Form2CaseType
           // maps false to the invention case types.
           if (xmlNode.Attributes["type-of-patent"].Value != null)
           {
               switch (xmlNode.Attributes["type-of-patent"].Value)
               {
                   case "invention":
                       return false;
                   case "design":
					   return true;
               }
           }
           return false;
       }

       /// <summary>
       /// 是否實體審查
       /// </summary>
       /// <returns></returns>
       public Boolean GetWithSubstantiveExam()
       {
           XmlDocument inputLoadDoc = new XmlDocument();
           if (appDoc == null)
           {
               inputLoadDoc = new System.Xml.XmlDocument();
               inputLoadDoc.Load(loadString);
           }
           else
           {
               inputLoadDoc = appDoc;
           }
           // Searches the whole input for the first with-substantive-exam node. "是" gives true,
           // while "否", any other text or no node give false.
           XmlNode xmlNode = inputLoadDoc.SelectSingleNode("//with-substantive-exam");
           if (xmlNode != null)
           {
               switch (xmlNode.InnerText)
               {
                   case "是":
                       return true;
                   case "否":
                       return false;
               }
           }
           return false;
       }
    #endregion
    
    #endregion


}
