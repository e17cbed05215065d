/*
 * Validates the party and form sections of the application XML held in m_Doc. Rule breaches are
 * looked up as message text through SyvebexMessageHandler and passed to db inside an
 * Args_ValidEvent, while address problems are appended to WarnMsg as one line each. The checks
 * cover designated receivers and representatives counted across party roles, repeated ID numbers
 * within groups of roles, design figures and drawing text, domestic address format and postal
 * code, and per-case-code rules for trademark, patent, split and change forms. The postal code
 * table AreaZipcode is filled from a file on first use and shared by later calls, and
 * ValidDesignDrawing briefly rewrites m_Doc and then restores it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DalvaTec.Service;
namespace DalvaTec.Validator
{
    public partial class Validator_XMLRelation
    {
		#region XMLDOM指定送達人或選定代表人範例
		//			<applicant id="aa-20101230121601" en-title="Title(English)">
		//				<ap-designated-receiver>
		//					<apdr-iid>中文姓名(指定送達人)</apdr-iid>
		//					<apdr-tw-iid desc="申請人統一編號">0987654321</apdr-tw-iid>
		//					<!-- 身分證號，8碼或10碼 -->
		//					<apdr-send-num-category desc="指定送達人數欄位">總件數</apdr-send-num-category>
		//					<apdr-send-num desc="指定送達人之編號">1</apdr-send-num>
		//				</ap-designated-receiver>
		//				<ap-designated-representative>
		//					<ap-designated-name>中文姓名(選定代表人欄位)</ap-designated-name>
		//					<ap-designated-tw-iid desc="申請人統一編號">0987654321</ap-designated-tw-iid>
		//					<!-- 身分證號，8碼或10碼 -->
		//				</ap-designated-representative>
		//				<declaration desc="申請人書面聲明放棄補正期限">
		//				</declaration>
		//				<nationality-type/>
		//				<ap-id desc="申請人國籍統制編號">紙本</ap-id>
		//				<applicant-living-country desc="申請人之本籍國或居住國">中華民國</applicant-living-country>
		//			</applicant>
		//			<changeapplicant id="aa-20101230121601" en-title="Title(English)">
		//				<chap-designated-receiver>
		//				</chap-designated-receiver>
		//				<chap-designated-representative>
		//				</chap-designated-representative>
		//			</changeapplicant>
		//			<assignee id="aa-20101230121601" en-title="Title(English)">
		//				<as-designated-receiver>
		//				</as-designated-receiver>
		//				<as-designated-representative>
		//				</as-designated-representative>
		//			</assignee>
		//			<inheritor id="aa-20101230121601" en-title="Title(English)">
		//				<inh-designated-receiver>
		//				</inh-designated-receiver>
		//				<inh-designated-representative>
		//				</inh-designated-representative>
		//			</inheritor>
		#endregion


		#region ValidDesignatedReceiver
		/// <summary>
		/// 驗證指定送達人
		/// </summary>
		private void ValidDesignatedReceiver()
		{
			// ct and cs add up what the helper returns for each role: 1 for a single node, or the
			// full node count when there are several.
			int ct = 0; // 設計指定人數
			int cs = 0; // 設計選定人數

			// Only the first matching node (SelectSingleNode) is compared with the placeholders
			// "NA" and "後補"; when it holds either one, that role adds nothing to the totals.
			if (m_Doc.SelectNodes("//parties/applicant/ap-designated-receiver").Count > 0
				&& !m_Doc.SelectSingleNode("//parties/applicant/ap-designated-receiver").InnerText.Equals("NA")
				&& !m_Doc.SelectSingleNode("//parties/applicant/ap-designated-receiver").InnerText.Equals("後補"))
			{
				// Example: two ap-designated-receiver nodes make the helper report ER20040113 with
				// this role's message and return 2, so ct becomes 2.
				ct = ct + ValidDesignatedReceiver("//parties/applicant/ap-designated-receiver", "只能指定一位申請人為應受送達人。");
			}
			if (m_Doc.SelectNodes("//parties/applicant/ap-designated-representative").Count > 0
				&& !m_Doc.SelectSingleNode("//parties/applicant/ap-designated-representative").InnerText.Equals("NA")
				&& !m_Doc.SelectSingleNode("//parties/applicant/ap-designated-representative").InnerText.Equals("後補"))
			{
				cs = cs + ValidDesignatedReceiver("//parties/applicant/ap-designated-representative", "只能指定一位申請人為選定代表人。");
			}

			// The same test repeats for each role with its own element prefix, so receivers from
			// any role add to ct and representatives from any role add to cs.
			if (m_Doc.SelectNodes("//parties/changeapplicant/chap-designated-receiver").Count > 0 
				&& !m_Doc.SelectSingleNode("//parties/changeapplicant/chap-designated-receiver").InnerText.Equals("NA")
				&& !m_Doc.SelectSingleNode("//parties/changeapplicant/chap-designated-receiver").InnerText.Equals("後補"))
			{
				ct = ct + ValidDesignatedReceiver("//parties/changeapplicant/chap-designated-receiver", "只能指定一位申請變更人為應受送達人。");
			}
			if (m_Doc.SelectNodes("//parties/changeapplicant/chap-designated-representative").Count > 0 
				&& !m_Doc.SelectSingleNode("//parties/changeapplicant/chap-designated-representative").InnerText.Equals("NA")
				&& !m_Doc.SelectSingleNode("//parties/changeapplicant/chap-designated-representative").InnerText.Equals("後補"))
			{
				cs = cs + ValidDesignatedReceiver("//parties/changeapplicant/chap-designated-representative", "只能指定一位申請變更人為選定代表人。");
			}

			if (m_Doc.SelectNodes("//parties/assignee/as-designated-receiver").Count > 0
				&& !m_Doc.SelectSingleNode("//parties/assignee/as-designated-receiver").InnerText.Equals("NA")
				&& !m_Doc.SelectSingleNode("//parties/assignee/as-designated-receiver").InnerText.Equals("後補"))
			{
				ct = ct + ValidDesignatedReceiver("//parties/assignee/as-designated-receiver", "只能指定一位受讓人為應受送達人。");
			}
			if (m_Doc.SelectNodes("//parties/assignee/as-designated-representative").Count > 0 
				&& !m_Doc.SelectSingleNode("//parties/assignee/as-designated-representative").InnerText.Equals("NA")
				&& !m_Doc.SelectSingleNode("//parties/assignee/as-designated-representative").InnerText.Equals("後補"))
			{
				cs = cs + ValidDesignatedReceiver("//parties/assignee/as-designated-representative", "只能指定一位受讓人為選定代表人。");
			}

			if (m_Doc.SelectNodes("//parties/assignor/ass-designated-receiver").Count > 0 
				&& !m_Doc.SelectSingleNode("//parties/assignor/ass-designated-receiver").InnerText.Equals("NA")
				&& !m_Doc.SelectSingleNode("//parties/assignor/ass-designated-receiver").InnerText.Equals("後補"))
			{
				ct = ct + ValidDesignatedReceiver("//parties/assignor/ass-designated-receiver", "只能指定一位讓與人為應受送達人。");
			}
			if (m_Doc.SelectNodes("//parties/assignor/ass-designated-representative").Count > 0 
				&& !m_Doc.SelectSingleNode("//parties/assignor/ass-designated-representative").InnerText.Equals("NA")
				&& !m_Doc.SelectSingleNode("//parties/assignor/ass-designated-representative").InnerText.Equals("後補"))
			{
				cs = cs + ValidDesignatedReceiver("//parties/assignor/ass-designated-representative", "只能指定一位讓與人為選定代表人。");
			}

			if (m_Doc.SelectNodes("//parties/inheritor/inh-designated-receiver").Count > 0 
				&& !m_Doc.SelectSingleNode("//parties/inheritor/inh-designated-receiver").InnerText.Equals("NA")
				&& !m_Doc.SelectSingleNode("//parties/inheritor/inh-designated-receiver").InnerText.Equals("後補"))
			{
				ct = ct + ValidDesignatedReceiver("//parties/inheritor/inh-designated-receiver", "只能指定一位繼承人為應受送達人。");
			}
			if (m_Doc.SelectNodes("//parties/inheritor/inh-designated-representative").Count > 0 
				&& !m_Doc.SelectSingleNode("//parties/inheritor/inh-designated-representative").InnerText.Equals("NA")
				&& !m_Doc.SelectSingleNode("//parties/inheritor/inh-designated-representative").InnerText.Equals("後補"))
			{
				cs = cs + ValidDesignatedReceiver("//parties/inheritor/inh-designated-representative", "只能指定一位繼承人為選定代表人。");
			}

			// The non-short-circuit & still evaluates to true only when both totals are positive,
			// e.g. one applicant receiver (ct=1) and one assignee representative (cs=1) anywhere
			// in the document.
			if (ct > 0 & cs > 0)
			{
				db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040116").getMsgText()));
			}
			// Counts nodes of all five agent element kinds anywhere in the document.
			int ag = m_Doc.SelectNodes("//agent").Count + m_Doc.SelectNodes("//agent-assignee").Count + m_Doc.SelectNodes("//agent-assignor").Count 
				+ m_Doc.SelectNodes("//agent-authorized").Count + m_Doc.SelectNodes("//agent-toauthorized").Count; // 全部代理人
			int cr = 0;// 有效送達代收人人數
			// Only the first correspondence-address is checked, by substring, so any text
			// containing "NA" leaves cr at 0; otherwise cr counts every such node.
			if (m_Doc.SelectNodes("//correspondence-address").Count > 0 
				&& m_Doc.SelectSingleNode("//correspondence-address").InnerText.ToString().IndexOf("NA") < 0)
			{
				cr = m_Doc.SelectNodes("//correspondence-address").Count;
			}
			// na counts every party node of the six roles; na == 1 means the document names only
			// one party in total.
			int na = m_Doc.SelectNodes("//applicant").Count + m_Doc.SelectNodes("//changeapplicant").Count 
				+ m_Doc.SelectNodes("//originalapplicant").Count + m_Doc.SelectNodes("//assignee").Count 
				+ m_Doc.SelectNodes("//assignor").Count + m_Doc.SelectNodes("//inheritor").Count;
			// A designation is rejected when an agent or correspondence address is also present,
			// or when there is only one party: ct=1, ag=0, cr=0, na=1 reports ER20040089.
			if (ct > 0 || cs > 0)
			{
				if (ag + cr > 0 || na == 1)
				{
					db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040089").getMsgText()));
				}
			}
			// Agents and a usable correspondence address together report ER20040115, whether or
			// not any designation exists.
			if (ag > 0 && cr > 0)
			{
				db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040115").getMsgText()));
			}
		}

		/// <summary>
		/// 驗證指定送達人
		/// </summary>
		/// <param name="xPath">檢查路徑</param>
		/// <param name="message">訊息</param>
		/// <returns>錯誤次數：int</returns>
		private int ValidDesignatedReceiver(string xPath, string message)
		{
			// Returns 0 for no node and 1 for exactly one node. For several nodes it reports
			// ER20040113 with message inserted and returns the real count, so the caller's total
			// shows how many were given.
			if (m_Doc.DocumentElement.SelectNodes(xPath).Count == 0)
			{
				return 0;
			}
			else if (m_Doc.DocumentElement.SelectNodes(xPath).Count > 1)
			{
				db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040113", new string[] { message }).getMsgText()));
				return m_Doc.DocumentElement.SelectNodes(xPath).Count;
			}
			return 1;
		}
		#endregion

		#region ValidDistinct
		/// <summary>
		/// 驗證統一編號是否重複
		/// </summary>
		private void ValidDistinct()
		{
			// Party roles share one group, so an ID number appearing for both an applicant and an
			// assignee is reported as a repeat.
			string[] arrXpath_AP = {"//applicant/ap-tw-iid", "//changeapplicant/chap-tw-iid", "//assignee/as-tw-iid", "//inheritor/inh-tw-iid",
									"//authorized/au-tw-iid", "//toauthorized/toau-tw-iid", "//opposer/op-tw-iid", "//raters/ra-tw-iid", "//canceler/ca-tw-iid"};  //申請人
			// Each call starts with empty lists, so repeats are detected only inside one group and
			// never between groups.
			ValidDistinct(arrXpath_AP);

			// Agent roles are split into two groups, so an ID shared by an agent and an assignor's
			// agent is not compared.
			string[] arrXpath_AG = { "//agent/ag-tw-iid", "//agent-assignee/agas-tw-iid", "//agent-authorized/agau-tw-iid" }; //代理人 ag-tw-iid
			ValidDistinct(arrXpath_AG);
			string[] arrXpath_AG2 = { "//agent-assignor/agass-tw-iid", "//agent-toauthorized/agtoau-tw-iid" }; //代理人 ag-tw-iid
			ValidDistinct(arrXpath_AG2);

			string[] arrXpath_CO = { "//correspondence-address/co-tw-iid" }; //代收人
			ValidDistinct(arrXpath_CO);
			string[] arrXpath_CHCO = { "//choicecorrespondence-address/chco-tw-iid" }; //指定送達代收人
			ValidDistinct(arrXpath_CHCO);

			string[] arrXpath_IN = { "//inventor/in-tw-iid" };
			ValidDistinct(arrXpath_IN);
			string[] arrXpath_CR = { "//creator/cr-tw-iid" };
			ValidDistinct(arrXpath_CR);
			string[] arrXpath_DS = { "//designer/ds-tw-iid" };
			ValidDistinct(arrXpath_DS);

			string[] arrXpath_ASS = { "//assignor/ass-tw-iid" };  //讓與人

			ValidDistinct(arrXpath_ASS);
		}

		/// <summary>
		/// 驗證統一編號是否重複
		/// </summary>
		/// <param name="xPaths">區塊的路徑</param>
		private void ValidDistinct(string[] xPaths)
		{
			// Values holds each text the first time it is seen. repeatErrorstring holds texts
			// already reported, so a number that appears three times gives one ER20040009 on its
			// second appearance and nothing on its third.
			List<string> Values = new List<string>();
			List<string> repeatErrorstring = new List<string>();
			foreach (string XPath in xPaths)
			{
				XmlNodeList XmlNodeList = m_Doc.SelectNodes(XPath);
				foreach (XmlNode XmlNode in XmlNodeList)
				{
					// Comparison is on exact InnerText, so differences in spacing or letter case
					// make values count as distinct.
					if (Values.Contains(XmlNode.InnerText))
					{
						//新增"NA"排除做檢查
						if (!repeatErrorstring.Contains(XmlNode.InnerText) && !XmlNode.InnerText.Equals("NA") && !XmlNode.InnerText.Equals("後補"))
						{
							db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040009", new string[] { XmlNode.InnerText }).getMsgText()));
							repeatErrorstring.Add(XmlNode.InnerText);
						}
					}
					else
					{
						Values.Add(XmlNode.InnerText);
					}
				}
			}
		}
		#endregion


		#region ValidDesignSpec 設計說明書

		/// <summary>
		/// 檢查設計專利的說明書是否有足夠的附圖(至少有一張立體圖或六視圖)
		/// </summary>
		private void ValidDesignSpec()
		{
			// At least one figure1 or figure8 node must exist anywhere in the document, otherwise
			// ER20040107 is reported.
			if (m_Doc.SelectNodes("//figure1").Count + m_Doc.SelectNodes("//figure8").Count == 0)
			{
				db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040107").getMsgText()));
			}
		}

		#endregion

		#region ValidDesignDrawing 設計圖說


		/// <summary>
		/// 檢查說明內容一定要為[(指定代表圖)]，比對前先去除[衍生設計]、[設計]的specName標籤
		/// </summary>
		private void ValidDesignDrawing()
		{
			// The whole document's text is compared, not a single element, so any other text in
			// m_Doc makes the check fail.
			if (m_Doc.InnerXml.IndexOf("<specName>") > -1)
			{
				// strOuterXml keeps the untouched markup so it can be put back after the
				// comparison.
				string strOuterXml = m_Doc.InnerXml.ToString();
				// The removal matches only these exact tag strings; a specName with attributes,
				// spacing or other text stays and becomes part of InnerText.
				m_Doc.InnerXml = strOuterXml.Replace("<specName>衍生設計</specName>", "");
				m_Doc.InnerXml = m_Doc.InnerXml.Replace("<specName>設計</specName>", "");
				// Setting InnerXml reparses the document, so InnerText here reflects the text with
				// the two labels removed.
				if (!m_Doc.InnerText.Equals("(指定代表圖)"))
				{
					db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040085", new string[] { m_Doc.InnerText }).getMsgText()));
				}
				// Restores the original markup so later checks still see the specName elements;
				// node objects taken from m_Doc before this method no longer belong to it after
				// the reload.
				m_Doc.InnerXml = strOuterXml;
            }
			else
			{
				// With no specName tag, the full document text must equal the label exactly.
				if (!m_Doc.InnerText.Equals("(指定代表圖)"))
				{
					db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040085", new string[] { m_Doc.InnerText }).getMsgText()));
				}
			}
		}
		#endregion

		#region ValidTwAddressZipCode
		/// <summary>
		/// 驗證各關係人的國內地址格式與郵遞區號
		/// </summary>
		private void ValidTwAddressZipCode()
		{
			// Each call gives the role's root path, the prefix used to build child names such as
			// ap-tw-address, and the role label used in warnings.
			ValidTwAddressZipCode(rootXpath: "//applicant", pre: "ap", type: "申請人");
			ValidTwAddressZipCode(rootXpath: "//changeapplicant", pre: "chap", type: "申請變更人");
			ValidTwAddressZipCode(rootXpath: "//assignee", pre: "as", type: "受讓人");
			ValidTwAddressZipCode(rootXpath: "//assignor", pre: "ass", type: "讓與人");
			ValidTwAddressZipCode(rootXpath: "//inheritor", pre: "inh", type: "繼承人");
			ValidTwAddressZipCode(rootXpath: "//authorized", pre: "au", type: "授權人");
			ValidTwAddressZipCode(rootXpath: "//toauthorized", pre: "toau", type: "被授權人");
			ValidTwAddressZipCode(rootXpath: "//opposer", pre: "op", type: "異議人");
			ValidTwAddressZipCode(rootXpath: "//raters", pre: "ra", type: "申請評定人");
			ValidTwAddressZipCode(rootXpath: "//canceler", pre: "ca", type: "申請廢止人");

			// Agent roles and the correspondence address are checked whatever their living-country
			// value, as decided by the test inside the helper.
			ValidTwAddressZipCode(rootXpath: "//agent", pre: "ag", type: "代理人");
			ValidTwAddressZipCode(rootXpath: "//agent-assignee", pre: "agas", type: "受讓人之代理人");
			ValidTwAddressZipCode(rootXpath: "//agent-assignor", pre: "agass", type: "讓與人之代理人");
			ValidTwAddressZipCode(rootXpath: "//agent-authorized", pre: "agau", type: "授權人之代理人");
			ValidTwAddressZipCode(rootXpath: "//agent-toauthorized", pre: "agtoau", type: "被授權人之代理人");

			ValidTwAddressZipCode(rootXpath: "//correspondence-address", pre: "co", type: "送達代收人");
		}

		/// <summary>
		/// 驗證指定區塊的國內地址格式與郵遞區號
		/// </summary>
		/// <param name="rootXpath">區塊的路徑</param>
		/// <param name="pre">欄位名稱前綴</param>
		/// <param name="type">身分名稱</param>
		private void ValidTwAddressZipCode(string rootXpath, string pre, string type)
		{
			#region 參數宣告  
			// indexError is the 1-based position of the node within its role and appears in
			// messages as "第N位".
			int indexError = 0;//錯誤訊息編號
			int tempindexError = indexError + 1;
			// index keeps its value of 1 throughout this method, so each suffix position found is
			// stored directly in index_list.
			int m_index = -1;//不同區名的數量
			int index = 1;//用來判斷目前看的區域字串是否與前一個一樣
			int tempIndex = -2;
			string tw_address = "";
			bool checkZipCode = false;
			string zipcodeErrorMsg = "";//郵遞區號error訊息
			List<int> index_list = new List<int>();

			#endregion

			//取出縣市與鄉鎮市所在的index
			try
			{
				//行政區 => 區、鄉、市、鎮、島
				System.String[] townList = { "區", "鄉", "市", "鎮", "島" };
				string countryName = "";
				string zipcode = "";
				foreach (XmlNode node in m_Doc.SelectNodes(rootXpath))
				{
					// Incremented before any skip, so numbering stays aligned with the node order
					// even when a node is skipped.
					indexError = indexError + 1;
					countryName = XMLUtil.GetOptionValue(node, string.Format("./{0}-living-country", pre));
					// Party roles are checked only when the country value equals "TW中華民國". Agent
					// roles, matched by prefix "ag" or by label, and the correspondence address
					// "co" pass this test regardless of country.
					if (countryName.Equals("TW中華民國") || pre == "ag" || type == "受讓人之代理人" || type == "讓與人之代理人" || type == "授權人之代理人" || type == "被授權人之代理人" || pre == "co")
					{
						// A placeholder country skips this node through continue, which also
						// bypasses the reset at the end of the loop body.
						if (countryName.Equals("NA") || countryName.Equals("後補") || countryName.Equals("na"))
						{
							continue;
						}
						// return, not continue, so every later node of the same role is left
						// unchecked once one node lacks an address element.
						if (node.SelectNodes(string.Format("./{0}-tw-address", pre)).Item(0) == null) // 若xml沒有設定地址資訊(送達代收人會有可能)
						{
							return;
						}

						tw_address = node.SelectNodes(string.Format("./{0}-tw-address", pre)).Item(0).InnerText;

						// Cleared for each node so a previous node's code is not reused; a real
						// code keeps only its first three characters, e.g. "10048" becomes "100".
						zipcode = "";
						if (node.SelectNodes(string.Format("./{0}-zip-code", pre)).Item(0) != null) // APPL_APPLICANTS/APPLICANT_BASIC/ZIP_CODE
						{
							zipcode = node.SelectNodes(string.Format("./{0}-zip-code", pre)).Item(0).InnerText;

							if (!zipcode.Equals("NA") && !zipcode.Equals("後補") && !zipcode.Equals("na"))
							{
								if (zipcode.Length >= 3)
									zipcode = zipcode.Substring(0, 3); //截出郵遞區號前三碼
							}
						}

						// A placeholder address skips all format and postal code checks for this
						// node.
						if (!tw_address.Equals("NA") && !tw_address.Equals("後補") && !tw_address.Equals("na"))
						{
							// 判斷地址是否為[台北市]=>若為台北市，則需修正為[臺北市]
							if (tw_address.IndexOf("台北市") >= 0)
							{
								// Warnings only accumulate in WarnMsg; none of them stops the
								// later checks on the same address.
								WarnMsg = WarnMsg + "第" + indexError + "位" + type + "：居住國為TW中華民國時，[台北市]請改為[臺北市]。" + System.Environment.NewLine;
							}

							//#1- 只要有修改到地址，則需判斷是否有「號」
							if (tw_address.IndexOf("號") == -1)
							{
								WarnMsg = WarnMsg + "第" + indexError + "位" + type + "：居住國為TW中華民國時，地址一定要出現[號]。" + System.Environment.NewLine;
							}

							// Rejects both the ASCII space and the ideographic space U+3000.
							if (tw_address.Contains(" ") || tw_address.Contains("\u3000"))
							{
								WarnMsg = WarnMsg + "第" + indexError + "位" + type + "：居住國為TW中華民國時，[" + tw_address + "]不可含有空白字元。" + System.Environment.NewLine;
							}

							// Checks each full-width digit from ０ to ９; half-width digits are
							// accepted.
							if (tw_address.Contains("１") || tw_address.Contains("２") || tw_address.Contains("３")
							|| tw_address.Contains("４") || tw_address.Contains("５") || tw_address.Contains("６")
							|| tw_address.Contains("７") || tw_address.Contains("８") || tw_address.Contains("９")
							|| tw_address.Contains("０"))
							{
								WarnMsg = WarnMsg + "第" + indexError + "位" + type + "：居住國為TW中華民國時，[" + tw_address + "]含有全形數字,請改為半形數字。" + System.Environment.NewLine;
							}

							// founded changes only in the short-address branch, so it is still
							// true where it is tested further down.
							bool founded = true;

							// An address of three characters or fewer cannot contain a county plus
							// a district, so it gets the mapping warning directly.
							if (tw_address.Length > 3) //加上判斷地址字串長度大於3的條件
							{
								//判斷縣市&鄉鎮市所在index，ex：台北市＝>3、文山區=>5、市政二街＝>15
								foreach (string town in townList)
								{
									// The search starts at index 3 so the first three characters,
									// normally the county or city name, are skipped. Each suffix
									// character adds its first position, in townList order:
									// "臺北市文山區市政路1號" yields 5 for 區, then 6 for 市.
									tempIndex = tw_address.IndexOf(town, 3); // 從第4個字開始找行政區字元所在的index，為了因應少數一個縣市內有超過兩個"XX區"的漏洞
									if (tempIndex != -1)
									{
										if (index == 1)
										{
											//第一次判斷時：指定index=縣市鄉鎮市在字串當中所在的index
											m_index = tempIndex;
										}
										else
										{
											//爾後判斷時：if (tempIndex指定之縣市鄉鎮市index) < 上一次才指定之index)
											if (tempIndex < m_index)
											{
												m_index = tempIndex;
											}
										}

										//取出縣市與鄉鎮市所在的index
										if (m_index != -1)
										{
											index_list.Add(m_index);
										}

										m_index = -1;
									}

								}

								//載入郵遞區號
								LoadZipCode();


								// With no district suffix found, only an address starting with
								// "釣魚台" can still be looked up; any other gets the
								// missing-district warning.
								if (index_list.Count == 0)
								{
									string strsubstr = tw_address.Substring(0, 3);
									if (strsubstr.Equals("釣魚台"))
									{
										//判斷郵遞區號是否正確
										if (!AreaZipcode[strsubstr].Equals(zipcode))
										{
											if (tempindexError != indexError)
											{
												tempindexError = indexError;
											}

											zipcodeErrorMsg = string.Format("第{0}位{1}：居住國為TW中華民國時，[{2}]的郵遞區號應為[{3}]。{4}", indexError, type, tw_address, AreaZipcode[strsubstr], Environment.NewLine);
										}
										else
										{
											checkZipCode = true;
										}
									}
									else {									
										zipcodeErrorMsg = string.Format("第{0}位{1}：居住國為TW中華民國時，需填寫行政區資訊(例:臺北市中正區，高雄市岡山區...)。{2}", indexError, type, Environment.NewLine);
									}
								}
								else
								{
									if (founded)
									{//如果完全無法對應鄉鎮市區則error

										//取出address中1~縣市鄉鎮市所在的字元(縣市鄉鎮市也要帶入)
										string zipcode_city = "";
										List<string> zipcode_city_List = new List<string>();

										// Each prefix ends at and includes its suffix character,
										// e.g. positions 5 and 6 give "臺北市文山區" and "臺北市文山區市".
										foreach (int itemIndex in index_list)
										{
											zipcode_city = tw_address.Substring(0, itemIndex + 1);
											zipcode_city_List.Add(zipcode_city);
										}


										// Prefixes are tried in list order and the first one found
										// in the table decides the result. A correct code sets
										// checkZipCode; a wrong one gives the expected-code
										// warning; the break stops the search either way.
										foreach (string itemCity in zipcode_city_List)
										{
											if (AreaZipcode.ContainsKey(itemCity))
											{
												//判斷郵遞區號是否正確
												if (!AreaZipcode[itemCity].Equals(zipcode))
												{
													if (tempindexError != indexError)
													{
														tempindexError = indexError;
													}

													zipcodeErrorMsg = string.Format("第{0}位{1}：居住國為TW中華民國時，[{2}]的郵遞區號應為[{3}]。{4}", indexError, type, tw_address, AreaZipcode[itemCity], Environment.NewLine);
												}
												else
												{
													checkZipCode = true;
												}

												break;
											}
											else
											{
												//將上一筆index存放，供下一次對照使用
												if (tempindexError != indexError)
												{
													tempindexError = indexError;
												}
												// An unmatched prefix only sets the message; a later
												// matching prefix replaces or clears it.
												zipcodeErrorMsg = string.Format("第{0}位{1}：居住國為TW中華民國時，[{2}]無法正確對應縣市與鄉鎮市(例:臺北市中正區，高雄市岡山區...)。{3}", indexError, type, tw_address, Environment.NewLine);
											}
										}


									}
								}
							}
							else
							{
								zipcodeErrorMsg = string.Format("第{0}位{1}：居住國為TW中華民國時，[{2}]無法正確對應縣市與鄉鎮市(例:臺北市中正區，高雄市岡山區...)。{3}", indexError, type, tw_address, Environment.NewLine);
								founded = false;
							}

							// A matched code drops any pending message. Otherwise the last message
							// set, whether missing district, wrong code or no mapping, is appended
							// once.
							if (checkZipCode)
							{
								zipcodeErrorMsg = "";
							}
							else
							{
								WarnMsg = WarnMsg + zipcodeErrorMsg;
								zipcodeErrorMsg = "";
							}
						}
					}

					//reset
					checkZipCode = false;
					index_list.Clear();
				}



			}
			catch (Exception) // 不應該跑到這邊，除非自動程式本身寫bug 不然找不到
			{
				// Any failure inside the loop, including a missing mapping file or table key, is
				// replaced by this exception naming the node position and role; the original
				// exception is not kept.
				throw new Exception(string.Format("第{0}位{1}：無法正確對應縣市與鄉鎮市(例:臺北市中正區，高雄市岡山區...)。{2}", indexError, type, Environment.NewLine));
			}

		}

		/// <summary>
		/// 判斷行政區名稱與郵遞區號轉換
		/// </summary>
		private void LoadZipCode()
		{
			// The table is loaded only while it is empty, so later calls reuse it; an empty file
			// leaves it empty and makes every call read the file again.
			if ((AreaZipcode.Count == 0))
			{
				// The path is built from the application base directory, so the mapping folder
				// must sit beside the executable.
				string pathfile = AppDomain.CurrentDomain.BaseDirectory + "\\html2xml-mapping\\" + "DV000_ZIP_CODE" + ".txt";
				using (StreamReader sr = new StreamReader(pathfile))
				{
					//end of file is null
					String line;
					while ((line = sr.ReadLine()) != null)
					{
						// The first comma-separated field is the postal code and the second is the
						// area name, each with double quotes removed. A line with no comma makes
						// index 1 throw outside the try below.
						string xmlString = line.Split(',')[0];
						xmlString = xmlString.Replace("\"", "");

						string areaName = line.Split(',')[1];
						areaName = areaName.Replace("\"", "");
						try
						{
							// Add throws on a repeated area name, and the empty catch drops that
							// line, so the first code read for a name is kept.
							AreaZipcode.Add(areaName, xmlString);
						}
						catch (Exception ex) { ex.ToString(); }
						//AreaZipcode是依郵遞區域的順序排序，但是我們並不知道郵遞區域如果相同時，是什麼順序，因此僅保留第一個值
					}
				}


			}
		}
		#endregion

		#region ValidSimpleA

		/// <summary>
		/// 商標簡化申請書檢查
		/// </summary>
		private void ValidTrademarkSimpleA()
		{
			// Every rule below depends on case-code, and each breach is reported separately, so
			// one form can raise several messages.
			string caseCode = XMLUtil.GetOptionValue(m_Doc, "//case-code");

			//檢查依商標註冊費繳費單所勾選「繳納期數」，應檢查註冊號或申請案號是否有勾選。
			if (caseCode == "BC")// 商標註冊費繳費單
			{
				// For BC the payment-period element must exist, and its value decides which number
				// category is required: "全期" needs 申請案號 and "第二期" needs 註冊號.
				if (m_Doc.SelectNodes("//bc-appl-type").Count == 0)
				{
					db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040061"
						, new string[] { "【商標註冊費繳費單】", "【繳納期數】" }).getMsgText()));
				}
				if (XMLUtil.GetOptionValue(m_Doc, "//bc-appl-type") == "全期")
				{
					if (XMLUtil.GetOptionValue(m_Doc, "//application-num-category") != "申請案號")
					{
						db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040039"
							, new string[] { "全期", "申請案號" }).getMsgText()));
					}
				}
				else if (XMLUtil.GetOptionValue(m_Doc, "//bc-appl-type") == "第二期")
				{
					if (XMLUtil.GetOptionValue(m_Doc, "//application-num-category") != "註冊號")
					{
						db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR(
							"ER20040039", new string[] { "第二期", "註冊號" }).getMsgText()));
					}
				}
			}
			else if (m_Doc.SelectNodes("//bc-appl-type").Count > 0)
			{
				// A bc-appl-type element on any form other than BC reports ER20040069.
				db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040069").getMsgText()));
			}

			// Each listed case code requires the number category 註冊號.
			if (caseCode == "9R" || caseCode == "BR" || caseCode == "DR" || caseCode == "ER" || caseCode == "FR" || caseCode == "GR" || caseCode == "HR" || caseCode == "IR" || caseCode == "JR" || caseCode == "R7" || caseCode == "R8")
			{
				if (XMLUtil.GetOptionValue(m_Doc, "//application-num-category") != "註冊號")
				{
					db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040058"
						, new string[] { "此申請書", "[註冊號]" }).getMsgText()));
				}
			}

			//檢查【期限屆滿延展申請書】及【期限屆滿不延展申請書】，則請檢查此兩份文件，其[應註明申請案號或註冊號欄位]必需為申請案號。
			if (caseCode == "R5" || caseCode == "R6")
			{
				if (XMLUtil.GetOptionValue(m_Doc, "//application-num-category") != "申請案號")
				{
					db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040058"
						, new string[] { "此申請書", "[申請案號]" }).getMsgText()));
				}
			}

			//檢查【商標復權申請書】其[應註明申請案號或註冊號欄位]必需為申請案號。
			if (caseCode == "AAR")
			{
				if (XMLUtil.GetOptionValue(m_Doc, "//application-num-category") != "申請案號")
				{
					db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040058"
						, new string[] { "【商標復權申請書】", "[申請案號]" }).getMsgText()));
				}
			}

			//檢查【商標權拋棄申請書】其[應註明申請案號或註冊號欄位]必需為註冊號。
			if (caseCode == "R3")
			{
				if (XMLUtil.GetOptionValue(m_Doc, "//application-num-category") != "註冊號")
				{
					db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040058"
						, new string[] { "【商標權拋棄申請書】", "[註冊號]" }).getMsgText()));
				}
			}

			//申請案號為9碼，註冊號為8碼。
			string category = XMLUtil.GetOptionValue(m_Doc, "//application-num-category");
			// Length counts UTF-16 characters: a 申請案號 must have 9 and a 註冊號 must have 8. Any other
			// category value skips the length check.
			if (category == "申請案號")
			{
				if (XMLUtil.GetOptionValue(m_Doc, "//application-num").Length != 9)
				{
					db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040082", new string[] { "申請案號", "9" }).getMsgText()));
					return;
				}
			}
			else if (category == "註冊號")
			{
				if (XMLUtil.GetOptionValue(m_Doc, "//application-num").Length != 8)
				{
					db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040082", new string[] { "註冊號", "8" }).getMsgText()));
				}
			}
		}
		#endregion

		#region ValidPatentSimpleA

		/// <summary>
		/// 檢查專利簡化申請書
		/// </summary>
		private void ValidPatentSimpleA()
		{
			// Each case code below adds its own required-field rules; other codes pass without
			// messages.
			string caseCode = XMLUtil.GetOptionValue(m_Doc, "//case-code");
			// 15004：專利舉發案涉訟優先審查申請書
			if (caseCode.Equals("15004"))
			{
				string applicationNumber = XMLUtil.GetOptionValue(m_Doc, "//application-num");
				// Only lengths 12 and 15 are accepted; any other length reports ER20040063 and
				// skips the letter check.
				if (applicationNumber.Length != 12 && applicationNumber.Length != 15)
					db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040063").getMsgText()));

				if (applicationNumber.Length == 12)
				{
					// The letter N must be the 10th character of a 12-character number or the 13th
					// of a 15-character one, e.g. "123456789N01". The message gives that 1-based
					// position.
					if (applicationNumber.Substring(9, 1) != "N")
						db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040030", new string[] { "10" }).getMsgText()));
				}
				else if (applicationNumber.Length == 15)
				{
					if (applicationNumber.Substring(12, 1) != "N")
						db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040030", new string[] { "13" }).getMsgText()));
				}

				// This case also requires a tort-suit-certificate element.
				if (m_Doc.SelectNodes("//tort-suit-certificate").Count == 0)
				{
					db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040061", new string[] { "【專利舉發案涉訟優先審查申請書】", "【侵權訴訟證明文件】" }).getMsgText()));
				}
			}
			//21400：回復優先權主張申請書
			if (caseCode.Equals("21400"))
			{
				// Only the presence of priority-claim is checked, not its content.
				if (m_Doc.SelectSingleNode("//priority-claim") == null)
				{
					db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040062", new string[] { "【回復優先權主張申請書】【主張優先權】" }).getMsgText()));
				}
			}
			//24404：專利申請延緩實體審查申請書
			if (caseCode.Equals("24404"))
			{
				if (m_Doc.SelectSingleNode("//substantive-date") == null)
				{
					db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040062", new string[] { "【專利申請延緩實體審查申請書】【續行實體審查日期】" }).getMsgText()));
				}
				// The patent type must be exactly "發明" or "設計"; any other text reports ER20040065.
				if (m_Doc.SelectSingleNode("//type-of-patent").InnerText != "發明" && m_Doc.SelectSingleNode("//type-of-patent").InnerText != "設計")
				{
					db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040065").getMsgText()));
				}
			}
		}
		#endregion

		#region 商標分割、變更

		/// <summary>
		/// 商標分割申請書必填欄位
		/// </summary>
		private void ValidT0301Required()
		{
			// A split application must contain both the package count and the goods or services
			// list.
			if (m_Doc.SelectNodes("//package-num").Count < 1)
			{
				db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040066", "【分割件數】").getMsgText()));
			}
			if (m_Doc.SelectNodes("//goodsandservicelist").Count < 1)
			{
				db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040066", "【分割後之商品或服務】").getMsgText()));
			}
		}

		/// <summary>
		/// 分割之原案號：申請案號為9碼，註冊號為8碼
		/// </summary>
		private void ValidSplitNoTNo()
		{
			// The default "" makes an absent number length 0, so a set category with no number
			// fails the length rule; an absent category skips the check.
			string category = XMLUtil.GetOptionValue(m_Doc, "//application-num-category", "");
			int length = XMLUtil.GetOptionValue(m_Doc, "//application-num", "").Length;
			if (category == "申請案號" && length != 9)
			{
				db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040082", new string[] { "申請案號", "9" }).getMsgText()));
			}
			else if (category == "註冊號" && length != 8)
			{
				db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040082", new string[] { "註冊號", "8" }).getMsgText()));
			}
		}

		/// <summary>
		/// 變更代理人者須填代理人
		/// </summary>
		private void ValidChangeAgent()
		{
			// The union XPath accepts either simpleagent or agent, and only the value "是" requires
			// one.
			if (XMLUtil.GetOptionValue(m_Doc, "//change-agent", "") == "是" && m_Doc.SelectNodes("//simpleagent | //agent").Count < 1)
			{
				db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040066", "【代理人】").getMsgText()));
			}
		}

		/// <summary>
		/// 變更代表人者須填代表人
		/// </summary>
		private void VallidChangeRepresentative()
		{
			// Likewise, either simpleap-tw-representative or ap-tw-representative is enough when
			// change-representative is "是".
			if (XMLUtil.GetOptionValue(m_Doc, "//change-representative", "") == "是" && m_Doc.SelectNodes("//simpleap-tw-representative | //ap-tw-representative").Count < 1)
			{
				db(this, new Args_ValidEvent(SyvebexMessageHandler.getSyvebexMessageERROR("ER20040066", "【代表人】").getMsgText()));
			}
		}
		#endregion
    }
}
