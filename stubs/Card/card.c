/* Stand-in support shared by the card library stand-ins (see card.h): the one reader with its one card (a folder
 * of PEM files), and the certificate, base64 and PKCS#7 helpers, over OpenSSL's libcrypto. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <dirent.h>
#include <iconv.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <openssl/pem.h>
#include <openssl/pkcs7.h>
#include <openssl/x509v3.h>
#include "card.h"

static const char *folderEnv = "ESET_CARD", *folderName = "Card";

void card_folder(const char *env, const char *name)
{
    folderEnv = env;
    folderName = name;
}

const char *card_path(const char *label, const char *ext, char *buf)
{
    const char *dir = getenv(folderEnv);
    Dl_info info;
    char lib[4096];
    if (dir && *dir)
        snprintf(buf, 4096, "%s/%s%s", dir, label, ext);
    else {
        dladdr((void *)card_path, &info);
        snprintf(lib, sizeof lib, "%s", info.dli_fname);
        char *slash = strrchr(lib, '/');
        if (slash) *slash = 0; else strcpy(lib, ".");
        snprintf(buf, 4096, "%s/%s/%s%s", lib, folderName, label, ext);
    }
    return buf;
}

static int by_name(const void *a, const void *b) { return strcmp((const char *)a, (const char *)b); }

int card_labels(const char *ext, char labels[][256], int max)
{
    char dir[4096];
    int n = 0;
    card_path("", "", dir);
    DIR *d = opendir(dir);
    struct dirent *e;
    if (!d) return 0;
    while (n < max && (e = readdir(d)) != NULL) {
        size_t len = strlen(e->d_name), elen = strlen(ext);
        if (len > elen && len - elen < 256 && strcmp(e->d_name + len - elen, ext) == 0) {
            memcpy(labels[n], e->d_name, len - elen);
            labels[n++][len - elen] = 0;
        }
    }
    closedir(d);
    qsort(labels, n, 256, by_name);
    return n;
}

X509 *card_cert(const char *label)
{
    char first[1][256], path[4096];
    if (!label) {
        if (card_labels(".crt", first, 1) == 0) return NULL;
        label = first[0];
    }
    FILE *f = fopen(card_path(label, ".crt", path), "r");
    if (!f) return NULL;
    X509 *cert = PEM_read_X509(f, NULL, NULL, NULL);
    fclose(f);
    return cert;
}

int card_key(const char *label, const char *pin, EVP_PKEY **key)
{
    char path[4096];
    FILE *f = fopen(card_path(label, ".key", path), "r");
    if (!f) return P11_RTN_OBJECT_NOT_EXIST;
    *key = PEM_read_PrivateKey(f, NULL, NULL, (void *)(pin ? pin : ""));
    fclose(f);
    return *key ? CG_RTN_SUCCESS : P11_RTN_PIN_INCORRECT;
}

int card_set_pin(const char *oldpin, const char *newpin)
{
    char labels[16][256], path[4096];
    int n = card_labels(".key", labels, 16), rc = CG_RTN_SUCCESS;
    for (int i = 0; i < n && rc == CG_RTN_SUCCESS; i++) {
        EVP_PKEY *key = NULL;
        rc = card_key(labels[i], oldpin, &key);
        if (rc != CG_RTN_SUCCESS) break;
        FILE *f = fopen(card_path(labels[i], ".key", path), "w");
        if (!f || !PEM_write_PrivateKey(f, key, EVP_aes_256_cbc(), NULL, 0, NULL, (void *)newpin)) rc = CG_RTN_ERROR;
        if (f) fclose(f);
        EVP_PKEY_free(key);
    }
    return rc;
}

char *b64_encode(const unsigned char *data, int len)
{
    char *out = malloc(4 * ((len + 2) / 3) + 1);
    EVP_EncodeBlock((unsigned char *)out, data, len);
    return out;
}

unsigned char *b64_decode(const char *text, int *len)
{
    size_t n = strlen(text), k = 0;
    char *clean = malloc(n + 1);
    for (size_t i = 0; i < n; i++)
        if (text[i] != '\r' && text[i] != '\n' && text[i] != ' ') clean[k++] = text[i];
    clean[k] = 0;
    unsigned char *out = malloc(k / 4 * 3 + 1);
    *len = k % 4 ? -1 : EVP_DecodeBlock(out, (unsigned char *)clean, (int)k);
    if (*len > 0) *len -= (k > 0 && clean[k - 1] == '=') + (k > 1 && clean[k - 2] == '=');
    free(clean);
    if (*len < 0) { free(out); return NULL; }
    return out;
}

X509 *cert_parse(const char *text)
{
    X509 *cert = NULL;
    if (!text) return NULL;
    if (strncmp(text, "-----BEGIN", 10) == 0) {
        BIO *bio = BIO_new_mem_buf(text, -1);
        cert = PEM_read_bio_X509(bio, NULL, NULL, NULL);
        BIO_free(bio);
        return cert;
    }
    int len;
    unsigned char *der = b64_decode(text, &len);
    const unsigned char *p = der;
    if (der) cert = d2i_X509(NULL, &p, len);
    free(der);
    return cert;
}

char *cert_b64(X509 *cert)
{
    unsigned char *der = NULL;
    int len = i2d_X509(cert, &der);
    char *out = b64_encode(der, len);
    OPENSSL_free(der);
    return out;
}

char *name_text(X509_NAME *name)
{
    BIO *bio = BIO_new(BIO_s_mem());
    X509_NAME_print_ex(bio, name, 0, XN_FLAG_SEP_CPLUS_SPC | XN_FLAG_DN_REV | XN_FLAG_FN_SN |
                       ASN1_STRFLGS_UTF8_CONVERT | ASN1_STRFLGS_ESC_CTRL);
    BIO_write(bio, "", 1);
    char *data, *out;
    BIO_get_mem_data(bio, &data);
    out = strdup(data);
    BIO_free(bio);
    return out;
}

unsigned short *utf16(const char *utf8)
{
    size_t inLeft = strlen(utf8), outLeft = 2 * inLeft + 2;
    unsigned short *out = calloc(inLeft + 1, 2);
    char *in = (char *)utf8, *o = (char *)out;
    iconv_t cd = iconv_open("UTF-16LE", "UTF-8");
    iconv(cd, &in, &inLeft, &o, &outLeft);
    iconv_close(cd);
    return out;
}

void time_text(const ASN1_TIME *t, char *out)
{
    struct tm tm;
    ASN1_TIME_to_tm(t, &tm);
    strftime(out, 15, "%Y%m%d%H%M%S", &tm);
}

char *serial_hex(X509 *cert)
{
    BIGNUM *bn = ASN1_INTEGER_to_BN(X509_get0_serialNumber(cert), NULL);
    char *hex = BN_bn2hex(bn), *out = strdup(hex);
    OPENSSL_free(hex);
    BN_free(bn);
    return out;
}

char *subject_attr(X509 *cert, const char *oid)
{
    /* subjectDirectoryAttributes: SEQUENCE OF Attribute { type OBJECT IDENTIFIER, values SET OF ANY } */
    X509_EXTENSION *ext = X509_get_ext(cert, X509_get_ext_by_NID(cert, NID_subject_directory_attributes, -1));
    char *out = NULL, buf[256];
    if (!ext) return NULL;
    ASN1_OCTET_STRING *data = X509_EXTENSION_get_data(ext);
    const unsigned char *p = data->data;
    STACK_OF(ASN1_TYPE) *attrs = d2i_ASN1_SEQUENCE_ANY(NULL, &p, data->length);
    for (int i = 0; attrs && !out && i < sk_ASN1_TYPE_num(attrs); i++) {
        ASN1_TYPE *a = sk_ASN1_TYPE_value(attrs, i);
        if (a->type != V_ASN1_SEQUENCE) continue;
        const unsigned char *q = a->value.sequence->data;
        STACK_OF(ASN1_TYPE) *attr = d2i_ASN1_SEQUENCE_ANY(NULL, &q, a->value.sequence->length);
        if (attr && sk_ASN1_TYPE_num(attr) == 2 && sk_ASN1_TYPE_value(attr, 0)->type == V_ASN1_OBJECT &&
            sk_ASN1_TYPE_value(attr, 1)->type == V_ASN1_SET) {
            OBJ_obj2txt(buf, sizeof buf, sk_ASN1_TYPE_value(attr, 0)->value.object, 1);
            ASN1_STRING *set = sk_ASN1_TYPE_value(attr, 1)->value.set;
            const unsigned char *r = set->data;
            STACK_OF(ASN1_TYPE) *values = strcmp(buf, oid) ? NULL : d2i_ASN1_SET_ANY(NULL, &r, set->length);
            ASN1_TYPE *v = values && sk_ASN1_TYPE_num(values) > 0 ? sk_ASN1_TYPE_value(values, 0) : NULL;
            if (v && v->type == V_ASN1_OBJECT) {
                OBJ_obj2txt(buf, sizeof buf, v->value.object, 1);
                out = strdup(buf);
            } else if (v && v->type != V_ASN1_SEQUENCE && v->type != V_ASN1_SET && v->type != V_ASN1_BOOLEAN &&
                       v->type != V_ASN1_NULL) {
                out = strndup((const char *)v->value.asn1_string->data, v->value.asn1_string->length);
            }
            sk_ASN1_TYPE_pop_free(values, ASN1_TYPE_free);
        }
        sk_ASN1_TYPE_pop_free(attr, ASN1_TYPE_free);
    }
    sk_ASN1_TYPE_pop_free(attrs, ASN1_TYPE_free);
    return out;
}

int check_key_usage(X509 *cert, int keyUsage)
{
    return (X509_get_key_usage(cert) & (unsigned)keyUsage) == (unsigned)keyUsage ? CG_RTN_SUCCESS
                                                                                 : CG_RTN_CERT_INVALID_KEYUSAGE;
}

int p7_sign(X509 *cert, EVP_PKEY *key, const unsigned char *data, int len, int flags, int hashFlag, char **out)
{
    static const char *names[] = {"SHA256", "MD5", "SHA1", "SHA224", "SHA256", "SHA384", "SHA512"};
    int f = PKCS7_BINARY | PKCS7_NOSMIMECAP | PKCS7_PARTIAL;
    if (flags & CG_FLAG_DETACHMSG) f |= PKCS7_DETACHED;
    if (flags & CG_FLAG_CERT_NOATTACH) f |= PKCS7_NOCERTS;
    const EVP_MD *md = EVP_get_digestbyname(names[hashFlag >= 1 && hashFlag <= 6 ? hashFlag : 0]);
    BIO *in = BIO_new_mem_buf(data, len);
    PKCS7 *p7 = PKCS7_sign(NULL, NULL, NULL, NULL, f);
    unsigned char *der = NULL;
    int derLen = -1;
    if (p7 && PKCS7_sign_add_signer(p7, cert, key, md, f) && PKCS7_final(p7, in, f))
        derLen = i2d_PKCS7(p7, &der);
    PKCS7_free(p7);
    BIO_free(in);
    if (derLen <= 0) return CG_RTN_SIGN_ERROR;
    *out = b64_encode(der, derLen);
    OPENSSL_free(der);
    return CG_RTN_SUCCESS;
}
