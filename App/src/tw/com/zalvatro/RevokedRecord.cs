/*
 * Read-only holder for one revoked CRL entry, with its serial number, revocation date and reason
 * value. All three are set once by the assembly-internal constructor, and TLCRL passes -1 as the
 * reason when the entry has none.
 */
using System;
using IKVM.Runtime;
using IKVM.Attributes;
using System.Runtime.CompilerServices;


namespace tw.com.zalvatro
{
	
	public class RevokedRecord:java.lang.Object
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal RevokedRecord(java.math.BigInteger sn, java.util.Date revokedDate, long reason)
		{
			this.SN = sn;
			this.revokedDate = revokedDate;
			this.reason = reason;
		}
		
		public virtual java.math.BigInteger getSN()
		{
			return SN;
		}
		
		public virtual java.util.Date getRevokedDate()
		{
			return revokedDate;
		}
		
		public virtual long getReason()
		{
			return reason;
		}
		
		
		
		private java.math.BigInteger SN;



		private java.util.Date revokedDate;
		
		private long reason;
	}
}
