/*
 * Holds the message keys used across the S050 code as static string fields, grouped by success,
 * warning, error and fatal prefixes, and turns a key into display text through getMsg. getMsg asks
 * ConstantLoader for the property text stored under the key, falls back to a fixed notice when
 * none is found, and then fills numbered placeholders such as {0} and {1} from a caller's string
 * array. Callers pass a field's value, not its name, so the key string is what has to match the
 * loaded properties, and several field names differ in wording from their keys.
 */
namespace syvebex.s050.common.util {
    /// <summary>
    ///     系統用Message的常數定義
    /// </summary>
    public class Message {
        /// <summary>
        /// The fields are static readonly rather than const, so other assemblies read each value
        /// from this class at run time instead of copying it in at build time. This key's middle
        /// segment is OperationInfo, while the two keys after it use OperationSuccess.
        /// </summary>
        public static readonly string Success_Info_ApplyCase = "S050.OperationInfo.ApplyCase";
        public static readonly string Success_Signature = "S050.OperationSuccess.Signature";
        public static readonly string Success_SendCase = "S050.OperationSuccess.SendCase";

        /// <summary>
        /// Failure counterparts of the signature and send keys above; Fail_SendCaseMsg has its own
        /// key, separate from Fail_SendCase, so the two can resolve to different texts.
        /// </summary>
        public static readonly string Fail_Signature = "S050.OperationFail.Signature";
        public static readonly string Fail_SendCase = "S050.OperationFail.SendCase";
        public static readonly string Fail_SendCaseMsg = "S050.OperationFail.SendCaseMsg";

        //Warning - common
        public static readonly string Warning_Common_Abort = "S050.OperationWarning.Common.Abort";
        /// <summary>
        /// Selection, PIN, card, folder and file warnings share the S050.OperationWarning.Common
        /// prefix, and in this run each field name's last part repeats in its key except where
        /// noted.
        /// </summary>
        public static readonly string Warning_Common_DataNotSelect = "S050.OperationWarning.Common.DataNotSelect";
        public static readonly string Warning_Common_OnlyOneSelect = "S050.OperationWarning.Common.OnlyOneSelect";
        public static readonly string Warning_Common_WrongPinCode = "S050.OperationWarning.Common.WrongPinCode";
        public static readonly string Warning_Common_ZeroPinCode = "S050.OperationWarning.Common.ZeroPinCode";
        /// <summary>
        /// The field is named MailInputError but its key ends in InputNull; lookups go by the key
        /// text.
        /// </summary>
        public static readonly string Warning_Common_MailInputError = "S050.OperationWarning.Common.InputNull";
        public static readonly string Warning_Common_CardType = "S050.OperationWarning.Common.CardType";
        public static readonly string Warning_Common_DirNotInput = "S050.OperationWarning.Common.DirNotInput";
        public static readonly string Warning_Common_DirNotFound = "S050.OperationWarning.Common.DirNotFound";
        public static readonly string Warning_Common_FileNotFound = "S050.OperationWarning.Common.FileNotFound";
        public static readonly string Warning_Common_FileNotAccept = "S050.OperationWarning.Common.FileNotAccept";

        /// <summary>
        /// Warning_Common_OpenPdfError is a warning key, distinct from Error_Pdf_Open_Fail, which
        /// is the key PdfBox throws.
        /// </summary>
        public static readonly string Warning_Common_CaseDuplicate = "S050.OperationWarning.Common.CaseDuplicate";
        public static readonly string Warning_Common_MailDuplicate = "S050.OperationWarning.Common.MailDuplicate";
        public static readonly string Warning_Common_OpenPdfError = "S050.OperationWarning.Common.OpenPdfError";

        /// <summary>
        /// Search, print and date-range warnings; the NoDateto spelling is part of both the names
        /// and the keys.
        /// </summary>
        public static readonly string Warning_Common_SearchNotFound = "S050.OperationWarning.Common.SearchNotFound";
        public static readonly string Warning_Common_NoDatetoPrint = "S050.OperationWarning.Common.NoDatetoPrint";
        public static readonly string Warning_Common_NoDatetoSearch = "S050.OperationWarning.Common.NoDatetoSearch";
        public static readonly string Warning_Common_NoCondition = "S050.OperationWarning.Common.NoCondition";
        public static readonly string Warning_Common_DateSelectError = "S050.OperationWarning.Common.DateSelectError";
        public static readonly string Warning_Common_StartEndError = "S050.OperationWarning.Common.StartEndError";

        /// <summary>
        /// Signer and file-to-sign warnings, still under the Common prefix.
        /// </summary>
        public static readonly string Warning_Common_NoValidSigner = "S050.OperationWarning.Common.NoValidSigner";
        public static readonly string Warning_Common_NoMatchSigner = "S050.OperationWarning.Common.NoMatchSigner";
        public static readonly string Warning_Common_NoFileToSign = "S050.OperationWarning.Common.NoFileToSign";
        public static readonly string Warning_Common_NoFileForSigner = "S050.OperationWarning.Common.NoFileForSigner";

        public static readonly string Warning_Common_EventTypeNotSelect =
            "S050.OperationWarning.Common.EventTypeNotSelect";

        /// <summary>
        /// This is a warning key; the server-side version check failures use the
        /// Error_Server_CheckVersion keys further down.
        /// </summary>
        public static readonly string Warning_Common_VersionError = "S050.OperationWarning.Common.VersionError";

        //Error - Server  common
        public static readonly string Error_Server_Authenticate_InvalidID =
            "S050.Error.Server.Authenticate.InvalidID";

        /// <summary>
        /// The authentication error keys all sit under S050.Error.Server.Authenticate; the ones too
        /// long for one line put the key on a continuation line.
        /// </summary>
        public static readonly string Error_Server_Authenticate_InvalidSigner =
            "S050.Error.Server.Authenticate.InvalidSigner";

        public static readonly string Error_Server_Authenticate_NoMatchFound =
            "S050.Error.Server.Authenticate.NoMatchFound";

        public static readonly string Error_Server_Authenticate_LDAP = "S050.Error.Server.Authenticate.LDAP";

        public static readonly string Error_Server_Authenticate_WrongParameter =
            "S050.Error.Server.Authenticate.WrongParameter";

        /// <summary>
        /// The key ends in lowercase etc while the field is ETC; the key text is what getMsg
        /// receives.
        /// </summary>
        public static readonly string Error_Server_Authenticate_ETC = "S050.Error.Server.Authenticate.etc";

        public static readonly string Error_Server_Authenticate_ResultParser =
            "S050.Error.Server.Authenticate.ResultParser";

        /// <summary>
        /// Error_Validate_Pki_Mail further down uses this same key with .Mail appended.
        /// </summary>
        public static readonly string Error_Server_Authenticate_InvalidPKI =
            "S050.Error.Server.Authenticate.InvalidPKI";

        public static readonly string Error_Server_Authenticate_IneffectSigner =
            "S050.Error.Server.Authenticate.IneffectSigner";

        /// <summary>
        /// This key sits among the authentication errors but uses the OperationWarning prefix.
        /// </summary>
        public static readonly string Warning_DeleteFolder_ConfirmDelete =
            "S050.OperationWarning.DeleteFolder.ConfirmDelete";

        //簽章細項作業
        public static readonly string Warning_Sign_Confirm = "S050.OperationWarning.Sign.Confirm";
        /// <summary>
        /// Warning_Sign_Confirm_Continue extends the Sign.Confirm key with .Continue, so the two
        /// are separate entries.
        /// </summary>
        public static readonly string Warning_Mail_Confirm = "S050.OperationWarning.Mail.Confirm";
        public static readonly string Warning_Sign_Confirm_Continue = "S050.OperationWarning.Sign.Confirm.Continue";
        public static readonly string Warning_Sign_NotSigner = "S050.OperationWarning.Sign.NotSigner";
        public static readonly string Warning_Sign_NameNotMatch = "S050.OperationWarning.Sign.NameNotMatch";
        public static readonly string Warning_Sign_DataNotIntegrity = "S050.OperationWarning.Sign.DataNotIntegrity";
        public static readonly string Warning_Sign_AllDone = "S050.OperationWarning.Sign.AllDone";

        //送件及備份
        public static readonly string Warning_Send_Confirm = "S050.OperationWarning.Send.Confirm";
        /// <summary>
        /// Send and backup warnings; the Delte spelling appears in both the field names and the
        /// keys of the two entries after the next one.
        /// </summary>
        public static readonly string Warning_SendCase_NoEnoughSign = "S050.OperationWarning.SendCase.NoEnoughSign";
        public static readonly string Warning_Backup_NoDeliverInfo = "S050.OperationWarning.Backup.NoDeliverInfo";
        public static readonly string Warning_SendCase_NoDelteMark = "S050.OperationWarning.SendCase.NoDelteMark";
        public static readonly string Warning_All_HasDelteMark = "S050.OperationWarning.All.HasDelteMark";
        public static readonly string Warning_All_HasDeliverMark = "S050.OperationWarning.All.HasDeliverMark";
        public static readonly string Warning_PKI_PinCode_input_Fail =
            "S050.OperationWarning.PKI.PinCode.input.Fail";

        //Error - ApplyCase
        public static readonly string Error_ApplyCase_FormTag = "S050.Error.ApplyCase.FormTag";
        /// <summary>
        /// The field says FeePrice_error but the key is S050.Error.ApplyCase.FeePriceError.Fail.
        /// </summary>
        public static readonly string Error_ApplyCase_FeePrice_error = "S050.Error.ApplyCase.FeePriceError.Fail";
        public static readonly string Error_ApplyCase_Process_Fail = "S050.Error.ApplyCase.Process.Fail";

        //Error - File Operation
        public static readonly string Error_File_Delete_Fail = "S050.Error.File.Delete.Fail";
        /// <summary>
        /// File operation failures follow the pattern S050.Error.File, then the action, then Fail.
        /// </summary>
        public static readonly string Error_File_Copy_Fail = "S050.Error.File.Copy.Fail";
        public static readonly string Error_File_Move_Fail = "S050.Error.File.Move.Fail";
        public static readonly string Error_File_Read_Fail = "S050.Error.File.Read.Fail";
        public static readonly string Error_File_Write_Fail = "S050.Error.File.Write.Fail";

        //Error - PKI
        public static readonly string Error_PKI_WrongPinCode = "S050.Error.PKI.WrongPinCode";
        /// <summary>
        /// These PIN keys are errors, separate from the PIN warnings under the OperationWarning
        /// prefix.
        /// </summary>
        public static readonly string Error_PKI_PinLocked = "S050.Error.PKI.PinLocked";

        /// <summary>
        /// The remaining PKI keys name the step that failed: token, server certificate, key,
        /// digest, signature, encoding, or certificate checks.
        /// </summary>
        public static readonly string Error_PKI_Read_Token_Fail = "S050.Error.PKI.Read.Token.Fail";
        public static readonly string Error_PKI_Parse_ServerCert_Fail = "S050.Error.PKI.Parse.ServerCert.Fail";
        public static readonly string Error_PKI_Read_PKey_Fail = "S050.Error.PKI.Read.PKey.Fail";
        public static readonly string Error_PKI_Digest_Fail = "S050.Error.PKI.Digest.Fail";
        public static readonly string Error_PKI_Signature_Fail = "S050.Error.PKI.Signature.Fail";
        public static readonly string Error_PKI_EncodeP7_Fail = "S050.Error.PKI.EncodeP7.Fail";
        public static readonly string Error_PKI_Cert_NotValidity = "S050.Error.PKI.Cert.NotValidity";
        public static readonly string Error_PKI_Cert_WrongIssuer = "S050.Error.PKI.Cert.WrongIssuer";
        public static readonly string Error_PKI_Cert_ReadFail = "S050.Error.PKI.Cert.ReadFail";
        public static readonly string Error_PKI_Cert_ParseFail = "S050.Error.PKI.Cert.ParseFail";


        //Error - XML
        public static readonly string Error_XML_Doc_Parse_Fail = "S050.Error.XML.Doc.Parse.Fail";
        /// <summary>
        /// Generic parse, generation and format failures come first, then format failures narrowed
        /// to a named section.
        /// </summary>
        public static readonly string Error_XML_Doc_Gen_Fail = "S050.Error.XML.Doc.Gen.Fail";
        public static readonly string Error_XML_WrongFormat = "S050.Error.XML.WrongFormat";
        public static readonly string Error_XML_WrongFormat_ApplyCase = "S050.Error.XML.WrongFormat.ApplyCase";
        public static readonly string Error_XML_WrongFormat_Info = "S050.Error.XML.WrongFormat.Info";
        public static readonly string Error_XML_WrongFormat_Signer = "S050.Error.XML.WrongFormat.Signer";
        public static readonly string Error_XML_WrongFormat_S050Info = "S050.Error.XML.WrongFormat.S050Info";

        //Error - Zip
        public static readonly string Error_Zip_OpenFile_Fail = "S050.Error.Zip.OpenFile.Fail";
        /// <summary>
        /// Zip keys for opening, reading structure or entries, format checks and entry updates.
        /// </summary>
        public static readonly string Error_Zip_Read_Structure_Fail = "S050.Error.Zip.Read.Structure.Fail";
        public static readonly string Error_Zip_Read_Entry_Fail = "S050.Error.Zip.Read.Entry.Fail";
        public static readonly string Error_Zip_WrongFormat_S040 = "S050.Error.Zip.WrongFormat.S040";
        public static readonly string Error_Zip_WrongFormat_Digest = "S050.Error.Zip.WrongFormat.Digest";
        public static readonly string Error_Zip_Update_Entry_Fail = "S050.Error.Zip.Update.Entry.Fail";

        //Error - 050 Server
        public static readonly string Error_Server_ReadInput_Fail = "S050.Error.Server.ReadInput.Fail";
        /// <summary>
        /// The Connect keys are split by target, with a generic Connect.Fail after the two specific
        /// ones.
        /// </summary>
        public static readonly string Error_Server_ReadOutput_Fail = "S050.Error.Server.ReadOutput.Fail";
        public static readonly string Error_Server_CallingCorba_Fail = "S050.Error.Server.CallingCorba.Fail";
        public static readonly string Error_Server_Connect_050_Fail = "S050.Error.Server.Connect.050.Fail";
        public static readonly string Error_Server_Connect_060_Fail = "S050.Error.Server.Connect.060.Fail";
        public static readonly string Error_Server_Connect_Fail = "S050.Error.Server.Connect.Fail";
        public static readonly string Error_Server_CheckVersion_Fail = "S050.Error.Server.CheckVersion.Fail";
        /// <summary>
        /// This key uses the S050.Error.Send prefix rather than S050.Error.Server.
        /// </summary>
        public static readonly string Error_Send_CheckVersion_Fail = "S050.Error.Send.CheckVersion.Fail";

        /// <summary>
        /// This key and the two after it extend S050.Error.Server.CheckVersion with a component
        /// name.
        /// </summary>
        public static readonly string Error_Server_CheckVersion_Editor_Fail =
            "S050.Error.Server.CheckVersion.Editor.Fail";

        public static readonly string Error_Server_CheckVersion_Fee_Fail = "S050.Error.Server.CheckVersion.Fee.Fail";
        public static readonly string Error_Server_CheckVersion_Form_Fail = "S050.Error.Server.CheckVersion.Form.Fail";


        public static readonly string Error_Server_CheckID_Fail = "S050.Error.Server.CheckID.Fail";

        /// <summary>
        /// Agent and PKI validation failures reported under the server prefix.
        /// </summary>
        public static readonly string Error_Server_AuthenticateAgent_Fail = "S050.Error.Server.AuthenticateAgent.Fail";
        public static readonly string Error_Server_CheckAgentData_Fail = "S050.Error.Server.CheckAgentData.Fail";
        public static readonly string Error_Server_ValidatePKI_Fail = "S050.Error.Server.ValidatePKI.Fail";

        public static readonly string Error_Server_Check090_Fail = "S050.Error.Server.Check090.Fail";

        //Error - For log
        public static readonly string Error_Log_Parse_Fail = "S050.Error.Log.Parse.Fail";
        public static readonly string Error_Log_Write_Fail = "S050.Error.Log.Write.Fail";


        //Error - Pdf
        public static readonly string Error_Pdf_Open_Fail = "S050.Error.Pdf.Open.Fail";
        public static readonly string Error_Pdf_Acro_Fail = "S050.Error.Pdf.Acro.Fail";

        //Error - 做通知作業時的錯誤訊息
        public static readonly string Error_Mail_input_name = "S050.Error.mail.input.name";
        public static readonly string Error_Mail_input_id = "S050.Error.mail.input.id";


        //Error - 身分驗證獲代理人驗證020identity不吻合 
        public static readonly string Error_Check020_id = "S050.Error.Check020";
        /// <summary>
        /// Unlike the dotted keys around it, this key joins its words with an underscore.
        /// </summary>
        public static readonly string Error_Zero_Mail = "S050.Error.Zero_Mail";

        public static readonly string Error_Validate_Pki_Mail = "S050.Error.Server.Authenticate.InvalidPKI.Mail";

        /// <summary>
        /// Error_Authorized maps to a key ending in ChkAuthorized.
        /// </summary>
        public static readonly string Error_Authorized = "S050.Error.ChkAuthorized";

        //Fatal Error
        public static readonly string Fatal_Update_SysProperties = "S050.Fatal.Update.SysProperties";
        public static readonly string Fatal_WrongParameter = "S050.Fatal.WrongParameter";

        #region 新增方法處理特別訊息格式

        /// <summary>
        /// Shorthand for getMsg with no parameters, so any {n} placeholders in the stored text are
        /// returned unchanged.
        /// </summary>
        public static string getMsg(string msgKey) {
            return getMsg(msgKey, null);
        }

        /// <summary>
        /// Resolves msgKey to text and substitutes parameters by position, one occurrence each. For
        /// example, text "File {0} in {1}, see {0}" with [" a.pdf ", null] becomes "File a.pdf in ,
        /// see {0}": values are trimmed, null becomes empty, and only the first {0} is replaced.
        /// </summary>
        public static string getMsg(string msgKey, string[] parameters) {
            var msg = ConstantLoader.getProperty(msgKey);
            // A missing or empty property gives the fixed text No Define Message. instead of null,
            // so the result is never null; parameters are still applied to it, though it has no
            // placeholders.
            if (string.IsNullOrEmpty(msg)) {
                msg = "No Define Message.";
            }
            // Whitespace at either end of the stored text is dropped here; parameter values are
            // trimmed separately below.
            msg = msg.Trim();
            if (parameters != null) {
                // Placeholders are replaced in index order on the growing string, so a parameter
                // value that itself contains {1} can be consumed by the next parameter.
                for (var i = 0; i < parameters.Length; i++) {
                    var s = parameters[i];
                    if (s == null) {
                        s = "";
                    }
                    s = s.Trim();
                    var param = "{" + i + "}";
                    // Placeholders with no matching index, or indexes beyond the array length,
                    // stay in the text as they are.
                    if (msg.IndexOf(param) >= 0) {
                        // Splices the value in place of the first occurrence: the text before it,
                        // the value, then everything after the placeholder; the second Substring
                        // length is exactly the rest of the string.
                        msg = msg.Substring(0, msg.IndexOf(param)) + s +
                              msg.Substring(msg.IndexOf(param) + param.Length, msg.Length - (msg.IndexOf(param) + param.Length));
                    }
                }
            }
            return msg;
        }

        #endregion
    }
}
