/*
 * Wraps a native PKCS#11 signing and encryption library that is reached through JNI and loaded
 * once in the static constructor, before any instance exists. Instances that name the same PKCS#11
 * library share one native context through a per-library TokenReference kept in the static hCTX
 * map. The context is counted by Init, P11Init, P11MTInit, P11InitEx and the copy constructor, and
 * released by Final or P11Final. A call must first obtain a context with one of the init methods,
 * then open a session, log in and do its work. Many public methods are overloads that fill default
 * arguments and then forward to a fuller overload. The class also has two static helpers: a hex
 * formatter and a DES or Triple DES check value.
 */
using IKVM.Attributes;
using java.io;
using java.lang;
using java.net;
using java.util;
using javax.crypto;
using javax.crypto.spec;

namespace com.galretra.crypto
{
	public partial class CGP11Crypt : Object
	{
		/// <summary>
		/// Base name of the bundled native library; it starts as the Windows name and installJNI
		/// switches it for other systems.
		/// </summary>
		private static string FileName;

		private static string FileType;

		/// <summary>
		/// Extracted copy of the native library in the temp directory, marked for deletion when the
		/// JVM exits.
		/// </summary>
		private static File temporaryDll;

		/// <summary>
		/// Set to true only after installJNI has loaded the extracted copy; while it is false, the
		/// static constructor falls back to loadLibrary.
		/// </summary>
		public static bool isLoad;

		private const string WinFileName = "CGP11CryptJNI";

		private const string WinFileType = "dll";

		private const string NonWinFileName = "libCGP11CryptJNI";

		private const string NonWinFileType = "so";

		public const string Version = "1,1,16,328";

		/// <summary>
		/// Status codes in the 5000 range; 0 means success. The code 5002 also appears below as
		/// CGP11_RTN_MEMORY_ALLOCATE_FAIL.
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
		/// Verification flags are bits: CG_FLAG_VERIFY_FULL is 3, which is CERTCHAIN (1) ORed with
		/// VERIFY_CRL (2). CG_FLAG_NO_PADDING shares the value 1, so the meaning depends on which
		/// call receives it.
		/// </summary>
		public const int CG_FLAG_VERIFY_CRL = 2;

		public const int CG_FLAG_CERT_NOATTACH = 256;

		public const int CG_FLAG_CERT_ATTACHALL = 512;

		public const int CG_FLAG_VERIFY_CONTENT_ONLY = 0;

		public const int CG_FLAG_VERIFY_CERTCHAIN = 1;

		public const int CG_FLAG_VERIFY_FULL = 3;

		public const int CG_FLAG_NO_PADDING = 1;

		public const int CG_FLAG_BASE64_ENCODE = 4096;

		public const int CG_FLAG_BASE64_DECODE = 8192;

		public const int CG_FLAG_DETACHMSG = 16384;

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
		/// Cipher codes 1 to 7 and hash codes 1 to 6 reuse the same numbers, so the parameter that
		/// receives a code decides whether it names a cipher or a hash.
		/// </summary>
		public const int CG_ALGOR_DES = 1;

		public const int CG_ALGOR_3DES = 2;

		public const int CG_ALGOR_IDEA = 3;

		public const int CG_ALGOR_RC4 = 4;

		public const int CG_ALGOR_AES128 = 5;

		public const int CG_ALGOR_AES192 = 6;

		public const int CG_ALGOR_AES256 = 7;

		public const int CG_ALGOR_MD5 = 1;

		public const int CG_ALGOR_SHA1 = 2;

		public const int CG_ALGOR_SHA224 = 3;

		public const int CG_ALGOR_SHA256 = 4;

		public const int CG_ALGOR_SHA384 = 5;

		public const int CG_ALGOR_SHA512 = 6;

		/// <summary>
		/// Padding and mode values are separate bits (4, 8, 16, 32, 64), so one of each can be ORed
		/// into a single flags argument.
		/// </summary>
		public const int CG_PAD_NOPAD = 4;

		public const int CG_PAD_ZERO = 8;

		public const int CG_FLAG_MODE_ECB = 16;

		public const int CG_FLAG_MODE_CBC = 32;

		public const int CG_FLAG_MODE_CBC_PAD = 64;

		public const int CG_FLAG_DOHASH = 65536;

		public const int CG_FLAG_NOHASHOID = 131072;

		public const int CG_FLAG_PBKDF1 = 1;

		public const int CG_FLAG_PBKDF2 = 2;

		public const int CG_RTN_CRL_NOISSUER = 5401;

		public const int CG_RTN_OCSP_NOSIGNATURE = 5410;

		public const int CG_RTN_OCSP_NOSIGNCERT = 5411;

		public const int CG_RTN_OCSP_NODATA = 5412;

		public const int CG_RTN_OCSP_UNSUPPORTRESPONSE = 5413;

		public const int CG_RTN_OCSP_INVALIDRESPONSE = 5414;

		public const int CG_RTN_OCSP_NOMATCHCERTID = 5415;

		public const int CG_RTN_OCSP_CERTSTATUS_UNKNOWN = 5416;

		public const int CG_RTN_OCSP_INVALIDRESPID = 5417;

		public const int CG_RTN_OCSP_INVALIDRESPNONCE = 5418;

		public const int CG_RTN_OCSP_RSPSTATUS_INVALIDREQUEST = 5420;

		public const int CG_RTN_OCSP_RSPSTATUS_INTERNALERROR = 5421;

		public const int CG_RTN_OCSP_RSPSTATUS_TRYLATER = 5422;

		public const int CG_RTN_OCSP_RSPSTATUS_SIGREQUIRED = 5423;

		public const int CG_RTN_OCSP_RSPSTATUS_UNAUTHORIZED = 5424;

		public const int CG_RTN_OCSP_RSPSTATUS_UNKNOWN = 5425;

		public const int CG_RTN_SOCKET_ERROR = 5500;

		public const int CG_RTN_SOCKET_UNKNOWN_HOST = 5501;

		public const int CG_RTN_SOCKET_CONNECT_ERROR = 5502;

		public const int CG_RTN_SOCKET_SEND_ERROR = 5503;

		public const int CG_RTN_SOCKET_RECV_ERROR = 5504;

		public const int CG_RTN_SOCKET_CLOSED = 5505;

		/// <summary>
		/// Key usage values are single bits that combine with OR; for example, digital signature
		/// plus key encipherment is 128 | 32 = 160.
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

		public const int CG_XKU_SSL_SERVER_AUTH = 1;

		public const int CG_XKU_SSL_CLIENT_AUTH = 2;

		public const int CG_XKU_EMAIL_PROTECTION = 4;

		public const int CG_XKU_CODE_SIGN = 8;

		public const int CG_XKU_MS_SGC = 16;

		public const int CG_XKU_NS_SGC = 32;

		public const int CG_XKU_MS_SCARD_LOGON = 64;

		public const int CG_XKU_TIME_STAMP = 128;

		public const int CG_XKU_MS_CODE_IND = 256;

		public const int CG_XKU_MS_CODE_COM = 512;

		public const int CG_XKU_MS_CTL_SIGN = 1024;

		public const int CG_XKU_MS_EFS = 2048;

		public const int CG_XKU_DELTA_CRL = 4096;

		public const int CG_XKU_CRL_REASON = 8192;

		public const int CG_XKU_INVALIDITY_DATE = 16384;

		public const int CG_XKU_SXNET = 32768;

		/// <summary>
		/// PKCS#11 status codes in the 9000 range, kept apart from the CG_RTN codes above.
		/// </summary>
		public const int CGP11_RTN_CANCEL = 9001;

		public const int CGP11_RTN_HOST_MEMORY = 9002;

		public const int CGP11_RTN_SLOT_ID_INVALID = 9003;

		public const int CGP11_RTN_GENERAL_ERROR = 9004;

		public const int CGP11_RTN_FUNCTION_FAILED = 9005;

		public const int CGP11_RTN_ARGUMENTS_BAD = 9006;

		public const int CGP11_RTN_NO_EVENT = 9007;

		public const int CGP11_RTN_NEED_TO_CREATE_THREADS = 9008;

		public const int CGP11_RTN_CANT_LOCK = 9009;

		public const int CGP11_RTN_ATTRIBUTE_READ_ONLY = 9010;

		public const int CGP11_RTN_ATTRIBUTE_SENSITIVE = 9011;

		public const int CGP11_RTN_ATTRIBUTE_TYPE_INVALID = 9012;

		public const int CGP11_RTN_ATTRIBUTE_VALUE_INVALID = 9013;

		public const int CGP11_RTN_DATA_INVALID = 9014;

		public const int CGP11_RTN_DATA_LEN_RANGE = 9015;

		public const int CGP11_RTN_DEVICE_ERROR = 9016;

		public const int CGP11_RTN_DEVICE_MEMORY = 9017;

		public const int CGP11_RTN_DEVICE_REMOVED = 9018;

		public const int CGP11_RTN_ENCRYPTED_DATA_INVALID = 9019;

		public const int CGP11_RTN_ENCRYPTED_DATA_LEN_RANGE = 9020;

		public const int CGP11_RTN_FUNCTION_CANCELED = 9021;

		public const int CGP11_RTN_FUNCTION_NOT_PARALLEL = 9022;

		public const int CGP11_RTN_FUNCTION_NOT_SUPPORTED = 9023;

		public const int CGP11_RTN_KEY_HANDLE_INVALID = 9024;

		public const int CGP11_RTN_KEY_SIZE_RANGE = 9025;

		public const int CGP11_RTN_KEY_TYPE_INCONSISTENT = 9026;

		public const int CGP11_RTN_KEY_NOT_NEEDED = 9027;

		public const int CGP11_RTN_KEY_CHANGED = 9028;

		public const int CGP11_RTN_KEY_NEEDED = 9029;

		public const int CGP11_RTN_KEY_INDIGESTIBLE = 9030;

		public const int CGP11_RTN_KEY_FUNCTION_NOT_PERMITTED = 9031;

		public const int CGP11_RTN_KEY_NOT_WRAPPABLE = 9032;

		public const int CGP11_RTN_KEY_UNEXTRACTABLE = 9033;

		public const int CGP11_RTN_MECHANISM_INVALID = 9034;

		public const int CGP11_RTN_MECHANISM_PARAM_INVALID = 9035;

		public const int CGP11_RTN_OBJECT_HANDLE_INVALID = 9036;

		public const int CGP11_RTN_OPERATION_ACTIVE = 9037;

		public const int CGP11_RTN_OPERATION_NOT_INITIALIZED = 9038;

		public const int CGP11_RTN_PIN_INCORRECT = 9039;

		public const int CGP11_RTN_PIN_INVALID = 9040;

		public const int CGP11_RTN_PIN_LEN_RANGE = 9041;

		public const int CGP11_RTN_PIN_EXPIRED = 9042;

		public const int CGP11_RTN_PIN_LOCKED = 9043;

		public const int CGP11_RTN_SESSION_CLOSED = 9044;

		public const int CGP11_RTN_SESSION_COUNT = 9045;

		public const int CGP11_RTN_SESSION_HANDLE_INVALID = 9046;

		public const int CGP11_RTN_SESSION_PARALLEL_NOT_SUPPORTED = 9047;

		public const int CGP11_RTN_SESSION_READ_ONLY = 9048;

		public const int CGP11_RTN_SESSION_EXISTS = 9049;

		public const int CGP11_RTN_SESSION_READ_ONLY_EXISTS = 9050;

		public const int CGP11_RTN_SESSION_READ_WRITE_SO_EXISTS = 9051;

		public const int CGP11_RTN_SIGNATURE_INVALID = 9052;

		public const int CGP11_RTN_SIGNATURE_LEN_RANGE = 9053;

		public const int CGP11_RTN_TEMPLATE_INCOMPLETE = 9054;

		public const int CGP11_RTN_TEMPLATE_INCONSISTENT = 9055;

		public const int CGP11_RTN_TOKEN_NOT_PRESENT = 9056;

		public const int CGP11_RTN_TOKEN_NOT_RECOGNIZED = 9057;

		public const int CGP11_RTN_TOKEN_WRITE_PROTECTED = 9058;

		public const int CGP11_RTN_UNWRAPPING_KEY_HANDLE_INVALID = 9059;

		public const int CGP11_RTN_UNWRAPPING_KEY_SIZE_RANGE = 9060;

		public const int CGP11_RTN_UNWRAPPING_KEY_TYPE_INCONSISTENT = 9061;

		public const int CGP11_RTN_USER_ALREADY_LOGGED_IN = 9062;

		public const int CGP11_RTN_USER_NOT_LOGGED_IN = 9063;

		public const int CGP11_RTN_USER_PIN_NOT_INITIALIZED = 9064;

		public const int CGP11_RTN_USER_TYPE_INVALID = 9065;

		public const int CGP11_RTN_USER_ANOTHER_ALREADY_LOGGED_IN = 9066;

		public const int CGP11_RTN_USER_TOO_MANY_TYPES = 9067;

		public const int CGP11_RTN_WRAPPED_KEY_INVALID = 9068;

		public const int CGP11_RTN_WRAPPED_KEY_LEN_RANGE = 9069;

		public const int CGP11_RTN_WRAPPING_KEY_HANDLE_INVALID = 9070;

		public const int CGP11_RTN_WRAPPING_KEY_SIZE_RANGE = 9071;

		public const int CGP11_RTN_WRAPPING_KEY_TYPE_INCONSISTENT = 9072;

		public const int CGP11_RTN_RANDOM_SEED_NOT_SUPPORTED = 9073;

		public const int CGP11_RTN_RANDOM_NO_RNG = 9074;

		public const int CGP11_RTN_BUFFER_TOO_SMALL = 9075;

		public const int CGP11_RTN_SAVED_STATE_INVALID = 9076;

		public const int CGP11_RTN_INFORMATION_SENSITIVE = 9077;

		public const int CGP11_RTN_STATE_UNSAVEABLE = 9078;

		public const int CGP11_RTN_CRYPTOKI_NOT_INITIALIZED = 9079;

		public const int CGP11_RTN_CRYPTOKI_ALREADY_INITIALIZED = 9080;

		public const int CGP11_RTN_MUTEX_BAD = 9081;

		public const int CGP11_RTN_MUTEX_NOT_LOCKED = 9082;

		public const int CGP11_RTN_VENDOR_DEFINED = 9083;

		public const int CGP11_RTN_UNKNOW_ERROR = 9999;

		public const int CGP11_RTN_MEMORY_ALLOCATE_FAIL = 5002;

		public const int CGP11_RTN_OBJECT_NOT_EXIST = 9100;

		public const int CGP11_RTN_OBJECT_EXIST = 9101;

		public const int CGP11_RTN_OBJECT_HAS_PROBLEM = 9102;

		public const int CGP11_RTN_LOAD_LIBRARY_FAIL = 9110;

		public const int CGP11_RTN_LIBRARY_NOT_LOAD = 9111;

		public const int CGP11_DATA_OBJECT = 16;

		public const int CGP11_CERTIFICATE_OBJECT = 17;

		public const int CGP11_RSA_PUBLIC_KEY_OBJECT = 18;

		public const int CGP11_RSA_PRIVATE_KEY_OBJECT = 19;

		public const int CGP11_DES_SECRET_KEY_OBJECT = 20;

		public const int CGP11_DES2_SECRET_KEY_OBJECT = 21;

		public const int CGP11_DES3_SECRET_KEY_OBJECT = 36;

		public const int CGP11_AES256_SECRET_KEY_OBJECT = 38;

		public const int CGP11_RC4_SECRET_KEY_OBJECT = 52;

		public const int CGP11_MD5 = 256;

		public const int CGP11_SHA1 = 257;

		public const int CGP11_DES_ECB = 528;

		public const int CGP11_DES_CBC = 529;

		public const int CGP11_DES_CBC_PAD = 530;

		public const int CGP11_DES3_ECB = 544;

		public const int CGP11_DES3_CBC = 545;

		public const int CGP11_DES3_CBC_PAD = 546;

		public const int CGP11_AES_ECB = 576;

		public const int CGP11_AES_CBC = 577;

		public const int CGP11_AES_CBC_PAD = 578;

		public const int CGP11_FLAG_WRAP = 4096;

		public const int CGP11_FLAG_UNWRAP = 8192;

		public const int CGP11_FLAG_SENSITIVE = 16384;

		public const int CGP11_FLAG_EXTRACTABLE = 32768;

		public const int CGP11_FLAG_WRAP_NONE = 65536;

		public const int CGP11_FLAG_UNWRAP_NONE = 131072;

		public const int CGP11_FLAG_SENSITIVE_NONE = 196608;

		public const int CGP11_FLAG_EXTRACTABLE_NONE = 262144;

		/// <summary>
		/// Native handles for the signer certificate and signer info; 0 means no handle. finalize
		/// frees any handle that is not 0.
		/// </summary>
		private long hSignerCert;

		private long hSignerInfo;

		/// <summary>
		/// Static, so it counts logins made through XP11Login_RC and XP11Logout_RC across every
		/// instance, not per object.
		/// </summary>
		private static int iLoginCount;

		private int ErrorCode;

		private string strSignerInfo;

		private string strSignerCert;

		private string strRevokedDate;

		private string strParsedCert;

		private string strParsedPriKey;

		/// <summary>
		/// Maps a PKCS#11 library name to its shared TokenReference, so all instances that use one
		/// library see the same context and reference count.
		/// </summary>
		public static Hashtable hcaToken;

		private string ssCert;

		private int codepage;

		private static HashMap hCTX;

		/// <summary>
		/// This instance's copy of the shared context for p11lib; 0 means not initialized or
		/// already finalized.
		/// </summary>
		private long pCTX;

		private long pObjectListArray;

		private int ObjectListCount;

		private int iLoginRequired;

		private string p11lib;

		/// <summary>
		/// Returns the TokenReference for libName, creating a zeroed one on first use. The first
		/// lookup skips the lock for speed. The second lookup, made inside the lock, stops two
		/// threads from both creating and storing an entry for the same name.
		/// </summary>
		private TokenReference getTokenReference(string libName)
		{
			TokenReference value = (TokenReference)hCTX.get((object)libName);
			if (value == null)
			{
				lock (hCTX)
				{
					value = (TokenReference)hCTX.get((object)libName);
					if (value == null)
					{
						value = new TokenReference();
						value.ctx = 0L;
						value.reference = 0;
						value.inittype = 0L;
						hCTX.put((object)libName, (object)value);
					}
				}
			}
			return value;
		}

		/// <summary>
		/// Returns false when the shared context for str is still usable, and true when the caller
		/// must initialize again. A context of 0 also returns true.
		/// </summary>
		public virtual bool checkReConnect(string str)
		{
			TokenReference tokenReference = getTokenReference(str);
			if (tokenReference.ctx != 0L)
			{
				// A test session decides whether the context is alive: a nonzero session handle
				// means it is, and that session is closed at once.
				long num = XP11OpenSession(tokenReference.ctx);
				if (num != 0L)
				{
					XP11CloseSession(num);
					return false;
				}
				// Opening a session failed, so the stale context is finalized and cleared both
				// here and in the shared entry before the caller re-initializes.
				XP11Final(tokenReference.ctx);
				pCTX = 0L;
				tokenReference.ctx = 0L;
			}
			return true;
		}

		/// <summary>
		/// Converts the Date to whole seconds since the epoch for the int overload, and passes 0
		/// when d is null. For example, getTime() of 1,234,567 ms becomes 1234.
		/// </summary>
		public virtual int PKCS7Verify(long l, string str1, byte[] barr, string str2, int i1, int i2, Date d)
		{
			int num;
			if (d == null)
			{
				num = 0;
			}
			else
			{
				num = (int)(d.getTime() / 1000L);
			}
			return PKCS7Verify(l, str1, barr, str2, i1, i2, num);
		}

		/// <summary>
		/// Extracts the native library bundled as a class resource into the temp directory and
		/// loads it from there. Every exception is printed and swallowed, which leaves isLoad
		/// false.
		/// </summary>
		private static void installJNI()
		{
			try
			{
				// Any os.name that does not contain "win" after lowercasing switches the resource
				// to the .so name.
				if (String.instancehelper_indexOf(String.instancehelper_toLowerCase(java.lang.System.getProperty("os.name")), "win") == -1)
				{
					FileName = "libCGP11CryptJNI";
					FileType = "so";
				}
				URL resource = ikvm.runtime.Util.getClassFromTypeHandle(typeof(CGP11Crypt).TypeHandle).getResource("/" + FileName + "." + FileType);
				// No bundled resource means nothing to extract; isLoad stays false and the static
				// constructor tries loadLibrary instead.
				if (resource == null)
				{
					return;
				}
				try
				{
					InputStream inputStream = resource.openStream();
					string property = java.lang.System.getProperty("java.io.tmpdir");
					// Deletes every temp-directory entry whose name starts with the library base
					// name, removing copies left by earlier loads before a new one is written.
					string[] array = new File(property).list();
					for (int i = 0; i < array.Length; i++)
					{
						if (String.instancehelper_startsWith(array[i], FileName))
						{
							File file = new File(property, array[i]);
							file.delete();
						}
					}
					// createTempFile adds a generated middle part to the name, so each load writes
					// a new file that still matches the prefix scan above.
					temporaryDll = File.createTempFile(FileName, "." + FileType);
					FileOutputStream fileOutputStream = new FileOutputStream(temporaryDll);
					byte[] array2 = new byte[8192];
					// Copies the resource in 8192-byte chunks until read returns -1 at end of
					// stream.
					int num = inputStream.read(array2);
					while (num != -1)
					{
						fileOutputStream.write(array2, 0, num);
						num = inputStream.read(array2);
					}
					fileOutputStream.close();
					inputStream.close();
					temporaryDll.deleteOnExit();
					// System.load needs a full file path, which createTempFile supplies; isLoad is
					// set only if this load does not throw.
					java.lang.System.load(temporaryDll.getPath());
					isLoad = true;
				}
				catch (Exception ex)
				{
					Exception ex2 = ex;
					ex2.printStackTrace();
				}
			}
			catch (Exception ex3)
			{
				Exception ex4 = ex3;
				ex4.printStackTrace();
			}
		}

		[Throws(new string[] { "java.lang.Throwable" })]
		protected internal override void finalize()
		{
			if (hSignerCert != 0L)
			{
				XFreeHandle(hSignerCert);
			}
			if (hSignerInfo != 0L)
			{
				XFreeHandle(hSignerInfo);
			}
		}

		public CGP11Crypt()
		{
			pCTX = 0L;
			pObjectListArray = 0L;
			ObjectListCount = 0;
			hSignerCert = 0L;
			hSignerInfo = 0L;
			iLoginRequired = 0;
		}

		/// <summary>
		/// Shares the source object's context and library name. When that context is nonzero, it
		/// adds one to the shared count, so this copy needs its own Final for the context to be
		/// released.
		/// </summary>
		public CGP11Crypt(CGP11Crypt cgpc)
		{
			pCTX = 0L;
			pObjectListArray = 0L;
			ObjectListCount = 0;
			hSignerCert = 0L;
			hSignerInfo = 0L;
			iLoginRequired = 0;
			pCTX = cgpc.pCTX;
			p11lib = cgpc.p11lib;
			if (pCTX != 0L)
			{
				TokenReference tokenReference = getTokenReference(p11lib);
				lock (tokenReference)
				{
					tokenReference.reference++;
				}
			}
		}

		/// <summary>
		/// Uses init type 1. The first caller for a library creates the context and counts itself
		/// only if XP11Init returns nonzero. Later callers must use the same init type, or a
		/// RuntimeException is thrown. Example: Init twice on one library leaves the count at 2 and
		/// one shared context.
		/// </summary>
		public virtual void Init(string str)
		{
			TokenReference tokenReference = getTokenReference(str);
			lock (tokenReference)
			{
				if (tokenReference.reference == 0)
				{
					long num = (XP11Init(str));
					if (num != 0L)
					{
						tokenReference.reference++;
						tokenReference.ctx = num;
						tokenReference.inittype = 1L;
					}
				}
				else
				{
					if (tokenReference.inittype != 1L)
					{
						string message = "PKCS#11 already initialized by different method";
						throw new RuntimeException(message);
					}
					// checkReConnect runs while this lock is held; it locks nothing itself and
					// works on the same shared entry. If the context is dead, a fresh one replaces
					// it before this caller is counted.
					if (checkReConnect(str))
					{
						tokenReference.ctx = XP11Init(str);
					}
					tokenReference.reference++;
				}
			}
			// pCTX copies the shared context after the lock is released; if the first XP11Init
			// returned 0, this copy is 0 too.
			p11lib = str;
			pCTX = tokenReference.ctx;
		}

		/// <summary>
		/// Does the same steps as Init with the same init type 1, so objects that use either method
		/// can share one context.
		/// </summary>
		public virtual void P11Init(string str)
		{
			TokenReference tokenReference = getTokenReference(str);
			lock (tokenReference)
			{
				if (tokenReference.reference == 0)
				{
					long num = (XP11Init(str));
					if (num != 0L)
					{
						tokenReference.reference++;
						tokenReference.ctx = num;
						tokenReference.inittype = 1L;
					}
				}
				else
				{
					if (tokenReference.inittype != 1L)
					{
						string message = "PKCS#11 already initialized by different method";
						throw new RuntimeException(message);
					}
					if (checkReConnect(str))
					{
						tokenReference.ctx = XP11Init(str);
					}
					tokenReference.reference++;
				}
			}
			p11lib = str;
			pCTX = tokenReference.ctx;
		}

		/// <summary>
		/// Same steps as Init but with init type 2 and XP11MTInit. A library first set up by Init
		/// or P11Init makes this method throw, and the reverse also holds.
		/// </summary>
		public virtual void P11MTInit(string str)
		{
			TokenReference tokenReference = getTokenReference(str);
			lock (tokenReference)
			{
				if (tokenReference.reference == 0)
				{
					long num = XP11MTInit(str);
					if (num != 0L)
					{
						tokenReference.reference++;
						tokenReference.ctx = num;
						tokenReference.inittype = 2L;
					}
				}
				else
				{
					if (tokenReference.inittype != 2L)
					{
						string message = "PKCS#11 already initialized by different method";
						throw new RuntimeException(message);
					}
					if (checkReConnect(str))
					{
						tokenReference.ctx = XP11MTInit(str);
					}
					tokenReference.reference++;
				}
			}
			p11lib = str;
			pCTX = tokenReference.ctx;
		}

		/// <summary>
		/// The caller's l is both passed to XP11InitEx and stored as the init type. For example,
		/// P11InitEx(lib, 1) after Init(lib) shares that context, while P11InitEx(lib, 5) throws.
		/// </summary>
		public virtual void P11InitEx(string str, long l)
		{
			TokenReference tokenReference = getTokenReference(str);
			lock (tokenReference)
			{
				if (tokenReference.reference == 0)
				{
					long num = XP11InitEx(str, l);
					if (num != 0L)
					{
						tokenReference.reference++;
						tokenReference.ctx = num;
						tokenReference.inittype = l;
					}
				}
				else
				{
					if (tokenReference.inittype != l)
					{
						string message = "PKCS#11 already initialized by different method";
						throw new RuntimeException(message);
					}
					if (checkReConnect(str))
					{
						tokenReference.ctx = XP11InitEx(str, l);
					}
					tokenReference.reference++;
				}
			}
			p11lib = str;
			pCTX = tokenReference.ctx;
		}

		/// <summary>
		/// Decrements the shared count and finalizes the native context only when the count reaches
		/// 0. Example: two inits, then the first Final leaves 1 and keeps the context; the second
		/// Final reaches 0 and calls XP11Final. This object's pCTX is cleared in every case.
		/// </summary>
		public virtual void Final()
		{
			TokenReference tokenReference = getTokenReference(p11lib);
			lock (tokenReference)
			{
				if (tokenReference.reference > 0)
				{
					tokenReference.reference--;
					if (tokenReference.reference == 0)
					{
						tokenReference.ctx = 0L;
						XP11Final(pCTX);
					}
				}
			}
			pCTX = 0L;
		}

		/// <summary>
		/// Does the same steps as Final.
		/// </summary>
		public virtual void P11Final()
		{
			TokenReference tokenReference = getTokenReference(p11lib);
			lock (tokenReference)
			{
				if (tokenReference.reference > 0)
				{
					tokenReference.reference--;
					if (tokenReference.reference == 0)
					{
						tokenReference.ctx = 0L;
						XP11Final(pCTX);
					}
				}
			}
			pCTX = 0L;
		}

		/// <summary>
		/// Opens a session on this object's context; OpenSession is the same call under another
		/// name.
		/// </summary>
		public virtual long P11OpenSession()
		{
			return XP11OpenSession(pCTX);
		}

		public virtual long OpenSession()
		{
			return XP11OpenSession(pCTX);
		}

		public virtual void P11CloseSession(long l)
		{
			XP11CloseSession(l);
		}

		public virtual void CloseSession(long l)
		{
			XP11CloseSession(l);
		}

		/// <summary>
		/// The PIN string is turned into bytes with the platform default charset before it reaches
		/// the byte-array overload.
		/// </summary>
		public virtual int XP11Login_SO(long l, string str)
		{
			return XP11Login_SO(l, String.instancehelper_getBytes(str));
		}

		/// <summary>
		/// Only the call that finds the static counter at 0 reaches XP11Login; every later call
		/// just increments the counter and returns 0 (CG_RTN_SUCCESS).
		/// </summary>
		public virtual int XP11Login_RC(long l, string str)
		{
			if (iLoginCount++ == 0)
			{
				return XP11Login(l, str);
			}
			return 0;
		}

		/// <summary>
		/// Returns iLoginRequired, which both constructors set to 0.
		/// </summary>
		public virtual int P11LoginRequired()
		{
			return iLoginRequired;
		}

		/// <summary>
		/// Logs out only when the static counter drops to 0 or below. Example: after two
		/// XP11Login_RC calls, the first logout leaves 1 and returns 0, and the second reaches 0
		/// and calls XP11Logout. A further call would go to -1, be reset to 0, and call XP11Logout
		/// again.
		/// </summary>
		public virtual int XP11Logout_RC(long l)
		{
			if (--iLoginCount <= 0)
			{
				if (iLoginCount < 0)
				{
					iLoginCount = 0;
				}
				return XP11Logout(l);
			}
			return 0;
		}

		public virtual int P11SetCurrentSlot(int i)
		{
			return XP11SetCurrentSlot(pCTX, i);
		}

		public virtual int SetCurrentSlot(int i)
		{
			return XP11SetCurrentSlot(pCTX, i);
		}

		public virtual int GetErrorCode()
		{
			return ErrorCode;
		}

		public virtual void SetErrorCode(int i)
		{
			ErrorCode = i;
		}

		/// <summary>
		/// The object-list methods pass the pObjectListArray pointer, which the constructors set to
		/// 0, together with the caller's index or count.
		/// </summary>
		public virtual string P11GetObjectListLabel(long l, int i)
		{
			return XP11GetObjectListLabel(l, pObjectListArray, i);
		}

		public virtual int P11GetObjectListObjectType(long l, int i)
		{
			return XP11GetObjectListObjectType(l, pObjectListArray, i);
		}

		public virtual int P11ReleaseObjectList(int i)
		{
			return XP11ReleaseObjectList(pObjectListArray, i);
		}

		public virtual string P11GetTokenSN()
		{
			return XP11GetTokenSN(pCTX);
		}

		/// <summary>
		/// Adds 0 as the seventh argument of the fuller PKCS7Sign overload.
		/// </summary>
		public virtual string PKCS7Sign(string str1, string str2, string str3, long l, byte[] barr, int i1, int i2)
		{
			return PKCS7Sign(str1, str2, str3, l, barr, i1, 0, i2);
		}

		/// <summary>
		/// Inserts 0 between i1 and i2 and calls the overload that takes an int time.
		/// </summary>
		public virtual int PKCS7Verify(long l, string str1, byte[] barr, string str2, int i1, int i2)
		{
			return PKCS7Verify(l, str1, barr, str2, i1, 0, i2);
		}

		public virtual string GetSignerInfo()
		{
			return strSignerInfo;
		}

		public virtual string GetSignerCert()
		{
			return strSignerCert;
		}

		/// <summary>
		/// Returns null when no signer-info handle exists; otherwise it encodes the handle with
		/// type 5, which is CG_TYPE_SIGNERINFO.
		/// </summary>
		public virtual byte[] XGetSignerInfo()
		{
			if (hSignerInfo == 0L)
			{
				return null;
			}
			return XEncodeObject(hSignerInfo, 5, 0);
		}

		public virtual byte[] XGetSignerCert()
		{
			if (hSignerCert == 0L)
			{
				return null;
			}
			return XEncodeObject(hSignerCert, CG_TYPE_CERTIFICATE, 0);
		}

		/// <summary>
		/// Inserts 0 before the Date and forwards to the Date overload, which converts it to
		/// seconds.
		/// </summary>
		public virtual int PKCS7Verify(long l, string str1, byte[] barr, string str2, int i, Date d)
		{
			return PKCS7Verify(l, str1, barr, str2, i, 0, d);
		}

		public virtual string PKCS7Encrypt(string str, byte[] barr, int i)
		{
			return PKCS7Encrypt(str, barr, i, 0);
		}

		public virtual string PKCS7Encrypt(string str1, string str2, int i)
		{
			return PKCS7Encrypt(str1, str2, i, 0);
		}

		public virtual byte[] PKCS7Decrypt(string str1, string str2, string str3, string str4, int i)
		{
			return PKCS7Decrypt(str1, str2, str3, str4, i, 0);
		}

		/// <summary>
		/// These four request overloads all pass an empty string and a middle 0. The CG-prefixed
		/// pair does exactly what the X-prefixed pair does; the versions ending in 2 forward their
		/// last int, and the others pass 0.
		/// </summary>
		public virtual long XCryptGenerateCertRequest(long l1, long l2, string str, int i)
		{
			return XCryptGenerateCertRequest(l1, l2, str, "", i, 0, 0);
		}

		public virtual long XCryptGenerateCertRequest2(long l1, long l2, string str, int i1, int i2)
		{
			return XCryptGenerateCertRequest(l1, l2, str, "", i1, 0, i2);
		}

		public virtual long CGXCryptGenerateCertRequest(long l1, long l2, string str, int i)
		{
			return XCryptGenerateCertRequest(l1, l2, str, "", i, 0, 0);
		}

		public virtual long CGXCryptGenerateCertRequest2(long l1, long l2, string str, int i1, int i2)
		{
			return XCryptGenerateCertRequest(l1, l2, str, "", i1, 0, i2);
		}

		/// <summary>
		/// Converts both PIN strings to bytes with the platform default charset before calling the
		/// byte-array overload.
		/// </summary>
		public virtual int P11ChangePIN(long l, string str1, string str2, int i)
		{
			return P11ChangePIN(l, String.instancehelper_getBytes(str1), String.instancehelper_getBytes(str2), i);
		}

		public virtual string GetRevokedDate()
		{
			return strRevokedDate;
		}

		public virtual string GetRtnCertificate()
		{
			return strParsedCert;
		}

		public virtual string GetRtnPrivateKey()
		{
			return strParsedPriKey;
		}

		/// <summary>
		/// Writes two lowercase hex characters per byte. A negative byte widens to a negative int,
		/// whose hex string has 8 characters, so only the last two are kept. Example: 0x80 becomes
		/// -128, then "ffffff80", then "80"; 0x05 becomes "5" and is padded to "05".
		/// </summary>
		public static string toHexString(byte[] barr)
		{
			ByteArrayOutputStream byteArrayOutputStream = new ByteArrayOutputStream();
			for (int i = 0; i < barr.Length; i++)
			{
				int num = (sbyte)barr[i];
				string name = Integer.toHexString(num);
				int num2 = String.instancehelper_length(name);
				string str;
				if (num2 == 1)
				{
					str = "0";
					str += name;
				}
				else if (num2 == 2)
				{
					str = name;
				}
				else
				{
					str = String.instancehelper_substring(name, num2 - 2, num2);
				}
				byteArrayOutputStream.write(String.instancehelper_getBytes(str), 0, 2);
			}
			return byteArrayOutputStream.toString();
		}

		[Throws(new string[] { "java.security.GeneralSecurityException" })]
		public static string getStrMAC(byte[] barr)
		{
			byte[] array = new byte[8];
			string text = "";
			IvParameterSpec ivParameterSpec = new IvParameterSpec(array);
			Cipher cipher;
			// An 8-byte input is a single DES key. Any other length is read as a two-part Triple
			// DES key: the first 16 bytes are copied, then the first 8 are repeated to make 24.
			// This branch needs at least 16 bytes.
			if (barr.Length == 8)
			{
				SecretKeySpec secretKeySpec = new SecretKeySpec(barr, "DES");
				cipher = Cipher.getInstance("DES/CBC/NoPadding");
				cipher.init(1, secretKeySpec, ivParameterSpec);
			}
			else
			{
				byte[] array2 = new byte[24];
				java.lang.System.arraycopy(barr, 0, array2, 0, 16);
				java.lang.System.arraycopy(barr, 0, array2, 16, 8);
				SecretKeySpec secretKeySpec = new SecretKeySpec(array2, "TripleDES");
				cipher = Cipher.getInstance("TripleDES/CBC/NoPadding");
				cipher.init(1, secretKeySpec, ivParameterSpec);
			}
			// Without padding, doFinal requires the data length to be a multiple of 8, or it
			// throws.
			barr = cipher.doFinal(barr);
			for (int i = 0; i < barr.Length; i++)
			{
				// Masking with 0xFF keeps each byte in 0 to 255, and values below 16 get a leading
				// "0", so every byte gives exactly two hex characters.
				int num = barr[i] & 0xFF;
				if (num < 16)
				{
					text += "0";
				}
				text += Integer.toHexString(num);
			}
			return String.instancehelper_toUpperCase(String.instancehelper_substring(text, String.instancehelper_length(text) - 4, String.instancehelper_length(text)));
		}

		/// <summary>
		/// Runs once, before any member is used. The default names must be set before installJNI
		/// reads them. If extraction did not load the library, loadLibrary looks for the Windows
		/// base name on the library path and throws if it is not found. hCTX is created only after
		/// loading succeeds.
		/// </summary>
		static CGP11Crypt()
		{
			iLoginCount = 0;
			FileName = WinFileName;
			FileType = WinFileType;
			isLoad = false;
			installJNI();
			if (!isLoad)
			{
				java.lang.System.loadLibrary(WinFileName);
			}
			hCTX = new HashMap();
		}
	}
}
