/*
 * Represents an ASN.1 GeneralizedTime value on top of TimeBase, which does the encoding and
 * parsing. This class and its nested parser only supply the tag, and they choose the
 * four-digit-year form by returning false for the UTC flags.
 */
namespace App.Asn1.Time
{
	using Date = java.util.Date;

	public class GeneralizedTime : TimeBase, IEncodable
	{
		public static Asn1Tag GeneralizedTag;

		private static GeneralizedTimeParser parser;

		public static void EnsureInitialized3()
		{
		}

		public override Asn1Tag GetTag()
		{
			return GeneralizedTag;
		}

		public GeneralizedTime(Date d) : base(d)
		{
		}

		protected internal override bool IsUtc()
		{
			return false;
		}

		public static GeneralizedTimeParser GetParser()
		{
			return parser;
		}

		static GeneralizedTime()
		{
			// Universal tag number 24 is the ASN.1 GeneralizedTime tag.
			GeneralizedTag = new Asn1Tag(Asn1Tag.Universal, 24L);
			parser = new GeneralizedTimeParser();
		}

		public class GeneralizedTimeParser : TimeBase.TimeParser, IDecoder
		{
			public GeneralizedTimeParser()
			{
			}

			protected internal override Asn1Tag GetTag()
			{
				return GeneralizedTime.GeneralizedTag;
			}

			public override bool Matches(Asn1Tag tag)
			{
				return GeneralizedTime.GeneralizedTag.equals(tag);
			}

			protected internal override bool IsUtcFormat()
			{
				return false;
			}

			/// <summary>
			/// TimeParser.Parse calls this with the decoded instant.
			/// </summary>
			protected internal override TimeBase CreateValue(Date date)
			{
				return new GeneralizedTime(date);
			}
		}
	}
}
