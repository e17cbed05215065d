/*
 * A Digest that also reports a byte length through getByteLength.
 */
using IKVM.Runtime;
using IKVM.Attributes;
using System.Runtime.CompilerServices;


namespace org.bouncycastle.crypto
{
	public interface ExtendedDigest:Digest
	{
		
		int getByteLength();
	}
}
