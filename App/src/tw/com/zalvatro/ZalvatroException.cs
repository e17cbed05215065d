/*
 * A Java-style checked exception that extends java.lang.Exception and can be built from a message,
 * a cause, or both; each constructor just passes its arguments to the base class.
 */
using System;
using IKVM.Runtime;
using IKVM.Attributes;
using System.Runtime.CompilerServices;


namespace tw.com.zalvatro
{
	
	public class ZalvatroException:java.lang.Exception
	{
		[MethodImpl(MethodImplOptions.NoInlining)]   public ZalvatroException(System.String str):base(str)
		{
		}
		 
		[MethodImpl(MethodImplOptions.NoInlining)]   public ZalvatroException(System.Exception t):base(t)
		{
		}
		 
		[MethodImpl(MethodImplOptions.NoInlining)]   public ZalvatroException(System.String str, System.Exception t):base(str, t)
		{
		}
	}
}
