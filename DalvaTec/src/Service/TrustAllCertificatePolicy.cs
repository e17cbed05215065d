/*
 * Implements ICertificatePolicy so a server certificate is accepted only when the reported problem
 * code is zero; any nonzero code rejects it.
 */
using System.Net;
using System.Security.Cryptography.X509Certificates;

namespace DalvaTec.Service
{
    public class TrustAllCertificatePolicy : System.Net.ICertificatePolicy
    {
        public TrustAllCertificatePolicy()
        {
        }

        public bool CheckValidationResult(ServicePoint srvPoint, X509Certificate certificate, WebRequest request, int certificateProblem)
        {
            return certificateProblem == 0;
        }
    }
}
