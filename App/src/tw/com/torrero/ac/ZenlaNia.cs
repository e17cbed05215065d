/*
 * Loads an attribute certificate and the certificate of its issuer from a PKCS#7 signedData
 * structure, which may come from a stream, a hex string, raw bytes or an encrypted sealed file. It
 * then checks the attribute certificate against a primary and a secondary X.509 certificate, and
 * reads fields and custom attributes out of it. Every loading path ends by setting the same two
 * fields, `issuer` and `ac`, and every getter and verify overload reads them, so one of the
 * loading paths must run first. Failures are reported by returning false and leaving a text
 * message that `getErrorMsg` returns.
 */
using System;
using java.math;
using java.security;
using java.security.cert;
using java.util;
using javax.xml.parsers;
using org.bouncycastle.asn1;
using org.bouncycastle.asn1.pkcs;
using org.bouncycastle.asn1.x509;
using Attribute = org.bouncycastle.asn1.x509.Attribute;

namespace tw.com.torrero.ac
{
	/// <summary>
	/// Holds one parsed attribute certificate and its embedded issuer certificate, plus the message
	/// from the last failed check.
	/// </summary>
	public class ZenlaNia
	{
		/// <summary>
		/// Set to null by the constructors and overwritten by each failed verify, decrypt or status
		/// check; a successful call does not clear an earlier message.
		/// </summary>
		private String ErrorMsg;
		/// <summary>
		/// Embedded issuer certificate, taken from the first slot of the signedData certificates
		/// field; the verify overloads without a primary certificate re-encode it to get one.
		/// </summary>
		private X509CertificateStructure issuer;
		/// <summary>
		/// Parsed attribute certificate from the second slot of the certificates field; every
		/// getter dereferences it, so it must be loaded before use.
		/// </summary>
		private AttributeCertificate ac;

		/// <summary>
		/// Turns a hex string into exactly length/2 bytes, trimming the sign byte that BigInteger
		/// adds or restoring leading zero bytes that it drops; an odd-length string gives null.
		/// </summary>
		internal static byte[] stringToBinary(String b)
		{
			BigInteger bInt = new BigInteger(b, 16);
			int c = b.Length % 2;
			if (c != 0)
			{
				return null;
			}

			// 依十六進位字串長度調整 byte 陣列長度
			int binaryLength = b.Length / 2;
			// Example: "ff" parses to 255, whose two's-complement form is {0x00, 0xFF}, longer
			// than 1, so the last byte {0xFF} is kept; "0001" gives {0x01}, shorter than 2, so it
			// is right-aligned into {0x00, 0x01}.
			byte[] tmpByteArray = bInt.toByteArray();
			if (tmpByteArray.Length == binaryLength)
			{
				return tmpByteArray;
			}
			else if (tmpByteArray.Length > binaryLength)
			{
				byte[] result = new byte[binaryLength];
				// Keeps the low-order bytes, dropping the leading sign byte.
				System.Array.Copy(tmpByteArray, tmpByteArray.Length - binaryLength, result, 0, binaryLength);
				return result;
			}
			else
			{
				byte[] result = new byte[binaryLength];
				tmpByteArray = bInt.toByteArray();
				// Copies to the end of the zero-filled array, so the missing high-order bytes
				// become zeros.
				System.Array.Copy(tmpByteArray, 0, result, result.Length - tmpByteArray.Length, tmpByteArray.Length);
				return result;
			}
		}

		//
		// Construct an attribute certificate from an input stream
		//
		// The format of the stream is a PKCS#7 signedData object whose
		// set of certificates field holds the issuer certificate followed
		// by the attribute certificate.
		//
		public ZenlaNia(java.io.InputStream @is)
		{
			this.ErrorMsg = null;
			ASN1InputStream aIn = new ASN1InputStream(@is);
			// The ContentInfo content is read as a signedData SEQUENCE; index 3 must hold the [0]
			// certificates field, which means a signedData with no certificates cannot be loaded.
			ContentInfo info = ContentInfo.getInstance(aIn.readObject());

			ASN1Sequence seq = (ASN1Sequence) info.getContent();
			DERTaggedObject cert = (DERTaggedObject) seq.getObjectAt(3);
			seq = (ASN1Sequence) cert.getObject();

			// The order inside the certificates set is fixed: issuer certificate at 0, attribute
			// certificate at 1.
			issuer = X509CertificateStructure.getInstance(seq.getObjectAt(0));
			this.ac = AttributeCertificate.getInstance(seq.getObjectAt(1));
		}

		//
		// Verify an attribute certificate with a given primary certificate and secondary certificate.
		// Check the validity of primary certificate and secondary certificate by yourself.
		//
		//
		public virtual bool verify(X509Certificate primaryCert, X509Certificate secondaryCert)
		{
			// Holds the outcome of the signature check as 1 or 0.
			int result;
			String s;
			// Taken once, so both validity bounds are compared to the same instant.
			Date now = new Date();

			// Check Issuer DN in AC
			s = getIssuerDn();
			if (s != null)
			{
				// Both DNs are compared as exact RFC 2253 strings, so the AC side is rendered in
				// reversed RFC 2253 form by getIssuerDn to match X500Principal.getName().
				if (String.CompareOrdinal(s, primaryCert.getSubjectX500Principal().getName()) != 0)
				{
					this.ErrorMsg = "授權證IssuerDN與正卡憑證SubjectDN不一致";
					return false;
				}
			}
			else
			{
				if (getIssuerIssuer() != null)
				{
					if (String.CompareOrdinal(getIssuerIssuer(), primaryCert.getIssuerX500Principal().getName()) != 0)
					{
						this.ErrorMsg = "授權證IssuerIssuer與正卡憑證SubjectDN不一致";
						return false;
					}
					if (getIssuerSerial().compareTo(primaryCert.getSerialNumber()) != 0)
					{
						this.ErrorMsg = "授權證IssuerSerial與正卡憑證SubjectDN不一致";
						return false;
					}
				}
				else
				{
					this.ErrorMsg = "授權證IssuerDN為空白";
					return false;
				}
			}

			// Check Holder Issuer in AC
			s = getHolderIssuer();
			if (s != null)
			{
				if (String.CompareOrdinal(s, secondaryCert.getIssuerX500Principal().getName()) != 0)
				{
					this.ErrorMsg = "授權證HolderIssuer與附卡憑證IssuerDN不一致";
					return false;
				}
			}
			else
			{
				this.ErrorMsg = "授權證HolderIssuer為空白";
				return false;
			}
			if (getHolderSerialNumber().compareTo(secondaryCert.getSerialNumber()) != 0)
			{
				this.ErrorMsg = "授權證HolderSN與附卡憑證序號不一致";
				return false;
			}

			// Check primary issuers and secondary issuers
			if (String.CompareOrdinal(primaryCert.getSubjectX500Principal().getName(), secondaryCert.getSubjectX500Principal().getName()) != 0)
			{
				this.ErrorMsg = "正附卡憑證的SubjectDN不一致";
				return false;
			}
			if (String.CompareOrdinal(primaryCert.getIssuerX500Principal().getName(), secondaryCert.getIssuerX500Principal().getName()) != 0)
			{
				this.ErrorMsg = "正附卡憑證的IssuerDN不一致";
				return false;
			}

			// Check Validity Time in AC
			if ((getNotBefore().after(now)) || (getNotAfter().before(now)))
			{
				this.ErrorMsg = "授權證已過期";
				return false;
			}

			// Check Signature in AC
			try
			{
				// Verifies the AC signature with the primary certificate's public key over the DER
				// encoding of the acinfo part. The signature algorithm is looked up by the OID
				// stored in the AC. A signature that does not match returns false here without
				// setting ErrorMsg.
				Signature sig = Signature.getInstance(getSignatureAlgorithmID());
				sig.initVerify(primaryCert);
				sig.update(this.ac.getAcinfo().getEncoded());
				result = sig.verify(this.ac.getSignatureValue().getBytes()) ? 1 : 0;
				return result != 0;
			}
			catch (java.security.SignatureException)
			{
			}
			catch (java.security.NoSuchAlgorithmException)
			{
			}
			catch (java.security.InvalidKeyException)
			{
			}
			// Reached only when one of the three caught exceptions was thrown during signature
			// checking.
			this.ErrorMsg = "以正卡憑證對授權證中的簽章做驗證不通過";
			return false;
		}

		////////////////////////////////////////////////////////////////////
		// functions
		////////////////////////////////////////////////////////////////////

		// Get issuer dn in AC
		public virtual String getIssuerDn()
		{
			// Reads the v2Form issuer; returns null when the v2Form carries no issuerName, which
			// tells verify to fall back to baseCertificateID.
			V2Form issuer = V2Form.getInstance(this.ac.getAcinfo().getIssuer().getIssuer());
			if (issuer.getIssuerName() == null)
			{
				return null;
			}
			GeneralName[] names = issuer.getIssuerName().getNames();
			// Only the first GeneralName is used, and it is rendered in reversed RFC 2253 form.
			X509Name n = X509Name.getInstance(names[0].getName());
			return n.toString(true, X509Name.RFC2253Symbols);
		}

		// Get issuer issuer in AC
		public virtual String getIssuerIssuer()
		{
			V2Form issuer = V2Form.getInstance(this.ac.getAcinfo().getIssuer().getIssuer());
			// Null when the v2Form has no baseCertificateID, which verify treats as an empty
			// issuer.
			IssuerSerial serial = issuer.getBaseCertificateID();
			if (serial == null)
			{
				return null;
			}
			GeneralName name = serial.getIssuer().getNames()[0];
			X509Name n = X509Name.getInstance(name.getName());
			return n.toString(true, X509Name.RFC2253Symbols);
		}

		// Get issuer serial number in AC
		public virtual BigInteger getIssuerSerial()
		{
			V2Form issuer = V2Form.getInstance(this.ac.getAcinfo().getIssuer().getIssuer());
			IssuerSerial serial = issuer.getBaseCertificateID();
			if (serial == null)
			{
				return null;
			}
			// Reads the serial bytes as unsigned, so a serial with the high bit set stays positive
			// and can match X509Certificate.getSerialNumber().
			return serial.getSerial().getPositiveValue();
		}

		// Get holder issuer in AC
		public virtual String getHolderIssuer()
		{
			// Requires the holder to carry a baseCertificateID; the first issuer name is rendered
			// the same way as getIssuerDn renders its name.
			GeneralName[] names = this.ac.getAcinfo().getHolder().getBaseCertificateID().getIssuer().getNames();
			X509Name n = X509Name.getInstance(names[0].getName());
			return n.toString(true, X509Name.RFC2253Symbols);
		}

		// Get holder serial number in AC
		public virtual BigInteger getHolderSerialNumber()
		{
			return this.ac.getAcinfo().getHolder().getBaseCertificateID().getSerial().getPositiveValue();
		}

		// Get not before validity in AC
		public virtual Date getNotBefore()
		{
			return this.ac.getAcinfo().getAttrCertValidityPeriod().getNotBeforeTime().getDate();
		}

		// Get not after validity in AC
		public virtual Date getNotAfter()
		{
			return this.ac.getAcinfo().getAttrCertValidityPeriod().getNotAfterTime().getDate();
		}

		// Get signature algorithm OID in AC
		public virtual String getSignatureAlgorithmID()
		{
			// Returns the dotted OID string, which verify passes directly to
			// Signature.getInstance.
			return this.ac.getSignatureAlgorithm().getObjectId().getId();
		}

		// Construct an attribute certificate from a hex-encoded string
		public ZenlaNia(String hexP7b)
			: this(new java.io.ByteArrayInputStream(stringToBinary(hexP7b)))
		{
		}

		//
		// Construct an empty attribute certificate
		//
		public ZenlaNia()
		{
			this.ErrorMsg = null;
		}

		//
		// Construct an attribute certificate from the encoded data read from an IC card
		//
		public ZenlaNia(byte[] ICcardGetACCert)
		{
			this.ErrorMsg = null;
			// Same parsing as the stream constructor, reading from the byte array.
			ASN1InputStream aIn = new ASN1InputStream(ICcardGetACCert);
			ContentInfo info = ContentInfo.getInstance(aIn.readObject());
			ASN1Sequence seq = (ASN1Sequence) info.getContent();
			DERTaggedObject cert = (DERTaggedObject) seq.getObjectAt(3);
			seq = (ASN1Sequence) cert.getObject();

			issuer = X509CertificateStructure.getInstance(seq.getObjectAt(0));
			this.ac = AttributeCertificate.getInstance(seq.getObjectAt(1));
		}

		//
		// 將密碼區的File轉換key後解密User的授權證
		//
		public virtual bool decoderP7b(java.io.InputStream encP7b, String pw)
		{
			// The DESede key comes from the password followed by a fixed suffix. DESedeKeySpec
			// uses the first 24 bytes of the encoded text and throws InvalidKeyException when
			// there are fewer.
			String typedPw = pw + "<DESEDE_KEY_SUFFIX_PLACEHOLDER>";

			sun.misc.BASE64Decoder bDecoder = new sun.misc.BASE64Decoder();

			try
			{
				javax.crypto.spec.DESedeKeySpec keySpec = new javax.crypto.spec.DESedeKeySpec(System.Text.Encoding.Default.GetBytes(typedPw));

				//祕鑰轉換
				javax.crypto.SecretKeyFactory factory = javax.crypto.SecretKeyFactory.getInstance("DESede");
				javax.crypto.SecretKey key = factory.generateSecret(keySpec);

				//對加密的檔案解密
				javax.crypto.Cipher cjj = javax.crypto.Cipher.getInstance("DESede/ECB/PKCS5Padding");
				cjj.init(javax.crypto.Cipher.DECRYPT_MODE, key);
				// The restricted stream accepts only SealedObject and byte arrays, and a rejected
				// class surfaces as an IOException below.
				java.io.ObjectInputStream oos = new SealedObjectInputStream(encP7b);

				//讀取並轉換成16字串
				javax.crypto.SealedObject so = (javax.crypto.SealedObject) oos.readObject();
				// The decrypted object must be a String of Base64 text; its decoded bytes are a
				// DER signedData parsed exactly like the constructors do.
				String contentRead = (String) so.getObject(cjj);
				ASN1InputStream aIn2 = new ASN1InputStream(new java.io.ByteArrayInputStream(bDecoder.decodeBuffer(contentRead)));

				ContentInfo info2 = ContentInfo.getInstance(aIn2.readObject());
				ASN1Sequence seq2 = (ASN1Sequence) info2.getContent();
				DERTaggedObject cert2 = (DERTaggedObject) seq2.getObjectAt(3);
				seq2 = (ASN1Sequence) cert2.getObject();

				// Replaces issuer and ac only after the whole parse has succeeded, so a failure
				// keeps the previous contents.
				issuer = X509CertificateStructure.getInstance(seq2.getObjectAt(0));
				this.ac = AttributeCertificate.getInstance(seq2.getObjectAt(1));
				return true;
			}
			catch (java.security.InvalidKeyException e)
			{
				this.ErrorMsg = "密碼轉換格式錯誤(" + e.getMessage() + ")";
			}
			catch (java.security.NoSuchAlgorithmException e)
			{
				this.ErrorMsg = "不存在此種演算法(" + e.getMessage() + ")";
			}
			catch (java.security.spec.InvalidKeySpecException e)
			{
				this.ErrorMsg = "解密密碼格式錯誤(" + e.getMessage() + ")";
			}
			catch (javax.crypto.NoSuchPaddingException e)
			{
				this.ErrorMsg = "解密參數設定錯誤(" + e.getMessage() + ")";
			}
			catch (java.io.IOException e)
			{
				this.ErrorMsg = "無法取得待解密資料(" + e.getMessage() + ")";
			}
			catch (java.lang.ClassNotFoundException e)
			{
				this.ErrorMsg = "取得待解密資料錯誤(" + e.getMessage() + ")";
			}
			catch (javax.crypto.BadPaddingException e)
			{
				this.ErrorMsg = "解密資料錯誤(" + e.getMessage() + ")";
			}
			catch (javax.crypto.IllegalBlockSizeException e)
			{
				this.ErrorMsg = "解密資料格式錯誤(" + e.getMessage() + ")";
			}

			return false;
		}

		// Only lets a sealed object and its byte array fields be read from the stream
		private sealed class SealedObjectInputStream : java.io.ObjectInputStream
		{
			/// <summary>
			/// Wraps the encrypted input stream; the stream header is read by the base constructor.
			/// </summary>
			public SealedObjectInputStream(java.io.InputStream input)
				: base(input)
			{
			}

			/// <summary>
			/// Allows only the SealedObject class and "[B", the JVM name of byte[]; any other class
			/// name is rejected with InvalidClassException before it is loaded.
			/// </summary>
			protected override java.lang.Class resolveClass(java.io.ObjectStreamClass desc)
			{
				String name = desc.getName();
				if (name != "javax.crypto.SealedObject" && name != "[B")
				{
					throw new java.io.InvalidClassException(name, "Unexpected serialized class");
				}
				return base.resolveClass(desc);
			}
		}

		////////////////////////////////////////////////////////////////////
		// functions
		////////////////////////////////////////////////////////////////////

		//
		// Get signature in AC
		//
		public virtual String getSignatureID()
		{
			// Returns the signature algorithm OID inside acinfo, which can differ from the outer
			// OID that getSignatureAlgorithmID returns.
			return this.ac.getAcinfo().getSignature().getObjectId().getId();
		}

		//
		// Get serial number in AC
		//
		public virtual BigInteger getSerialNumber()
		{
			// Signed value, unlike the positive values used for issuer and holder serials.
			return this.ac.getAcinfo().getSerialNumber().getValue();
		}

		//  Custom extension start -------------------------------
		//
		// Get access identifer in AC
		//
		public virtual String getAccessIdentiferValueAt(int index)
		{
			// Scans the attributes for the first one whose type is the given OID. Its first value
			// must be a SEQUENCE of tagged entries, and the text of the entry whose tag number
			// equals index is returned. Example: entries tagged [0] and [1] with index 1 give the
			// second entry's text. Null means no attribute or no tag matched.
			Enumeration attrs = this.ac.getAcinfo().getAttributes().getObjects();
			while (attrs.hasMoreElements())
			{
				Attribute attr = Attribute.getInstance(attrs.nextElement());
				if (String.CompareOrdinal(attr.getAttrType().getId(), "2.16.886.1.100.2.501") == 0)
				{
					ASN1Set val = attr.getAttrValues();
					ASN1Sequence seq = ASN1Sequence.getInstance(val.getObjectAt(0));
					for (int i = 0; i < seq.size(); i++)
					{
						DERTaggedObject tag = (DERTaggedObject) seq.getObjectAt(i);
						// The UTF8 text is read from the same tagged element whose tag number is
						// tested.
						DERUTF8String str = DERUTF8String.getInstance(seq.getObjectAt(i));
						if (tag.getTagNo() == index)
						{
							return str.getString();
						}
					}
				}
			}
			return null;
		}

		//
		// Get group in AC
		//
		public virtual String getGroupValueAt(int index)
		{
			// Works like getAccessIdentiferValueAt, but for a different attribute OID.
			Enumeration attrs = this.ac.getAcinfo().getAttributes().getObjects();
			while (attrs.hasMoreElements())
			{
				Attribute attr = Attribute.getInstance(attrs.nextElement());
				if (String.CompareOrdinal(attr.getAttrType().getId(), "2.16.886.1.100.2.502") == 0)
				{
					ASN1Set val = attr.getAttrValues();
					ASN1Sequence seq = ASN1Sequence.getInstance(val.getObjectAt(0));
					for (int i = 0; i < seq.size(); i++)
					{
						DERTaggedObject tag = (DERTaggedObject) seq.getObjectAt(i);
						DERUTF8String str = DERUTF8String.getInstance(seq.getObjectAt(i));
						if (tag.getTagNo() == index)
						{
							return str.getString();
						}
					}
				}
			}
			return null;
		}

		//
		// Get Affiliation Group Name in AC
		//
		public virtual String getAffiliatedGroupNameValueAt(int index)
		{
			// Works like getAccessIdentiferValueAt, but for a different attribute OID.
			Enumeration attrs = this.ac.getAcinfo().getAttributes().getObjects();
			while (attrs.hasMoreElements())
			{
				Attribute attr = Attribute.getInstance(attrs.nextElement());
				if (String.CompareOrdinal(attr.getAttrType().getId(), "2.16.886.1.100.2.503") == 0)
				{
					ASN1Set val = attr.getAttrValues();
					ASN1Sequence seq = ASN1Sequence.getInstance(val.getObjectAt(0));
					for (int i = 0; i < seq.size(); i++)
					{
						DERTaggedObject tag = (DERTaggedObject) seq.getObjectAt(i);
						DERUTF8String str = DERUTF8String.getInstance(seq.getObjectAt(i));
						if (tag.getTagNo() == index)
						{
							return str.getString();
						}
					}
				}
			}
			return null;
		}

		//
		// Get role in AC
		//
		public virtual String getRoleValueAt(int index)
		{
			// Works like getAccessIdentiferValueAt, but for a different attribute OID.
			Enumeration attrs = this.ac.getAcinfo().getAttributes().getObjects();
			while (attrs.hasMoreElements())
			{
				Attribute attr = Attribute.getInstance(attrs.nextElement());
				if (String.CompareOrdinal(attr.getAttrType().getId(), "2.16.886.1.100.2.504") == 0)
				{
					ASN1Set val = attr.getAttrValues();
					ASN1Sequence seq = ASN1Sequence.getInstance(val.getObjectAt(0));
					for (int i = 0; i < seq.size(); i++)
					{
						DERTaggedObject tag = (DERTaggedObject) seq.getObjectAt(i);
						DERUTF8String str = DERUTF8String.getInstance(seq.getObjectAt(i));
						if (tag.getTagNo() == index)
						{
							return str.getString();
						}
					}
				}
			}
			return null;
		}

		//
		// Get authorized identity in AC
		//
		public virtual String getAuthorizedIdentity()
		{
			// Unlike the index-based getters, the first value of the matching attribute is itself
			// a UTF8String, so there is no tag lookup.
			Enumeration attrs = this.ac.getAcinfo().getAttributes().getObjects();
			while (attrs.hasMoreElements())
			{
				Attribute attr = Attribute.getInstance(attrs.nextElement());
				if (String.CompareOrdinal(attr.getAttrType().getId(), "2.16.886.1.100.2.505") == 0)
				{
					ASN1Set val = attr.getAttrValues();
					DERUTF8String str = DERUTF8String.getInstance(val.getObjectAt(0));
					return str.getString();
				}
			}
			return null;
		}
		//  Custom extension end ---------------------------------

		//
		// Get AKI in AC
		//
		public virtual byte[] getAuthorityKeyIdentifier()
		{
			// Requires the AC to carry the AuthorityKeyIdentifier extension; its OCTET STRING
			// value is passed in DER form to the structure that parses out the key identifier.
			org.bouncycastle.x509.extension.AuthorityKeyIdentifierStructure keyId = new org.bouncycastle.x509.extension.AuthorityKeyIdentifierStructure(this.ac.getAcinfo().getExtensions().getExtension(X509Extensions.AuthorityKeyIdentifier).getValue().getEncoded());
			return keyId.getKeyIdentifier();
		}

		//
		// Get signature value in AC
		//
		public virtual byte[] getSignatureValue()
		{
			// Raw signature bits, the same bytes that verify checks.
			return this.ac.getSignatureValue().getBytes();
		}

		public virtual String getErrorMsg()
		{
			return this.ErrorMsg;
		}

		//
		// Verify an attribute certificate
		//
		public virtual bool verify(String secondaryCert)
		{
			// The secondary certificate arrives as hex-encoded DER; the primary is rebuilt from
			// the embedded issuer structure, so this overload checks the AC against its own
			// bundled issuer.
			CertificateFactory cf = CertificateFactory.getInstance("X509");
			X509Certificate clientCert = (X509Certificate) cf.generateCertificate(new java.io.ByteArrayInputStream(stringToBinary(secondaryCert)));

			// issuer is null only when no loading path has run, as after the empty constructor.
			if (issuer == null)
			{
				String msg = "Can't find primary certificate";
				throw new java.security.cert.CertificateException(msg);
			}
			X509Certificate issuerCertX509 = (X509Certificate) cf.generateCertificate(new java.io.ByteArrayInputStream(issuer.getEncoded()));

			return verify(issuerCertX509, clientCert);
		}

		////////////////////////////////////////////////////////////////////
		// functions
		////////////////////////////////////////////////////////////////////

		public virtual bool verify(X509Certificate secondaryCert)
		{
			// Same as the string overload, but the secondary certificate is already parsed.
			CertificateFactory cf = CertificateFactory.getInstance("X509");
			if (issuer == null)
			{
				String msg = "Can't find primary certificate";
				throw new java.security.cert.CertificateException(msg);
			}
			X509Certificate issuerCertX509 = (X509Certificate) cf.generateCertificate(new java.io.ByteArrayInputStream(issuer.getEncoded()));

			return verify(issuerCertX509, secondaryCert);
		}

		//檢證授權證是否已被註銷
		public virtual bool chknonIccardAuthCertStatus(BigInteger serialNumber)
		{
			// Asks a remote service whether the AC with this serial is still in effect. The URL is
			// every line of QueryNonICCardStatusPath.ini, read from the working directory and
			// joined with no separator.
			String strURL = "";

			String strSerialNumber = serialNumber.toString();
			// Example: serial 12345 gives "SubmitData=12345", 16 characters; the decimal digits
			// are ASCII, so the character count is also the byte count sent as Content-Length.
			String strDATA = "SubmitData=" + strSerialNumber;

			String sTotalString = "";
			java.io.FileReader fileReader;
			try
			{
				fileReader = new java.io.FileReader("QueryNonICCardStatusPath.ini");
				java.io.BufferedReader bufferedReader = new java.io.BufferedReader(fileReader);
				String sLine;
				try
				{
					while ((sLine = bufferedReader.readLine()) != null)
					{
						strURL += sLine;
					}
				}
				catch (java.io.IOException e)
				{
					this.ErrorMsg = "讀取ini檔案錯誤:" + e.getMessage();
					return false;
				}
			}
			catch (java.io.FileNotFoundException e)
			{
				this.ErrorMsg = "找不到ini檔案:" + e.getMessage();
				return false;
			}

			// The inner try turns any connection or I/O error into a network message, and finally
			// disconnects on every path. The outer catch handles only a malformed URL from the
			// constructor call.
			java.net.HttpURLConnection conn = null;
			try
			{
				java.net.URL url = new java.net.URL(strURL);

				try
				{
					conn = (java.net.HttpURLConnection) url.openConnection();
					conn.setRequestMethod("POST");
					conn.setDoOutput(true);
					conn.setRequestProperty("Content-Type", "application/x-www-form-urlencoded");
					conn.setRequestProperty("Content-Length", strDATA.Length.ToString());

					java.io.PrintStream ps = new java.io.PrintStream(conn.getOutputStream());
					ps.print(strDATA);
					ps.close();

					java.io.BufferedReader br = new java.io.BufferedReader(new java.io.InputStreamReader(conn.getInputStream()));
					String sLine;
					while ((sLine = br.readLine()) != null)
					{
						sTotalString += sLine;
					}

					br.close();
				}
				catch (java.lang.Exception e)
				{
					this.ErrorMsg = "網路連線錯誤:" + e.getMessage() + "\n請您檢查網路狀態是否正常!";
					return false;
				}
				finally
				{
					if (conn != null)
					{
						conn.disconnect();
					}
				}
			}
			catch (java.net.MalformedURLException e)
			{
				this.ErrorMsg = "URL錯誤:" + e.getMessage();
				return false;
			}

			DocumentBuilderFactory factory = DocumentBuilderFactory.newInstance();
			DocumentBuilder builder;
			try
			{
				// DOCTYPE declarations are refused, so the response cannot declare external
				// entities.
				factory.setFeature("http://apache.org/xml/features/disallow-doctype-decl", true);
				builder = factory.newDocumentBuilder();
			}
			catch (ParserConfigurationException e)
			{
				this.ErrorMsg = "ParserConfigurationException:" + e.getMessage();
				return false;
			}

			org.xml.sax.InputSource inputsource = new org.xml.sax.InputSource(new java.io.StringReader(sTotalString));

			org.w3c.dom.Document dom;
			try
			{
				dom = builder.parse(inputsource);
			}
			catch (java.io.IOException e)
			{
				this.ErrorMsg = "IOException:" + e.getMessage();
				return false;
			}
			catch (org.xml.sax.SAXException e)
			{
				this.ErrorMsg = "SAXException:" + e.getMessage();
				return false;
			}

			// Both ReValue and ReMessage must be present with text content; only the first of each
			// is read.
			String msgNo = dom.getElementsByTagName("ReValue").item(0).getFirstChild().getNodeValue();
			String msgContent = dom.getElementsByTagName("ReMessage").item(0).getFirstChild().getNodeValue();
			// ReValue "0" with ReMessage 0, 2, 3 or 4 is a failure state; ReValue "0" with any
			// other ReMessage falls through to return true.
			if (msgNo.Equals("0"))
			{
				if (msgContent.Equals("0"))
				{
					this.ErrorMsg = "授權證簽屬成功但未存檔:" + msgContent;
					return false;
				}
				else if (msgContent.Equals("2"))
				{
					this.ErrorMsg = "授權證存檔失敗:" + msgContent;
					return false;
				}
				else if (msgContent.Equals("3"))
				{
					this.ErrorMsg = "授權證已自動無效:" + msgContent;
					return false;
				}
				else if (msgContent.Equals("4"))
				{
					this.ErrorMsg = "授權證已停用:" + msgContent;
					return false;
				}
			}
			else if (msgNo.Equals("40020001"))
			{
				this.ErrorMsg = "查詢非IC卡類授權證狀態錯誤:" + msgNo + "，無收到來源上傳資料";
				return false;
			}
			else if (msgNo.Equals("40020002"))
			{
				this.ErrorMsg = "查詢非IC卡類授權證狀態錯誤:" + msgNo + "，無收到Web端憑證資料";
				return false;
			}
			else if (msgNo.Equals("40020003"))
			{
				this.ErrorMsg = "查詢非IC卡類授權證狀態錯誤:" + msgNo + "，無法連接資料庫";
				return false;
			}
			else if (msgNo.Equals("40020004"))
			{
				this.ErrorMsg = "查詢非IC卡類授權證狀態錯誤:" + msgNo + "，於Server端依授權證序號取對應欄位資料失敗";
				return false;
			}
			else if (msgNo.Equals("40020005"))
			{
				this.ErrorMsg = "查詢非IC卡類授權證狀態錯誤:" + msgNo + "，記憶體配置錯誤";
				return false;
			}
			else
			{
				this.ErrorMsg = "查詢非IC卡類授權證狀態錯誤:" + msgNo;
				return false;
			}
			// Reached only when ReValue is "0" and ReMessage is none of the listed failure values.
			return true;
		}
	}
}
