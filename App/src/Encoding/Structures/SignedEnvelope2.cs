/*
 * Pairs a required CertificateId with an optional list of entries and encodes them as a SEQUENCE.
 * The second element, when present, is wrapped under context tag [0]. The parser mirrors this
 * layout: it reads the identifier with CertificateId's parser and an optional [0]-labelled list of
 * AttributeEntry items, then removes the label to rebuild the envelope.
 */
using App.Asn1.Time;
using App.Certificates.Signed;
using java.io;

namespace Encoding.Structures
{
	public class SignedEnvelope2 : java.lang.Object, IEncodable
	{
		private CertificateId certificateId;

		/// <summary>
		/// May be null, in which case the [0] element is left out of the output.
		/// </summary>
		private ElementList content;

		internal static Asn1Tag ContentTag;

		private static SignedEnvelope2.EnvelopeParser parser;

		public static void InitializeStatics()
		{
		}

		private static void CheckNotNull(object value)
		{
			if (value == null)
			{
				throw new java.lang.IllegalArgumentException();
			}
		}

		public virtual Asn1Tag GetObject()
		{
			return ContentTag;
		}

		public virtual void WriteObjectTo(Asn1Tag tag, OutputStream os)
		{
			ElementList.EnsureInitialized();
			ElementList list = new ElementList();
			list.Add(this.certificateId);
			if (this.content != null)
			{
				LabeledValue.EnsureInitialized();
				Asn1Tag.EnsureInitialized();
				// Asn1Tag(0L) is the [0] label that the parser's LabeledValueSpec expects, so the
				// writer and the parser must keep using the same tag.
				list.Add(new LabeledValue(new Asn1Tag(0L), this.content));
			}
			list.WriteObjectTo(tag, os);
		}

		public virtual CertificateId GetCertificateId()
		{
			return this.certificateId;
		}

		public virtual ElementList GetContent()
		{
			return this.content;
		}

		public SignedEnvelope2(CertificateId certificateId, ElementList content)
		{
			CheckNotNull(certificateId);
			this.certificateId = certificateId;
			this.content = content;
		}

		public virtual void WriteTo(OutputStream os)
		{
			this.WriteObjectTo(this.GetObject(), os);
		}

		public static SignedEnvelope2.EnvelopeParser GetParser()
		{
			return parser;
		}

		static SignedEnvelope2()
		{
			ContentTag = ElementList.SequenceTag;
			parser = new SignedEnvelope2.EnvelopeParser();
		}

		public class EnvelopeParser : java.lang.Object, IDecoder
		{
			private ElementList.ItemBuilder builder;

			public EnvelopeParser()
			{
				this.builder = new ElementList.ItemBuilder();
				this.builder.Add(CertificateId.GetParser());
				Asn1Tag.EnsureInitialized();
				// The ItemWrapper around AttributeEntry's parser reads the labelled content as a
				// list of AttributeEntry items, and AddOptional allows the whole element to be
				// absent.
				this.builder.AddOptional(new LabeledValue.LabeledValueSpec(new Asn1Tag(0L), new ElementList.ItemWrapper(AttributeEntry.GetParser())));
			}

			public virtual IEncodable ParseWith(Asn1Tag tag, InputStream input)
			{
				ElementList list = (ElementList)this.builder.Parse(tag, input);
				// An absent optional element still takes up index 1 as null, so the list always
				// has two slots, and ParseWith checks for null before removing the label.
				global::a.a.a.a.Checks.IsTrue(list.Size() == 2);
				IEncodable value;
				if (list.Get(1) == null)
				{
					value = null;
				}
				else
				{
					value = ((LabeledValue)list.Get(1)).GetValue();
				}
				SignedEnvelope2.InitializeStatics();
				return new SignedEnvelope2((CertificateId)list.Get(0), (ElementList)value);
			}

			public virtual bool Matches(Asn1Tag tag)
			{
				return SignedEnvelope2.ContentTag.equals(tag);
			}

			public virtual IEncodable Parse(InputStream input)
			{
				return this.ParseWith(SignedEnvelope2.ContentTag, input);
			}
		}
	}
}
