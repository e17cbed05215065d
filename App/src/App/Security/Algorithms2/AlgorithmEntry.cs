/*
 * Base record for a named algorithm: a numeric id, a name returned by toString, an optional OID
 * and an optional list of associated classes. RequireOid turns a missing OID into a
 * NoSuchAlgorithmException, and MatchesClass tests an object against the class list. The static
 * DsaOid is a base that SignatureAlgorithm extends with further arcs.
 */
using System;

namespace App.Security.Algorithms2
{
	public class AlgorithmEntry : global::java.lang.Object
	{
		/// <summary>
		/// Never null: every constructor starts it as an empty array, and null arguments leave it
		/// empty.
		/// </summary>
		private global::java.lang.Class[] classes;
		protected internal int Id;
		internal string Name;
		protected internal global::App.Asn1.Time.ObjectIdentifier Oid;
		internal static global::App.Asn1.Time.ObjectIdentifier DsaOid;
		protected internal const short Code0 = 0;
		protected internal const short Code1 = 1;
		protected internal const short Code2 = 2;
		protected internal const short Code3 = 3;
		protected internal const short Code4 = 4;
		protected internal const short Code5 = 5;
		protected internal const short Code6 = 6;
		protected internal const short Code7 = 7;
		protected internal const short Code8 = 8;
		protected internal const short Code9 = 9;
		protected internal const short Code10 = 10;
		protected internal const short Code11 = 11;
		protected internal const short Code12 = 12;
		protected internal const short Code13 = 13;
		protected internal const short Code14 = 14;
		protected internal const short Code15 = 15;
		protected internal const short Code16 = 16;
		protected internal const short Code17 = 17;
		protected internal const short Code18 = 18;
		protected internal const short Code19 = 19;
		protected internal const short Code20 = 20;
		protected internal const short Code21 = 21;
		protected internal const short Code22 = 22;
		protected internal const short Code23 = 23;
		protected internal const short Code24 = 24;
		protected internal const short Code25 = 25;
		protected internal const short Code26 = 26;
		protected internal const short Code27 = 27;
		protected internal const short Code28 = 28;
		protected internal const short Code29 = 29;
		protected internal const short Code30 = 30;
		protected internal const short Code31 = 31;
		protected internal const short Code32 = 32;
		protected internal const short Code33 = 33;
		protected internal const short Code34 = 34;
		protected internal const short Code35 = 35;
		protected internal const short Code36 = 36;
		protected internal const short Code37 = 37;
		public static void InitializeConstants()
		{
		}
		/// <summary>
		/// The name is what callers pass to provider lookups such as Signature.getInstance and
		/// KeyPairGenerator.getInstance.
		/// </summary>
		public override string toString()
		{
			return this.Name;
		}
		/// <summary>
		/// Entries built without an OID throw here instead of returning null, so callers never
		/// receive a null identifier.
		/// </summary>
		public virtual global::App.Asn1.Time.ObjectIdentifier RequireOid()
		{
			if (this.Oid == null)
			{
				throw new global::java.security.NoSuchAlgorithmException();
			}
			return this.Oid;
		}
		protected internal AlgorithmEntry(int id, string name)
		{
			this.classes = new global::java.lang.Class[0];
			this.Id = id;
			this.Name = name;
		}
		protected internal AlgorithmEntry(int id, string name, global::App.Asn1.Time.ObjectIdentifier oid) : this(id, name)
		{
			this.Oid = oid;
		}
		private AlgorithmEntry()
		{
			this.classes = new global::java.lang.Class[0];
		}
		/// <summary>
		/// A null type gives an empty list, not a list holding null.
		/// </summary>
		protected internal AlgorithmEntry(int id, string name, global::App.Asn1.Time.ObjectIdentifier oid, global::java.lang.Class type) : this(id, name, oid)
		{
			if (type == null)
			{
				this.classes = new global::java.lang.Class[0];
				return;
			}
			this.classes = new global::java.lang.Class[]
			{
				type
			};
		}
		/// <summary>
		/// A null array keeps the empty list set by the chained constructor. A non-null array is
		/// stored without copying, so later changes by the caller show through.
		/// </summary>
		protected internal AlgorithmEntry(int id, string name, global::App.Asn1.Time.ObjectIdentifier oid, global::java.lang.Class[] types) : this(id, name, oid)
		{
			if (types != null)
			{
				this.classes = types;
			}
		}
		/// <summary>
		/// Returns null when no classes are set.
		/// </summary>
		public virtual global::java.lang.Class GetFirstClass()
		{
			if (this.classes.Length == 0)
			{
				return null;
			}
			return this.classes[0];
		}
		public virtual global::java.lang.Class[] GetClasses()
		{
			// Returns a copy of the array, so callers cannot change the entry's own list.
			return (global::java.lang.Class[])this.classes.Clone();
		}
		/// <summary>
		/// A null object matches only an entry with no classes. Otherwise the object's exact
		/// runtime class must equal a listed class, so a subclass of a listed class does not match.
		/// E.g. with classes [A], an instance of A gives true and null gives false.
		/// </summary>
		public virtual bool MatchesClass(object obj)
		{
			if (obj == null)
			{
				return this.classes.Length == 0;
			}
			if (this.classes.Length == 0)
			{
				return false;
			}
			global::java.lang.Class type = global::java.lang.Object.instancehelper_getClass(obj);
			for (int i = 0; i < this.classes.Length; i++)
			{
				if (global::java.lang.Object.instancehelper_equals(type, this.classes[i]))
				{
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// DsaOid is built here before any subclass appends arcs to it.
		/// </summary>
		static AlgorithmEntry()
		{
			global::App.Asn1.Time.ObjectIdentifier.EnsureInitialized();
			AlgorithmEntry.DsaOid = new global::App.Asn1.Time.ObjectIdentifier(new long[]
			{
				1L,
				2L,
				840L,
				10040L,
				4L
			});
		}
	}
}
