/*
 * A DEREncodable that hands out DEREncodable items through readObject, which may throw
 * IOException.
 */
using IKVM.Runtime;
using IKVM.Attributes;
using System.Runtime.CompilerServices;


namespace org.bouncycastle.asn1
{
	public interface ASN1SequenceParser:DEREncodable
	{
		[ThrowsAttribute(typeof(java.io.IOException))]
		DEREncodable readObject();
	}
}
