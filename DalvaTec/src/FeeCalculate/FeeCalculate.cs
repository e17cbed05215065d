/*
 * Computes official fees for the cases in an XML request and writes the results back into that
 * request. FeeCalc loads the fee standard. combinCalculatedXML fills its open range bounds and
 * saves it as Calculated.xml, and parserCalculatedXML then loads that file into the DataSet and
 * walks every Case node. For each case whose FeeType matches a FEE_TYPE row, a helper chosen by
 * CaseType looks up AMOUNT values in the Record table. The code then applies split multipliers and
 * exemptions before writing CaseFee and CaseAmount. The per-case amounts add into the shared total
 * field, which ends up as the TotalAmount element of the returned XML.
 */
using System;
using System.Xml;
using System.Data;

namespace DalvaTec.FeeCalculate
{ 
    /// <summary>
    /// The fields are shared state between FeeCalc and its private helpers, so one instance should
    /// serve one calculation at a time.
    /// </summary>
    public class FeeCalculate : IDisposable
    {
        #region 規費規定
        /// <summary>
        /// Fee standard read from FeeStandard.xml; combinCalculatedXML rewrites its empty range
        /// bounds in memory before it is saved for the DataSet.
        /// </summary>
        XmlDocument std;
        /// <summary>
        /// The request document being priced; helpers append GoodFee, ExemptionFee, CaseFee,
        /// CaseAmount and TotalAmount elements to it, and its OuterXml is the result.
        /// </summary>
        XmlDocument countcase;
        /// <summary>
        /// Normalized standard as tables, of which Record, FEE_TYPE and EXEMPTION are queried; the
        /// schema comes from FeeStandard.xml and the rows from Calculated.xml.
        /// </summary>
        DataSet ds;
        #endregion

        #region 共用屬性
            /// <summary>
            /// Running sum of CaseAmount values. parserCalculatedXML adds to it without resetting
            /// it, so a second FeeCalc call on the same instance starts from the previous total.
            /// </summary>
            public int total;
        #endregion

        /// <summary>
        /// Both file names are relative paths, so they resolve against the process's current
        /// directory. A malformed sFeeXML makes LoadXml throw before any fee is computed.
        /// combinCalculatedXML must run before parserCalculatedXML, because the latter reads the
        /// Calculated.xml file the former writes.
        /// </summary>
        public String FeeCalc(String sFeeXML )
        { 
            //xml規費 
            //1.讀入官方xml
            if (std == null)
                std = new XmlDocument();
            // The standard is reloaded on every call, so the in-memory rewrites from a previous
            // call never carry over.
            std.Load("FeeStandard.xml");

            //2.xml規費整理計算
            if (countcase == null)
               countcase =new XmlDocument();
            // LoadXml replaces any earlier request held by countcase.
            countcase.LoadXml(sFeeXML);

            if (ds == null)
                ds = new DataSet();
            // Only the table structure is read here; the rows come later from the normalized copy.
            ds.ReadXmlSchema("FeeStandard.xml");

            //3.整併收文明細與規費規範
            combinCalculatedXML();
            //4.規費統計
            parserCalculatedXML();
            
            //5.官方xml格式化及儲存           
            countcase.Save("Calculated.xml");

            // Calculated.xml now holds the priced request, overwriting the normalized standard
            // written earlier in the same call.
            return countcase.OuterXml;
           
        }
        #region 共用函數
        /// <summary>
        /// tradeType "7" or "8" takes one flat AMOUNT from calculBodiesAndCertFee. Any other value,
        /// including an empty string, is priced per goods category by calculTradeFee.
        /// </summary>
        private Int32 calculRegistrationApplyFee(String tradeType, String caseType, XmlNode caseNode, Int32 caseFee, Int32 subTotal)
        {
            if ((tradeType == "7")
               || (tradeType == "8"))
                //團體標章、證明標章申請
                return calculBodiesAndCertFee(tradeType, caseType, caseNode, caseFee, subTotal);
            else
                //商標申請
                return calculTradeFee(tradeType, caseType, caseNode, caseFee, subTotal);
        }
        /// <summary>
        /// Every GoodCategory is priced and added to subTotal. With no
        /// categories the result is 0, not the incoming subTotal.
        /// </summary>
        private Int32 calculScaleFee(String tradeType, String caseType, XmlNode caseNode, Int32 caseFee, Int32 subTotal)
        {
            XmlNodeList goodCategory = caseNode.SelectNodes("GoodCategory");
            Int32 total = 0;
            foreach (XmlNode node in goodCategory)
            {
                Int32 goodCount = Int32.Parse(node["GoodCount"].InnerText.ToString() == "" ? "0" : node["GoodCount"].InnerText.ToString());
                String priority = caseNode["Installment"].InnerText.ToString();
                String where = "(CASE_TYPE='" + caseType + "'";
                where += " and TRADE_TYPE='" + tradeType + "')";
                // Uses the first Record row matching case and trade type. With no match the index
                // throws, and the caller's catch leaves the case at CaseFee 0. Example: AMOUNT
                // 1000 with GoodCount values 2 and 3 gives 2000, then 5000.
                Int32 goodFee = Int32.Parse(ds.Tables["Record"].Select(where)[0]["AMOUNT"].ToString());

                subTotal = subTotal + goodFee * goodCount;
                total = subTotal;
            }
            return total;
        }
        /// <summary>
        /// Prices each GoodCategory from the Record row whose ranges contain its GoodClass and
        /// GoodCount, stores the price in a GoodFee child, and returns the incoming subTotal plus
        /// all GoodFee values. The local total counts class 35 categories already seen, so a 3519
        /// category is priced lower only when a class 35 one precedes it in document order.
        /// </summary>
        private Int32 calculTradeFee(String tradeType, String caseType, XmlNode caseNode, Int32 caseFee, Int32 subTotal)
        {
            XmlNodeList goodCategory = caseNode.SelectNodes("GoodCategory");
            Int32 total = 0;

            foreach (XmlNode node in goodCategory)
            {
                #region 商標申請費計算
                // An empty GoodClass or GoodCount becomes 0. Non-numeric text throws
                // FormatException, which the caller's catch absorbs.
                Int32 GoodClass = Int32.Parse(node["GoodClass"].InnerText.ToString() == "" ? "0" : node["GoodClass"].InnerText.ToString());
                Int32 GoodCount = Int32.Parse(node["GoodCount"].InnerText.ToString() == "" ? "0" : node["GoodCount"].InnerText.ToString());
                String where = "";
                // Classes below 35 and classes 35 to 45 build the same range filter. The open ends
                // filled in by combinCalculatedXML let a missing bound match any value.
                if (GoodClass < 35)
                {
                    where = "(TRADE_TYPE='" + tradeType + "' and CASE_TYPE='" + caseType + "'";
                    where += " and GOOD_CLASS_START<= " + GoodClass + " and GOOD_CLASS_END>= " + GoodClass;
                    where += " and GOOD_COUNT_START<= " + GoodCount + " and GOOD_COUNT_END>= " + GoodCount + ")";
                }
                else if (GoodClass >= 35 && GoodClass <= 45) 
                {
                    where = "(TRADE_TYPE='" + tradeType + "' and CASE_TYPE='" + caseType + "'";
                    where += " and GOOD_CLASS_START<= " + GoodClass + " and GOOD_CLASS_END>= " + GoodClass;
                    where += " and GOOD_COUNT_START<= " + GoodCount + " and GOOD_COUNT_END>= " + GoodCount + ")";
                }
                else if (GoodClass == 3519 )
                {
                    // Class 3519 matches rows by exact string bounds: tier 1–5 for fewer than 6
                    // items, otherwise tier 6–9999. A count of 0 also falls in the first tier.
                    if (GoodCount < 6)
                    {
                        where = "(TRADE_TYPE='" + tradeType + "' and CASE_TYPE='" + caseType + "'";
                        where += " and GOOD_CLASS_START= '" + GoodClass + "' and GOOD_CLASS_END= '" + GoodClass;
                        where += "' and GOOD_COUNT_START= " + 1 + " and GOOD_COUNT_END= " + 5 + ")";
                    }
                    else
                    {
                        where = "(TRADE_TYPE='" + tradeType + "' and CASE_TYPE='" + caseType + "'";
                        where += " and GOOD_CLASS_START= '" + GoodClass + "' and GOOD_CLASS_END= '" + GoodClass;
                        where += "' and GOOD_COUNT_START= " + 6 + " and GOOD_COUNT_END= " + 9999 + ")";
                    }
                    
                }
                // Any other class, such as 46, leaves where empty. DataTable.Select with an empty
                // filter returns every row, so the first Record row supplies the price.
                ds.Tables["Record"].Select(where);
                Double basicCount = Int32.Parse(ds.Tables["Record"].Select(where)[0].ItemArray[6].ToString());
                // planedFee is read by column position 7, so it depends on the column order of the
                // Record table in the FeeStandard.xml schema.
                Int32 planedFee = Int32.Parse(ds.Tables["Record"].Select(where)[0].ItemArray[7].ToString());
                Int32 goodFee = Int32.Parse(ds.Tables["Record"].Select(where)[0]["AMOUNT"].ToString());
                // Example: class 9 with 25 items, AMOUNT 3000 and planedFee 200 gives 3000 + 5 ×
                // 200 = 4000.
                if (GoodClass < 35 &&  GoodCount>20) {

                    goodFee += (GoodCount-20) * planedFee;
                }

                if (GoodClass >= 35)
                {
                    if (GoodClass >= 35
                        && GoodClass <= 45)
                    {
                        // A class 35–45 category with zero items is charged nothing, even though a
                        // Record row matched.
                        if (GoodCount == 0)
                        {
                            goodFee = 0;
                        }
                        else
                        {
                            goodFee = goodFee;
                            // Only class 35 raises the counter that the 3519 branch below checks.
                            if (GoodClass == 35)
                                total++;
                        }
                    }
                    else if ( GoodClass == 3519)
                    {
                        // Example with planedFee 200 and 8 items: if no class 35 came first, the
                        // fee is the base plus 3 × 200. After a class 35 category it is only 600,
                        // and with 5 or fewer items it drops to 0.
                        if (GoodCount > 5)
                        {
                            if (total == 0)
                            {
                                goodFee += (GoodCount - 5) * planedFee;
                            }
                            else//非第一次計算
                            {
                                goodFee=(GoodCount - 5) * planedFee;
                            }
                        }
                        else
                            if (total == 0)
                                goodFee = goodFee;
                            else
                                goodFee = 0;
                    }
                }
                #endregion

                // GoodFee is appended only when it is not already the last child, so pricing an
                // already annotated document overwrites the value instead of adding a second
                // element.
                if ((node.LastChild.Name != "GoodFee"))
                {
                    XmlElement goodFeeCreate = countcase.CreateElement("GoodFee");
                    node.AppendChild(goodFeeCreate);
                }
                node["GoodFee"].InnerText = goodFee.ToString();

                // caseFee is a by-value parameter, so this sum stays local; only subTotal reaches
                // the caller.
                caseFee += Int32.Parse(node["GoodFee"].InnerText.ToString());
                subTotal += Int32.Parse(node["GoodFee"].InnerText.ToString());
             }
            return subTotal;
        }
        /// <summary>
        /// Adds the AMOUNT of the first Record row matching case type, trade type and the case's
        /// Installment text. The caller reads TradeType for case type 0002, which routes here.
        /// </summary>
        private Int32 calculRegistrationFee(String tradeType, String caseType, XmlNode caseNode, Int32 caseFee, Int32 subTotal)
        {
            String priority = caseNode["Installment"].InnerText.ToString();
            String where = "(CASE_TYPE='" + caseType + "'";
            where += " and TRADE_TYPE='"+tradeType+"'"+" and INSTALLMENT='" + priority+ "')"; 
            caseFee += Int32.Parse(ds.Tables["Record"].Select(where)[0]["AMOUNT"].ToString());
            subTotal += Int32.Parse(ds.Tables["Record"].Select(where)[0]["AMOUNT"].ToString());
            return subTotal;
        }
        /// <summary>
        /// Case type 0003: trade types 7 and 8 pay a flat amount, and other types pay per item
        /// through calculScaleFee.
        /// </summary>
        private Int32 calculRegistrationExtandFee(String tradeType, String caseType, XmlNode caseNode, Int32 caseFee, Int32 subTotal)
        {
            if ((tradeType == "7")
               || (tradeType == "8"))
                return calculBodiesAndCertFee(tradeType, caseType, caseNode, caseFee, subTotal);
            else
                return calculScaleFee(tradeType, caseType, caseNode, caseFee, subTotal);
        }
        /// <summary>
        /// Looks up the fee by case type and CaseCause and adds AMOUNT once, unless SplitCount is
        /// "0". The split count multiplies the amount later in parserCalculatedXML only for case
        /// type 0004; 4013 keeps the single amount.
        /// </summary>
        private Int32 calculSplitApplicationFee(String tradeType, String caseType, XmlNode caseNode, Int32 caseFee, Int32 subTotal)
        {
            String priority = caseNode["CaseCause"].InnerText.ToString();
            String where = "(CASE_TYPE='" + caseType + "' and CASE_CAUSE='" + priority + "')";
            
            // An empty SplitCount is rewritten to "0" in the request itself. A missing SplitCount
            // element throws here, and the caller leaves the case at 0.
            if (caseNode["SplitCount"].InnerText == "")
                caseNode["SplitCount"].InnerText = "0";
            if (caseNode["SplitCount"].InnerText == "0")
            {
                caseFee = caseFee;
                subTotal = subTotal;
            }
            else
            {
                caseFee += Int32.Parse(ds.Tables["Record"].Select(where)[0]["AMOUNT"].ToString());
                subTotal += Int32.Parse(ds.Tables["Record"].Select(where)[0]["AMOUNT"].ToString());
            }
            return subTotal;
        }
        /// <summary>
        /// Picks the Record row whose basic page and item ranges contain the case's counts, then
        /// adds SERIES_FEE per started block of SERIES_PAGES pages and SERIES_ITEMS_FEE per started
        /// block of SERIES_ITEMS items, measured from the row's range start.
        /// </summary>
        private Int32 calculPatentReview(String tradeType, String caseType, XmlNode caseNode, Int32 caseFee, Int32 subTotal)
        {
            Int32 pageCount = Int32.Parse(caseNode["PageCount"].InnerText.ToString() == "" ? "0" : caseNode["PageCount"].InnerText.ToString());
            Int32 itemCount = Int32.Parse(caseNode["ItemCount"].InnerText.ToString() == "" ? "0" : caseNode["ItemCount"].InnerText.ToString());
            String where = "(CASE_TYPE='" + caseType + "'";
            where += " and BASIC_PAGES_START<= " + pageCount + " and BASIC_PAGES_END>= " + pageCount;
            where += " and BASIC_ITEMS_START<= " + itemCount + " and BASIC_ITEMS_END>= " + itemCount + ")";
            caseFee += Int32.Parse(ds.Tables["Record"].Select(where)[0]["AMOUNT"].ToString());
            subTotal += Int32.Parse(ds.Tables["Record"].Select(where)[0]["AMOUNT"].ToString());
            Int32 seriesPage = Int32.Parse(ds.Tables["Record"].Select(where)[0]["SERIES_PAGES"].ToString() == "" ? "0" : ds.Tables["Record"].Select(where)[0]["SERIES_PAGES"].ToString());
            Int32 seriesPageFee = Int32.Parse(ds.Tables["Record"].Select(where)[0]["SERIES_FEE"].ToString() == "" ? "0" : ds.Tables["Record"].Select(where)[0]["SERIES_FEE"].ToString());
            if (seriesPageFee > 0)
            {
                Int32 basicPageCount = Int32.Parse(ds.Tables["Record"].Select(where)[0]["BASIC_PAGES_START"].ToString());
                // Integer division: pages 37 with start 31 and SERIES_PAGES 10 give 6/10 + 1 = 1
                // block, while pages 41 give 2. A count equal to the start is still charged one
                // block. SERIES_PAGES 0 with a fee set throws DivideByZeroException, and the
                // caller leaves the case at 0.
                Int32 pageNumber = (pageCount - basicPageCount) / seriesPage + 1;
                caseFee += pageNumber * seriesPageFee;
                subTotal += pageNumber * seriesPageFee;
            }
            Int32 seriesItems = Int32.Parse(ds.Tables["Record"].Select(where)[0]["SERIES_ITEMS"].ToString() == "" ? "0" : ds.Tables["Record"].Select(where)[0]["SERIES_ITEMS"].ToString());
            Int32 seriesItemsFee = Int32.Parse(ds.Tables["Record"].Select(where)[0]["SERIES_ITEMS_FEE"].ToString() == "" ? "0" : ds.Tables["Record"].Select(where)[0]["SERIES_ITEMS_FEE"].ToString());
            if(seriesItemsFee>0)
            {
                Int32 basicItemsCount = Int32.Parse(ds.Tables["Record"].Select(where)[0]["BASIC_ITEMS_START"].ToString());
                // Example: items 14, start 11, SERIES_ITEMS 5 and SERIES_ITEMS_FEE 800 give 3/5 +
                // 1 = 1 block, which is 800.
                Int32 itemNumber = (itemCount - basicItemsCount) / seriesItems + 1;
                caseFee += itemNumber * seriesItemsFee;
                subTotal += itemNumber * seriesItemsFee;
            }
            return subTotal;
        }
        /// <summary>
        /// Annual fee for case type 4046: AMOUNT from the row whose PATENT_MAINTAIN range contains
        /// Year, less an identity exemption for years 1 to 6 when IdentityExemption is "1".
        /// </summary>
        private Int32 calclulPatentAnnualFee(String tradeType, String caseType, XmlNode caseNode, Int32 caseFee, Int32 subTotal)
        {
            Int32 year = Int32.Parse(caseNode["Year"].InnerText.ToString() == "" ? "0" : caseNode["Year"].InnerText.ToString());
            String where = "(CASE_TYPE='" + caseType + "'";
            where += " and PATENT_MAINTAIN_START<= " + year + " and PATENT_MAINTAIN_END>= " + year + ")";
            caseFee += Int32.Parse(ds.Tables["Record"].Select(where)[0]["AMOUNT"].ToString());
            subTotal += Int32.Parse(ds.Tables["Record"].Select(where)[0]["AMOUNT"].ToString());
            // ".//" searches only within this case. A case without IdentityExemption gets no
            // exemption.
            XmlNode nodeExemption = caseNode.SelectSingleNode(".//IdentityExemption");
            // Years up to 3, including an empty Year read as 0, use the first Identity row of
            // EXEMPTION. Years 4 to 6 use the second, and later years get no reduction.
            if (nodeExemption != null && nodeExemption.InnerText == "1" && year <= 3)
            { 
                 #region Maintain_A
                      // Only subTotal is reduced, so CaseFee keeps the gross fee while CaseAmount
                      // shows the net.
                      subTotal -= Int32.Parse(ds.Tables["EXEMPTION"].Select("ExemptionItem='Identity'")[0]["ExemptionAmount"].ToString());
                      if ((nodeExemption.LastChild.Name != "ExemptionFee"))
                      {
                          XmlElement exemptionFeeNode = countcase.CreateElement("ExemptionFee");
                          nodeExemption.AppendChild(exemptionFeeNode);
                      }
                      nodeExemption["ExemptionFee"].InnerText = ds.Tables["EXEMPTION"].Select("ExemptionItem='Identity'")[0]["ExemptionAmount"].ToString();
                    #endregion            
            }
            else if (nodeExemption != null && nodeExemption.InnerText == "1" && year > 3 && year <= 6)
            { 
                #region Maintain_B
                    
                    // With fewer than two Identity rows this index throws, and the caller leaves
                    // the case at 0.
                    subTotal -= Int32.Parse(ds.Tables["EXEMPTION"].Select("ExemptionItem='Identity'")[1]["ExemptionAmount"].ToString());
                    if (!nodeExemption.HasChildNodes || (nodeExemption.LastChild.Name != "ExemptionFee"))
                    {
                        XmlElement exemptionFeeNode = countcase.CreateElement("ExemptionFee");
                        nodeExemption.AppendChild(exemptionFeeNode);
                    }
                    
                   nodeExemption["ExemptionFee"].InnerText = ds.Tables["EXEMPTION"].Select("ExemptionItem='Identity'")[1]["ExemptionAmount"].ToString();

                    #endregion
            }
            return subTotal;
        }
        /// <summary>
        /// Trade types 7 and 8 pay one AMOUNT per case regardless of goods categories.
        /// </summary>
        private Int32 calculBodiesAndCertFee(String tradeType, String caseType, XmlNode caseNode, Int32 caseFee, Int32 subTotal)
        {
            String where = "(Case_TYPE='" + caseType+ "' and TRADE_TYPE='"+tradeType+"')"; 
           
                 caseFee +=Int32.Parse(ds.Tables["Record"].Select(where)[0]["AMOUNT"].ToString());
                subTotal +=Int32.Parse(ds.Tables["Record"].Select(where)[0]["AMOUNT"].ToString());
                 return subTotal;
        }
        /// <summary>
        /// Subtracts 300 for trademark case 0001, or 600 for patent cases 4001, 4014 and 4022, when
        /// ReceiveTypeExemption is "1", and records the amount in an ExemptionFee child.
        /// parserCalculatedXML applies the same rules inline.
        /// </summary>
        private Int32 calculExemption(XmlNode nodeFeeType, String tradeType, String caseType, XmlNode caseNode, Int32 caseFee, Int32 subTotal)
        {
            if (nodeFeeType.InnerText == "T" && caseType == "0001")
            {
                if (caseNode.SelectSingleNode("ReceiveTypeExemption").InnerText == "1")
                {
                    // The "//" path searches from the document root, so ExemptionFee goes to the
                    // first ReceiveTypeExemption in the whole request, while the test above reads
                    // this case's own child.
                    XmlNode nodeExemption = caseNode.SelectSingleNode("//ReceiveTypeExemption");
                    subTotal -= 300;

                    if (!nodeExemption.HasChildNodes || (nodeExemption.LastChild.Name != "ExemptionFee"))
                    {
                        XmlElement exemptionFeeNode = countcase.CreateElement("ExemptionFee");
                        nodeExemption.AppendChild(exemptionFeeNode);
                    }
                    nodeExemption["ExemptionFee"].InnerText = "300";
                }
            }            
            else if (nodeFeeType.InnerText == "P")
            {
                if (caseType == "4001" || caseType == "4014" || caseType == "4022")
                {
                    if (caseNode.SelectSingleNode("ReceiveTypeExemption").InnerText == "1")
                    {
                        XmlNode nodeExemption = caseNode.SelectSingleNode("//ReceiveTypeExemption");
                        subTotal -= 600;
                        
                        if (!nodeExemption.HasChildNodes || (nodeExemption.LastChild.Name != "ExemptionFee"))
                        {
                            XmlElement exemptionFeeNode = countcase.CreateElement("ExemptionFee");
                            nodeExemption.AppendChild(exemptionFeeNode);
                        }
                        nodeExemption["ExemptionFee"].InnerText = "600";
                    }
                }                
            }
            return subTotal;
        }
        #endregion

        #region 規費計算與整合
        /// <summary>
        /// Prices each Case, writes CaseFee (gross) and CaseAmount (net, never below 0), and sets
        /// TotalAmount on the root. A case is priced only when its FeeType matches a FEE_TYPE row;
        /// errors inside the pricing blocks are caught per case, so one bad case does not stop the
        /// rest.
        /// </summary>
        private void parserCalculatedXML()
        {
            // Loads the normalized standard written by combinCalculatedXML, so this must run after
            // it.
            ds.ReadXml("Calculated.xml");
            int totalCase = 0;
            XmlElement calculated = countcase.DocumentElement;
            XmlNode nodeFeeType = calculated.SelectSingleNode("//FeeType");
            XmlNodeList cases = calculated.SelectNodes("//Case");
            foreach (XmlNode caseNode in cases)
            {
                #region 規費公用規範計算
                Int32 caseFee = 0;
                Int32 subTotal = 0;

                XmlNode tempFeeTypeNode = null;
                // SelectSingleNode returns null when the case has no FeeType child; that case is
                // handled after the loop.
                try
                {
                    tempFeeTypeNode = caseNode.SelectSingleNode("FeeType");
                }
                catch
                {
                    caseFee = 0;
                    subTotal = 0;
                    total = total;
                }
               
                // Only the first FEE_TYPE row whose value equals the case's FeeType prices it,
                // because of the break below. A FeeType with no matching row gets no CaseFee or
                // CaseAmount and adds nothing to total.
                for (Int32 i = 0; i < ds.Tables["FEE_TYPE"].Rows.Count; i++)
                {
                    if (tempFeeTypeNode != null && tempFeeTypeNode.InnerText == ds.Tables["FEE_TYPE"].Rows[i]["value"].ToString())
                    {
                        #region 類別計算
                        String tradeType = "";
                        String caseType = "";

                        // A missing CaseType throws here and leaves caseType empty, so both blocks
                        // below are skipped and the case gets CaseFee 0 and CaseAmount 0.
                        try
                        {
                            caseType = caseNode["CaseType"].InnerText.ToString();
                            if (caseType == "0001" || caseType == "0002" || caseType == "0003")  // 商標申請用解釋費用時判斷
                                tradeType = caseNode["TradeType"].InnerText.ToString(); // 商標類別(一般/團體/證明)
                       }
                        catch
                        {
                            caseFee = 0;
                            subTotal = 0;
                            total = total;
                        }

                        try
                        {
                            if (caseType != "")
                            {
                                if (caseType == "0001")
                                {
                                    //商標
                                    caseFee = calculRegistrationApplyFee(tradeType, caseType, caseNode, caseFee, subTotal);
                                    // Each helper returns the running amount, and it is copied
                                    // into both values, so CaseFee equals the gross fee before
                                    // split multipliers and exemptions.
                                    subTotal = caseFee;
                                }
                                else if (caseType == "0002")
                                {
                                    //商標案件
                                    caseFee = calculRegistrationFee(tradeType, caseType, caseNode, caseFee, subTotal);
                                    subTotal = caseFee;
                                }
                                else if (caseType == "0003")
                                {
                                    //商標案件
                                    caseFee = calculRegistrationExtandFee(tradeType, caseType, caseNode, caseFee, subTotal);
                                    subTotal = caseFee;
                                }
                                else if (caseType == "0004" )
                                {
                                    //分割申請
                                    caseFee = calculSplitApplicationFee(tradeType, caseType, caseNode, caseFee, subTotal);
                                    subTotal = caseFee;
                                }
                                else if (caseType == "4003" || caseType == "4005")
                                {
                                    //補充及更正，專利審查費
                                    caseFee = calculPatentReview(tradeType, caseType, caseNode, caseFee, subTotal);
                                    subTotal = caseFee;
                                }
                                else if (caseType == "4046")
                                {
                                    //專利年費
                                    caseFee = calclulPatentAnnualFee(tradeType, caseType, caseNode, caseFee, subTotal);
                                    subTotal = caseFee;
                                }
                                else if (caseType == "4013")
                                {
                                    //分割申請
                                    caseFee = calculSplitApplicationFee(tradeType, caseType, caseNode, caseFee, subTotal);
                                    subTotal = caseFee;
                                }
                                else
                                {
                                    //一般規費審查
                                    String where = "CASE_TYPE='" + caseType + "'";
                                    // Other case types use the first Record row for the case type
                                    // alone, with no further ranges.
                                    caseFee += Int32.Parse(ds.Tables["Record"].Select(where)[0]["AMOUNT"].ToString());
                                    subTotal += Int32.Parse(ds.Tables["Record"].Select(where)[0]["AMOUNT"].ToString());
                                    //減免計算
                                    if (caseType == "4001" && caseNode.SelectSingleNode("TranslateExemption").InnerText == "1")
                                    {
                                        #region 減免計算
                                        XmlNode nodeExemption = caseNode.SelectSingleNode("//TranslateExemption");
                                        // The translation reduction lowers only subTotal. A
                                        // missing TranslateExemption element throws after AMOUNT
                                        // was already added, and the catch below keeps that
                                        // amount.
                                        subTotal -= Int32.Parse(ds.Tables["EXEMPTION"].Select("ExemptionItem='Translate'")[0]["ExemptionAmount"].ToString());

                                        if (!nodeExemption.HasChildNodes || (nodeExemption.LastChild.Name != "ExemptionFee"))
                                        {
                                            XmlElement exemptionFeeNode = countcase.CreateElement("ExemptionFee");
                                            nodeExemption.AppendChild(exemptionFeeNode);
                                        }
                                        nodeExemption["ExemptionFee"].InnerText = ds.Tables["EXEMPTION"].Select("ExemptionItem='Translate'")[0]["ExemptionAmount"].ToString();
                                        #endregion
                                    }
                                       
                                }
                            }
                        }
                        catch
                        {
                            caseFee = caseFee;
                            subTotal = subTotal;
                        }
                        try
                        {
                            if (caseType != "")
                            {
                                #region 規費類別
                                // Empty SplitCount values become "0" before the multiplier so the
                                // parse below cannot fail on an empty string.
                                if (caseType == "0004"|| caseType == "4007" || caseType == "4017" || caseType == "4027" )
                                    if ((caseNode["SplitCount"].InnerText != null)&& caseNode["SplitCount"].InnerText.Equals(""))
                                       caseNode["SplitCount"].InnerText = "0";
                                if (caseType=="0005" || caseType == "4013" || caseType == "4021" || caseType == "4030")
                                    if ((caseNode["SplitCount"].InnerText != null) && caseNode["SplitCount"].InnerText.Equals(""))
                                        caseNode["SplitCount"].InnerText = "0";

                                if (caseType=="0004" || caseType == "4007" || caseType == "4017" || caseType == "4027")
                                {
                                    for (int j = 0; j < caseNode.ChildNodes.Count; j++)
                                    {
                                        if (caseNode.ChildNodes[j].Name == "SplitCount")
                                        {
                                            // Trademark splits charge SplitCount − 1 times and
                                            // patent splits SplitCount times. Example: AMOUNT 1000
                                            // and SplitCount 3 give 2000 for "T" and 3000 for "P".
                                            // Exemptions are subtracted after this.
                                            if (tempFeeTypeNode.InnerText == "T" && caseNode["SplitCount"].InnerText != "")
                                                subTotal *= Int32.Parse(caseNode["SplitCount"].InnerText) - 1;
                                            else if (tempFeeTypeNode.InnerText == "P" && caseNode["SplitCount"].InnerText != "")
                                                subTotal *= Int32.Parse(caseNode["SplitCount"].InnerText);
                                        }
                                    }
                                }
                                //規費減免計算
                                if (tempFeeTypeNode.InnerText == "T" && caseType == "0001")
                                {
                                    //#1 商標規費減免
                                    if (caseNode.SelectSingleNode("ReceiveTypeExemption").InnerText == "1")
                                    {
                                        // The test above throws when a 0001 case has no
                                        // ReceiveTypeExemption child, and the catch then sets the
                                        // amount to 0. The "//" path searches from the document
                                        // root, so ExemptionFee goes to the first
                                        // ReceiveTypeExemption in the request.
                                        XmlNode nodeExemption = caseNode.SelectSingleNode("//ReceiveTypeExemption");
                                        subTotal -= 300;
                                        
                                        if (!nodeExemption.HasChildNodes || (nodeExemption.LastChild.Name != "ExemptionFee"))
                                        {
                                            XmlElement exemptionFeeNode = countcase.CreateElement("ExemptionFee");
                                            nodeExemption.AppendChild(exemptionFeeNode);
                                        }
                                        nodeExemption["ExemptionFee"].InnerText = "300";
                                    }
                                }
                               
                               
                                else if (tempFeeTypeNode.InnerText == "P")
                                {
                                    //#1 專利規費減免
                                    if (caseType == "4001" || caseType == "4014" || caseType == "4022")
                                    { 
                                        // Case 4001 can receive both the translation reduction and
                                        // this 600 reduction.
                                        if (caseNode.SelectSingleNode("ReceiveTypeExemption").InnerText == "1")
                                        {
                                            XmlNode nodeExemption = caseNode.SelectSingleNode("//ReceiveTypeExemption");
                                            subTotal -= 600;

                                            if (!nodeExemption.HasChildNodes || (nodeExemption.LastChild.Name != "ExemptionFee"))
                                            {
                                                XmlElement exemptionFeeNode = countcase.CreateElement("ExemptionFee");
                                                nodeExemption.AppendChild(exemptionFeeNode);
                                            }
                                            nodeExemption["ExemptionFee"].InnerText = "600";
                                        }
                                    }
                                    
                                    
                                   
                                }
                                #endregion
                            }
                        }
                        catch
                        {
                            // Any failure during the split or exemption step discards the whole
                            // net amount, while CaseFee keeps the gross.
                            subTotal = 0;
                        }
                        // CaseAmount is appended as the last child unless it already is.
                        if ((caseNode.LastChild.Name != "CaseAmount"))
                        {
                            XmlElement caseAmountNode = countcase.CreateElement("CaseAmount");
                            caseNode.AppendChild(caseAmountNode);
                        }
                        // CaseFee is placed just before CaseAmount. Example: children A, B,
                        // CaseAmount become A, B, CaseFee, CaseAmount, and a rerun finds both in
                        // place and only overwrites them.
                        if ((caseNode.ChildNodes[caseNode.ChildNodes.Count - 2].Name != "CaseFee"))
                        {
                            XmlElement caseFeeNode = countcase.CreateElement("CaseFee");
                            caseNode.InsertAfter(caseFeeNode, caseNode.ChildNodes[caseNode.ChildNodes.Count - 2]);
                        }
                        
                        caseNode["CaseFee"].InnerText = caseFee.ToString();
                        // Exemptions larger than the fee are clamped so CaseAmount never goes
                        // negative.
                        if (subTotal < 0)
                            subTotal = 0;
                        caseNode["CaseAmount"].InnerText = subTotal.ToString();
                        total += Int32.Parse(caseNode["CaseAmount"].InnerText.ToString());
                        totalCase++;
                        break;
                        #endregion
                    }
                }
                #region 商標規費調整
                // For ordinary trademark applications, getNoUserDefineFee lowers the grand total
                // only; the case's CaseAmount still shows the unreduced value.
                if (tempFeeTypeNode != null && tempFeeTypeNode.InnerText == "T" && caseNode["CaseType"].InnerText == "0001" && caseNode["TradeType"].InnerText != "7" && caseNode["TradeType"].InnerText != "8")
                {
                    Int32 noUserDefineFee = getNoUserDefineFee(caseNode);
                    total -= noUserDefineFee;
                }

                // A case without FeeType gets CaseFee and CaseAmount of 0 and is not counted in
                // total.
                if (tempFeeTypeNode == null)
                {
                   
                        XmlElement caseFeeNode = countcase.CreateElement("CaseFee");
                        caseNode.AppendChild(caseFeeNode);
                    XmlElement caseAmountNode = countcase.CreateElement("CaseAmount");
                    caseNode.AppendChild(caseAmountNode);
                        caseNode["CaseFee"].InnerText = "0";
                    caseNode["CaseAmount"].InnerText = "0";
                        continue;
                    
                }
                #endregion
                #endregion
            }
            // TotalAmount is appended to the root unless it is already the last child; the "//"
            // lookup then writes the first TotalAmount in the request.
            if(calculated.LastChild.Name !="TotalAmount")
            { 
                XmlElement totalCaseFeeNode = countcase.CreateElement("TotalAmount");
                calculated.AppendChild(totalCaseFeeNode);
            }
            calculated.SelectSingleNode("//TotalAmount").InnerText = total.ToString();
        }
        /// <summary>
        /// Fills empty range bounds in the standard so the Select filters can compare numbers:
        /// empty starts become 0, and empty or "0" ends become 9999999999999, making the range
        /// open-ended. Example: GOOD_COUNT_START 21 with an empty end matches a count of 25.
        /// </summary>
        private void combinCalculatedXML()
        {
            //規範GOOD_CLASS_START
              foreach (XmlNode node in std.SelectNodes("//GOOD_CLASS_START"))
                node.InnerText = (node.InnerText == "" || node.InnerText == null ? "0" : node.InnerText);
            //規範GOOD_CLASS_END
                 foreach (XmlNode node in std.SelectNodes("//GOOD_CLASS_END"))
                     node.InnerText = (node.InnerText == "" || node.InnerText == null || node.InnerText == "0" ? "9999999999999" : node.InnerText);
            //規範GOOD_COUNT_START
                  foreach (XmlNode node in std.SelectNodes("//GOOD_COUNT_START"))
                     node.InnerText = (node.InnerText == "" || node.InnerText == null ? "0" : node.InnerText);
            //規範GOOD_COUNT_END
                   foreach (XmlNode node in std.SelectNodes("//GOOD_COUNT_END"))
                     node.InnerText = (node.InnerText == "" || node.InnerText == null || node.InnerText == "0" ? "9999999999999" : node.InnerText);
            
            //規範GOOD_COUNT_RANGE
                foreach (XmlNode node in std.SelectNodes("//GOOD_COUNT_RANGE"))
             node.InnerText = (node.InnerText == "" || node.InnerText == null || node.InnerText == "0" ? "0" : node.InnerText);
            //規範GOOD_COUNT_RANGE_FEE
                foreach (XmlNode node in std.SelectNodes("//GOOD_COUNT_RANGE_FEE"))
             node.InnerText = (node.InnerText == "" || node.InnerText == null || node.InnerText=="0" ? "0" : node.InnerText);

            #region 專利調整
            //規範BASIC_PAGES_START
            foreach (XmlNode node in std.SelectNodes("//BASIC_PAGES_START"))
                node.InnerText = (node.InnerText == "" || node.InnerText == null ? "0" : node.InnerText);
            //規範BASIC_PAGES_END
            foreach (XmlNode node in std.SelectNodes("//BASIC_PAGES_END"))
                node.InnerText = (node.InnerText == "" || node.InnerText == null ||node.InnerText=="0" ? "9999999999999" : node.InnerText);
            //規範PATENT_MAINTAIN_START
            foreach (XmlNode node in std.SelectNodes("//PATENT_MAINTAIN_START"))
                node.InnerText = (node.InnerText == "" || node.InnerText == null ? "0" : node.InnerText);
            //規範PATENT_MAINTAIN_END
            foreach (XmlNode node in std.SelectNodes("//PATENT_MAINTAIN_END"))
                node.InnerText = (node.InnerText == "" || node.InnerText == null || node.InnerText=="0" ? "9999999999999" : node.InnerText);
            #endregion
            // The normalized standard goes to Calculated.xml for parserCalculatedXML to read;
            // FeeCalc later overwrites the file with the priced request.
            std.Save("Calculated.xml");
        }

        #region 使用者自訂用
        /// <summary>
        /// Counts GoodCategory entries whose IsUserDefine is "false". If the case has a UserDefine
        /// element, it records that count and 300 per entry, and returns the amount that
        /// parserCalculatedXML subtracts from total. Without UserDefine it returns 0.
        /// </summary>
        private Int32 getNoUserDefineFee(XmlNode caseNode)
        {
            Int32 total = 0;
            Int32 noUserDefineCount = 0;
            Boolean isClass35Exist = false;
            Boolean is3519Exist = false;
            XmlNodeList goodCategory = caseNode.SelectNodes("GoodCategory");
            foreach (XmlNode node in goodCategory)
            {
                String GoodClass = node["GoodClass"].InnerText.ToString() == "" ? "0" : node["GoodClass"].InnerText.ToString();
                // IsUserDefine is compared case-insensitively, so "False" and "FALSE" also count.
                if (GoodClass.Equals("3519") && node["IsUserDefine"].InnerText.ToString().ToLower().Equals("false")){
                    is3519Exist = true;
                }
                else if (GoodClass.Equals("35") && node["IsUserDefine"].InnerText.ToString().ToLower().Equals("false"))
                {
                    isClass35Exist = true;
                }
                if (node["IsUserDefine"].InnerText.ToString().ToLower().Equals("false"))
                    noUserDefineCount++;
            }
            XmlNodeList userDefine = caseNode.SelectNodes("UserDefine");
            if (userDefine.Count != 0)
            {
                //35跟3519都有存在時自訂商品減一
                if (isClass35Exist)
                {
                    if (is3519Exist)
                    { 
                        // When both class 35 and class 3519 are non-user-defined, one is not
                        // counted. Example: three entries including 35 and 3519 give 2, which is
                        // 600.
                        noUserDefineCount--;
                    }
                }
                XmlElement goodCountCreate = countcase.CreateElement("NoUserDefineGoodCount");
                goodCountCreate.InnerText = noUserDefineCount.ToString();
                // The "//" path searches from the document root, so both new elements go to the
                // first UserDefine in the request, not necessarily this case's.
                caseNode.SelectSingleNode("//UserDefine").AppendChild(goodCountCreate);

                total = noUserDefineCount * 300;
                XmlElement goodFeeCreate = countcase.CreateElement("NoUserDefineFee");
                goodFeeCreate.InnerText = total.ToString();
                caseNode.SelectSingleNode("//UserDefine").AppendChild(goodFeeCreate);
            }
            return total;
        }
        #endregion
        #endregion

        #region Dispose
        /// <summary>
        /// Releases nothing; the XML documents and DataSet stay referenced by the instance.
        /// </summary>
        public void Dispose()
        {
            
        }
        #endregion
    }
}
