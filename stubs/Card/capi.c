/* Stand-in for the certificate-field calls that GPKI.dll (013 CGGPKICrypt) and TWCACAPI.dll (014 VELTEVIA) both
 * export under the same names: VELTEVIA_CertGet* on a base64 (or PEM) certificate, VELTEVIAMemFree, GetDLLVersion.
 * Compiled into libGPKI.so and libTWCACAPI.so. */
#include <stdlib.h>
#include <string.h>
#include "card.h"

EXPORT void VELTEVIAMemFree(void *pMem)
{
    free(pMem);
}

EXPORT int VELTEVIA_CertGetIssuerW(const char *strCert, int iFlags, unsigned short **pstrIssuer)
{
    X509 *cert = cert_parse(strCert);
    if (!cert) return CG_RTN_INVALID_CERT;
    char *name = name_text(X509_get_issuer_name(cert));
    *pstrIssuer = utf16(name);
    free(name);
    X509_free(cert);
    return CG_RTN_SUCCESS;
}

EXPORT int VELTEVIA_CertGetSubjectW(const char *strCert, int iFlags, unsigned short **pstrSubject)
{
    X509 *cert = cert_parse(strCert);
    if (!cert) return CG_RTN_INVALID_CERT;
    char *name = name_text(X509_get_subject_name(cert));
    *pstrSubject = utf16(name);
    free(name);
    X509_free(cert);
    return CG_RTN_SUCCESS;
}

EXPORT int VELTEVIA_CertGetNotAfter(const char *strCert, int iFlags, char *strNotAfter)
{
    X509 *cert = cert_parse(strCert);
    if (!cert) return CG_RTN_INVALID_CERT;
    time_text(X509_get0_notAfter(cert), strNotAfter);
    X509_free(cert);
    return CG_RTN_SUCCESS;
}

EXPORT int VELTEVIA_CertGetNotBefore(const char *strCert, int iFlags, char *strNotBefore)
{
    X509 *cert = cert_parse(strCert);
    if (!cert) return CG_RTN_INVALID_CERT;
    time_text(X509_get0_notBefore(cert), strNotBefore);
    X509_free(cert);
    return CG_RTN_SUCCESS;
}

EXPORT int VELTEVIA_CertGetSerialNumber(const char *strCert, int iFlags, char **pstrSerialNumber)
{
    X509 *cert = cert_parse(strCert);
    if (!cert) return CG_RTN_INVALID_CERT;
    *pstrSerialNumber = serial_hex(cert);
    X509_free(cert);
    return CG_RTN_SUCCESS;
}

EXPORT int GetDLLVersion(int iFlags, char **ver)
{
    *ver = strdup("1,0,0,0");
    return CG_RTN_SUCCESS;
}
