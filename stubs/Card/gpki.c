/* Stand-in for GPKI.dll, the GPKI card middleware that 013 CGGPKICrypt (CGGPKICryptLib) calls: built as
 * libGPKI.so from this file, capi.c and card.c. One reader with one card (see card.h); the PIN is the one that
 * decrypts the card's key; signing makes a base64 PKCS#7 SignedData with that key. */
#include <stdlib.h>
#include <string.h>
#include <openssl/sha.h>
#include "card.h"

typedef struct { EVP_PKEY *key; char label[256]; } Session;

static int pinErrors;

EXPORT void CGCryptMemFree(void *pMem)
{
    free(pMem);
}

static int first_label(char *label)
{
    char labels[1][256];
    if (card_labels(".crt", labels, 1) == 0) return P11_RTN_TOKEN_NOT_PRESENT;
    strcpy(label, labels[0]);
    return CG_RTN_SUCCESS;
}

static int check_pin(const char *label, const char *pin, EVP_PKEY **key)
{
    int rc = card_key(label, pin, key);
    pinErrors = rc == P11_RTN_PIN_INCORRECT ? pinErrors + 1 : 0;
    return rc;
}

EXPORT int CGGPKI_SetPKCS11Driver(const char *libPath)
{
    /* The stand-in is its own PKCS#11 driver: any path is taken. */
    return CG_RTN_SUCCESS;
}

EXPORT int CGGPKI_GetSerialNumber(char *strSerialNumber)
{
    /* The chip's serial: here the first 8 bytes of the card certificate's SHA-1, in hex. */
    unsigned char md[SHA_DIGEST_LENGTH];
    unsigned int len;
    X509 *cert = card_cert(NULL);
    if (!cert) return P11_RTN_TOKEN_NOT_PRESENT;
    X509_digest(cert, EVP_sha1(), md, &len);
    for (int i = 0; i < 8; i++) sprintf(strSerialNumber + 2 * i, "%02X", md[i]);
    X509_free(cert);
    return CG_RTN_SUCCESS;
}

EXPORT int CGGPKI_Init(int iFlags, void **Ctx, Session **session)
{
    char label[256];
    int rc = first_label(label);
    if (rc != CG_RTN_SUCCESS) return rc;
    *Ctx = calloc(1, sizeof(int));
    *session = calloc(1, sizeof(Session));
    strcpy((*session)->label, label);
    return CG_RTN_SUCCESS;
}

EXPORT int CGGPKI_Login(Session *session, const char *pin)
{
    if (!session) return CG_RTN_INVALID_HANDLE;
    EVP_PKEY_free(session->key);
    session->key = NULL;
    return check_pin(session->label, pin, &session->key);
}

EXPORT int CGGPKI_SignData(Session *session, const char *sData, int iFlags, int iHashFlag, char **outSignature)
{
    if (!session || !sData) return CG_RTN_INVALID_HANDLE;
    if (!session->key) return P11_RTN_USER_NOT_LOGGED_IN;
    X509 *cert = card_cert(session->label);
    if (!cert) return P11_RTN_TOKEN_NOT_PRESENT;
    int rc = p7_sign(cert, session->key, (const unsigned char *)sData, (int)strlen(sData), iFlags, iHashFlag,
                     outSignature);
    X509_free(cert);
    return rc;
}

EXPORT int CGGPKI_Logout(Session *session)
{
    if (!session) return CG_RTN_INVALID_HANDLE;
    EVP_PKEY_free(session->key);
    session->key = NULL;
    return CG_RTN_SUCCESS;
}

EXPORT int CGGPKI_Final(void *Ctx, Session *session)
{
    if (!Ctx && !session) return CG_RTN_INVALID_HANDLE;
    if (session) CGGPKI_Logout(session);
    free(session);
    free(Ctx);
    return CG_RTN_SUCCESS;
}

EXPORT int CGGPKI_VerifyPIN(const char *pin, int iFlags, int *errorCount)
{
    char label[256];
    EVP_PKEY *key = NULL;
    int rc = first_label(label);
    if (rc == CG_RTN_SUCCESS) rc = check_pin(label, pin, &key);
    EVP_PKEY_free(key);
    *errorCount = pinErrors;
    return rc;
}

EXPORT int CGGPKI_DetectCard(int iFlags, int *iCardType)
{
    char label[256];
    int rc = first_label(label);
    if (rc == CG_RTN_SUCCESS) *iCardType = 1;
    return rc;
}

EXPORT int CGGPKI_EnumCerts(Session *session, int iFlags, char ***strCerts, int *iCerts)
{
    char labels[16][256];
    if (!session) return CG_RTN_INVALID_HANDLE;
    int n = card_labels(".crt", labels, 16);
    *strCerts = calloc(n + 1, sizeof(char *));
    *iCerts = 0;
    for (int i = 0; i < n; i++) {
        X509 *cert = card_cert(labels[i]);
        if (cert) (*strCerts)[(*iCerts)++] = cert_b64(cert);
        X509_free(cert);
    }
    return CG_RTN_SUCCESS;
}

EXPORT int CGCrypt_CertGetSignatureAlgorithm(const char *strCert, int iFlags, char **pstrAlgo)
{
    X509 *cert = cert_parse(strCert);
    if (!cert) return CG_RTN_INVALID_CERT;
    *pstrAlgo = strdup(OBJ_nid2ln(X509_get_signature_nid(cert)));
    X509_free(cert);
    return CG_RTN_SUCCESS;
}

/* The Taiwan card attributes in subjectDirectoryAttributes (OIDs as 006 CertUtil reads them). */
static int attr(const char *strCert, const char *oid, char **out)
{
    X509 *cert = cert_parse(strCert);
    if (!cert) return CG_RTN_INVALID_CERT;
    *out = subject_attr(cert, oid);
    X509_free(cert);
    return *out ? CG_RTN_SUCCESS : CG_RTN_OBJ_NOT_FOUND;
}

EXPORT int CGGPKI_GetCertTypeOID(const char *strCert, int iFlags, char **pstrout)
{
    return attr(strCert, "2.16.886.1.100.2.1", pstrout);
}

EXPORT int CGGPKI_GetCertType(const char *strCert, int iFlags, int *type)
{
    /* The subject type OID's arc under 2.16.886.1.100.3: 1 person, 2 organisation, 3 server. */
    char *oid = NULL;
    int rc = attr(strCert, "2.16.886.1.100.2.1", &oid);
    if (rc == CG_RTN_SUCCESS && strncmp(oid, "2.16.886.1.100.3.", 17) == 0) *type = atoi(oid + 17);
    else if (rc == CG_RTN_SUCCESS) rc = CG_RTN_OBJ_NOT_FOUND;
    free(oid);
    return rc;
}

EXPORT int CGGPKI_GetTailOfCitizenID(const char *strCert, int iFlags, char **pstrout)
{
    return attr(strCert, "2.16.886.1.100.2.51", pstrout);
}

EXPORT int CGGPKI_GetOrganizationID(const char *strCert, int iFlags, char **pstrout)
{
    return attr(strCert, "2.16.886.1.100.2.101", pstrout);
}

EXPORT int CGGPKI_GetEntityOID(const char *strCert, int iFlags, char **pstrout)
{
    return attr(strCert, "2.16.886.1.100.2.102", pstrout);
}

EXPORT int CGGPKI_GetCardRank(const char *strCert, int iFlags, char **pstrout)
{
    /* The holder's rank: the subject's title attribute. */
    char buf[256];
    X509 *cert = cert_parse(strCert);
    if (!cert) return CG_RTN_INVALID_CERT;
    int len = X509_NAME_get_text_by_NID(X509_get_subject_name(cert), NID_title, buf, sizeof buf);
    X509_free(cert);
    if (len < 0) return CG_RTN_OBJ_NOT_FOUND;
    *pstrout = strdup(buf);
    return CG_RTN_SUCCESS;
}
