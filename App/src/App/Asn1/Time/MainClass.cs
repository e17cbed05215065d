/*
 * Encodes and decodes ASN.1 INTEGER, BOOLEAN, ENUMERATED and IA5String values in DER form over
 * Java-style streams. Each value type writes a header built from its tag, the primitive form and
 * its content length, and then writes its content bytes. Each nested codec does the reverse: it
 * reads a header, passes the expected tag and form to Expect, reads the content and builds a new
 * value. Static constructors set up the tags, the form and one shared codec per type.
 * DerEnumerated reuses DerInteger's byte layout under a different tag, and IA5 text passes through
 * a 7-bit character converter.
 */
using java.io;
using java.lang;

namespace App.Asn1.Time
{
	public class DerInteger : java.math.BigInteger, IEncodable
	{
		/// <summary>
		/// Caches the content bytes from GetContentBytes; every constructor leaves it null, and it
		/// is filled on first use, which is sound because a BigInteger value cannot change.
		/// </summary>
		private byte[] encodedBytes;

		public static Asn1Form EncodingRules;

		public static Asn1Tag IntegerTag;

		private static IntegerCodec decoder;

		public static void EnsureInitialized()
		{
		}

		/// <summary>
		/// Goes through valueOf(l).toByteArray() so the base constructor rebuilds the same value
		/// from minimal two's-complement bytes, e.g. 128 becomes {0x00, 0x80}.
		/// </summary>
		public DerInteger(long l)
			: base(java.math.BigInteger.valueOf(l).toByteArray())
		{
			encodedBytes = null;
		}

		public DerInteger(string str)
			: base(str)
		{
			encodedBytes = null;
		}

		/// <summary>
		/// Counts content bytes only; the header is not included, which is the length value the DER
		/// header expects.
		/// </summary>
		public virtual long GetEncodedLength()
		{
			return GetContentBytes().Length;
		}

		public virtual Asn1Tag GetTag()
		{
			return IntegerTag;
		}

		public virtual void EncodeWithTag(Asn1Tag tag, OutputStream os)
		{
			// The header must precede the content, because a reader takes the length from the
			// header to know how many content bytes follow.
			CreateHeader(tag).WriteTo(os);
			os.write(GetContentBytes());
		}

		private Asn1Header CreateHeader(Asn1Tag tag)
		{
			return new Asn1Header(tag, EncodingRules, GetEncodedLength());
		}

		private byte[] GetContentBytes()
		{
			if (encodedBytes == null)
			{
				// toByteArray gives minimal big-endian two's complement, which is the DER INTEGER
				// content: 255 gives 00 FF and -129 gives FF 7F.
				encodedBytes = toByteArray();
			}
			return encodedBytes;
		}

		public virtual void Encode(OutputStream os)
		{
			EncodeWithTag(GetTag(), os);
		}

		public virtual byte[] GetEncoded()
		{
			ByteArrayOutputStream byteArrayOutputStream = new ByteArrayOutputStream();
			Encode(byteArrayOutputStream);
			return byteArrayOutputStream.toByteArray();
		}

		/// <summary>
		/// Reads exactly length bytes in chunks of at most 8192, e.g. 20000 is read as 8192, 8192
		/// and 3616; lengths above int.MaxValue are rejected because the result is a single array,
		/// and a length of 0 returns an empty array.
		/// </summary>
		private static byte[] ReadContent(long length, InputStream @is, string typeName)
		{
			if (length > int.MaxValue)
			{
				throw new Asn1Exception("Invalid length for " + typeName);
			}
			ByteArrayOutputStream buffer = new ByteArrayOutputStream();
			long remaining = length;
			while (remaining > 0)
			{
				byte[] chunk = new byte[remaining < 8192L ? (int)remaining : 8192];
				StreamHelper.ReadFully(chunk, @is);
				buffer.write(chunk, 0, chunk.Length);
				remaining -= chunk.Length;
			}
			return buffer.toByteArray();
		}

		/// <summary>
		/// Compares real bytes against expected values written as unsigned ints by casting both to
		/// sbyte, so an expected 255 matches byte 0xFF; null or different lengths give false.
		/// </summary>
		private static bool BytesEqual(byte[] arr, int[] arr_2)
		{
			if (arr == null || arr_2 == null)
			{
				return false;
			}
			if (arr.Length != arr_2.Length)
			{
				return false;
			}
			int i = 0;
			while (i < arr.Length)
			{
				if ((sbyte)arr[i] != (sbyte)arr_2[i])
				{
					return false;
				}
				i++;
			}
			return true;
		}

		public DerInteger(string str, int i)
			: base(str, i)
		{
			encodedBytes = null;
		}

		public DerInteger(byte[] barr)
			: base(barr)
		{
			encodedBytes = null;
		}

		public DerInteger(int i, byte[] barr)
			: base(i, barr)
		{
			encodedBytes = null;
		}

		public DerInteger(int i, java.util.Random r)
			: base(i, r)
		{
			encodedBytes = null;
		}

		public DerInteger(int i1, int i2, java.util.Random r)
			: base(i1, i2, r)
		{
			encodedBytes = null;
		}

		/// <summary>
		/// Copies the value through its byte form, so the result is a separate DerInteger with the
		/// same numeric value.
		/// </summary>
		public DerInteger(java.math.BigInteger bi)
			: base(bi.toByteArray())
		{
			encodedBytes = null;
		}

		public static IDecoder GetDecoder()
		{
			return decoder;
		}

		/// <summary>
		/// Encodes each sample value, compares the output with the full expected tag-length-content
		/// bytes, then decodes it and checks intValue; the first mismatch prints a message and
		/// exits with -1. For 43568 (0xAA30) the top bit is set, so a 00 byte is added in front and
		/// the length becomes 3.
		/// </summary>
		public static void RunSelfTest(string[] strarr)
		{
			try
			{
				int[] values = new int[] { 0, 1, -1, 127, 128, 255, 256, -128, -129, 43568, -43568 };
				int[][] expected = new int[][]
				{
					new int[] { 2, 1, 0 },
					new int[] { 2, 1, 1 },
					new int[] { 2, 1, 255 },
					new int[] { 2, 1, 127 },
					new int[] { 2, 2, 0, 128 },
					new int[] { 2, 2, 0, 255 },
					new int[] { 2, 2, 1, 0 },
					new int[] { 2, 1, 128 },
					new int[] { 2, 2, 255, 127 },
					new int[] { 2, 3, 0, 170, 48 },
					new int[] { 2, 3, 255, 85, 208 }
				};
				for (int num = 0; num < values.Length; num++)
				{
					DerInteger value = new DerInteger((long)values[num]);
					byte[] encoded = value.GetEncoded();
					if (!BytesEqual(encoded, expected[num]))
					{
						java.lang.System.err.println("Encoding FAILED: " + values[num]);
						java.lang.System.exit(-1);
					}
					ByteArrayInputStream byteArrayInputStream = new ByteArrayInputStream(encoded);
					IntegerCodec codec = new IntegerCodec();
					DerInteger decoded = (DerInteger)codec.Decode(byteArrayInputStream);
					if (decoded.intValue() != values[num])
					{
						java.lang.System.err.println("Decoding FAILED: " + values[num]);
						java.lang.System.exit(-1);
					}
				}
				java.lang.System.@out.println("PASS");
			}
			catch (java.lang.Exception ex)
			{
				ex.printStackTrace();
			}
		}

		static DerInteger()
		{
			// INTEGER uses universal tag number 2 in primitive form.
			IntegerTag = new Asn1Tag(Asn1Tag.TagClass.Universal, 2L);
			EncodingRules = Asn1Form.Primitive;
			decoder = new IntegerCodec();
		}

		public class IntegerCodec : java.lang.Object, IDecoder
		{
			public IntegerCodec()
			{
			}

			public virtual IEncodable Decode(InputStream @is)
			{
				// Calls the virtual GetTag, so EnumeratedCodec's override makes this same method
				// expect tag 10.
				return DecodeWithTag(GetTag(), @is);
			}

			internal virtual Asn1Tag GetTag()
			{
				return IntegerTag;
			}

			public virtual IEncodable DecodeWithTag(Asn1Tag tag, InputStream @is)
			{
				try
				{
					Asn1Header header = new Asn1Header(@is);
					header.Expect(tag, EncodingRules);
					// A DER INTEGER needs at least one content byte, so a header with length 0 is
					// refused before any content is read.
					if (header.GetLength() < 1)
					{
						throw new Asn1Exception("Invalid 0 length for INTEGER");
					}
					byte[] array = ReadContent(header.GetLength(), @is, "INTEGER");
					return new DerInteger(array);
				}
				catch (Asn1Exception ex)
				{
					// Wraps any decoding failure with the type name so the caller can tell which
					// element failed.
					throw new Asn1Exception(ex, "INTEGER");
				}
			}

			public virtual bool MatchesTag(Asn1Tag tag)
			{
				return tag.equals(IntegerTag);
			}
		}
	}

	public class DerBoolean : java.lang.Object, IEncodable
	{
		public static Asn1Tag BooleanTag;

		public static Asn1Form EncodingRules;

		private bool value;

		private static BooleanCodec decoder;

		public static void EnsureInitialized()
		{
		}

		public DerBoolean(bool b)
		{
			value = b;
		}

		private Asn1Header CreateHeader(Asn1Tag tag)
		{
			// BOOLEAN content is always exactly one byte.
			return new Asn1Header(tag, EncodingRules, 1L);
		}

		public virtual void EncodeWithTag(Asn1Tag tag, OutputStream os)
		{
			CreateHeader(tag).WriteTo(os);
			if (value)
			{
				// True is written as 0xFF and false as 0x00.
				os.write(255);
			}
			else
			{
				os.write(0);
			}
		}

		public virtual Asn1Tag GetTag()
		{
			return BooleanTag;
		}

		public virtual void Encode(OutputStream os)
		{
			EncodeWithTag(BooleanTag, os);
		}

		private DerBoolean()
		{
		}

		public virtual bool GetValue()
		{
			return value;
		}

		public override string toString()
		{
			if (value)
			{
				return "true";
			}
			return "false";
		}

		public static BooleanCodec GetDecoder()
		{
			return decoder;
		}

		static DerBoolean()
		{
			BooleanTag = new Asn1Tag(Asn1Tag.TagClass.Universal, 1L);
			EncodingRules = Asn1Form.Primitive;
			decoder = new BooleanCodec();
		}

		public class BooleanCodec : java.lang.Object, IDecoder
		{
			public BooleanCodec()
			{
			}

			public virtual IEncodable DecodeWithTag(Asn1Tag tag, InputStream @is)
			{
				try
				{
					Asn1Header header = new Asn1Header(@is);
					header.Expect(tag, EncodingRules);
					// Reads the single content byte; end of stream (-1) is an error, 0 decodes to
					// false and any other byte decodes to true.
					int num = @is.read();
					if (num == -1)
					{
						throw new Asn1Exception("End-of-file reached while decoding BOOLEAN");
					}
					if (num == 0)
					{
						return new DerBoolean(false);
					}
					return new DerBoolean(true);
				}
				catch (Asn1Exception ex)
				{
					throw new Asn1Exception(ex, "BOOLEAN");
				}
			}

			public virtual bool MatchesTag(Asn1Tag tag)
			{
				return tag.equals(BooleanTag);
			}

			public virtual IEncodable Decode(InputStream @is)
			{
				return DecodeWithTag(BooleanTag, @is);
			}
		}
	}

	/// <summary>
	/// Inherits DerInteger's content bytes and encoding; only the GetTag override changes, so
	/// Encode writes tag 10 with the same two's-complement content.
	/// </summary>
	public class DerEnumerated : DerInteger, IEncodable
	{
		public static Asn1Tag EnumeratedTag;

		private static EnumeratedCodec decoder;

		public static void EnsureInitialized4()
		{
		}

		public DerEnumerated(long l)
			: base(l)
		{
		}

		public override Asn1Tag GetTag()
		{
			return EnumeratedTag;
		}

		internal DerEnumerated(byte[] arr)
			: base(arr)
		{
		}

		public virtual long GetEnumValue()
		{
			return longValue();
		}

		/// <summary>
		/// Performs the same chunked read as DerInteger.ReadContent, whose copy is private and so
		/// cannot be called from here.
		/// </summary>
		private static byte[] ReadContent(long length, InputStream @is, string typeName)
		{
			if (length > int.MaxValue)
			{
				throw new Asn1Exception("Invalid length for " + typeName);
			}
			ByteArrayOutputStream buffer = new ByteArrayOutputStream();
			long remaining = length;
			while (remaining > 0)
			{
				byte[] chunk = new byte[remaining < 8192L ? (int)remaining : 8192];
				StreamHelper.ReadFully(chunk, @is);
				buffer.write(chunk, 0, chunk.Length);
				remaining -= chunk.Length;
			}
			return buffer.toByteArray();
		}

		/// <summary>
		/// Hides DerInteger.GetDecoder with a static method that returns the ENUMERATED codec.
		/// </summary>
		public static new IDecoder GetDecoder()
		{
			return decoder;
		}

		static DerEnumerated()
		{
			// ENUMERATED uses universal tag number 10.
			EnumeratedTag = new Asn1Tag(Asn1Tag.TagClass.Universal, 10L);
			decoder = new EnumeratedCodec();
		}

		public class EnumeratedCodec : IntegerCodec, IDecoder
		{
			public EnumeratedCodec()
			{
			}

			internal override Asn1Tag GetTag()
			{
				return EnumeratedTag;
			}

			public override bool MatchesTag(Asn1Tag tag)
			{
				return tag.equals(EnumeratedTag);
			}

			public override IEncodable DecodeWithTag(Asn1Tag tag, InputStream @is)
			{
				try
				{
					Asn1Header header = new Asn1Header(@is);
					// Uses DerInteger's primitive form, because DerEnumerated declares no form of
					// its own.
					header.Expect(tag, DerInteger.EncodingRules);
					if (header.GetLength() < 1)
					{
						throw new Asn1Exception("Invalid 0 length for ENUMERATED");
					}
					byte[] array = ReadContent(header.GetLength(), @is, "ENUMERATED");
					// Builds a DerEnumerated rather than a DerInteger, so the decoded value keeps
					// tag 10 if it is encoded again.
					return new DerEnumerated(array);
				}
				catch (Asn1Exception ex)
				{
					throw new Asn1Exception(ex, "ENUMERATED");
				}
			}
		}
	}

	public class DerIA5String : Asn1String, IEncodable
	{
		public static Asn1Tag Ia5StringTag;

		private static Ia5StringCodec codec;

		public static void EnsureInitialized()
		{
		}

		public DerIA5String(string str)
			: base(str)
		{
		}

		public DerIA5String(char[] charr)
			: base(charr)
		{
		}

		internal override ICharCodec CreateConverter()
		{
			return new Ia5Converter(null);
		}

		public override Asn1Tag GetTag()
		{
			return Ia5StringTag;
		}

		public static Ia5StringCodec GetCodec()
		{
			return codec;
		}

		static DerIA5String()
		{
			// IA5String uses universal tag number 22.
			Ia5StringTag = new Asn1Tag(Asn1Tag.TagClass.Universal, 22L);
			codec = new Ia5StringCodec();
		}

		/// <summary>
		/// Overrides GetTag, CreateConverter, CreateValue and GetTypeName of Asn1String.StringCodec
		/// with tag 22, the 7-bit converter, a DerIA5String factory and the name "IA5String".
		/// </summary>
		public class Ia5StringCodec : Asn1String.StringCodec, IDecoder
		{
			public Ia5StringCodec()
			{
			}

			protected internal override Asn1Tag GetTag()
			{
				return Ia5StringTag;
			}

			public override bool MatchesTag(Asn1Tag tag)
			{
				return tag.equals(DerIA5String.Ia5StringTag);
			}

			protected internal override ICharCodec CreateConverter()
			{
				return new Ia5Converter(null);
			}

			protected internal override Asn1String CreateValue(char[] charr)
			{
				return new DerIA5String(charr);
			}

			protected internal override string GetTypeName()
			{
				return "IA5String";
			}
		}

		internal sealed class AccessToken : java.lang.Object
		{
			internal AccessToken()
			{
			}
		}

		internal sealed class Ia5Converter : java.lang.Object, ICharCodec
		{
			/// <summary>
			/// The token argument is not used; this constructor only chains to the private one.
			/// </summary>
			internal Ia5Converter(AccessToken token)
				: this()
			{
			}

			private Ia5Converter()
			{
			}

			/// <summary>
			/// Converts i_3_ bytes starting at offset i into chars 0 to 127; any byte with the high
			/// bit set throws, e.g. 0x41 gives 'A' while 0xC3 is reported as -61 after the sbyte
			/// cast.
			/// </summary>
			public char[] DecodeChars(byte[] arr, int i, int i_3_)
			{
				char[] array = new char[i_3_];
				int num = i;
				int num2 = 0;
				while (num2 < i_3_)
				{
					if (((sbyte)arr[num] & 128) != 0)
					{
						string msg = "Invalid character: " + (int)(sbyte)arr[num];
						throw new CharConversionException(msg);
					}
					array[num2] = (char)((sbyte)arr[num] & 127);
					num++;
					num2++;
				}
				return array;
			}

			/// <summary>
			/// A char above 127 changes when masked with 127, e.g. 233 &amp; 127 is 105, so the
			/// inequality rejects it; chars 0 to 127 are stored unchanged as one byte each.
			/// </summary>
			public byte[] EncodeBytes(char[] arr, int i, int i_4_)
			{
				byte[] array = new byte[i_4_];
				int num = i;
				int num2 = 0;
				while (num2 < i_4_)
				{
					if ((arr[num] & 127) != arr[num])
					{
						string msg = "Invalid character: " + arr[num];
						throw new CharConversionException(msg);
					}
					array[num2] = (byte)(sbyte)(arr[num] & 127);
					num++;
					num2++;
				}
				return array;
			}
		}
	}
}
