/*
 * Models one extension entry, made up of an object identifier, a critical flag and an octet-string
 * value, and encodes it as a SEQUENCE. Writing leaves the flag out unless it is true. The nested
 * parser matches this by treating the flag as a default-false element, so a non-critical entry is
 * written as two elements and parses back with critical set to false.
 */
using App.Asn1.Time;
using java.io;

namespace App.Certificates.Signed
{
	public class AttributeEntry : java.lang.Object, IEncodable
	{
		public static Asn1Tag DefaultTag;

		private ObjectIdentifier oid;

		private bool critical;

		private OctetString value;

		private static AttributeEntry.X509ExtensionParser parser;

		public static void InitializeStatics()
		{
		}

		public static AttributeEntry.X509ExtensionParser GetParser()
		{
			return parser;
		}

		public virtual ObjectIdentifier GetOid()
		{
			return this.oid;
		}

		public AttributeEntry(ObjectIdentifier oid, bool critical, OctetString value)
		{
			this.oid = oid;
			this.critical = critical;
			this.value = value;
		}

		public virtual OctetString GetValue()
		{
			return this.value;
		}

		public virtual void WriteObjectTo(Asn1Tag tag, OutputStream os)
		{
			ElementList.EnsureInitialized();
			ElementList list = new ElementList();
			list.Add(this.oid);
			// The flag is written only when true, so false stays the encoded default; for example,
			// a non-critical entry encodes as SEQUENCE { oid, value }.
			if (this.critical)
			{
				DerBoolean.EnsureInitialized();
				list.Add(new DerBoolean(true));
			}
			list.Add(this.value);
			list.WriteObjectTo(tag, os);
		}

		public virtual Asn1Tag GetObject()
		{
			return DefaultTag;
		}

		public virtual bool IsCritical()
		{
			return this.critical;
		}

		public virtual void WriteTo(OutputStream os)
		{
			this.WriteObjectTo(DefaultTag, os);
		}

		static AttributeEntry()
		{
			DefaultTag = ElementList.SequenceTag;
			parser = new AttributeEntry.X509ExtensionParser();
		}

		public class X509ExtensionParser : java.lang.Object, IDecoder
		{
			private ElementList.ItemBuilder builder;

			public X509ExtensionParser()
			{
				this.builder = new ElementList.ItemBuilder();
				this.builder.Add(ObjectIdentifier.GetDecoder());
				DerBoolean.BooleanCodec codec = DerBoolean.GetDecoder();
				DerBoolean.EnsureInitialized();
				// The boolean is registered with a default of false, so even when it is absent
				// from the input, index 1 of the parsed list can be cast to DerBoolean in
				// ParseWith.
				this.builder.AddDefault(codec, new DerBoolean(false));
				this.builder.Add(OctetString.GetDecoder());
			}

			public virtual IEncodable ParseWith(Asn1Tag tag, InputStream input)
			{
				ElementList list = (ElementList)this.builder.Parse(tag, input);
				AttributeEntry.InitializeStatics();
				// Element positions follow the order in which the builder registered them: 0 is
				// the identifier, 1 the critical flag and 2 the value.
				return new AttributeEntry((ObjectIdentifier)list.Get(0), ((DerBoolean)list.Get(1)).GetValue(), (OctetString)list.Get(2));
			}

			public virtual bool Matches(Asn1Tag tag)
			{
				return AttributeEntry.DefaultTag.equals(tag);
			}

			public virtual IEncodable Parse(InputStream input)
			{
				return this.ParseWith(AttributeEntry.DefaultTag, input);
			}
		}
	}
}
