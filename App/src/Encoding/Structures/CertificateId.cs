/*
 * Identifies a certificate by a digest algorithm identifier, a hash of the issuer's encoded name,
 * a key hash and a serial number, encoded as a four-element SEQUENCE. Some constructors compute
 * both hashes with MessageDigest, and the certificate-only constructor takes the key hash from a
 * certificate extension. The internal constructor, which the parser uses, takes parts that are
 * already decoded and rejects nulls. Matches recomputes the hashes from a candidate certificate,
 * using the algorithm named by the stored identifier, and compares them byte by byte.
 */
using App.Asn1.Time;
using App.Certificates.Signed;
using App.Certificates.Unsigned;
using App.Security.Algorithms2;
using java.io;
using java.security;

namespace Encoding.Structures
{
	public class CertificateId : java.lang.Object, IEncodable
	{
		/// <summary>
		/// Holds the digest algorithm's OID with no parameters; Matches maps it back to a
		/// DigestAlgorithms value to choose the digest.
		/// </summary>
		private UnsignedCertificate algorithmId;

		private OctetString nameHash;

		private OctetString keyHash;

		/// <summary>
		/// Returned by GetParameters and compared with equals in Matches.
		/// </summary>
		private DerInteger serialNumber;

		internal static Asn1Tag Tag;

		private static CertificateId.CertificateIdParser parser;

		public static void InitializeStatics()
		{
		}

		public static CertificateId.CertificateIdParser GetParser()
		{
			return parser;
		}

		private static void CheckNotNull(object value)
		{
			if (value == null)
			{
				throw new java.lang.IllegalArgumentException();
			}
		}

		/// <summary>
		/// Only the algorithm is null-checked here, because its name selects the MessageDigest. One
		/// digest object hashes both inputs, since digest() resets it after each call. Any
		/// exception while hashing is caught, which can leave nameHash or keyHash null while the
		/// serial is still stored.
		/// </summary>
		internal virtual void Initialize(DigestAlgorithms algorithm, DistinguishedName issuerName, PublicKeyInfo keyInfo, DerInteger serial)
		{
			CheckNotNull(algorithm);
			UnsignedCertificate.InitializeStatics();
			this.algorithmId = new UnsignedCertificate(algorithm.RequireOid(), (IEncodable)null);
			// getInstance is called outside the try, so an unknown algorithm name propagates out
			// of Initialize.
			MessageDigest digest = MessageDigest.getInstance(algorithm.toString());
			try
			{
				ByteArrayOutputStream buffer = new ByteArrayOutputStream();
				// The name is hashed in its full encoded form, exactly as WriteTo produces it.
				issuerName.WriteTo(buffer);
				byte[] hash = digest.digest(buffer.toByteArray());
				OctetString.EnsureInitialized();
				this.nameHash = new OctetString(hash);
				// Only the public key's bytes are hashed, not the whole key-info structure.
				hash = digest.digest(keyInfo.GetPublicKey().GetBytes());
				OctetString.EnsureInitialized();
				this.keyHash = new OctetString(hash);
			}
			catch (System.Exception)
			{
			}
			this.serialNumber = serial;
		}

		public virtual Asn1Tag GetObject()
		{
			return Tag;
		}

		public virtual void WriteObjectTo(Asn1Tag tag, OutputStream os)
		{
			ElementList.EnsureInitialized();
			ElementList list = new ElementList();
			list.Add(this.algorithmId);
			list.Add(this.nameHash);
			list.Add(this.keyHash);
			list.Add(this.serialNumber);
			list.WriteObjectTo(tag, os);
		}

		public virtual UnsignedCertificate GetAlgorithmId()
		{
			return this.algorithmId;
		}

		public virtual OctetString GetKeyHash()
		{
			return this.keyHash;
		}

		public virtual OctetString GetNameHash()
		{
			return this.nameHash;
		}

		public virtual DerInteger GetParameters()
		{
			return this.serialNumber;
		}

		public virtual bool Matches(DerInteger serial, SignedCertificate certificate)
		{
			try
			{
				PublicKeyInfo keyInfo = certificate.GetCertificateInfo().GetPublicKeyInfo();
				// The serial is compared first, so a serial mismatch returns before any hashing is
				// done.
				if (!this.serialNumber.equals(serial))
				{
					return false;
				}
				DigestAlgorithms algorithm = DigestAlgorithms.FromOid(this.algorithmId.GetAlgorithmId());
				MessageDigest digest = MessageDigest.getInstance(algorithm.toString());
				ByteArrayOutputStream buffer = new ByteArrayOutputStream();
				certificate.GetCertificateInfo().GetIssuer().WriteTo(buffer);
				byte[] hash = digest.digest(buffer.toByteArray());
				byte[] expected = this.nameHash.GetContents();
				// The loop runs over the length of the computed hash; if the stored hash is
				// shorter, the resulting index exception is caught below and the method returns
				// false.
				for (int i = 0; i < hash.Length; i++)
				{
					if (expected[i] != hash[i])
					{
						return false;
					}
				}
				hash = digest.digest(keyInfo.GetPublicKey().GetBytes());
				expected = this.keyHash.GetContents();
				for (int i = 0; i < hash.Length; i++)
				{
					if (expected[i] != hash[i])
					{
						return false;
					}
				}
				return true;
			}
			catch (System.Exception)
			{
				// Any failure, such as an unrecognised algorithm or a null field, makes the result
				// false instead of throwing.
				return false;
			}
		}

		public CertificateId(DigestAlgorithms algorithm, DistinguishedName issuerName, PublicKeyInfo keyInfo, DerInteger serial)
		{
			this.Initialize(algorithm, issuerName, keyInfo, serial);
		}

		public CertificateId(DigestAlgorithms algorithm, SignedCertificate certificate, DerInteger serial)
		{
			// Exceptions from reading the certificate or from Initialize are caught here, so the
			// object can be left with some or all of its fields null.
			try
			{
				DistinguishedName issuerName = certificate.GetCertificateInfo().GetIssuer();
				PublicKeyInfo keyInfo = certificate.GetCertificateInfo().GetPublicKeyInfo();
				CheckNotNull(algorithm);
				this.Initialize(algorithm, issuerName, keyInfo, serial);
			}
			catch (System.Exception)
			{
			}
		}

		/// <summary>
		/// The issuer name is hashed with SHA-1, and the key hash is the extension value taken
		/// as-is. If the extension is absent, the exception is caught and keyHash stays null. The
		/// serial comes from the certificate.
		/// </summary>
		public CertificateId(SignedCertificate certificate)
		{
			DistinguishedName issuerName = certificate.GetCertificateInfo().GetIssuer();
			CertificateInfo info = certificate.GetCertificateInfo();
			ObjectIdentifier.EnsureInitialized();
			AttributeEntry extension = info.GetExtension(new ObjectIdentifier("2.5.29.35"));
			try
			{
				UnsignedCertificate.InitializeStatics();
				// The identifier records SHA-1 so that it matches the digest used just below for
				// the issuer name.
				this.algorithmId = new UnsignedCertificate(DigestAlgorithms.Sha1.RequireOid(), (IEncodable)null);
				MessageDigest digest = MessageDigest.getInstance("SHA1");
				ByteArrayOutputStream buffer = new ByteArrayOutputStream();
				issuerName.WriteTo(buffer);
				byte[] hash = digest.digest(buffer.toByteArray());
				OctetString.EnsureInitialized();
				this.nameHash = new OctetString(hash);
				this.keyHash = extension.GetValue();
			}
			catch (System.Exception)
			{
			}
			// This assignment comes after the try, so the serial is stored even when the hashing
			// block fails.
			this.serialNumber = certificate.GetCertificateInfo().GetSerialNumber();
		}

		/// <summary>
		/// The parser uses this constructor; every part must be non-null, otherwise
		/// IllegalArgumentException is thrown.
		/// </summary>
		internal CertificateId(UnsignedCertificate algorithmId, OctetString nameHash, OctetString keyHash, DerInteger serialNumber)
		{
			CheckNotNull(algorithmId);
			this.algorithmId = algorithmId;
			CheckNotNull(nameHash);
			this.nameHash = nameHash;
			CheckNotNull(keyHash);
			this.keyHash = keyHash;
			CheckNotNull(serialNumber);
			this.serialNumber = serialNumber;
		}

		public virtual void WriteTo(OutputStream os)
		{
			this.WriteObjectTo(this.GetObject(), os);
		}

		static CertificateId()
		{
			Tag = ElementList.SequenceTag;
			parser = new CertificateId.CertificateIdParser();
		}

		public class CertificateIdParser : java.lang.Object, IDecoder
		{
			private ElementList.ItemBuilder builder;

			public CertificateIdParser()
			{
				this.builder = new ElementList.ItemBuilder();
				this.builder.Add(UnsignedCertificate.GetReader());
				this.builder.Add(OctetString.GetDecoder());
				this.builder.Add(OctetString.GetDecoder());
				this.builder.Add(DerInteger.GetDecoder());
			}

			public virtual IEncodable ParseWith(Asn1Tag tag, InputStream input)
			{
				ElementList list = (ElementList)this.builder.Parse(tag, input);
				// The builder registers four required entries, so a decoded SEQUENCE must yield
				// exactly four elements, in the order algorithm, name hash, key hash, serial.
				global::a.a.a.a.Checks.IsTrue(list.Size() == 4);
				CertificateId.InitializeStatics();
				return new CertificateId((UnsignedCertificate)list.Get(0), (OctetString)list.Get(1), (OctetString)list.Get(2), (DerInteger)list.Get(3));
			}

			public virtual bool Matches(Asn1Tag tag)
			{
				return CertificateId.Tag.equals(tag);
			}

			public virtual IEncodable Parse(InputStream input)
			{
				return this.ParseWith(CertificateId.Tag, input);
			}
		}
	}
}
