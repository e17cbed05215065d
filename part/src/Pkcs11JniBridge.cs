/*
 * Wraps a native smart-card and cryptography library that is loaded once per process. Each public
 * method turns its .NET strings or arrays into byte arrays with explicit byte lengths, calls a
 * static jni* entry point, and turns any returned bytes back into a string. Methods that take
 * input return an int status. The many parameterless getters return strings, so what they report
 * must come from state the native side keeps between calls, such as the chosen certificate, the
 * last signature, hash or cipher text, and the last error. Callers therefore run an operation
 * first and read its outputs afterward. The class has no instance fields, so every instance shares
 * that one native state.
 */
using System;
using System.Runtime.CompilerServices;
using java.io;
using IKVM.Attributes;

public partial class Pkcs11JniBridge : java.lang.Object
{
    internal static nint NativeEntryPoint01;
    internal static nint NativeEntryPoint02;
    internal static nint NativeEntryPoint03;
    internal static nint NativeEntryPoint04;
    internal static nint NativeEntryPoint05;
    internal static nint NativeEntryPoint06;
    internal static nint NativeEntryPoint07;
    internal static nint NativeEntryPoint08;
    internal static nint NativeEntryPoint09;
    internal static nint NativeEntryPoint10;
    internal static nint NativeEntryPoint11;
    internal static nint NativeEntryPoint12;
    internal static nint NativeEntryPoint13;
    internal static nint NativeEntryPoint14;
    internal static nint NativeEntryPoint15;
    internal static nint NativeEntryPoint16;
    internal static nint NativeEntryPoint17;
    internal static nint NativeEntryPoint18;
    internal static nint NativeEntryPoint19;
    internal static nint NativeEntryPoint20;
    internal static nint NativeEntryPoint21;
    internal static nint NativeEntryPoint22;
    internal static nint NativeEntryPoint23;
    internal static nint NativeEntryPoint24;
    internal static nint NativeEntryPoint25;
    internal static nint NativeEntryPoint26;
    internal static nint NativeEntryPoint27;
    internal static nint NativeEntryPoint28;
    internal static nint NativeEntryPoint29;
    internal static nint NativeEntryPoint30;
    internal static nint NativeEntryPoint31;
    internal static nint NativeEntryPoint32;
    internal static nint NativeEntryPoint33;
    internal static nint NativeEntryPoint34;
    internal static nint NativeEntryPoint35;
    internal static nint NativeEntryPoint36;
    internal static nint NativeEntryPoint37;
    internal static nint NativeEntryPoint38;
    internal static nint NativeEntryPoint39;
    internal static nint NativeEntryPoint40;
    internal static nint NativeEntryPoint41;
    internal static nint NativeEntryPoint42;
    internal static nint NativeEntryPoint43;
    internal static nint NativeEntryPoint44;
    internal static nint NativeEntryPoint45;
    internal static nint NativeEntryPoint46;
    internal static nint NativeEntryPoint47;
    internal static nint NativeEntryPoint48;

    /// <summary>
    /// Identifies this class as the caller when the library is loaded, because loadLibrary is
    /// caller-sensitive and resolves the library against the caller's context.
    /// </summary>
    private static readonly ikvm.@internal.CallerID callerId;

    [MethodImpl(MethodImplOptions.NoInlining)]
    [SpecialName]
    public static void NoOperation()
    {
    }

    [LineNumberTable(new byte[] {
        159, 59, 165, 127, 27, 97, 230, 158, 
        180
    })]
    static Pkcs11JniBridge()
    {
        // Must be created before the loadLibrary call below, since that call takes it as an
        // argument; assigning it inside the static constructor also makes it exist before any
        // instance method runs.
        callerId = new JniCallerId();
        try
        {
            // The bare name is mapped to a platform file name (for example with a .dll or lib*.so
            // form) and searched on the Java library path; every jni* call in this class depends
            // on this load succeeding.
            java.lang.System.loadLibrary("TWCAPKCS11JNI", callerId);
        }
        catch (Exception ex)
        {
            // A load failure is only printed and then swallowed, so static initialization still
            // completes and the type can still be constructed.
            java.lang.Throwable.instancehelper_printStackTrace(ex);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(7)]
    public Pkcs11JniBridge()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(10)]
    public virtual int SetTokenType(int TokenType)
    {
        return Pkcs11JniBridge.jniSetTokenType(TokenType);
    }

    [LineNumberTable(14)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual int GetCardType()
    {
        return Pkcs11JniBridge.jniGetCardType();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(18)]
    public virtual int GetCardStatus()
    {
        return Pkcs11JniBridge.jniGetCardStatus();
    }

    [LineNumberTable(22)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual int Login(string PINCode, string PfxPath)
    {
        // Login sends both arguments as bytes in the platform default charset, each with its byte
        // count rather than its character count; for example, the PIN "1234" goes out as 4 bytes
        // with length 4. getBytes runs twice per argument, and each length comes from a fresh
        // array with the same content.
        return Pkcs11JniBridge.jniLogin(java.lang.String.instancehelper_getBytes(PINCode), java.lang.String.instancehelper_getBytes(PINCode).Length, java.lang.String.instancehelper_getBytes(PfxPath), java.lang.String.instancehelper_getBytes(PfxPath).Length);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(26)]
    public virtual int Logout()
    {
        return Pkcs11JniBridge.jniLogout();
    }

    [LineNumberTable(31)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual int SelectCert(int CertType)
    {
        return Pkcs11JniBridge.jniSelectCert(CertType);
    }

    [LineNumberTable(35)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual string GetCertFinger()
    {
        // Decodes the returned bytes with the platform default charset; most getters below do the
        // same, so non-ASCII output can differ from one machine to another.
        return java.lang.String.newhelper(Pkcs11JniBridge.jniGetCertFinger());
    }

    [LineNumberTable(40)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual string GetSelectedCertB64()
    {
        return java.lang.String.newhelper(Pkcs11JniBridge.jniGetSelectedCertB64());
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(44)]
    public virtual string GetSelectedCertSerial()
    {
        return java.lang.String.newhelper(Pkcs11JniBridge.jniGetSelectedCertSerial());
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {
        159, 191, 127, 25, 97
    })]
    public virtual string GetSelectedCertSubject()
    {
        try
        {
            // The subject is decoded explicitly as UTF-8, so the result does not depend on the
            // default charset. Every Java runtime must support UTF-8, so the null-returning catch
            // branch is not expected to run in practice.
            return java.lang.String.newhelper(Pkcs11JniBridge.jniGetSelectedCertSubject(), "UTF8");
        }
        catch (UnsupportedEncodingException)
        {
            return null;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {
        7, 127, 25, 97
    })]
    public virtual string GetSelectedCertIssuer()
    {
        try
        {
            // Uses the same explicit UTF-8 decoding and null fallback as GetSelectedCertSubject.
            return java.lang.String.newhelper(Pkcs11JniBridge.jniGetSelectedCertIssuer(), "UTF8");
        }
        catch (UnsupportedEncodingException)
        {
            return null;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(64)]
    public virtual string GetSelectedCertNotBefore()
    {
        return java.lang.String.newhelper(Pkcs11JniBridge.jniGetSelectedCertNotBefore());
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(68)]
    public virtual string GetSelectedCertNotAfter()
    {
        return java.lang.String.newhelper(Pkcs11JniBridge.jniGetSelectedCertNotAfter());
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(73)]
    public virtual string GetCHTSDAField1Type()
    {
        return java.lang.String.newhelper(Pkcs11JniBridge.jniGetCHTSDAField1Type());
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(77)]
    public virtual string GetCHTSDAField1Value()
    {
        return java.lang.String.newhelper(Pkcs11JniBridge.jniGetCHTSDAField1Value());
    }

    [LineNumberTable(82)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual string GetCHTSDAField2Type()
    {
        return java.lang.String.newhelper(Pkcs11JniBridge.jniGetCHTSDAField2Type());
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(86)]
    public virtual string GetCHTSDAField2Value()
    {
        return java.lang.String.newhelper(Pkcs11JniBridge.jniGetCHTSDAField2Value());
    }

    [LineNumberTable(90)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual string GetCHTSDAField3Type()
    {
        return java.lang.String.newhelper(Pkcs11JniBridge.jniGetCHTSDAField3Type());
    }

    [LineNumberTable(94)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual string GetCHTSDAField3Value()
    {
        return java.lang.String.newhelper(Pkcs11JniBridge.jniGetCHTSDAField3Value());
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(99)]
    public virtual string GetHiCertType()
    {
        return java.lang.String.newhelper(Pkcs11JniBridge.jniGetHiCertType());
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(104)]
    public virtual string GetHiCertTailCitizenID()
    {
        return java.lang.String.newhelper(Pkcs11JniBridge.jniGetHiCertTailCitizenID());
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(108)]
    public virtual string GetHiCertUniformOrganizationID()
    {
        return java.lang.String.newhelper(Pkcs11JniBridge.jniGetHiCertUniformOrganizationID());
    }

    [LineNumberTable(112)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual string GetCardPriSec()
    {
        return java.lang.String.newhelper(Pkcs11JniBridge.jniGetCardPriSec());
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {
        67, 135, 127, 17, 129
    })]
    public virtual int SignPKCS7(string toSigndata)
    {
        byte[] array = null;
        try
        {
            // "UnicodeLittleUnmarked" is UTF-16 little-endian with no byte-order mark, so "AB"
            // becomes the 4 bytes 41 00 42 00. As a result, the string overload signs different
            // bytes than the byte[] overload would for the same text encoded another way.
            array = java.lang.String.instancehelper_getBytes(toSigndata, "UnicodeLittleUnmarked");
        }
        catch (UnsupportedEncodingException)
        {
        }
        return Pkcs11JniBridge.jniSignPKCS7(array, array.Length);
    }

    [LineNumberTable(126)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual int SignPKCS7(byte[] toSigndata)
    {
        // The bytes are passed unchanged. A null array throws NullReferenceException at .Length
        // before any native call.
        return Pkcs11JniBridge.jniSignPKCS7(toSigndata, toSigndata.Length);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(130)]
    public virtual int SignPKCS7ByFile(string toSignFilePath)
    {
        // Only the path travels, as default-charset bytes; the file's contents are not read in
        // this method.
        return Pkcs11JniBridge.jniSignPKCS7ByFile(java.lang.String.instancehelper_getBytes(toSignFilePath), java.lang.String.instancehelper_getBytes(toSignFilePath).Length);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(134)]
    public virtual string GetPKCS7Data()
    {
        return java.lang.String.newhelper(Pkcs11JniBridge.jniGetPKCS7Data());
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(139)]
    public virtual string GetGPKICardNo()
    {
        return java.lang.String.newhelper(Pkcs11JniBridge.jniGetGPKICardNo());
    }

    [LineNumberTable(143)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual int readGPKIUserData(string l_uchptrUserPIN, string l_uchptrSNO)
    {
        // Follows the Login pattern: the PIN and the second string are each sent as
        // default-charset bytes with their byte lengths.
        return Pkcs11JniBridge.jnireadGPKIUserData(java.lang.String.instancehelper_getBytes(l_uchptrUserPIN), java.lang.String.instancehelper_getBytes(l_uchptrUserPIN).Length, java.lang.String.instancehelper_getBytes(l_uchptrSNO), java.lang.String.instancehelper_getBytes(l_uchptrSNO).Length);
    }

    [LineNumberTable(147)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual string getGPKIUserData()
    {
        // Returns whatever user data the native side holds after readGPKIUserData; this method
        // takes nothing and so cannot select which data.
        return java.lang.String.newhelper(Pkcs11JniBridge.jnigetGPKIUserData());
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(152)]
    public virtual int VerifyPKCS7(string toVerifyData)
    {
        // Unlike the string overload of SignPKCS7, the input is encoded in the default charset,
        // not UTF-16LE.
        return Pkcs11JniBridge.jniVerifyPKCS7(java.lang.String.instancehelper_getBytes(toVerifyData), java.lang.String.instancehelper_getBytes(toVerifyData).Length);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(157)]
    public virtual string GetVerifiedContent()
    {
        // The parameterless getters from here to GetVerifiedCertNotAfter expose native state; they
        // have no input of their own.
        return java.lang.String.newhelper(Pkcs11JniBridge.jniGetVerifiedContent());
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(161)]
    public virtual string GetVerifiedCertB64()
    {
        return java.lang.String.newhelper(Pkcs11JniBridge.jniGetVerifiedCertB64());
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(165)]
    public virtual string GetVerifiedCertSerial()
    {
        return java.lang.String.newhelper(Pkcs11JniBridge.jniGetVerifiedCertSerial());
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {
        120, 127, 25, 97
    })]
    public virtual string GetVerifiedCertSubject()
    {
        try
        {
            // Decodes as explicit UTF-8, with null on the unreachable encoding failure, matching
            // the other subject and issuer getters.
            return java.lang.String.newhelper(Pkcs11JniBridge.jniGetVerifiedCertSubject(), "UTF8");
        }
        catch (UnsupportedEncodingException)
        {
            return null;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {
        160, 64, 127, 25, 97
    })]
    public virtual string GetVerifiedCertIssuer()
    {
        try
        {
            // Uses the same UTF-8 decoding and null fallback as GetVerifiedCertSubject.
            return java.lang.String.newhelper(Pkcs11JniBridge.jniGetVerifiedCertIssuer(), "UTF8");
        }
        catch (UnsupportedEncodingException)
        {
            return null;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(185)]
    public virtual string GetVerifiedCertNotBefore()
    {
        return java.lang.String.newhelper(Pkcs11JniBridge.jniGetVerifiedCertNotBefore());
    }

    [LineNumberTable(189)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual string GetVerifiedCertNotAfter()
    {
        return java.lang.String.newhelper(Pkcs11JniBridge.jniGetVerifiedCertNotAfter());
    }

    [LineNumberTable(193)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual int CertEncrypt(string Base64Cert, byte[] EncryptData)
    {
        // The certificate text goes out as default-charset bytes, while the payload array is
        // passed as is; a null payload throws at .Length.
        return Pkcs11JniBridge.jniCertEncrypt(java.lang.String.instancehelper_getBytes(Base64Cert), java.lang.String.instancehelper_getBytes(Base64Cert).Length, EncryptData, EncryptData.Length);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {
        160, 83, 135, 127, 17, 161
    })]
    public virtual int CertEncrypt(string Base64Cert, string EncryptData)
    {
        byte[] array = null;
        try
        {
            // The string payload is encoded as UTF-16LE without a BOM, like the other string-data
            // overloads; "hi" becomes 4 bytes.
            array = java.lang.String.instancehelper_getBytes(EncryptData, "UnicodeLittleUnmarked");
        }
        catch (UnsupportedEncodingException)
        {
        }
        return Pkcs11JniBridge.jniCertEncrypt(java.lang.String.instancehelper_getBytes(Base64Cert), java.lang.String.instancehelper_getBytes(Base64Cert).Length, array, array.Length);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(207)]
    public virtual string GetCertEncryptedData()
    {
        // Returns the native side's current cipher-text result as a default-charset string; it
        // does not encrypt anything itself.
        return java.lang.String.newhelper(Pkcs11JniBridge.jniGetCertEncryptedData());
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(211)]
    public virtual int Hash(byte[] Hashdata, int type)
    {
        // The type code is forwarded unchanged; this class gives it no meaning and does not check
        // it.
        return Pkcs11JniBridge.jniHash(Hashdata, Hashdata.Length, type);
    }

    [LineNumberTable(new byte[] {
        160, 101, 135, 127, 17, 161
    })]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual int Hash(string Hashdata, int type)
    {
        byte[] array = null;
        try
        {
            // Text is hashed as UTF-16LE bytes, so hashing "A" here feeds the 2 bytes 41 00, not
            // the single byte that an ASCII or UTF-8 array passed to the byte[] overload would
            // give.
            array = java.lang.String.instancehelper_getBytes(Hashdata, "UnicodeLittleUnmarked");
        }
        catch (UnsupportedEncodingException)
        {
        }
        return Pkcs11JniBridge.jniHash(array, array.Length, type);
    }

    [LineNumberTable(225)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual int HashFile(string toFilePath, int type)
    {
        // Passes the path bytes and the type code; no file I/O happens here.
        return Pkcs11JniBridge.jniHashFile(java.lang.String.instancehelper_getBytes(toFilePath), java.lang.String.instancehelper_getBytes(toFilePath).Length, type);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(229)]
    public virtual string GetHashedData()
    {
        return java.lang.String.newhelper(Pkcs11JniBridge.jniGetHashedData());
    }

    [LineNumberTable(new byte[] {
        160, 119, 111, 34
    })]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual int SymEncrypt(string Key, byte[] Data)
    {
        // The key string is encoded in the default charset and the data bytes are sent raw, each
        // with its own length.
        return Pkcs11JniBridge.jniSymEncrypt(java.lang.String.instancehelper_getBytes(Key), java.lang.String.instancehelper_getBytes(Key).Length, Data, Data.Length);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {
        160, 124, 135, 127, 17, 161, 111, 34
    })]
    public virtual int SymEncrypt(string Key, string Data)
    {
        byte[] array = null;
        try
        {
            // The data string becomes UTF-16LE bytes, the same conversion used by the Hash,
            // CertEncrypt and SignPKCS7 string overloads.
            array = java.lang.String.instancehelper_getBytes(Data, "UnicodeLittleUnmarked");
        }
        catch (UnsupportedEncodingException)
        {
        }
        return Pkcs11JniBridge.jniSymEncrypt(java.lang.String.instancehelper_getBytes(Key), java.lang.String.instancehelper_getBytes(Key).Length, array, array.Length);
    }

    [LineNumberTable(249)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual int SymDecrypt(string Key, string Base64Data)
    {
        // Both key and cipher text are sent as default-charset bytes. Base64 text is ASCII, so its
        // byte length equals its character count; for example, "QUJD" is 4 bytes.
        return Pkcs11JniBridge.jniSymDecrypt(java.lang.String.instancehelper_getBytes(Key), java.lang.String.instancehelper_getBytes(Key).Length, java.lang.String.instancehelper_getBytes(Base64Data), java.lang.String.instancehelper_getBytes(Base64Data).Length);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(253)]
    public virtual string GetSymEncryptedData()
    {
        return java.lang.String.newhelper(Pkcs11JniBridge.jniGetSymEncryptedData());
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(257)]
    public virtual string GetSymDecryptedData()
    {
        // Returns the current decrypted result from native state as a default-charset string.
        return java.lang.String.newhelper(Pkcs11JniBridge.jniGetSymDecryptedData());
    }

    [LineNumberTable(261)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual int GetErrorCode()
    {
        // Returns the native side's stored error code; the int returned by an earlier operation
        // can be read together with it.
        return Pkcs11JniBridge.jniGetErrorCode();
    }

    [LineNumberTable(265)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual string GetErrorMsg()
    {
        return java.lang.String.newhelper(Pkcs11JniBridge.jniGetErrorMsg());
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(269)]
    public virtual string GetVersion()
    {
        // Returns a fixed version string without calling into the native library.
        return java.lang.String.newhelper("1,0,0,1");
    }

    /// <summary>
    /// The empty entry point declares UnsupportedEncodingException for Java callers, although its
    /// body can throw nothing.
    /// </summary>
    [Throws(new string[] { "java.io.UnsupportedEncodingException" })]
    public static void main(string[] args)
    {
    }

    /// <summary>
    /// A CallerID subtype nested in this class, so the identity passed to loadLibrary belongs to
    /// Pkcs11JniBridge.
    /// </summary>
    private sealed class JniCallerId : ikvm.@internal.CallerID
    {
        internal JniCallerId()
        {
        }
    }
}
