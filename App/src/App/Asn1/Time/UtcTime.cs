/*
 * Represents an ASN.1 UTCTime on top of TimeBase, which writes a two-digit year and parses it with
 * the 70 pivot. The nested parser supplies the tag and reports the UTC form. The class adds
 * conversion to and from strings.
 */
namespace App.Asn1.Time
{
	using ByteArrayInputStream = java.io.ByteArrayInputStream;
	using Date = java.util.Date;
	using InputStream = java.io.InputStream;

	public class UtcTime : TimeBase, IEncodable
	{
		public static Asn1Tag UtcTag;

		private static UtcTimeParser parser;

		public static void EnsureInitialized2()
		{
		}

		public override Asn1Tag GetTag()
		{
			return UtcTag;
		}

		public UtcTime(Date d) : base(d)
		{
		}

		protected internal override bool IsUtc()
		{
			return true;
		}

		/// <summary>
		/// Prepends a fixed two-character prefix, so the stream begins the way an encoded element
		/// does before it reaches the parser. Any exception is printed and null is returned.
		/// </summary>
		public static UtcTime FromString(string str)
		{
			try
			{
				string encoded = java.lang.String.instancehelper_concat("\u0017\r", str);
				ByteArrayInputStream input = new ByteArrayInputStream(java.lang.String.instancehelper_getBytes(encoded));
				return (UtcTime)parser.Parse(UtcTag, (InputStream)input);
			}
			catch (System.Exception ex)
			{
				java.lang.Throwable.instancehelper_printStackTrace(ex);
			}

			return null;
		}

		public override string toString()
		{
			// Encodes this value and drops the first two bytes of the encoding, the counterpart of
			// the prefix that FromString adds.
			byte[] encoded = StreamHelper.Encode(this);
			return java.lang.String.newhelper(encoded, 2, encoded.Length - 2);
		}

		public static UtcTimeParser GetParser()
		{
			return parser;
		}

		static UtcTime()
		{
			UtcTag = new Asn1Tag(Asn1Tag.Universal, 23L);
			parser = new UtcTimeParser();
		}

		public class UtcTimeParser : TimeBase.TimeParser, IDecoder
		{
			public UtcTimeParser()
			{
			}

			protected internal override Asn1Tag GetTag()
			{
				return UtcTime.UtcTag;
			}

			public override bool Matches(Asn1Tag tag)
			{
				return UtcTime.UtcTag.equals(tag);
			}

			protected internal override bool IsUtcFormat()
			{
				return true;
			}

			protected internal override TimeBase CreateValue(Date date)
			{
				return new UtcTime(date);
			}
		}
	}
}
