/* Stand-in support shared by the card library stand-ins libGPKI.so (GPKI.dll), libTWCACAPI.so (TWCACAPI.dll) and
 * libMELVEDORCardP11.so (MELVEDORCardP11.dll): the one reader with its one card, and the certificate, base64 and
 * PKCS#7 helpers they share, over OpenSSL's libcrypto. Return codes are those the wrappers (013, 014, 015) and
 * 021 FSErrCode name. */
#ifndef CARD_H
#define CARD_H
#include <openssl/x509.h>
#include <openssl/evp.h>

/* Marks the functions the C# code imports: the only ones exported (built with -fvisibility=hidden). */
#define EXPORT __attribute__((visibility("default")))

#define CG_RTN_SUCCESS 0
#define CG_RTN_ERROR 5001
#define CG_RTN_INVALID_PARAM 5005
#define CG_RTN_INVALID_HANDLE 5006
#define CG_RTN_BASE64_ERROR 5008
#define CG_RTN_CERT_NOT_FOUND 5010
#define CG_RTN_CERT_EXPIRED 5011
#define CG_RTN_CERT_NOT_YET_VALID 5012
#define CG_RTN_CERT_DENIED 5014
#define CG_RTN_CERT_INVALID_KEYUSAGE 5017
#define CG_RTN_BAD_SIGNATURE 5036
#define CG_RTN_BAD_CONTENT 5037
#define CG_RTN_INVALID_CERT 5040
#define CG_RTN_INVALID_PKCS7 5042
#define CG_RTN_OBJ_NOT_FOUND 5050
#define CG_RTN_PKCS7_NO_CERTIFICATE 5052
#define CG_RTN_SIGN_ERROR 5061
#define CG_RTN_PASSWD_INVALID 5071
#define CG_RTN_FILE_NOT_FOUND 5902
#define CG_FLAG_CERT_NOATTACH 0x100
#define CG_FLAG_DETACHMSG 0x4000
#define P11_RTN_SLOT_ID_INVALID 9003
#define P11_RTN_ARGUMENTS_BAD 9006
#define P11_RTN_PIN_INCORRECT 9039
#define P11_RTN_SESSION_HANDLE_INVALID 9046
#define P11_RTN_TOKEN_NOT_PRESENT 9056
#define P11_RTN_USER_NOT_LOGGED_IN 9063
#define P11_RTN_CRYPTOKI_NOT_INITIALIZED 9079
#define P11_RTN_OBJECT_NOT_EXIST 9100

/* The card: a folder, $ESET_CARD or else "Card" beside the library. <label>.crt (PEM) are its certificates,
 * <label>.key (PEM, encrypted with the card's PIN) their private keys, <label>.dat / <label>.pdat its public /
 * private data objects. card_folder points these calls at another such folder (TWCACAPI's certificate store). */
void card_folder(const char *env, const char *name);
const char *card_path(const char *label, const char *ext, char *buf);
int card_labels(const char *ext, char labels[][256], int max);   /* sorted; count */
X509 *card_cert(const char *label);                              /* NULL label: the first */
int card_key(const char *label, const char *pin, EVP_PKEY **key); /* the PIN decrypts the key */
int card_set_pin(const char *oldpin, const char *newpin);

char *b64_encode(const unsigned char *data, int len);
unsigned char *b64_decode(const char *text, int *len);
X509 *cert_parse(const char *text);        /* base64 DER or PEM */
char *cert_b64(X509 *cert);
char *name_text(X509_NAME *name);          /* "CN=..., O=..., C=TW", UTF-8 */
unsigned short *utf16(const char *utf8);   /* UTF-16LE, NUL-terminated */
void time_text(const ASN1_TIME *t, char *out); /* yyyyMMddHHmmss */
char *serial_hex(X509 *cert);
char *subject_attr(X509 *cert, const char *oid); /* value of an attribute in subjectDirectoryAttributes */
int check_key_usage(X509 *cert, int keyUsage);
int p7_sign(X509 *cert, EVP_PKEY *key, const unsigned char *data, int len, int flags, int hashFlag, char **out);
#endif
