/*
 * Reads fields out of X.509 certificates by searching the raw extension bytes for a known OID
 * encoding, then taking the bytes after it. The value's length is the single byte just before it.
 * Issuer and subject-type codes are translated through two static tables filled in the static
 * constructor. Each getter handles a null certificate, a missing extension, a missing OID and a
 * bad length on its own, but the getters differ in what they return for these cases. The same
 * class also verifies a certificate's signature, parses certificates from streams or bytes, and
 * has a main method that prints every field.
 */
namespace tw.com.zalvatro
{
	using System.Runtime.CompilerServices;
	using IKVM.Attributes;
	using java.io;
	using java.security;
	using java.security.cert;
	using java.util;
	using org.ietf.jgss;

	public class CertUtil : java.lang.Object
	{
		/// <summary>
		/// Keyed by the issuer name string exactly as getIssuerDN().getName() renders it, so any
		/// difference in spacing or attribute order misses the entry and getCertType returns
		/// "UNKNOWN".
		/// </summary>
		private static Hashtable issuerTypes;
		/// <summary>
		/// Keyed by dotted OID strings, compared against Oid.toString() output in getSubjectType.
		/// </summary>
		private static Hashtable subjectTypes;

		static CertUtil()
		{
			CertUtil.subjectTypes = new Hashtable();
			CertUtil.subjectTypes.put("2.16.886.1.100.3.2.1.1", "政府機關");
			CertUtil.subjectTypes.put("2.16.886.1.100.3.2.1.2", "政府單位");
			CertUtil.subjectTypes.put("2.16.886.1.100.3.2.2.1.1", "公司");
			CertUtil.subjectTypes.put("2.16.886.1.100.3.2.3.3.1", "分公司");
			CertUtil.subjectTypes.put("2.16.886.1.100.3.2.3.1", "商號");
			CertUtil.subjectTypes.put("2.16.886.1.100.3.2.2.2.1", "社團法人");
			CertUtil.subjectTypes.put("2.16.886.1.100.3.2.2.2.2", "財團法人");
			CertUtil.subjectTypes.put("2.16.886.1.100.3.2.11", "學校");
			CertUtil.subjectTypes.put("2.16.886.1.100.3.2.3.4", "自由職業事務所");
			CertUtil.subjectTypes.put("2.16.886.1.100.3.2.49", "其他組織或團體");
			CertUtil.subjectTypes.put("2.16.886.1.100.3.1.1", "國民");
			CertUtil.subjectTypes.put("2.16.886.1.100.3.3.1", "Server AP");
			CertUtil.issuerTypes = new Hashtable();
			CertUtil.issuerTypes.put("OU=工商憑證管理中心, O=行政院, C=TW", "MOEACA");
			CertUtil.issuerTypes.put("OU=內政部憑證管理中心, O=行政院, C=TW", "MOICA");
			CertUtil.issuerTypes.put("OU=政府憑證管理中心, O=行政院, C=TW", "GCA");
			CertUtil.issuerTypes.put("OU=組織及團體憑證管理中心, O=行政院, C=TW", "XCA");
			CertUtil.issuerTypes.put("OU=政府測試憑證管理中心, O=行政院, C=TW", "GTESTCA");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal CertUtil()
		{
		}

		/// <summary>
		/// Has no body; calling it runs the static constructor, which fills both tables.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void InitStaticCertTables()
		{
		}

		/// <summary>
		/// True when the range [offset, offset + length) lies inside data. Comparing length with
		/// data.Length - offset avoids overflow from adding offset and length. Negative lengths
		/// fail, which rejects length bytes of 0x80 or more after the sbyte casts below. Example:
		/// with data.Length 10, offset 8 and length 3, the test is 3 &lt;= 2, which is false.
		/// </summary>
		private static bool isWithin(byte[] data, int offset, int length)
		{
			return offset >= 0 && length >= 0 && offset <= data.Length && length <= data.Length - offset;
		}

		/// <summary>
		/// Returns the first start index at which every pattern byte matches in sequence, or -1 if
		/// none does.
		/// </summary>
		private static int indexOf(byte[] data, byte[] pattern)
		{
			for (int i = 0; i < data.Length - pattern.Length; i++)
			{
				int j = 0;
				while (j < pattern.Length && data[i + j] == pattern[j])
				{
					j++;
				}
				if (j == pattern.Length)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary> 
		/// 在憑證管理中心系統下, 每張憑證中均會有有關證書異動 之發布點網址, 檢查憑證有效性時, 屬於已撤銷之憑證清冊 (CRL), 
		/// 則必須由發行者憑證 (issuerCert) 之資料完整性驗</summary>
		/// <returns>
		/// 回傳此TWCA公開金鑰憑證中之CRL發佈點.
		/// </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string getCRLDistributionPoint(X509Certificate xc)
		{
			// getExtensionValue returns the extension wrapped in an outer OCTET STRING. The first
			// 12 bytes are skipped and the rest is turned into text with the platform default
			// charset. A value of exactly 12 bytes gives an empty string; a 40-byte value gives
			// text from 28 bytes.
			byte[] array = xc.getExtensionValue("2.5.29.31");
			if (array == null || array.Length < 12)
			{
				return null;
			}
			return java.lang.String.newhelper(array, 12, array.Length - 12);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string getIssuerURL(X509Certificate xc)
		{
			byte[] array = xc.getExtensionValue("1.3.6.1.5.5.7.1.1");
			if (array == null)
			{
				return null;
			}
			try
			{
				// getDER returns the full encoding of the OID, tag and length bytes included, and
				// it is used as the search pattern in the authority information access value. A
				// GSSException from building or encoding the Oid makes the method return null.
				byte[] der = new Oid("1.3.6.1.5.5.7.48.2").getDER();
				int num = CertUtil.indexOf(array, der);
				if (num == -1)
				{
					return null;
				}
				// Skips the OID encoding plus two more bytes, so the byte at num - 1 is taken as
				// the length of the text that follows. Example: a 10-byte encoding found at index
				// 20 gives num 32 and reads the length from index 31.
				num += der.Length + 2;
				if (num > array.Length)
				{
					return null;
				}
				// The sbyte cast turns bytes of 0x80 or more into negative lengths, which isWithin
				// rejects, so only values up to 127 bytes are read.
				int length = (sbyte)array[num - 1];
				if (!CertUtil.isWithin(array, num, length))
				{
					return null;
				}
				return java.lang.String.newhelper(array, num, length);
			}
			catch (GSSException)
			{
				return null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string getOCSP(X509Certificate xc)
		{
			byte[] array = xc.getExtensionValue("1.3.6.1.5.5.7.1.1");
			if (array == null)
			{
				return null;
			}
			try
			{
				// Same steps as getIssuerURL, but searches for the OCSP access method OID instead
				// of the issuer one.
				byte[] der = new Oid("1.3.6.1.5.5.7.48.1").getDER();
				int num = CertUtil.indexOf(array, der);
				if (num == -1)
				{
					return null;
				}
				num += der.Length + 2;
				if (num > array.Length)
				{
					return null;
				}
				int length = (sbyte)array[num - 1];
				if (!CertUtil.isWithin(array, num, length))
				{
					return null;
				}
				return java.lang.String.newhelper(array, num, length);
			}
			catch (GSSException)
			{
				return null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string getCardType(X509Certificate xc)
		{
			if (xc == null)
			{
				return "NULL Certificate";
			}
			// Searches the subject directory attributes extension. Unlike getIssuerURL, it skips
			// four bytes after the OID encoding, and on a length or parse failure it returns ""
			// where getEnterpriseId returns null.
			byte[] array = xc.getExtensionValue("2.5.29.9");
			if (array == null)
			{
				return null;
			}
			try
			{
				byte[] der = new Oid("2.16.886.1.100.2.2").getDER();
				int num = CertUtil.indexOf(array, der);
				if (num == -1)
				{
					return null;
				}
				num += der.Length + 4;
				if (num > array.Length)
				{
					return "";
				}
				int length = (sbyte)array[num - 1];
				if (!CertUtil.isWithin(array, num, length))
				{
					return "";
				}
				return java.lang.String.newhelper(array, num, length);
			}
			catch (GSSException)
			{
				return "";
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string getCertType(X509Certificate xc)
		{
			if (xc == null)
			{
				return "NULL Certificate";
			}
			string issuer = xc.getIssuerDN().getName();
			// An issuer name missing from the table gives "UNKNOWN" rather than null.
			string type = (string)CertUtil.issuerTypes.get(issuer);
			return type != null ? type : "UNKNOWN";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string getEnterpriseId(X509Certificate xc)
		{
			if (xc == null)
			{
				return "NULL Certificate";
			}
			byte[] array = xc.getExtensionValue("2.5.29.9");
			if (array == null)
			{
				return null;
			}
			try
			{
				byte[] der = new Oid("2.16.886.1.100.2.101").getDER();
				int i = CertUtil.indexOf(array, der);
				if (i == -1)
				{
					return null;
				}
				// Skips four bytes after the OID encoding, like getCardType; every failure after
				// the extension lookup returns null.
				i += der.Length + 4;
				if (i > array.Length)
				{
					return null;
				}
				int length = (sbyte)array[i - 1];
				if (!CertUtil.isWithin(array, i, length))
				{
					return null;
				}
				return java.lang.String.newhelper(array, i, length);
			}
			catch (GSSException)
			{
				return null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string getOrgOID(X509Certificate xc)
		{
			if (xc == null)
			{
				return "NULL Certificate";
			}
			byte[] array = xc.getExtensionValue("2.5.29.9");
			if (array == null)
			{
				return null;
			}
			try
			{
				byte[] der = new Oid("2.16.886.1.100.2.102").getDER();
				int num = CertUtil.indexOf(array, der);
				if (num == -1)
				{
					return null;
				}
				// Skips only two bytes, and the bytes read are given to the Oid constructor rather
				// than turned into text. The dotted OID string is returned. A GSSException from
				// that parse is swallowed and ends in the final "".
				num += der.Length + 2;
				if (num > array.Length)
				{
					return "";
				}
				int num2 = (sbyte)array[num - 1];
				if (!CertUtil.isWithin(array, num, num2))
				{
					return "";
				}
				byte[] array2 = new byte[num2];
				System.Array.Copy(array, num, array2, 0, num2);
				string oid = new Oid(array2).toString();
				return oid;
			}
			catch (GSSException)
			{
			}
			return "";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string getPersonId(X509Certificate xc)
		{
			if (xc == null)
			{
				return "NULL Certificate";
			}
			byte[] array = xc.getExtensionValue("2.5.29.9");
			if (array == null)
			{
				return null;
			}
			try
			{
				byte[] der = new Oid("2.16.886.1.100.2.51").getDER();
				int i = CertUtil.indexOf(array, der);
				if (i == -1)
				{
					return null;
				}
				// Skips four bytes like getEnterpriseId and returns null on every failure after
				// the null-certificate check.
				i += der.Length + 4;
				if (i > array.Length)
				{
					return null;
				}
				int length = (sbyte)array[i - 1];
				if (!CertUtil.isWithin(array, i, length))
				{
					return null;
				}
				return java.lang.String.newhelper(array, i, length);
			}
			catch (GSSException)
			{
				return null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string getSubjectType(X509Certificate xc)
		{
			if (xc == null)
			{
				return "NULL Certificate";
			}
			byte[] array = xc.getExtensionValue("2.5.29.9");
			if (array == null)
			{
				return null;
			}
			try
			{
				byte[] der = new Oid("2.16.886.1.100.2.1").getDER();
				int num2 = CertUtil.indexOf(array, der);
				if (num2 == -1)
				{
					return null;
				}
				num2 += der.Length + 2;
				if (num2 > array.Length)
				{
					return "";
				}
				int num3 = (sbyte)array[num2 - 1];
				if (!CertUtil.isWithin(array, num2, num3))
				{
					return "";
				}
				byte[] array2 = new byte[num3];
				System.Array.Copy(array, num2, array2, 0, num3);
				// The bytes are parsed as an OID and looked up in subjectTypes. An OID missing
				// from the table gives "UNKNOWN", while a parse failure falls through to the final
				// "".
				string text = (string)CertUtil.subjectTypes.get(new Oid(array2).toString());
				return (text == null) ? "UNKNOWN" : text;
			}
			catch (GSSException)
			{
			}
			return "";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string getSubjectTypeOID(X509Certificate xc)
		{
			if (xc == null)
			{
				return "NULL Certificate";
			}
			byte[] array = xc.getExtensionValue("2.5.29.9");
			if (array == null)
			{
				return null;
			}
			try
			{
				byte[] der = new Oid("2.16.886.1.100.2.1").getDER();
				int num2 = CertUtil.indexOf(array, der);
				if (num2 == -1)
				{
					return null;
				}
				num2 += der.Length + 2;
				if (num2 > array.Length)
				{
					return "";
				}
				int num3 = (sbyte)array[num2 - 1];
				if (!CertUtil.isWithin(array, num2, num3))
				{
					return "";
				}
				byte[] array2 = new byte[num3];
				System.Array.Copy(array, num2, array2, 0, num3);
				// Same reading as getSubjectType, but returns the dotted OID itself without the
				// table lookup.
				string oid = new Oid(array2).toString();
				return oid;
			}
			catch (GSSException)
			{
			}
			return "";
		}

		/// <summary> 驗證CA給的憑証( X509格式)
		/// </summary>
		/// <param name="xc1">待驗證憑証
		/// </param>
		/// <param name="xc2">驗證用之憑証
		/// </param>
		/// <returns> 驗證有效，<b>true</b>表正確
		/// 
		/// </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool verifyCert(X509Certificate xc1, X509Certificate xc2)
		{
			try
			{
				// Only checks that xc1's signature verifies with xc2's public key. Any exception,
				// including a null argument or a wrong key, gives false.
				xc1.verify(xc2.getPublicKey());
				return true;
			}
			catch (System.Exception)
			{
				return false;
			}
		}

		/// <summary> 由檔案直接讀造X509憑証
		/// </summary>
		/// <exception>  CertificateException </exception>
		[MethodImpl(MethodImplOptions.NoInlining), Throws(new string[] { "java.security.cert.CertificateException" })]
		public static X509Certificate generateCert(InputStream @is)
		{
			try
			{
				// Asks for the "SUN" provider by name. If that provider is absent the method
				// returns null, while a CertificateException from parsing reaches the caller. The
				// stream is not closed here.
				return (X509Certificate)CertificateFactory.getInstance("X509", "SUN").generateCertificate(@is);
			}
			catch (NoSuchProviderException)
			{
				return null;
			}
		}

		/// <summary> 由Byte陣列直接讀造X509憑証
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining), Throws(new string[] { "java.security.cert.CertificateException" })]
		public static X509Certificate generateCert(byte[] barr)
		{
			// Wraps the bytes in a stream, so it has the same null return and exception rules as
			// the stream overload.
			return CertUtil.generateCert(new ByteArrayInputStream(barr));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void main(string[] strarr)
		{
			try
			{
				// Reads "moeaca.cer" from the working directory unless exactly one argument gives
				// another file name.
				string text = "moeaca.cer";
				if (strarr.Length == 1)
				{
					text = strarr[0];
				}
				if (strarr.Length == 1)
				{
					text = strarr[0];
				}
				FileInputStream fileInputStream = new FileInputStream(text);
				CertificateFactory instance = CertificateFactory.getInstance("X509", "SUN");
				X509Certificate cert = (X509Certificate)instance.generateCertificate(fileInputStream);
				PrintStream printStream = java.lang.System.@out;
				printStream.println(new java.lang.StringBuffer().append("效期始=").append(cert.getNotBefore()).toString());
				printStream.println(new java.lang.StringBuffer().append("效期止=").append(cert.getNotAfter()).toString());
				// The serial number is printed in hexadecimal. The getters can return null, which
				// prints as "null", or their sentinel strings.
				printStream.println(new java.lang.StringBuffer().append("SN=").append(cert.getSerialNumber().toString(16)).toString());
				printStream.println(new java.lang.StringBuffer().append("CRL發佈點=").append(CertUtil.getCRLDistributionPoint(cert)).toString());
				printStream.println(new java.lang.StringBuffer().append("發行者憑證發佈點=").append(CertUtil.getIssuerURL(cert)).toString());
				printStream.println(new java.lang.StringBuffer().append("OCSP發佈點=").append(CertUtil.getOCSP(cert)).toString());
				printStream.println(new java.lang.StringBuffer().append("正附卡註記=").append(CertUtil.getCardType(cert)).toString());
				printStream.println(new java.lang.StringBuffer().append("憑證種類=").append(CertUtil.getCertType(cert)).toString());
				printStream.println(new java.lang.StringBuffer().append("統一編號=").append(CertUtil.getEnterpriseId(cert)).toString());
				printStream.println(new java.lang.StringBuffer().append("組織OID=").append(CertUtil.getOrgOID(cert)).toString());
				printStream.println(new java.lang.StringBuffer().append("身份證末碼=").append(CertUtil.getPersonId(cert)).toString());
				printStream.println(new java.lang.StringBuffer().append("主體形式=").append(CertUtil.getSubjectType(cert)).toString());
				printStream.println(new java.lang.StringBuffer().append("主體OID=").append(CertUtil.getSubjectTypeOID(cert)).toString());
			}
			catch (System.Exception ex)
			{
				// Any failure, from a missing file to a parse error, only prints a stack trace, so
				// main never throws.
				java.lang.Throwable.instancehelper_printStackTrace(ex);
			}
		}
	}
}
