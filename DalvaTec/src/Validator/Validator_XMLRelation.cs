/*
 * Runs cross-field checks over one XML filing document held in a File045 object. Each problem
 * found is reported by raising validError with message text looked up by error code through
 * SyvebexMessageHandler. Nothing is returned, and the checks carry on after raising an error, so
 * one run can report many problems. The constructor only captures the file and its XmlDocument, so
 * Valid must be called to do any work. Valid runs a fixed sequence of common checks and in-place
 * rewrites on that shared document, then switches on the root element's local name to pick the
 * rule set for that form. ValidSameInventionTitle is static and works only on the two XML strings
 * passed to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Xml;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using DalvaTec.Util;
using DalvaTec.Service;
using System.Text.RegularExpressions;
using System.Data.OleDb;
using System.Data;
using DalvaTec.Validator;
using System.Text;
using DalvaTec.Data.DB;
using DalvaTec.Xml;
/// <summary>
/// 相關性驗證
/// </summary>
namespace DalvaTec.Validator
{
    public partial class Validator_XMLRelation
    {
        /// <summary>
        /// Every check here reports a problem by invoking validError directly with an
        /// Args_ValidEvent that carries the finished message text. There is no null test before the
        /// call, so a handler must be attached before Valid runs. Several errors can fire in one
        /// run, and each one is a separate invocation, in the order the checks run.
        /// </summary>
        public event ValidErrorEventHandler validError = null;
        public event ValidWarnEventHandler validWarn = null;
        // The rule pieces raise validError under these two names.
        private ValidErrorEventHandler db => validError;
        private ValidErrorEventHandler dc => validError;
        /// <summary>
        /// Besides the document, the file object supplies m_FileSrcPath. CheckOnlyRead uses that
        /// path to find attached files in the same folder as the source XML.
        /// </summary>
        private File045 m_File;
        /// <summary>
        /// Every check in this class reads and rewrites this one document. The order of calls in
        /// Valid therefore decides what each check sees.
        /// </summary>
        private XmlDocument m_Doc;

        /// <summary>
        /// 縣市代碼
        /// </summary>
        private SortedList<string, string> AreaZipcode = new SortedList<string, string>();

        private string WarnMsg = string.Empty;

        /// <summary>
        /// The constructor does no validation and does not inspect the document. A null file045
        /// fails here on the member access, before any check can run.
        /// </summary>
        public Validator_XMLRelation(File045 file045)
        {
            // The validator keeps the file's own XmlDocument object. Changes made to m_Doc during
            // validation are visible through file045.m_Doc.
            this.m_File = file045;
            this.m_Doc = file045.m_Doc;
        }


        /// <summary>
        /// The common checks and rewrites run first and on every form. Whatever they change in
        /// m_Doc is what the form-specific checks in the switch then read.
        /// </summary>
        public void Valid()
        {

            //檢核附送書件清單(檔名)
            ValidCheckList();

            //Valid檢核附送書件名稱長度
            ValidFeeName();

            //檢核申請標的
            ValidGoods();

            //改變申請人國籍代碼
            this.ReplacePcountry();
            //改變申請聲明代碼
            this.ReplaceDeclaration();

            //改變申請聲明代碼(公開類)
            this.ReplaceDeclarationPublic();

            //摘要文字後方空白移除
            this.ReplaceSummary();
            //包裝方式驗證
            this.Validpacking();
            //video影音驗證
            this.bioDeposit();

            //優惠期日驗證
            this.exhibitionEriorityClaim();

            // LocalName ignores any namespace prefix on the root, so prefixed and unprefixed roots
            // route the same way.
            switch (this.m_Doc.DocumentElement.LocalName)
            {
                #region 發明類
                // Passing "invention" makes ValidTitleLength read invention-title-tw and
                // invention-title-en. The Chinese label "發明" only fills the error message. Only
                // this standalone invention filing, and no divided or converted form, also runs
                // ValidSpec.
                case "invention-application"://發明申請書
                    {
                        this.ValidTitleLength("invention", "發明");
                        this.ValidTitleEn("invention", "發明");
                        this.ValidSpecPages();
                        this.ValidSpec("發明");
                        this.VoildAccessCode();
                        this.ValidClassNumber();
                        this.ValidDecl();
                        this.ValidSpecSeq();
                        this.Validfilereferenceid();
                    }
                    break;
                // These two labels share one body. It repeats the invention filing checks without
                // ValidSpec, and it adds ValidAppNum because these forms refer back to an earlier
                // application.
                case "separation-invention-application"://分割爲發明申請書
                case "utility-to-invention-application"://新型改請發明專利申請書
                    {
                        this.ValidTitleLength("invention", "發明");
                        this.ValidTitleEn("invention", "發明");
                        this.ValidSpecPages();
                        this.VoildAccessCode();
                        this.ValidClassNumber();
                        this.ValidSpecSeq();
                        this.ValidDecl();
                        this.Validfilereferenceid();
                        // Forms derived from an earlier case also check the earlier application
                        // number. The argument is the field label used for that number.
                        this.ValidAppNum("申請案號");

                    }
                    break;
                // This form keeps the invention title checks and drops the specification, page and
                // access-code checks. In their place it runs ValidPPHexamine, ValidPriorExam,
                // VoildCountry and ValidAppman, and then the number check.
                case "pph-examine-application"://請求「台日專利審查高速公路」早期審查
                    {
                        this.ValidTitleLength("invention", "發明");
                        this.ValidTitleEn("invention", "發明");
                        this.ValidPPHexamine();
                        this.ValidPriorExam();
                        this.VoildCountry();
                        this.ValidClassNumber();
                        this.ValidAppman();
                        this.Validfilereferenceid();
                        this.ValidAppNum("申請案號");
                    }
                    break;
                // These are the same checks as the four accelerated and prior-exam forms below,
                // plus ValidSpecSeq.
                case "substantive-exam"://實質審查請求書
                    {
                        this.ValidTitleLength("invention", "發明");
                        this.ValidTitleEn("invention", "發明");
                        this.ValidPriorExam();
                        this.WithApplicationForSubstantiveExam();
                        this.VoildCountry();
                        this.ValidClassNumber();
                        this.ValidSpecSeq();
                        this.ValidAppman();
                        this.Validfilereferenceid();
                        this.ValidAppNum("申請案號");
                    }
                    break;
                // Four stacked labels share one body, so a change here affects all four forms at
                // once.
                case "advanced-open": //前瞻性專利加速審查
                case "prior-exam": //先行審查
                case "twsupa-examine-application":// TWSUPA處理方式請求書
                case "accelerated-examine-application"://發明專利加速審查申請書

                    {
                        this.ValidTitleLength("invention", "發明");
                        this.ValidTitleEn("invention", "發明");
                        this.ValidPriorExam();
                        this.WithApplicationForSubstantiveExam();
                        this.VoildCountry();
                        this.ValidClassNumber();
                        this.ValidAppman();
                        this.Validfilereferenceid();
                        this.ValidAppNum("申請案號");
                    }
                    break;
                #endregion //發明類 end
                #region 新型類
                // This is the utility counterpart of the invention filing. The "utility" prefix
                // makes ValidTitleLength read utility-title-tw and utility-title-en.
                // VaildSameApply takes the place of ValidSpecSeq.
                case "utility-application": //新型專利申請書
                    {
                        this.ValidTitleLength("utility", "新型");
                        this.ValidTitleEn("utility", "新型");
                        this.ValidSpecPages();
                        this.ValidSpec("新型");
                        this.VoildAccessCode();
                        this.ValidClassNumber();
                        this.VaildSameApply();
                        this.ValidDecl();
                        this.Validfilereferenceid();
                    }
                    break;
                // The divided utility form and the invention-to-utility and design-to-utility
                // conversion forms share these checks. They skip ValidSpec and add the earlier
                // application number check.
                case "separation-utility-application":
                case "invention-to-utility-application":
                case "design-to-utility-application":
                    {
                        this.ValidTitleLength("utility", "新型");
                        this.ValidTitleEn("utility", "新型");
                        this.ValidSpecPages();
                        this.VoildAccessCode();
                        this.ValidClassNumber();
                        this.VaildSameApply();
                        this.ValidDecl();
                        this.Validfilereferenceid();
                        this.ValidAppNum("申請案號");
                    }
                    break;
                // A technical report request carries no specification of its own, so only the
                // title, class, applicant, reference and number checks run.
                case "technical-report-application"://新型專利技術報告申請書
                    {
                        this.ValidTitleLength("utility", "新型");
                        this.ValidTitleEn("utility", "新型");
                        this.ValidClassNumber();
                        this.ValidAppman();
                        this.Validfilereferenceid();
                        this.ValidAppNum("申請案號");
                    }
                    break;
                #endregion // 新型類 end

                #region 設計類
                // The design filing runs both VoildAccessCode and validDesignAccessCode. It also
                // runs DesignValidCountryType in place of the sequence and same-application checks
                // used by the other filings.
                case "design-application"://專利申請書
                    {
                        #region 設計類檢核
                        this.ValidTitleLength("design", "設計");
                        this.ValidTitleEn("design", "設計");
                        this.ValidSpecPages();
                        this.ValidSpec("設計");
                        this.DesignValidCountryType();
                        this.ValidClassNumber();
                        this.VoildAccessCode();
                        this.ValidDecl();
                        this.validDesignAccessCode();
                        this.Validfilereferenceid();
                        #endregion
                    }
                    break;
                // The three conversion-to-design forms skip ValidSpec and both access-code checks.
                // They add the earlier application number check.
                case "utility-to-design-application"://新型申請設計專利
                case "invention-to-design-application"://發明申請設計專利
                case "derivative-to-design-application"://新式樣申請設計專利
                    {
                        #region 設計類檢核
                        this.ValidTitleLength("design", "設計");
                        this.ValidTitleEn("design", "設計");
                        this.ValidSpecPages();
                        this.DesignValidCountryType();
                        this.ValidClassNumber();
                        this.ValidDecl();
                        this.Validfilereferenceid();
                        this.ValidAppNum("申請案號");
                        #endregion
                    }
                    break;
                // The divided design form keeps validDesignAccessCode but not VoildAccessCode.
                // That is how it differs from the conversion forms just above.
                case "separation-design-application"://分割爲設計
                    {
                        #region 設計類檢核
                        this.ValidTitleLength("design", "設計");
                        this.ValidTitleEn("design", "設計");
                        this.ValidSpecPages();
                        this.DesignValidCountryType();
                        this.ValidClassNumber();
                        this.ValidDecl();
                        this.validDesignAccessCode();
                        this.Validfilereferenceid();
                        this.ValidAppNum("申請案號");
                        #endregion
                    }
                    break;
                // ValidSpec receives "衍生設計" here, so its messages use the derivative-design label
                // rather than "設計".
                case "derivative-design-application":
                    {
                        #region 設計類檢核
                        this.ValidTitleLength("design", "設計");
                        this.ValidTitleEn("design", "設計");
                        this.ValidSpecPages();
                        this.ValidSpec("衍生設計");
                        this.DesignValidCountryType();
                        this.ValidClassNumber();
                        this.VoildAccessCode();
                        this.ValidDecl();
                        this.validDesignAccessCode();
                        this.Validfilereferenceid();
                        this.ValidAppNum("申請案號");
                        #endregion
                    }
                    break;
                // This case runs the same checks as the three conversion-to-design forms above.
                case "design-to-derivative-application": //設計轉爲新式樣
                    {
                        #region 設計類檢核
                        this.ValidTitleLength("design", "設計");
                        this.ValidTitleEn("design", "設計");
                        this.ValidSpecPages();
                        this.DesignValidCountryType();
                        this.ValidClassNumber();
                        this.ValidDecl();
                        this.Validfilereferenceid();
                        this.ValidAppNum("申請案號");
                        #endregion
                    }
                    break;
                #endregion // 設計類 end

                #region 專利類
                // The "patent" prefix makes ValidTitleLength read patent-title-tw and
                // patent-title-en. If the document has neither element, those loops find nothing
                // and raise no title error.
                case "supplement-patent-application": //追加專利申請書
                    {
                        this.ValidTitleLength("patent", "專利");
                        this.ValidTitleEn("patent", "專利");
                        this.ValidTypeAppNum();
                        this.ValidClassNumber();
                        this.ValidAppman();
                        this.Validfilereferenceid();
                        this.ValidAppNum("申請案號");
                        ValidNewtypeTechnicalReport();
                        ValidTypeOfPatent();
                    }
                    break;
                // This is the supplement-patent rule set without ValidAppman and
                // ValidTypeOfPatent.
                case "change-item-application"://變更事項申請書
                    {
                        this.ValidTitleLength("patent", "專利");
                        this.ValidTitleEn("patent", "專利");
                        this.ValidTypeAppNum();
                        this.ValidClassNumber();
                        this.Validfilereferenceid();
                        this.ValidAppNum("申請案號");
                        ValidNewtypeTechnicalReport();
                    }
                    break;
                // WithReExam runs first. After it come the shared type, class, applicant,
                // reference and number checks.
                case "reexam": //再審請求書
                    {
                        this.ValidTitleLength("patent", "專利");
                        this.ValidTitleEn("patent", "專利");
                        this.WithReExam();
                        this.ValidTypeAppNum();
                        this.ValidClassNumber();
                        this.ValidAppman();
                        this.Validfilereferenceid();
                        this.ValidAppNum("申請案號");
                        ValidTypeOfPatent();
                    }
                    break;
                // This is the only form that also runs SupplyFee.
                case "supplement-amendment": //補充修正書
                    {
                        this.ValidTitleLength("patent", "專利");
                        this.ValidTitleEn("patent", "專利");
                        this.ValidAmendment();
                        this.ValidTypeAppNum();
                        this.ValidClassNumber();
                        this.ValidAppman();
                        this.Validfilereferenceid();
                        this.ValidAppNum("申請案號");
                        this.SupplyFee();
                        ValidTypeOfPatent();
                    }
                    break;
                // Four stacked labels share this body. ValidCaseCode and ValidAmendment run before
                // ValidTypeAppNum, and ValidPatentSimpleA runs after it.
                case "patent-simple-A": //方式 甲 - 簡易申請案 -補提申請書
                case "patent-simple-A-third-party-opinion": //多一個google第三人意見書
                case "patent-simple-A-agent-register-change":
                case "patent-simple-A-new-creation":

                    {
                        this.ValidTitleLength("patent", "專利");
                        this.ValidTitleEn("patent", "專利");
                        this.ValidCaseCode();
                        this.ValidAmendment();
                        this.ValidTypeAppNum();
                        this.ValidPatentSimpleA();
                        this.VoildAccessCode();
                        this.ValidClassNumber();
                        this.ValidAppman();
                        this.Validfilereferenceid();
                        this.ValidAppNum("申請案號");
                        ValidNewtypeTechnicalReport();
                    }
                    break;
                // Plan B replaces the amendment, case-code and access-code checks with
                // ValidCertificateNum and ValidPatentSimpleB. It ends with ValidAppContent.
                case "patent-simple-B": //方式 乙 - 簡易申請案 -補提申請書
                    {
                        this.ValidTitleLength("patent", "專利");
                        this.ValidTitleEn("patent", "專利");
                        this.ValidCertificateNum();  //合併
                        this.ValidTypeAppNum();  //合併       
                        this.ValidPatentSimpleB();
                        this.ValidClassNumber();
                        this.ValidAppman();
                        this.Validfilereferenceid();
                        this.ValidAppNum("申請案號");
                        this.ValidAppContent();
                    }
                    break;
                // Although this case sits with the patent forms, it passes the "invention" prefix,
                // so it reads invention-title-tw and invention-title-en.
                case "pph-amendment-application":
                    {
                        this.ValidTitleLength("invention", "發明");
                        this.ValidTitleEn("invention", "發明");
                        this.ValidAmendment();
                        this.ValidClassNumber();
                        this.ValidAppman();
                        this.Validfilereferenceid();
                        this.ValidAppNum("申請案號");
                    }
                    break;
                // ValidCorrections runs before the shared patent checks, and the case ends with
                // ValidTypeOfPatent.
                case "corrections-patent-application"://更正專利說明書或圖式申請書
                    {
                        this.ValidTitleLength("patent", "專利");
                        this.ValidTitleEn("patent", "專利");
                        this.ValidCorrections();
                        this.ValidTypeAppNum();
                        this.ValidClassNumber();
                        this.ValidAppman();
                        this.Validfilereferenceid();
                        this.ValidAppNum("申請案號");
                        ValidTypeOfPatent();
                    }
                    break;
                // Of the patent forms here, this one runs the most checks. It adds
                // ValidMistranslation, ValidReportdAppNum and ValidWithAmendment to the shared
                // set.
                case "mistranslation-corrections-application"://更正本國語言本
                    {
                        this.ValidTitleLength("patent", "專利");
                        this.ValidTitleEn("patent", "專利");
                        this.ValidMistranslation();
                        this.ValidReportdAppNum();
                        this.ValidTypeAppNum();
                        this.ValidWithAmendment();
                        this.ValidClassNumber();
                        this.ValidAppman();
                        this.Validfilereferenceid();
                        this.ValidAppNum("申請案號");
                        ValidTypeOfPatent();
                    }
                    break;
                // No title check runs for this form. It starts with ValidFeeYear and VoildReason.
                case "certificate-defer-application": //證明文件遲交
                    {
                        this.ValidFeeYear();
                        this.VoildReason();
                        this.ValidClassNumber();
                        this.Validfilereferenceid();
                        this.ValidAppman();
                        this.ValidAppNum("申請案號");
                    }
                    break;
                // No title check runs for this form either. VoildPriority comes first.
                case "priority-certificate-application"://優先權證明文件
                    {

                        this.VoildPriority();
                        this.ValidClassNumber();
                        this.ValidAppman();
                        this.Validfilereferenceid();
                        this.ValidAppNum("申請案號");
                    }
                    break;

                #endregion // 專利類 end

                #region 行政類
                // These two administrative forms get only the application number check after the
                // common checks.
                case "inheritance-of-application": //繼承人申請書
                case "assignment-of-application": //受讓人申請書
                    {
                        this.ValidAppNum("申請案號");
                    }
                    break;

                #endregion //行政類 end

                #region 商標類(法條代碼)


                // The argument names the number field for this form. Trademark forms pass their
                // own label: register number, original application number or case number.
                case "division-application"://T0301 分割 XML006 、 XML007
                    {
                        // ValidT0301Required and ValidSplitNoTNo run before the general mark
                        // checks. The number label here names the original registration
                        // application.
                        this.ValidT0301Required();
                        this.ValidSplitNoTNo();
                        this.ValidMark();
                        this.ValidClassNumber();
                        this.Validfilereferenceid();
                        this.ValidAppNum("原註冊申請案號");
                    }
                    break;
                // The enlargement form runs only the mark, reference and registration number
                // checks.
                case "scale-trademark-application": //商標圖樣放大申請書
                    {
                        this.ValidMark();
                        this.Validfilereferenceid();
                        this.ValidAppNum("註冊號");
                    }
                    break;
                // Plan A is the only trademark form that also runs ValidAppman, TMark92 and
                // ValidRequiredcolumn.
                case "trademark-simple-A": //T0307簡易申請書 方案甲
                    {
                        this.ValidTrademarkSimpleA();
                        this.ValidMark();
                        this.ValidAppman();
                        this.Validfilereferenceid();
                        this.ValidAppNum("案號");
                        this.TMark92();
                        this.ValidRequiredcolumn();
                    }
                    break;
                // Plan B reuses ValidTrademarkSimpleA but skips the applicant, TMark92 and
                // required-column checks that plan A runs.
                case "trademark-simple-B": //方案乙T0307簡易申請書
                    {
                        this.ValidTrademarkSimpleA();
                        this.ValidMark();
                        this.Validfilereferenceid();
                        this.ValidAppNum("案號");
                    }
                    break;
                // Reduction adds the class number check to the shared mark, reference and
                // registration number checks.
                case "reduction-trademark-application"://減縮T0305
                    {
                        this.ValidMark();
                        this.ValidClassNumber();
                        this.Validfilereferenceid();
                        this.ValidAppNum("註冊號");
                    }
                    break;
                // Licence and licence-revocation filings run the same three checks.
                case "authorize-trademark-application": //許可T0308
                    {
                        this.ValidMark();
                        this.Validfilereferenceid();
                        this.ValidAppNum("註冊號");
                    }
                    break;
                case "reauthorize-trademark-application": //廢止許可T0309
                    {
                        this.ValidMark();
                        this.Validfilereferenceid();
                        this.ValidAppNum("註冊號");
                    }
                    break;
                // ValidChangeAgent and VallidChangeRepresentative surround the mark and class
                // checks for the registration change form.
                case "change-register-trademark-application": //變更登記T0303
                    {
                        this.ValidChangeAgent();
                        this.ValidMark();
                        this.ValidClassNumber();
                        this.VallidChangeRepresentative();
                        this.Validfilereferenceid();
                        this.ValidAppNum("註冊號");
                    }
                    break;
                // ValidCallawayReason runs first. The rest are the shared mark, class, reference
                // and registration number checks.
                case "callaway-trademark-application": // T0304 撤回申請書
                    {
                        this.ValidCallawayReason();
                        this.ValidMark();
                        this.ValidClassNumber();
                        this.Validfilereferenceid();
                        this.ValidAppNum("註冊號");
                    }
                    break;
                // The assessment, objection and cancellation forms all run ValidCancelItem. They
                // differ only in the label passed to ValidAppNum, which shows up in that check's
                // messages.
                case "assessment-trademark-application": // T0306 商標評定申請書
                    {
                        this.ValidCancelItem();
                        this.ValidMark();
                        this.ValidClassNumber();
                        this.Validfilereferenceid();
                        this.ValidAppNum("申請評定的註冊號");
                    }
                    break;
                case "objection-trademark-application": // T0310 商標異議申請書
                    {
                        this.ValidCancelItem();
                        this.ValidMark();
                        this.ValidClassNumber();
                        this.Validfilereferenceid();
                        this.ValidAppNum("申請異議的註冊號");
                    }
                    break;
                case "cancel-trademark-application": // T0311 商標廢止申請書
                    {
                        this.ValidCancelItem();
                        this.ValidMark();
                        this.ValidClassNumber();
                        this.Validfilereferenceid();
                        this.ValidAppNum("申請廢止的註冊號");
                    }
                    break;
                // These cancellation forms get only the number check.
                case "cancel-authorize-trademark-application":
                case "cancel-reauthorize-trademark-application":
                    {
                        this.ValidAppNum("註冊號");
                    }
                    break;
                // All twelve mark application labels share one body. Because ValidCountryType runs
                // here, any pcountry value equal to "TW中華民国" raises ER20040094. validTradePic is
                // what separates this body from the default case.
                case "collective-membership-mark":
                case "certification-mark":
                case "sound-collective-membership-mark":
                case "sound-certification-mark":
                case "color-collective-membership-mark":
                case "color-certification-mark":
                case "sound-mark-application":
                case "sound-collective-trademark":
                case "color-mark-application":
                case "color-collective-trademark":
                case "collective-trademark":
                case "trademark-application":
                    {
                        this.ValidCountryType();
                        this.ValidMark();
                        this.ValidAppman();
                        this.Validfilereferenceid();
                        validTradePic();
                    }
                    break;
                #endregion

                #region 表單
                // The contact form uses personal-data checks only, not the title or mark checks.
                case "contact"://個人資料授權聯絡書
                    {
                        // The contact form uses its own sequence of identity, agent, applicant,
                        // telephone and receiver checks, ending with ValidDistinct.
                        this.ValidTwId();
                        this.ValidAgent();
                        this.ValidApplicant();
                        this.ValidApplicantTel();
                        this.ValidDesignatedReceiver();
                        this.ValidDistinct();
                    }
                    break;
                #endregion

                #region 說明書章節
                // Specification sections check their own titles through the Spec variants, not the
                // application title checks.
                case "invention-specification-abstract"://發明摘要
                case "invention-specification-description": //發明說明書
                    {
                        this.ValidSpecTitleLength("invention", "發明");
                        this.ValidSpecTitleEn("invention", "發明");
                    }
                    break;
                case "utility-model-specification-abstract": //新型摘要
                case "utility-model-specification-description"://新型說明書
                    {
                        // The specification sections pass "utility-model", while the utility
                        // application forms above pass "utility". A change to either prefix has to
                        // match the element names of its own document type.
                        this.ValidSpecTitleLength("utility-model", "新型");
                        this.ValidSpecTitleEn("utility-model", "新型");
                    }
                    break;
                case "design-specification-description": //設計說明書
                    {
                        // Design specifications pass the "design" prefix, which matches the one
                        // used by the design application forms.
                        this.ValidSpecTitleLength("design", "設計");
                        this.ValidSpecTitleEn("design", "設計");
                    }
                    break;
                // Invention and utility claims run the same single check.
                case "invention-specification-claims": //發明請求項
                case "utility-model-specification-claims"://新型請求項
                    {
                        this.validclaim();
                    }
                    break;
                #endregion //說明書章節
                #region 圖式章節
                // Design drawings get only ValidDesignDrawing.
                case "design-specification-drawings"://設計圖式
                    {
                        this.ValidDesignDrawing();
                    }
                    break;
                #endregion
                #region 其他
                // The agent login form runs the trademark country check and the registration item
                // check, but not ValidMark.
                case "trademark-agent-login":
                    {
                        this.ValidCountryType();
                        this.ValidAppman();
                        this.Validfilereferenceid();
                        this.Valid_RegistrationItems();
                    }
                    break;
                // These section documents get no cross-field checks beyond the common ones above.
                case "sequence":
                    break;
                case "invention-specification-drawings":
                    break;
                case "utility-model-specification-drawings"://新型圖式
                    break;
                #endregion
                // Any root not listed here gets the general trademark-style checks.
                default:
                    {
                        // This is the mark application rule set without validTradePic. An unknown
                        // or misspelled root name therefore still runs ValidCountryType and
                        // ValidMark.
                        this.ValidCountryType();
                        this.ValidMark();
                        this.ValidAppman();
                        this.Validfilereferenceid();
                        break;
                    }
            }
        }

        /// <summary>
        /// <datatype>該節點的值必需符合此Regular Express</datatype>
        /// 檢核節點資料型態
        /// </summary>
        /// <param name="xPath">節點 XPath</param>
        /// <param name="reg">strExp = '^[a-zA-Z0-9.]+@[a-zA-Z0-9.]+\.[a-zA-Z0-9]+$';</param>
        /// <param name="errMessage">檢核結果</param>
        private void ValidDataType(string xPath, string reg, string errMessage)
        {
            // SelectNodes searches the whole document with the given XPath. If nothing matches,
            // the loop is empty and no error is raised.
            XmlNodeList nodeLst = m_Doc.SelectNodes(xPath);
            foreach (XmlNode node in nodeLst)
            {
                // A failed Regex.Match returns an empty Value, so an empty node always passes. A
                // non-empty node passes only when the first match covers its whole text. For
                // example, pattern "[0-9]+" passes "123" but fails "12a", whose first match is
                // "12".
                if (!Regex.Match(node.InnerText, reg).Value.Equals(node.InnerText))
                {
                    // Every failing node raises its own error with the same errMessage. Three bad
                    // nodes therefore produce three identical messages.
                    validError(this, new Args_ValidEvent(errMessage));
                }
            }
        }

        /// <summary>
        /// 驗證申請書之中文發明名稱是否與規格書之中文發明名稱相同
        /// </summary>
        /// <param name="pApp">申請書</param>
        /// <param name="pSpec">規格書</param>
        /// <returns>true代表成功，反之，代表失敗</returns>
        public static bool ValidSameInventionTitle(string pApp, string pSpec)
        {
            // bValid starts true, and the code only ever changes it by the one comparison below.
            // Both the empty-title path and the exception path therefore return true.
            bool bValid = true;
            // The method is static and parses both strings itself, so it never reads or changes
            // this validator's document.
            try
            {

                //取得申請書的名稱
                XmlDocument xmlDoc = new XmlDocument();
                // LoadXml throws on markup that is not well formed. The catch below absorbs that,
                // and the method returns true.
                xmlDoc.LoadXml(pApp);
                // InnerXml compares the markup as written, so the same title written with an
                // entity and written as a literal character counts as different.
                string pAppTitle = xmlDoc.DocumentElement.SelectSingleNode("invention-title-tw").InnerXml;
                xmlDoc = null;

                //取得規格書的名稱
                XmlDocument xmlDoc1 = new XmlDocument();
                xmlDoc1.LoadXml(pSpec);
                // The specification title must likewise be a direct child of the specification
                // root, under a different element name from the application title.
                string pSpeTitle = xmlDoc1.DocumentElement.SelectSingleNode("tw-invention-title").InnerXml;
                xmlDoc1 = null;

                //如果申請書名稱不為空，即進行比較。
                if (!string.IsNullOrEmpty(pAppTitle))
                {
                    // The result is true whenever the application title is empty, so only a
                    // non-empty application title can fail. The spec title may be empty or
                    // different, and either fails that comparison.
                    bValid = pAppTitle.Equals(pSpeTitle);

                }
            }
            catch (Exception)
            {
            }
            // Any exception before the comparison leaves bValid true: malformed XML or a missing
            // title node then reports a match, not a failure.
            return bValid;
        }

        /// <summary>
        /// 檢核附送書件清單
        /// </summary>
        private void ValidCheckList()
        {
            // Only the first check-list in the document is examined.
            if (m_Doc.SelectSingleNode("//check-list") != null)
            {
                // item_list holds the names accepted from earlier entries, for the duplicate test.
                // item_list_readOnly gathers names found read-only on disk, so they can be
                // reported together after the loop.
                List<string> item_list = new List<string>();
                List<string> item_list_readOnly = new List<string>();
                // Each child of the first check-list is one entry. Flag and item_list_child are
                // recreated per entry, so one entry's failure never affects the next entry's
                // bookkeeping.
                foreach (XmlNode node in m_Doc.SelectSingleNode("//check-list").ChildNodes)
                {
                    //上層檔名，有下層檔名時，檢核上層檔名是否超過30字，避免當有下層檔名時也檢字數，導致檢核冗贅
                    List<string> item_list_child = new List<string>();

                    bool Flag = false;//紀錄此筆檔名是否符合規範

                    // An entry with more than one child node is treated as a group of file names,
                    // one per child element. Every check below skips the doc-description child. An
                    // entry with one child is checked on its own text.
                    if (node.ChildNodes.Count > 1)
                    {
                        foreach (XmlNode childNode in node.ChildNodes)
                        {
                            if (childNode.Name != "doc-description")
                            {
                                // ER20040020 fires when ValidStringLength rejects the name,
                                // meaning it has none of the listed extensions and none of the
                                // allowed markers or phrases.
                                if (!this.ValidStringLength(childNode))
                                {
                                    validError(this, new Args_ValidEvent(DalvaTec.Service.SyvebexMessageHandler.getSyvebexMessageERROR("ER20040020", new string[] { childNode.InnerText }).getMsgText()));
                                    Flag = true;
                                }
                            }
                            if (childNode.Name != "doc-description")
                            {
                                // Duplicates are found only against names accepted from earlier
                                // entries. "後補" and "NA" are exempt, because many entries may
                                // carry them.
                                if (item_list.Contains(childNode.InnerText) && !childNode.InnerText.Equals("後補", StringComparison.CurrentCulture) && !childNode.InnerText.Equals("NA", StringComparison.CurrentCulture))
                                {
                                    validError(this, new Args_ValidEvent(DalvaTec.Service.SyvebexMessageHandler.getSyvebexMessageERROR("ER20040022", new string[] { childNode.InnerText }).getMsgText()));
                                    Flag = true;
                                }
                            }
                            if (childNode.Name != "doc-description")
                            {
                                // ER20040021 fires when the name holds a character that does not
                                // survive a round trip through Big5.
                                if (!this.checkBig5Range(childNode.InnerText))
                                {
                                    validError(this, new Args_ValidEvent(DalvaTec.Service.SyvebexMessageHandler.getSyvebexMessageERROR("ER20040021", new string[] { childNode.InnerText }).getMsgText()));
                                    Flag = true;
                                }
                            }
                            if (childNode.Name != "doc-description")
                            {
                                // Once Flag is set, later children of the same entry are also left
                                // out of item_list_child.
                                if (!Flag)
                                {
                                    item_list_child.Add(childNode.InnerText);
                                }
                            }
                            //檢核此檔名是否在原檔案目錄中出現唯讀狀態:
                            if (childNode.Name != "doc-description")
                            {
                                // The read-only lookup runs whether or not the name failed the
                                // earlier checks. A badly named file can still be listed as
                                // read-only.
                                if (this.CheckOnlyRead(childNode.InnerText))
                                {
                                    item_list_readOnly.Add(childNode.InnerText);
                                }
                            }
                        }
                    }
                    else
                    {
                        // For an entry with one child, the entry's InnerText is that child's text.
                        // An entry with no children has empty text, which ValidStringLength
                        // rejects, so an empty entry raises ER20040020.
                        if (!this.ValidStringLength(node))
                        {
                            validError(this, new Args_ValidEvent(DalvaTec.Service.SyvebexMessageHandler.getSyvebexMessageERROR("ER20040020", new string[] { node.InnerText }).getMsgText()));
                            Flag = true;
                        }
                        // Contains compares whole strings with case, so "A.pdf" and "a.pdf" do not
                        // count as duplicates.
                        if (item_list.Contains(node.InnerText) && !node.InnerText.Equals("後補", StringComparison.CurrentCulture) && !node.InnerText.Equals("NA", StringComparison.CurrentCulture))
                        {
                            validError(this, new Args_ValidEvent(DalvaTec.Service.SyvebexMessageHandler.getSyvebexMessageERROR("ER20040022", new string[] { node.InnerText }).getMsgText()));
                            Flag = true;
                        }
                        // A single entry runs the same three checks as a grouped child, in the
                        // same order, so one bad name can raise up to three errors.
                        if (!checkBig5Range(node.InnerText))
                        {
                            validError(this, new Args_ValidEvent(DalvaTec.Service.SyvebexMessageHandler.getSyvebexMessageERROR("ER20040021", new string[] { node.InnerText }).getMsgText()));
                            Flag = true;
                        }
                        //檢核此檔名是否在原檔案目錄中出現唯讀狀態:
                        if (this.CheckOnlyRead(node.InnerText))
                        {
                            item_list_readOnly.Add(node.InnerText);
                        }
                    }
                    // An entry's InnerText joins all its children's text. It equals "後補" or "NA"
                    // only when that is the entry's whole content.
                    if (!node.InnerText.Equals("後補", StringComparison.CurrentCulture) && !node.InnerText.Equals("NA", StringComparison.CurrentCulture) && node.ChildNodes.Count > 1)
                    {
                        // For grouped entries, only the child names that passed are merged into
                        // the duplicate list. The entry's own Flag is not consulted here.
                        foreach (string item in item_list_child)
                        {
                            item_list.Add(item);
                        }
                    }
                    else
                    {
                        // A single entry joins the duplicate list only if it passed every check. A
                        // rejected name is not reported again as a duplicate of itself.
                        if (!node.InnerText.Equals("後補", StringComparison.CurrentCulture) && !node.InnerText.Equals("NA", StringComparison.CurrentCulture) && !Flag)
                        {
                            item_list.Add(node.InnerText);
                        }
                    }
                }
                // All read-only files go into one error. For example, "a.pdf" and "b.pdf" give
                // "[a.pdf]、[b.pdf]".
                if (item_list_readOnly.Count > 0)
                {
                    string fileName = "";
                    foreach (string tmpFileName in item_list_readOnly)
                    {
                        fileName = fileName + "[" + tmpFileName + "]、";
                    }
                    // This trims the trailing separator added after the last name.
                    fileName = fileName.TrimEnd('、');
                    // ER20040202 is raised at most once per run, however many entries were
                    // read-only.
                    validError(this, new Args_ValidEvent(DalvaTec.Service.SyvebexMessageHandler.getSyvebexMessageERROR("ER20040202", new string[] { fileName }).getMsgText()));
                }

            }
        }
        /// <summary>
        /// 檢核附送書件名稱是否為唯讀
        /// </summary>
        private bool CheckOnlyRead(string item)
        {
            // This runs once for each file name in the check-list, so a list of many names means
            // many disk lookups.
            try
            {
                // Dropping the last '\' segment gives the folder of the source XML. For example,
                // "C:\case\app.xml" with "a.pdf" gives "C:\case\a.pdf".
                string[] pathArray = m_File.m_FileSrcPath.Split('\\');
                string path = "";
                // The loop stops before the last segment. A source path with no backslash gives an
                // empty folder, so the name is then resolved against the process's current
                // directory.
                for (int i = 0; i < (pathArray.Length - 1); i++)
                {
                    path += pathArray[i] + "\\";
                }
                // The item is appended unchanged. A name such as "sub\a.pdf" resolves below the
                // XML folder, and an absolute name produces a path that cannot exist.
                string filePath = path + item;
                // A file that does not exist is not reported as read-only. Names such as "後補"
                // therefore never trigger this error.
                if (File.Exists(filePath))
                {
                    // IsReadOnly reflects the file's read-only attribute at the moment of the
                    // check.
                    FileInfo fi = new FileInfo(filePath);
                    return fi.IsReadOnly;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                // Any I/O or path error counts as not read-only, so this check never stops
                // validation.
                return false;
            }
        }

        /// <summary>
        /// 檢核附送書件清單(副檔名)
        /// </summary>
        /// <param name="node">子節點</param>
        /// <returns></returns>
        private bool ValidStringLength(XmlNode node)
        {
            // The text passes if one of these extensions appears anywhere in it, ignoring case.
            // "x.PDF.bak" passes because it contains ".pdf".
            string[] array = { ".pdf", ".doc", ".txt", ".mpeg", ".avi", ".mpg", ".ipo", ".xml" };
            foreach (string item in array)
            {
                // ToLower lowers only the name, and the extensions are already lower case, so
                // "SPEC.PDF" passes the same as "spec.pdf".
                if (node.InnerText.ToLower().IndexOf(item, 0) > -1)
                {
                    return true;
                }
            }
            // "後補" and "NA" are matched anywhere in the text and with case, so any name containing
            // uppercase "NA" passes.
            if (node.InnerText.IndexOf("後補", 0) > -1)
            {
                return true;
            }
            if (node.InnerText.IndexOf("NA", 0) > -1)
            {
                return true;
            }
            // These two phrases pass only as the whole text.
            if (node.InnerText.Equals("未變更本案基本資料"))
            {
                return true;
            }
            if (node.InnerText.Equals("外審無須附送"))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 檢核附送書件名稱(長度)
        /// </summary>
        private void ValidFeeName()
        {
            // Only the first fee-name node is read.
            if (m_Doc.SelectSingleNode("//fee-name") != null)
            {
                //費用

                string feeName = m_Doc.SelectSingleNode("//fee-name").InnerText;
                // Both ASCII and full-width commas are removed from the fee name and from each
                // candidate name. Names still match when punctuation differs.
                feeName = feeName.Replace(",", "");
                feeName = feeName.Replace("，", "");
                // A blank fee name skips the payer-name check entirely.
                if (!feeName.Trim().Equals(""))
                {
                    //欄位清單
                    List<string> fieldlist = new List<string>();
                    // Each block tests SelectSingleNode before SelectNodes on the same XPath. All
                    // matches anywhere in the document are collected, not just the first.
                    if (m_Doc.SelectSingleNode("//simpleap-tw-name") != null)
                    {
                        foreach (XmlNode tNode in m_Doc.SelectNodes("//simpleap-tw-name"))
                        {
                            fieldlist.Add(tNode.InnerText);
                        }
                    }
                    if (m_Doc.SelectSingleNode("//simplechap-tw-name") != null)
                    {
                        foreach (XmlNode tNode in m_Doc.SelectNodes("//simplechap-tw-name"))
                        {
                            fieldlist.Add(tNode.InnerText);
                        }
                    }
                    if (m_Doc.SelectSingleNode("//simpleas-tw-name") != null)
                    {
                        foreach (XmlNode tNode in m_Doc.SelectNodes("//simpleas-tw-name"))
                        {
                            fieldlist.Add(tNode.InnerText);
                        }
                    }

                    if (m_Doc.SelectSingleNode("//simpleass-tw-name") != null)
                    {
                        foreach (XmlNode tNode in m_Doc.SelectNodes("//simpleass-tw-name"))
                        {
                            fieldlist.Add(tNode.InnerText);
                        }
                    }

                    if (m_Doc.SelectSingleNode("//simpleinh-tw-name") != null)
                    {
                        foreach (XmlNode tNode in m_Doc.SelectNodes("//simpleinh-tw-name"))
                        {
                            fieldlist.Add(tNode.InnerText);
                        }
                    }

                    if (m_Doc.SelectSingleNode("//simpleau-tw-name") != null)
                    {
                        foreach (XmlNode tNode in m_Doc.SelectNodes("//simpleau-tw-name"))
                        {
                            fieldlist.Add(tNode.InnerText);
                        }
                    }

                    if (m_Doc.SelectSingleNode("//simpletoau-tw-name") != null)
                    {
                        foreach (XmlNode tNode in m_Doc.SelectNodes("//simpletoau-tw-name"))
                        {
                            fieldlist.Add(tNode.InnerText);
                        }
                    }

                    if (m_Doc.SelectSingleNode("//simpleop-tw-name") != null)
                    {
                        foreach (XmlNode tNode in m_Doc.SelectNodes("//simpleop-tw-name"))
                        {
                            fieldlist.Add(tNode.InnerText);
                        }
                    }

                    if (m_Doc.SelectSingleNode("//simplera-tw-name") != null)
                    {
                        foreach (XmlNode tNode in m_Doc.SelectNodes("//simplera-tw-name"))
                        {
                            fieldlist.Add(tNode.InnerText);
                        }
                    }

                    if (m_Doc.SelectSingleNode("//simpleca-tw-name") != null)
                    {
                        foreach (XmlNode tNode in m_Doc.SelectNodes("//simpleca-tw-name"))
                        {
                            fieldlist.Add(tNode.InnerText);
                        }
                    }

                    if (m_Doc.SelectSingleNode("//simpleotoau-tw-name") != null)
                    {
                        foreach (XmlNode tNode in m_Doc.SelectNodes("//simpleotoau-tw-name"))
                        {
                            fieldlist.Add(tNode.InnerText);
                        }
                    }

                    if (m_Doc.SelectSingleNode("//simpleatoau-tw-name") != null)
                    {
                        foreach (XmlNode tNode in m_Doc.SelectNodes("//simpleatoau-tw-name"))
                        {
                            fieldlist.Add(tNode.InnerText);
                        }
                    }

                    if (m_Doc.SelectSingleNode("//simpletr-tw-name") != null)
                    {
                        foreach (XmlNode tNode in m_Doc.SelectNodes("//simpletr-tw-name"))
                        {
                            fieldlist.Add(tNode.InnerText);
                        }
                    }

                    if (m_Doc.SelectSingleNode("//simpleappo-tw-name") != null)
                    {
                        foreach (XmlNode tNode in m_Doc.SelectNodes("//simpleappo-tw-name"))
                        {
                            fieldlist.Add(tNode.InnerText);
                        }
                    }

                    if (m_Doc.SelectSingleNode("//simpleinh-tw-name") != null)
                    {
                        foreach (XmlNode tNode in m_Doc.SelectNodes("//simpleinh-tw-name"))
                        {
                            fieldlist.Add(tNode.InnerText);
                        }
                    }

                    // The comname blocks add company names to the same list as the personal names.
                    // The fee name may therefore match either kind.
                    if (m_Doc.SelectSingleNode("//simpleap-tw-comname") != null)
                    {
                        foreach (XmlNode tNode in m_Doc.SelectNodes("//simpleap-tw-comname"))
                        {
                            fieldlist.Add(tNode.InnerText);
                        }
                    }

                    if (m_Doc.SelectSingleNode("//simplechap-tw-comname") != null)
                    {
                        foreach (XmlNode tNode in m_Doc.SelectNodes("//simplechap-tw-comname"))
                        {
                            fieldlist.Add(tNode.InnerText);
                        }
                    }

                    if (m_Doc.SelectSingleNode("//simpleas-tw-comname") != null)
                    {
                        foreach (XmlNode tNode in m_Doc.SelectNodes("//simpleas-tw-comname"))
                        {
                            fieldlist.Add(tNode.InnerText);
                        }
                    }

                    if (m_Doc.SelectSingleNode("//simpleass-tw-comname") != null)
                    {
                        foreach (XmlNode tNode in m_Doc.SelectNodes("//simpleass-tw-comname"))
                        {
                            fieldlist.Add(tNode.InnerText);
                        }
                    }

                    if (m_Doc.SelectSingleNode("//simpleinh-tw-comname") != null)
                    {
                        foreach (XmlNode tNode in m_Doc.SelectNodes("//simpleinh-tw-comname"))
                        {
                            fieldlist.Add(tNode.InnerText);
                        }
                    }

                    if (m_Doc.SelectSingleNode("//simpleau-tw-comname") != null)
                    {
                        foreach (XmlNode tNode in m_Doc.SelectNodes("//simpleau-tw-comname"))
                        {
                            fieldlist.Add(tNode.InnerText);
                        }
                    }

                    if (m_Doc.SelectSingleNode("//simpletoau-tw-comname") != null)
                    {
                        foreach (XmlNode tNode in m_Doc.SelectNodes("//simpletoau-tw-comname"))
                        {
                            fieldlist.Add(tNode.InnerText);
                        }
                    }

                    if (m_Doc.SelectSingleNode("//simpleop-tw-comname") != null)
                    {
                        foreach (XmlNode tNode in m_Doc.SelectNodes("//simpleop-tw-comname"))
                        {
                            fieldlist.Add(tNode.InnerText);
                        }
                    }

                    if (m_Doc.SelectSingleNode("//simplera-tw-comname") != null)
                    {
                        foreach (XmlNode tNode in m_Doc.SelectNodes("//simplera-tw-comname"))
                        {
                            fieldlist.Add(tNode.InnerText);
                        }
                    }

                    if (m_Doc.SelectSingleNode("//simpleca-tw-comname") != null)
                    {
                        foreach (XmlNode tNode in m_Doc.SelectNodes("//simpleca-tw-comname"))
                        {
                            fieldlist.Add(tNode.InnerText);
                        }
                    }

                    if (m_Doc.SelectSingleNode("//simpleotoau-tw-comname") != null)
                    {
                        foreach (XmlNode tNode in m_Doc.SelectNodes("//simpleotoau-tw-comname"))
                        {
                            fieldlist.Add(tNode.InnerText);
                        }
                    }

                    if (m_Doc.SelectSingleNode("//simpleatoau-tw-comname") != null)
                    {
                        foreach (XmlNode tNode in m_Doc.SelectNodes("//simpleatoau-tw-comname"))
                        {
                            fieldlist.Add(tNode.InnerText);
                        }
                    }

                    if (m_Doc.SelectSingleNode("//simpletr-tw-comname") != null)
                    {
                        foreach (XmlNode tNode in m_Doc.SelectNodes("//simpletr-tw-comname"))
                        {
                            fieldlist.Add(tNode.InnerText);
                        }
                    }

                    if (m_Doc.SelectSingleNode("//simpleappo-tw-comname") != null)
                    {
                        foreach (XmlNode tNode in m_Doc.SelectNodes("//simpleappo-tw-comname"))
                        {
                            fieldlist.Add(tNode.InnerText);
                        }
                    }

                    if (m_Doc.SelectSingleNode("//simpleinh-tw-comname") != null)
                    {
                        foreach (XmlNode tNode in m_Doc.SelectNodes("//simpleinh-tw-comname"))
                        {
                            fieldlist.Add(tNode.InnerText);
                        }
                    }



                    // If none of the applicant or representative name nodes exist, the list is
                    // empty and the error below is always raised.
                    string[] fieldarray = fieldlist.ToArray();

                    // bNamepass becomes true on the first listed name found inside the fee name.
                    // Later matches leave it true, so only the presence of a match matters.
                    bool bNamepass = false;
                    foreach (string fieldname in fieldarray)
                    {
                        // Spaces are kept. For example, "ABC Co., Ltd." becomes "ABC Co. Ltd.",
                        // which does not contain a listed "ABC Co.,Ltd." once that becomes "ABC
                        // Co.Ltd.".
                        string tmpname = fieldname.Replace(",", "");
                        tmpname = tmpname.Replace("，", "");
                        // This is a substring test, so a fee name that contains any one listed
                        // name passes. An empty listed name passes, because IndexOf("") is 0.
                        if (feeName.IndexOf(tmpname) >= 0)
                        {
                            bNamepass = true;
                        }
                    }
                    if (!bNamepass)
                    {
                        // The message takes no arguments, so it does not say which names were
                        // compared.
                        validError(this, new Args_ValidEvent(DalvaTec.Service.SyvebexMessageHandler.getSyvebexMessageERROR("ER20040088", new string[] { }).getMsgText()));
                    }
                }
            }

        }

        /// <summary>
        /// 驗證Big5編碼
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private bool checkBig5Range(string str)
        {
            // The input is kept aside because only a comparison with the round-tripped text tells
            // whether any character was lost.
            string oldstr = str;
            // The text is round-tripped through Big5. Characters with no Big5 code are replaced,
            // so the result differs from the input. For example, "說明書.pdf" returns unchanged and
            // passes.
            string newstr = Encoding.GetEncoding("BIG5").GetString(Encoding.Convert(Encoding.UTF8, Encoding.GetEncoding("BIG5"), Encoding.UTF8.GetBytes(str)));
            // An empty string converts to an empty string and passes.
            return oldstr.Equals(newstr);
        }

        /// <summary>
        /// 全部國籍・地區的選項，不能選TW中華民國
        /// </summary>
        private void ValidCountryType()
        {
            // Valid calls ReplacePcountry before the switch. This check compares the pcountry text
            // as it stands after that rewrite, and every match at any depth raises its own error.
            XmlNodeList pcountryList = m_Doc.SelectNodes("//pcountry");
            foreach (XmlNode tNode in pcountryList)
            {
                // The value is matched exactly, code and name together, so "TW" alone or extra
                // spaces do not raise this error.
                if (tNode.InnerText.Equals("TW中華民國"))
                {
                    validError(this, new Args_ValidEvent(DalvaTec.Service.SyvebexMessageHandler.getSyvebexMessageERROR("ER20040094", new string[] { }).getMsgText()));
                }
            }
        }
        /// <summary>
        /// 檢核中，英文發明名稱長度
        /// </summary>
        private void ValidTitleLength(string pre, string name)
        {
            // The element name is built from the prefix. For example, "design" gives the XPath
            // "//design-title-tw". A form whose document lacks that element raises no title error
            // at all.
            XmlNodeList xNodelist = m_Doc.SelectNodes("//" + pre + "-title-tw");
            foreach (XmlNode tNode in xNodelist)
            {
                // Length counts UTF-16 chars. An empty title is rejected along with one over 200.
                // Each offending node raises its own error.
                if (tNode.InnerText.Length > 200 || tNode.InnerText.Length < 1)
                {
                    // The message arguments are the language, the form label passed in and the
                    // limit, so one message code serves every form and both languages.
                    validError(this, new Args_ValidEvent(DalvaTec.Service.SyvebexMessageHandler.getSyvebexMessageERROR("ER20040098", new string[] { "中文", name, "200" }).getMsgText()));
                }
            }
            XmlNodeList xNodelist1 = m_Doc.SelectNodes("//" + pre + "-title-en");
            foreach (XmlNode tNode in xNodelist1)
            {
                // English titles allow 1 to 1000 chars under the same rules as the Chinese titles.
                if (tNode.InnerText.Length > 1000 || tNode.InnerText.Length < 1)
                {
                    validError(this, new Args_ValidEvent(DalvaTec.Service.SyvebexMessageHandler.getSyvebexMessageERROR("ER20040098", new string[] { "英文", name, "1000" }).getMsgText()));
                }
            }

            // ER20040097 附送書件 文件描述 長度過長
            XmlNodeList doc_desclst = m_Doc.SelectNodes("//doc-description");
            // This description check lives inside ValidTitleLength. Forms that never call
            // ValidTitleLength, such as the trademark and contact forms, get no description length
            // check here.
            foreach (XmlNode tNode in doc_desclst)
            {
                // A 31-character description fails, and so does an empty one. Each offending
                // description raises its own ER20040097.
                if (tNode.InnerText.Length > 30 || tNode.InnerText.Length < 1)
                {
                    validError(this, new Args_ValidEvent(DalvaTec.Service.SyvebexMessageHandler.getSyvebexMessageERROR("ER20040097", new string[] { "【附送書件】【其他】【文件描述】" , "30"}).getMsgText()));
                }
            }
        }
    }
}
