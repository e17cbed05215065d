/*
 * A DEREncodable that reports an int tag number and builds a DEREncodable parser from an int and a
 * bool, possibly throwing IOException.
 */
using IKVM.Runtime;
using IKVM.Attributes;
using System.Runtime.CompilerServices;


namespace org.bouncycastle.asn1
{
	public interface ASN1TaggedObjectParser:DEREncodable
	{
		
		int getTagNo();
		
		[ThrowsAttribute(typeof(java.io.IOException))]
		DEREncodable getObjectParser(int i, bool b);
	}
}
