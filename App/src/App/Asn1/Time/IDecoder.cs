/*
 * Contract for reading an IEncodable from an InputStream, either plainly or under a given Asn1Tag,
 * plus a Matches test on a tag; both reads may throw IOException or Asn1Exception.
 */
using System;
using IKVM.Runtime;
using IKVM.Attributes;
using System.Runtime.CompilerServices;


namespace App.Asn1.Time
{
	
	
	public interface IDecoder
	{
		[ThrowsAttribute(new System.Type[] { typeof(java.io.IOException), typeof(Asn1Exception) })]
		IEncodable Parse(java.io.InputStream @is);
		
		[ThrowsAttribute(new System.Type[] { typeof(java.io.IOException), typeof(Asn1Exception) })]
		IEncodable ParseWith(Asn1Tag p0, java.io.InputStream @is);
		
		bool Matches(Asn1Tag p0);
	}
}
