/*
 * Managed side of a native crypto wrapper. A static initializer loads the CGCAPIJNI native library
 * and stops the class from loading unless GetNativeVersion returns exactly Version. Instances then
 * expose the last error code and the verification results through accessors. Most of the class is
 * integer constants: result codes, where 0 is success and errors start at 5001, and bit-flag
 * values. Several values repeat across groups, so a constant only means something for the
 * parameter it belongs to. toHexString is a standalone helper, and the two-argument PKCS7Decrypt
 * forwards to its three-argument overload.
 */
namespace com.cg.crypto {
    public partial class CGCAPIJNI : java.lang.Object {
        /// <summary>
        /// Signer certificate from the last verification. Both getSignerCert and GetVerifyRtnCert
        /// return it, and it is null until something assigns it.
        /// </summary>
        private string VerifyRtnCert;
        /// <summary>
        /// Signer info from the last verification, returned by GetVerifyRtnSignerInfo. It is null
        /// until assigned.
        /// </summary>
        private string VerifyRtnSignerInfo;
        /// <summary>
        /// Public and also exposed through GetErrorCode. It holds the last result code, one of the
        /// CG_RTN_* or VELTEVIA_RTN_* values, with 0 meaning success.
        /// </summary>
        public int ErrorCode;
        /// <summary>
        /// Must match the native library's reported version character for character, or the static
        /// constructor throws. The error message there spells out this same text literally, so
        /// changing one means changing the other.
        /// </summary>
        public const string Version = "1,1,13,108";
        /// <summary>
        /// CG_RTN_* errors start at 5001 and VELTEVIA_RTN_* errors start at 5201, with gaps between
        /// the subgroups.
        /// </summary>
        public const int CG_RTN_SUCCESS = 0;
        public const int CG_RTN_ERROR = 5001;
        public const int CG_RTN_MEMALLOC_ERROR = 5002;
        public const int CG_RTN_BUFFER_TOO_SMALL = 5003;
        public const int CG_RTN_FUNCTION_UNSUPPORT = 5004;
        public const int CG_RTN_INVALID_PARAM = 5005;
        public const int CG_RTN_INVALID_HANDLE = 5006;
        public const int CG_RTN_LIB_EXPIRE = 5007;
        public const int CG_RTN_BASE64_ERROR = 5008;
        public const int CG_RTN_CERT_NOT_FOUND = 5010;
        public const int CG_RTN_CERT_EXPIRED = 5011;
        public const int CG_RTN_CERT_NOT_YET_VALID = 5012;
        public const int CG_RTN_CERT_EXPIRE_OR_NOT_YET_USE = 5013;
        public const int CG_RTN_CERT_DENIED = 5014;
        public const int CG_RTN_CERT_NOISSUER = 5015;
        public const int CG_RTN_CERT_BAD_SIGNATURE = 5016;
        public const int CG_RTN_CERT_INVALID_KEYUSAGE = 5017;
        public const int CG_RTN_CERT_REVOKED = 5020;
        public const int CG_RTN_CERT_KEY_COMPROMISED = 5021;
        public const int CG_RTN_CERT_CA_COMPROMISED = 5022;
        public const int CG_RTN_CERT_AFFILIATION_CHANGED = 5023;
        public const int CG_RTN_CERT_SUPERSEDED = 5024;
        public const int CG_RTN_CERT_CESSATION = 5025;
        public const int CG_RTN_CERT_HOLD = 5026;
        public const int CG_RTN_CRL_EXPIRED = 5030;
        public const int CG_RTN_CRL_NOT_YET_VALID = 5031;
        public const int CG_RTN_CRL_NOT_FOUND = 5032;
        public const int CG_RTN_GET_DIGEST_ERROR = 5035;
        public const int CG_RTN_BAD_SIGNATURE = 5036;
        public const int CG_RTN_BAD_CONTENT = 5037;
        public const int CG_RTN_INVALID_CERT = 5040;
        public const int CG_RTN_INVALID_CRL = 5041;
        public const int CG_RTN_INVALID_PKCS7 = 5042;
        public const int CG_RTN_INVALID_KEY = 5043;
        public const int CG_RTN_INVALID_CERTREQ = 5044;
        public const int CG_RTN_INVALID_FORMAT = 5045;
        public const int CG_RTN_OBJ_NOT_FOUND = 5050;
        public const int CG_RTN_PKCS7_NO_CONTENT = 5051;
        public const int CG_RTN_PKCS7_NO_CERTIFICATE = 5052;
        public const int CG_RTN_PKCS7_NO_SIGNERINFO = 5053;
        public const int CG_RTN_UNMATCH_CERT_KEY = 5060;
        public const int CG_RTN_SIGN_ERROR = 5061;
        public const int CG_RTN_VERIFY_ERROR = 5062;
        public const int CG_RTN_ENCRYPT_ERROR = 5063;
        public const int CG_RTN_DECRYPT_ERROR = 5064;
        public const int CG_RTN_GENKEY_ERROR = 5065;
        public const int CG_RTN_OPERATION_CANCELED = 5070;
        /// <summary>
        /// The verify flags are bits. CG_FLAG_VERIFY_FULL (3) is CG_FLAG_VERIFY_CERTCHAIN (1) OR
        /// CG_FLAG_VERIFY_CRL (2). CG_FLAG_VERIFY_CONTENT_ONLY is 0 and sets no bit, so a mask test
        /// can't detect it.
        /// </summary>
        public const int CG_FLAG_VERIFY_CRL = 2;
        public const int CG_FLAG_CERT_NOATTACH = 256;
        public const int CG_FLAG_CERT_ATTACHALL = 512;
        public const int CG_FLAG_VERIFY_CONTENT_ONLY = 0;
        public const int CG_FLAG_VERIFY_CERTCHAIN = 1;
        public const int CG_FLAG_VERIFY_FULL = 3;
        /// <summary>
        /// The encoding and detach flags (4096, 8192, 16384) sit above the verify (1, 2) and attach
        /// (256, 512) bits, so all of them can be ORed together without overlapping.
        /// </summary>
        public const int CG_FLAG_BASE64_ENCODE = 4096;
        public const int CG_FLAG_BASE64_DECODE = 8192;
        public const int CG_FLAG_DETACHMSG = 16384;
        public const int VELTEVIA_FLAG_EXPORTABLE = 1;
        public const int VELTEVIA_FLAG_PROTECTED = 2;
        public const int VELTEVIA_FLAG_KEYSET_LOCALMACHINE = 4;
        public const int VELTEVIA_FLAG_KEYSET_USER = 8;
        public const int VELTEVIA_FLAG_PLAINPFXPASS = 16;
        public const int VELTEVIA_FLAG_MEMORY = 4194304;
        public const int CG_TYPE_CERTIFICATE = 1;
        public const int CG_TYPE_CERTREQUEST = 2;
        public const int CG_TYPE_CRL = 3;
        public const int CG_TYPE_PKCS7 = 4;
        public const int CG_TYPE_SIGNERINFO = 5;
        public const int CG_TYPE_PRIVATEKEY = 6;
        public const int CG_TYPE_PUBLICKEY = 7;
        public const int CG_TYPE_STORE = 8;
        public const int CG_TYPE_HASH = 9;
        public const int CG_TYPE_SYMKEY = 10;
        /// <summary>
        /// Cipher and hash identifiers are separate numberings. CG_ALGOR_DES and CG_ALGOR_MD5 are
        /// both 1.
        /// </summary>
        public const int CG_ALGOR_DES = 1;
        public const int CG_ALGOR_3DES = 2;
        public const int CG_ALGOR_IDEA = 3;
        public const int CG_ALGOR_RC4 = 4;
        public const int CG_ALGOR_MD5 = 1;
        public const int CG_ALGOR_SHA1 = 2;
        /// <summary>
        /// The mode flags (16, 32) and hash flags (65536, 131072) are single bits that don't
        /// collide with each other.
        /// </summary>
        public const int CG_FLAG_MODE_ECB = 16;
        public const int CG_FLAG_MODE_CBC = 32;
        public const int CG_FLAG_DOHASH = 65536;
        public const int CG_FLAG_NOHASHOID = 131072;
        public const int CG_FLAG_PBKDF1 = 1;
        public const int CG_FLAG_PBKDF2 = 2;
        /// <summary>
        /// Values 1 to 3 overlap as bits (SELFAUTO is 1|2), while 4 through 64 are distinct bits.
        /// For example, AUTO|CHECKVALID|KU_SIGN is 2+16+32 = 50.
        /// </summary>
        public const int VELTEVIA_FLAG_SELCERT_MANUAL = 1;
        public const int VELTEVIA_FLAG_SELCERT_AUTO = 2;
        public const int VELTEVIA_FLAG_SELCERT_SELFAUTO = 3;
        public const int VELTEVIA_FLAG_SELCERT_AFTER = 4;
        public const int VELTEVIA_FLAG_SELCERT_OLDEST = 8;
        public const int VELTEVIA_FLAG_SELCERT_CHECKVALID = 16;
        public const int VELTEVIA_FLAG_SELCERT_KU_SIGN = 32;
        public const int VELTEVIA_FLAG_SELCERT_KU_ENC = 64;
        public const int VELTEVIA_FLAG_FETCH_URLOBJ = 16;
        public const int VELTEVIA_FLAG_USING_CERTCHAIN = 32;
        public const int VELTEVIA_FLAG_LOCALMACHINE = 64;
        public const int VELTEVIA_RTN_OPENSTORE_ERROR = 5201;
        public const int VELTEVIA_RTN_CREATECHAIN_ERROR = 5202;
        public const int VELTEVIA_RTN_CRYPTCONTEXT_ERROR = 5203;
        public const int VELTEVIA_RTN_NO_PRIVATE_KEY = 5204;
        public const int VELTEVIA_RTN_UNEXPORTABLE = 5205;
        /// <summary>
        /// SYS, LM and CU have the same values as the SYS_ROOT, LM_ROOT and CU_ROOT constants (1,
        /// 8, 64). The nine store constants are distinct bits from 1 to 256, so a set of stores is
        /// their OR, for example SYS_MY|CU_MY = 4+256 = 260.
        /// </summary>
        public const int VELTEVIA_STORE_SYS = 1;
        public const int VELTEVIA_STORE_LM = 8;
        public const int VELTEVIA_STORE_CU = 64;
        public const int VELTEVIA_STORE_SYS_ROOT = 1;
        public const int VELTEVIA_STORE_SYS_CA = 2;
        public const int VELTEVIA_STORE_SYS_MY = 4;
        public const int VELTEVIA_STORE_LM_ROOT = 8;
        public const int VELTEVIA_STORE_LM_CA = 16;
        public const int VELTEVIA_STORE_LM_MY = 32;
        public const int VELTEVIA_STORE_CU_ROOT = 64;
        public const int VELTEVIA_STORE_CU_CA = 128;
        public const int VELTEVIA_STORE_CU_MY = 256;
        /// <summary>
        /// Key-usage bits run from CG_KU_DIGITAL_SIGNATURE at 128 down to CG_KU_ENCIPHER_ONLY at 1,
        /// and CG_KU_DECIPHER_ONLY takes the next byte's top bit, 32768. For example, 160 means
        /// digital signature plus key encipherment.
        /// </summary>
        public const int CG_KU_DIGITAL_SIGNATURE = 128;
        public const int CG_KU_NON_REPUDIATION = 64;
        public const int CG_KU_KEY_ENCIPHERMENT = 32;
        public const int CG_KU_DATA_ENCIPHERMENT = 16;
        public const int CG_KU_KEY_AGREEMENT = 8;
        public const int CG_KU_KEY_CERT_SIGN = 4;
        public const int CG_KU_CRL_SIGN = 2;
        public const int CG_KU_ENCIPHER_ONLY = 1;
        public const int CG_KU_DECIPHER_ONLY = 32768;
        /// <summary>
        /// Extension type identifiers are sequential values 1 to 7, not bits, so they can't be
        /// combined.
        /// </summary>
        public const int CG_TYPE_X509EXT_CRLDP = 1;
        public const int CG_TYPE_X509EXT_CERTPOLICIES = 2;
        public const int CG_TYPE_X509EXT_AIA = 3;
        public const int CG_TYPE_X509EXT_AKI = 4;
        public const int CG_TYPE_X509EXT_SKI = 5;
        public const int CG_TYPE_X509EXT_BASICCONTRAINTS = 6;
        public const int CG_TYPE_X509EXT_KEYUSAGE = 7;

        /// <summary>
        /// Runs once before the type is first used. The native library has to load before
        /// GetNativeVersion can be called. If the versions differ, the exception fails type
        /// initialization, so every later use of the class fails too.
        /// </summary>
        static CGCAPIJNI() {
            java.lang.System.loadLibrary("CGCAPIJNI");
            string nativeVersion = GetNativeVersion();
            if (!nativeVersion.Equals(Version)) {
                string message = "CGCAPIJNI Java class/dll not match: class version: 1,1,13,108, dll version: " + nativeVersion;
                throw new java.lang.RuntimeException(message);
            }
        }

        public CGCAPIJNI() {
        }

        /// <summary>
        /// Returns the same field as GetVerifyRtnCert.
        /// </summary>
        public virtual string getSignerCert() {
            return VerifyRtnCert;
        }

        public virtual string GetVerifyRtnSignerInfo() {
            return VerifyRtnSignerInfo;
        }

        public virtual string GetVerifyRtnCert() {
            return VerifyRtnCert;
        }

        public virtual int GetErrorCode() {
            return ErrorCode;
        }

        /// <summary>
        /// Builds lowercase hex two characters per byte, in array order. An empty array gives "".
        /// </summary>
        public static string toHexString(byte[] barr) {
            string result = "";
            for (int index = 0; index < barr.Length; index++) {
                // The sbyte cast makes bytes 128 and above negative, so they widen with sign
                // extension. For example, 0x80 becomes -128 and prints as "ffffff80".
                string hex = java.lang.Integer.toHexString((sbyte)barr[index]);
                int length = hex.Length;
                string digits;
                // A byte below 16 prints as one digit, for example 0x05 gives "5", so it is padded
                // to "05".
                if (length == 1) {
                    digits = "0" + hex;
                } else if (length == 2) {
                    digits = hex;
                } else {
                    // The eight-digit form from a negative byte keeps only its last two digits:
                    // "ffffff80" gives "80".
                    digits = hex.Substring(length - 2, 2);
                }
                result = result + digits;
            }
            return result;
        }

        /// <summary>
        /// Forwards with 0 as the third argument.
        /// </summary>
        public virtual byte[] PKCS7Decrypt(string str, int i) {
            return PKCS7Decrypt(str, i, 0);
        }
    }
}
