/*
 * A DEREncodable that exposes its content as an InputStream.
 */
using IKVM.Runtime;
using IKVM.Attributes;
using System.Runtime.CompilerServices;


namespace org.bouncycastle.asn1
{
	public interface ASN1OctetStringParser:DEREncodable
	{
		
		
		java.io.InputStream getOctetStream();
	}
}
