/*
 * Holds an object identifier and an octet string and writes them, in that order, as a two-member
 * list under the shared sequence tag, and the nested reader builds one back from a stream. WriteTo
 * encodes under GetTag, and the reader's Read decodes under the same SequenceTag, so both
 * directions use the same outer tag. One reader instance is shared through GetParserFactory.
 */
using java.io;
using a.a.a.a;
using App.Asn1.Time;

namespace Encoding.Structures
{
	/// <summary>
	/// A sequence of an algorithm identifier followed by an octet string payload.
	/// </summary>
	public class PairEnvelope : java.lang.Object, IEncodable
	{
		private ObjectIdentifier algorithmId;
		private OctetString payload;

		/// <summary>
		/// Shared with the nested reader's MatchesTag and Read, so encoding and decoding use one
		/// outer tag.
		/// </summary>
		internal static readonly Asn1Tag SequenceTag = ElementList.@do;

		private static readonly PairEnvelopeReader reader = new PairEnvelopeReader();

		private static void CheckNotNull(object value)
		{
			if (value == null)
			{
				throw new java.lang.IllegalArgumentException();
			}
		}

		/// <summary>
		/// Throws IllegalArgumentException when algorithmId is null; payload is stored as given.
		/// </summary>
		public PairEnvelope(ObjectIdentifier algorithmId, OctetString payload)
		{
			CheckNotNull(algorithmId);
			this.algorithmId = algorithmId;
			CheckNotNull(algorithmId);
			this.payload = payload;
		}

		public virtual Asn1Tag GetTag()
		{
			return SequenceTag;
		}

		public virtual void Encode(Asn1Tag tag, OutputStream os)
		{
			// Members are added in the order the reader's item builder registers their decoders:
			// identifier first, then octet string.
			ElementList list = new ElementList();
			list.a(algorithmId);
			list.a(payload);
			list.a(tag, os);
		}

		public virtual ObjectIdentifier GetAlgorithmId()
		{
			return algorithmId;
		}

		public virtual OctetString GetPayload()
		{
			return payload;
		}

		public virtual void WriteTo(OutputStream os)
		{
			Encode(GetTag(), os);
		}

		public static PairEnvelopeReader GetParserFactory()
		{
			return reader;
		}

		/// <summary>
		/// Decodes a <see cref="PairEnvelope"/> from its two-element sequence.
		/// </summary>
		public class PairEnvelopeReader : java.lang.Object, IDecoder
		{
			private ElementList.ItemBuilder itemBuilder;

			public PairEnvelopeReader()
			{
				itemBuilder = new ElementList.ItemBuilder();
				itemBuilder.@int((IDecoder)ObjectIdentifier.GetDecoder());
				itemBuilder.@int((IDecoder)OctetString.GetDecoder());
			}

			public virtual IEncodable ReadWithTag(Asn1Tag tag, InputStream input)
			{
				ElementList list = (ElementList)itemBuilder.a(tag, input);
				// Checks.a receives whether list.@do() is 2, and then the two positions are cast
				// to the types registered in the constructor, in the same order.
				Checks.a(list.@do() == 2);
				return new PairEnvelope((ObjectIdentifier)list.a(0), (OctetString)list.a(1));
			}

			public virtual bool MatchesTag(Asn1Tag tag)
			{
				return SequenceTag.equals(tag);
			}

			public virtual IEncodable Read(InputStream input)
			{
				return ReadWithTag(SequenceTag, input);
			}
		}
	}
}
