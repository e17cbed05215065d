/*
 * Holds a date and writes or reads it as ASN.1 UTCTime or GeneralizedTime text, with subclasses
 * choosing the variant through IsUtc and IsUtcFormat and supplying the tag. WriteTo passes the
 * subclass tag to WriteTagged, which writes a header and then fixed-width digits in GMT. The
 * nested TimeParser reads the content characters, checks each field and resolves the time zone. It
 * then calls CreateValue so the subclass can wrap the resulting Date.
 */
namespace App.Asn1.Time
{
	using Checks = global::a.a.a.a.Checks;
	using Calendar = java.util.Calendar;
	using Date = java.util.Date;
	using InputStream = java.io.InputStream;
	using OutputStream = java.io.OutputStream;
	using StringBuffer = java.lang.StringBuffer;
	using TimeZone = java.util.TimeZone;

	public abstract class TimeBase : java.lang.Object, IEncodable
	{
		private Date date;

		/// <summary>
		/// WriteTagged uses this form for every header it writes; the static constructor sets it to
		/// primitive.
		/// </summary>
		public static Asn1Form DefaultFormat;

		public abstract Asn1Tag GetTag();

		protected internal abstract bool IsUtc();

		public static void EnsureInitialized()
		{
		}

		public virtual void WriteTagged(Asn1Tag tag, OutputStream os)
		{
			// The content length is fixed, because YYMMDDHHMMSSZ is 13 characters and
			// YYYYMMDDHHMMSSZ is 15, so the header can be written before any digit.
			if (IsUtc())
			{
				new Asn1Header(tag, DefaultFormat, 13L).WriteTo(os);
			}
			else
			{
				new Asn1Header(tag, DefaultFormat, 15L).WriteTo(os);
			}

			// Fields are read in GMT, so the trailing Z holds whatever the default zone is;
			// seconds are always written and milliseconds are dropped.
			Calendar calendar = Calendar.getInstance(TimeZone.getTimeZone("GMT"));
			calendar.setTime(date);
			int value;
			if (IsUtc())
			{
				// Only the last two digits are kept, so 2024 and 1924 both write 24, and the
				// parser maps them back with its 70 pivot.
				value = calendar.get(Calendar.YEAR);
				os.write(value % 100 / 10 + '0');
				os.write(value % 10 + '0');
			}
			else
			{
				value = calendar.get(Calendar.YEAR);
				os.write(value % 10000 / 1000 + '0');
				os.write(value % 1000 / 100 + '0');
				os.write(value % 100 / 10 + '0');
				os.write(value % 10 + '0');
			}

			// Calendar months count from 0, so January reads as 0 and is written as 01.
			value = calendar.get(Calendar.MONTH) + 1;
			Checks.Assert(value >= 1 && value <= 12);
			os.write(value / 10 + '0');
			os.write(value % 10 + '0');
			value = calendar.get(Calendar.DAY_OF_MONTH);
			Checks.Assert(value >= 1 && value <= 31);
			os.write(value / 10 + '0');
			os.write(value % 10 + '0');
			value = calendar.get(Calendar.HOUR_OF_DAY);
			Checks.Assert(value >= 0 && value <= 23);
			os.write(value / 10 + '0');
			os.write(value % 10 + '0');
			value = calendar.get(Calendar.MINUTE);
			Checks.Assert(value >= 0 && value <= 59);
			os.write(value / 10 + '0');
			os.write(value % 10 + '0');
			value = calendar.get(Calendar.SECOND);
			Checks.Assert(value >= 0 && value <= 59);
			os.write(value / 10 + '0');
			os.write(value % 10 + '0');
			os.write('Z');
		}

		public virtual Date GetDate()
		{
			return date;
		}

		private TimeBase()
		{
		}

		public TimeBase(Date d)
		{
			date = d;
		}

		public virtual void WriteTo(OutputStream os)
		{
			WriteTagged(GetTag(), os);
		}

		static TimeBase()
		{
			DefaultFormat = Asn1Form.Primitive;
		}

		public abstract class TimeParser : java.lang.Object
		{
			protected internal abstract Asn1Tag GetTag();

			protected internal abstract bool IsUtcFormat();

			protected internal abstract TimeBase CreateValue(Date d);

			public virtual IEncodable Parse(Asn1Tag tag, InputStream input)
			{
				DecodedContent.ContentReader reader = new DecodedContent.ContentReader();
				DecodedContent content = (DecodedContent)reader.Read(tag, input);
				char[] chars = content.GetChars();
				int pos = 0;
				int year;
				if (IsUtcFormat())
				{
					RequireLength(pos, 2, chars.Length);
					year = (chars[pos] - '0') * 10;
					year += chars[pos + 1] - '0';
					// Two-digit years pivot at 70: 69 becomes 2069 and 70 becomes 1970.
					if (year < 70)
					{
						year += 2000;
					}
					else
					{
						year += 1900;
					}

					pos += 2;
				}
				else
				{
					RequireLength(pos, 4, chars.Length);
					year = (chars[pos] - '0') * 1000;
					year += (chars[pos + 1] - '0') * 100;
					year += (chars[pos + 2] - '0') * 10;
					year += chars[pos + 3] - '0';
					RequireRange(year, 0, 9999, "year");
					pos += 4;
				}

				RequireLength(pos, 2, chars.Length);
				int month = (chars[pos] - '0') * 10;
				month += chars[pos + 1] - '0';
				RequireRange(month, 1, 12, "month");
				// The month is stored zero-based for Calendar.set, so an input month of 03 becomes
				// 2.
				month += -1;
				pos += 2;
				RequireLength(pos, 2, chars.Length);
				int day = (chars[pos] - '0') * 10;
				day += chars[pos + 1] - '0';
				RequireRange(day, 1, 31, "day");
				pos += 2;
				RequireLength(pos, 2, chars.Length);
				int hour = (chars[pos] - '0') * 10;
				hour += chars[pos + 1] - '0';
				RequireRange(hour, 0, 23, "hour");
				pos += 2;
				RequireLength(pos, 2, chars.Length);
				int minute = (chars[pos] - '0') * 10;
				minute += chars[pos + 1] - '0';
				RequireRange(minute, 0, 59, "minute");
				pos += 2;
				int second;
				// Seconds are optional: they are read only when a digit follows the minutes, and
				// otherwise they are 0.
				if (pos < chars.Length && chars[pos] >= '0' && chars[pos] <= '9')
				{
					RequireLength(pos, 2, chars.Length);
					second = (chars[pos] - '0') * 10;
					second += chars[pos + 1] - '0';
					RequireRange(second, 0, 59, "second");
					pos += 2;
				}
				else
				{
					second = 0;
				}

				if (!IsUtcFormat())
				{
					// For GeneralizedTime, anything before the zone marker, such as a fraction
					// like .123, is skipped and does not affect the result.
					while (pos < chars.Length && chars[pos] != '+' && chars[pos] != '-' && chars[pos] != 'Z')
					{
						pos++;
					}
				}

				int offsetHours;
				int offsetMinutes;
				TimeZone zone;
				if (pos < chars.Length)
				{
					RequireLength(pos, 1, chars.Length);
					if (chars[pos] == '+' || chars[pos] == '-')
					{
						bool negative = chars[pos] == '-';
						RequireLength(pos + 1, 4, chars.Length);
						offsetHours = (chars[pos + 1] - '0') * 10;
						offsetHours += chars[pos + 2] - '0';
						offsetMinutes = (chars[pos + 3] - '0') * 10;
						offsetMinutes += chars[pos + 4] - '0';
						pos += 5;
						RequireRange(offsetHours, 0, 23, "hour offset");
						RequireRange(offsetMinutes, 0, 59, "minute offset");
						if (negative)
						{
							offsetHours = -offsetHours;
							offsetMinutes = -offsetMinutes;
						}

						zone = (TimeZone)TimeZone.getTimeZone("GMT").clone();
						// The offset is in milliseconds; for -0530 both parts are negated, giving
						// (-5*60 - 30)*60*1000 = -19800000. It is set on a clone, so the zone
						// object returned by getTimeZone is not changed.
						zone.setRawOffset((offsetHours * 60 + offsetMinutes) * 60 * 1000);
					}
					else if (chars[pos] == 'Z')
					{
						pos++;
						zone = (TimeZone)TimeZone.getTimeZone("GMT").clone();
					}
					else
					{
						string message = new StringBuffer().append("Invalid character ").append(chars[pos]).toString();
						throw new Asn1Exception(message);
					}
				}
				else
				{
					// A GeneralizedTime without a zone is read as local time in the default zone,
					// while a UTCTime must have a zone.
					if (IsUtcFormat())
					{
						throw new Asn1Exception("no timezone specified for UTCTime");
					}

					zone = TimeZone.getDefault();
				}

				// Any character left after the zone rejects the whole value.
				if (pos != chars.Length)
				{
					throw new Asn1Exception("Extra characters at end");
				}

				Calendar calendar = Calendar.getInstance(zone);
				calendar.set(year, month, day, hour, minute, second);
				// The six-field set leaves milliseconds at the value getInstance took from the
				// current time, so they are cleared here.
				calendar.set(Calendar.MILLISECOND, 0);
				return CreateValue(calendar.getTime());
			}

			private static void RequireLength(int pos, int count, int length)
			{
				// Checks that count characters remain from pos onward, so two-digit field reads
				// never index past the array.
				if (pos + count > length)
				{
					throw new Asn1Exception("Too few characters in TimeBase");
				}
			}

			private static void RequireRange(int value, int min, int max, string name)
			{
				if (value < min || value > max)
				{
					string message = new StringBuffer().append("Invalid ").append(name).toString();
					throw new Asn1Exception(message);
				}
			}

			public TimeParser()
			{
			}

			public virtual bool Matches(Asn1Tag tag)
			{
				return GetTag().equals(tag);
			}

			/// <summary>
			/// This overload parses with the parser's own tag.
			/// </summary>
			public virtual IEncodable Parse(InputStream input)
			{
				return Parse(GetTag(), input);
			}
		}
	}
}
