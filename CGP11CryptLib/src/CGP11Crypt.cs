/*
 * Wraps a native PKCS#11 module through P/Invoke, exposing library setup, slot choice, session
 * open and close, login, data-object read and write, object listing, signing and certificate field
 * queries. A flag fixed at construction chooses between two sets of entry points: one where the
 * native module keeps its own state, and one where managed copies of a context struct and a
 * session struct are passed by reference on each call. Every wrapper stores its status in rtn, so
 * methods that return a string or a count report failure only through GetErrorCode. The expected
 * order is P11Init, optionally P11SetCurrentSlot, P11SessionOpen, P11Login, then operations, then
 * P11SessionClose and P11Final; the bInitial and bOpen flags make the last two no-ops when nothing
 * is open. Object listing keeps a native array in fields between P11GetObjectList and the
 * per-index getters until it is released or replaced.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace CGP11CryptLib
{
    public class CGP11Crypt
    {
        #region Crypto Error Code
        /// <summary>
        /// Status codes shared with the native module; zero is success. Besides passing native
        /// results through, the wrapper sets CG_RTN_ERROR, CG_RTN_INVALID_PARAM and
        /// CG_RTN_ACCESS_DENIED itself when it catches a managed exception, and
        /// CG_RTN_FUNCTION_UNSUPPORT when a method is not available in the mode chosen at
        /// construction.
        /// </summary>
        public const int CG_RTN_SUCCESS = 0;
        public const int CG_RTN_ERROR = 5001;
        public const int CG_RTN_MEMALLOC_ERROR = 5002;
        public const int CG_RTN_BUFFER_TOO_SMALL = 5003;
        public const int CG_RTN_FUNCTION_UNSUPPORT = 5004;
        public const int CG_RTN_INVALID_PARAM = 5005;
        public const int CG_RTN_INVALID_HANDLE = 5006;
        public const int CG_RTN_LIB_EXPIRE = 5007;
        public const int CG_RTN_BASE64_ERROR = 5008;

        public const int CG_RTN_CERT_NOT_FOUND = 5010;
        public const int CG_RTN_CERT_EXPIRED = 5011;
        public const int CG_RTN_CERT_NOT_YET_VALID = 5012;
        public const int CG_RTN_CERT_EXPIRE_OR_NOT_YET_USE = 5013;
        public const int CG_RTN_CERT_DENIED = 5014;
        public const int CG_RTN_CERT_NOISSUER = 5015;
        public const int CG_RTN_CERT_BAD_SIGNATURE = 5016;
        public const int CG_RTN_CERT_INVALID_KEYUSAGE = 5017;
        public const int CG_RTN_CERT_REVOKED = 5020;
        public const int CG_RTN_CERT_KEY_COMPROMISED = 5021;
        public const int CG_RTN_CERT_CA_COMPROMISED = 5022;
        public const int CG_RTN_CERT_AFFILIATION_CHANGED = 5023;
        public const int CG_RTN_CERT_SUPERSEDED = 5024;
        public const int CG_RTN_CERT_CESSATION = 5025;
        public const int CG_RTN_CERT_HOLD = 5026;
        public const int CG_RTN_CRL_EXPIRED = 5030;
        public const int CG_RTN_CRL_NOT_YET_VALID = 5031;
        public const int CG_RTN_CRL_NOT_FOUND  =	5032;	  
        public const int CG_RTN_GET_DIGEST_ERROR = 5035;
        public const int CG_RTN_BAD_SIGNATURE = 5036;
        public const int CG_RTN_BAD_CONTENT = 5037;
        public const int CG_RTN_INVALID_CERT = 5040;
        public const int CG_RTN_INVALID_CRL = 5041;
        public const int CG_RTN_INVALID_PKCS7 = 5042;
        public const int CG_RTN_INVALID_KEY = 5043;
        public const int CG_RTN_INVALID_CERTREQ = 5044;
        public const int CG_RTN_INVALID_FORMAT = 5045;

        public const int CG_RTN_OBJ_NOT_FOUND = 5050;
        public const int CG_RTN_PKCS7_NO_CONTENT = 5051;
        public const int CG_RTN_PKCS7_NO_CERTIFICATE = 5052;
        public const int CG_RTN_PKCS7_NO_SIGNERINFO = 5053;

        public const int CG_RTN_UNMATCH_CERT_KEY = 5060;
        public const int CG_RTN_SIGN_ERROR = 5061;
        public const int CG_RTN_VERIFY_ERROR = 5062;
        public const int CG_RTN_ENCRYPT_ERROR = 5063;
        public const int CG_RTN_DECRYPT_ERROR = 5064;
        public const int CG_RTN_GENKEY_ERROR = 5065;
        public const int CG_RTN_OPERATION_CANCELED = 5070;

        public const int CG_RTN_FILE_NOT_FOUND = 5902;
        public const int CG_RTN_PATH_NOT_FOUND = 5903;
        public const int CG_RTN_ACCESS_DENIED = 5906;
        #endregion

        #region CGP11_RTN Error Code

        /// <summary>
        /// Also produced on the managed side: the object-list getters set it when no list is held
        /// or when the selected entry has an empty label.
        /// </summary>
        public const int CGP11_RTN_OBJECT_NOT_EXIST = 9100;

        #endregion CGP11_RTN Error Code

        #region Constants

        // old cg flag
        public const int CG_FLAG_VERIFY_CRL = 0x00000002;
        public const int CG_FLAG_CERT_NOATTACH = 0x00000100;
        public const int CG_FLAG_CERT_ATTACHALL = 0x00000200;
        /// <summary>
        /// CONTENT_ONLY is zero, so it sets no bit and cannot be detected with a bitwise test; it
        /// only means that neither of the other verify bits is present.
        /// </summary>
        public const int CG_FLAG_VERIFY_CONTENT_ONLY = 0x00000000;
        public const int CG_FLAG_VERIFY_CERTCHAIN = 0x00000001;
        /// <summary>
        /// 0x00000003 is CG_FLAG_VERIFY_CERTCHAIN (0x1) combined with CG_FLAG_VERIFY_CRL (0x2), so
        /// a value carrying FULL also passes a bitwise test for either of them.
        /// </summary>
        public const int CG_FLAG_VERIFY_FULL = 0x00000003;
        /// <summary>
        /// Within this class, P11WriteData and P11ReadData test this bit to choose between Base64
        /// and UTF-8 conversion of a data object's value.
        /// </summary>
        public const int CG_FLAG_BASE64_ENCODE = 0x00001000;
        public const int CG_FLAG_BASE64_DECODE = 0x00002000;
        public const int CG_FLAG_DETACHMSG = 0x00004000;

        public const int VELTEVIA_FLAG_EXPORTABLE = 0x00000001;
        public const int VELTEVIA_FLAG_PROTECTED = 0x00000002;
        public const int VELTEVIA_FLAG_KEYSET_LOCALMACHINE = 0x00000004;
        public const int VELTEVIA_FLAG_KEYSET_USER = 0x00000008;
        public const int VELTEVIA_FLAG_PLAINPFXPASS = 0x00000010;
        public const int VELTEVIA_FLAG_MEMORY = 0x00400000;

        // old general definition
        public const int CG_TYPE_CERTIFICATE = 1;
        public const int CG_TYPE_CERTREQUEST = 2;
        public const int CG_TYPE_CRL = 3;
        public const int CG_TYPE_PKCS7 = 4;
        public const int CG_TYPE_SIGNERINFO = 5;
        public const int CG_TYPE_PRIVATEKEY = 6;
        public const int CG_TYPE_PUBLICKEY = 7;
        public const int CG_TYPE_STORE = 8;
        public const int CG_TYPE_HASH = 9;
        public const int CG_TYPE_SYMKEY = 10;

        /// <summary>
        /// The cipher numbers below overlap the hash numbers that follow (DES and MD5 are both 1),
        /// so a value has meaning only together with the argument it is passed in.
        /// </summary>
        public const int CG_ALGOR_DES = 1;
        public const int CG_ALGOR_3DES = 2;
        public const int CG_ALGOR_IDEA = 3;
        public const int CG_ALGOR_RC4 = 4;

        public const int CG_ALGOR_MD5 = 1;
        public const int CG_ALGOR_SHA1 = 2;
        public const int CG_ALGOR_SHA224 = 3;
        public const int CG_ALGOR_SHA256 = 4;
        public const int CG_ALGOR_SHA384 = 5;
        public const int CG_ALGOR_SHA512 = 6;

        /// <summary>
        /// Mode bits sit in a different nibble from the Base64 and detach bits and from the hash
        /// bits below, so they can be ORed into one iFlags value without collisions.
        /// </summary>
        public const int CG_FLAG_MODE_ECB = 0x00000010;
        public const int CG_FLAG_MODE_CBC = 0x00000020;


        public const int CG_FLAG_DOHASH = 0x00010000;
        public const int CG_FLAG_NOHASHOID = 0x00020000;

        public const int CG_FLAG_PBKDF1 = 0x00000001;
        public const int CG_FLAG_PBKDF2 = 0x00000002;

        //old cg constraint
        public const int VELTEVIA_FLAG_SELCERT_MANUAL = 0x00000001;
        public const int VELTEVIA_FLAG_SELCERT_AUTO = 0x00000002;
        /// <summary>
        /// 0x00000003 has both the MANUAL (0x1) and AUTO (0x2) bits set, so a bitwise test for
        /// either of those bits also matches this value.
        /// </summary>
        public const int VELTEVIA_FLAG_SELCERT_SELFAUTO = 0x00000003;
        public const int VELTEVIA_FLAG_SELCERT_AFTER = 0x00000004;
        public const int VELTEVIA_FLAG_SELCERT_OLDEST = 0x00000008;
        public const int VELTEVIA_FLAG_SELCERT_CHECKVALID = 0x00000010;
        public const int VELTEVIA_FLAG_SELCERT_KU_SIGN = 0x00000020;
        public const int VELTEVIA_FLAG_SELCERT_KU_ENC = 0x00000040;

        //Certificate & CRL
        public const int VELTEVIA_FLAG_FETCH_URLOBJ = 0x00000010;
        public const int VELTEVIA_FLAG_USING_CERTCHAIN = 0x00000020;
        public const int VELTEVIA_FLAG_LOCALMACHINE = 0x00000040;


        //Certificate Handling 常數
        //old error code
        public const int VELTEVIA_RTN_OPENSTORE_ERROR = 5201;
        public const int VELTEVIA_RTN_CREATECHAIN_ERROR = 5202;
        public const int VELTEVIA_RTN_CRYPTCONTEXT_ERROR = 5203;
        public const int VELTEVIA_RTN_NO_PRIVATE_KEY = 5204;
        public const int VELTEVIA_RTN_UNEXPORTABLE = 5205;

        //store type
        public const int VELTEVIA_STORE_SYS = 1;                             //System store
        /// <summary>
        /// Store numbers are built in decimal: the location sets the scale (1, 10 or 100) and the
        /// kind is 1, 2 or 4 times it. For example, LM_MY is 40, which is 4 × VELTEVIA_STORE_LM.
        /// The ROOT entries equal the bare location values.
        /// </summary>
        public const int VELTEVIA_STORE_LM = 10;                             //LocalMachine store
        public const int VELTEVIA_STORE_CU = 100;                            //Current user store
        public const int VELTEVIA_STORE_SYS_ROOT = 1;
        public const int VELTEVIA_STORE_SYS_CA = 2;
        public const int VELTEVIA_STORE_SYS_MY = 4;
        public const int VELTEVIA_STORE_LM_ROOT = 10;
        public const int VELTEVIA_STORE_LM_CA = 20;
        public const int VELTEVIA_STORE_LM_MY = 40;
        public const int VELTEVIA_STORE_CU_ROOT = 100;
        public const int VELTEVIA_STORE_CU_CA = 200;
        public const int VELTEVIA_STORE_CU_MY = 400;

        //key usage
        public const int CG_KU_DIGITAL_SIGNATURE = 0x00000080;
        public const int CG_KU_NON_REPUDIATION = 0x00000040;
        public const int CG_KU_KEY_ENCIPHERMENT = 0x00000020;
        public const int CG_KU_DATA_ENCIPHERMENT = 0x00000010;
        public const int CG_KU_KEY_AGREEMENT = 0x00000008;
        public const int CG_KU_KEY_CERT_SIGN = 0x00000004;
        public const int CG_KU_CRL_SIGN = 0x00000002;
        public const int CG_KU_ENCIPHER_ONLY = 0x00000001;
        public const int CG_KU_DECIPHER_ONLY = 0x00008000;


        // certificate extension define
        public const int CG_TYPE_X509EXT_CRLDP = 1;
        public const int CG_TYPE_X509EXT_CERTPOLICIES = 2;
        public const int CG_TYPE_X509EXT_AIA = 3;
        public const int CG_TYPE_X509EXT_AKI = 4;
        public const int CG_TYPE_X509EXT_SKI = 5;
        public const int CG_TYPE_X509EXT_BASICCONTRAINTS = 6;
        public const int CG_TYPE_X509EXT_KEYUSAGE = 7;


        // PKCS#11 constants
        public const int CGP11_DATA_OBJECT = 0x10;
        public const int CGP11_CERTIFICATE_OBJECT = 0x11;
        public const int CGP11_PUBLIC_KEY_OBJECT = 0x12;
        public const int CGP11_PRIVATE_KEY_OBJECT = 0x13;
        public const int CGP11_DES_SECRET_KEY_OBJECT = 0x14;
        public const int CGP11_DES2_SECRET_KEY_OBJECT = 0x15;
        public const int CGP11_DES3_SECRET_KEY_OBJECT = 0x24;
        public const int CGP11_AES_SECRET_KEY_OBJECT = 0x26;
        public const int CGP11_RC4_SECRET_KEY_OBJECT = 0x34;
        public const int CGP11_GENERIC_SECRET_KEY_OBJECT = 0x44;
        /// <summary>
        /// Lies above the low byte, so it can be combined with a type code. For example, 0x100013
        /// selects the private-key type 0x13 and sets the private bit in the list filter.
        /// </summary>
        public const int CGP11_FLAG_PRIVATE = 0x100000;

        #endregion


        /// <summary>
        /// Status of the most recent wrapper call. Each public method overwrites it, so read
        /// GetErrorCode before making the next call.
        /// </summary>
        private int rtn;
        /// <summary>
        /// True selects native entry points that keep their own internal state. False selects the
        /// entry points that take Ctx and gSession by reference. Several methods work in only one
        /// of the two modes.
        /// </summary>
        private bool internalP11Structs = true;
        /// <summary>
        /// Managed image of the native context. In external mode it is passed by reference, so the
        /// native side fills it during init and reads it on later calls. P11Final replaces it with
        /// a zeroed struct.
        /// </summary>
        private NativeMethods.CGP11Context Ctx;
        /// <summary>
        /// Becomes true only when P11Init succeeds. It stops P11Final, which the finalizer also
        /// calls, from reaching the native final call when nothing was initialized.
        /// </summary>
        private bool bInitial;
        /// <summary>
        /// Session image passed by reference to every external-mode session call. It is reset to a
        /// zeroed struct whenever the session is closed or the library is finalized.
        /// </summary>
        private NativeMethods.CGP11Session gSession;
        /// <summary>
        /// True only after a successful P11SessionOpen. It guards P11SessionClose and lets P11Final
        /// clear the session state.
        /// </summary>
        private bool bOpen;

        /// <summary>
        /// Native array returned by CGXP11_GetObjectList, holding objectcount entries. IntPtr.Zero
        /// means no list is held. It must be handed back through CGXP11_ReleaseObjectList with the
        /// same count, which happens on release or before the next listing.
        /// </summary>
        private IntPtr P11ObjectArray = IntPtr.Zero;
        private uint objectcount = 0;

        /// <summary>
        /// Only sets the mode and zeroed structs; no native call happens until P11Init.
        /// </summary>
        public CGP11Crypt(bool internalP11Structs=true)
        {
            // Starting at success means GetErrorCode returns 0 before any wrapper has run.
            rtn = CG_RTN_SUCCESS;
            this.internalP11Structs = internalP11Structs;
            Ctx = new NativeMethods.CGP11Context();
            gSession = new NativeMethods.CGP11Session();
        }

        /// <summary>
        /// Closes the session before finalizing the library, mirroring the normal shutdown order.
        /// Both calls check their flags, so an explicit P11SessionClose and P11Final beforehand
        /// leave nothing for this to do.
        /// </summary>
        ~CGP11Crypt()
        {
            P11SessionClose();
            P11Final();
        }

        public int GetErrorCode()
        {
            return rtn;
        }

        #region P11
        ///////////////////////////
        //PKCS#11 Library wrappers
        ///////////////////////////
        public int P11Init(string LibraryName)
        {
            unsafe
            {
                // The internal call returns int; casting it through uint and back keeps the bit
                // pattern, so rtn holds the same numeric status in either mode.
                rtn = (int)(internalP11Structs? (uint)NativeMethods.CGP11_Init(LibraryName) : NativeMethods.CGXP11_Init(ref Ctx, LibraryName));
            }
            // Setting the flag only on success keeps a failed init from later triggering a native
            // final call.
            if (rtn == CG_RTN_SUCCESS)
                bInitial = true;
            return rtn;
        }

        public int P11SetCurrentSlot(int ulSlotNumber)
        {
            unsafe
            {
                if (internalP11Structs)
                {
                    rtn = NativeMethods.CGP11_SetCurrentSlot(ulSlotNumber);
                }
                else
                {
                    // A negative slot number wraps when cast; for example, -1 becomes 4294967295
                    // before reaching the native call.
                    uint SlotNumber = (uint)ulSlotNumber;
                    rtn = (int)NativeMethods.CGXP11_SetCurrentSlot(ref Ctx, SlotNumber);               
                }
            }
            return rtn;
        }

        public int P11Final()
        {
            // Resetting first makes a P11Final on an uninitialized object return success without
            // touching native code.
            rtn = CG_RTN_SUCCESS;
            if (bInitial)
            {
                unsafe
                {
                    rtn = (int)(internalP11Structs ? (uint)NativeMethods.CGP11_Final() : NativeMethods.CGXP11_Final(ref Ctx));
                }
                // P11Final does not call a session close entry point itself; it only drops the
                // open flag and, in external mode, zeroes gSession. The finalizer calls
                // P11SessionClose before this.
                if (bOpen)
                {
                    if (!internalP11Structs)
                        gSession = new NativeMethods.CGP11Session();
                    bOpen = false;
                }
                // Zeroing the context means a later P11Init in external mode starts from a fresh
                // struct rather than from the handles the native side stored in it earlier.
                if (!internalP11Structs)
                    Ctx = new NativeMethods.CGP11Context();
                bInitial = false;
            }
            return rtn;
        }

        public int P11SessionOpen()
        {
            unsafe
            {
                // In external mode the native call receives both the context filled by init and
                // the session struct it is to fill, so P11Init must have succeeded first for the
                // context to hold anything.
                rtn = (int)(internalP11Structs ? (uint)NativeMethods.CGP11_SessionOpen() : NativeMethods.CGXP11_SessionOpen(ref Ctx, ref gSession));
            }
            // Only a successful open sets the flag, which is what later lets P11SessionClose and
            // P11Final treat a session as present.
            if (rtn == CG_RTN_SUCCESS)
                bOpen = true;
            return rtn;
        }

        public int P11SessionClose()
        {
            // With no open session this returns success and makes no native call.
            rtn = CG_RTN_SUCCESS;
            if (bOpen)
            {
                unsafe
                {
                    rtn = (int)(internalP11Structs ? (uint)NativeMethods.CGP11_SessionClose() : NativeMethods.CGXP11_SessionClose(ref gSession));
                }
                // The session struct is zeroed after closing so that stale native values are not
                // reused by the next open.
                if (!internalP11Structs)
                    gSession = new NativeMethods.CGP11Session();
                bOpen = false;
            }

            return rtn;
        }

        public int P11Login(string cpUserPin)
        {
            unsafe
            {
                // In external mode the PIN goes to the session held in gSession, so P11SessionOpen
                // must come before this call.
                rtn = (int)(internalP11Structs ? (uint)NativeMethods.CGP11_Login(cpUserPin) : NativeMethods.CGXP11_Login(ref gSession, cpUserPin));
            }
            return rtn;
        }


        public  int P11Logout()
        {
            // Only the internal-state mode has a logout entry point; external mode reports
            // CG_RTN_FUNCTION_UNSUPPORT without any native call.
            rtn = internalP11Structs? NativeMethods.CGP11_Logout() : CG_RTN_FUNCTION_UNSUPPORT;
            return rtn;
        }
       


        /// <summary>
        /// External mode only. The text is turned into bytes, copied to unmanaged memory and
        /// written under the label, with the same iFlags passed on to the native side.
        /// </summary>
        public int P11WriteData(string data,string label, int iPrivate, int iFlags)
        {
            if (internalP11Structs)
            {
                rtn = CG_RTN_FUNCTION_UNSUPPORT;
                return rtn;
            }
            IntPtr pVal = IntPtr.Zero;
            uint ulValLen = 0;
            try
            {
                // With the Base64 bit set, data must be Base64 text: invalid text raises
                // FormatException, which the general handler maps to CG_RTN_ERROR. Null data
                // raises ArgumentNullException, which maps to CG_RTN_INVALID_PARAM.
                byte[] byData = (iFlags & CG_FLAG_BASE64_ENCODE)!=0? System.Convert.FromBase64String(data) : Encoding.UTF8.GetBytes(data);
         
                // Empty input allocates nothing. For example, "" sends a zero pointer with length
                // 0 to the native write.
                if ((byData != null) && (byData.Length != 0))
                {
                    // This buffer is owned by the managed side, so the finally block frees it with
                    // FreeHGlobal, not with the native module's CGCryptMemFree.
                    pVal = Marshal.AllocHGlobal(byData.Length);
                    Marshal.Copy(byData, 0, pVal, byData.Length);
                    ulValLen = (uint)byData.Length;
                }
                unsafe
                {
                    rtn = (int)NativeMethods.CGP11_WriteDataObject(ref gSession, label, iPrivate, pVal, ulValLen, iFlags);
                }
            }
            catch (ArgumentException)
            {
                // Exception mapping shared by most wrappers: argument problems become
                // CG_RTN_INVALID_PARAM, access problems CG_RTN_ACCESS_DENIED, and anything else
                // CG_RTN_ERROR. The method then returns rtn instead of throwing.
                rtn = CG_RTN_INVALID_PARAM;
            }
            catch (UnauthorizedAccessException)
            {
                rtn = CG_RTN_ACCESS_DENIED;
            }
            catch (Exception)
            {
                rtn = CG_RTN_ERROR;
            }
            finally
            {
                // Runs on every path, including exceptions after allocation, so the unmanaged copy
                // of the data is released exactly once.
                if (pVal != IntPtr.Zero)
                    Marshal.FreeHGlobal(pVal);
            }
            return rtn;
        }

        /// <summary>
        /// External mode only. The native side allocates the value buffer and reports its length.
        /// The bytes are copied out and turned back into text the same way P11WriteData decoded
        /// them.
        /// </summary>
        public string P11ReadData(string sLabel, int iPrivate, int iFlags)
        {
            string str = "";
            if (internalP11Structs)
            {
                rtn = CG_RTN_FUNCTION_UNSUPPORT;
                return str;
            }
            IntPtr pVal = IntPtr.Zero;
            uint ulValLen = 0;
            try
            {
                unsafe
                {
                    // On success pVal points to a native allocation of ulValLen bytes. The pointer
                    // is still freed in finally even if the copy below throws.
                    rtn = (int)NativeMethods.CGP11_ReadDataObject(ref gSession,sLabel, iPrivate, iFlags,ref pVal, ref ulValLen);
                }
                // Success with zero length leaves the result as "", the same value returned on
                // failure, so GetErrorCode is what tells the two apart.
                if ((rtn == CG_RTN_SUCCESS)&&(ulValLen>0))
                {
                    byte[] byData = new byte[ulValLen];
                    Marshal.Copy(pVal, byData, 0, (int)ulValLen);

                    // The Base64 bit reverses the write path and returns the raw bytes as Base64
                    // text. Otherwise the bytes are decoded as UTF-8, and Encoding.UTF8 replaces
                    // invalid sequences with U+FFFD instead of throwing.
                    str = ((iFlags & CG_FLAG_BASE64_ENCODE) != 0) ? System.Convert.ToBase64String(byData) : Encoding.UTF8.GetString(byData);
                }
            }
            catch (ArgumentException)
            {
                rtn = CG_RTN_INVALID_PARAM;
            }
            catch (UnauthorizedAccessException)
            {
                rtn = CG_RTN_ACCESS_DENIED;
            }
            catch (Exception)
            {
                rtn = CG_RTN_ERROR;
            }
            finally
            {
                if (pVal != IntPtr.Zero)
                {
                    // The buffer came from the native module, so it goes back through
                    // CGCryptMemFree rather than Marshal.FreeHGlobal.
                    NativeMethods.CGCryptMemFree(pVal);
                }
            }
            return str;
        }

        public int P11CryptDeleteObject(string sLabel, int iObjType, int iPrivate, int iFlags)
        {
            if (internalP11Structs)
            {
                rtn = CG_RTN_FUNCTION_UNSUPPORT;
                return rtn;
            }
            unsafe
            {
                // External mode only. Label, type and private selector go straight to the native
                // delete; no managed check is made on them.
                rtn = (int)NativeMethods.CGXP11Crypt_DeleteObject(ref gSession, sLabel,iObjType,iPrivate, iFlags);
            }
            return rtn;
        }

        public int P11ChangePin(string strOldPin, string strNewPin)
        {
            if (internalP11Structs)
            {
                rtn = CG_RTN_FUNCTION_UNSUPPORT;
                return rtn;
            }
            unsafe
            {
                // The lengths are string.Length, a count of UTF-16 characters; for ASCII PINs this
                // equals the byte length of the ANSI string marshaled alongside. For example,
                // "1234" gives 4.
                rtn = (int)NativeMethods.CGXP11_ChangePin(ref gSession, strOldPin, (uint)strOldPin.Length, strNewPin, (uint)strNewPin.Length);
            }
            return rtn;
        }


        public int P11GetObjectList(int iFlags)
        {
            // The return value is the object count, not a status, and it stays 0 on every failure
            // path, so an empty token and an error both return 0 and only GetErrorCode separates
            // them.
            int objectCount = 0;
            if (internalP11Structs)
            {
                unsafe
                {
                    // In internal mode the native module keeps the list itself; labels are fetched
                    // later by index and it is released with P11ReleaseObjectList.
                    rtn = NativeMethods.CGP11_GetObjectList(iFlags ,ref objectCount);
                }
            }
            else
            {
                bool error = false;
                IntPtr pObject = IntPtr.Zero;
                try
                {
                    // With iFlags zero, pObject stays IntPtr.Zero and is passed to the native call
                    // as a null filter pointer.
                    if (iFlags != 0)
                    {
                        // The type code is the low byte. For example, 0x100013 gives iType 0x13,
                        // the private-key type, while the 0x100000 bit is tested separately below.
                        int iType = (iFlags & 0xFF);
                        if (iType == CGP11_DATA_OBJECT ||
                            iType == CGP11_CERTIFICATE_OBJECT ||
                            iType == CGP11_PUBLIC_KEY_OBJECT ||
                            iType == CGP11_PRIVATE_KEY_OBJECT ||
                            iType == CGP11_DES_SECRET_KEY_OBJECT ||
                            iType == CGP11_DES2_SECRET_KEY_OBJECT ||
                            iType == CGP11_DES3_SECRET_KEY_OBJECT ||
                            iType == CGP11_AES_SECRET_KEY_OBJECT ||
                            iType == CGP11_RC4_SECRET_KEY_OBJECT 
                            )
                        {
                            // The filter struct lives in unmanaged memory for the duration of the
                            // call and is freed in finally. Only the type and private fields are
                            // set; the rest keep default values.
                            pObject = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(NativeMethods.CGP11Object)));
                            NativeMethods.CGP11Object obj = new NativeMethods.CGP11Object();
                            obj.ulObjectType = (uint)iType;
          
                            if ((iFlags & CGP11_FLAG_PRIVATE) != 0)
                                obj.ulIsPrivate = (byte)1;

                            // fDeleteOld is false because the block was just allocated and holds
                            // no earlier structure whose references would need freeing.
                            Marshal.StructureToPtr(obj, pObject, false);

                        }
                        else
                        {
                            // An unsupported type skips the native call entirely, so any list
                            // already held by the fields is left in place.
                            rtn = CG_RTN_FUNCTION_UNSUPPORT;
                            error = true;
                        }
                    }
                    if (error == false)
                    {
                        // A held list is released with its stored count before the fields are
                        // overwritten by the new call, so the earlier native array is not lost.
                        if (P11ObjectArray != IntPtr.Zero)
                        {
                            unsafe
                            {
                                NativeMethods.CGXP11_ReleaseObjectList(P11ObjectArray, objectcount);
                            }
                            P11ObjectArray = IntPtr.Zero;
                            objectcount = 0;
                        }
                        unsafe
                        {
                            rtn = (int)NativeMethods.CGXP11_GetObjectList(ref gSession, pObject, ref P11ObjectArray, ref objectcount);
                        }
                      }


                       // A native failure marks the call as failed, so the method returns 0 even
                       // though the native side may have written the out parameters.
                       if (rtn != CG_RTN_SUCCESS)
                            error = true;
                    if (error == false)
                        objectCount = (int)objectcount;

                }
                catch (ArgumentException)
                {
                    rtn = CG_RTN_INVALID_PARAM;
                }
                catch (UnauthorizedAccessException)
                {
                    rtn = CG_RTN_ACCESS_DENIED;
                }
                catch (Exception)
                {
                    rtn = CG_RTN_ERROR;
                }
                finally
                {
                    if (pObject != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(pObject);
                    }
                }
            }
            return objectCount;
        }

        public string P11GetObjectListLabel(int count)
        {
            string wLabel = "";
            if (internalP11Structs)
            {
                IntPtr ptr_RetLabel = IntPtr.Zero;
                unsafe
                {
                    rtn = NativeMethods.CGP11_GetObjectListLabel(count, ref ptr_RetLabel);
                }
                // In internal mode the label comes from the native module's own list; the returned
                // pointer is read as an ANSI string.
                if (rtn == CG_RTN_SUCCESS)
                    wLabel = Marshal.PtrToStringAnsi(ptr_RetLabel);
            }
            else
            {
                bool error = false;
                rtn = CG_RTN_SUCCESS;
                // Both checks run in sequence, so when both fail, rtn keeps the later code,
                // CG_RTN_INVALID_PARAM.
                if (P11ObjectArray == IntPtr.Zero)
                {
                    rtn = CGP11_RTN_OBJECT_NOT_EXIST;
                    error = true;
                }
                // Valid indexes run from 0 to objectcount − 1. The int is compared with the uint
                // count in a wider type, so a negative index does not wrap into range.
                if ((count < 0) || (count >= objectcount))
                {
                    rtn = CG_RTN_INVALID_PARAM;
                    error = true;
                }
                if (error == false)
                {
                    // Entries are laid out back to back. The address of entry n is the array base
                    // plus n times the marshaled struct size; for example, index 2 reads from base
                    // + 2 × size.
                    int size = Marshal.SizeOf(typeof(NativeMethods.CGP11Object));
                    NativeMethods.CGP11Object obj = (NativeMethods.CGP11Object)Marshal.PtrToStructure(new IntPtr(P11ObjectArray.ToInt64() + (count * size)), typeof(NativeMethods.CGP11Object));
                    // An entry with an empty label is reported as CGP11_RTN_OBJECT_NOT_EXIST and
                    // returns "".
                    if (!string.IsNullOrEmpty(obj.ucLabel))
                        wLabel = obj.ucLabel;
                    else
                        rtn = CGP11_RTN_OBJECT_NOT_EXIST;

                }
            }
            return wLabel;
        }

        public int P11GetObjectListObjectType(int count)
        {
            // -1 is the failure value, and it is also what external-mode callers get when the
            // index or list is invalid.
            int objectType = -1;
            if (internalP11Structs)
            {
                rtn = CG_RTN_FUNCTION_UNSUPPORT;
                return objectType;
            }

            bool error = false;
            rtn = CG_RTN_SUCCESS;
            // The range test applies only when a list is held. Without one, a non-negative index
            // falls through to CGP11_RTN_OBJECT_NOT_EXIST, whereas a negative index always gives
            // CG_RTN_INVALID_PARAM.
            if ((count < 0) || ((P11ObjectArray != IntPtr.Zero) && (count >= objectcount)))
            {
                rtn = CG_RTN_INVALID_PARAM;
                error = true;
            }
            if (error == false)
            {
                if (P11ObjectArray != IntPtr.Zero)
                {
                    int size = Marshal.SizeOf(typeof(NativeMethods.CGP11Object));
                    NativeMethods.CGP11Object obj = (NativeMethods.CGP11Object)Marshal.PtrToStructure(new IntPtr(P11ObjectArray.ToInt64() + (count * size)), typeof(NativeMethods.CGP11Object));
                    // The type is returned only for entries with a non-empty label, matching the
                    // rule P11GetObjectListLabel uses, so both getters agree on which entries
                    // exist.
                    if (!string.IsNullOrEmpty(obj.ucLabel))
                        objectType = (int)obj.ulObjectType;
                    else
                        rtn = CGP11_RTN_OBJECT_NOT_EXIST;
                }
                else
                {
                   rtn = CGP11_RTN_OBJECT_NOT_EXIST;  
                }
            }
            return objectType;
        }

        public void P11ReleaseObjectList(int ulObjectCount)
        {
            // In internal mode the caller's count is passed to the native release, so it should be
            // the value P11GetObjectList returned.
            if (internalP11Structs)
            {
                unsafe
                {
                    NativeMethods.CGP11_ReleaseObjectList(ulObjectCount);
                }
            }
            else
            {
                // In external mode the argument is ignored; the stored array and stored count are
                // released and the fields cleared, so a second call does nothing.
                if (P11ObjectArray != IntPtr.Zero)
                {
                    unsafe
                    {
                        NativeMethods.CGXP11_ReleaseObjectList(P11ObjectArray, objectcount);
                    }
                    P11ObjectArray = IntPtr.Zero;
                    objectcount = 0;
                }
            }
        }



        public string P11Sign(string strLabel, int hStore, byte[] data, int iFlags, int iHashFlag)
        {
            // Internal mode only. The returned signature string is empty on any failure, with the
            // status in rtn.
            string signature="";
            if (!internalP11Structs)
            {
                rtn = CG_RTN_FUNCTION_UNSUPPORT;
                return signature;
            }
            IntPtr pData = IntPtr.Zero;
            IntPtr pSigature=IntPtr.Zero;
            try
            {

                int DataLen = (data == null) ? 0 : data.Length;
                // The native call takes a pointer but no length, so the buffer is one byte longer
                // and ends in a zero byte. For example, 3 bytes of data give a 4-byte buffer with
                // the zero at offset 3, and null or empty data give a 1-byte buffer holding only
                // the zero.
                pData = Marshal.AllocHGlobal(DataLen + 1);
                if (DataLen > 0)
                {
                    Marshal.Copy(data, 0, pData, DataLen);
                }
                Marshal.WriteByte(pData,DataLen,(byte)0);
                unsafe
                {
                   // On success pSigature points to a native ANSI string. It is copied into a
                   // managed string and then freed in finally with CGCryptMemFree, while pData is
                   // freed with FreeHGlobal because it was allocated here.
                   rtn = NativeMethods.P11Sign(strLabel,hStore, pData, iFlags, iHashFlag, ref  pSigature);
                }
                if (rtn == CG_RTN_SUCCESS)
                    signature = Marshal.PtrToStringAnsi(pSigature);
            }
            catch (ArgumentException)
            {
                rtn = CG_RTN_INVALID_PARAM;
            }
            catch (UnauthorizedAccessException)
            {
                rtn = CG_RTN_ACCESS_DENIED;
            }
            catch (Exception)
            {
                rtn = CG_RTN_ERROR;
            }
            finally
            {
                if (pSigature != IntPtr.Zero)
                {
                    NativeMethods.CGCryptMemFree(pSigature);
                }
                if (pData != IntPtr.Zero)
                    Marshal.FreeHGlobal(pData);
            }
            return signature;
        }

        public string P11ReadCertificate(string strLabel, int iFlags)
        {
            string strCert = "";
            if (!internalP11Structs)
            {
                rtn = CG_RTN_FUNCTION_UNSUPPORT;
                return strCert;
            }

            IntPtr pstrCert = IntPtr.Zero;

            try
            {
                unsafe
                {
                    // Internal mode only. The native string is copied into managed memory before
                    // the finally block returns the native buffer to the module.
                    rtn = NativeMethods.P11ReadCertificate(strLabel,iFlags, ref pstrCert);
                }
                if (rtn == CG_RTN_SUCCESS)
                    strCert = Marshal.PtrToStringAnsi(pstrCert);

            }
            catch (Exception)
            {
                rtn = CG_RTN_ERROR;
            }
            finally
            {
                if (pstrCert != IntPtr.Zero)
                {
                    NativeMethods.CGCryptMemFree(pstrCert);
                }
            }
            return strCert;
        }



        public string CryptCertGetSubject(string strCert, int iFlags, bool useUTF8=true)
        {
            string str = "";

            IntPtr pstr = IntPtr.Zero;

            try
            {
                unsafe
                {
                    // This works in both modes because it needs no session: the certificate text
                    // is passed in and a native string comes back.
                    rtn = NativeMethods.CGCrypt_CertGetSubject(strCert, iFlags, ref pstr);
                }
                if (rtn == CG_RTN_SUCCESS)
                {
                    int length = 0;
                    // Counts bytes up to the first zero so the bytes can be decoded with a chosen
                    // encoding instead of as ANSI. For example, "CN=A" followed by a zero gives
                    // length 4.
                    while (true)
                    {
                        byte value = Marshal.ReadByte(pstr, length);
                        if (value == 0)
                            break;

                        length++;
                    }
                    // A success with an empty native string returns "".
                    if (length > 0)
                    {
                        byte[] tmpData = new byte[length];
                        for (int i = 0; i < length; i++)
                        {
                            tmpData[i] = Marshal.ReadByte(pstr, i);
                        }
                        // useUTF8 false decodes with Encoding.Default, which on .NET Framework is
                        // the system ANSI code page and on .NET Core and later is UTF-8.
                        str = useUTF8 ? Encoding.UTF8.GetString(tmpData) : Encoding.Default.GetString(tmpData);
                    }
                }

            }
            catch (ArgumentException)
            {
                rtn = CG_RTN_INVALID_PARAM;
            }
            catch (Exception)
            {
                rtn = CG_RTN_ERROR;
            }
            finally
            {
                if (pstr != IntPtr.Zero)
                {
                    NativeMethods.CGCryptMemFree(pstr);
                }
            }
            return str;

        }

        public string CryptCertGetIssuer(string strCert, int iFlags, bool useUTF8=true)
        {
            string str = "";
            IntPtr pstr = IntPtr.Zero;

            try
            {

                unsafe
                {
                    // Same flow as CryptCertGetSubject: read the native string byte by byte up to
                    // its zero, decode it, then free it with CGCryptMemFree.
                    rtn = NativeMethods.CGCrypt_CertGetIssuer(strCert, iFlags, ref pstr);
                }
                if (rtn == CG_RTN_SUCCESS)
                {
                    int length = 0;
                    while (true)
                    {
                        byte value = Marshal.ReadByte(pstr, length);
                        if (value == 0)
                            break;

                        length++;
                    }
                    if (length > 0)
                    {
                        byte[] tmpData = new byte[length];
                        for (int i = 0; i < length; i++)
                        {
                            tmpData[i] = Marshal.ReadByte(pstr, i);
                        }
                        str = useUTF8 ? Encoding.UTF8.GetString(tmpData) : Encoding.Default.GetString(tmpData);
                    }
                }

            }
            catch (ArgumentException)
            {
                rtn = CG_RTN_INVALID_PARAM;
            }
            catch (Exception)
            {
                rtn = CG_RTN_ERROR;
            }
            finally
            {
                if (pstr != IntPtr.Zero)
                {
                    NativeMethods.CGCryptMemFree(pstr);
                }
            }
            return str;

        }
        public string CryptCertGetNotAfter(string strCert, int iFlags)
        {
            string str = "";
            StringBuilder sNotAfter = null;

            try
            {
                // Filling the builder with 32 null characters gives it an initial length and
                // capacity of 32, which sets the size of the buffer the marshaler hands to the
                // native call to write into.
                sNotAfter = new StringBuilder(new string('\0',32));
                unsafe
                {
                    rtn = NativeMethods.CGCrypt_CertGetNotAfter(strCert, iFlags, sNotAfter);
                }
                if (rtn == CG_RTN_SUCCESS)
                {
                    // ToString returns the text the native side wrote back. Marshaling stops at
                    // the first zero, so no trailing nulls from the preset remain.
                    str = sNotAfter.ToString();
                }

            }
            catch (Exception)
            {
                rtn = CG_RTN_ERROR;
            }
            return str;
        }

        public string CryptCertGetNotBefore(string strCert, int iFlags)
        {
            string str = "";
            StringBuilder sNotBefore = null;

            try
            {
                // Same fixed 32-character output buffer as CryptCertGetNotAfter.
                sNotBefore = new StringBuilder(new string('\0', 32));
                unsafe
                {
                    rtn = NativeMethods.CGCrypt_CertGetNotBefore(strCert, iFlags, sNotBefore);
                }
                if (rtn == CG_RTN_SUCCESS)
                {
                    str = sNotBefore.ToString();
                }

            }
            catch (Exception)
            {
                rtn = CG_RTN_ERROR;
            }
            return str;
        }


        public string CryptCertGetSerialNumber(string strCert, int iFlags)
        {
            string serial = "";

            IntPtr pserial = IntPtr.Zero;

            try
            {
                unsafe
                {
                    // The serial comes back as a native ANSI string, which is copied and then
                    // released with CGCryptMemFree.
                    rtn = NativeMethods.CGCrypt_CertGetSerialNumber(strCert, iFlags, ref pserial);
                }
                if (rtn == CG_RTN_SUCCESS)
                    serial = Marshal.PtrToStringAnsi(pserial);

            }
            catch (Exception)
            {
                rtn = CG_RTN_ERROR;
            }
            finally
            {
                if (pserial != IntPtr.Zero)
                {
                    NativeMethods.CGCryptMemFree(pserial);
                }
            }
            return serial;
        }

        public string GetDLLVersion(int iFlags)
        {
            string strVersion = "";

            IntPtr pVer = IntPtr.Zero;

            try
            {
                unsafe
                {
                    // The version text is returned through a native allocation and released the
                    // same way as the certificate strings.
                    rtn = NativeMethods.GetDLLVersion(iFlags, ref pVer);
                }
                if (rtn == CG_RTN_SUCCESS)
                    strVersion = Marshal.PtrToStringAnsi(pVer);

            }
            catch (Exception)
            {
                rtn = CG_RTN_ERROR;
            }
            finally
            {
                if (pVer != IntPtr.Zero)
                {
                    NativeMethods.CGCryptMemFree(pVer);
                }
            }
            return strVersion;
        }
        #endregion

        /// <summary>
        /// P/Invoke declarations for the native module. The CGXP11 and CGXCrypt imports return
        /// uint, and the other imports return int. The outer class casts both kinds into the int
        /// rtn. Strings go in as ANSI (LPStr), and outputs come back either as native pointers or
        /// as caller-supplied StringBuilder buffers.
        /// </summary>
        internal static class NativeMethods
        {

            /// <summary>
            /// All imports bind to this single module, which the runtime loads through its normal
            /// DLL search on the first call to any of them.
            /// </summary>
            const string ModuleName = "MELVEDORCardP11.dll";
            /// <summary>
            /// Must match how the native exports are compiled; on x86 a mismatched convention
            /// corrupts the stack after each call.
            /// </summary>
            const CallingConvention CallingConv = CallingConvention.Cdecl;

            ///////////////////////////////////////////////////////////////////////////////
            // PKCS #11 interface.
            ///////////////////////////////////////////////////////////////////////////////

            [DllImport(ModuleName, CallingConvention = CallingConv)]
            internal static extern unsafe uint CGXP11_Init(ref CGP11Context pCtx, [MarshalAs(UnmanagedType.LPStr)]string LibraryName);

            /// <summary>
            /// Takes the same context that init filled; the wrapper zeroes its copy only after this
            /// returns.
            /// </summary>
            [DllImport(ModuleName, CallingConvention = CallingConv)]
            internal static extern unsafe uint CGXP11_Final(ref CGP11Context pCtx);

            [DllImport(ModuleName, CallingConvention = CallingConv)]
            internal static extern unsafe uint CGXP11_SetCurrentSlot(ref CGP11Context pCtx, uint ulSlotNumber);

            [DllImport(ModuleName, CallingConvention = CallingConv)]
            internal static extern unsafe uint CGXP11_SessionOpen(ref CGP11Context pCtx, ref CGP11Session pSession);

            [DllImport(ModuleName, CallingConvention = CallingConv)]
            internal static extern unsafe uint CGXP11_SessionClose(ref CGP11Session pSession);

            [DllImport(ModuleName, CallingConvention = CallingConv)]
            internal static extern unsafe uint CGXP11_Login(ref CGP11Session pSession,[MarshalAs(UnmanagedType.LPStr)]string cpUserPin);


            [DllImport(ModuleName, CallingConvention = CallingConv)]
            internal static extern unsafe uint CGXP11Crypt_DeleteObject(ref CGP11Session pSession, [MarshalAs(UnmanagedType.LPStr)]string cstrLabelName, int iObjType, int iPrivate, int iFlags);

            [DllImport(ModuleName, CallingConvention = CallingConv)]
            internal static extern unsafe uint CGP11Crypt_GenSelfSignCert(ref CGP11Session pSession, [MarshalAs(UnmanagedType.LPStr)]string strLabelName, int keylen, IntPtr strSubject,
                                                                  int validdays, int validyears,
                                                                  int iKeyUsage, int iXKeyUsage, [MarshalAs(UnmanagedType.LPStr)]string strEmailName,[MarshalAs(UnmanagedType.LPStr)]string basiccon,
                                                                  int iFlags, int iHashFlag);

            [DllImport(ModuleName, CallingConvention = CallingConv)]
            internal static extern unsafe uint CGP11_ReadCertificate(ref CGP11Session pSession, [MarshalAs(UnmanagedType.LPStr)]string strLabelName, int iFlags, ref IntPtr strCert);


            /// <summary>
            /// Native side allocates the value and reports its length through datalen; the caller
            /// releases the pointer with CGCryptMemFree.
            /// </summary>
            [DllImport(ModuleName, CallingConvention = CallingConv)]
            internal static extern unsafe uint CGP11_ReadDataObject(ref CGP11Session pSession, [MarshalAs(UnmanagedType.LPStr)]string strLabelName,
                                                            int iPrivate, int iFlags, ref IntPtr strData, ref uint datalen);
            /// <summary>
            /// The caller owns strData and gives its length explicitly, so the value may contain
            /// zero bytes.
            /// </summary>
            [DllImport(ModuleName, CallingConvention = CallingConv)]
            internal static extern unsafe uint CGP11_WriteDataObject(ref CGP11Session pSession, [MarshalAs(UnmanagedType.LPStr)]string strLabelName,
                                                             int iPrivate, IntPtr strData, uint datalen, int iFlags);

            /// <summary>
            /// Release function for every pointer this module hands back through a ref IntPtr out
            /// parameter in the wrappers above.
            /// </summary>
            [DllImport(ModuleName, CallingConvention = CallingConv)]
            internal static extern unsafe uint CGCryptMemFree(IntPtr pMem);

            [DllImport(ModuleName, CallingConvention = CallingConv)]
            internal static extern unsafe uint CGXCryptFreeHandle(IntPtr hHandle);

            [DllImport(ModuleName, CallingConvention = CallingConv)]
            internal static extern unsafe uint CGXCryptFreeBlob(ref CGBlob stBlob);

 
            [DllImport(ModuleName, CallingConvention = CallingConv)]
            internal static extern unsafe uint CGXP11Crypt_GenerateKeyPair(ref CGP11Session pSession,
                                                                            [MarshalAs(UnmanagedType.LPStr)]string strPriKeyLabel,
                                                                            [MarshalAs(UnmanagedType.LPStr)]string strPriKeyID,
                                                                            [MarshalAs(UnmanagedType.LPStr)]string strPubKeyLabel,
                                                                            [MarshalAs(UnmanagedType.LPStr)]string strPubKeyID,
                                                                            uint lKeyLength,
                                                                            int iFlags, ref IntPtr phKey);
            [DllImport(ModuleName, CallingConvention = CallingConv)]
            internal static extern unsafe uint CGXP11Crypt_GetPublicKey(ref CGP11Session pSession, [MarshalAs(UnmanagedType.LPStr)]string strLabel, int iFlags, ref IntPtr phKey);

            [DllImport(ModuleName, CallingConvention = CallingConv)]
            internal static extern unsafe uint CGXCrypt_GenerateCertRequest(IntPtr hPrivateKey, IntPtr hPublicKey, IntPtr strSubject, IntPtr strSubjectAltNames, int iFlags, int iKeyUsage, int iHashFlag, ref IntPtr phReq);

            [DllImport(ModuleName, CallingConvention = CallingConv)]
            internal static extern unsafe uint CGXCrypt_EncodeObject(IntPtr pHandle, int iType, ref CGBlob pstBlob, int iFlags, IntPtr pParam);


            [DllImport(ModuleName, CallingConvention = CallingConv)]
            internal static extern unsafe uint CGP11_AcceptCert(ref CGP11Session pSession,[MarshalAs(UnmanagedType.LPStr)]string strCert,IntPtr strMAC,int iFlags);

    
            [DllImport(ModuleName, CallingConvention = CallingConv)]
            internal static extern unsafe uint CGXP11_ChangePin(ref CGP11Session pSession, [MarshalAs(UnmanagedType.LPStr)]string cpOldPin, uint ulOldPinLen, [MarshalAs(UnmanagedType.LPStr)]string cpNewPin, uint ulNewPinLen);

            /// <summary>
            /// pObject may be a filter struct or zero. On return, pObjectArray and ulpObjectCount
            /// describe a native array that must later go to CGXP11_ReleaseObjectList together with
            /// that count.
            /// </summary>
            [DllImport(ModuleName, CallingConvention = CallingConv)]
            internal static extern unsafe uint CGXP11_GetObjectList(ref CGP11Session pSession, IntPtr pObject, ref IntPtr pObjectArray, ref uint ulpObjectCount);

            /// <summary>
            /// Takes the array and the count produced by CGXP11_GetObjectList.
            /// </summary>
            [DllImport(ModuleName, CallingConvention = CallingConv)]
            internal static extern unsafe uint CGXP11_ReleaseObjectList(IntPtr pObjectArray, uint ulpObjectCount);
        
            [DllImport(ModuleName, CallingConvention = CallingConv)]
            internal static extern unsafe int CGCrypt_CertGetSubject([MarshalAs(UnmanagedType.LPStr)]string strCert, int iFlags, ref IntPtr pstrSubject);

            [DllImport(ModuleName, CallingConvention = CallingConv)]
            internal static extern unsafe int CGCrypt_CertGetIssuer([MarshalAs(UnmanagedType.LPStr)]string strCert, int iFlags, ref IntPtr pstrIssuer);

            /// <summary>
            /// The StringBuilder is marshaled as an ANSI in/out buffer sized from its capacity, and
            /// the native text is copied back into it after the call.
            /// </summary>
            [DllImport(ModuleName, CallingConvention = CallingConv)]
            internal static extern unsafe int CGCrypt_CertGetNotAfter([MarshalAs(UnmanagedType.LPStr)]string strCert, int iFlags, StringBuilder strNotAfter);
        
            [DllImport(ModuleName, CallingConvention = CallingConv)]
            internal static extern unsafe int CGCrypt_CertGetNotBefore([MarshalAs(UnmanagedType.LPStr)]string strCert, int iFlags, StringBuilder strNotBefore);


            [DllImport(ModuleName, CallingConvention = CallingConv)]
            internal static extern unsafe int CGCrypt_CertGetSerialNumber([MarshalAs(UnmanagedType.LPStr)]string strCert, int iFlags, ref IntPtr pstrSerialNumber);

            //PKCS#11 
            [DllImport(ModuleName, CallingConvention = CallingConv)]
            internal static extern unsafe int CGP11_Init([MarshalAs(UnmanagedType.LPStr)]string cstrLoadLibName);

            [DllImport(ModuleName, CallingConvention = CallingConv)]
            internal static extern unsafe int CGP11_SessionOpen();

            [DllImport(ModuleName, CallingConvention = CallingConv)]
            internal static extern unsafe int CGP11_Login([MarshalAs(UnmanagedType.LPStr)]string cstrUserPIN);

            [DllImport(ModuleName, CallingConvention = CallingConv)]
            internal static extern unsafe int CGP11_SetCurrentSlot(int iSlotNumber);

            [DllImport(ModuleName, CallingConvention = CallingConv)]
            internal static extern unsafe int CGP11_GetObjectList(int iFlags, ref int pCount);

            [DllImport(ModuleName, CallingConvention = CallingConv)]
            internal static extern unsafe int CGP11_GetObjectListLabel(int count, ref IntPtr pRetLabel);

            [DllImport(ModuleName, CallingConvention = CallingConv)]
            internal static extern unsafe int CGP11_ReleaseObjectList(int ulObjectCount);

            [DllImport(ModuleName, CallingConvention = CallingConv)]
            internal static extern unsafe int P11ReadCertificate([MarshalAs(UnmanagedType.LPStr)]string strLabel, int iFlags, ref IntPtr pstrCert);



            /// <summary>
            /// cstrData carries no length, which is why P11Sign appends a zero byte to the data it
            /// passes.
            /// </summary>
            [DllImport(ModuleName, CallingConvention = CallingConv)]
            internal static extern unsafe int P11Sign([MarshalAs(UnmanagedType.LPStr)]string strLabel, int hStore, IntPtr cstrData, int iFlags, int iHashFlag, ref IntPtr pstrSignature);

            [DllImport(ModuleName, CallingConvention = CallingConv)]
            internal static extern unsafe int CGP11_Logout();

            [DllImport(ModuleName, CallingConvention = CallingConv)]
            internal static extern unsafe int CGP11_SessionClose();
       
            [DllImport(ModuleName, CallingConvention = CallingConv)]
            internal static extern unsafe int CGP11_Final();

            //miscellaneous routines
            [DllImport(ModuleName, CallingConvention = CallingConv)]
            internal static extern unsafe int GetDLLVersion(int iFlags, ref IntPtr pVer);

            //////////////////////////////////////////////////////////////////
            //common structure
            //////////////////////////////////////////////////////////////////
            internal struct CGBlob
            {
                /// <summary>
                /// Length-and-pointer pair used by the blob-based imports.
                /// </summary>
                public uint lValue;
                public IntPtr pValue;
            };



            /// <summary>
            /// Opaque image of the native context. All fields are private because managed code only
            /// passes it by reference. As a C# struct it has sequential layout by default, so field
            /// order and types must match the native definition for the native side to read it
            /// correctly.
            /// </summary>
            internal struct CGP11Context
            {
                private IntPtr vpMutex;
                private IntPtr vpCriticalSection;

                private uint ulSlotCount;
                private uint ulSlotIndex;
                private IntPtr ulpSlotList;

                private uint ulFlag;
                private IntPtr vpDllLib;

            }

            /// <summary>
            /// Element type of the native object array. P11GetObjectList marshals one as a filter,
            /// and the list getters read entries at base + index × Marshal.SizeOf of this type, so
            /// any layout change shifts every entry after the first.
            /// </summary>
            internal struct CGP11Object
            {
                public uint hObject;
                /// <summary>
                /// With the default ANSI character set this is a 256-byte inline buffer. Marshaling
                /// reads it up to the first zero, so an empty label yields "", which the getters
                /// treat as a missing object.
                /// </summary>
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
                public String ucLabel;
                public uint ucLabelLen;
                public uint ulObjectType;
                /// <summary>
                /// One byte set to 1 marks the filter as private-only; it stays 0 otherwise.
                /// </summary>
                public byte ulIsPrivate;
                public IntPtr CGP11ObjectPtr;
            }

            /// <summary>
            /// Opaque session image passed by reference to the external-mode calls. Like the
            /// context, its field order must match the native definition because the native side
            /// reads and writes it directly.
            /// </summary>
            internal struct CGP11Session
            {
                private IntPtr vpMutex;
                private IntPtr vpCriticalSection;

                private uint ulSession;

                private uint ulFlag;
                private IntPtr vpDllLib;

                private struct SessionInfo
                {
                    private uint ulSlotID;
                    private uint ulState;
                    private uint ulFlags;
                    private uint ulDeviceError;
                }
            }

        }
    }

}
