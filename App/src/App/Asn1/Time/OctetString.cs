/*
 * Encodes and decodes two ASN.1 primitive types, an OCTET STRING of raw bytes and an OBJECT
 * IDENTIFIER made of numeric arcs, each as a header followed by content bytes. Encoding builds an
 * Asn1Header from a tag, the shared Primitive form and the content length, writes it, then writes
 * the content bytes. Each type has a nested decoder, reachable through a static GetDecoder, that
 * reads a header from an InputStream, checks its tag and rebuilds an object from the content
 * bytes. Static tags, forms, decoders and predefined identifiers are set in static constructors.
 * Calling EnsureInitialized on a type before use makes sure those statics exist.
 */
namespace App.Asn1.Time
{
	
	/// <summary>
	/// Holds a byte array and writes it with a universal tag 4 header, or with a caller-supplied
	/// tag through EncodeWithTag.
	/// </summary>
	[IKVM.Attributes.Implements(new string[] {
		"App.Asn1.Time.IEncodable"})]
	[IKVM.Attributes.SourceFile(null)]
	public class OctetString : java.lang.Object, App.Asn1.Time.IEncodable
	{
		// Parameterless constructor that leaves Contents null; being private, it can only be
		// called from inside this class.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private OctetString()
		{
		}
		
		// Returns the stored array itself, so changes made by the caller show up in later
		// encodings.
		public virtual byte[] GetContents()
		{
			return Contents;
		}
		
		// Stores the given array reference without copying it; encoding later reads its Length, so
		// a null array fails there rather than here.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public OctetString(byte[] barr)
		{
			Contents = barr;
		}
		
		// Always the shared universal tag 4, whatever tag the object was decoded with.
		public virtual App.Asn1.Time.Asn1Tag GetTag()
		{
			return Tag;
		}
		
		// Writes the header, then the content bytes, so the header's length always equals
		// Contents.Length; passing a tag other than GetTag() replaces the universal tag in the
		// output.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Throws(new string[] {
			"java.io.IOException"})]
		public virtual void EncodeWithTag(App.Asn1.Time.Asn1Tag tag, java.io.OutputStream os)
		{
			// Calling this static method makes sure Asn1Header's static members are set up before
			// a header is built.
			App.Asn1.Time.Asn1Header.EnsureInitialized();
			App.Asn1.Time.Asn1Header header = new App.Asn1.Time.Asn1Header(tag, Form, (long) Contents.Length);
			header.Encode(os);
			os.write(Contents);
		}
		
		// Encodes with the default universal tag 4.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Throws(new string[] {
			"java.io.IOException"})]
		public virtual void Encode(java.io.OutputStream os)
		{
			EncodeWithTag(GetTag(), os);
		}
		
		// Returns one shared decoder instance, created in the static constructor.
		public static App.Asn1.Time.OctetString.OctetStringDecoder GetDecoder()
		{
			return Decoder;
		}
		
		// Runs before any static member or instance of OctetString is used, so Tag, Form and
		// Decoder are set before encoding or decoding starts.
		static OctetString()
		{
			App.Asn1.Time.Asn1Tag.EnsureInitialized();
			// Universal class number 4 is the standard ASN.1 OCTET STRING tag.
			Tag = new App.Asn1.Time.Asn1Tag(App.Asn1.Time.Asn1Tag.TagClass.Universal, 4L);
			Form = App.Asn1.Time.Asn1Form.Primitive;
			Decoder = new App.Asn1.Time.OctetString.OctetStringDecoder();
		}
		
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		public static App.Asn1.Time.Asn1Tag Tag;
		
		// Raw content bytes; internal, so other types in the assembly can read or replace them
		// directly.
		internal byte[] Contents;
		
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		public static App.Asn1.Time.Asn1Form Form;
		
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		private static App.Asn1.Time.OctetString.OctetStringDecoder Decoder;
		
		// Empty on purpose: calling any static member forces the static constructor to run first,
		// so callers use this to get Tag, Form and Decoder assigned.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public static void EnsureInitialized()
		{
		}
		
		
		// Reads an OCTET STRING from a stream; CreateObject and GetTypeName are virtual so a
		// subclass can reuse the reading logic for another type built on octets.
		[IKVM.Attributes.Implements(new string[] {
			"App.Asn1.Time.IDecoder"})]
		[IKVM.Attributes.InnerClass(null, IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static)]
		[IKVM.Attributes.SourceFile(null)]
		public class OctetStringDecoder : java.lang.Object, App.Asn1.Time.IDecoder
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public OctetStringDecoder()
			{
			}
			
			// Decodes using the universal OCTET STRING tag.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[IKVM.Attributes.Throws(new string[] {
				"java.io.IOException",
				"App.Asn1.Time.Asn1Exception"})]
			public virtual App.Asn1.Time.IEncodable Decode(java.io.InputStream @is)
			{
				return DecodeWithTag(GetTag(), @is);
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual App.Asn1.Time.Asn1Tag GetTag()
			{
				return App.Asn1.Time.OctetString.Tag;
			}
			
			// Reads a header, checks it against the expected tag, then collects the content either
			// from nested chunks (indefinite length) or in blocks (definite length) and hands the
			// bytes to CreateObject.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[IKVM.Attributes.Throws(new string[] {
				"java.io.IOException",
				"App.Asn1.Time.Asn1Exception"})]
			public virtual App.Asn1.Time.IEncodable DecodeWithTag(App.Asn1.Time.Asn1Tag tag, java.io.InputStream @is)
			{
				App.Asn1.Time.Asn1Header header;
				java.io.ByteArrayOutputStream buffer;
				App.Asn1.Time.Asn1Header chunkHeader;
				App.Asn1.Time.OctetString.OctetStringDecoder chunkDecoder;
				App.Asn1.Time.OctetString chunk;
				byte[] contents;
				long remaining;
				byte[] block;
				App.Asn1.Time.IEncodable result;
				try
				{
					App.Asn1.Time.Asn1Header.EnsureInitialized();
					header = new App.Asn1.Time.Asn1Header(@is);
					// A header whose tag differs from the expected one is rejected here, before
					// any content is read.
					header.VerifyTag(tag);
					// A length of -1 from GetLength marks indefinite length, where content arrives
					// as a run of nested OCTET STRING chunks ended by an end-of-contents header.
					if (header.GetLength() == -1L)
					{
						buffer = new java.io.ByteArrayOutputStream();
						do 
						{
							// Each loop pass reads one header; the loop stops as soon as that
							// header is end-of-contents.
							chunkHeader = App.Asn1.Time.Asn1Header.Read(@is);
							if (!chunkHeader.IsEndOfContents())
							{
								// Every chunk is decoded with a fresh decoder using the universal
								// OCTET STRING tag, and its bytes are appended in order.
								chunkDecoder = new App.Asn1.Time.OctetString.OctetStringDecoder();
								chunk = (App.Asn1.Time.OctetString) chunkDecoder.Decode(@is);
								buffer.write(chunk.GetContents());
							}
						}
						while(!chunkHeader.IsEndOfContents());
						App.Asn1.Time.Asn1Header.EnsureInitialized();
						new App.Asn1.Time.Asn1Header(@is);
						contents = buffer.toByteArray();
					}
					else
					{
						remaining = header.GetLength();
						// Negative lengths other than -1, and lengths too big for a Java byte
						// array, are rejected before any buffer is allocated.
						if (remaining < 0L || remaining > (long) java.lang.Integer.MAX_VALUE)
						{
							throw new App.Asn1.Time.Asn1Exception("Invalid length for OCTET STRING: " + remaining);
						}
						buffer = new java.io.ByteArrayOutputStream();
						while (remaining > 0L)
						{
							// Reads at most 8192 bytes per pass so a large declared length doesn't
							// allocate the whole array before the bytes exist; for a length of
							// 20000 the blocks are 8192, 8192 and 3616.
							block = new byte[(int) java.lang.Math.min(remaining, 8192L)];
							// ReadFully fills the whole block before returning, so the buffer only
							// grows by bytes actually read.
							App.Asn1.Time.StreamHelper.ReadFully(block, @is);
							buffer.write(block, 0, block.Length);
							remaining -= (long) block.Length;
						}
						contents = buffer.toByteArray();
					}
					// Goes through the virtual factory so a subclass decoder can return its own
					// type from the same bytes.
					result = CreateObject(contents);
				}
				catch (App.Asn1.Time.Asn1Exception e)
				{
					// Wraps any Asn1Exception with the type name so the error says which element
					// failed; IOExceptions pass through unchanged.
					throw new App.Asn1.Time.Asn1Exception(e, GetTypeName());
				}
				return result;
			}
			
			// Default factory, building a plain OctetString around the collected bytes.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			protected internal virtual App.Asn1.Time.IEncodable CreateObject(byte[] barr)
			{
				App.Asn1.Time.OctetString.EnsureInitialized();
				return new App.Asn1.Time.OctetString(barr);
			}
			
			// Label passed to wrapped Asn1Exceptions.
			protected internal virtual string GetTypeName()
			{
				return "OCTET_STRING";
			}
			
			// True only for a tag equal to the universal OCTET STRING tag.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual bool MatchesTag(App.Asn1.Time.Asn1Tag tag)
			{
				return App.Asn1.Time.OctetString.Tag.equals(tag);
			}
		}
		
		
	}
	
	
	/// <summary>
	/// An OBJECT IDENTIFIER held as an array of arcs, with its content bytes and its last full
	/// encoding cached so repeated encoding reuses them.
	/// </summary>
	[IKVM.Attributes.Implements(new string[] {
		"App.Asn1.Time.IEncodable"})]
	[IKVM.Attributes.SourceFile(null)]
	public class ObjectIdentifier : java.lang.Object, App.Asn1.Time.IEncodable
	{
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		public static App.Asn1.Time.Asn1Tag Tag;
		
		// Content bytes without the header, computed from Arcs on first use by GetEncodedContents
		// and kept afterwards.
		private byte[] EncodedContents;
		
		// Header plus content bytes for CachedTag; rebuilt when a different tag is asked for.
		internal byte[] CachedEncoding;
		
		internal App.Asn1.Time.Asn1Tag CachedTag;
		
		// Arc values in order, such as {1, 2, 840, 113549}; set once in a constructor.
		private long[] Arcs;
		
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		public static App.Asn1.Time.Asn1Form Form;
		
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		private static App.Asn1.Time.ObjectIdentifier.ObjectIdentifierDecoder Decoder;
		
		// Predefined identifiers built in the static constructor, each derived from a root by
		// appending arcs.
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		public static App.Asn1.Time.ObjectIdentifier RsaRoot;
		
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		public static App.Asn1.Time.ObjectIdentifier RsaPkcs;
		
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		public static App.Asn1.Time.ObjectIdentifier RsaPkcs1;
		
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		public static App.Asn1.Time.ObjectIdentifier RsaPkcs2;
		
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		public static App.Asn1.Time.ObjectIdentifier RsaDigest;
		
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		public static App.Asn1.Time.ObjectIdentifier RsaPkcs5;
		
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		public static App.Asn1.Time.ObjectIdentifier RsaPkcs9;
		
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		public static App.Asn1.Time.ObjectIdentifier RsaPkcs12;
		
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		public static App.Asn1.Time.ObjectIdentifier RsaEncryptionAlgorithm;
		
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		public static App.Asn1.Time.ObjectIdentifier OiwAlgorithm;
		
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		public static App.Asn1.Time.ObjectIdentifier PkixRoot;
		
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		public static App.Asn1.Time.ObjectIdentifier PkixIdentifier;
		
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		public static App.Asn1.Time.ObjectIdentifier PkixIdentifierOne;
		
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		public static App.Asn1.Time.ObjectIdentifier PkixIdentifierTwo;
		
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		public static App.Asn1.Time.ObjectIdentifier PkixIdentifierThree;
		
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		public static App.Asn1.Time.ObjectIdentifier PkixIdentifierFour;
		
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		public static App.Asn1.Time.ObjectIdentifier PkixIdentifierFive;
		
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		public static App.Asn1.Time.ObjectIdentifier PkixIdentifierSix;
		
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		public static App.Asn1.Time.ObjectIdentifier PkixIdentifierSeven;
		
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		public static App.Asn1.Time.ObjectIdentifier PkixIdentifierEight;
		
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		public static App.Asn1.Time.ObjectIdentifier PkixIdentifierNine;
		
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		public static App.Asn1.Time.ObjectIdentifier PkixIdentifierTen;
		
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		public static App.Asn1.Time.ObjectIdentifier PkixIdentifierEleven;
		
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		public static App.Asn1.Time.ObjectIdentifier PkixIdentifierFifteen;
		
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		public static App.Asn1.Time.ObjectIdentifier PkixIdentifierSixteen;
		
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		public static App.Asn1.Time.ObjectIdentifier PkixIdentifierSeventeen;
		
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		public static App.Asn1.Time.ObjectIdentifier PkixIdentifierEighteen;
		
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		public static App.Asn1.Time.ObjectIdentifier PkixIdentifierNineteen;
		
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		public static App.Asn1.Time.ObjectIdentifier PkixIdentifierTwentyOne;
		
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		public static App.Asn1.Time.ObjectIdentifier PkixIdentifierTwentyTwo;
		
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		public static App.Asn1.Time.ObjectIdentifier PkixIdentifierTwentyThree;
		
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		public static App.Asn1.Time.ObjectIdentifier PkixIdentifierTwentyFour;
		
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		public static App.Asn1.Time.ObjectIdentifier PkixAlgorithm;
		
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		public static App.Asn1.Time.ObjectIdentifier PkixAlgorithmTwo;
		
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		public static App.Asn1.Time.ObjectIdentifier PkixAlgorithmThree;
		
		// Empty on purpose: calling it forces the static constructor to run, so Tag, Form, Decoder
		// and the predefined identifiers exist.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public static void EnsureInitialized()
		{
		}
		
		// Checks the arcs that every constructor accepts: non-null, at least two arcs, and a first
		// arc of 0, 1 or 2.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static void ValidateArcs(long[] arcs)
		{
			global::a.a.a.a.Checks.Assert(arcs != null);
			// Null input throws NullPointerException here whatever Checks.Assert does.
			if (arcs == null)
			{
				throw new java.lang.NullPointerException();
			}
			global::a.a.a.a.Checks.Assert(arcs.Length >= 2);
			global::a.a.a.a.Checks.Assert(arcs[0] == 0L || arcs[0] == 1L || arcs[0] == 2L);
		}
		
		// Keeps the given array reference without copying it; the encoding caches start empty.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ObjectIdentifier(long[] larr)
		{
			EncodedContents = null;
			CachedEncoding = null;
			CachedTag = null;
			ValidateArcs(larr);
			Arcs = larr;
		}
		
		// Writes the cached or freshly built encoding for the given tag.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Throws(new string[] {
			"java.io.IOException"})]
		public virtual void EncodeWithTag(App.Asn1.Time.Asn1Tag tag, java.io.OutputStream os)
		{
			os.write(GetEncoding(tag));
		}
		
		// Builds the content bytes: the first two arcs packed into one byte, then each further arc
		// in base-128 groups, most significant first, with bit 8 set on every group except the
		// last.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private byte[] EncodeContents()
		{
			java.io.ByteArrayOutputStream output = new java.io.ByteArrayOutputStream();
			global::a.a.a.a.Checks.Assert(Arcs.Length >= 2);
			long arc = Arcs[0];
			global::a.a.a.a.Checks.Assert(arc == 0L || arc == 1L || arc == 2L);
			// For {1, 2, ...} this gives 1*40+2 = 42, written as one byte.
			long firstByte = Arcs[0] * 40L + Arcs[1];
			global::a.a.a.a.Checks.Assert((sbyte) (int) firstByte == firstByte);
			output.write((int) (sbyte) (int) firstByte);
			int index = 2;
			while (index < Arcs.Length)
			{
				arc = Arcs[index];
				global::a.a.a.a.Checks.Assert(arc >= 0L);
				// Ten 7-bit groups hold 70 bits, enough for any non-negative long.
				byte[] groups = new byte[10];
				int count = 0;
				do 
				{
					// Groups are stored least significant first; 840 gives groups[0]=72 and
					// groups[1]=6.
					groups[count++] = (byte) (arc % 128L);
					arc /= 128L;
				}
				while (arc > 0L);
				// After the loop count is one past the last group, so this steps back to the most
				// significant one.
				count--;
				while (count > 0)
				{
					// Writes the upper groups with the continuation bit set; for 840 this writes
					// 6|128 = 0x86.
					output.write((sbyte) groups[count--] | 128);
				}
				global::a.a.a.a.Checks.Assert(count == 0);
				// Last group without the continuation bit, so 840 ends with 0x48 and the whole arc
				// is 0x86 0x48.
				output.write((int) (sbyte) groups[0]);
				index++;
			}
			return output.toByteArray();
		}
		
		// Header whose length is the content byte count, which computes and caches the content on
		// first call.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private App.Asn1.Time.Asn1Header CreateHeader(App.Asn1.Time.Asn1Tag tag)
		{
			App.Asn1.Time.Asn1Header.EnsureInitialized();
			return new App.Asn1.Time.Asn1Header(tag, Form, (long) GetEncodedContents().Length);
		}
		
		// Computes the content bytes once; later calls return the same array.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private byte[] GetEncodedContents()
		{
			if (EncodedContents == null)
			{
				EncodedContents = EncodeContents();
			}
			return EncodedContents;
		}
		
		// Returns the full encoding for a tag, rebuilding it only when the tag differs from the
		// one last used.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private byte[] GetEncoding(App.Asn1.Time.Asn1Tag tag)
		{
			// Equality is checked with tag.equals, so a null tag throws here; the first call
			// always rebuilds because CachedTag starts null.
			if (!tag.equals(CachedTag))
			{
				java.io.ByteArrayOutputStream output = new java.io.ByteArrayOutputStream();
				App.Asn1.Time.Asn1Header header = CreateHeader(tag);
				try
				{
					header.Encode(output);
				}
				catch (java.io.IOException)
				{
					global::a.a.a.a.Checks.Assert("exception while encoding ASN.1 header");
				}
				// Writes the header first so the bytes read as header then content.
				output.write(GetEncodedContents(), 0, GetEncodedContents().Length);
				// Tag and encoding are stored together, so a later call with an equal tag returns
				// the same array.
				CachedTag = tag;
				CachedEncoding = output.toByteArray();
			}
			return CachedEncoding;
		}
		
		// Returns a new identifier with one more arc; this one is unchanged, and the new one goes
		// through ValidateArcs like any other.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual App.Asn1.Time.ObjectIdentifier AppendArc(long l)
		{
			long[] arcs = new long[Arcs.Length + 1];
			IKVM.Runtime.ByteCodeHelper.arraycopy_primitive_8(Arcs, 0, arcs, 0, Arcs.Length);
			arcs[Arcs.Length] = l;
			return new App.Asn1.Time.ObjectIdentifier(arcs);
		}
		
		public virtual App.Asn1.Time.Asn1Tag GetTag()
		{
			return Tag;
		}
		
		// Parses dotted text such as "1.2.840" into arcs; null or empty text throws
		// NumberFormatException.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Throws(new string[] {
			"java.lang.NumberFormatException"})]
		public ObjectIdentifier(string str)
		{
			EncodedContents = null;
			CachedEncoding = null;
			CachedTag = null;
			if (str == null || java.lang.String.instancehelper_length(str) == 0)
			{
				throw new java.lang.NumberFormatException("OID string is zero-length");
			}
			// StringTokenizer skips empty tokens, so "1..2" yields two arcs, not three.
			java.util.StringTokenizer tokenizer = new java.util.StringTokenizer(str, ".");
			Arcs = new long[tokenizer.countTokens()];
			int count = 0;
			while (tokenizer.hasMoreElements())
			{
				// Any token that is not a valid long makes parseLong throw NumberFormatException.
				Arcs[count++] = java.lang.Long.parseLong(tokenizer.nextToken());
			}
			global::a.a.a.a.Checks.Assert(count == Arcs.Length);
			ValidateArcs(Arcs);
		}
		
		// Returns the internal array itself; changing it changes equals, hashCode and toString,
		// but a cached encoding is not recomputed.
		public virtual long[] GetArcs()
		{
			return Arcs;
		}
		
		// Folds the arcs in order, multiplying by 10 after each; {1, 2} gives (1+1)*10 = 20, then
		// (20+2)*10 = 220.
		public override int hashCode()
		{
			int hash = 1;
			int index = 0;
			while (index < Arcs.Length)
			{
				hash = (int) (hash + Arcs[index]) * 10;
				index++;
			}
			return hash;
		}
		
		// Returns a new identifier with the given arcs appended; a null array throws when its
		// Length is read.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual App.Asn1.Time.ObjectIdentifier AppendArcs(long[] larr)
		{
			long[] arcs = new long[Arcs.Length + larr.Length];
			IKVM.Runtime.ByteCodeHelper.arraycopy_primitive_8(Arcs, 0, arcs, 0, Arcs.Length);
			IKVM.Runtime.ByteCodeHelper.arraycopy_primitive_8(larr, 0, arcs, Arcs.Length, larr.Length);
			return new App.Asn1.Time.ObjectIdentifier(arcs);
		}
		
		// Two identifiers are equal when their arc arrays have the same length and the same values
		// in the same order; the cached encodings are not compared.
		public override bool equals(object obj)
		{
			if (obj == null || !(obj is App.Asn1.Time.ObjectIdentifier))
			{
				return false;
			}
			long[] other = ((App.Asn1.Time.ObjectIdentifier) obj).Arcs;
			if (other.Length != Arcs.Length)
			{
				return false;
			}
			int index = 0;
			while (index < other.Length)
			{
				if (other[index] != Arcs[index])
				{
					return false;
				}
				index++;
			}
			return true;
		}
		
		// Formats the arcs in braces separated by spaces, such as {1 2 840 113549}.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override string toString()
		{
			string text = "{" + java.lang.String.valueOf(Arcs[0]);
			int index = 1;
			while (index < Arcs.Length)
			{
				text = text + " " + Arcs[index];
				index++;
			}
			text = text + "}";
			return text;
		}
		
		// Encodes with the universal OBJECT IDENTIFIER tag.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Throws(new string[] {
			"java.io.IOException"})]
		public virtual void Encode(java.io.OutputStream os)
		{
			EncodeWithTag(Tag, os);
		}
		
		// Returns the one shared decoder set in the static constructor.
		public static App.Asn1.Time.ObjectIdentifier.ObjectIdentifierDecoder GetDecoder()
		{
			return Decoder;
		}
		
		// Derived identifiers need their parent assigned first, so RsaRoot and PkixRoot come
		// before anything built from them.
		static ObjectIdentifier()
		{
			RsaRoot = new App.Asn1.Time.ObjectIdentifier(new long[] {1L, 2L, 840L, 113549L});
			RsaPkcs = RsaRoot.AppendArc(1L);
			RsaPkcs1 = RsaPkcs.AppendArc(1L);
			RsaPkcs2 = RsaPkcs.AppendArc(2L);
			RsaDigest = RsaRoot.AppendArc(2L);
			RsaPkcs5 = RsaPkcs.AppendArc(5L);
			RsaPkcs9 = RsaPkcs.AppendArc(9L);
			RsaPkcs12 = RsaPkcs.AppendArc(12L);
			RsaEncryptionAlgorithm = RsaRoot.AppendArc(3L);
			OiwAlgorithm = new App.Asn1.Time.ObjectIdentifier(new long[] {1L, 3L, 14L, 3L, 2L});
			PkixRoot = new App.Asn1.Time.ObjectIdentifier(new long[] {1L, 3L, 6L, 1L, 5L, 5L, 7L});
			PkixIdentifier = PkixRoot.AppendArc(7L);
			PkixIdentifierOne = PkixIdentifier.AppendArc(1L);
			PkixIdentifierTwo = PkixIdentifier.AppendArc(2L);
			PkixIdentifierThree = PkixIdentifier.AppendArc(3L);
			PkixIdentifierFour = PkixIdentifier.AppendArc(4L);
			PkixIdentifierFive = PkixIdentifier.AppendArc(5L);
			PkixIdentifierSix = PkixIdentifier.AppendArc(6L);
			PkixIdentifierSeven = PkixIdentifier.AppendArc(7L);
			PkixIdentifierEight = PkixIdentifier.AppendArc(8L);
			PkixIdentifierNine = PkixIdentifier.AppendArc(9L);
			PkixIdentifierTen = PkixIdentifier.AppendArc(10L);
			PkixIdentifierEleven = PkixIdentifier.AppendArc(11L);
			PkixIdentifierFifteen = PkixIdentifier.AppendArc(15L);
			PkixIdentifierSixteen = PkixIdentifier.AppendArc(16L);
			PkixIdentifierSeventeen = PkixIdentifier.AppendArc(17L);
			PkixIdentifierEighteen = PkixIdentifier.AppendArc(18L);
			PkixIdentifierNineteen = PkixIdentifier.AppendArc(19L);
			PkixIdentifierTwentyOne = PkixIdentifier.AppendArc(21L);
			PkixIdentifierTwentyTwo = PkixIdentifier.AppendArc(22L);
			PkixIdentifierTwentyThree = PkixIdentifier.AppendArc(23L);
			PkixIdentifierTwentyFour = PkixIdentifier.AppendArc(24L);
			PkixAlgorithm = PkixRoot.AppendArc(12L);
			PkixAlgorithmTwo = PkixAlgorithm.AppendArc(2L);
			PkixAlgorithmThree = PkixAlgorithm.AppendArc(3L);
			// Universal class number 6 is the standard ASN.1 OBJECT IDENTIFIER tag.
			App.Asn1.Time.Asn1Tag.EnsureInitialized();
			Tag = new App.Asn1.Time.Asn1Tag(App.Asn1.Time.Asn1Tag.TagClass.Universal, 6L);
			Form = App.Asn1.Time.Asn1Form.Primitive;
			Decoder = new App.Asn1.Time.ObjectIdentifier.ObjectIdentifierDecoder();
		}
		
		
		// Reads an OBJECT IDENTIFIER from a stream, checking tag, form and length before turning
		// the content bytes back into arcs.
		[IKVM.Attributes.Implements(new string[] {
			"App.Asn1.Time.IDecoder"})]
		[IKVM.Attributes.InnerClass(null, IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static)]
		[IKVM.Attributes.SourceFile(null)]
		public class ObjectIdentifierDecoder : java.lang.Object, App.Asn1.Time.IDecoder
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public ObjectIdentifierDecoder()
			{
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual App.Asn1.Time.Asn1Tag GetTag()
			{
				return App.Asn1.Time.ObjectIdentifier.Tag;
			}
			
			// Reads the header, splits the first content byte into two arcs, then decodes base-128
			// groups until the declared length is used up.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[IKVM.Attributes.Throws(new string[] {
				"java.io.IOException",
				"App.Asn1.Time.Asn1Exception"})]
			public virtual App.Asn1.Time.IEncodable DecodeWithTag(App.Asn1.Time.Asn1Tag tag, java.io.InputStream @is)
			{
				App.Asn1.Time.Asn1Header header;
				long remaining;
				java.util.Vector arcs;
				int value;
				long arc;
				int bits;
				long[] arcArray;
				int index;
				App.Asn1.Time.ObjectIdentifier result;
				try
				{
					App.Asn1.Time.Asn1Header.EnsureInitialized();
					header = new App.Asn1.Time.Asn1Header(@is);
					remaining = header.GetLength();
					// Tag and form are checked before any content byte is read, so a wrong element
					// fails without consuming its content.
					if (!header.GetTag().equals(tag))
					{
						throw new App.Asn1.Time.Asn1Exception("Incorrect tag for OBJECT IDENTIFIER: " + header.GetTag());
					}
					if ((object) header.GetForm() != (object) GetForm())
					{
						throw new App.Asn1.Time.Asn1Exception("Incorrect form for OBJECT IDENTIFIER");
					}
					// At least one content byte is needed for the first two arcs.
					if (remaining < 1L)
					{
						throw new App.Asn1.Time.Asn1Exception("Invalid 0 length for OBJECT IDENTIFIER");
					}
					arcs = new java.util.Vector();
					// The byte is read as signed, so values above 127 come out negative here.
					value = (sbyte) ReadByte(@is);
					remaining--;
					// For the byte 42 this adds 42 % 40 = 2, and the next line puts 42 / 40 = 1 in
					// front, giving {1, 2}.
					arcs.addElement(new java.lang.Long((long) (value % 40)));
					arcs.insertElementAt(new java.lang.Long((long) (value / 40)), 0);
					while (remaining > 0L)
					{
						arc = 0L;
						bits = 0;
						// Each pass takes one byte and adds 7 bits to the arc; a byte with bit 8
						// clear ends the arc.
						do 
						{
							bits += 7;
							// A tenth byte would need 70 bits, more than a long holds, so 63 bits
							// (nine bytes) is the limit.
							if (bits > 63)
							{
								throw new App.Asn1.Time.Asn1Exception("OBJECT IDENTIFIER element too long; max is 63 bits");
							}
							value = (sbyte) ReadByte(@is);
							remaining--;
							arc <<= 7;
							// For 0x86 0x48 the arc becomes 6, then 6<<7 | 72 = 840.
							arc |= value & 127;
						}
						while ((value & 128) != 0);
						arcs.addElement(new java.lang.Long(arc));
					}
					// Copies the boxed arcs into a long array for the constructor, which applies
					// ValidateArcs.
					arcArray = new long[arcs.size()];
					index = 0;
					while (index < arcArray.Length)
					{
						arcArray[index] = ((java.lang.Long) arcs.elementAt(index)).longValue();
						index++;
					}
					App.Asn1.Time.ObjectIdentifier.EnsureInitialized();
					result = new App.Asn1.Time.ObjectIdentifier(arcArray);
				}
				catch (App.Asn1.Time.Asn1Exception e)
				{
					// Wraps any Asn1Exception with the type name; IOExceptions pass through
					// unchanged.
					throw new App.Asn1.Time.Asn1Exception(e, "OBJECT IDENTIFIER");
				}
				return result;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual App.Asn1.Time.Asn1Form GetForm()
			{
				return App.Asn1.Time.ObjectIdentifier.Form;
			}
			
			// Reads one byte and throws Asn1Exception at end of stream instead of returning -1.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[IKVM.Attributes.Throws(new string[] {
				"App.Asn1.Time.Asn1Exception",
				"java.io.IOException"})]
			private static byte ReadByte(java.io.InputStream input)
			{
				int value = input.read();
				if (value == -1)
				{
					throw new App.Asn1.Time.Asn1Exception("End-of-file reached while decoding OBJECT IDENTIFIER");
				}
				global::a.a.a.a.Checks.Assert((value & 255) == value);
				// The value is 0 to 255 here; the cast keeps the same 8 bits.
				return (byte) (sbyte) value;
			}
			
			// True only for a tag equal to the universal OBJECT IDENTIFIER tag.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual bool MatchesTag(App.Asn1.Time.Asn1Tag tag)
			{
				return tag.equals(App.Asn1.Time.ObjectIdentifier.Tag);
			}
			
			// Compares by reference with the shared Primitive form.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public virtual bool MatchesForm(App.Asn1.Time.Asn1Form form)
			{
				return (object) form == (object) App.Asn1.Time.ObjectIdentifier.Form;
			}
			
			// Decodes using the universal OBJECT IDENTIFIER tag.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[IKVM.Attributes.Throws(new string[] {
				"java.io.IOException",
				"App.Asn1.Time.Asn1Exception"})]
			public virtual App.Asn1.Time.IEncodable Decode(java.io.InputStream @is)
			{
				return DecodeWithTag(GetTag(), @is);
			}
		}
		
		
	}
	
	
}
