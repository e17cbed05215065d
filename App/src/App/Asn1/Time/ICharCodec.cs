/*
 * Declares a two-way conversion between char arrays and byte arrays; each direction takes an array
 * and two int arguments and may throw CharConversionException.
 */
using IKVM.Runtime;
using IKVM.Attributes;
using System.Runtime.CompilerServices;


namespace App.Asn1.Time
{
	public interface ICharCodec
	{
		[ThrowsAttribute(typeof(java.io.CharConversionException))]
		byte[] Encode(char[] p0, int p1, int p2);
		
		[ThrowsAttribute(typeof(java.io.CharConversionException))]
		char[] Decode(byte[] p0, int p1, int p2);
	}
}
