/*
 * Registry of signature algorithms keyed by OID: each constructed entry puts itself into a shared
 * Hashtable, and FromOid looks it up again, throwing NoSuchAlgorithmException for an unknown OID.
 * Each entry records a parent family and a digest; root entries are their own parent and have no
 * digest.
 */
namespace App.Security.Algorithms2
{
	public class SignatureAlgorithm : global::App.Security.Algorithms2.AlgorithmEntry
	{
		public static global::App.Security.Algorithms2.SignatureAlgorithm Rsa;
		private global::App.Security.Algorithms2.SignatureAlgorithm parent;
		private global::App.Security.Algorithms2.DigestAlgorithms digest;
		/// <summary>
		/// Only the constructor fills this table, and a later entry with an equal OID would replace
		/// the earlier one.
		/// </summary>
		private static global::java.util.Hashtable registry;
		public static global::App.Security.Algorithms2.SignatureAlgorithm Dsa;
		public static global::App.Security.Algorithms2.SignatureAlgorithm Md2WithRsa;
		public static global::App.Security.Algorithms2.SignatureAlgorithm Md5WithRsa;
		public static global::App.Security.Algorithms2.SignatureAlgorithm Sha1WithRsa;
		public static global::App.Security.Algorithms2.SignatureAlgorithm Sha1WithDsa;
		public static void InitializeAlgorithms()
		{
		}
		public static global::App.Security.Algorithms2.SignatureAlgorithm FromOid(global::App.Asn1.Time.ObjectIdentifier oid)
		{
			object obj = global::App.Security.Algorithms2.SignatureAlgorithm.registry.get(oid);
			if (obj == null)
			{
				throw new global::java.security.NoSuchAlgorithmException();
			}
			return (global::App.Security.Algorithms2.SignatureAlgorithm)obj;
		}
		public virtual global::App.Security.Algorithms2.SignatureAlgorithm GetParent()
		{
			return this.parent;
		}
		public virtual global::App.Security.Algorithms2.AlgorithmEntry GetParentEntry()
		{
			return this.parent;
		}
		protected internal SignatureAlgorithm(int id, string name, global::App.Security.Algorithms2.SignatureAlgorithm parent, global::App.Security.Algorithms2.DigestAlgorithms digest, global::App.Asn1.Time.ObjectIdentifier oid) : base(id, name, oid)
		{
			// A null parent makes the entry its own parent. So GetParentEntry on Rsa returns Rsa,
			// and the RSA-family check in SignedCertificate also holds for Rsa itself.
			if (parent == null)
			{
				this.parent = this;
			}
			else
			{
				this.parent = parent;
			}
			this.digest = digest;
			global::App.Security.Algorithms2.SignatureAlgorithm.registry.put(oid, this);
		}
		public virtual global::App.Security.Algorithms2.DigestAlgorithms GetDigest()
		{
			// Root entries such as Rsa and Dsa have a null digest, so asking them for one throws
			// NoSuchAlgorithmException.
			if (this.digest == null)
			{
				throw new global::java.security.NoSuchAlgorithmException();
			}
			return this.digest;
		}
		static SignatureAlgorithm()
		{
			global::App.Security.Algorithms2.AlgorithmEntry.InitializeConstants();
			// The registry must exist before the first constructor runs, because each constructor
			// writes to it. Rsa and Dsa are built before the entries that name them as parent.
			global::App.Security.Algorithms2.SignatureAlgorithm.registry = new global::java.util.Hashtable();
			global::App.Security.Algorithms2.SignatureAlgorithm.Rsa = new global::App.Security.Algorithms2.SignatureAlgorithm(4, "RSA", null, null, global::App.Asn1.Time.ObjectIdentifier.RsaPkcs1.AppendArc(1L));
			global::App.Security.Algorithms2.SignatureAlgorithm.Dsa = new global::App.Security.Algorithms2.SignatureAlgorithm(7, "DSA", null, null, global::App.Security.Algorithms2.AlgorithmEntry.DsaOid.AppendArc(1L));
			// Each combined entry extends its family's base OID by one more arc and registers
			// under that derived OID.
			global::App.Security.Algorithms2.SignatureAlgorithm.Md2WithRsa = new global::App.Security.Algorithms2.SignatureAlgorithm(0, "MD2withRSA", global::App.Security.Algorithms2.SignatureAlgorithm.Rsa, global::App.Security.Algorithms2.DigestAlgorithms.Md2, global::App.Asn1.Time.ObjectIdentifier.RsaPkcs1.AppendArc(2L));
			global::App.Security.Algorithms2.SignatureAlgorithm.Md5WithRsa = new global::App.Security.Algorithms2.SignatureAlgorithm(1, "MD5withRSA", global::App.Security.Algorithms2.SignatureAlgorithm.Rsa, global::App.Security.Algorithms2.DigestAlgorithms.Md5, global::App.Asn1.Time.ObjectIdentifier.RsaPkcs1.AppendArc(4L));
			global::App.Security.Algorithms2.SignatureAlgorithm.Sha1WithRsa = new global::App.Security.Algorithms2.SignatureAlgorithm(2, "SHA1withRSA", global::App.Security.Algorithms2.SignatureAlgorithm.Rsa, global::App.Security.Algorithms2.DigestAlgorithms.Sha1, global::App.Asn1.Time.ObjectIdentifier.RsaPkcs1.AppendArc(5L));
			global::App.Security.Algorithms2.SignatureAlgorithm.Sha1WithDsa = new global::App.Security.Algorithms2.SignatureAlgorithm(3, "SHA1withDSA", global::App.Security.Algorithms2.SignatureAlgorithm.Dsa, global::App.Security.Algorithms2.DigestAlgorithms.Sha1, global::App.Security.Algorithms2.AlgorithmEntry.DsaOid.AppendArc(3L));
		}
	}
}
