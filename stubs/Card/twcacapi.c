/* Stand-in for TWCACAPI.dll, the CAPI signing library that 014 VELTEVIA (VeldeNix) calls: built as
 * libTWCACAPI.so from this file, capi.c and card.c. PFX signing and PKCS#7 verification are done with OpenSSL
 * (no certificate chain or CRL check: there is no Windows trust store here). The Windows "My" store that
 * VELTEVIA_Sign picks a certificate from is a folder, $ESET_CAPI_STORE or "CertStore" beside the library, of
 * <name>.crt / <name>.key PEM files (keys unencrypted, as the store guards them by the user's logon). */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <openssl/pkcs12.h>
#include <openssl/pkcs7.h>
#include "card.h"

EXPORT int VELTEVIA_PFXP7Sign(const unsigned char *pbP12, unsigned int lP12, const char *strPassword,
                       const unsigned char *pbData, unsigned int lData, int iFlags, int iHashFlag, int iKeyUsage,
                       char **pstrSignature)
{
    EVP_PKEY *key = NULL;
    X509 *cert = NULL;
    int rc;
    PKCS12 *p12 = pbP12 ? d2i_PKCS12(NULL, &pbP12, lP12) : NULL;
    if (!p12) return CG_RTN_INVALID_PARAM;
    if (!PKCS12_parse(p12, strPassword ? strPassword : "", &key, &cert, NULL) || !key || !cert)
        rc = CG_RTN_PASSWD_INVALID;
    else if ((rc = check_key_usage(cert, iKeyUsage)) == CG_RTN_SUCCESS)
        rc = p7_sign(cert, key, pbData ? pbData : (const unsigned char *)"", (int)lData, iFlags, iHashFlag,
                     pstrSignature);
    EVP_PKEY_free(key);
    X509_free(cert);
    PKCS12_free(p12);
    return rc;
}

static PKCS7 *p7_parse(const char *strSignature)
{
    int len;
    unsigned char *der = strSignature ? b64_decode(strSignature, &len) : NULL;
    const unsigned char *p = der;
    PKCS7 *p7 = der ? d2i_PKCS7(NULL, &p, len) : NULL;
    free(der);
    if (p7 && !PKCS7_type_is_signed(p7)) {
        PKCS7_free(p7);
        p7 = NULL;
    }
    return p7;
}

static X509 *p7_signer(PKCS7 *p7)
{
    STACK_OF(X509) *signers = PKCS7_get0_signers(p7, NULL, 0);
    X509 *cert = sk_X509_num(signers) > 0 ? X509_dup(sk_X509_value(signers, 0)) : NULL;
    sk_X509_free(signers);
    return cert;
}

EXPORT int VELTEVIA_Verify(const char *strSignature, const unsigned char *pData, unsigned int lData, const char *strSubject,
                    int iFlags, int iKeyUsage, int64_t iTime, char **pstrSignerInfo, char **pstrCert)
{
    PKCS7 *p7 = p7_parse(strSignature);
    if (!p7) return CG_RTN_INVALID_PKCS7;
    X509 *cert = p7_signer(p7);
    BIO *in = NULL;
    int rc = CG_RTN_SUCCESS;
    if (!cert) rc = CG_RTN_PKCS7_NO_CERTIFICATE;
    else if (PKCS7_get_detached(p7)) {
        if (!pData) rc = CG_RTN_BAD_CONTENT;
        else in = BIO_new_mem_buf(pData, (int)lData);
    } else if (pData) {
        ASN1_OCTET_STRING *content = p7->d.sign->contents->d.data;
        if (!content || content->length != (int)lData || memcmp(content->data, pData, lData) != 0)
            rc = CG_RTN_BAD_CONTENT;
    }
    if (rc == CG_RTN_SUCCESS && !PKCS7_verify(p7, NULL, NULL, in, NULL, PKCS7_NOVERIFY | PKCS7_BINARY))
        rc = CG_RTN_BAD_SIGNATURE;
    if (rc == CG_RTN_SUCCESS && strSubject) {
        char *subject = name_text(X509_get_subject_name(cert));
        if (!strstr(subject, strSubject)) rc = CG_RTN_CERT_NOT_FOUND;
        free(subject);
    }
    if (rc == CG_RTN_SUCCESS) rc = check_key_usage(cert, iKeyUsage);
    if (rc == CG_RTN_SUCCESS && iTime != 0) {
        time_t t = (time_t)iTime;
        if (X509_cmp_time(X509_get0_notBefore(cert), &t) > 0) rc = CG_RTN_CERT_NOT_YET_VALID;
        else if (X509_cmp_time(X509_get0_notAfter(cert), &t) < 0) rc = CG_RTN_CERT_EXPIRED;
    }
    if (cert) *pstrCert = cert_b64(cert);
    X509_free(cert);
    BIO_free(in);
    PKCS7_free(p7);
    return rc;
}

EXPORT int VELTEVIA_PKCS7GetUserCertificate(const char *strP7Cert, char **pstrX509Cert)
{
    PKCS7 *p7 = p7_parse(strP7Cert);
    if (!p7) return CG_RTN_INVALID_PKCS7;
    X509 *cert = p7_signer(p7);
    PKCS7_free(p7);
    if (!cert) return CG_RTN_PKCS7_NO_CERTIFICATE;
    *pstrX509Cert = cert_b64(cert);
    X509_free(cert);
    return CG_RTN_SUCCESS;
}

EXPORT int VELTEVIA_Sign(const unsigned char *pbData, unsigned int lData, const char *strSubject, int iFlags, int iKeyUsage,
                  char **strSignature)
{
    char labels[16][256];
    int rc = CG_RTN_CERT_NOT_FOUND;
    card_folder("ESET_CAPI_STORE", "CertStore");
    int n = card_labels(".crt", labels, 16);
    for (int i = 0; i < n && rc == CG_RTN_CERT_NOT_FOUND; i++) {
        X509 *cert = card_cert(labels[i]);
        char *subject = cert ? name_text(X509_get_subject_name(cert)) : NULL;
        EVP_PKEY *key = NULL;
        if (subject && (!strSubject || strstr(subject, strSubject)) &&
            check_key_usage(cert, iKeyUsage) == CG_RTN_SUCCESS && card_key(labels[i], "", &key) == CG_RTN_SUCCESS)
            rc = p7_sign(cert, key, pbData ? pbData : (const unsigned char *)"", (int)lData, iFlags, 0, strSignature);
        EVP_PKEY_free(key);
        free(subject);
        X509_free(cert);
    }
    return rc;
}
