/*
 * Contract for a resettable digest that takes input through two update overloads, reports its size
 * and name, and writes its result through doFinal.
 */
using IKVM.Runtime;
using IKVM.Attributes;
using System.Runtime.CompilerServices;


namespace org.bouncycastle.crypto
{
	public interface Digest
	{
		int getDigestSize();
		
		void  update(byte[] barr, int i1, int i2);
		
		int doFinal(byte[] barr, int i);
		
		string getAlgorithmName();
		
		void  update(byte b);
		
		void  reset();
    }
}
