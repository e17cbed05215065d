/*
 * Models a versioned sequence of an optional name-bearing choice, a list of SequenceItem records
 * and optional attribute entries, and converts it to and from a stream. The public constructors
 * fix the version at zero and wrap a non-null name under choice tag 4. The internal constructor is
 * the one the nested reader calls with the decoded parts. Encode writes the optional parts under
 * context tags 0, 1 and 2 around the untagged records list, and the reader's builder is set up for
 * the same four positions. The cursor field lets NextItem walk forward over the records.
 */
using java.io;
using a.a.a.a;
using App.Asn1.Time;
using App.Certificates.Signed;
using App.Certificates.Unsigned;

namespace Encoding.Structures
{
	/// <summary>
	/// A versioned sequence holding an optional tagged choice, a list of items
	/// and an optional list of extra entries.
	/// </summary>
	public class RecordSequence : java.lang.Object, IEncodable
	{
		private DerInteger version;
		private ContentChoice choice;
		private ElementList records;
		private int cursor;
		private ElementList extraRecords;

		/// <summary>
		/// Encode leaves the version out when it equals this value, and the reader's version slot
		/// is paired with a LabeledValue of 0.
		/// </summary>
		private static readonly DerInteger DefaultVersion = new DerInteger(0L);

		internal static readonly Asn1Tag SequenceTag = ElementList.@do;

		private static readonly RecordSequenceReader reader = new RecordSequenceReader();

		private static void CheckNotNull(object value)
		{
			if (value == null)
			{
				throw new java.lang.IllegalArgumentException();
			}
		}

		/// <summary>
		/// Records may be null here, because AddItem creates a list on first use. The cursor starts
		/// at -1 so the first NextItem lands on index 0.
		/// </summary>
		public RecordSequence(DistinguishedName name, ElementList records, ElementList extraRecords)
		{
			version = DefaultVersion;
			if (name != null)
			{
				choice = new ContentChoice(new LabeledValue(Asn1Tag.a(4L), name));
			}
			this.records = records;
			this.extraRecords = extraRecords;
			cursor = -1;
		}

		/// <summary>
		/// Wraps one item, with a null second argument, as the only record; the item itself must
		/// not be null.
		/// </summary>
		public RecordSequence(DistinguishedName name, i item, ElementList extraRecords)
		{
			version = DefaultVersion;
			if (name != null)
			{
				choice = new ContentChoice(new LabeledValue(Asn1Tag.a(4L), name));
			}
			CheckNotNull(item);
			records = new ElementList();
			AddItem(new SequenceItem(item, null));
			this.extraRecords = extraRecords;
			cursor = -1;
		}

		/// <summary>
		/// Called by the reader: version and records must be non-null, while choice and
		/// extraRecords stay null when they are absent from the input.
		/// </summary>
		internal RecordSequence(DerInteger version, ContentChoice choice, ElementList records, ElementList extraRecords)
		{
			CheckNotNull(version);
			this.version = version;
			this.choice = choice;
			CheckNotNull(records);
			this.records = records;
			this.extraRecords = extraRecords;
			cursor = -1;
		}

		/// <summary>
		/// Returns null for any index at or beyond records.@do(), which is how NextItem signals the
		/// end.
		/// </summary>
		public virtual SequenceItem GetItem(int index)
		{
			if (index < records.@do())
			{
				return (SequenceItem)records.a(index);
			}
			return null;
		}

		public virtual void AddItem(SequenceItem item)
		{
			if (records == null)
			{
				records = new ElementList();
			}
			records.a(item);
		}

		public virtual Asn1Tag GetTag()
		{
			return SequenceTag;
		}

		public virtual void Encode(Asn1Tag tag, OutputStream os)
		{
			// Example: version 0, no name and no extras gives a list holding only the records; a
			// name adds the [1] choice before them, and extra entries add [2] after.
			ElementList list = new ElementList();
			if (!version.equals(DefaultVersion))
			{
				list.a(new LabeledValue(new Asn1Tag(0L), version));
			}
			if (choice != null)
			{
				list.a(new LabeledValue(new Asn1Tag(1L), choice));
			}
			list.a(records);
			if (extraRecords != null)
			{
				list.a(new LabeledValue(new Asn1Tag(2L), extraRecords));
			}
			list.a(tag, os);
		}

		public virtual DerInteger GetVersion()
		{
			return version;
		}

		public virtual DistinguishedName GetExplicitTag()
		{
			if (choice == null)
			{
				return null;
			}
			// Only tag 4 carries a DistinguishedName; any other choice tag returns null even
			// though a value is present.
			if (choice.a().a() == 4L)
			{
				LabeledValue labeled = (LabeledValue)choice.g();
				return (DistinguishedName)labeled.u();
			}
			return null;
		}

		public virtual long GetTaggedNumber()
		{
			// Without the optional choice there is no tag: -1, as no tag number is negative.
			if (choice == null)
			{
				return -1L;
			}
			LabeledValue labeled = (LabeledValue)choice.g();
			return labeled.a().a();
		}

		public virtual IEncodable GetTaggedValue()
		{
			if (choice == null)
			{
				return null;
			}
			// For tag 4 the inner value is unwrapped once more when it is itself a ContentChoice;
			// other tags return the chosen value directly.
			if (choice.a().a() == 4L)
			{
				LabeledValue labeled = (LabeledValue)choice.g();
				IEncodable inner = labeled.u();
				if (inner is ContentChoice)
				{
					ContentChoice nested = (ContentChoice)inner;
					LabeledValue nestedLabeled = (LabeledValue)nested.g();
					return nestedLabeled.u();
				}
				return inner;
			}
			return choice.g();
		}

		public virtual ElementList GetRecords()
		{
			return records;
		}

		public virtual SequenceItem NextItem()
		{
			// Trace with two records: the cursor moves -1→0→1→2, returning item 0, then item 1,
			// then null. After that it stays at 2 and every call returns null, since nothing in
			// this class resets it.
			if (cursor < records.@do())
			{
				cursor++;
			}
			return GetItem(cursor);
		}

		public virtual ElementList GetExtraRecords()
		{
			return extraRecords;
		}

		/// <summary>
		/// Replaces any existing extra entry of the same identifier with one holding the given bytes.
		/// </summary>
		public virtual void SetExtra(byte[] data)
		{
			if (extraRecords == null)
			{
				extraRecords = new ElementList();
			}
			// Only the first entry matching e.bu is removed, because the loop breaks. The new
			// entry is appended, so it moves to the end: [X, E, Y] becomes [X, Y, E'].
			for (int index = 0; index < extraRecords.@do(); index++)
			{
				AttributeEntry existing = (AttributeEntry)extraRecords.a(index);
				if (existing.bm().equals(e.bu))
				{
					extraRecords.@if(index);
					break;
				}
			}
			AttributeEntry entry = new AttributeEntry(e.bu, false, new OctetString(data));
			extraRecords.a(entry);
		}

		public virtual void WriteTo(OutputStream os)
		{
			Encode(GetTag(), os);
		}

		public static RecordSequenceReader GetReader()
		{
			return reader;
		}

		/// <summary>
		/// Decodes a <see cref="RecordSequence"/> from its four-element sequence.
		/// </summary>
		public class RecordSequenceReader : java.lang.Object, IDecoder
		{
			private ElementList.ItemBuilder itemBuilder;

			public RecordSequenceReader()
			{
				itemBuilder = new ElementList.ItemBuilder();
				LabeledValue.LabeledValueSpec versionSpec = LabeledValue.@if(new Asn1Tag(0L), DerInteger.GetDecoder());
				// The version decoder is given a LabeledValue holding 0, which matches the default
				// that Encode leaves out.
				itemBuilder.@if((IDecoder)versionSpec, new LabeledValue(new Asn1Tag(0L), new DerInteger(0L)));

				// Choice alternatives are registered under tags 1, 2, 4, 6, 7 and 8. Tag 4 goes
				// through a separate call that wraps the DistinguishedName decoder in a
				// LabeledValue spec, which is why GetExplicitTag and GetTaggedValue unwrap a
				// LabeledValue for tag 4.
				ContentChoice.ChoiceBuilder choiceBuilder = new ContentChoice.ChoiceBuilder();
				choiceBuilder.a(Asn1Tag.a(1L), (IDecoder)DerIA5String.GetCodec());
				choiceBuilder.a(Asn1Tag.a(2L), (IDecoder)DerIA5String.GetCodec());
				choiceBuilder.@if((IDecoder)LabeledValue.@if(Asn1Tag.a(4L), DistinguishedName.aR()));
				choiceBuilder.a(Asn1Tag.a(6L), (IDecoder)DerIA5String.GetCodec());
				choiceBuilder.a(Asn1Tag.a(7L), (IDecoder)OctetString.GetDecoder());
				choiceBuilder.a(Asn1Tag.a(8L), (IDecoder)ObjectIdentifier.GetDecoder());
				itemBuilder.@new(LabeledValue.@if(Asn1Tag.a(1L), choiceBuilder));

				itemBuilder.@int(new ElementList.ItemWrapper((IDecoder)SequenceItem.I()));
				itemBuilder.@new(new LabeledValue.LabeledValueSpec(new Asn1Tag(2L), new ElementList.ItemWrapper((IDecoder)AttributeEntry.bn())));
			}

			public virtual IEncodable ReadWithTag(Asn1Tag tag, InputStream input)
			{
				ElementList list = (ElementList)itemBuilder.a(tag, input);
				// Positions follow the builder: 0 version, 1 choice, 2 records, 3 extras.
				// Positions 1 and 3 can be null and are unwrapped from their LabeledValue only
				// when present, while 0 and 2 are cast directly.
				Checks.a(list.@do() == 4);
				IEncodable choiceValue;
				if (list.a(1) == null)
				{
					choiceValue = null;
				}
				else
				{
					choiceValue = ((LabeledValue)list.a(1)).u();
				}
				IEncodable extraValue;
				if (list.a(3) == null)
				{
					extraValue = null;
				}
				else
				{
					extraValue = ((LabeledValue)list.a(3)).u();
				}
				return new RecordSequence((DerInteger)((LabeledValue)list.a(0)).u(), (ContentChoice)choiceValue, (ElementList)list.a(2), (ElementList)extraValue);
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
