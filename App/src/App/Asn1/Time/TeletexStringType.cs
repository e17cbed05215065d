/*
 * Represents an ASN.1 TeletexString whose characters map one-to-one onto bytes. The nested codec
 * turns each byte into the char with the same value and back again. The nested parser gives the
 * Asn1String base the tag, the codec and a factory for new values, and the value type and its
 * parser each create their own codec instance.
 */
namespace App.Asn1.Time
{
	using CharConversionException = java.io.CharConversionException;

	public class TeletexStringType : Asn1String, IEncodable
	{
		public static Asn1Tag TeletexTag;

		private static TeletexStringParser parser;

		public static void EnsureInitialized()
		{
		}

		public override Asn1Tag GetTag()
		{
			return TeletexTag;
		}

		public TeletexStringType(char[] charr) : base(charr)
		{
		}

		public TeletexStringType(string str) : base(str)
		{
		}

		internal override ICharCodec CreateCodec()
		{
			return new TeletexCodec();
		}

		public static TeletexStringParser GetParser()
		{
			return parser;
		}

		static TeletexStringType()
		{
			TeletexTag = new Asn1Tag(Asn1Tag.Universal, 20L);
			parser = new TeletexStringParser();
		}

		internal sealed class TeletexCodec : java.lang.Object, ICharCodec
		{
			internal TeletexCodec()
			{
			}

			/// <summary>
			/// Decoding cannot fail on value, because masking with 255 turns byte 0xE9 into char
			/// 233 rather than a negative number.
			/// </summary>
			public char[] Decode(byte[] input, int offset, int length)
			{
				char[] result = new char[length];
				int source = offset;
				int target = 0;
				while (target < length)
				{
					result[target] = (char)(input[source] & 255);
					source++;
					target++;
				}

				return result;
			}

			public byte[] Encode(char[] input, int offset, int length)
			{
				byte[] result = new byte[length];
				int target = 0;
				int source = offset;
				while (target < length)
				{
					// Any char with bits set in the high byte, such as 8364, has no single-byte
					// form and is rejected; 233 passes and becomes one byte.
					if ((input[source] & 65280) != 0)
					{
						throw new CharConversionException("Invalid character for TeletexString");
					}

					result[target] = (byte)(input[source] & 255);
					target++;
					source++;
				}

				return result;
			}
		}

		public class TeletexStringParser : Asn1String.StringCodec, IDecoder
		{
			public TeletexStringParser()
			{
			}

			protected internal override Asn1Tag GetTag()
			{
				return TeletexStringType.TeletexTag;
			}

			public override bool Matches(Asn1Tag tag)
			{
				return TeletexStringType.TeletexTag.equals(tag);
			}

			protected internal override ICharCodec CreateCodec()
			{
				return new TeletexCodec();
			}

			protected internal override Asn1String CreateValue(char[] charr)
			{
				return new TeletexStringType(charr);
			}

			protected internal override string GetName()
			{
				return "TeletexString";
			}
		}
	}
}
