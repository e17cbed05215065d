/*
 * Maps cipher names to object identifiers and builds algorithm identifiers from them. getOID turns
 * a name and key size into an OID. getAlgorithmIdentifier wraps that OID in an
 * UnsignedCertificate, adding a random parameter block for CBC names. Instances wrap a signature
 * or key-wrap entry chosen by name, and three shared instances are built once in the static
 * constructor.
 */
namespace tw.com.zalvatro
{
	using System;
	using System.Runtime.CompilerServices;
	using App.Asn1.Time;
	using App.Certificates.Unsigned;
	using App.Security.Algorithms2;
	using IKVM.Attributes;
	using java.security;

	public class Algorithms : java.lang.Object
	{
		/// <summary>
		/// Holds a SignatureAlgorithm for the SHA1withRSA and MD5withRSA names and a
		/// KeyWrapAlgorithm for RSA; each getter below downcasts it, so a getter only fits
		/// instances built from the matching names.
		/// </summary>
		private readonly AlgorithmEntry algorithm;
		public static Algorithms SHA1withRSA;
		public static Algorithms MD5withRSA;
		public static Algorithms RSA;

		/// <summary>
		/// Has no body; calling it makes the runtime run the static constructor before any static
		/// field is read.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void InitStaticAlgorithms()
		{
		}

		/// <throws>  NoSuchAlgorithmException </throws>
		[MethodImpl(MethodImplOptions.NoInlining), Throws(new string[] { "java.security.NoSuchAlgorithmException" })]
		public static ObjectIdentifier getOID(string str, int i)
		{
			// Prefixes are matched case-sensitively, and ECB is chosen when the text contains it
			// anywhere, else CBC. An AES ECB name with an unmapped size falls into the CBC switch,
			// which has the same sizes, and so reaches the throw. Example: ("AES/CBC", 192) gives
			// Aes192Cbc, while ("AES", 100) throws "No OID mapping to AES,100".
			if (str.StartsWith("AES", StringComparison.Ordinal))
			{
				if (str.IndexOf("ECB", StringComparison.Ordinal) != -1)
				{
					switch (i)
					{
						case 128:
							return OidRegistry.Aes128Ecb.RequireOid();
						case 192:
							return OidRegistry.Aes192Ecb.RequireOid();
						case 256:
							return OidRegistry.Aes256Ecb.RequireOid();
					}
				}
				switch (i)
				{
					case 128:
						return OidRegistry.Aes128Cbc.RequireOid();
					case 192:
						return OidRegistry.Aes192Cbc.RequireOid();
					case 256:
						return OidRegistry.Aes256Cbc.RequireOid();
				}
			}
			else
			{
				// DES3 and DESede are tested before plain DES because "DES" is also a prefix of
				// "DESede"; the key size is ignored for every DES name.
				if (str.StartsWith("DES3", StringComparison.Ordinal) || str.StartsWith("DESede", StringComparison.Ordinal))
				{
					if (str.IndexOf("ECB", StringComparison.Ordinal) != -1)
					{
						return OidRegistry.DesEdeEcb.RequireOid();
					}
					return OidRegistry.DesEdeCbc.RequireOid();
				}
				if (str.StartsWith("DES", StringComparison.Ordinal))
				{
					if (str.IndexOf("ECB", StringComparison.Ordinal) != -1)
					{
						return OidRegistry.DesEcb.RequireOid();
					}
					return OidRegistry.DesCbc.RequireOid();
				}
			}

			string text = new java.lang.StringBuffer().append("No OID mapping to ").append(str).append(",").append(i).toString();
			throw new NoSuchAlgorithmException(text);
		}

		/// <throws>  NoSuchAlgorithmException </throws>
		[MethodImpl(MethodImplOptions.NoInlining), Throws(new string[] { "java.security.NoSuchAlgorithmException" })]
		public Algorithms(string str)
		{
			// Matching ignores case, so "sha1withrsa" also matches; any other name throws.
			if (java.lang.String.instancehelper_compareToIgnoreCase(str, "SHA1withRSA") == 0)
			{
				this.algorithm = SignatureAlgorithm.Sha1WithRsa;
				return;
			}
			if (java.lang.String.instancehelper_compareToIgnoreCase(str, "MD5withRSA") == 0)
			{
				this.algorithm = SignatureAlgorithm.Md5WithRsa;
				return;
			}
			if (java.lang.String.instancehelper_compareToIgnoreCase(str, "RSA") == 0)
			{
				this.algorithm = KeyWrapAlgorithm.Rsa;
				return;
			}

			string text = new java.lang.StringBuffer().append("No such algorithm ").append(str).toString();
			throw new NoSuchAlgorithmException(text);
		}

		protected internal virtual SignatureAlgorithm getSigAlgorithm()
		{
			return (SignatureAlgorithm)this.algorithm;
		}

		protected internal virtual KeyWrapAlgorithm getKeyWrapAlgorithm()
		{
			return (KeyWrapAlgorithm)this.algorithm;
		}

		/// <throws>  NoSuchAlgorithmException </throws>
		[MethodImpl(MethodImplOptions.NoInlining), Throws(new string[] { "java.security.NoSuchAlgorithmException" })]
		public static UnsignedCertificate getAlgorithmIdentifier(string str, int i)
		{
			// Names without CBC, and any RC2 name, get an identifier holding only the OID, while
			// CBC names also get a random octet string; both paths go through getOID, so an
			// unmapped name throws there.
			if (str.IndexOf("CBC", StringComparison.Ordinal) == -1 || str.StartsWith("RC2", StringComparison.Ordinal))
			{
				UnsignedCertificate.InitializeStatics();
				return new UnsignedCertificate(Algorithms.getOID(str, i));
			}
			SecureRandom random = new SecureRandom();
			byte[] array;
			// DES, DES3 and DESede names all start with DES, so all of them get an 8-byte block.
			if (str.StartsWith("DES", StringComparison.Ordinal))
			{
				array = new byte[8];
			}
			else
			{
				// For AES the random block is the 16-byte block size for every key size.
				array = new byte[16];
			}
			random.nextBytes(array);
			UnsignedCertificate.InitializeStatics();
			ObjectIdentifier oid = Algorithms.getOID(str, i);
			OctetString.EnsureInitialized();
			return new UnsignedCertificate(oid, new OctetString(array));
		}

		static Algorithms()
		{
			try
			{
				// If any of the three constructions throws, all three fields end up null, not just
				// the failing one.
				Algorithms.SHA1withRSA = new Algorithms("SHA1withRSA");
				Algorithms.MD5withRSA = new Algorithms("MD5withRSA");
				Algorithms.RSA = new Algorithms("RSA");
			}
			catch (Exception)
			{
				Algorithms.SHA1withRSA = null;
				Algorithms.MD5withRSA = null;
				Algorithms.RSA = null;
			}
		}
	}
}
