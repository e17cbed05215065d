/*
 * Builds application forms from inline XML and checks them with ValidController against the
 * mapping files shipped with the program, then looks up form-code tag tables and computes fees
 * with FeeLib. A good patent form and a good trademark form serve as the baseline, and each
 * broken-rule case replaces one fragment of one of them and expects its message among the raised
 * errors. The fee tests load the same XML and compare the returned total with the per-case amounts
 * written to the result document.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using DalvaTec.CLS;
using DalvaTec.Service;
using DalvaTec.Validator;
using Xunit;

namespace ESET.Tests
{
    // The check of a case's application form (structure, schema and relation rules), the form-code tag
    // tables and the fee of a patent and a trademark application, over the data files shipped in bin/.
    public class ValidationTests
    {
        /// <summary>
        /// The inline patent fixture has 120 pages and 12 claims, both past the fee thresholds,
        /// plus a Japanese priority claim whose access code the rules check.
        /// </summary>
        const string Patent = "<invention-application><file-reference-id>A-001</file-reference-id>"
            + "<invention-title-tw>自動門</invention-title-tw><invention-title-en>Automatic Door</invention-title-en>"
            + "<simpleapplicant><simpleap-tw-comname>台灣公司</simpleap-tw-comname></simpleapplicant>"
            + "<priority-claim><country>JP日本</country><access-code>A1F0</access-code><ip-type>發明</ip-type><pdoc-number>2020-123456</pdoc-number></priority-claim>"
            + "<with-substantive-exam>是</with-substantive-exam><total-page-count>120</total-page-count>"
            + "<fee-sheet><number-of-claims><item-of-total>12</item-of-total></number-of-claims></fee-sheet>"
            + "<check-list><abstract01>摘要.pdf</abstract01><description01>說明書.pdf</description01><claims01>申請專利範圍.pdf</claims01></check-list>"
            + "</invention-application>";

        /// <summary>
        /// Class 25 lists 22 goods joined by the full-width separator, which the fee counts as two
        /// extra lots; class 9 has three goods.
        /// </summary>
        static readonly string Trademark = "<trademark-application><file-reference-id>T-001</file-reference-id>"
            + "<tmark-name>晨光</tmark-name><type-of-mark>商標</type-of-mark>"
            + "<simpleapplicant><simpleap-tw-comname>台灣公司</simpleap-tw-comname></simpleapplicant>"
            + "<goodsandservicelist><classnumber>09</classnumber><items>電腦；手機；耳機</items></goodsandservicelist>"
            + "<goodsandservicelist><classnumber>25</classnumber><items>"
            + string.Join("；", Enumerable.Range(1, 22).Select(i => "服飾" + i)) + "</items></goodsandservicelist>"
            + "<check-list><contact>基本資料表.pdf</contact></check-list></trademark-application>";

        static File045 Form(string xml)
        {
            // The root element decides the mapping file: an invention root uses the patent
            // mapping, and anything else uses the trademark one.
            string mapping = xml.StartsWith("<invention") ? "發明專利申請書.xml" : "商標註冊申請書.xml";
            // The base directory ends with a separator once the test framework has run, so the
            // relative path joins directly.
            return new File045(xml, AppDomain.CurrentDomain.BaseDirectory + @"html2xml-mapping\" + mapping);
        }

        static List<string> Check(params string[] forms)
        {
            List<string> errors = new List<string>();
            ValidController controller = new ValidController(forms.Select(Form).ToList());
            // Every message raised during Valid is collected in order.
            controller.validError += (sender, e) => errors.Add(e.m_Message);
            controller.Valid();
            // ValidResult must be true exactly when no message was raised.
            Assert.Equal(errors.Count == 0, controller.ValidResult);
            return errors;
        }

        [Fact]
        public void GoodPatentAndTrademarkFormsPassTheCheck()
        {
            Assert.Empty(Check(Patent, Trademark));
        }

        [Theory]
        [InlineData("<invention-title-tw>自動門</invention-title-tw>", "", "【發明專利申請書】【中文發明名稱】為必填項目。")]
        [InlineData("<access-code>A1F0</access-code>", "<access-code>XYZ1</access-code>", "日本優先權【存取碼】應為4碼英數字(0-9、A-F)。[ER20040035]")]
        [InlineData("<classnumber>09</classnumber>", "<classnumber>46</classnumber>", "【類別】「46」錯誤，應為第1至45類。[ER20040014]")]
        [InlineData("<type-of-mark>商標</type-of-mark>", "<type-of-mark>證明標章</type-of-mark>", "【商標種類】「證明標章」與商標註冊申請書不符。[ER20040028]")]
        public void BrokenRuleRaisesItsMessage(string from, string to, string message)
        {
            // Each row's fragment occurs in only one fixture, and that fixture is the form that
            // gets broken.
            string form = Patent.Contains(from) ? Patent : Trademark;
            Assert.Contains(message, Check(form.Replace(from, to)));
        }

        [Fact]
        public void NonNaturalApplicantWithoutACompanyNameRaisesItsMessage()
        {
            // A corporate applicant with an ID and a representative but no company name.
            Assert.Contains("第1位申請人：非自然人應填寫法人名稱。[ER20040007]", Check("<contact><parties><applicant><ap-tw-iid>12345678</ap-tw-iid>"
                + "<ap-name-type>法人公司機關學校</ap-name-type><ap-tw-representative>王大明</ap-tw-representative></applicant></parties></contact>"));
            // Only the Chinese name, still to follow.
            Assert.Contains(Check("<contact><parties><applicant><ap-tw-iid>12345678</ap-tw-iid><ap-name-type>法人公司機關學校</ap-name-type>"
                + "<ap-tw-name>後補</ap-tw-name><ap-tw-comname>台灣公司</ap-tw-comname><ap-tw-representative>王大明</ap-tw-representative></applicant></parties></contact>"), e => e.Contains("[ER20040005]"));
        }

        [Fact]
        public void CommTablesGiveTheTagsOfPatentAndTrademarkForms()
        {
            // The same form code gives different title tags by kind, so an invention converted to
            // a design uses the design title tag.
            Assert.Equal("invention-title-tw", Comm.FindAppName("P0101", "發明專利"));
            Assert.Equal("design-title-tw", Comm.FindAppName("P0101", "發明改請設計"));
            Assert.Equal("tmark-name", Comm.FindAppName("T0101", "商標註冊"));
            XmlDocument trademark = new XmlDocument();
            trademark.LoadXml(Trademark);
            Assert.Equal("晨光", XMLUtil.GetOptionValue(trademark, "//" + Comm.FindAppName("T0101", "商標註冊"), ""));
            // The applicant tags of a trademark application read the company name from the
            // fixture's simple applicant.
            Assert.Equal("台灣公司", XMLUtil.StringFromTags(trademark, Comm.FindApplicants("T0101")));
            Assert.Equal(new[] { "simpleas-tw-name", "simpleas-tw-comname" }, Comm.FindApplicants("T0504受讓人"));
            Assert.Equal("simpleag-tw-name", Comm.FindAgents("P0101")[0]);
            Assert.Equal(new[] { "toau-tw-iid" }, Comm.FindApplicantIDs("T0506被授權人"));
            Assert.Equal(new[] { "agtoau-tw-iid" }, Comm.FindAgentsIDs("T0506被授權人"));
            // Variant roots map to their base DTD, and a base root maps to itself.
            Assert.Equal("design-application", Comm.FindDtd("separation-design-application"));
            Assert.Equal("trademark-application", Comm.FindDtd("sound-mark-application"));
            Assert.Equal("invention-application", Comm.FindDtd("invention-application"));
        }

        static string Fee(string xml, ApplicantType type, out XmlDocument result)
        {
            XmlDocument app = new XmlDocument();
            app.LoadXml(xml);
            result = new XmlDocument();
            // FirstPDF false and a temporary AppDir are fixed for every fee test; only the
            // applicant type varies.
            FeeLib fee = new FeeLib { AppDir = Path.GetTempPath(), FirstApplicantType = type, FirstPDF = false };
            return fee.GetFeeResult(ref result, app, "");
        }

        [Fact]
        public void PatentFeeIsFilingLessEFilingPlusExamWithExtraPagesAndClaims()
        {
            XmlDocument result;
            // 申請費 3500 - 電子申請 600; 實體審查 7000 + 2 x 500 (120頁) + 2 x 800 (12項)
            Assert.Equal("12500", Fee(Patent, ApplicantType.P0101, out result));
            // The first case amount is the filing fee, 3500 - 600 = 2900, and the second is the
            // examination fee, 7000 + 1000 + 1600 = 9600; their sum is the returned 12500.
            Assert.Equal(new[] { "2900", "9600" }, result.SelectNodes("//Case/CaseAmount").Cast<XmlNode>().Select(n => n.InnerText));
        }

        [Fact]
        public void TrademarkFeeIsPerClassWithExtraGoodsLessEFilingAndListedGoods()
        {
            XmlDocument result;
            // 第9類3項 3000 + 第25類22項 3000 + 2 x 200 - 電子申請 300; 第9類全為 product.xml 之參考名稱商品, 減300
            Assert.Equal("5800", Fee(Trademark, ApplicantType.T0101, out result));
            // The case amount 3000 + 3000 + 400 - 300 = 6100 leaves out the 300 deduction for
            // listed goods that the returned 5800 includes.
            Assert.Equal("6100", result.SelectSingleNode("//Case/CaseAmount").InnerText);
            // Without a goods list the calculator fails: no fee of 0 is given.
            Assert.ThrowsAny<Exception>(() => Fee("<trademark-application><tmark-name>晨光</tmark-name></trademark-application>", ApplicantType.T0101, out result));
        }
    }
}
