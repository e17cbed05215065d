/*
 * Produces and checks CMS/PKCS#7 signed messages that embed the signed bytes. Sign wraps data
 * under one signer, Verify checks such a message against an expected certificate, and
 * ExtractEnvelopedData returns the embedded bytes. The methods share no state apart from the
 * logger.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates; 


namespace syvebex.s050.common.util
{
  	public class PKCS7Signatures
	{
	
	private static readonly log4net.ILog _logger = log4net.LogManager.GetLogger("AppLogger");

	public static byte[] Sign(byte[] data, X509Certificate2 certificate)
	{
		if (data == null)
		{
		throw new ArgumentNullException("data");
		}
		if (certificate == null)
		{
		throw new ArgumentNullException("certificate");
		}

		ContentInfo content = new ContentInfo(data);
		// Passing false makes the signature attached, so the encoded output carries the data
		// itself, which ExtractEnvelopedData depends on.
		SignedCms signedCms = new SignedCms(content, false);
		CmsSigner cmsSigner = new CmsSigner(SubjectIdentifierType.IssuerAndSerialNumber,
		certificate);
		// The certificate must hold a private key for the signature to be computed; otherwise a
		// CryptographicException is thrown.
		signedCms.ComputeSignature(cmsSigner);
		return signedCms.Encode();
	}

	public static bool Verify(byte[] signature, X509Certificate2 certificate)
	{
		if (signature == null)
		{
		throw new ArgumentNullException("signature");
		}
		if (certificate == null)
		{
		throw new ArgumentNullException("certificate");
		}

		SignedCms signedCms = new SignedCms();
		// Decoding sits outside the try, so a malformed message throws CryptographicException to
		// the caller instead of returning false.
		signedCms.Decode(signature);

		try
		{
		// Passing true checks only the signature values against the given certificate, with no
		// chain or trust validation.
		signedCms.CheckSignature(new X509Certificate2Collection(certificate), true);
		foreach (SignerInfo signerInfo in signedCms.SignerInfos)
		{
		// A signer that carries its own certificate must match the expected certificate by
		// thumbprint, compared without regard to case.
		if (signerInfo.Certificate != null
			&& !string.Equals(signerInfo.Certificate.Thumbprint, certificate.Thumbprint, StringComparison.OrdinalIgnoreCase))
		{
			return false;
		}
		}
		return true;
		}
		catch (CryptographicException e)
		{
		_logger.Error(e.StackTrace);
		return false;
		}
	}

	public static byte[] ExtractEnvelopedData(byte[] signature)
	{
		if (signature == null)
		{
		throw new ArgumentNullException("signature");
		}

		SignedCms signedCms = new SignedCms();
		signedCms.Decode(signature);
		if (signedCms.Detached)
		{
		throw new InvalidOperationException(
			"Cannot extract enveloped content from a detached signature.");
		}
		return signedCms.ContentInfo.Content;
	}
	}
}
