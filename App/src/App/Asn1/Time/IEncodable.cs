/*
 * Contract for objects that report an Asn1Tag and write themselves to an OutputStream, with or
 * without a given tag; both writes may throw IOException.
 */
using IKVM.Runtime;
using IKVM.Attributes;
using System.Runtime.CompilerServices;


namespace App.Asn1.Time
{
	public interface IEncodable
	{
		Asn1Tag GetObject();
		
		[ThrowsAttribute(typeof(java.io.IOException))]
		void  WriteObjectTo(Asn1Tag p0, java.io.OutputStream os);
		
		[ThrowsAttribute(typeof(java.io.IOException))]
		void  WriteTo(java.io.OutputStream os);
	}
}
