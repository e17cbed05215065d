/*
 * Checks a certificate's revocation status over HTTP. checkStatus(xc) gets the responder URL from
 * CertUtil.getOCSP and hands off to checkStatus(xc, str). That overload parses the certificate,
 * builds a request carrying a fresh 16-byte nounce, POSTs it and parses the reply. The reply is
 * accepted only if it echoes the nounce and passes the ae().am() check; then the int from
 * sresp.aJ().V() is returned. Failures inside that overload come back as codes 13 to 16 instead of
 * exceptions. Every call shares the static RAND generator and the static _debug flag, and that
 * flag also makes the calls write request.der and response.der to the working directory.
 */
using System;
using IKVM.Runtime;
using IKVM.Attributes;
using System.Runtime.CompilerServices;
using App.Asn1.Time;
using App.Certificates.Signed;
using global::Encoding.Structures;


namespace tw.com.zalvatro
{
	
	public class OCSP:java.lang.Object
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OCSP()
		{
		}
		
		/// <summary>
		/// Runs once before the class is first used, so debugging starts off and every checkStatus
		/// call shares one SecureRandom.
		/// </summary>
		static OCSP()
		{
			_debug = false;
			NOUNCE_OID = new ObjectIdentifier("1.3.6.1.5.5.7.48.1.2");
			RAND = new java.security.SecureRandom();
		}
		
		public static bool getDebug()
		{
			return _debug;
		}
		
		public static void  setDebug(bool b)
		{
			_debug = b;
		}
		
		/// <summary>
		/// str is used as the responder URL exactly as given; the whole exchange sits inside one
		/// try, so any failure becomes a return code instead of propagating to the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]  
        public static int checkStatus(java.security.cert.X509Certificate xc, System.String str)
        {
            try
            {
                java.io.ByteArrayInputStream input = new java.io.ByteArrayInputStream(xc.getEncoded());
                
                SignedCertificate cert = (SignedCertificate) SignedCertificate.GetReader().Parse(input);
                
                CertificateId id = new CertificateId(cert);
                
                // A fresh 16 random bytes is drawn on each call, and the same array is compared
                // with the reply later, so a reply carrying another call's nounce ends in 13.
                byte[] nounce = new byte[16];
                
                RAND.nextBytes(nounce);
                
                RecordSequence request = new RecordSequence(cert.GetCertificateInfo().a9(), id, (ElementList) null);
                
                request.SetExtra(nounce);
                
                OcspRequestEncoder ocspReq = new OcspRequestEncoder(request, null);
                
                // If the connection is not an HttpURLConnection, the cast fails and the
                // System.Exception handler returns 16; a malformed URL raises
                // MalformedURLException, which is an IOException, and gives 15.
                java.net.HttpURLConnection con = (java.net.HttpURLConnection) new java.net.URL(str).openConnection();
                
                con.setRequestMethod("POST");
                
                con.setRequestProperty("Content-Type", "application/ocsp-request");
                
                // This must come before getOutputStream, because HttpURLConnection refuses to hand
                // out an output stream while doOutput is false.
                con.setDoOutput(true);
                
                java.io.OutputStream output = con.getOutputStream();
                
                // With HttpURLConnection's default buffering, the written body is sent when the
                // response is first asked for, either by getResponseMessage in debug mode or by
                // getInputStream below.
                ocspReq.a(output);
                
                output.flush();
                
                if (_debug)
                {
                    java.io.FileOutputStream fos = new java.io.FileOutputStream("request.der");
                    
                    ocspReq.a(fos);
                    
                    fos.close();
                    
                    System.Console.Out.WriteLine("Http Response:" + con.getResponseMessage());
                }
                
                // getInputStream throws IOException when the HTTP status is an error, so a
                // rejected request ends in 15 and the parse step is never reached.
                java.io.InputStream inStream = con.getInputStream();
                
                java.io.BufferedInputStream bufIn = new java.io.BufferedInputStream(inStream);
                
                OcspResponse ocspResponse = (OcspResponse) OcspResponse.aa().Parse(bufIn);
                
                if (_debug)
                {
                    System.Console.Out.WriteLine("OCSP response:" + ocspResponse.ab());
                    
                    java.io.FileOutputStream fos2 = new java.io.FileOutputStream("response.der");
                    
                    ocspResponse.a(fos2);
                    
                    fos2.close();
                }
                
                // Only the first 16 bytes are compared, and any extra returned bytes are ignored.
                // If the returned array is null or shorter than 16, the resulting exception falls
                // to the System.Exception handler and the method returns 16.
                byte[] returnedNounce = ocspResponse.ae().aq().aA();
                
                int i = 0;
                for (;i < nounce.Length; i++)
                {
                    if (nounce[i] != returnedNounce[i])
                    {
                        return OCSP_NOUNCE_CHANGED;
                    }
                }
                
                if (_debug)
                    System.Console.Out.WriteLine("OCSP nounce verified");
                
                // This check runs only after the nounce matched, so a reply that fails both checks
                // returns 13, not 14.
                if (!ocspResponse.ae().am())
                {
                    if (_debug)
                        System.Console.Out.WriteLine("Fail to verify ocsp response");
                    
                    return OCSP_SIGNATURE_VERIFY_FAIL;
                }
                
                ElementList s_res = ocspResponse.ae().aq().aC();
                
                // A failed cast to Attachment here is caught by the System.Exception handler and
                // reported as 16.
                Attachment sresp = (Attachment) ((ElementCollection) s_res).a(0);
                
                if (_debug)
                    System.Console.Out.WriteLine("Verify successful");
                
                return sresp.aJ().V();
            }
            catch (java.security.cert.CertificateEncodingException)
            {
                // This exception comes from xc.getEncoded and is reported with the same 16 as any
                // unexpected failure.
                return OCSP_SERVER_ERROR;
            }
            catch (java.io.IOException)
            {
                // This handler covers URL, connection and stream errors, including failures to
                // create the debug files.
                return OCSP_CONNECTION_FAIL;
            }
            catch (System.Exception)
            {
                // This handler catches everything else, such as failed casts and the index or null
                // errors from the nounce comparison.
                return OCSP_SERVER_ERROR;
            }
        
        }
        /// <summary>
        /// Looks up the responder address in the certificate itself, so no network traffic happens
        /// when the address is missing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]  
        public static int  checkStatus(java.security.cert.X509Certificate xc)
        {
            System.String ocspURI = tw.com.zalvatro.CertUtil.getOCSP(xc);
            
            // Only a null result counts as missing, and it returns 12 before any request is built.
            if (ocspURI == null)
            {
                return NO_OCSP_URL;
            }
            
            if (_debug)
                System.Console.Out.WriteLine("OCSP URL=" + ocspURI);
            
            return checkStatus(xc, ocspURI);
        }
        
        /// <summary>
        /// 12 comes only from the one-argument overload, and 13 to 16 come only from the
        /// two-argument one.
        /// </summary>
        public const int NO_OCSP_URL = 12;
        public const int OCSP_NOUNCE_CHANGED = 13;
        public const int OCSP_SIGNATURE_VERIFY_FAIL = 14;
        public const int OCSP_CONNECTION_FAIL = 15;
        public const int OCSP_SERVER_ERROR = 16;
        
		/// <summary>
		/// Static and shared by every caller; when set, checkStatus writes files and prints to the
		/// console.
		/// </summary>
		internal static bool _debug;
		
		/// <summary>
		/// Declared as Random but holding the SecureRandom from the static constructor, which
		/// supplies every nounce.
		/// </summary>
		internal static java.util.Random RAND;

        internal static ObjectIdentifier NOUNCE_OID;
		
	}
}
