/*
 * Anything that can hand back a DERObject through getDERObject.
 */
using IKVM.Runtime;
using IKVM.Attributes;
using System.Runtime.CompilerServices;


namespace org.bouncycastle.asn1
{
	public interface DEREncodable
	{
		DERObject getDERObject();
	}
}
