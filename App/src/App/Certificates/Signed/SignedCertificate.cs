/*
 * Builds, writes, parses and checks a signed certificate made of three elements in a fixed order:
 * the certificate info, an algorithm identifier and a bit string holding the signature. The
 * signing constructor encodes the info once, signs those bytes and keeps them, while the reader
 * keeps the info bytes exactly as read. VerifySignature hashes the stored bytes with the algorithm
 * named by the info's own signature algorithm OID, and Verify supplies the certificate's subject
 * key. Write emits the element list under the static sequence tag, which is also the only tag
 * SignedReader matches.
 */
using System;

namespace App.Certificates.Signed
{
	public class SignedCertificate : global::java.lang.Object, global::App.Asn1.Time.IEncodable
	{
		private static global::App.Asn1.Time.Asn1Tag tag;
		private global::App.Certificates.Signed.CertificateInfo certificateInfo;
		/// <summary>
		/// The encoded info that the signature covers; the three constructors that take an info set
		/// it, and VerifySignature only recomputes it when it is null, so it must stay in step with
		/// certificateInfo.
		/// </summary>
		private byte[] encodedInfo;
		private global::App.Certificates.Unsigned.UnsignedCertificate signatureAlgorithmId;
		private byte[] signature;
		/// <summary>
		/// Holds the info, the algorithm identifier and the signature bit string in that order;
		/// SignedReader reads the same positions 0, 1 and 2.
		/// </summary>
		internal global::App.Asn1.Time.ElementList Elements;
		private static SignedCertificate.SignedReader reader;
		public static void InitializeSignedStatics()
		{
		}
		public static SignedCertificate.SignedReader GetReader()
		{
			return SignedCertificate.reader;
		}
		public virtual global::App.Certificates.Signed.CertificateInfo GetCertificateInfo()
		{
			return this.certificateInfo;
		}
		public virtual void VerifySignature(global::java.security.PublicKey pk)
		{
			// The algorithm comes from the info's signature algorithm OID, not from
			// signatureAlgorithmId. FromOid throws NoSuchAlgorithmException for an OID not in its
			// registry, and toString gives the provider name, e.g. SHA1withRSA.
			global::java.security.Signature verifier = global::java.security.Signature.getInstance(global::App.Security.Algorithms2.SignatureAlgorithm.FromOid(this.certificateInfo.GetSignatureAlgorithm().GetAlgorithmId()).toString());
			verifier.initVerify(pk);
			// Encodes the info only if no bytes were stored; certificates built by the reader keep
			// their input bytes, so they are not re-encoded here.
			if (this.encodedInfo == null)
			{
				this.encodedInfo = global::App.Asn1.Time.StreamHelper.ToByteArray(this.certificateInfo);
			}
			verifier.update(this.encodedInfo);
			// verify reports a mismatch by returning false rather than throwing, so the false
			// result is turned into a SignatureException here.
			if (!verifier.verify(this.signature))
			{
				string e = "Invalid Signature";
				throw new global::java.security.SignatureException(e);
			}
		}
		public virtual void Write(global::App.Asn1.Time.Asn1Tag encoding, global::java.io.OutputStream os)
		{
			this.Elements.Write(encoding, os);
		}
		/// <summary>
		/// Checks the signature against the key inside the certificate itself, so it only passes
		/// for a certificate signed with its own subject key. A key spec that cannot become a key
		/// is rethrown as InvalidKeyException, with the cause kept.
		/// </summary>
		public virtual void Verify()
		{
			try
			{
				this.VerifySignature(this.certificateInfo.GetSubjectPublicKeyInfo().ToPublicKey());
			}
			catch (global::java.security.spec.InvalidKeySpecException keySpecException)
			{
				throw new global::java.security.InvalidKeyException("Invalid public key", keySpecException);
			}
		}
		public SignedCertificate(global::App.Certificates.Signed.CertificateInfo info, global::java.security.PrivateKey pk, global::App.Security.Algorithms2.SignatureAlgorithm algorithm)
		{
			// A null key fails this test and falls through to the InvalidKeyException at the end.
			if (pk is global::java.security.PrivateKey)
			{
				global::java.security.PrivateKey sk = (global::java.security.PrivateKey)pk;
				// Entries of the RSA family get an identifier with an explicit NULL parameter, and
				// any other family gets the OID alone. This includes Rsa itself, whose parent is
				// itself. For Sha1WithRsa the parent is Rsa, so the two-element form is used.
				if ((object)algorithm.GetParentEntry() == (object)global::App.Security.Algorithms2.SignatureAlgorithm.Rsa)
				{
					global::App.Certificates.Unsigned.UnsignedCertificate.InitializeStatics();
					this.signatureAlgorithmId = new global::App.Certificates.Unsigned.UnsignedCertificate(algorithm.RequireOid(), null);
				}
				else
				{
					global::App.Certificates.Unsigned.UnsignedCertificate.InitializeStatics();
					this.signatureAlgorithmId = new global::App.Certificates.Unsigned.UnsignedCertificate(algorithm.RequireOid());
				}
				this.certificateInfo = info;
				// Encoding once and signing exactly these bytes keeps the stored bytes identical
				// to what VerifySignature later hashes.
				this.encodedInfo = global::App.Asn1.Time.StreamHelper.ToByteArray(info);
				global::java.security.Signature signer = global::java.security.Signature.getInstance(algorithm.toString());
				signer.initSign(sk);
				signer.update(this.encodedInfo);
				this.signature = signer.sign();
				global::App.Asn1.Time.ElementList.EnsureInitialized();
				// Element order must match SignedReader, which reads the info at 0, the identifier
				// at 1 and the signature at 2.
				this.Elements = new global::App.Asn1.Time.ElementList();
				((global::App.Asn1.Time.ElementCollection)this.Elements).Add(info);
				((global::App.Asn1.Time.ElementCollection)this.Elements).Add(this.signatureAlgorithmId);
				global::App.Asn1.Time.ElementList list = this.Elements;

				global::App.Asn1.Time.BitStringValue.EnsureInitialized();
				((global::App.Asn1.Time.ElementCollection)list).Add(new global::App.Asn1.Time.BitStringValue(this.signature, 0));
				return;
			}
			string missing = "Private Key is does not belong to this provider";
			throw new global::java.security.InvalidKeyException(missing);
		}
		public virtual void Write(global::java.io.OutputStream os)
		{
			this.Write(SignedCertificate.tag, os);
		}
		private SignedCertificate()
		{
		}
		/// <summary>
		/// Wraps a signature computed elsewhere without checking it. The identifier is built by the
		/// same RSA/non-RSA rule as in the signing constructor.
		/// </summary>
		public SignedCertificate(global::App.Certificates.Signed.CertificateInfo info, global::App.Security.Algorithms2.SignatureAlgorithm algorithm, byte[] barr)
		{
			this.certificateInfo = info;
			this.encodedInfo = global::App.Asn1.Time.StreamHelper.ToByteArray(info);
			if ((object)algorithm.GetParentEntry() == (object)global::App.Security.Algorithms2.SignatureAlgorithm.Rsa)
			{
				global::App.Certificates.Unsigned.UnsignedCertificate.InitializeStatics();
				this.signatureAlgorithmId = new global::App.Certificates.Unsigned.UnsignedCertificate(algorithm.RequireOid(), null);
			}
			else
			{
				global::App.Certificates.Unsigned.UnsignedCertificate.InitializeStatics();
				this.signatureAlgorithmId = new global::App.Certificates.Unsigned.UnsignedCertificate(algorithm.RequireOid());
			}
			this.signature = barr;
			global::App.Asn1.Time.ElementList.EnsureInitialized();
			this.Elements = new global::App.Asn1.Time.ElementList();
			((global::App.Asn1.Time.ElementCollection)this.Elements).Add(info);
			((global::App.Asn1.Time.ElementCollection)this.Elements).Add(this.signatureAlgorithmId);
			global::App.Asn1.Time.ElementList list = this.Elements;

			global::App.Asn1.Time.BitStringValue.EnsureInitialized();
			((global::App.Asn1.Time.ElementCollection)list).Add(new global::App.Asn1.Time.BitStringValue(barr, 0));
		}
		/// <summary>
		/// SignedReader uses this constructor. It keeps the info's raw input bytes so that
		/// verification hashes exactly what was read rather than a re-encoding, and it stores the
		/// decoded identifier as is.
		/// </summary>
		internal SignedCertificate(global::App.Certificates.Signed.CertificateInfo info, byte[] encoded, global::App.Certificates.Unsigned.UnsignedCertificate algorithmId, byte[] signatureBytes)
		{
			this.certificateInfo = info;
			this.encodedInfo = encoded;
			this.signatureAlgorithmId = algorithmId;
			this.signature = signatureBytes;
			global::App.Asn1.Time.ElementList.EnsureInitialized();
			this.Elements = new global::App.Asn1.Time.ElementList();
			((global::App.Asn1.Time.ElementCollection)this.Elements).Add(info);
			((global::App.Asn1.Time.ElementCollection)this.Elements).Add(algorithmId);
			global::App.Asn1.Time.ElementList list = this.Elements;

			global::App.Asn1.Time.BitStringValue.EnsureInitialized();
			((global::App.Asn1.Time.ElementCollection)list).Add(new global::App.Asn1.Time.BitStringValue(signatureBytes, 0));
		}
		public virtual global::App.Asn1.Time.Asn1Tag GetEncoding()
		{
			return SignedCertificate.tag;
		}
		/// <summary>
		/// Command-line demo. It reads a certificate, prints and verifies it, and writes its info
		/// to certinfo.der. It then reuses that info with a fresh RSA key pair, the next serial
		/// number and one name as both subject and issuer. It signs the result with the new private
		/// key, writes it to gencert.der and verifies it.
		/// </summary>
		public static void Main(string[] strarr)
		{
			try
			{
				// Accepts one or two arguments; otherwise it prints usage and exits with status 0.
				if (strarr.Length > 2 || strarr.Length < 1)
				{
					global::java.lang.System.@out.println("Usage: Certificate <dbdir> [<certfile>]");
					global::java.lang.System.exit(0);
				}
				global::java.io.BufferedInputStream input = new global::java.io.BufferedInputStream(new global::java.io.FileInputStream(strarr[1]));
				SignedCertificate certificate = (SignedCertificate)SignedCertificate.GetReader().Read(input);
				global::App.Certificates.Signed.CertificateInfo info = certificate.GetCertificateInfo();
				info.Print(global::java.lang.System.@out);
				certificate.Verify();
				global::java.lang.System.@out.println("verified");
				global::java.io.FileOutputStream output = new global::java.io.FileOutputStream("certinfo.der");
				info.Write(output);
				output.close();
				global::java.security.KeyPairGenerator keyPairGenerator = global::java.security.KeyPairGenerator.getInstance(global::App.Security.Algorithms2.StandardNames.Rsa.toString());
				keyPairGenerator.initialize(512);
				global::java.lang.System.@out.println("Generating a new key pair...");
				global::java.security.KeyPair keyPair = keyPairGenerator.genKeyPair();
				global::java.lang.System.@out.println("Generated key pair");
				info.SetSubjectPublicKey(keyPair.getPublic());
				// The serial number is bumped by one through an int, e.g. 41 becomes 42.
				int n = info.GetSerialNumber().intValue() + 1;

				global::App.Asn1.Time.DerInteger.EnsureInitialized();
				info.SetSerialNumber(new global::App.Asn1.Time.DerInteger((long)n));
				global::App.Certificates.Unsigned.DistinguishedName.EnsureInitialized();
				global::App.Certificates.Unsigned.DistinguishedName name = new global::App.Certificates.Unsigned.DistinguishedName();

				name.SetCommonName("Straßenverkäufer 'R' Us");
				name.SetCountry("US");
				name.SetOrganization("Some Corporation");
				name.SetOrganizationalUnit("some org unit?");
				name.SetLocality("Silicon Valley");
				name.SetState("California");
				// Subject and issuer share one name, so the new certificate names itself as its
				// issuer.
				info.SetSubject(name);
				info.SetIssuer(name);
				global::java.util.Calendar instance = global::java.util.Calendar.getInstance();
				instance.set(1997, 3, 1);
				info.SetNotBefore(instance.getTime());
				instance.set(2010, 3, 1);
				info.SetNotAfter(instance.getTime());
				global::java.lang.System.@out.println("About to create a new cert...");
				SignedCertificate newCertificate = new SignedCertificate(info, keyPair.getPrivate(), global::App.Security.Algorithms2.SignatureAlgorithm.Sha1WithRsa);
				global::java.lang.System.@out.println("Created new cert");
				output = new global::java.io.FileOutputStream("gencert.der");
				newCertificate.Write(output);
				output.close();
				// Verify uses the subject key set above, which is the public half of the pair that
				// just signed.
				newCertificate.Verify();
				global::java.lang.System.@out.println("Cert verifies!");
			}
			catch (global::System.Exception caught)
			{
				// IKVM maps the caught .NET exception to its Java form. A java.lang.Exception gets
				// its stack trace printed, and anything else is rethrown unchanged.
				global::java.lang.Exception exception = global::ikvm.runtime.Util.mapException(caught) as global::java.lang.Exception;
				if (exception == null)
				{
					throw;
				}
				global::java.lang.Throwable.instancehelper_printStackTrace(exception);
			}
		}
		/// <summary>
		/// The tag is the element list's sequence tag and is shared by Write, GetEncoding and the
		/// reader's Matches; GetReader always hands out the single reader created here.
		/// </summary>
		static SignedCertificate()
		{
			SignedCertificate.tag = global::App.Asn1.Time.ElementList.SequenceTag;
			SignedCertificate.reader = new SignedCertificate.SignedReader();
		}
		internal static global::App.Asn1.Time.Asn1Tag GetEmptyEncoding()
		{
			return SignedCertificate.tag;
		}
		public class SignedReader : global::java.lang.Object, global::App.Asn1.Time.IDecoder
		{
			private global::App.Asn1.Time.ElementList.ItemBuilder builder;
			public virtual global::App.Asn1.Time.IEncodable Read(global::java.io.InputStream @is)
			{
				return this.Read(SignedCertificate.GetEmptyEncoding(), @is);
			}
			public SignedReader()
			{
				// Decoders are registered in element order: info body, algorithm identifier,
				// signature bit string.
				this.builder = new global::App.Asn1.Time.ElementList.ItemBuilder();
				this.builder.AddDecoder(new global::App.Asn1.Time.CertificateBody.CertificateBodyDecoder());
				this.builder.AddDecoder(global::App.Certificates.Unsigned.UnsignedCertificate.GetReader());
				this.builder.AddDecoder(global::App.Asn1.Time.BitStringValue.GetDecoder());
			}
			public virtual global::App.Asn1.Time.IEncodable Read(global::App.Asn1.Time.Asn1Tag encoding, global::java.io.InputStream @is)
			{
				global::App.Asn1.Time.ElementList list = (global::App.Asn1.Time.ElementList)this.builder.Read(encoding, @is);
				global::App.Asn1.Time.CertificateBody body = (global::App.Asn1.Time.CertificateBody)((global::App.Asn1.Time.ElementCollection)list).Get(0);
				// The raw bytes are taken before decoding, so the signature can later be checked
				// over the exact input bytes.
				byte[] encoded = body.GetRawBytes();
				global::App.Certificates.Signed.CertificateInfo info = (global::App.Certificates.Signed.CertificateInfo)(object)body.Decode(global::App.Certificates.Signed.CertificateInfo.GetReader());
				global::App.Asn1.Time.BitStringValue bits = (global::App.Asn1.Time.BitStringValue)((global::App.Asn1.Time.ElementCollection)list).Get(2);
				// A signature must fill whole bytes, so a bit string with any unused bits is
				// rejected with Asn1Exception.
				if (bits.GetUnusedBits() != 0)
				{
					string input = "signature does not fall into an integral number of bytes";
					throw new global::App.Asn1.Time.Asn1Exception(input);
				}
				byte[] signatureBytes = bits.GetBytes();
				SignedCertificate.InitializeSignedStatics();
				global::App.Certificates.Unsigned.UnsignedCertificate algorithmId = (global::App.Certificates.Unsigned.UnsignedCertificate)((global::App.Asn1.Time.ElementCollection)list).Get(1);

				return new SignedCertificate(info, encoded, algorithmId, signatureBytes);
			}
			public virtual bool Matches(global::App.Asn1.Time.Asn1Tag encoding)
			{
				// Claims only input tagged with the sequence tag.
				return SignedCertificate.GetEmptyEncoding().equals(encoding);
			}
		}
	}
}
