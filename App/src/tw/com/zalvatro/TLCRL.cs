/*
 * Parses an X.509 CRL from a stream or byte array and indexes its revoked entries by serial number
 * as RevokedRecord objects. Each record carries the revocation date and a reason value taken from
 * one byte of an entry extension, or -1 when that extension is absent. The parsed X509CRL is kept
 * so later calls can check its signature, read its update dates and pull values out of raw
 * extension bytes at fixed offsets. The table is built once in the constructor, and nothing in
 * this class changes it afterwards.
 */
using System;
using IKVM.Runtime;
using IKVM.Attributes;
using System.Runtime.CompilerServices;


namespace tw.com.zalvatro
{
	
	public class TLCRL:java.lang.Object
	{
		/// <summary>
		/// Never null once the constructor has returned; every getter and both verify overloads
		/// read it.
		/// </summary>
		private java.security.cert.X509CRL crl;



		/// <summary>
		/// Maps a BigInteger serial number to its RevokedRecord; the field is internal, so other
		/// code in the assembly can reach it too.
		/// </summary>
		internal java.util.Hashtable revokedTable;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(typeof(java.security.cert.CertificateEncodingException))]
		public TLCRL(java.io.InputStream @is)
		{
			try
			{
				// Asks specifically for the provider named SUN; if that provider is missing, the
				// exception is caught below and reported as bad encoding.
				java.security.cert.CertificateFactory cf = java.security.cert.CertificateFactory.getInstance("X509", "SUN");
				crl = (java.security.cert.X509CRL) cf.generateCRL(@is);
				
				
				java.util.Set revokedCertSet = crl.getRevokedCertificates();
				// getRevokedCertificates returns null for a CRL with no entries, and substituting
				// an empty set leaves the table empty.
				if (revokedCertSet == null)
				{
					revokedCertSet = new java.util.HashSet();
				}
				
				java.util.Iterator it = revokedCertSet.iterator();
				
				
				revokedTable = new java.util.Hashtable();
				int i = 0;
				
				// Counting up to size() while pulling from the iterator visits each entry once,
				// since the set does not change during the loop.
				for (; i < revokedCertSet.size(); i++)
				{
					java.security.cert.X509CRLEntry o = (java.security.cert.X509CRLEntry) it.next();
					java.math.BigInteger sn = o.getSerialNumber();
					java.util.Date revokedDate = o.getRevocationDate();
					// getExtensionValue returns the DER-encoded octet string that wraps the
					// extension value, or null when the entry has no such extension.
					byte[] reason = o.getExtensionValue("2.5.29.21");
					
					
					
					int j = - 1;
					if (reason != null)
					{
						
						// Takes the fifth byte of that encoding; the sbyte cast sign-extends, so
						// 0x01 gives 1 but 0x81 gives -127.
						j = (sbyte) reason[4];
					}

					// Hashtable.put replaces an earlier record with the same serial number, so for
					// duplicates the entry iterated last wins.
					revokedTable.put(sn, new RevokedRecord(sn, revokedDate, j));

                }
			}
			catch (System.Exception)
			{
                // Every failure in the block, including I/O errors and failed casts, surfaces only
                // as this message, and the original exception is not attached.
                throw new java.security.cert.CertificateEncodingException("Bad CRL encoding");
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual java.math.BigInteger getCRLNumber()
		{
			// Returns null when the extension is absent. Otherwise it drops the first four bytes
			// and reads the rest as a big-endian two's-complement integer; for example, a six-byte
			// value ending in 01 00 gives 256.
			byte[] data = crl.getExtensionValue("2.5.29.20");
			
			
			if (data == null)
			{
				return null;
			}
			
			
			
			byte[] tmp = new byte[data.Length - 4];
			
			ByteCodeHelper.arraycopy_primitive_1(data, 4, tmp, 0, tmp.Length);
			return new java.math.BigInteger(tmp);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual System.String getFreshCRLDistributionPoint()
		{
			byte[] data = crl.getExtensionValue("2.5.29.46");
			
			if (data == null)
			{
				return null;
			}
			
			// Skips the first 12 bytes and decodes the rest with the platform default charset, so
			// a 20-byte value yields a string built from its last 8 bytes.
			return java.lang.String.newhelper(data, 12, data.Length - 12);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(typeof(java.security.cert.CertificateEncodingException))]
		public TLCRL(byte[] barr):this(new java.io.ByteArrayInputStream(barr))
		{
		}
		
		/// <summary>
		/// Only SignatureException maps to false; a wrong key type, a missing provider or an
		/// unknown algorithm still propagates as an exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new System.Type[] { typeof(java.security.NoSuchProviderException), typeof(java.security.InvalidKeyException), typeof(java.security.NoSuchAlgorithmException), typeof(java.security.cert.CRLException) })]
		public virtual bool verify(java.security.PublicKey pk)
		{
			try
			{
				crl.verify(pk);
			}
			catch (java.security.SignatureException)
			{
                return false;
			}
            return true;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new System.Type[] { typeof(java.security.cert.CertificateEncodingException), typeof(java.security.cert.CertificateEncodingException), typeof(java.security.SignatureException), typeof(java.security.NoSuchProviderException), typeof(java.security.InvalidKeyException), typeof(java.security.NoSuchAlgorithmException), typeof(java.security.cert.CRLException) })]
		public virtual bool verify(java.security.cert.X509Certificate xc)
		{
			// Checks the CRL against the public key of xc, as in the PublicKey overload; the
			// certificate itself is not checked.
			try
			{
				crl.verify(xc.getPublicKey());
			}
			catch (java.security.SignatureException)
			{
                return false;
			}
            return true;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual java.util.Date getThisUpdate()
		{
			return crl.getThisUpdate();
		}
		/// <summary>
		/// X509CRL.getNextUpdate returns null when the CRL omits that field.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual java.util.Date getNextUpdate()
		{
			return crl.getNextUpdate();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual java.math.BigInteger getDeltaCRLIndicator()
		{
            // Uses the same four-byte skip as getCRLNumber on a different extension, and returns
            // null when that extension is absent.
            byte[] data = crl.getExtensionValue("2.5.29.27");
			if (data == null)
			{
				return null;
			}
			byte[] tmp = new byte[data.Length - 4];
			
			ByteCodeHelper.arraycopy_primitive_1(data, 4, tmp, 0, tmp.Length);
			return new java.math.BigInteger(tmp);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual RevokedRecord getRevokedRecord(java.math.BigInteger bi)
		{
			// BigInteger keys compare by value, so any equal instance finds the record; an unknown
			// serial gives null, and a null argument makes Hashtable throw NullPointerException.
			return (RevokedRecord) revokedTable.get(bi);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual RevokedRecord[] getRevokedRecords()
		{
			// An empty table gives null instead of a zero-length array, so callers must check for
			// null.
			if (revokedTable.size() == 0)
			{
				return null;
			}
			else
			{
				// The array is filled in Hashtable's iteration order, which is not tied to the
				// order of the CRL entries.
				return (RevokedRecord[]) revokedTable.values().toArray(new RevokedRecord[revokedTable.size()]);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void  main(System.String[] strarr)
		{
			try
			{
				// Parses moica.crl from the working directory and prints two extension values; any
				// error only prints a stack trace.
				TLCRL tlcrl = new TLCRL(new java.io.FileInputStream("moica.crl"));
				
				java.lang.System.@out.println(tlcrl.getCRLNumber());
				java.lang.System.@out.println(tlcrl.getFreshCRLDistributionPoint());
			}
			catch (System.Exception e)
			{
				java.lang.Throwable.instancehelper_printStackTrace(e);
			}
		}
	}
}
