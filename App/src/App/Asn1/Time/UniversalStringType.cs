/*
 * Represents an ASN.1 UniversalString, stored as UTF-16 chars and encoded as four big-endian bytes
 * per code point. When encoding, the nested codec joins surrogate pairs into one code point. When
 * decoding, it splits code points above the BMP back into pairs. The nested parser gives the
 * Asn1String base the tag, this codec and a factory for new values.
 */
namespace App.Asn1.Time
{
	using ByteArrayOutputStream = java.io.ByteArrayOutputStream;
	using CharArrayWriter = java.io.CharArrayWriter;
	using CharConversionException = java.io.CharConversionException;

	public class UniversalStringType : Asn1String, IEncodable
	{
		public static Asn1Tag UniversalTag;

		private static UniversalStringParser parser;

		public static void EnsureInitialized()
		{
		}

		public override Asn1Tag GetTag()
		{
			return UniversalTag;
		}

		public UniversalStringType(char[] charr) : base(charr)
		{
		}

		public UniversalStringType(string str) : base(str)
		{
		}

		internal override ICharCodec CreateCodec()
		{
			return new UniversalCodec();
		}

		public static UniversalStringParser GetParser()
		{
			return parser;
		}

		static UniversalStringType()
		{
			UniversalTag = new Asn1Tag(Asn1Tag.Universal, 28L);
			parser = new UniversalStringParser();
		}

		internal sealed class UniversalCodec : java.lang.Object, ICharCodec
		{
			public const int MaxBmpCode = 65535;
			public const int MaxCodePoint = 1114111;
			public const char ReplacementChar = '\uFFFD';
			public const int SupplementaryOffset = 65536;
			public const int SurrogateShift = 10;
			public const int SurrogateMask = 1023;
			public const int HighSurrogateStart = 55296;
			public const int HighSurrogateLimit = 56575;
			public const int LowSurrogateStart = 56320;
			public const int LowSurrogateEnd = 57343;

			internal UniversalCodec()
			{
			}

			public char[] Decode(byte[] input, int offset, int length)
			{
				// The initial capacity assumes one char per four bytes, and the writer grows when
				// supplementary code points need two chars.
				CharArrayWriter output = new CharArrayWriter(length / 4);
				int end = offset + length;
				while (offset < end)
				{
					// The input must be a multiple of four bytes; a trailing group of one to three
					// bytes throws instead of being dropped.
					if (end - offset < 4)
					{
						throw new CharConversionException("input exhausted");
					}

					int code = (input[offset++] & 255) << 24;
					code += (input[offset++] & 255) << 16;
					code += (input[offset++] & 255) << 8;
					code += input[offset++] & 255;
					if (code <= MaxBmpCode)
					{
						output.write(code & MaxBmpCode);
					}
					else if (code <= MaxCodePoint)
					{
						// Example: 0x1F600 minus 65536 is 62976, and shifting right by 10 gives
						// 61, so the high char is 55357; the low 10 bits, 512, give the low char
						// 56832.
						code -= SupplementaryOffset;
						output.write((code >> SurrogateShift) + HighSurrogateStart);
						output.write((code & SurrogateMask) + LowSurrogateStart);
					}
					else
					{
						// Values above MaxCodePoint become ReplacementChar instead of failing.
						output.write(65533);
					}
				}

				return output.toCharArray();
			}

			public byte[] Encode(char[] input, int offset, int length)
			{
				ByteArrayOutputStream output = new ByteArrayOutputStream(length * 4);
				int end = offset + length;
				while (offset < end)
				{
					int high = input[offset++];
					int code;
					// A char in this range must be followed by a low surrogate, and the pair is
					// rebuilt as 65536 + ((high - 55296) << 10) + (low - 56320), which reverses
					// Decode.
					if (high >= HighSurrogateStart && high <= HighSurrogateLimit)
					{
						if (offset == end)
						{
							throw new CharConversionException("input exhausted");
						}

						int low = input[offset++];
						if (low < LowSurrogateStart || low > LowSurrogateEnd)
						{
							throw new CharConversionException("UTF16 high character not followed by a UTF16 low character");
						}

						code = SupplementaryOffset;
						code += high - HighSurrogateStart << SurrogateShift;
						code += low - LowSurrogateStart;
					}
					else
					{
						// A lone low surrogate, or any other char, is written as its own 16-bit
						// value.
						code = high & MaxBmpCode;
					}

					// Bytes are written most significant first, so 'A' (65) becomes 00 00 00 41.
					output.write((int)((uint)(code & -16777216) >> 24));
					output.write((code & 16711680) >> 16);
					output.write((code & 65280) >> 8);
					output.write(code & 255);
				}

				return output.toByteArray();
			}
		}

		public class UniversalStringParser : Asn1String.StringCodec, IDecoder
		{
			public UniversalStringParser()
			{
			}

			protected internal override Asn1Tag GetTag()
			{
				return UniversalStringType.UniversalTag;
			}

			public override bool Matches(Asn1Tag tag)
			{
				return UniversalStringType.UniversalTag.equals(tag);
			}

			protected internal override ICharCodec CreateCodec()
			{
				return new UniversalCodec();
			}

			protected internal override Asn1String CreateValue(char[] charr)
			{
				return new UniversalStringType(charr);
			}

			protected internal override string GetName()
			{
				return "UniversalString";
			}
		}
	}
}
