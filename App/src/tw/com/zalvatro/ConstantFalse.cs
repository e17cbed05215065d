/*
 * A sealed internal class with two static predicates, IsDisabled and IsUnset, and both of them
 * return the constant false.
 */
using System;
using IKVM.Runtime;
using IKVM.Attributes;
using System.Runtime.CompilerServices;


namespace tw.com.zalvatro
{
	
	internal sealed class ConstantFalse:java.lang.Object
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ConstantFalse()
		{
		}
		
		
		public static bool IsDisabled()
		{
			return false;
		}

		public static bool IsUnset()
		{
			return false;
		}
	}
}
