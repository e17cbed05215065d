/*
 * Wraps the TWCACAPI.dll native library to produce and check PKCS#7 signatures and to read fields
 * from certificates passed as strings. Each public wrapper follows the same pattern. It copies
 * managed inputs into unmanaged memory, calls one NativeMethods entry point, and copies any native
 * output string into a managed string while the native buffer is still valid. Its finally block
 * frees native OUT buffers with VELTEVIAMemFree and its own buffers with Marshal.FreeHGlobal.
 * Every call then overwrites the shared ErrorCode field, and CAPIVerify also overwrites
 * VerifyRtnCert, so callers read these through their getters before the next call on the same
 * instance.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;

namespace VeldeNix
{
    /// <summary>
    /// Holds per-instance state from the most recent wrapper call, so one instance's result fields
    /// describe only its latest call.
    /// </summary>
    public class VELTEVIA
    {
        #region "native functions"

        /// <summary>
        /// Strings marked LPStr are marshaled as NUL-terminated ANSI text; each ref IntPtr OUT
        /// parameter receives memory allocated by the library, which the wrappers hand back to
        /// VELTEVIAMemFree.
        /// </summary>
        internal class NativeMethods
        {
            /// <summary>
            /// Release call for every native OUT pointer below; buffers the wrappers allocate
            /// themselves with AllocHGlobal are freed with FreeHGlobal instead.
            /// </summary>
            [DllImport("TWCACAPI.dll", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void VELTEVIAMemFree(IntPtr pMem);

            /// <summary>
            /// Takes the PFX content as raw bytes plus a length rather than a path, which is why
            /// CAPI_PFXSign reads the file first.
            /// </summary>
            [DllImport("TWCACAPI.dll", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int VELTEVIA_PFXP7Sign (
                    IntPtr pbP12,		// the pfx data
                    uint lP12,			// pfx length
                    [MarshalAs(UnmanagedType.LPStr)] string strPassword,	// password
                    IntPtr pbData,		// data to be signed
                    uint lData,			// length of data to be signed
                    int iFlags,			// operation flags
                    int iHashFlag,		// hash algorithm
                    int iKeyUsage,  	// Key Usage
                    ref IntPtr pstrSignature);		// OUT, base64 encoded signature

            /// <summary>
            /// The subject is a raw pointer rather than a string, so CAPIVerify can pass either a
            /// NUL-terminated byte buffer or IntPtr.Zero.
            /// </summary>
            [DllImport ("TWCACAPI.dll" , CallingConvention = CallingConvention.Cdecl)]
            internal static extern int VELTEVIA_Verify (
                [MarshalAs(UnmanagedType.LPStr)] string strSignature,		// the signature
                IntPtr pData,		// the original data, NULL for verifying detached signature
                uint lData,			// the length of original data, 0 for verifying detached signature
                IntPtr strSubject,		// signer subject, NULL for no verification.
                int iFlags,			// operation flags. Ex. using CRL
                int iKeyUsage,
                long iTime,			// time used for certificate verification.
                ref IntPtr pstrSignerInfo,
                ref IntPtr pstrCert);	// OUT, signer cert.

            [DllImport ("TWCACAPI.dll" , CallingConvention = CallingConvention.Cdecl)]
            internal static extern int VELTEVIA_PKCS7GetUserCertificate (
                    [MarshalAs(UnmanagedType.LPStr)] string strP7Cert,	// PKCS7 signer
                    ref IntPtr pstrX509Cert);	// OUT x509 certificate

            /// <summary>
            /// The W suffix matches the wrapper reading the result as UTF-16 with PtrToStringUni,
            /// unlike the ANSI reads used for signatures and serial numbers.
            /// </summary>
            [DllImport ("TWCACAPI.dll" , CallingConvention = CallingConvention.Cdecl)]
            internal static extern int VELTEVIA_CertGetIssuerW (
                    [MarshalAs(UnmanagedType.LPStr)] string strCert,	// certificate
                    int iFlags,
                    ref IntPtr pstrIssuer);	// OUT, the caller should free the memory using VELTEVIAMemFree

            /// <summary>
            /// Writes into a caller-supplied StringBuilder rather than a native OUT pointer, and no
            /// length is passed, so the wrapper sizes the buffer before the call and nothing needs
            /// freeing afterwards.
            /// </summary>
            [DllImport ("TWCACAPI.dll" , CallingConvention = CallingConvention.Cdecl)]
            internal static extern int VELTEVIA_CertGetNotAfter (
                    [MarshalAs(UnmanagedType.LPStr)] string strCert,	// certificate
                    int iFlags,
                    StringBuilder strNotAfter);	// OUT
            
            /// <summary>
            /// Same buffer contract as VELTEVIA_CertGetNotAfter, with the caller sizing the
            /// StringBuilder.
            /// </summary>
            [DllImport ("TWCACAPI.dll" , CallingConvention = CallingConvention.Cdecl)]
            internal static extern int VELTEVIA_CertGetNotBefore (
                    [MarshalAs(UnmanagedType.LPStr)] string strCert,	// certificate
                    int iFlags,
                    StringBuilder strNotBefore);	// OUT

            [DllImport ("TWCACAPI.dll" , CallingConvention = CallingConvention.Cdecl)]
            internal static extern int VELTEVIA_CertGetSubjectW (
                    [MarshalAs(UnmanagedType.LPStr)] string strCert,	// certificate
                    int iFlags,
                    ref IntPtr pstrSubject);	// OUT, the caller should free the memory using VELTEVIAMemFree

            /// <summary>
            /// Declared without a W suffix; the wrapper reads its output as ANSI.
            /// </summary>
            [DllImport ("TWCACAPI.dll" , CallingConvention = CallingConvention.Cdecl)]
            internal static extern int VELTEVIA_CertGetSerialNumber (
                    [MarshalAs(UnmanagedType.LPStr)] string strCert,
                    int iFlags,
                    ref IntPtr pstrSerialNumber);

            /// <summary>
            /// Selects the signing certificate by subject name instead of taking PFX bytes; iFlags
            /// carries both the hash choice and the attach flags.
            /// </summary>
            [DllImport ("TWCACAPI.dll" , CallingConvention = CallingConvention.Cdecl)]
            internal static extern int VELTEVIA_Sign (
                    IntPtr pbData,		// data to be signed
                    uint lData,			// length of data to be signed
                    IntPtr strSubject, 	// name of signer
                    int iFlags,			// operation flags, combination of hash method and attach flags
                    int iKeyUsage,	    // Certificate Key Usage - DigitalSignature, KeyEncipherment
                    ref IntPtr strSignature);		// OUT, base64 encoded signature

            [DllImport("TWCACAPI.dll", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int GetDLLVersion(int iFlags, ref IntPtr ver);
        }

        #endregion

        /// <summary>
        /// Signer certificate from the last CAPIVerify call; it is reset to empty at the start of
        /// every CAPIVerify, so a failed call never leaves an older certificate here.
        /// </summary>
        private string VerifyRtnCert = string.Empty;
        /// <summary>
        /// Written in the finally block of every wrapper, including when an exception was mapped to
        /// a code, so it always reflects the latest call.
        /// </summary>
        private int ErrorCode;

        /// <summary>
        /// The string-returning wrappers return an empty string on failure, so this code is how a
        /// caller tells a failure from an empty result; it must be read before the next wrapper
        /// call.
        /// </summary>
        public int GetErrorCode()
        {
            return ErrorCode;
        }

        #region "constants"

        //RTN
        public const int CG_RTN_SUCCESS = 0;
        /// <summary>
        /// General library errors occupy 5001–5008; the wrappers themselves also produce
        /// CG_RTN_ERROR and CG_RTN_INVALID_PARAM when they catch exceptions.
        /// </summary>
        public const int CG_RTN_ERROR = 5001;
        public const int CG_RTN_MEMALLOC_ERROR = 5002;
        public const int CG_RTN_BUFFER_TOO_SMALL = 5003;
        public const int CG_RTN_FUNCTION_UNSUPPORT = 5004;
        public const int CG_RTN_INVALID_PARAM = 5005;
        public const int CG_RTN_INVALID_HANDLE = 5006;
        public const int CG_RTN_LIB_EXPIRE = 5007;
        public const int CG_RTN_BASE64_ERROR = 5008;

        // Certificate verification errors
        public const int CG_RTN_CERT_NOT_FOUND = 5010;

        /// <summary>
        /// Certificate validity problems, 5011–5017.
        /// </summary>
        public const int CG_RTN_CERT_EXPIRED = 5011;
        public const int CG_RTN_CERT_NOT_YET_VALID = 5012;
        public const int CG_RTN_CERT_EXPIRE_OR_NOT_YET_USE = 5013;
        public const int CG_RTN_CERT_DENIED = 5014;
        public const int CG_RTN_CERT_NOISSUER = 5015;
        public const int CG_RTN_CERT_BAD_SIGNATURE = 5016;
        public const int CG_RTN_CERT_INVALID_KEYUSAGE = 5017;

        /// <summary>
        /// Revocation outcomes, 5020–5026, one code per listed reason.
        /// </summary>
        public const int CG_RTN_CERT_REVOKED = 5020;
        public const int CG_RTN_CERT_KEY_COMPROMISED = 5021;
        public const int CG_RTN_CERT_CA_COMPROMISED = 5022;
        public const int CG_RTN_CERT_AFFILIATION_CHANGED = 5023;
        public const int CG_RTN_CERT_SUPERSEDED = 5024;
        public const int CG_RTN_CERT_CESSATION = 5025;
        public const int CG_RTN_CERT_HOLD = 5026;

        // CRL verification errors
        public const int CG_RTN_CRL_EXPIRED = 5030;

        /// <summary>
        /// CRL validity problems, continuing from CG_RTN_CRL_EXPIRED at 5030.
        /// </summary>
        public const int CG_RTN_CRL_NOT_YET_VALID = 5031;
        public const int CG_RTN_CRL_NOT_FOUND = 5032;

        /// <summary>
        /// Digest, signature and content failures, 5035–5037.
        /// </summary>
        public const int CG_RTN_GET_DIGEST_ERROR = 5035;
        public const int CG_RTN_BAD_SIGNATURE = 5036;
        public const int CG_RTN_BAD_CONTENT = 5037;

        /// <summary>
        /// Malformed input objects, 5040–5045.
        /// </summary>
        public const int CG_RTN_INVALID_CERT = 5040;
        public const int CG_RTN_INVALID_CRL = 5041;
        public const int CG_RTN_INVALID_PKCS7 = 5042;
        public const int CG_RTN_INVALID_KEY = 5043;
        public const int CG_RTN_INVALID_CERTREQ = 5044;
        public const int CG_RTN_INVALID_FORMAT = 5045;

        /// <summary>
        /// Missing objects or missing parts inside a PKCS#7 structure, 5050–5053.
        /// </summary>
        public const int CG_RTN_OBJ_NOT_FOUND = 5050;
        public const int CG_RTN_PKCS7_NO_CONTENT = 5051;
        public const int CG_RTN_PKCS7_NO_CERTIFICATE = 5052;
        public const int CG_RTN_PKCS7_NO_SIGNERINFO = 5053;

        /// <summary>
        /// Failures of the cryptographic operation itself, 5060–5065.
        /// </summary>
        public const int CG_RTN_UNMATCH_CERT_KEY = 5060;
        public const int CG_RTN_SIGN_ERROR = 5061;
        public const int CG_RTN_VERIFY_ERROR = 5062;
        public const int CG_RTN_ENCRYPT_ERROR = 5063;
        public const int CG_RTN_DECRYPT_ERROR = 5064;
        public const int CG_RTN_GENKEY_ERROR = 5065;

        public const int CG_RTN_OPERATION_CANCELED = 5070;

        /// <summary>
        /// Set by the catch blocks in CAPI_PFXSign when reading the PFX file throws, rather than
        /// coming back from the library.
        /// </summary>
        public const int CG_RTN_FILE_NOT_FOUND = 5902;
        public const int CG_RTN_PATH_NOT_FOUND = 5903;
        public const int CG_RTN_ACCESS_DENIED = 5906;

        // Flags

        public const int CG_FLAG_VERIFY_CRL = 0x00000002;

        // Flags

        public const int CG_FLAG_CERT_NOATTACH = 0x00000100;	// certificate not attached
        /// <summary>
        /// NOATTACH (0x100) and ATTACHALL (0x200) are separate bits that can be ORed with other
        /// iFlags values.
        /// </summary>
        public const int CG_FLAG_CERT_ATTACHALL = 0x00000200;	// attach full cert chains
        public const int CG_FLAG_VERIFY_CONTENT_ONLY = 0x00000000;
        public const int CG_FLAG_VERIFY_CERTCHAIN = 0x00000001;
        /// <summary>
        /// Equals CG_FLAG_VERIFY_CERTCHAIN (1) ORed with CG_FLAG_VERIFY_CRL (2), so FULL means
        /// chain plus CRL checking.
        /// </summary>
        public const int CG_FLAG_VERIFY_FULL = 0x00000003;
        public const int CG_FLAG_BASE64_ENCODE = 0x00001000;	// VELTEVIA_Encrypt, VELTEVIA_Decrypt, VELTEVIA_Envelop, VELTEVIA_Digest and VELTEVIA_Sign, do base-64 encoding for ouput data
        public const int CG_FLAG_BASE64_DECODE = 0x00002000;	// VELTEVIA_Decrypt, VELTEVIA_DeEnvelop, VELTEVIA_DeDigest, VELTEVIA_Verify; input base-64 encoded data.
        public const int CG_FLAG_DETACHMSG = 0x00004000;	// do detache PKCS#7. If data is carried in the PKCS#7 package, and you wish to put the data
        //  and the PKCS#7 seperately, this flag lets CGF combine these.

        // key properties

        public const int VELTEVIA_FLAG_EXPORTABLE = 0x00000001;	// exportable prv-key
        /// <summary>
        /// Key property bits: EXPORTABLE is 1 and PROTECTED is 2.
        /// </summary>
        public const int VELTEVIA_FLAG_PROTECTED = 0x00000002;	// private key is password protected
        /// <summary>
        /// Written in decimal, these equal 0x4, 0x8 and 0x10, which keeps them on bits separate
        /// from the two properties above.
        /// </summary>
        public const int VELTEVIA_FLAG_KEYSET_LOCALMACHINE = 4;
        public const int VELTEVIA_FLAG_KEYSET_USER = 8;
        public const int VELTEVIA_FLAG_PLAINPFXPASS = 16;

        // FILE FLAG, for VELTEVIA_PFXExportFile
        public const int VELTEVIA_FLAG_MEMORY = 0x00400000;


        /********************************************
        // Data types and algorithm

        ********************************************/

        public const int CG_TYPE_CERTIFICATE = 1;
        /// <summary>
        /// Object type identifiers are consecutive values 1–10, meant to be passed one at a time
        /// rather than ORed.
        /// </summary>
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
        /// Cipher identifiers share the numbers 1–4 with the hash identifiers below, so a value's
        /// meaning depends on the parameter it is passed in.
        /// </summary>
        public const int CG_ALGOR_DES = 1;
        public const int CG_ALGOR_3DES = 2;
        public const int CG_ALGOR_IDEA = 3;
        public const int CG_ALGOR_RC4 = 4;

        /// <summary>
        /// Hash identifiers 1–6 sit in the low bits, below the attach flags; for VELTEVIA_Sign,
        /// SHA256 (4) ORed with CG_FLAG_CERT_NOATTACH (0x100) gives iFlags 0x104, whereas
        /// CAPI_PFXSign takes the hash separately as iHashFlag.
        /// </summary>
        public const int CG_ALGOR_MD5 = 1;
        public const int CG_ALGOR_SHA1 = 2;
        public const int CG_ALGOR_SHA224 = 3;
        public const int CG_ALGOR_SHA256 = 4;
        public const int CG_ALGOR_SHA384 = 5;
        public const int CG_ALGOR_SHA512 = 6;

        /// <summary>
        /// Cipher mode bits 0x10 and 0x20 reuse values from other groups, such as
        /// VELTEVIA_FLAG_SELCERT_CHECKVALID (0x10), so they are meaningful only in the parameter
        /// they belong to.
        /// </summary>
        public const int CG_FLAG_MODE_ECB = 0x00000010;	// Electronic Cook Book
        public const int CG_FLAG_MODE_CBC = 0x00000020;	// Cipher Block Chain
        /// <summary>
        /// DOHASH and NOHASHOID sit at 0x10000 and 0x20000, above every other flag in this list.
        /// </summary>
        public const int CG_FLAG_DOHASH = 0x00010000;	// Do specify hash for signing
        public const int CG_FLAG_NOHASHOID = 0x00020000;	// Do NOT set Hash Alorithm OID

        /// <summary>
        /// PBKDF1 and PBKDF2 reuse the values 1 and 2, which in other groups mean
        /// EXPORTABLE/PROTECTED or CERTCHAIN/VERIFY_CRL.
        /// </summary>
        public const int CG_FLAG_PBKDF1 = 0x00000001;	// PKCS#5 PBE key derivation function
        public const int CG_FLAG_PBKDF2 = 0x00000002;	// PKCS#5 PBE key derivation function

        /*******************************************************
        Flags to control certificate selection

        *******************************************************/

        // when more than one certificate are available, which one to use?

        public const int VELTEVIA_FLAG_SELCERT_MANUAL = 0x00000001;	// manual selection
        // when selection result is more than one, automatically select first
        public const int VELTEVIA_FLAG_SELCERT_AUTO = 0x00000002;
        // if exsits a unique self-signed, select that; if multiple, automatically select first
        public const int VELTEVIA_FLAG_SELCERT_SELFAUTO = 0x00000003;

        // certificate selection flags

        //	0x00000001	: for manual selection
        //	0x00000002	: for automatic selection
        //	0x00000004	: cert validity, to select a cert that is valid after certain time period
        // 	0x00000008	: cert validity, to select a oldest cert that is not expired.
        // 	0x00000010	: cert validity, to select a cert that is valid between NotBefore and NotAfter
        //	0x00000020	: key usage, for signing
        //  0x00000040	: key usage, for encryption

        public const int VELTEVIA_FLAG_SELCERT_AFTER = 0x00000004;
        /// <summary>
        /// The selection bits 0x04 to 0x40 can be combined with the manual or automatic choice;
        /// SELFAUTO (3) has the same bits as MANUAL and AUTO together.
        /// </summary>
        public const int VELTEVIA_FLAG_SELCERT_OLDEST = 0x00000008;
        public const int VELTEVIA_FLAG_SELCERT_CHECKVALID = 0x00000010;
        public const int VELTEVIA_FLAG_SELCERT_KU_SIGN = 0x00000020;
        public const int VELTEVIA_FLAG_SELCERT_KU_ENC = 0x00000040;

        /*****************************************
        options for certificate verification

        ******************************************/
        // fetch url object

        public const int VELTEVIA_FLAG_FETCH_URLOBJ = 0x00000010;
        // using certchain from pkcs7
        public const int VELTEVIA_FLAG_USING_CERTCHAIN = 0x00000020;
        // local machine store
        public const int VELTEVIA_FLAG_LOCALMACHINE = 0x00000040;

        /// <summary>
        /// Errors from certificate store and key access, in a separate 52xx range.
        /// </summary>
        public const int VELTEVIA_RTN_OPENSTORE_ERROR = 5201;
        public const int VELTEVIA_RTN_CREATECHAIN_ERROR = 5202;
        public const int VELTEVIA_RTN_CRYPTCONTEXT_ERROR = 5203;
        public const int VELTEVIA_RTN_NO_PRIVATE_KEY = 5204;
        public const int VELTEVIA_RTN_UNEXPORTABLE = 5205;

        // certificate store type
        public const int VELTEVIA_STORE_SYS = 0x00000001;
        /// <summary>
        /// Each store-type value equals the ROOT value of its group.
        /// </summary>
        public const int VELTEVIA_STORE_LM = 0x0000000A;
        public const int VELTEVIA_STORE_CU = 0x00000064;

        /// <summary>
        /// ROOT, CA and MY are 1, 2 and 4 for the system group, multiplied by 10 for local machine
        /// (0x0A, 0x14, 0x28 = 10, 20, 40) and by 100 for current user (0x64, 0xC8, 0x190 = 100,
        /// 200, 400).
        /// </summary>
        public const int VELTEVIA_STORE_SYS_ROOT = 0x00000001;
        public const int VELTEVIA_STORE_SYS_CA = 0x00000002;
        public const int VELTEVIA_STORE_SYS_MY = 0x00000004;

        public const int VELTEVIA_STORE_LM_ROOT = 0x0000000A;
        public const int VELTEVIA_STORE_LM_CA = 0x00000014;
        public const int VELTEVIA_STORE_LM_MY = 0x00000028;

        public const int VELTEVIA_STORE_CU_ROOT = 0x00000064;
        public const int VELTEVIA_STORE_CU_CA = 0x000000C8;
        public const int VELTEVIA_STORE_CU_MY = 0x00000190;

        // Key usage

        public const int CG_KU_DIGITAL_SIGNATURE = 0x00000080;
        /// <summary>
        /// The first eight usages fill one byte, most significant bit first, so digitalSignature is
        /// 0x80 and encipherOnly is 0x01; decipherOnly, the ninth usage, is the high bit of the
        /// next byte, 0x8000.
        /// </summary>
        public const int CG_KU_NON_REPUDIATION = 0x00000040;
        public const int CG_KU_KEY_ENCIPHERMENT = 0x00000020;
        public const int CG_KU_DATA_ENCIPHERMENT = 0x00000010;
        public const int CG_KU_KEY_AGREEMENT = 0x00000008;
        public const int CG_KU_KEY_CERT_SIGN = 0x00000004;
        public const int CG_KU_CRL_SIGN = 0x00000002;
        public const int CG_KU_ENCIPHER_ONLY = 0x00000001;
        public const int CG_KU_DECIPHER_ONLY = 0x00008000;

        // X.509 extension ID

        public const int CG_TYPE_X509EXT_CRLDP = 0x00000001;	// CRL Distribution Point
        /// <summary>
        /// Extension identifiers are consecutive values 1–7, not bits.
        /// </summary>
        public const int CG_TYPE_X509EXT_CERTPOLICIES = 0x00000002;	// Certificate Policy
        public const int CG_TYPE_X509EXT_AIA = 0x00000003;	// Authority Information Access
        public const int CG_TYPE_X509EXT_AKI = 0x00000004;	// Authority Key Identifier
        public const int CG_TYPE_X509EXT_SKI = 0x00000005;	// Subject Key Identifier
        public const int CG_TYPE_X509EXT_BASICCONTRAINTS = 0x00000006;	// Basic Contraints
        public const int CG_TYPE_X509EXT_KEYUSAGE = 0x00000007;   // Key Usage


        #endregion

        #region "wrapper functions"

        /// <summary>
        /// Reads a PFX file, signs data with its key through VELTEVIA_PFXP7Sign, and returns the
        /// base64 signature, or an empty string with ErrorCode set when anything fails.
        /// </summary>
        public string CAPI_PFXSign(string sPFXfilepath, string strPassWd, byte[] data, int iFlags, int iHashFlag, int iKeyUsage)
        {
            // Stays CG_RTN_ERROR unless the native call runs or a catch block maps an exception,
            // so ErrorCode is never left at success by accident.
            int rtn = CG_RTN_ERROR;
            string strSignedData = string.Empty;
            IntPtr pbPfx = IntPtr.Zero;
            IntPtr pbData = IntPtr.Zero;
            uint lData = 0;
            IntPtr strSignature = IntPtr.Zero;
            try
            {
                // Null or empty paths, missing files and permission problems throw here and are
                // turned into codes by the catch blocks below.
                byte[] PFXarr = File.ReadAllBytes(sPFXfilepath);
                // The native function takes a pointer, so the bytes go into unmanaged memory that
                // the finally block frees.
                pbPfx = Marshal.AllocHGlobal(PFXarr.Length);
                Marshal.Copy(PFXarr, 0, pbPfx, PFXarr.Length);


                // Null and empty data are treated alike: pbData stays IntPtr.Zero and lData stays
                // 0.
                if (null != data && 0 != data.Length)
                {
                    pbData = Marshal.AllocHGlobal(data.Length);
                    Marshal.Copy(data, 0, pbData, data.Length);
                    lData = (uint)data.Length;
                }

                rtn = NativeMethods.VELTEVIA_PFXP7Sign(pbPfx, (uint)PFXarr.Length, strPassWd, pbData, lData, iFlags, iHashFlag, iKeyUsage, ref strSignature);
                if (CG_RTN_SUCCESS == rtn)
                {
                    // The string is copied here because the finally block releases the native
                    // buffer right after.
                    strSignedData = Marshal.PtrToStringAnsi(strSignature);
                }
            }
            catch (ArgumentException)
            {
                // Also catches ArgumentNullException for a null path; the general Exception catch
                // is last so these specific mappings take effect.
                rtn = CG_RTN_INVALID_PARAM;
            }
            catch (DirectoryNotFoundException)
            {
                rtn = CG_RTN_PATH_NOT_FOUND;
            }
            catch (FileNotFoundException)
            {
                rtn = CG_RTN_FILE_NOT_FOUND;
            }
            catch (UnauthorizedAccessException)
            {
                rtn = CG_RTN_ACCESS_DENIED;
            }
            catch (Exception)
            {
                rtn = CG_RTN_ERROR;
            }
            finally
            {
                // Assigned before the frees, so the code is recorded even when an exception ended
                // the try block early.
                ErrorCode = rtn;
                if (IntPtr.Zero != strSignature)
                {
                    NativeMethods.VELTEVIAMemFree(strSignature);
                }
                if (IntPtr.Zero != pbData)
                {
                    // The local buffers came from AllocHGlobal and are released with FreeHGlobal,
                    // each guarded so a failure before allocation leaves nothing to free.
                    Marshal.FreeHGlobal(pbData);
                }
                if (IntPtr.Zero != pbPfx)
                {
                    Marshal.FreeHGlobal(pbPfx);
                }
            }
            // Empty on every failure path; callers check GetErrorCode to distinguish failure.
            return strSignedData;
        }

        /// <summary>
        /// Unlike the other wrappers this returns the status code directly, while also storing it
        /// in ErrorCode; the signer certificate is fetched afterwards with GetVerifyRtnCert.
        /// </summary>
        public int CAPIVerify(string strSignature, byte[] data, string strSubject, int iFlags, int iKeyUsage, long iTime)
        {
            int rtn = CG_RTN_ERROR;
            IntPtr pData = IntPtr.Zero;
            uint lData = 0;
            IntPtr hSubject = IntPtr.Zero;
            IntPtr pstrSignerInfo = IntPtr.Zero;
            IntPtr pstrCert = IntPtr.Zero;

            VerifyRtnCert = string.Empty;

            try
            {
                // Null or empty data gives a zero pointer and zero length, the form the native
                // declaration describes for a detached signature.
                if (null != data && 0 != data.Length)
                {
                    pData = Marshal.AllocHGlobal(data.Length);
                    Marshal.Copy(data, 0, pData, data.Length);
                    lData = (uint)data.Length;
                }
                if (!string.IsNullOrEmpty(strSubject))
                {
                    // Encoded with Encoding.Default and one extra byte reserved for the
                    // terminator; for "CN=A" that is 4 bytes plus a NUL, 5 bytes in total.
                    byte[] arrSubject = Encoding.Default.GetBytes(strSubject);
                    hSubject = Marshal.AllocHGlobal(arrSubject.Length + 1);
                    Marshal.Copy(arrSubject, 0, hSubject, arrSubject.Length);
                    Marshal.WriteByte(hSubject, arrSubject.Length, 0x00);
                }

                // A null or empty subject leaves hSubject at IntPtr.Zero, which the declaration
                // describes as skipping subject verification.
                rtn = NativeMethods.VELTEVIA_Verify(strSignature, pData, lData, hSubject, iFlags, iKeyUsage, iTime,
                        ref pstrSignerInfo, ref pstrCert);

                // The certificate is copied out before the finally block frees the native buffer,
                // because the pointer is invalid after VELTEVIAMemFree.
                if (IntPtr.Zero != pstrCert)
                {
                    // This copy is guarded by the pointer rather than by rtn, so a certificate
                    // returned alongside a failure code is still kept.
                    VerifyRtnCert = Marshal.PtrToStringAnsi(pstrCert);
                }
            }
            catch (ArgumentException)
            {
                // Maps argument errors from marshaling or copying to CG_RTN_INVALID_PARAM; other
                // exceptions fall through to CG_RTN_ERROR.
                rtn = CG_RTN_INVALID_PARAM;
            }
            catch (UnauthorizedAccessException)
            {
                rtn = CG_RTN_ACCESS_DENIED;
            }
            catch (Exception)
            {
                rtn = CG_RTN_ERROR;
            }
            finally
            {
                ErrorCode = rtn;
                // Both OUT buffers come from the native library and must go back through
                // VELTEVIAMemFree, not Marshal.FreeHGlobal; the signer info is freed without ever
                // being read.
                if (IntPtr.Zero != pstrSignerInfo)
                {
                    NativeMethods.VELTEVIAMemFree(pstrSignerInfo);
                }
                if (IntPtr.Zero != pstrCert)
                {
                    NativeMethods.VELTEVIAMemFree(pstrCert);
                }
                if (IntPtr.Zero != hSubject)
                {
                    // The subject and data buffers were allocated here with AllocHGlobal and are
                    // released the same way.
                    Marshal.FreeHGlobal(hSubject);
                }
                if (IntPtr.Zero != pData)
                {
                    Marshal.FreeHGlobal(pData);
                }

            }

            // The code returned is the one also stored in ErrorCode, including mapped exception
            // codes.
            return rtn;
        }

        /// <summary>
        /// Returns the certificate from the most recent CAPIVerify call, or an empty string if that
        /// call produced none.
        /// </summary>
        public string GetVerifyRtnCert()
        {
            return VerifyRtnCert;
        }

        /// <summary>
        /// Extracts the signer's X.509 certificate from a PKCS#7 string; every exception maps to
        /// CG_RTN_ERROR, and an empty string signals failure.
        /// </summary>
        public string CAPIPKCS7GetUserCertificate(string p7cert)
        {
            int rtn = CG_RTN_ERROR;

            string strUserCertificate = string.Empty;

            IntPtr pstrUserCertificate = IntPtr.Zero;
            try
            {
                 rtn = NativeMethods.VELTEVIA_PKCS7GetUserCertificate(p7cert, ref pstrUserCertificate);
                if (CG_RTN_SUCCESS == rtn)
                {
                    // Copied out before VELTEVIAMemFree releases the native buffer in finally.
                    strUserCertificate = Marshal.PtrToStringAnsi(pstrUserCertificate);
                }
            }
            catch (Exception)
            {
                rtn = CG_RTN_ERROR;
            }
            finally
            {
                ErrorCode = rtn;
                if (IntPtr.Zero != pstrUserCertificate)
                {
                    NativeMethods.VELTEVIAMemFree(pstrUserCertificate);
                }
            }
            return strUserCertificate;
        }

        /// <summary>
        /// Returns the certificate's issuer name, decoded from the library's UTF-16 output, or an
        /// empty string with ErrorCode set.
        /// </summary>
        public string CAPICertGetIssuer(string strCert, int iFlags)
        {
            int rtn = CG_RTN_ERROR;
            string strIssuer = string.Empty;
            IntPtr pstrIssuer = IntPtr.Zero;
            try
            {
                 rtn = NativeMethods.VELTEVIA_CertGetIssuerW(strCert, iFlags, ref pstrIssuer);
                if (CG_RTN_SUCCESS == rtn)
                {
                    // Read as UTF-16 to match the W entry point; reading it as ANSI would stop at
                    // the first zero byte.
                    strIssuer = Marshal.PtrToStringUni(pstrIssuer);
                }
            }
            catch (ArgumentException)
            {
                rtn = CG_RTN_INVALID_PARAM;
            }
            catch (Exception)
            {
                rtn = CG_RTN_ERROR;
            }
            finally
            {
                ErrorCode = rtn;
                if (IntPtr.Zero != pstrIssuer)
                {
                    NativeMethods.VELTEVIAMemFree(pstrIssuer);
                }
            }
            return strIssuer;
        }

        /// <summary>
        /// Returns the certificate's NotAfter value as text written by the library, or an empty
        /// string on failure.
        /// </summary>
        public string CAPICertGetNotAfter (string strCert, int iFlags)
        {
            int rtn = CG_RTN_ERROR;
            string strExpire = string.Empty;
            StringBuilder sb = null;
            
            try
            {
                // Starting the builder with 32 NUL characters gives a capacity of at least 32,
                // which is the buffer the library writes into with the default ANSI marshaling.
                sb = new StringBuilder(new string('\0', 32));
               rtn = NativeMethods.VELTEVIA_CertGetNotAfter(strCert, iFlags, sb);
                if (CG_RTN_SUCCESS == rtn)
                {
                    // After marshaling back, ToString yields the text up to the terminator the
                    // library wrote.
                    strExpire = sb.ToString();
                }
            }
            catch (Exception)
            {
                rtn = CG_RTN_ERROR;
            }
            finally
            {
                // No native memory is involved here, so the finally block only records the code.
                ErrorCode = rtn;                
            }
            return strExpire;
        }

        /// <summary>
        /// Same approach as CAPICertGetNotAfter, with a 32-character buffer, for the NotBefore
        /// value.
        /// </summary>
        public string CAPICertGetNotBefore (string strCert, int iFlags)
        {
            int rtn = CG_RTN_ERROR;
            string strEffective = string.Empty;
            StringBuilder sb = null;

            try
            {
                sb = new StringBuilder(new string('\0', 32));
                rtn = NativeMethods.VELTEVIA_CertGetNotBefore(strCert, iFlags, sb);
                if (CG_RTN_SUCCESS == rtn)
                {
                    strEffective = sb.ToString();
                }
            }
            catch (Exception)
            {
                rtn = CG_RTN_ERROR;
            }
            finally
            {
                ErrorCode = rtn;
            }
            return strEffective;
        }

        /// <summary>
        /// Returns the certificate's subject name, read as UTF-16 from the W entry point, or an
        /// empty string with ErrorCode set.
        /// </summary>
        public string CAPICertGetSubject(string strCert, int iFlags)
        {
            int rtn = CG_RTN_ERROR;
            string strSubject = string.Empty;
            IntPtr pstrSubject = IntPtr.Zero;
            try
            {
                rtn = NativeMethods.VELTEVIA_CertGetSubjectW(strCert, iFlags, ref pstrSubject);
                if (CG_RTN_SUCCESS == rtn)
                {
                    strSubject = Marshal.PtrToStringUni(pstrSubject);
                }
            }
            catch (Exception)
            {
                rtn = CG_RTN_ERROR;
            }
            finally
            {
                ErrorCode = rtn;
                if (IntPtr.Zero != pstrSubject)
                {
                    NativeMethods.VELTEVIAMemFree(pstrSubject);
                }
            }
            return strSubject;
        }

        /// <summary>
        /// Returns the serial number as the ANSI string the library produces, or an empty string on
        /// failure.
        /// </summary>
        public string CAPICertGetSerialNumber(string strCert, int iFlags)
        {
            int rtn = CG_RTN_ERROR;

            string strSerialNumber = String.Empty;

            IntPtr pstrSerialNumber = IntPtr.Zero;

            try
            {
                rtn = NativeMethods.VELTEVIA_CertGetSerialNumber(strCert, iFlags, ref pstrSerialNumber);
                if (CG_RTN_SUCCESS == rtn)
                {
                    strSerialNumber = Marshal.PtrToStringAnsi(pstrSerialNumber);
                }
            }
            catch (Exception)
            {
                rtn = CG_RTN_ERROR;
            }
            finally
            {
                ErrorCode = rtn;
                if (IntPtr.Zero != pstrSerialNumber)
                {
                    NativeMethods.VELTEVIAMemFree(pstrSerialNumber);
                }
            }
            return strSerialNumber;
        }

        /// <summary>
        /// Signs data with a certificate chosen by subject name and returns the base64 PKCS#7
        /// signature, or an empty string with ErrorCode set.
        /// </summary>
        public string VELTEVIA_Sign(byte[] data, string strSubject, int iFlags, int iKeyUsage)
        {
            int rtn = CG_RTN_ERROR;

            string strSignature = string.Empty;

            // VELTEVIA_Sign's parameters
            IntPtr pData = IntPtr.Zero;
            uint lData = 0;
            IntPtr hSubject = IntPtr.Zero;
            IntPtr strP7Signature = IntPtr.Zero;
            try
            {
                // Null and empty data both give a zero pointer and zero length.
                if (null != data && 0 != data.Length)
                {
                    pData = Marshal.AllocHGlobal(data.Length);
                    Marshal.Copy(data, 0, pData, data.Length);
                    lData = (uint)data.Length;
                }
                // The subject is encoded and NUL-terminated the same way as in CAPIVerify; null or
                // empty passes IntPtr.Zero.
                if (!string.IsNullOrEmpty(strSubject))
                {
                    byte[] arrSubject = Encoding.Default.GetBytes(strSubject);
                    hSubject = Marshal.AllocHGlobal(arrSubject.Length + 1);
                    Marshal.Copy(arrSubject, 0, hSubject, arrSubject.Length);
                    Marshal.WriteByte(hSubject, arrSubject.Length, 0x00);
                }

                rtn = NativeMethods.VELTEVIA_Sign(pData, lData, hSubject, iFlags, iKeyUsage, ref strP7Signature);
                if (CG_RTN_SUCCESS == rtn)
                {
                    // The signature is copied before the finally block frees the native buffer.
                    strSignature = Marshal.PtrToStringAnsi(strP7Signature);
                }

            }
            catch (ArgumentException)
            {
                rtn = CG_RTN_INVALID_PARAM;
            }
            catch (DirectoryNotFoundException)
            {
                rtn = CG_RTN_PATH_NOT_FOUND;
            }
            catch (FileNotFoundException)
            {
                rtn = CG_RTN_FILE_NOT_FOUND;
            }
            catch (UnauthorizedAccessException)
            {
                rtn = CG_RTN_ACCESS_DENIED;
            }
            catch (Exception)
            {
                rtn = CG_RTN_ERROR;
            }
            finally
            {
                ErrorCode = rtn;
                // Native output is freed with VELTEVIAMemFree, the two local buffers with
                // FreeHGlobal.
                if (IntPtr.Zero != strP7Signature)
                {
                    NativeMethods.VELTEVIAMemFree(strP7Signature);
                }
                if (IntPtr.Zero != hSubject)
                {
                    Marshal.FreeHGlobal(hSubject);
                }
                if (IntPtr.Zero != pData)
                {
                    Marshal.FreeHGlobal(pData);
                }
            }
            return strSignature;
        }

        /// <summary>
        /// Returns the library's version string through the same call, copy and free pattern, or an
        /// empty string with ErrorCode set.
        /// </summary>
        public string GetDLLVersion(int iFlags)
        {
            int rtn = CG_RTN_ERROR;
            string strVersion = string.Empty;
            IntPtr pstrVersion = IntPtr.Zero;
            try
            {
                // The version string is returned through a native buffer, so it is copied on
                // success and freed in finally with VELTEVIAMemFree.
                rtn = NativeMethods.GetDLLVersion(iFlags, ref pstrVersion);

                if (CG_RTN_SUCCESS == rtn)
                {
                    strVersion = Marshal.PtrToStringAnsi(pstrVersion);
                }                
            }
            catch (Exception)
            {
                rtn = CG_RTN_ERROR;
            }
            finally
            {
                ErrorCode = rtn;
                if (IntPtr.Zero != pstrVersion)
                {
                    NativeMethods.VELTEVIAMemFree(pstrVersion);
                }
            }            
            return strVersion;
        }

        #endregion
    }
}
