/*
 * Defines integer return codes for certificate, signature, smart-card, registration and PKCS#11
 * operations, and turns a code into a message in Traditional Chinese or English. getErrMsg
 * switches on the code, and each matched case passes one Chinese and one English string to
 * choiceReturn. choiceReturn picks one of the two by the lang index: 0 gives Chinese and 1 gives
 * English. The class has only constants and static methods and keeps no changing state, so calls
 * need no setup and no order. An unmatched code gives " no message", and an unmatched language
 * index gives "no message".
 */
using System;

namespace ViewCert.s050.common.util
{
    /// <summary>
    /// 職責：[ 錯誤訊息 ] [源自ErrCode.h]
    /// @version 1.0, 2005/03/16
    /// @since JDK1.4
    /// </summary>
    public class FSErrCode
    {
        #region FS_RTN

        //
        // 成功
        //
        public const int FS_RTN_SUCCESS = 0;
        //
        // 一般性錯誤
        //
        public const int FSMS_RTN_FACADE_ERROR = 11010;
        /// <summary>
        /// The general codes sit in the 11020s, next to the facade code 11010. getErrMsg gives
        /// FSMS_RTN_GENERAL_ERROR the same Chinese and English text as FS_RTN_ERROR (5001), so a
        /// caller that must tell the two apart has to keep the integer, not the message.
        /// </summary>
        public const int FSMS_RTN_GENERAL_ERROR = 11020;
        /// <summary>
        /// A missing argument (11021) and a present but rejected one (11022) have separate codes.
        /// Both differ from FS_RTN_INVALID_PARAM (5005) and FSP11_RTN_ARGUMENTS_BAD (9006), so a
        /// test for one of these values does not catch the others.
        /// </summary>
        public const int FSMS_RTN_ARGUMENT_MISSING = 11021;
        public const int FSMS_RTN_ARGUMENT_ILLEGALE = 11022;
        //
        // 系統
        //
        public const int FSMS_RTN_SERVER_ALREADY_RUNNING = 11030;
        /// <summary>
        /// The server-state codes run in sequence from 11030 to 11032. Any new code here needs a
        /// value that no other constant uses once it gets a case in getErrMsg. Two case labels with
        /// equal constant values in one switch stop the code from compiling.
        /// </summary>
        public const int FSMS_RTN_SERVER_NOT_START = 11031;
        public const int FSMS_RTN_SERVER_PASSWD_INCORRECT = 11032;
        /// <summary>
        /// FSMS_RTN_CERT_NOT_EXIST (11050) and FS_RTN_CERT_NOT_FOUND (5010) both report a missing
        /// certificate but come from different numbering families. getErrMsg returns different text
        /// for each, and a comparison against one value never matches the other.
        /// </summary>
        public const int FSMS_RTN_CERT_NOT_EXIST = 11050;
        //
        // 憑證錯誤
        //
        public const int FSMS_RTN_CERT_EXPIRED = 11051;
        /// <summary>
        /// The FSMS certificate-status codes 11051 to 11053 run alongside FS_RTN_CERT_EXPIRED
        /// (5011) and FS_RTN_CERT_REVOKED (5020). The names overlap but the values differ, so
        /// FS_RTN_CERT_REVOKED does not equal FSMS_RTN_CERT_REVOKED, even though getErrMsg gives
        /// both the same text.
        /// </summary>
        public const int FSMS_RTN_CERT_INVALID = 11052;
        public const int FSMS_RTN_CERT_REVOKED = 11053;
        //
        // 驗章錯誤
        //
        public const int FSMS_RTN_SIG_VERIFY_ERROR = 11201;
        //
        // 資料庫錯誤
        //
        public const int FSMS_RTN_DATABASE_ERROR = 11211;
        //
        // 組成簽章錯誤
        //
        public const int FSMS_RTN_COMPOSE_ERROR = 11221;
        //
        // PS Error
        //
        public const int FSMS_RTN_PS_INIT = 11231;
        /// <summary>
        /// The Push Server codes 11231 to 11236 include states (INIT, CONNECTED, UPLOADING) as well
        /// as failures, and getErrMsg words those three as states. So within this block, a nonzero
        /// code does not by itself mean that something failed.
        /// </summary>
        public const int FSMS_RTN_PS_CONNECT_ERROR = 11232;
        public const int FSMS_RTN_PS_CONNECTED = 11233;
        public const int FSMS_RTN_PS_UPLOADING = 11234;
        public const int FSMS_RTN_PS_UPLOAD_ERROR = 11235;
        public const int FSMS_RTN_PS_USER_NOT_CONNECT = 11236;

        /// <summary>
        /// The mismatch codes 11331 to 11334 each name one compared certificate field: CN, issuer,
        /// serial number and subject. A caller can report which field differed by returning the
        /// matching value.
        /// </summary>
        public const int FSMS_RTN_CN_MISMATCHED = 11331;
        /// <summary>
        /// 憑證發行者姓名(IssuerDN)不匹配
        /// </summary>
        public const int FSMS_RTN_ISSUER_MISMATCHED = 11332;
        /// <summary>
        /// 憑證序號不匹配
        /// </summary>
        public const int FSMS_RTN_SERIAL_MISMATCHED = 11333;
        /// <summary>
        /// 憑證主旨姓名（SubjectDN）不匹配
        /// </summary>
        public const int FSMS_RTN_SUBJECT_MISMATCHED = 11334;
        /// <summary>
        /// A wrong PFX password (11341) has its own code, separate from FS_RTN_PASSWD_INVALID
        /// (5071) and FSP11_RTN_PIN_INCORRECT (9039). All three are password or PIN failures with
        /// different messages, so a check for "bad password" must name the value it means.
        /// </summary>
        public const int FSMS_RTN_PFX_WRONG_PASSWORD = 11341;
        /// <summary>
        /// 網路連接錯誤
        /// </summary>
        public const int API_RTN_CONNECT_ERROR = 26801;


        /// <summary>
        /// The FS_RTN family starts at 5001 and is grouped by tens. 500x holds general failures,
        /// 501x certificate validity, 502x revocation, 503x CRL, digest and signature, and 504x
        /// formats. 505x holds lookup and PKCS#7 content, 506x crypto operations, 507x user and
        /// device interaction, 508x XML and 509x PKCS#12. 5100 stands alone, and 520x holds
        /// certificate-store codes.
        /// </summary>
        public const int FS_RTN_ERROR = 5001;
        public const int FS_RTN_MEMALLOC_ERROR = 5002;
        /// <summary>
        /// FS_RTN_BUFFER_TOO_SMALL (5003) and FSP11_RTN_BUFFER_TOO_SMALL (9075) get the same
        /// Chinese text from getErrMsg. Only the English text marks the second as PKCS#11, so
        /// Chinese output alone does not show which layer reported it.
        /// </summary>
        public const int FS_RTN_BUFFER_TOO_SMALL = 5003;
        public const int FS_RTN_FUNCTION_UNSUPPORT = 5004;

        /// <summary>
        /// Parameter and handle failures are 5005 and 5006. The empty line before them only groups
        /// the source; it plays no part in the values.
        /// </summary>
        public const int FS_RTN_INVALID_PARAM = 5005;
        public const int FS_RTN_INVALID_HANDLE = 5006;

        /// <summary>
        /// getErrMsg describes 5007 as an expired trial library, not an expired certificate. It is
        /// not connected to the certificate expiry codes 5011 and 11051.
        /// </summary>
        public const int FS_RTN_LIB_EXPIRE = 5007;

        /// <summary>
        /// 5008 covers both encoding and decoding, as the English message says. The code alone does
        /// not show the direction.
        /// </summary>
        public const int FS_RTN_BASE64_ERROR = 5008;

        /// <summary>
        /// The certificate-validity codes run from 5010 to 5017. The Chinese message for 5011 also
        /// tells the user to check the computer clock, which the English text leaves out, so the
        /// two language strings are not always exact translations of each other.
        /// </summary>
        public const int FS_RTN_CERT_NOT_FOUND = 5010;
        public const int FS_RTN_CERT_EXPIRED = 5011;
        public const int FS_RTN_CERT_NOT_YET_VALID = 5012;
        /// <summary>
        /// The English message for 5013 speaks of several certificates, some expired and some not
        /// yet usable. This code therefore reports on a set of certificates, not just one.
        /// </summary>
        public const int FS_RTN_CERT_EXPIRE_OR_NOT_YET_USE = 5013;
        /// <summary>
        /// Despite its name, getErrMsg reports 5014 as a subject mismatch. Go by that message, not
        /// by the word DENIED, when deciding what the code stands for.
        /// </summary>
        public const int FS_RTN_CERT_DENIED = 5014;
        public const int FS_RTN_CERT_NOISSUER = 5015;
        public const int FS_RTN_CERT_BAD_SIGNATURE = 5016;
        /// <summary>
        /// 5017 means the certificate's key usage does not allow the operation. The Chinese text
        /// names encryption, decryption, signing and verifying as those usages.
        /// </summary>
        public const int FS_RTN_CERT_INVALID_KEYUSAGE = 5017;

        /// <summary>
        /// 5020 is plain revocation, and 5021 to 5026 each add a reason to the message. No constant
        /// uses 5027, so getErrMsg(5027, 0) falls to the default and returns " no message".
        /// </summary>
        public const int FS_RTN_CERT_REVOKED = 5020;
        public const int FS_RTN_CERT_KEY_COMPROMISED = 5021;
        public const int FS_RTN_CERT_CA_COMPROMISED = 5022;
        public const int FS_RTN_CERT_AFFILIATION_CHANGED = 5023;
        public const int FS_RTN_CERT_SUPERSEDED = 5024;
        public const int FS_RTN_CERT_CESSATION = 5025;
        public const int FS_RTN_CERT_HOLD = 5026;
        public const int FS_RTN_CERT_REMOVEFROMCRL = 5028;

        /// <summary>
        /// The CRL codes are 5030, 5031, 5032 and 5034. No constant uses 5033, so that value also
        /// ends in the switch default, whatever lang is passed.
        /// </summary>
        public const int FS_RTN_CRL_EXPIRED = 5030;
        public const int FS_RTN_CRL_NOT_YET_VALID = 5031;
        public const int FS_RTN_CRL_NOT_FOUND = 5032;
        public const int FS_RTN_CRL_BAD_SIGNATURE = 5034;

        /// <summary>
        /// 5035 to 5037 cover digest extraction, a bad signature and content that does not match.
        /// They differ from the certificate signature code 5016 and the CRL signature code 5034,
        /// which report on the signer's certificate or on the CRL instead.
        /// </summary>
        public const int FS_RTN_GET_DIGEST_ERROR = 5035;
        public const int FS_RTN_BAD_SIGNATURE = 5036;
        public const int FS_RTN_BAD_CONTENT = 5037;

        /// <summary>
        /// The format codes 5040 to 5046 each name the structure that failed to parse: certificate,
        /// CRL, PKCS#7, key, PKCS#10 request, generic format or PKCS#12. In English, 5046 and 5091
        /// both read "Invalid PKCS12".
        /// </summary>
        public const int FS_RTN_INVALID_CERT = 5040;
        public const int FS_RTN_INVALID_CRL = 5041;
        public const int FS_RTN_INVALID_PKCS7 = 5042;
        public const int FS_RTN_INVALID_KEY = 5043;
        public const int FS_RTN_INVALID_CERTREQ = 5044;
        public const int FS_RTN_INVALID_FORMAT = 5045;
        public const int FS_RTN_INVALID_PKCS12 = 5046;

        /// <summary>
        /// 5050 is a general lookup failure. 5051 to 5053 report a PKCS#7 signature that lacks its
        /// content, its certificate or its signer info.
        /// </summary>
        public const int FS_RTN_OBJ_NOT_FOUND = 5050;
        public const int FS_RTN_PKCS7_NO_CONTENT = 5051;
        public const int FS_RTN_PKCS7_NO_CERTIFICATE = 5052;
        public const int FS_RTN_PKCS7_NO_SIGNERINFO = 5053;

        /// <summary>
        /// 5060 to 5066 are failures of crypto operations. 5060 is the one that reports a
        /// certificate and private key that do not belong together, as opposed to a failed
        /// operation.
        /// </summary>
        public const int FS_RTN_UNMATCH_CERT_KEY = 5060;
        public const int FS_RTN_SIGN_ERROR = 5061;
        public const int FS_RTN_VERIFY_ERROR = 5062;
        public const int FS_RTN_ENCRYPT_ERROR = 5063;
        public const int FS_RTN_DECRYPT_ERROR = 5064;
        public const int FS_RTN_GENKEY_ERROR = 5065;
        public const int FS_RTN_DELETE_USR_CERT_ERROR = 5066;

        /// <summary>
        /// The interaction codes 5070 to 5075 include two CG_ constants, 5074 and 5075, that share
        /// this decade despite the other prefix. The English message for 5075 is just the constant
        /// name.
        /// </summary>
        public const int FS_RTN_OPERATION_CANCELED = 5070;
        public const int FS_RTN_PASSWD_INVALID = 5071;
        public const int FS_RTN_SCARD_BLOCKED = 5072;
        public const int FS_RTN_REPLUG_TIMEOUT = 5073;
        public const int CG_RTN_NO_SCARD_SERVICE = 5074;
        public const int CG_RTN_ILLEGALE_DEVICE = 5075;

        /// <summary>
        /// The XML codes 5080 and 5081 tell a document that fails to parse apart from a parsed
        /// document that lacks an expected tag.
        /// </summary>
        public const int FS_RTN_XMLPARSE_ERROR = 5080;
        public const int FS_RTN_XMLTAG_NOTFOUND = 5081;
        /// <summary>
        /// The PKCS#12 codes run from 5091 to 5095 and follow the steps their names give:
        /// auth-safes, bag decoding, decryption, then key and certificate extraction. No constant
        /// uses 5090.
        /// </summary>
        public const int FS_RTN_PKCS12_NO_AUTHSAFES = 5091;
        public const int FS_RTN_PKCS12_DECODE_BAG_ERROR = 5092;
        public const int FS_RTN_PKCS12_DECRYPT_ERROR = 5093;
        public const int FS_RTN_PKCS12_GETKEY_ERROR = 5094;
        public const int FS_RTN_PKCS12_GETCERT_ERROR = 5095;

        /// <summary>
        /// In English, 5100 and RA_RTN_INVALID_STATE (6034) both read "Invalid state". Keep the
        /// integer if the layer that reported the state matters.
        /// </summary>
        public const int FS_RTN_INVALID_STATE = 5100;

        /// <summary>
        /// The 520x codes cover certificate stores and cryptographic providers: opening a store,
        /// building a chain, acquiring a context, finding a private key, exporting it, and store
        /// access.
        /// </summary>
        public const int FSCAPI_RTN_OPENSTORE_ERROR = 5201;
        public const int FSCAPI_RTN_CREATECHAIN_ERROR = 5202;
        public const int FSCAPI_RTN_CRYPTCONTEXT_ERROR = 5203;
        public const int FSCAPI_RTN_NO_PRIVATE_KEY = 5204;
        public const int FSCAPI_RTN_UNEXPORTABLE = 5205;
        public const int FSCAPI_RTN_STORE_ACCESSDENY = 5206;
        /// <summary>
        /// 5909 sits outside the ten-step grouping but is kept in this region. getErrMsg maps it
        /// with the other FS_RTN codes.
        /// </summary>
        public const int CG_RTN_PASSWORD_RULES_DENIED = 5909;

        #endregion

        #region RA application error code
        //
        // 由 RA AP 回傳的錯誤碼
        //
        public const int RA_RTN_INVALID_USER_OR_PASS = 6022;
        /// <summary>
        /// The RA codes are not consecutive: 6022, 6025, 6028, 6031, 6034, 6035 and 6036. Values in
        /// the gaps, such as 6023, have no constant and reach the switch default in getErrMsg.
        /// </summary>
        public const int RA_RTN_WAIT_FOR_APPLY = 6025;
        public const int RA_RTN_INVALID_PRODUCTID = 6028;
        public const int RA_RTN_INVALID_CERT_OR_PRIVATE_KEY = 6031;
        public const int RA_RTN_INVALID_STATE = 6034;
        public const int RA_RTN_CERT_EXIST = 6035;
        public const int RA_RTN_NO_CERT = 6036;
        #endregion

        #region RAF
        /// <summary>
        /// The RAF codes 6110 to 6113 report failures talking to a servlet: an error reply, no
        /// data, a bad format, or no connection. 6113 is one of several connect codes, along with
        /// 11232 and 26801.
        /// </summary>
        public const int RAF_RTN_ERROR = 6110;
        public const int RAF_RTN_NO_DATA = 6111;
        public const int RAF_RTN_INVALID_FORMAT = 6112;
        public const int RAF_RTN_CONNECT_ERROR = 6113;
        #endregion

        #region PKCS#11 API

        //
        // The specific error codes are:
        //
        public const int FSP11_RTN_CANCEL = 9001;
        /// <summary>
        /// The PKCS#11 codes 9001 to 9083 are a dense sequence whose names follow the standard CKR_
        /// return values. The integers are this program's own and are not the standard's numeric
        /// CKR_ values.
        /// </summary>
        public const int FSP11_RTN_HOST_MEMORY = 9002;
        public const int FSP11_RTN_SLOT_ID_INVALID = 9003;
        public const int FSP11_RTN_GENERAL_ERROR = 9004;
        public const int FSP11_RTN_FUNCTION_FAILED = 9005;
        public const int FSP11_RTN_ARGUMENTS_BAD = 9006;
        public const int FSP11_RTN_NO_EVENT = 9007;
        public const int FSP11_RTN_NEED_TO_CREATE_THREADS = 9008;
        public const int FSP11_RTN_CANT_LOCK = 9009;
        public const int FSP11_RTN_ATTRIBUTE_READ_ONLY = 9010;
        public const int FSP11_RTN_ATTRIBUTE_SENSITIVE = 9011;
        public const int FSP11_RTN_ATTRIBUTE_TYPE_INVALID = 9012;
        public const int FSP11_RTN_ATTRIBUTE_VALUE_INVALID = 9013;
        public const int FSP11_RTN_DATA_INVALID = 9014;
        public const int FSP11_RTN_DATA_LEN_RANGE = 9015;
        public const int FSP11_RTN_DEVICE_ERROR = 9016;
        public const int FSP11_RTN_DEVICE_MEMORY = 9017;
        public const int FSP11_RTN_DEVICE_REMOVED = 9018;
        public const int FSP11_RTN_ENCRYPTED_DATA_INVALID = 9019;
        public const int FSP11_RTN_ENCRYPTED_DATA_LEN_RANGE = 9020;
        public const int FSP11_RTN_FUNCTION_CANCELED = 9021;
        public const int FSP11_RTN_FUNCTION_NOT_PARALLEL = 9022;
        public const int FSP11_RTN_FUNCTION_NOT_SUPPORTED = 9023;
        public const int FSP11_RTN_KEY_HANDLE_INVALID = 9024;
        public const int FSP11_RTN_KEY_SIZE_RANGE = 9025;
        public const int FSP11_RTN_KEY_TYPE_INCONSISTENT = 9026;
        public const int FSP11_RTN_KEY_NOT_NEEDED = 9027;
        public const int FSP11_RTN_KEY_CHANGED = 9028;
        public const int FSP11_RTN_KEY_NEEDED = 9029;
        public const int FSP11_RTN_KEY_INDIGESTIBLE = 9030;
        public const int FSP11_RTN_KEY_FUNCTION_NOT_PERMITTED = 9031;
        public const int FSP11_RTN_KEY_NOT_WRAPPABLE = 9032;
        public const int FSP11_RTN_KEY_UNEXTRACTABLE = 9033;
        public const int FSP11_RTN_MECHANISM_INVALID = 9034;
        public const int FSP11_RTN_MECHANISM_PARAM_INVALID = 9035;
        public const int FSP11_RTN_OBJECT_HANDLE_INVALID = 9036;
        public const int FSP11_RTN_OPERATION_ACTIVE = 9037;
        public const int FSP11_RTN_OPERATION_NOT_INITIALIZED = 9038;
        /// <summary>
        /// The PIN codes 9039 to 9043 tell a wrong PIN apart from one that breaks format or length
        /// rules, one that has expired, and one that is locked. FS_RTN_SCARD_BLOCKED (5072) is a
        /// separate blocked-card code.
        /// </summary>
        public const int FSP11_RTN_PIN_INCORRECT = 9039;
        public const int FSP11_RTN_PIN_INVALID = 9040;
        public const int FSP11_RTN_PIN_LEN_RANGE = 9041;
        public const int FSP11_RTN_PIN_EXPIRED = 9042;
        public const int FSP11_RTN_PIN_LOCKED = 9043;
        public const int FSP11_RTN_SESSION_CLOSED = 9044;
        public const int FSP11_RTN_SESSION_COUNT = 9045;
        public const int FSP11_RTN_SESSION_HANDLE_INVALID = 9046;
        public const int FSP11_RTN_SESSION_PARALLEL_NOT_SUPPORTED = 9047;
        public const int FSP11_RTN_SESSION_READ_ONLY = 9048;
        public const int FSP11_RTN_SESSION_EXISTS = 9049;
        public const int FSP11_RTN_SESSION_READ_ONLY_EXISTS = 9050;
        public const int FSP11_RTN_SESSION_READ_WRITE_SO_EXISTS = 9051;

        public const int FSP11_RTN_SIGNATURE_INVALID = 9052;
        public const int FSP11_RTN_SIGNATURE_LEN_RANGE = 9053;
        public const int FSP11_RTN_TEMPLATE_INCOMPLETE = 9054;
        public const int FSP11_RTN_TEMPLATE_INCONSISTENT = 9055;
        /// <summary>
        /// 9056 means no token in the slot, and 9057 means a token is present but not recognised.
        /// getErrMsg words them that way in both languages.
        /// </summary>
        public const int FSP11_RTN_TOKEN_NOT_PRESENT = 9056;
        public const int FSP11_RTN_TOKEN_NOT_RECOGNIZED = 9057;
        public const int FSP11_RTN_TOKEN_WRITE_PROTECTED = 9058;

        public const int FSP11_RTN_UNWRAPPING_KEY_HANDLE_INVALID = 9059;
        public const int FSP11_RTN_UNWRAPPING_KEY_SIZE_RANGE = 9060;
        public const int FSP11_RTN_UNWRAPPING_KEY_TYPE_INCONSISTENT = 9061;
        /// <summary>
        /// The login codes 9062 to 9067 cover a user who is already logged in, a user who is not
        /// logged in, an uninitialised PIN, a bad user type, another user who is logged in, and too
        /// many user types.
        /// </summary>
        public const int FSP11_RTN_USER_ALREADY_LOGGED_IN = 9062;
        public const int FSP11_RTN_USER_NOT_LOGGED_IN = 9063;
        public const int FSP11_RTN_USER_PIN_NOT_INITIALIZED = 9064;
        public const int FSP11_RTN_USER_TYPE_INVALID = 9065;
        public const int FSP11_RTN_USER_ANOTHER_ALREADY_LOGGED_IN = 9066;
        public const int FSP11_RTN_USER_TOO_MANY_TYPES = 9067;
        public const int FSP11_RTN_WRAPPED_KEY_INVALID = 9068;
        public const int FSP11_RTN_WRAPPED_KEY_LEN_RANGE = 9069;
        public const int FSP11_RTN_WRAPPING_KEY_HANDLE_INVALID = 9070;
        public const int FSP11_RTN_WRAPPING_KEY_SIZE_RANGE = 9071;
        public const int FSP11_RTN_WRAPPING_KEY_TYPE_INCONSISTENT = 9072;

        public const int FSP11_RTN_RANDOM_SEED_NOT_SUPPORTED = 9073;
        public const int FSP11_RTN_RANDOM_NO_RNG = 9074;
        public const int FSP11_RTN_BUFFER_TOO_SMALL = 9075;
        public const int FSP11_RTN_SAVED_STATE_INVALID = 9076;
        public const int FSP11_RTN_INFORMATION_SENSITIVE = 9077;
        public const int FSP11_RTN_STATE_UNSAVEABLE = 9078;
        /// <summary>
        /// 9079 and 9080 are opposite states of library initialisation: not yet initialised and
        /// already initialised.
        /// </summary>
        public const int FSP11_RTN_CRYPTOKI_NOT_INITIALIZED = 9079;
        public const int FSP11_RTN_CRYPTOKI_ALREADY_INITIALIZED = 9080;
        public const int FSP11_RTN_MUTEX_BAD = 9081;
        public const int FSP11_RTN_MUTEX_NOT_LOCKED = 9082;
        public const int FSP11_RTN_VENDOR_DEFINED = 9083;

        /// <summary>
        /// GetKeyByAlias時
        /// </summary>
        public const int FSP11_RTN_OBJECT_NOT_EXIST = 9100;
        /// <summary>
        /// 9100 to 9102 are results of looking up an object by alias: none found, one already
        /// exists, or a problem. getErrMsg's Chinese text for 9102 describes more than one
        /// identical object being found.
        /// </summary>
        public const int FSP11_RTN_OBJECT_EXIST = 9101;
        public const int FSP11_RTN_OBJECT_HAS_PROBLEM = 9102;

        /// <summary>
        /// 9110 and 9111 cover loading the PKCS#11 library, and 9112 covers a slot that cannot be
        /// found.
        /// </summary>
        public const int FSP11_RTN_LOAD_LIBRARY_FAIL = 9110;
        public const int FSP11_RTN_LIBRARY_NOT_LOAD = 9111;
        public const int FSP11_RTN_SLOT_NOT_FOUND = 9112;

        /// <summary>
        /// 9990 is set apart from the dense block. getErrMsg words it as a forced PIN change, not
        /// as a failure of the card.
        /// </summary>
        public const int FSP11_RTN_FORCE_USER_CHANGE_PIN = 9990;
        #endregion

        #region

        /// <summary>
        /// 9999 is a declared code with its own message ("PKCS11 Unknow Error"). It differs from an
        /// undeclared code, which gets " no message" from the switch default.
        /// </summary>
        public const int FSP11_RTN_UNKNOW_ERROR =9999;
        #endregion

        /// <summary>
        /// Looks up err in one switch and returns choiceReturn(lang, chinese, english) for the
        /// matching case; code 0 also has a case and reads as success. For example, getErrMsg(5011,
        /// 1) returns "Certicate expired" and getErrMsg(5011, 0) returns the Chinese text with the
        /// clock hint. An err with no case returns " no message" without reading lang. Messages
        /// repeat across codes, so map text back to a code only with care.
        /// </summary>
        public static String getErrMsg(int err, int lang)
        {
            // The case labels are compile-time constants, so their order does not affect the
            // result. A new constant that repeats an existing value cannot get its own case here
            // without a compile error. The #region lines inside the switch only fold the source in
            // an editor.
            switch (err)
            {
                //
                // 成功
                //
                case FSErrCode.FS_RTN_SUCCESS: return choiceReturn(lang,"成功","Success");

                //
                // 一般性錯誤
                //
                case FSErrCode.FSMS_RTN_FACADE_ERROR: return choiceReturn(lang, "Facade錯誤", "Facade error");
                case FSErrCode.FSMS_RTN_GENERAL_ERROR: return choiceReturn(lang, "一般性錯誤", "General error");
                case FSErrCode.FSMS_RTN_ARGUMENT_MISSING: return choiceReturn(lang, "參數遺失", "Argument Missing");
                case FSErrCode.FSMS_RTN_ARGUMENT_ILLEGALE: return choiceReturn(lang, "參數錯誤", "Illegal argument");

                //
                // 系統
                //
                case FSErrCode.FSMS_RTN_SERVER_ALREADY_RUNNING: return choiceReturn(lang, "系統已啟動", "Already running");
                case FSErrCode.FSMS_RTN_SERVER_NOT_START: return choiceReturn(lang, "系統未啟動", "Server is not started");
                case FSErrCode.FSMS_RTN_SERVER_PASSWD_INCORRECT: return choiceReturn(lang, "系統密碼錯誤", "Incorrect Server Password");

                //
                // 憑證檔存取錯誤
                //
                case FSErrCode.FSMS_RTN_CERT_NOT_EXIST: return choiceReturn(lang, "憑證不存在", "Certificate not found");
                case FSErrCode.FSMS_RTN_CERT_EXPIRED: return choiceReturn(lang, "憑證已過期", "Certicate expired");

                //
                // 憑證錯誤
                //
                case FSErrCode.FSMS_RTN_CERT_INVALID: return choiceReturn(lang, "憑證尚未有效", "Certificate can not be used now");
                case FSErrCode.FSMS_RTN_CERT_REVOKED: return choiceReturn(lang, "憑證已撤銷", "Certificate is revoked");

                //
                // 驗章錯誤
                //
                case FSErrCode.FSMS_RTN_SIG_VERIFY_ERROR: return choiceReturn(lang, "驗章失敗", "Verify error");

                //
                // 資料庫錯誤
                //
                case FSErrCode.FSMS_RTN_DATABASE_ERROR: return choiceReturn(lang, "資料庫錯誤", "Database error");

                //
                // 組成簽章錯誤
                //
                case FSErrCode.FSMS_RTN_COMPOSE_ERROR: return choiceReturn(lang, "組成簽章錯誤", "Compose error");
                //
                // PS Error
                //
                case FSErrCode.FSMS_RTN_PS_INIT: return choiceReturn(lang, "Push Server初始狀態", "Push Server is initial");
                case FSErrCode.FSMS_RTN_PS_CONNECT_ERROR: return choiceReturn(lang, "Push Server連線失敗", "Fail on connecting Push Server");
                case FSErrCode.FSMS_RTN_PS_CONNECTED: return choiceReturn(lang, "Push Server已連線", "Push Server is Connected");
                case FSErrCode.FSMS_RTN_PS_UPLOADING: return choiceReturn(lang, "Push Server上傳憑證", "Certificate is uploading");
                case FSErrCode.FSMS_RTN_PS_UPLOAD_ERROR: return choiceReturn(lang, "Push Server上傳失敗", "Fail on uploading certificate");
                case FSErrCode.FSMS_RTN_PS_USER_NOT_CONNECT: return choiceReturn(lang, "使用者未連線至Push Server", "The user doesn't connect to Push Server.");

                case FSErrCode.FSMS_RTN_CN_MISMATCHED: return choiceReturn(lang, "CN值不符", "CN mismatched");
                case FSErrCode.FSMS_RTN_ISSUER_MISMATCHED: return choiceReturn(lang, "發行者不符", "Issuer mismatched");
                case FSErrCode.FSMS_RTN_SERIAL_MISMATCHED: return choiceReturn(lang, "序號不符", "Serial number mismatched");
                case FSErrCode.FSMS_RTN_SUBJECT_MISMATCHED: return choiceReturn(lang, "主旨不符", "Subject mistmatched");
                case FSErrCode.FSMS_RTN_PFX_WRONG_PASSWORD: return choiceReturn(lang, "PFX密碼錯誤", "Wrong PFX password");

                
                // 26801 belongs to none of the numbered families. It is the fourth
                // connection-failure code, next to 6113, 11232 and the PS states.
                case FSErrCode.API_RTN_CONNECT_ERROR: return choiceReturn(lang, "網路連結錯誤", "URL Connect Error");
                #region FS_RTN

                //
                // 一般性錯誤
                //
                case FSErrCode.FS_RTN_ERROR: return choiceReturn(lang, "一般性錯誤", "General error");
                case FSErrCode.FS_RTN_MEMALLOC_ERROR: return choiceReturn(lang, "配置記憶體發生錯誤", "Memory allocation error");
                case FSErrCode.FS_RTN_BUFFER_TOO_SMALL: return choiceReturn(lang, "記憶體緩衝區太小", "Buffer too small");
                case FSErrCode.FS_RTN_FUNCTION_UNSUPPORT: return choiceReturn(lang, "未支援功能", "Function not support");

                case FSErrCode.FS_RTN_INVALID_PARAM: return choiceReturn(lang, "錯誤的參數", "Invalid parameter");
                case FSErrCode.FS_RTN_INVALID_HANDLE: return choiceReturn(lang, "無效的handle", "Invalid handle");

                case FSErrCode.FS_RTN_LIB_EXPIRE: return choiceReturn(lang, "試用版函式庫已過期", "Trial version library is expired");

                case FSErrCode.FS_RTN_BASE64_ERROR: return choiceReturn(lang, "Base64編碼解碼錯誤", "Base64 encoding/decoding error");

                case FSErrCode.FS_RTN_CERT_NOT_FOUND: return choiceReturn(lang, "無法在MS CryptoAPI Database中找到指定憑證", "Certificate not found in ms cryptoapi database");
                case FSErrCode.FS_RTN_CERT_EXPIRED: return choiceReturn(lang, "憑證已過期，請檢查電腦時間是否正確", "Certicate expired");
                case FSErrCode.FS_RTN_CERT_NOT_YET_VALID: return choiceReturn(lang, "憑證尚未合法,無法使用", "Certificate can not be used now");
                case FSErrCode.FS_RTN_CERT_EXPIRE_OR_NOT_YET_USE: return choiceReturn(lang, "憑證可能過期或無法使用", "Some certificates are expired, some can not be used now");
                case FSErrCode.FS_RTN_CERT_DENIED: return choiceReturn(lang, "憑證主旨錯誤", "Certificate subject not match");
                case FSErrCode.FS_RTN_CERT_NOISSUER: return choiceReturn(lang, "無法找到憑證發行者", "Unable to find certificate issuer");
                case FSErrCode.FS_RTN_CERT_BAD_SIGNATURE: return choiceReturn(lang, "不合法的憑證簽章", "Certificate signature is invalid");
                case FSErrCode.FS_RTN_CERT_INVALID_KEYUSAGE: return choiceReturn(lang, "無效的憑證用途(加解密、簽驗章)", "Invalid ertificate keyusage");

                case FSErrCode.FS_RTN_CERT_REVOKED: return choiceReturn(lang, "憑證已撤銷", "Certificate is revoked");
                case FSErrCode.FS_RTN_CERT_KEY_COMPROMISED: return choiceReturn(lang, "憑證已撤銷（金鑰洩露）", "Certificate is revoked(key compromised)");
                case FSErrCode.FS_RTN_CERT_CA_COMPROMISED: return choiceReturn(lang, "憑證已撤銷（CA compromised）", "Certificate is revoked(ca compromised)");
                case FSErrCode.FS_RTN_CERT_AFFILIATION_CHANGED: return choiceReturn(lang, "憑證已撤銷（聯盟已變更）", "Certificate is revoked(affiliation changed)");
                case FSErrCode.FS_RTN_CERT_SUPERSEDED: return choiceReturn(lang, "憑證已撤銷（已取代）", "Certificate is revoked(superseded)");
                case FSErrCode.FS_RTN_CERT_CESSATION: return choiceReturn(lang, "憑證已撤銷（已停止）", "Certificate is revoked(cessation)");
                case FSErrCode.FS_RTN_CERT_HOLD: return choiceReturn(lang, "憑證保留或暫禁", "Certificate is revoked(hold)");
                case FSErrCode.FS_RTN_CERT_REMOVEFROMCRL: return choiceReturn(lang, "憑證己撤銷（凍結）", "Certificate is revoked(hold)");

                case FSErrCode.FS_RTN_CRL_EXPIRED: return choiceReturn(lang, "CRL 已過期", "CRL expired");
                case FSErrCode.FS_RTN_CRL_NOT_YET_VALID: return choiceReturn(lang, "CRL 尚未有效", "CRL not yet valid");
                case FSErrCode.FS_RTN_CRL_NOT_FOUND: return choiceReturn(lang, "無法找到CRL", "CRL not found");
                case FSErrCode.FS_RTN_CRL_BAD_SIGNATURE: return choiceReturn(lang, "CRL上的簽章值無效", "CRL signature invalid");

                case FSErrCode.FS_RTN_GET_DIGEST_ERROR: return choiceReturn(lang, "取得摘要值錯誤", "Get digest error");
                case FSErrCode.FS_RTN_BAD_SIGNATURE: return choiceReturn(lang, "不合法的簽章", "Invalid data signature");
                case FSErrCode.FS_RTN_BAD_CONTENT: return choiceReturn(lang, "內容錯誤", "Content not match");

                case FSErrCode.FS_RTN_INVALID_CERT: return choiceReturn(lang, "憑證格式錯誤", "Incorrect certificate format");
                case FSErrCode.FS_RTN_INVALID_CRL: return choiceReturn(lang, "CRL 格式錯誤", "Incorrect CRL format");
                case FSErrCode.FS_RTN_INVALID_PKCS7: return choiceReturn(lang, "錯誤的PKCS7格式", "Incorrect PKCS7 format");
                case FSErrCode.FS_RTN_INVALID_KEY: return choiceReturn(lang, "金鑰的格式錯誤", "Incorrect key format");
                case FSErrCode.FS_RTN_INVALID_CERTREQ: return choiceReturn(lang, "不合法的憑證請求檔格式(PKCS10)", "Incorrect PKCS10 format");
                case FSErrCode.FS_RTN_INVALID_FORMAT: return choiceReturn(lang, "無效的格式", "Incorrect format");
                case FSErrCode.FS_RTN_INVALID_PKCS12: return choiceReturn(lang, "無效的PKCS12格式", "Invalid PKCS12");

                case FSErrCode.FS_RTN_OBJ_NOT_FOUND: return choiceReturn(lang, "找不到指定物件", "Object no found");
                case FSErrCode.FS_RTN_PKCS7_NO_CONTENT: return choiceReturn(lang, "簽章值中無原文", "No content in PKCS7 signature");
                case FSErrCode.FS_RTN_PKCS7_NO_CERTIFICATE: return choiceReturn(lang, "簽章值中無憑證", "No certificate in PKCS7 signature");
                case FSErrCode.FS_RTN_PKCS7_NO_SIGNERINFO: return choiceReturn(lang, "在PKCS7內找不到簽章者資訊", "No signerinfo in PKCS7 signature");

                case FSErrCode.FS_RTN_UNMATCH_CERT_KEY: return choiceReturn(lang, "錯誤的憑證或金鑰", "Certificate/privatekey not match");
                case FSErrCode.FS_RTN_SIGN_ERROR: return choiceReturn(lang, "簽章失敗", "Sign error");
                case FSErrCode.FS_RTN_VERIFY_ERROR: return choiceReturn(lang, "驗章失敗", "Verify error");
                case FSErrCode.FS_RTN_ENCRYPT_ERROR: return choiceReturn(lang, "加密失敗", "Encrypt error");
                case FSErrCode.FS_RTN_DECRYPT_ERROR: return choiceReturn(lang, "解密失敗", "Decrypt error");
                case FSErrCode.FS_RTN_GENKEY_ERROR: return choiceReturn(lang, "產生金鑰失敗", "Generate key error");
                case FSErrCode.FS_RTN_DELETE_USR_CERT_ERROR: return choiceReturn(lang, "刪除使用者憑證失敗", "Delete User Cert Error");

                case FSErrCode.FS_RTN_OPERATION_CANCELED: return choiceReturn(lang, "操作中止", "Operation cancel");
                case FSErrCode.FS_RTN_PASSWD_INVALID: return choiceReturn(lang, "密碼不正確", "Invalid password");
                // For 5072, the Chinese message names the device types, while the English one
                // explains that the PIN-attempt limit was reached. Callers that show either text
                // get a full sentence, not a short label.
                case FSErrCode.FS_RTN_SCARD_BLOCKED: return choiceReturn(lang, "Smart Card或者USB token已被鎖卡無法使用", "The card cannot be accessed because the maximum number of PIN entry attempts has been reached.");
                case FSErrCode.FS_RTN_REPLUG_TIMEOUT: return choiceReturn(lang, "卡片插拔逾時", "replug timeout");
                case FSErrCode.CG_RTN_NO_SCARD_SERVICE: return choiceReturn(lang, "Smart Card服務沒有啟動", "Smart Card Service Disabled");
                case FSErrCode.CG_RTN_ILLEGALE_DEVICE: return choiceReturn(lang, "不允許的憑證載具", "CG_RTN_ILLEGALE_DEVICE");

                case FSErrCode.FS_RTN_XMLPARSE_ERROR: return choiceReturn(lang, "XML文件格式錯誤", "XML Parse Error");
                case FSErrCode.FS_RTN_XMLTAG_NOTFOUND: return choiceReturn(lang, "XML標籤找不到", "XML Tag Not Found");

                case FSErrCode.FS_RTN_PKCS12_NO_AUTHSAFES: return choiceReturn(lang, "PKCS12不正確", "Invalid PKCS12");
                case FSErrCode.FS_RTN_PKCS12_DECODE_BAG_ERROR: return choiceReturn(lang, "PKCS12解碼失敗", "Decode PKCS12 error");
                case FSErrCode.FS_RTN_PKCS12_DECRYPT_ERROR: return choiceReturn(lang, "PKCS12解密失敗", "Derypt PKCS12 error");
                case FSErrCode.FS_RTN_PKCS12_GETKEY_ERROR: return choiceReturn(lang, "PKCS12取得金鑰失敗", "PKCS12 get key error");
                case FSErrCode.FS_RTN_PKCS12_GETCERT_ERROR: return choiceReturn(lang, "PKCS12取得憑證失敗", "PKCS12 get cert error");

                case FSErrCode.FS_RTN_INVALID_STATE: return choiceReturn(lang, "無效狀態", "Invalid state");

                case FSErrCode.FSCAPI_RTN_OPENSTORE_ERROR: return choiceReturn(lang, "無法開啟憑證儲存區", "Open Store Error");
                case FSErrCode.FSCAPI_RTN_CREATECHAIN_ERROR: return choiceReturn(lang, "憑證鏈不存在", "Create Chain Error");
                case FSErrCode.FSCAPI_RTN_CRYPTCONTEXT_ERROR: return choiceReturn(lang, "無法開啟密碼模組(CSP)", "Crypt Context Error");
                case FSErrCode.FSCAPI_RTN_NO_PRIVATE_KEY: return choiceReturn(lang, "找不到關聯的私密金鑰", "No Private Key");
                case FSErrCode.FSCAPI_RTN_UNEXPORTABLE: return choiceReturn(lang, "關聯的私密金鑰已被標記成不能匯出", "Key Unexportable");
                case FSErrCode.FSCAPI_RTN_STORE_ACCESSDENY: return choiceReturn(lang, "憑證儲存區存取被拒", "Store Access Deny");
                case FSErrCode.CG_RTN_PASSWORD_RULES_DENIED: return choiceReturn(lang, "輸入密碼不符合規則", "PASSWORD RULES DENIED");
                #endregion

                #region RA application error code

                //
                // RA 的錯誤代碼
                //
                case FSErrCode.RA_RTN_INVALID_USER_OR_PASS: return choiceReturn(lang, "不正確的使用者帳號或密碼", "Invalid account or password");
                case FSErrCode.RA_RTN_WAIT_FOR_APPLY: return choiceReturn(lang, "等待申請中", "Waiting for apply");
                // The English messages for the RA product-ID and key-file codes include advice for
                // the user, such as inserting the correct card or checking the configuration. The
                // Chinese texts state only the failure.
                case FSErrCode.RA_RTN_INVALID_PRODUCTID: return choiceReturn(lang, "不正確的產品序號", "Invalid productid! please insert correct Smart Card/Token");
                case FSErrCode.RA_RTN_INVALID_CERT_OR_PRIVATE_KEY: return choiceReturn(lang, "憑證檔或私鑰檔不正確", "Invalid certificate or key file! please verify system configuration");
                case FSErrCode.RA_RTN_INVALID_STATE: return choiceReturn(lang, "不正確的狀態", "Invalid state");
                case FSErrCode.RA_RTN_CERT_EXIST: return choiceReturn(lang, "已申請過相同類型憑證", "Certificate has been applied.");
                case FSErrCode.RA_RTN_NO_CERT: return choiceReturn(lang, "查無憑證", "The cert does not exist.");

                #endregion

                #region RAF

                case FSErrCode.RAF_RTN_ERROR: return choiceReturn(lang, "Servlet錯誤", "Servlet returns error");
                case FSErrCode.RAF_RTN_NO_DATA: return choiceReturn(lang, "Servlet沒有回傳任何資料", "Servlet returns no data");
                case FSErrCode.RAF_RTN_INVALID_FORMAT: return choiceReturn(lang, "Servlet回傳資料型態或回傳格式錯誤", "Servlet returns invalid data/type/format");
                case FSErrCode.RAF_RTN_CONNECT_ERROR: return choiceReturn(lang, "Servlet無法連結", "Unable to connect to Servlet");

                #endregion

                #region PKCS#11 API

                //
                // ErrCode.h
                //
                case FSErrCode.FSP11_RTN_CANCEL: return choiceReturn(lang, "中斷", "Cancel");
                case FSErrCode.FSP11_RTN_HOST_MEMORY: return choiceReturn(lang, "記憶體錯誤", "PKCS#11 insufficient memory");
                case FSErrCode.FSP11_RTN_SLOT_ID_INVALID: return choiceReturn(lang, "Slot Id不存在", "PKCS#11 specified slot id is not valid");
                case FSErrCode.FSP11_RTN_GENERAL_ERROR: return choiceReturn(lang, "一般性錯誤", "PKCS#11 general_error maybe unrecoverable error has occurred");
                case FSErrCode.FSP11_RTN_FUNCTION_FAILED: return choiceReturn(lang, "要求的函式無法執行", "PKCS#11 requested function could not be performed");
                case FSErrCode.FSP11_RTN_ARGUMENTS_BAD: return choiceReturn(lang, "錯誤的參數", "PKCS#11 invalid arguments");
                // Many English PKCS#11 messages from here on are only the constant name,
                // lowercased or capitalised, sometimes with "PKCS#11" in front. English users may
                // see identifier-like text, and it should not be parsed for meaning.
                case FSErrCode.FSP11_RTN_NO_EVENT: return choiceReturn(lang, "無事件", "PKCS#11 fsp11_rtn_no_event");
                case FSErrCode.FSP11_RTN_NEED_TO_CREATE_THREADS: return choiceReturn(lang, "需要建立Threads", "PKCS#11 fsp11_rtn_need_to_create_threads");
                case FSErrCode.FSP11_RTN_CANT_LOCK: return choiceReturn(lang, "無法Lock", "PKCS#11 fsp11_rtn_cant_lock");
                case FSErrCode.FSP11_RTN_ATTRIBUTE_READ_ONLY: return choiceReturn(lang, "唯讀屬性", "PKCS#11 fsp11_rtn_attribute_read_only");
                case FSErrCode.FSP11_RTN_ATTRIBUTE_SENSITIVE: return choiceReturn(lang, "機密屬性", "PKCS#11 fsp11_rtn_attribute_sensitive");
                case FSErrCode.FSP11_RTN_ATTRIBUTE_TYPE_INVALID: return choiceReturn(lang, "屬性型態不正確", "PKCS#11 fsp11_rtn_attribute_type_invalid");
                case FSErrCode.FSP11_RTN_ATTRIBUTE_VALUE_INVALID: return choiceReturn(lang, "屬性值不正確", "PKCS#11 fsp11_rtn_attribute_value_invalid");
                case FSErrCode.FSP11_RTN_DATA_INVALID: return choiceReturn(lang, "資料不正確", "PKCS#11 fsp11_rtn_data_invalid");
                case FSErrCode.FSP11_RTN_DATA_LEN_RANGE: return choiceReturn(lang, "資料長度不正確", "PKCS#11 fsp11_rtn_data_len_range");
                case FSErrCode.FSP11_RTN_DEVICE_ERROR: return choiceReturn(lang, "裝置不存在", "Fsp11_rtn_device_error");
                case FSErrCode.FSP11_RTN_DEVICE_MEMORY: return choiceReturn(lang, "裝置記憶體不足", "PKCS#11 token does not have sufficient memory");
                case FSErrCode.FSP11_RTN_DEVICE_REMOVED: return choiceReturn(lang, "裝置已拔除", "Fsp11_rtn_device_removed");
                case FSErrCode.FSP11_RTN_ENCRYPTED_DATA_INVALID: return choiceReturn(lang, "加密資料不正確", "Fsp11_rtn_encrypted_data_invalid");
                case FSErrCode.FSP11_RTN_ENCRYPTED_DATA_LEN_RANGE: return choiceReturn(lang, "加密資料長度不正確", "Fsp11_rtn_encrypted_data_len_range");
                case FSErrCode.FSP11_RTN_FUNCTION_CANCELED: return choiceReturn(lang, "功能已取消", "Fsp11_rtn_function_canceled");
                case FSErrCode.FSP11_RTN_FUNCTION_NOT_PARALLEL: return choiceReturn(lang, "功能無法並行", "Fsp11_rtn_function_not_parallel");
                case FSErrCode.FSP11_RTN_FUNCTION_NOT_SUPPORTED: return choiceReturn(lang, "功能不支援", "Fsp11_rtn_function_not_supported");
                case FSErrCode.FSP11_RTN_KEY_HANDLE_INVALID: return choiceReturn(lang, "金鑰Handle不正確", "Fsp11_rtn_key_handle_invalid");
                case FSErrCode.FSP11_RTN_KEY_SIZE_RANGE: return choiceReturn(lang, "金鑰長度不正確", "Fsp11_rtn_key_size_range");
                case FSErrCode.FSP11_RTN_KEY_TYPE_INCONSISTENT: return choiceReturn(lang, "金鑰種類不一致", "Fsp11_rtn_key_type_inconsistent");
                case FSErrCode.FSP11_RTN_KEY_NOT_NEEDED: return choiceReturn(lang, "金鑰已不需要", "Fsp11_rtn_key_not_needed");
                case FSErrCode.FSP11_RTN_KEY_CHANGED: return choiceReturn(lang, "金鑰已變更", "Fsp11_rtn_key_changed");
                case FSErrCode.FSP11_RTN_KEY_NEEDED: return choiceReturn(lang, "需要金鑰", "Fsp11_rtn_key_needed");
                case FSErrCode.FSP11_RTN_KEY_INDIGESTIBLE: return choiceReturn(lang, "無法接受的金鑰", "Fsp11_rtn_key_indigestible");
                case FSErrCode.FSP11_RTN_KEY_FUNCTION_NOT_PERMITTED: return choiceReturn(lang, "金鑰功能不被允許", "Fsp11_rtn_key_function_not_permitted");
                case FSErrCode.FSP11_RTN_KEY_NOT_WRAPPABLE: return choiceReturn(lang, "金鑰無法包裹", "Fsp11_rtn_key_not_wrappable");
                case FSErrCode.FSP11_RTN_KEY_UNEXTRACTABLE: return choiceReturn(lang, "金鑰無法匯出", "Fsp11_rtn_key_unextractable");
                case FSErrCode.FSP11_RTN_MECHANISM_INVALID: return choiceReturn(lang, "指定的機制不存在", "Fsp11_rtn_mechanism_invalid");
                case FSErrCode.FSP11_RTN_MECHANISM_PARAM_INVALID: return choiceReturn(lang, "機制參數不正確", "Fsp11_rtn_mechanism_param_invalid");
                case FSErrCode.FSP11_RTN_OBJECT_HANDLE_INVALID: return choiceReturn(lang, "指定的物件不存在", "PKCS#11 specified object handle is not valid");
                case FSErrCode.FSP11_RTN_OPERATION_ACTIVE: return choiceReturn(lang, "操作運作中", "Fsp11_rtn_operation_active");
                case FSErrCode.FSP11_RTN_OPERATION_NOT_INITIALIZED: return choiceReturn(lang, "操作未初始化", "Fsp11_rtn_operation_not_initialized");
                case FSErrCode.FSP11_RTN_PIN_INCORRECT: return choiceReturn(lang, "密碼不正確", "PKCS#11 specified PIN is incorrect");
                case FSErrCode.FSP11_RTN_PIN_INVALID: return choiceReturn(lang, "Pkcs#11 PIN碼未設定", "PKCS#11 specified PIN has invalid characters");
                case FSErrCode.FSP11_RTN_PIN_LEN_RANGE: return choiceReturn(lang, "PIN碼長度錯誤", "PKCS#11 specified PIN is too long or too short");
                case FSErrCode.FSP11_RTN_PIN_EXPIRED: return choiceReturn(lang, "密碼已過期", "PKCS#11 specified PIN has expired");
                case FSErrCode.FSP11_RTN_PIN_LOCKED: return choiceReturn(lang, "PIN碼已鎖住", "PKCS#11 PIN is locked");
                case FSErrCode.FSP11_RTN_SESSION_CLOSED: return choiceReturn(lang, "與裝置的連線結束", "Fsp11_rtn_session_closed");
                case FSErrCode.FSP11_RTN_SESSION_COUNT: return choiceReturn(lang, "與裝置的連線次數", "Fsp11_rtn_session_count");
                case FSErrCode.FSP11_RTN_SESSION_HANDLE_INVALID: return choiceReturn(lang, "指定的連線不存在", "Fsp11_rtn_session_handle_invalid");
                case FSErrCode.FSP11_RTN_SESSION_PARALLEL_NOT_SUPPORTED: return choiceReturn(lang, "Session不支援並行", "Fsp11_rtn_session_parallel_not_supported");
                case FSErrCode.FSP11_RTN_SESSION_READ_ONLY: return choiceReturn(lang, "Session為唯讀", "Fsp11_rtn_session_read_only");
                case FSErrCode.FSP11_RTN_SESSION_EXISTS: return choiceReturn(lang, "指定的連線已存在", "Fsp11_rtn_session_exists");
                case FSErrCode.FSP11_RTN_SESSION_READ_ONLY_EXISTS: return choiceReturn(lang, "Session為唯讀已存在", "Fsp11_rtn_session_read_only_exists");
                case FSErrCode.FSP11_RTN_SESSION_READ_WRITE_SO_EXISTS: return choiceReturn(lang, "Session可讀寫已存在", "Fsp11_rtn_session_read_write_so_exists");
                case FSErrCode.FSP11_RTN_SIGNATURE_INVALID: return choiceReturn(lang, "簽章值不合法", "Fsp11_rtn_signature_invalid");
                case FSErrCode.FSP11_RTN_SIGNATURE_LEN_RANGE: return choiceReturn(lang, "簽章值長度不正確", "Fsp11_rtn_signature_len_range");
                case FSErrCode.FSP11_RTN_TEMPLATE_INCOMPLETE: return choiceReturn(lang, "樣板不完整", "Fsp11_rtn_template_incomplete");
                case FSErrCode.FSP11_RTN_TEMPLATE_INCONSISTENT: return choiceReturn(lang, "樣板不一致", "Fsp11_rtn_template_inconsistent");
                case FSErrCode.FSP11_RTN_TOKEN_NOT_PRESENT: return choiceReturn(lang, "卡片不存在", "PKCS#11 token was not present");
                case FSErrCode.FSP11_RTN_TOKEN_NOT_RECOGNIZED: return choiceReturn(lang, "卡片無法辨識", "PKCS#11 does not recognize the token in the slot");
                case FSErrCode.FSP11_RTN_TOKEN_WRITE_PROTECTED: return choiceReturn(lang, "Token有寫入保護", "Fsp11_rtn_token_write_protected");
                case FSErrCode.FSP11_RTN_UNWRAPPING_KEY_HANDLE_INVALID: return choiceReturn(lang, "解包裹的金鑰Handle不合法", "Fsp11_rtn_unwrapping_key_handle_invalid");
                case FSErrCode.FSP11_RTN_UNWRAPPING_KEY_SIZE_RANGE: return choiceReturn(lang, "解包裹的金鑰長度不正確", "Fsp11_rtn_unwrapping_key_size_range");
                case FSErrCode.FSP11_RTN_UNWRAPPING_KEY_TYPE_INCONSISTENT: return choiceReturn(lang, "解包裹的金鑰種類不一致", "Fsp11_rtn_unwrapping_key_type_inconsistent");
                case FSErrCode.FSP11_RTN_USER_ALREADY_LOGGED_IN: return choiceReturn(lang, "已登入卡片", "PKCS#11 user is already logged in");
                case FSErrCode.FSP11_RTN_USER_NOT_LOGGED_IN: return choiceReturn(lang, "未登入卡片", "PKCS#11 user is not logged in");
                case FSErrCode.FSP11_RTN_USER_PIN_NOT_INITIALIZED: return choiceReturn(lang, "密碼未初始化", "Fsp11_rtn_user_pin_not_initialized");
                case FSErrCode.FSP11_RTN_USER_TYPE_INVALID: return choiceReturn(lang, "使用者種類不正確", "Fsp11_rtn_user_type_invalid");
                case FSErrCode.FSP11_RTN_USER_ANOTHER_ALREADY_LOGGED_IN: return choiceReturn(lang, "另一個使用者已登入", "Fsp11_rtn_user_another_already_logged_in");
                case FSErrCode.FSP11_RTN_USER_TOO_MANY_TYPES: return choiceReturn(lang, "太多使用者種類", "Fsp11_rtn_user_too_many_types");
                case FSErrCode.FSP11_RTN_WRAPPED_KEY_INVALID: return choiceReturn(lang, "包裹的金鑰不合法", "Fsp11_rtn_wrapped_key_invalid");
                case FSErrCode.FSP11_RTN_WRAPPED_KEY_LEN_RANGE: return choiceReturn(lang, "包裹的金鑰長度不正確", "Fsp11_rtn_wrapped_key_len_range");
                case FSErrCode.FSP11_RTN_WRAPPING_KEY_HANDLE_INVALID: return choiceReturn(lang, "包裹的金鑰Handle不合法", "Fsp11_rtn_wrapping_key_handle_invalid");
                case FSErrCode.FSP11_RTN_WRAPPING_KEY_SIZE_RANGE: return choiceReturn(lang, "包裹中的金鑰長度不正確", "Fsp11_rtn_wrapping_key_size_range");
                case FSErrCode.FSP11_RTN_WRAPPING_KEY_TYPE_INCONSISTENT: return choiceReturn(lang, "包裹中的金鑰種類不一致", "Fsp11_rtn_wrapping_key_type_inconsistent");
                case FSErrCode.FSP11_RTN_RANDOM_SEED_NOT_SUPPORTED: return choiceReturn(lang, "不支援Random Seed", "Fsp11_rtn_random_seed_not_supported");
                case FSErrCode.FSP11_RTN_RANDOM_NO_RNG: return choiceReturn(lang, "無Random RNG", "Fsp11_rtn_random_no_rng");
                case FSErrCode.FSP11_RTN_BUFFER_TOO_SMALL: return choiceReturn(lang, "記憶體緩衝區太小", "PKCS#11 buffer too small");
                case FSErrCode.FSP11_RTN_SAVED_STATE_INVALID: return choiceReturn(lang, "儲存狀態失敗", "Fsp11_rtn_saved_state_invalid");
                case FSErrCode.FSP11_RTN_INFORMATION_SENSITIVE: return choiceReturn(lang, "資訊為機密", "Fsp11_rtn_information_sensitive");
                case FSErrCode.FSP11_RTN_STATE_UNSAVEABLE: return choiceReturn(lang, "狀態無法儲存", "Fsp11_rtn_state_unsaveable");
                case FSErrCode.FSP11_RTN_CRYPTOKI_NOT_INITIALIZED: return choiceReturn(lang, "函式庫尚未初始化過", "PKCS#11 cryptoki library has not yet been initialized");
                case FSErrCode.FSP11_RTN_CRYPTOKI_ALREADY_INITIALIZED: return choiceReturn(lang, "函式庫已經初始化過", "PKCS#11 cryptoki library has already been initialized");
                case FSErrCode.FSP11_RTN_MUTEX_BAD: return choiceReturn(lang, "MUTEX壞了", "Fsp11_rtn_mutex_bad");
                case FSErrCode.FSP11_RTN_MUTEX_NOT_LOCKED: return choiceReturn(lang, "MUTEX無鎖住", "Fsp11_rtn_mutex_not_locked");
                case FSErrCode.FSP11_RTN_VENDOR_DEFINED: return choiceReturn(lang, "廠商已定義", "PKCS#11 ckr_vendor_defined");
                case FSErrCode.FSP11_RTN_OBJECT_NOT_EXIST: return choiceReturn(lang, "指定物件不存在", "PKCS#11 specified object is not existed");
                case FSErrCode.FSP11_RTN_OBJECT_EXIST: return choiceReturn(lang, "指定物件已存在", "PKCS#11 specified object is already existed");
                case FSErrCode.FSP11_RTN_OBJECT_HAS_PROBLEM: return choiceReturn(lang, "相同物件超過一個", "PKCS#11 more than two objects existed");
                case FSErrCode.FSP11_RTN_LOAD_LIBRARY_FAIL: return choiceReturn(lang, "載入函式庫失敗", "PKCS#11 load library fail");
                case FSErrCode.FSP11_RTN_LIBRARY_NOT_LOAD: return choiceReturn(lang, "函式庫尚未載入", "Fsp11_rtn_library_not_load");
                case FSErrCode.FSP11_RTN_SLOT_NOT_FOUND: return choiceReturn(lang, "slot找不到", "Fsp11_rtn_slot_not_found");
                case FSErrCode.FSP11_RTN_FORCE_USER_CHANGE_PIN: return choiceReturn(lang, "強制更換密碼", "PKCS#11 Force User Change PIN");
                // The explicit case for 9999 means "unknown" is a real message here. It is not the
                // fallback used for undeclared values.
                case FSErrCode.FSP11_RTN_UNKNOW_ERROR: return choiceReturn(lang, "未知的錯誤", "PKCS11 Unknow Error");
                #endregion

                // The default is reached for any err that matches no constant above. It returns
                // its text directly, without going through choiceReturn, so the result is the same
                // for every lang.
                default:
                    // The leading space sets this string apart from choiceReturn's "no message".
                    // For example, getErrMsg(4242, 0) gives " no message", while getErrMsg(5011,
                    // 2) gives "no message", so a caller can tell an unknown code from an unknown
                    // language.
                    return " no message";
            }
        }
        /// <summary>
        /// Chooses between the two strings of one case by lang. The Chinese text is passed first as
        /// s1 and the English second as s2, so swapping them at a call site would reverse the
        /// languages for that code.
        /// </summary>
        private static String choiceReturn(int lang, String s1 ,String s2)
        {
            // Only 0 and 1 are recognised. Negative values and any index of 2 or more fall to the
            // default, so adding a language means adding a case here and a third string at every
            // call in getErrMsg.
            switch (lang){
                case  0:
                    return s1;
                case 1:
                    return s2;
                default:
                    // Returned for an unknown lang even when err was known. This text has no
                    // leading space, which sets it apart from getErrMsg's default for unknown
                    // codes.
                    return "no message";
            }
        }
    }
}
