/*
 * Contract for encoding or decoding a byte array with two int arguments, or decoding a string,
 * onto an OutputStream; each call returns an int and may throw IOException.
 */
using System;
using IKVM.Runtime;
using IKVM.Attributes;
using System.Runtime.CompilerServices;


namespace org.bouncycastle.util.encoders
{
	
	public interface Encoder
	{
		[ThrowsAttribute(typeof(java.io.IOException))]
		int encode(byte[] barr, int i1, int i2, java.io.OutputStream os);
		
		[ThrowsAttribute(typeof(java.io.IOException))]
		int decode(byte[] barr, int i1, int i2, java.io.OutputStream os);
		
		[ThrowsAttribute(typeof(java.io.IOException))]
		int decode(System.String str, java.io.OutputStream os);
	}
}
