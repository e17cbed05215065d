/*
 * Represents an algorithm identifier: an OID, optionally followed by one parameter element,
 * written as a sequence under DefaultEncoding. The two-argument constructor always writes a second
 * element and uses a NULL value when none is given, while the one-argument constructor writes the
 * OID alone. The nested Reader picks the constructor by how many elements it decoded.
 */
using System;
namespace App.Certificates.Unsigned
{
	public class UnsignedCertificate : global::java.lang.Object, global::App.Asn1.Time.IEncodable
	{
		public static global::App.Asn1.Time.Asn1Tag DefaultEncoding;
		/// <summary>
		/// Holds only a parameter the caller supplied. A NULL filled in by the constructor is
		/// written but not stored here, so GetOptionalElement returns null in that case.
		/// </summary>
		private global::App.Asn1.Time.IEncodable optionalElement;
		private global::App.Asn1.Time.ElementList elements;
		private global::App.Asn1.Time.ObjectIdentifier algorithmId;
		private static UnsignedCertificate.Reader reader;
		public static void InitializeStatics()
		{
		}
		public virtual global::App.Asn1.Time.ObjectIdentifier GetAlgorithmId()
		{
			return this.algorithmId;
		}
		public UnsignedCertificate(global::App.Asn1.Time.ObjectIdentifier algorithmId, global::App.Asn1.Time.IEncodable optionalElement)
		{
			this.optionalElement = null;
			global::App.Asn1.Time.ElementList.EnsureInitialized();
			this.elements = new global::App.Asn1.Time.ElementList();
			this.algorithmId = algorithmId;
			((global::App.Asn1.Time.ElementCollection)this.elements).Add(algorithmId);
			this.optionalElement = optionalElement;
			// With no parameter a NullValue is still appended, so the sequence has two elements,
			// e.g. (oid, NULL).
			if (optionalElement != null)
			{
				((global::App.Asn1.Time.ElementCollection)this.elements).Add(optionalElement);
				return;
			}
			global::App.Asn1.Time.ElementList list = this.elements;
			global::App.Asn1.Time.NullValue.EnsureInitialized();
			((global::App.Asn1.Time.ElementCollection)list).Add(new global::App.Asn1.Time.NullValue());
		}
		/// <summary>
		/// Produces a one-element sequence that holds just the OID.
		/// </summary>
		public UnsignedCertificate(global::App.Asn1.Time.ObjectIdentifier algorithmId)
		{
			this.optionalElement = null;
			global::App.Asn1.Time.ElementList.EnsureInitialized();
			this.elements = new global::App.Asn1.Time.ElementList();
			this.algorithmId = algorithmId;
			((global::App.Asn1.Time.ElementCollection)this.elements).Add(algorithmId);
		}
		public static UnsignedCertificate.Reader GetReader()
		{
			return UnsignedCertificate.reader;
		}
		public virtual void Write(global::App.Asn1.Time.Asn1Tag tag, global::java.io.OutputStream os)
		{
			this.elements.Write(tag, os);
		}
		public virtual global::App.Asn1.Time.Asn1Tag GetEncoding()
		{
			return UnsignedCertificate.DefaultEncoding;
		}
		public virtual global::App.Asn1.Time.IEncodable GetOptionalElement()
		{
			return this.optionalElement;
		}
		public virtual void Write(global::java.io.OutputStream os)
		{
			this.Write(UnsignedCertificate.DefaultEncoding, os);
		}
		static UnsignedCertificate()
		{
			UnsignedCertificate.DefaultEncoding = global::App.Asn1.Time.ElementList.SequenceTag;
			UnsignedCertificate.reader = new UnsignedCertificate.Reader();
		}
		public class Reader : global::java.lang.Object, global::App.Asn1.Time.IDecoder
		{
			public Reader()
			{
			}
			public virtual global::App.Asn1.Time.IEncodable Read(global::App.Asn1.Time.Asn1Tag tag, global::java.io.InputStream @is)
			{
				global::App.Asn1.Time.ElementList.ItemBuilder builder = new global::App.Asn1.Time.ElementList.ItemBuilder();
				builder.AddDecoder(new global::App.Asn1.Time.ObjectIdentifier.ObjectIdentifierDecoder());
				// The second element is optional and goes through the certificate-body decoder, so
				// any parameter, NULL included, comes back in whatever form that decoder yields.
				builder.AddOptionalDecoder(new global::App.Asn1.Time.CertificateBody.CertificateBodyDecoder());
				global::App.Asn1.Time.ElementList list = (global::App.Asn1.Time.ElementList)builder.Read(tag, @is);
				global::App.Common.Checks.Assert(list.Size() == 1 || list.Size() == 2);
				UnsignedCertificate.InitializeStatics();
				global::App.Asn1.Time.ObjectIdentifier algorithmId = (global::App.Asn1.Time.ObjectIdentifier)((global::App.Asn1.Time.ElementCollection)list).Get(0);
				// One element maps to the OID-only constructor, so a decoded identifier re-encodes
				// with the same element count it was read with.
				if (list.Size() == 1)
				{
					return new UnsignedCertificate(algorithmId);
				}
				global::App.Asn1.Time.IEncodable optionalElement = ((global::App.Asn1.Time.ElementCollection)list).Get(1);

				return new UnsignedCertificate(algorithmId, optionalElement);
			}
			public virtual bool Matches(global::App.Asn1.Time.Asn1Tag tag)
			{
				// Claims only input tagged with DefaultEncoding, the sequence tag.
				return UnsignedCertificate.DefaultEncoding.equals(tag);
			}
			public virtual global::App.Asn1.Time.IEncodable Read(global::java.io.InputStream @is)
			{
				return this.Read(UnsignedCertificate.DefaultEncoding, @is);
			}
		}
	}
}
