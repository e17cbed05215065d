/*
 * Represents the ASN.1 BMPString type (universal tag 30, primitive form) as an Asn1String whose
 * characters are converted to and from bytes as big-endian UTF-16. The static constructor builds
 * one shared converter, the tag and a BmpStringType codec. Decoders use the codec to recognise the
 * tag and turn decoded characters back into a BmpString, while instances return the shared
 * converter for their own encoding.
 */
using App.Asn1.Time;

namespace App.Asn1.Time
{
	public class BmpString : Asn1String, IEncodable
	{
		/// <summary>
		/// All instances share this converter through GetConverter, whereas the codec creates a new
		/// converter on each CreateConverter call.
		/// </summary>
		private static BmpString.UnicodeBigConverter converter;

		internal static Asn1Tag BmpTag;

		private static BmpString.BmpStringType bmpType;

		internal static Asn1Form Form;

		public static void InitializeStatics()
		{
		}

		public BmpString(char[] chars)
			: base(chars)
		{
		}

		public BmpString(string text)
			: base(text)
		{
		}

		internal override ICharCodec GetConverter()
		{
			return converter;
		}

		public override Asn1Tag GetObject()
		{
			return BmpTag;
		}

		public static BmpString.BmpStringType GetBmpType()
		{
			return bmpType;
		}

		static BmpString()
		{
			Asn1String.EnsureInitialized();
			converter = new BmpString.UnicodeBigConverter();
			Asn1Tag.EnsureInitialized();
			// Universal class number 30 is the ASN.1 BMPString tag; Asn1Tag is initialised first
			// so Asn1Tag.Universal is ready.
			BmpTag = new Asn1Tag(Asn1Tag.Universal, 30L);
			Form = Asn1Form.Primitive;
			bmpType = new BmpString.BmpStringType();
		}

		internal sealed class UnicodeBigConverter : java.lang.Object, ICharCodec
		{
			internal UnicodeBigConverter()
			{
			}

			public char[] Decode(byte[] bytes, int offset, int length)
			{
				try
				{
					string text = java.lang.String.newhelper(bytes, offset, length, "UnicodeBig");
					return java.lang.String.instancehelper_toCharArray(text);
				}
				catch (java.io.UnsupportedEncodingException)
				{
				}
				// Control reaches this only when the charset is unavailable, and the failure is
				// reported as a CharConversionException instead of the encoding exception.
				string message = "Unable to find UnicodeBig encoding mechanism";
				global::a.a.a.a.Checks.NotNull(message);
				throw new java.io.CharConversionException(message);
			}

			public byte[] Encode(char[] chars, int offset, int length)
			{
				try
				{
					string text = java.lang.String.newhelper(chars, offset, length);
					// UnicodeBigUnmarked writes big-endian UTF-16 without a byte-order mark, so
					// each char becomes two bytes; for example 'A' encodes as 00 41.
					return java.lang.String.instancehelper_getBytes(text, "UnicodeBigUnmarked");
				}
				catch (java.io.UnsupportedEncodingException)
				{
				}
				string message = "Unable to find UnicodeBigUnmarked encoding mechanism";
				global::a.a.a.a.Checks.NotNull(message);
				throw new java.io.CharConversionException(message);
			}
		}

		public class BmpStringType : Asn1String.StringCodec, IDecoder
		{
			public BmpStringType()
			{
			}

			protected internal override Asn1Tag GetTag()
			{
				return BmpString.BmpTag;
			}

			public override bool Matches(Asn1Tag tag)
			{
				return BmpString.BmpTag.equals(tag);
			}

			protected internal override ICharCodec CreateConverter()
			{
				return new BmpString.UnicodeBigConverter();
			}

			protected internal override Asn1String CreateString(char[] chars)
			{
				BmpString.InitializeStatics();
				return new BmpString(chars);
			}

			protected internal override string GetName()
			{
				return "BMPString";
			}
		}
	}
}
