/* Stand-in for MELVEDORCardP11.dll, the PKCS#11 card library that 015 CGP11Crypt (CGP11CryptLib) calls, and for
 * the vendor PKCS#11 module it loads (any name is taken): built as libMELVEDORCardP11.so from this file and
 * card.c. One slot (0) with one card (see card.h): certificates, private keys (seen after login), public and
 * private data objects. Both calling styles: CGP11_* / P11* keep the context and session here, CGXP11_* in the
 * caller's structs. Codes are 021 FSErrCode's (9039 PIN incorrect, 9063 not logged in, 9100 no such object ...). */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include "card.h"

#define DATA_OBJECT 0x10
#define CERTIFICATE_OBJECT 0x11
#define PUBLIC_KEY_OBJECT 0x12
#define PRIVATE_KEY_OBJECT 0x13
#define FLAG_PRIVATE 0x100000

typedef struct { void *vpMutex, *vpCriticalSection; uint32_t ulSlotCount, ulSlotIndex; void *ulpSlotList;
                 uint32_t ulFlag; void *vpDllLib; } CGP11Context;
typedef struct { void *vpMutex, *vpCriticalSection; uint32_t ulSession, ulFlag; void *vpDllLib; } CGP11Session;
typedef struct { uint32_t hObject; char ucLabel[256]; uint32_t ucLabelLen, ulObjectType; unsigned char ulIsPrivate;
                 void *CGP11ObjectPtr; } CGP11Object;

#define MAX_OBJECTS 64

/* The card's objects of one type (0: all); private ones only when logged in. */
static int list_objects(int type, int loggedIn, CGP11Object *out)
{
    static const struct { const char *ext; int type, priv; } kinds[] = {
        {".crt", CERTIFICATE_OBJECT, 0}, {".crt", PUBLIC_KEY_OBJECT, 0}, {".key", PRIVATE_KEY_OBJECT, 1},
        {".dat", DATA_OBJECT, 0}, {".pdat", DATA_OBJECT, 1}};
    char labels[16][256];
    int count = 0;
    for (int k = 0; k < 5; k++) {
        if ((type && type != kinds[k].type) || (kinds[k].priv && !loggedIn)) continue;
        int n = card_labels(kinds[k].ext, labels, 16);
        for (int i = 0; i < n && count < MAX_OBJECTS; i++, count++) {
            memset(&out[count], 0, sizeof *out);
            out[count].hObject = count + 1;
            strcpy(out[count].ucLabel, labels[i]);
            out[count].ucLabelLen = strlen(labels[i]);
            out[count].ulObjectType = kinds[k].type;
            out[count].ulIsPrivate = kinds[k].priv;
        }
    }
    return count;
}

static int token_present(void)
{
    char labels[1][256];
    return card_labels(".crt", labels, 1) > 0;
}

static int check_pin(const char *pin)
{
    char labels[1][256];
    EVP_PKEY *key = NULL;
    if (card_labels(".key", labels, 1) == 0) return P11_RTN_OBJECT_NOT_EXIST;
    int rc = card_key(labels[0], pin, &key);
    EVP_PKEY_free(key);
    return rc;
}

EXPORT void CGCryptMemFree(void *pMem)
{
    free(pMem);
}

/* ---- the internal style: one context and session kept here ---- */
static int initialized, sessionOpen;
static char *loginPin;
static CGP11Object objects[MAX_OBJECTS];
static int objectCount = -1;

EXPORT int CGP11_Init(const char *cstrLoadLibName)
{
    if (!cstrLoadLibName) return P11_RTN_ARGUMENTS_BAD;
    initialized = 1;
    return CG_RTN_SUCCESS;
}

EXPORT int CGP11_SetCurrentSlot(int iSlotNumber)
{
    if (!initialized) return P11_RTN_CRYPTOKI_NOT_INITIALIZED;
    return iSlotNumber == 0 ? CG_RTN_SUCCESS : P11_RTN_SLOT_ID_INVALID;
}

EXPORT int CGP11_SessionOpen(void)
{
    if (!initialized) return P11_RTN_CRYPTOKI_NOT_INITIALIZED;
    if (!token_present()) return P11_RTN_TOKEN_NOT_PRESENT;
    sessionOpen = 1;
    return CG_RTN_SUCCESS;
}

EXPORT int CGP11_Login(const char *cstrUserPIN)
{
    if (!sessionOpen) return P11_RTN_SESSION_HANDLE_INVALID;
    int rc = check_pin(cstrUserPIN);
    if (rc == CG_RTN_SUCCESS) {
        free(loginPin);
        loginPin = strdup(cstrUserPIN);
    }
    return rc;
}

EXPORT int CGP11_Logout(void)
{
    if (!sessionOpen) return P11_RTN_SESSION_HANDLE_INVALID;
    if (!loginPin) return P11_RTN_USER_NOT_LOGGED_IN;
    free(loginPin);
    loginPin = NULL;
    return CG_RTN_SUCCESS;
}

EXPORT int CGP11_SessionClose(void)
{
    if (!sessionOpen) return P11_RTN_SESSION_HANDLE_INVALID;
    free(loginPin);
    loginPin = NULL;
    sessionOpen = 0;
    return CG_RTN_SUCCESS;
}

EXPORT int CGP11_Final(void)
{
    if (!initialized) return P11_RTN_CRYPTOKI_NOT_INITIALIZED;
    if (sessionOpen) CGP11_SessionClose();
    objectCount = -1;
    initialized = 0;
    return CG_RTN_SUCCESS;
}

EXPORT int CGP11_GetObjectList(int iFlags, int *pCount)
{
    if (!sessionOpen) return P11_RTN_SESSION_HANDLE_INVALID;
    objectCount = list_objects(iFlags & 0xFF, loginPin != NULL, objects);
    *pCount = objectCount;
    return CG_RTN_SUCCESS;
}

EXPORT int CGP11_GetObjectListLabel(int count, char **pRetLabel)
{
    if (objectCount < 0) return P11_RTN_OBJECT_NOT_EXIST;
    if (count < 0 || count >= objectCount) return CG_RTN_INVALID_PARAM;
    *pRetLabel = objects[count].ucLabel;
    return CG_RTN_SUCCESS;
}

EXPORT int CGP11_ReleaseObjectList(int ulObjectCount)
{
    objectCount = -1;
    return CG_RTN_SUCCESS;
}

EXPORT int P11ReadCertificate(const char *strLabel, int iFlags, char **pstrCert)
{
    if (!sessionOpen) return P11_RTN_SESSION_HANDLE_INVALID;
    X509 *cert = strLabel ? card_cert(strLabel) : NULL;
    if (!cert) return P11_RTN_OBJECT_NOT_EXIST;
    *pstrCert = cert_b64(cert);
    X509_free(cert);
    return CG_RTN_SUCCESS;
}

EXPORT int P11Sign(const char *strLabel, int hStore, const char *cstrData, int iFlags, int iHashFlag, char **pstrSignature)
{
    if (!sessionOpen) return P11_RTN_SESSION_HANDLE_INVALID;
    if (!loginPin) return P11_RTN_USER_NOT_LOGGED_IN;
    if (!strLabel || !cstrData) return P11_RTN_ARGUMENTS_BAD;
    EVP_PKEY *key = NULL;
    X509 *cert = card_cert(strLabel);
    int rc = cert ? card_key(strLabel, loginPin, &key) : P11_RTN_OBJECT_NOT_EXIST;
    if (rc == CG_RTN_SUCCESS)
        rc = p7_sign(cert, key, (const unsigned char *)cstrData, (int)strlen(cstrData), iFlags, iHashFlag,
                     pstrSignature);
    EVP_PKEY_free(key);
    X509_free(cert);
    return rc;
}

/* ---- the external style: context and session in the caller's structs ---- */
#define LOGGED_IN 1

EXPORT unsigned int CGXP11_Init(CGP11Context *pCtx, const char *LibraryName)
{
    if (!LibraryName) return P11_RTN_ARGUMENTS_BAD;
    memset(pCtx, 0, sizeof *pCtx);
    pCtx->ulSlotCount = 1;
    pCtx->ulFlag = 1;
    return CG_RTN_SUCCESS;
}

EXPORT unsigned int CGXP11_Final(CGP11Context *pCtx)
{
    if (!pCtx->ulFlag) return P11_RTN_CRYPTOKI_NOT_INITIALIZED;
    memset(pCtx, 0, sizeof *pCtx);
    return CG_RTN_SUCCESS;
}

EXPORT unsigned int CGXP11_SetCurrentSlot(CGP11Context *pCtx, unsigned int ulSlotNumber)
{
    if (!pCtx->ulFlag) return P11_RTN_CRYPTOKI_NOT_INITIALIZED;
    if (ulSlotNumber >= pCtx->ulSlotCount) return P11_RTN_SLOT_ID_INVALID;
    pCtx->ulSlotIndex = ulSlotNumber;
    return CG_RTN_SUCCESS;
}

EXPORT unsigned int CGXP11_SessionOpen(CGP11Context *pCtx, CGP11Session *pSession)
{
    if (!pCtx->ulFlag) return P11_RTN_CRYPTOKI_NOT_INITIALIZED;
    if (!token_present()) return P11_RTN_TOKEN_NOT_PRESENT;
    memset(pSession, 0, sizeof *pSession);
    pSession->ulSession = 1;
    return CG_RTN_SUCCESS;
}

EXPORT unsigned int CGXP11_SessionClose(CGP11Session *pSession)
{
    if (!pSession->ulSession) return P11_RTN_SESSION_HANDLE_INVALID;
    memset(pSession, 0, sizeof *pSession);
    return CG_RTN_SUCCESS;
}

EXPORT unsigned int CGXP11_Login(CGP11Session *pSession, const char *cpUserPin)
{
    if (!pSession->ulSession) return P11_RTN_SESSION_HANDLE_INVALID;
    int rc = check_pin(cpUserPin);
    if (rc == CG_RTN_SUCCESS) pSession->ulFlag |= LOGGED_IN;
    return rc;
}

EXPORT unsigned int CGXP11_ChangePin(CGP11Session *pSession, const char *cpOldPin, unsigned int ulOldPinLen,
                              const char *cpNewPin, unsigned int ulNewPinLen)
{
    if (!pSession->ulSession) return P11_RTN_SESSION_HANDLE_INVALID;
    if (!cpOldPin || !cpNewPin) return P11_RTN_ARGUMENTS_BAD;
    int rc = check_pin(cpOldPin);
    return rc == CG_RTN_SUCCESS ? card_set_pin(cpOldPin, cpNewPin) : rc;
}

EXPORT unsigned int CGXP11_GetObjectList(CGP11Session *pSession, CGP11Object *pObject, CGP11Object **pObjectArray,
                                  unsigned int *ulpObjectCount)
{
    if (!pSession->ulSession) return P11_RTN_SESSION_HANDLE_INVALID;
    CGP11Object *all = calloc(MAX_OBJECTS, sizeof *all);
    int n = list_objects(pObject ? pObject->ulObjectType : 0, pSession->ulFlag & LOGGED_IN, all), count = 0;
    for (int i = 0; i < n; i++)
        if (!pObject || pObject->ulObjectType != DATA_OBJECT || all[i].ulIsPrivate == pObject->ulIsPrivate)
            all[count++] = all[i];
    *pObjectArray = all;
    *ulpObjectCount = count;
    return CG_RTN_SUCCESS;
}

EXPORT unsigned int CGXP11_ReleaseObjectList(CGP11Object *pObjectArray, unsigned int ulpObjectCount)
{
    free(pObjectArray);
    return CG_RTN_SUCCESS;
}

static const char *data_ext(int iPrivate)
{
    return iPrivate ? ".pdat" : ".dat";
}

EXPORT unsigned int CGP11_WriteDataObject(CGP11Session *pSession, const char *strLabelName, int iPrivate,
                                   const unsigned char *strData, unsigned int datalen, int iFlags)
{
    char path[4096];
    if (!pSession->ulSession) return P11_RTN_SESSION_HANDLE_INVALID;
    if (!(pSession->ulFlag & LOGGED_IN)) return P11_RTN_USER_NOT_LOGGED_IN;
    if (!strLabelName || !*strLabelName) return P11_RTN_ARGUMENTS_BAD;
    FILE *f = fopen(card_path(strLabelName, data_ext(iPrivate), path), "wb");
    if (!f) return CG_RTN_ERROR;
    size_t written = datalen ? fwrite(strData, 1, datalen, f) : 0;
    fclose(f);
    return written == datalen ? CG_RTN_SUCCESS : CG_RTN_ERROR;
}

EXPORT unsigned int CGP11_ReadDataObject(CGP11Session *pSession, const char *strLabelName, int iPrivate, int iFlags,
                                  unsigned char **strData, unsigned int *datalen)
{
    char path[4096];
    if (!pSession->ulSession) return P11_RTN_SESSION_HANDLE_INVALID;
    if (iPrivate && !(pSession->ulFlag & LOGGED_IN)) return P11_RTN_USER_NOT_LOGGED_IN;
    FILE *f = strLabelName ? fopen(card_path(strLabelName, data_ext(iPrivate), path), "rb") : NULL;
    if (!f) return P11_RTN_OBJECT_NOT_EXIST;
    fseek(f, 0, SEEK_END);
    long len = ftell(f);
    rewind(f);
    *strData = malloc(len + 1);
    *datalen = (unsigned int)fread(*strData, 1, len, f);
    fclose(f);
    return CG_RTN_SUCCESS;
}

EXPORT unsigned int CGXP11Crypt_DeleteObject(CGP11Session *pSession, const char *cstrLabelName, int iObjType,
                                      int iPrivate, int iFlags)
{
    char path[4096];
    const char *ext = iObjType == DATA_OBJECT ? data_ext(iPrivate) : iObjType == CERTIFICATE_OBJECT ? ".crt"
                    : iObjType == PRIVATE_KEY_OBJECT ? ".key" : NULL;
    if (!pSession->ulSession) return P11_RTN_SESSION_HANDLE_INVALID;
    if (!(pSession->ulFlag & LOGGED_IN)) return P11_RTN_USER_NOT_LOGGED_IN;
    if (!ext || !cstrLabelName || remove(card_path(cstrLabelName, ext, path)) != 0) return P11_RTN_OBJECT_NOT_EXIST;
    return CG_RTN_SUCCESS;
}

/* ---- certificate fields (UTF-8 names) ---- */
static int name_of(const char *strCert, int issuer, char **out)
{
    X509 *cert = cert_parse(strCert);
    if (!cert) return CG_RTN_INVALID_CERT;
    *out = name_text(issuer ? X509_get_issuer_name(cert) : X509_get_subject_name(cert));
    X509_free(cert);
    return CG_RTN_SUCCESS;
}

EXPORT int CGCrypt_CertGetSubject(const char *strCert, int iFlags, char **pstrSubject)
{
    return name_of(strCert, 0, pstrSubject);
}

EXPORT int CGCrypt_CertGetIssuer(const char *strCert, int iFlags, char **pstrIssuer)
{
    return name_of(strCert, 1, pstrIssuer);
}

EXPORT int CGCrypt_CertGetNotAfter(const char *strCert, int iFlags, char *strNotAfter)
{
    X509 *cert = cert_parse(strCert);
    if (!cert) return CG_RTN_INVALID_CERT;
    time_text(X509_get0_notAfter(cert), strNotAfter);
    X509_free(cert);
    return CG_RTN_SUCCESS;
}

EXPORT int CGCrypt_CertGetNotBefore(const char *strCert, int iFlags, char *strNotBefore)
{
    X509 *cert = cert_parse(strCert);
    if (!cert) return CG_RTN_INVALID_CERT;
    time_text(X509_get0_notBefore(cert), strNotBefore);
    X509_free(cert);
    return CG_RTN_SUCCESS;
}

EXPORT int CGCrypt_CertGetSerialNumber(const char *strCert, int iFlags, char **pstrSerialNumber)
{
    X509 *cert = cert_parse(strCert);
    if (!cert) return CG_RTN_INVALID_CERT;
    *pstrSerialNumber = serial_hex(cert);
    X509_free(cert);
    return CG_RTN_SUCCESS;
}

EXPORT int GetDLLVersion(int iFlags, char **pVer)
{
    *pVer = strdup("1,0,0,0");
    return CG_RTN_SUCCESS;
}
