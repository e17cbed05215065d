using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;					// marshal.structuretoptr를 위해 참조

namespace CGGPKICryptLib
{   
    /// <summary>
    /// Wraps the native calls of GPKI.dll. On failure, string getters return an empty string and
    /// the native or mapped code is kept for get_lastError. One instance holds a single staged
    /// signing session, and its methods share ErrorCode and the session fields, so an instance is
    /// not meant for concurrent use.
    /// </summary>
    public class CGGPKICrypt
    {       
        /// <summary>
        /// Returns the code from the most recent wrapper call. Every public method overwrites it,
        /// including the GPKI_SignFinal call made inside other methods; the outer method then
        /// writes its own code afterwards. 0 means success.
        /// </summary>
        public int get_lastError()
        {
            return ErrorCode;
        }
        #region internal 함수
        /// <summary>
        /// 응용프로그램에서 직접 System을 import하여 사용할 필요가 없이 하기 위해 Wrapping 한 함수들.
        /// 사용자는 여기 있는 함수를 사용하면 된다.
        /// </summary>

        internal class NativeMethods
       {
           #region C/C++ DLL 함수
           [DllImport("GPKI.dll",
                CallingConvention=CallingConvention.Cdecl)]
           internal static extern void VELTEVIAMemFree(IntPtr pMem);

           [DllImport("GPKI.dll",
                CallingConvention=CallingConvention.Cdecl)]
           internal static extern void	CGCryptMemFree(IntPtr pMem);	

           #region CAPI
           [DllImport("GPKI.dll",
                CallingConvention=CallingConvention.Cdecl)]
            internal static extern int VELTEVIA_CertGetIssuerW(
                [MarshalAs(UnmanagedType.LPStr)] 	string 			strCert,
                int					iFlags, 
                ref IntPtr				pstrIssuer
                );

            [DllImport("GPKI.dll",
                CallingConvention = CallingConvention.Cdecl)]
            internal static extern int VELTEVIA_CertGetNotAfter(
                [MarshalAs(UnmanagedType.LPStr)] string strCert,
                int iFlags,
                System.Text.StringBuilder strNotAfter
                );

            [DllImport("GPKI.dll",
                CallingConvention = CallingConvention.Cdecl)]
            internal static extern int VELTEVIA_CertGetNotBefore(
                [MarshalAs(UnmanagedType.LPStr)] string strCert,
                int iFlags,
                System.Text.StringBuilder strNotBefore
                );

            [DllImport("GPKI.dll",
                CallingConvention=CallingConvention.Cdecl)]
            internal static extern int VELTEVIA_CertGetSubjectW(
                [MarshalAs(UnmanagedType.LPStr)] 	string 			strCert,
                int					iFlags,
                ref IntPtr				pstrSubject
                );

            [DllImport("GPKI.dll",
                CallingConvention = CallingConvention.Cdecl)]
            internal static extern int VELTEVIA_CertGetSerialNumber(
                [MarshalAs(UnmanagedType.LPStr)] 	string 			strCert,
                int					iFlags,
                ref IntPtr				pstrSerialNumber
                );
            #endregion

            #region GPKI
            [DllImport("GPKI.dll",
                CallingConvention = CallingConvention.Cdecl)]
            internal static extern int CGGPKI_GetCertType(
                [MarshalAs(UnmanagedType.LPStr)]	string			strCert,
                int					iFlags, 
                ref int					type 
                );

            [DllImport("GPKI.dll",
                CallingConvention = CallingConvention.Cdecl)]
            internal static extern int CGGPKI_GetCertTypeOID(
                [MarshalAs(UnmanagedType.LPStr)]	string 			strCert,
                int					iFlags, 
                ref IntPtr					pstrout
                );

            [DllImport("GPKI.dll",
                CallingConvention = CallingConvention.Cdecl)]
            internal static extern int CGGPKI_SetPKCS11Driver(
                 IntPtr	libPath
                );

            [DllImport("GPKI.dll",
                CallingConvention = CallingConvention.Cdecl)]
            internal static extern int	CGGPKI_GetSerialNumber(
                System.Text.StringBuilder	strSerialNumber
                );

            [DllImport("GPKI.dll",
                CallingConvention = CallingConvention.Cdecl)]
            internal static extern int CGGPKI_SignData(
                IntPtr					Session,
                IntPtr					sData,
                int					iFlags,
                int					iHashFlag,
                ref IntPtr 				outSignature
                );

            [DllImport("GPKI.dll",
                CallingConvention = CallingConvention.Cdecl)]
            internal static extern int CGGPKI_Init(
                int		iFlags,
                ref IntPtr	Ctx,
                ref IntPtr	Session
                );

            [DllImport("GPKI.dll",
                CallingConvention = CallingConvention.Cdecl)]
            internal static extern int CGGPKI_Login(
                IntPtr				Session,
                [MarshalAs(UnmanagedType.LPStr)] 	string 			pin
                );

            [DllImport("GPKI.dll",
                CallingConvention = CallingConvention.Cdecl)]
            internal static extern int CGGPKI_Final(IntPtr Ctx, IntPtr Session);

            [DllImport("GPKI.dll",
                CallingConvention = CallingConvention.Cdecl)]
            internal static extern int CGGPKI_Logout(IntPtr Session);

            [DllImport("GPKI.dll",
                CallingConvention = CallingConvention.Cdecl)]
            internal static extern int CGGPKI_VerifyPIN(
                [MarshalAs(UnmanagedType.LPStr)] 	string 			pin,
                int					iFlags,
                ref int 				errorCount
                );

            [DllImport("GPKI.dll",
                CallingConvention = CallingConvention.Cdecl)]
            internal static extern int CGGPKI_DetectCard(
                int					iFlags,
                ref int 				iCardType
                );
            [DllImport("GPKI.dll",
                CallingConvention = CallingConvention.Cdecl)]
            internal static extern int CGGPKI_EnumCerts(
                IntPtr					Session,
                int					iFlags, 
                ref IntPtr				strCerts, 
                ref int					iCerts
                );
            
            [DllImport("GPKI.dll",
                CallingConvention = CallingConvention.Cdecl)]
            internal static extern int CGCrypt_CertGetSignatureAlgorithm(
                [MarshalAs(UnmanagedType.LPStr)] 	string 			strCert,
                int					iFlags,
                ref IntPtr				pstrAlgo
                );
            
            [DllImport("GPKI.dll",
            CallingConvention = CallingConvention.Cdecl)]
            internal static extern int CGGPKI_GetTailOfCitizenID(
                [MarshalAs(UnmanagedType.LPStr)] string strCert,
                Int32 iFlags,
                ref IntPtr pstrout
                );

            [DllImport("GPKI.dll",
                CallingConvention = CallingConvention.Cdecl)]
            internal static extern int CGGPKI_GetOrganizationID(
                [MarshalAs(UnmanagedType.LPStr)] string strCert,
                Int32 iFlags,
                ref IntPtr pstrout
                );
            [DllImport("GPKI.dll",
                CallingConvention = CallingConvention.Cdecl)]
            internal static extern int CGGPKI_GetEntityOID(
                [MarshalAs(UnmanagedType.LPStr)] string strCert,
                Int32 iFlags,
                ref IntPtr pstrout
                );
            [DllImport("GPKI.dll",
                CallingConvention = CallingConvention.Cdecl)]
            internal static extern int CGGPKI_GetCardRank(
                [MarshalAs(UnmanagedType.LPStr)] string strCert,
                Int32 iFlags,
                ref IntPtr pstrout
                );
            [DllImport("GPKI.dll",
                CallingConvention = CallingConvention.Cdecl)]
            internal static extern int GetDLLVersion( // return the version string. need to free string: VELTEVIAMemFree
                Int32 iFlags,
                ref IntPtr ver
                );
            #endregion
            #endregion
        }
        #endregion


        public const int CG_RTN_SUCCESS				= 0;	// 성공

        #region 오류 값 정의
        public const int CG_RTN_ERROR              = 5001;  /* 함수수행도중 오류발생                */
        public const int CG_RTN_MEMALLOC_ERROR     = 5002;  /* 메모리 할당오류                      */
        public const int CG_RTN_BUFFER_TOO_SMALL   = 5003;  /* 버퍼가 너무 작음                     */
        public const int CG_RTN_FUNCTION_UNSUPPORT = 5004;  /* 지원하지 않음                        */
        public const int CG_RTN_INVALID_PARAM      = 5005;  /* 잘못된 매개변수                      */
        public const int CG_RTN_INVALID_HANDLE     = 5006;  /* 잘못된 핸들                          */
        public const int CG_RTN_LIB_EXPIRE         = 5007;  /* 라이브러리 경고문의                  */
        public const int CG_RTN_BASE64_ERROR       = 5008;  /* BASE64 인코딩 오류                   */

        // 인증서 관련정보 오류
        public const int CG_RTN_CERT_NOT_FOUND     = 5010;  /* 인증서가 없음                        */
        public const int CG_RTN_CERT_EXPIRED       = 5011;  /* 인증서가 유효기간이 지남             */
        public const int CG_RTN_CERT_NOT_YET_VALID = 5012;  /* 인증서가 유호하지 않음               */
        public const int CG_RTN_CERT_EXPIRE_OR_NOT_YET_USE = 5013;  /* 인증서가 만료되었거나 유효하지 않음  */
        public const int CG_RTN_CERT_DENIED        = 5014;  /* 인증서에 접속 권한 없음              */
        public const int CG_RTN_CERT_NOISSUER      = 5015;  /* 인증서의 발행자가 없음               */
        public const int CG_RTN_CERT_BAD_SIGNATURE = 5016;  /* 찾은 인증서의 서명이 이상함          */
        public const int CG_RTN_CERT_INVALID_KEYUSAGE= 5017;  /* 용도에 맞지 않음                  */
        public const int CG_RTN_CERT_REVOKED       = 5020;  /* 인증서 효력정지 또는 폐지            */
        public const int CG_RTN_CERT_KEY_COMPROMISED = 5021;  /* 키가 노출되었거나 개인키 분실       */
        public const int CG_RTN_CERT_CA_COMPROMISED  = 5022;  /* 발급기관 키 노출 또는 보안침해       */
        public const int CG_RTN_CERT_AFFILIATION_CHANGED = 5023;  /* 소속이 변경된 경우               */
        public const int CG_RTN_CERT_SUPERSEDED    = 5024;  /* 더 이상 사용되지 않을 경우           */
        public const int CG_RTN_CERT_CESSATION     = 5025;  /* 업무 중단                            */
        public const int CG_RTN_CERT_HOLD          = 5026;  /* 효력이 정지된 경우                   */

        // CRL 관련정보 오류
        public const int CG_RTN_CRL_EXPIRED        = 5030;  /* 인증서 폐지목록의 유호기간이 지남    */
        public const int CG_RTN_CRL_NOT_YET_VALID  = 5031;  /* 인증서 폐지목록이 유호하지 않음      */
        public const int CG_RTN_CRL_NOT_FOUND      = 5032;  /* 인증서 폐지목록을 찾을 수 없음       */

        // 서명검증 오류
        public const int CG_RTN_GET_DIGEST_ERROR    = 5035;  /* 해시계산 오류                        */
        public const int CG_RTN_BAD_SIGNATURE      = 5036;  /* 서명검증 실패                        */
        public const int CG_RTN_BAD_CONTENT        = 5037;  /* 원문검증 실패                        */

        // 데이터 유형 오류
        public const int CG_RTN_INVALID_CERT       = 5040;  /* 올바르지 않은 인증서                 */
        public const int CG_RTN_INVALID_CRL        = 5041;  /* 올바르지 않은 인증서 폐지목록        */
        public const int CG_RTN_INVALID_PKCS7      = 5042;  /* 올바르지 않은 PKCS#7 데이터          */
        public const int CG_RTN_INVALID_KEY        = 5043;  /* 올바르지 않은 키 정보                */
        public const int CG_RTN_INVALID_CERTREQ    = 5044;  /* 올바르지 않은 인증서 신청            */
        public const int CG_RTN_INVALID_FORMAT     = 5045;  /* 알 수 없는 포맷                      */

        // 기능지원
        public const int CG_RTN_OBJ_NOT_FOUND      = 5050;  /* 데이터를 찾지 못함                   */
        public const int CG_RTN_PKCS7_NO_CONTENT   = 5051;  /* PKCS#7에 서명된 원문이 없음          */
        public const int CG_RTN_PKCS7_NO_CERTIFICATE=5052;  /* PKCS#7에 인증서가 포함되지 않음      */
        public const int CG_RTN_PKCS7_NO_SIGNERINFO= 5053;  /* PKCS#7에 서명자 정보가 포함되지 않음 */
        public const int CG_RTN_UNMATCH_CERT_KEY   = 5060;  /* 인증서와 개인키가 일치하지 않음      */
        public const int CG_RTN_SIGN_ERROR         = 5061;  /* 서명 연산 실패                       */
        public const int CG_RTN_VERIFY_ERROR       = 5062;  /* 서명 검증 실패                       */
        public const int CG_RTN_ENCRYPT_ERROR      = 5063;  /* 암호화 연산 실패                     */
        public const int CG_RTN_DECRYPT_ERROR      = 5064;  /* 복호화 연산 실패                     */
        public const int CG_RTN_GENKEY_ERROR       = 5065;  /* 키생성 실패                          */
        public const int CG_RTN_OPERATION_CANCELED = 5070;  /* 사용자가 취소함                      */

        public const int CG_RTN_FILE_NOT_FOUND     = 5902;	// 파일을 못 찾음
        public const int CG_RTN_PATH_NOT_FOUND     = 5903;  /* 경로의 일부를 찾지 못함              */
        public const int CG_RTN_ACCESS_DENIED      = 5906;  /* 파일 접근이 막혀 있거나 이미 사용 중 */
		#endregion

        #region Flag 및 상수값 정의
        // 검증위한 플래그 
        public const int	CG_FLAG_VERIFY_CRL			= 0x00000002; 	// 인증서 폐지목록 검증

        // 데이터 CMS의 경우만 적용된다.
        public const int    CG_FLAG_CERT_NOATTACH       = 0x00000100;   // 메시지생성시 서명자 인증서를 포함시키지 않음
        public const int    CG_FLAG_CERT_ATTACHALL      = 0x00000200;   // 메시지생성시 서명자 인증서 포함 (기본)

        public const int	CG_FLAG_VERIFY_CONTENT_ONLY	= 0x00000000;	// 원문 검증 (기본)
        public const int	CG_FLAG_VERIFY_CERTCHAIN	= 0x00000001;	// 인증서 검증
        /// <summary>
        /// This is the bitwise OR of CG_FLAG_VERIFY_CERTCHAIN (0x1) and CG_FLAG_VERIFY_CRL (0x2).
        /// </summary>
        public const int	CG_FLAG_VERIFY_FULL			= 0x00000003;	// 원문 및 인증서 검증

        // 데이터 암복호화 플래그
        public const int    CG_FLAG_BASE64_ENCODE       = 0x00001000;   // BASE64 인코딩	// HashDataPKCS7, Set/GetCertTemplate에도 같은 값을 사용한다.
        public const int    CG_FLAG_BASE64_DECODE       = 0x00002000;    // BASE64 디코딩
        public const int    CG_FLAG_DETACHMSG			= 0x00004000;	// PKCS7 분리 형태로 생성

        // Microsoft CAPI 함수 API 플래그
        public const int	VELTEVIA_FLAG_EXPORTABLE			= 0x00000001;	// 비밀키 가져오기 기능	: import, export
        public const int	VELTEVIA_FLAG_PROTECTED			= 0x00000002;	// 비밀키 보호 강화 등급	: import, CryptAcquireContext
        public const int	VELTEVIA_FLAG_KEYSET_LOCALMACHINE	= 0x00000004;	// 비밀키를 LocalMachine 권한으로 PC에 저장	: import
        public const int	VELTEVIA_FLAG_KEYSET_USER			= 0x00000008;	// 비밀키를 User 권한으로 PC에 저장	: import, CryptAcquireContext
        public const int	VELTEVIA_FLAG_PLAINPFXPASS		= 0x00000010;	// 인증서 패스워드가 평문 대입 : import
        public const int    VELTEVIA_FLAG_MEMORY              = 0x00400000;   // PFX 인증서를 Buffer 형태로 BASE64 인코딩 값을 대입한다.

        // Microsoft CAPI 함수 매개변수 타입
        public const int	CG_TYPE_CERTIFICATE				= 0x00000001;	// 인증서
        public const int	CG_TYPE_CERTREQUEST				= 0x00000002;	// 인증서 요청정보
        public const int	CG_TYPE_CRL						= 0x00000003;	// 인증서 폐지목록
        public const int	CG_TYPE_PKCS7					= 0x00000004;	// PKCS#7 영역 또는 PKCS#7 메시지
        public const int	CG_TYPE_SIGNERINFO				= 0x00000005;	// SignerInfo 형식
        public const int	CG_TYPE_PRIVATEKEY				= 0x00000006;	// PrivateKeyInfo 형식
        public const int	CG_TYPE_PUBLICKEY				= 0x00000007;	// PublicKeyInfo 형식
        public const int    CG_TYPE_STORE					= 0x00000008;   // 인증서 저장소
        public const int    CG_TYPE_HASH					= 0x00000009;   // 스트링으로 표현한 해시값
        public const int    CG_TYPE_SYMKEY                  = 0x0000000A;   // 대칭키

        // 해시 알고리즘 및 암호 알고리즘
        public const int    CG_ALGOR_DES                    = 0x00000001;	// DESede-CBC, PKCS1Padding
        public const int    CG_ALGOR_3DES                   = 0x00000002;	// DESede-CBC, PKCS1Padding
        public const int    CG_ALGOR_IDEA                   = 0x00000003;	// IDEA
        public const int    CG_ALGOR_RC4                    = 0x00000004;	// RC4

        // VID 알고리즘                                 MatchVID에도 같은 값을 사용한다.
        public const int    CG_ALGOR_MD5					= 0x00000001;	// MD5로 주민번호를 해싱한다.
        public const int    CG_ALGOR_SHA1					= 0x00000002;	// SHA1로 주민번호를 해싱한다.
        public const int    CG_ALGOR_SHA224					= 0x00000003;	// SHA224로 주민번호를 해싱한다.
        public const int    CG_ALGOR_SHA256					= 0x00000004;	// SHA256로 주민번호를 해싱한다.
        public const int    CG_ALGOR_SHA384					= 0x00000005;	// SHA384로 주민번호를 해싱한다.
        public const int    CG_ALGOR_SHA512					= 0x00000006;	// SHA512로 주민번호를 해싱한다.

        // 대칭키 암호화 함수에서 사용
        public const int    CG_FLAG_MODE_ECB				= 0x00000010;	// ECB 방식의 대칭키 암호화 함수를 수행한다.
        public const int    CG_FLAG_MODE_CBC				= 0x00000020;	// CBC 방식의 대칭키 암호화 함수를 수행한다.
        // SignDataCMS 함수, EncryptSessionKeyCMS 함수 : Data 원문 덩어리에 한번만 해시 수행한 값을 대칭키 암호화한다. (기본)                      
        public const int    CG_FLAG_DOHASH                  = 0x00010000;	// 개인키 서명 방식의 전자서명 함수를 수행한다.                  
        // SignDataCMS 함수                               
        public const int    CG_FLAG_NOHASHOID               = 0x00020000;	// PKCS1 전자서명시 해시값에 Prefix를 붙이지 않고 디지서트 인포 구조체(Digestinfo)

        // 개인키 사용 형태를 나타내는 플래그               
        public const int	CG_FLAG_PBKDF1					= 0x00000001;	// PBKDF1 (Password Based Key Derivation Function #1)
        public const int	CG_FLAG_PBKDF2					= 0x00000002;	// PBKDF2 (Password Based Key Derivation Function #2)
        #endregion

        // Microsoft CAPI Options
		public const int	VELTEVIA_FLAG_SELCERT_MANUAL		= 0x00000001;	// 수동검증
		/// <summary>
		/// This has the same value as VELTEVIA_FLAG_SELCERT_MANUAL | VELTEVIA_FLAG_SELCERT_AUTO would
		/// have, but it is a separate mode, not a combination to be tested bit by bit.
		/// </summary>
		public const int	VELTEVIA_FLAG_SELCERT_AUTO		= 0x00000002;	// 자동검증 : 초기 시간 수준(time_t 구조체가 가리키는 값)의 최대값(big endian)
		public const int	VELTEVIA_FLAG_SELCERT_SELFAUTO	= 0x00000003;	// 수동검증 실패시 자동검증으로 대입
		public const int	VELTEVIA_FLAG_SELCERT_AFTER		= 0x00000004;	// 자동검증 : 특정한 수준에서 최대 reference가 되는 값
        public const int    VELTEVIA_FLAG_SELCERT_OLDEST		= 0x00000008;	// 자동검증 : 특정한 수준에서 최소 reference가 되는 값
		public const int	VELTEVIA_FLAG_SELCERT_CHECKVALID	= 0x00000010;	// CRL 검증
        public const int    VELTEVIA_FLAG_SELCERT_KU_SIGN		= 0x00000020;	// 서명 인증서 필터링
        public const int    VELTEVIA_FLAG_SELCERT_KU_ENC		= 0x00000040;	// 암호화 인증서 필터링

		/// <summary>
		/// These FETCH/USING/LOCALMACHINE flags share values with SELCERT_CHECKVALID, KU_SIGN and
		/// KU_ENC. They only make sense for the call they belong to.
		/// </summary>
		public const int	VELTEVIA_FLAG_FETCH_URLOBJ		= 0x00000010;	// URL 에서 인증서정보 혹은 인증서폐지목록정보를 가져옴
		public const int	VELTEVIA_FLAG_USING_CERTCHAIN		= 0x00000020;	// 인증서 체인 사용
		public const int	VELTEVIA_FLAG_LOCALMACHINE		= 0x00000040;	// 로컬컴퓨터 인증서 저장소 사용

        public const int    VELTEVIA_RTN_OPENSTORE_ERROR		= 5201;			// 인증서 저장소 열기 실패
        public const int    VELTEVIA_RTN_CREATECHAIN_ERROR	= 5202;			// 인증서 체인 구성 실패
        public const int    VELTEVIA_RTN_CRYPTCONTEXT_ERROR	= 5203;			// CryptContext 핸들 획득 실패
        public const int    VELTEVIA_RTN_NO_PRIVATE_KEY		= 5204;			// Private Key 획득 실패
        public const int    VELTEVIA_RTN_UNEXPORTABLE			= 5205;			// Export 할 수 없는 개인키

		// GTOOLS 라이브러리 내부에서 사용하는 인증서 저장소
		public const int	VELTEVIA_STORE_SYS	    		= 1;	// 루트(System) 인증서 저장소
		public const int	VELTEVIA_STORE_LM			    	= 10;	// LocalMachine 인증서 저장소
		public const int	VELTEVIA_STORE_CU				    = 100;	// CurrentUser 인증서 저장소

		/// <summary>
		/// The store values look like digit positions within their group: 1/2/4 for system,
		/// 10/20/40 for LocalMachine, 100/200/400 for CurrentUser. So each store constant is the
		/// group base times 1, 2 or 4.
		/// </summary>
		public const int	VELTEVIA_STORE_SYS_ROOT		    = 1;	// 루트(System, ROOT) : ROOT, UNTRUST
		public const int	VELTEVIA_STORE_SYS_CA			    = 2;	// 루트(System, CA) : CA, CROOT
		public const int	VELTEVIA_STORE_SYS_MY			    = 4;	// LocalMachine : My

		public const int	VELTEVIA_STORE_LM_ROOT		    = 10;	// LocalMachine : ROOT, UNTRUST
		public const int	VELTEVIA_STORE_LM_CA			    = 20;	// LocalMachine : CA, CROOT
		public const int	VELTEVIA_STORE_LM_MY			    = 40;	// LocalMachine : My

		public const int	VELTEVIA_STORE_CU_ROOT		    = 100;	// CurrentUser : ROOT, UNTRUST
		public const int	VELTEVIA_STORE_CU_CA			    = 200;	// CurrentUser : CA, CROOT
        public const int    VELTEVIA_STORE_CU_MY              = 400; // CurrentUser : My

        // KeyUsage
        public const int CG_KU_DIGITAL_SIGNATURE            = 0x80;     // KU Signature
        public const int CG_KU_NON_REPUDIATION              = 0x40;     // KU 부인방지
        public const int CG_KU_KEY_ENCIPHERMENT             = 0x20;     // KU 암호화
        public const int CG_KU_DATA_ENCIPHERMENT            = 0x10;     // KU 파일암호화
        public const int CG_KU_KEY_AGREEMENT                = 0x08;     // KU 키분배
        public const int CG_KU_KEY_CERT_SIGN                = 0x04;     // KU Key Certificat Sign
        public const int CG_KU_CRL_SIGN                     = 0x02;     // KU CRL Sign
        public const int CG_KU_ENCIPHER_ONLY                = 0x01;     // KU 암호화 전용
        public const int CG_KU_DECIPHER_ONLY                = 0x8000;   // KU 복호화 전용

        // X.509 Extension
        public const int CG_TYPE_X509EXT_CRLDP              = 1;        // CRLDP
        public const int CG_TYPE_X509EXT_CERTPOLICIES       = 2;        // Certificate Policies
        public const int CG_TYPE_X509EXT_AIA                = 3;        // AIA
        public const int CG_TYPE_X509EXT_AKI                = 4;        // Authority Key Identifier (AKI)
        public const int CG_TYPE_X509EXT_SKI                = 5;        // Subject Key Identifier (SKI)
        public const int CG_TYPE_X509EXT_BASICCONTRAINTS    = 6;        // Basic Constrains
        public const int CG_TYPE_X509EXT_KEYUSAGE           = 7;        // Key Usage

		private int ErrorCode;
        /// <summary>
        /// Filled by the native PIN check and reported by GPKI_GetErrorPINCount.
        /// </summary>
        private int VerifyPinErrCounter;


        //////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        /* CAPI 관련 함수 */
        // x509 인증서로부터 CA 정보을(를) 추출합니다.
        public string CAPICertGetIssuer(string strCert, int iFlags)
        {
            int ret = CG_RTN_ERROR;
            string strIssuer = string.Empty;
            IntPtr pstrIssuer = IntPtr.Zero;

            try
            {
                // The issuer is returned as a native UTF-16 string, hence PtrToStringUni. The
                // other getters use ANSI.
                ret = NativeMethods.VELTEVIA_CertGetIssuerW(strCert, iFlags, ref pstrIssuer);
                if (ret == 0)
                {
                    strIssuer = Marshal.PtrToStringUni(pstrIssuer);
                }
            }
            catch (Exception)
            {
                ret = CG_RTN_ERROR;
            }
            finally
            {
                ErrorCode = ret;
                // Freed even on failure. pstrIssuer may still be zero here.
                NativeMethods.VELTEVIAMemFree(pstrIssuer);
            }

            return strIssuer;
        }

        // x509 인증서로부터 유효기간 종료일을(를) 추출합니다.
        public string CAPICertGetNotAfter(string strCert, int iFlags)
        {
            int ret = CG_RTN_ERROR;
            string strNotAfter = string.Empty;
            System.Text.StringBuilder sbNotAfter = null;

            try
            {
                // Fixed 32-character buffer. The native call receives no length, so a longer date
                // string would not fit this capacity.
                sbNotAfter = new System.Text.StringBuilder(new string('\x0000', 32));
                ret = NativeMethods.VELTEVIA_CertGetNotAfter(strCert, iFlags, sbNotAfter);
                if (ret == 0)
                {
                    strNotAfter = sbNotAfter.ToString();
                }
            }
            catch (Exception)
            {
                ret = CG_RTN_ERROR;
            }
            finally
            {
                ErrorCode = ret;
            }

            return strNotAfter;
        }
        // x509 인증서로부터 유효기간 시작일을(를) 추출합니다.
        public string CAPICertGetNotBefore(string strCert, int iFlags)
        {
            int ret = CG_RTN_ERROR;
            string strNotBefore = string.Empty;
            System.Text.StringBuilder sbNotBefore = null;

            try
            {
                sbNotBefore = new System.Text.StringBuilder(new string('\x0000', 32));
                ret = NativeMethods.VELTEVIA_CertGetNotBefore(strCert, iFlags, sbNotBefore);
                if (ret == 0)
                {
                    strNotBefore = sbNotBefore.ToString();
                }
            }
            catch (Exception)
            {
                ret = CG_RTN_ERROR;
            }
            finally
            {
                ErrorCode = ret;
            }

            return strNotBefore;
        }

        // x509 인증서로부터 인증서 소유자 정보를 추출합니다.
        public string CAPICertGetSubject(string strCert, int iFlags)
        {
            int ret = CG_RTN_ERROR;
            string strSubject = string.Empty;
            IntPtr pstrSubject = IntPtr.Zero;

            try
            {
                ret = NativeMethods.VELTEVIA_CertGetSubjectW(strCert, iFlags, ref pstrSubject);
                if (ret == 0)
                {
                    strSubject = Marshal.PtrToStringUni(pstrSubject);
                }
            }
            catch (Exception)
            {
                ret = CG_RTN_ERROR;
            }
            finally
            {
                ErrorCode = ret;
                NativeMethods.VELTEVIAMemFree(pstrSubject);
            }

            return strSubject;
        }

        // x509 인증서로부터 시리얼넘버를 추출합니다.
        public string CAPICertGetSerialNumber(string strCert, int iFlags)
        {
            int ret = CG_RTN_ERROR;
            string strSerialNumber = string.Empty;
            IntPtr pstrSerialNumber = IntPtr.Zero;

            try
            {
                ret = NativeMethods.VELTEVIA_CertGetSerialNumber(strCert, iFlags, ref pstrSerialNumber);
                if (ret == 0)
                {
                    strSerialNumber = Marshal.PtrToStringAnsi(pstrSerialNumber);
                }
            }
            catch (Exception)
            {
                ret = CG_RTN_ERROR;
            }
            finally
            {
                ErrorCode = ret;
                NativeMethods.VELTEVIAMemFree(pstrSerialNumber);
            }

            return strSerialNumber;
        }

        /////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        /* GPKI 관련 함수 */

        // 인증서 유형(업무용, 개인용, 서버용)정보를 얻는다.
        public int GPKI_GetCertType(string strCert, int iFlags)
        {
            int ret = CG_RTN_ERROR;
            int type = -1;

            try
            {
                ret = NativeMethods.CGGPKI_GetCertType(strCert, iFlags, ref type);
            }
            catch (Exception)
            {
                ret = CG_RTN_ERROR;
            }
            finally
            {
                ErrorCode = ret;
            }

            return type;
        }

        // x509 인증서로부터 인증서 유형을 추출한다.
        public string GPKI_GetCertTypeOID(string strCert, int iFlags)
        {
            int ret = CG_RTN_ERROR;
            string strOID = string.Empty;
            IntPtr pstrOID = IntPtr.Zero;

            try
            {
                ret = NativeMethods.CGGPKI_GetCertTypeOID(strCert, iFlags, ref pstrOID);
                if (ret == 0)
                {
                    strOID = Marshal.PtrToStringAnsi(pstrOID);
                }
            }
            catch (Exception)
            {
                ret = CG_RTN_ERROR;
            }
            finally
            {
                ErrorCode = ret;
                // The OID string is released with CGCryptMemFree, unlike the CAPI getters, which
                // use VELTEVIAMemFree.
                NativeMethods.CGCryptMemFree(pstrOID);
            }

            return strOID;
        }

        // PCKS11 드라이버 설정
        public int GPKI_SetPKCS11Driver(string strPath)
        {
            int ret = CG_RTN_ERROR;
            IntPtr ptr = IntPtr.Zero;
            try
            {
                // string to ansi codepage을 직접 설정해주지 않으면 한글이 처리되지 않는다.
                if (!string.IsNullOrEmpty(strPath))
                {
                    // The path is passed as NUL-terminated bytes in the system ANSI code page, which
                    // the native side reads, so non-ASCII (e.g. Korean) paths survive. A 10-byte path
                    // gets an 11-byte buffer whose last byte is 0.
                    byte[] pathBytes = Encoding.Default.GetBytes(strPath);
                    ptr = Marshal.AllocHGlobal(pathBytes.Length + 1);
                    Marshal.Copy(pathBytes, 0, ptr, pathBytes.Length);
                    Marshal.WriteByte(ptr, pathBytes.Length, 0);
                }
                // A null or empty path is passed as a null pointer and still sent to the native
                // call. The caller does not return early in that case.
                ret = NativeMethods.CGGPKI_SetPKCS11Driver(ptr);
            }
            catch (Exception)
            {
                ret = CG_RTN_ERROR;
            }
            finally
            {
                ErrorCode = ret;
                // Only the buffer allocated above is freed. ptr stays zero when no path was given.
                if (ptr != IntPtr.Zero)
                    Marshal.FreeHGlobal(ptr);
            }

            return ret;
        }

        // 카드일련번호(IC칩일련번호)인 CPLC 정보를 추출한다.
        public string GPKI_GetSerialNumber()
        {
            int ret = CG_RTN_ERROR;
            string strSerialNumber = string.Empty;
            System.Text.StringBuilder sbSerialNumber = null;

            try
            {
                // Closes any staged session before touching the card. This applies to every card
                // call below as well.
                GPKI_SignFinal(0);  // 초기화

                ///// GPKI.DLL 함수호출
                sbSerialNumber = new System.Text.StringBuilder(new string('\x0000', VELTEVIA_STORE_LM_CA));
                ret = NativeMethods.CGGPKI_GetSerialNumber(sbSerialNumber);
                if (ret == 0)
                {
                    strSerialNumber = sbSerialNumber.ToString();
                }
            }
            catch (Exception)
            {
                ret = CG_RTN_ERROR;
            }
            finally
            {
                ErrorCode = ret;
            }

            return strSerialNumber;
        }


        // PIN으로 로그인한 후 데이터를 서명
        public string GPKI_SignData(string strPIN, byte[] data, int iFlags, int iHashFlag)
        {
            int ret = CG_RTN_ERROR;
            string strSign = string.Empty;
            IntPtr ctx = IntPtr.Zero;
            IntPtr session = IntPtr.Zero;

            IntPtr sData = IntPtr.Zero;
            IntPtr pstrSignature = IntPtr.Zero;

            try
            {
                GPKI_SignFinal(0);  // 초기화

                // Null data is treated as zero length rather than throwing.
                long dataLen = data != null ? data.Length : 0;
                // One extra byte is allocated so the buffer can be NUL-terminated. The native side
                // receives only a pointer and no length, so it presumably finds the end at the
                // first zero byte. Data containing a zero byte would therefore be cut short there.
                // Null or empty data still yields a valid one-byte buffer holding only the
                // terminator.
                sData = Marshal.AllocHGlobal((int)dataLen + 1);
                if (dataLen > 0)
                {
                    Marshal.Copy(data, 0, sData, (int)dataLen);
                }

                Marshal.WriteByte(sData, (int)dataLen, 0);

                ret = NativeMethods.CGGPKI_Init(0, ref ctx, ref session);
                if (ret == 0)
                {
                    // Signing is attempted only after a successful login. Each step runs only if
                    // the previous one returned 0, so ret holds the first failing code.
                    ret = NativeMethods.CGGPKI_Login(session, strPIN);

                    if (ret == 0)
                    {
                        ret = NativeMethods.CGGPKI_SignData(session, sData, iFlags, iHashFlag, ref pstrSignature);
                        if (ret == 0)
                        {
                            strSign = Marshal.PtrToStringAnsi(pstrSignature);
                        }
                    }
                }
            }
            catch (ArgumentException)
            {
                ret = CG_RTN_INVALID_PARAM;
            }
            catch (UnauthorizedAccessException)
            {
                ret = CG_RTN_ACCESS_DENIED;
            }
            catch (Exception)
            {
                ret = CG_RTN_ERROR;
            }
            finally
            {
                ErrorCode = ret;
                // Cleanup runs on every path, including when Init or Login failed and the handles
                // may still be zero. Logout comes before Final, the same order GPKI_SignFinal
                // uses.
                NativeMethods.CGGPKI_Logout(session);                            // 로그아웃
                NativeMethods.CGGPKI_Final(ctx, session);                          // 리소스 정리

                // The signature is copied into strSign before this point, so freeing it here is
                // done after its last use.
                if (pstrSignature != IntPtr.Zero)
                    NativeMethods.VELTEVIAMemFree(pstrSignature);
                if (sData != IntPtr.Zero)
                    Marshal.FreeHGlobal(sData);

            }

            return strSign;
        }
        // GPKI_SignData 단일메서드가 아닌 서명 단계별 인증서 처리(3단계 : 초기화, 데이터서명, 드라이버의 동기화) 함수
        public int GPKI_SignInit(String strPIN, int iFlags)
        {
            int ret = CG_RTN_ERROR;
            try
            {
                GPKI_SignFinal(0);  // 초기화

                // If Login fails, the handles from Init stay in gCtx/gSession and are released by
                // the next GPKI_SignFinal.
                ret = NativeMethods.CGGPKI_Init(0, ref gCtx, ref gSession);
                if (ret == 0)
                {
                    ret = NativeMethods.CGGPKI_Login(gSession, strPIN);
                }
            }
            catch (Exception)
            {
                ret = CG_RTN_ERROR;
            }
            finally
            {
                ErrorCode = ret;
            }
            return ret;
        }
        /// <summary>
        /// Closes the staged session. Logout is called only with a live session. Final is called if
        /// either handle is set. Both fields are reset to zero in finally even if a native call
        /// throws, so a repeated call is a no-op that returns CG_RTN_ERROR. Every other card
        /// operation calls this first, which means any staged session is lost when such an
        /// operation runs.
        /// </summary>
        public int GPKI_SignFinal(int iFlags)
        {
            int ret = CG_RTN_ERROR;
            try
            {
                if (gSession != IntPtr.Zero)
                {
                    ret = NativeMethods.CGGPKI_Logout(gSession);
                }

                // Final is still called when Init produced a context but no session.
                if (gCtx != IntPtr.Zero || gSession != IntPtr.Zero)
                {
                    ret = NativeMethods.CGGPKI_Final(gCtx, gSession);
                }
            }
            catch (Exception)
            {
                ret = CG_RTN_ERROR;
            }
            finally
            {
                ErrorCode = ret;
                gSession = IntPtr.Zero;
                gCtx = IntPtr.Zero;
            }
            return ret;
        }

        // PIN 검증
        public int GPKI_VerifyPIN(string strPIN, int iFlags)
        {
            int ret = CG_RTN_ERROR;

            try
            {
                GPKI_SignFinal(0);  // 초기화

                // The native call writes the error count straight into the field
                // VerifyPinErrCounter, which GPKI_GetErrorPINCount reports. The field keeps its
                // last value until the next verification.
                ret = NativeMethods.CGGPKI_VerifyPIN(strPIN, iFlags, ref VerifyPinErrCounter);
            }
            catch (Exception)
            {
                ret = CG_RTN_ERROR;
            }
            finally
            {
                ErrorCode = ret;
            }

            return ret;
        }

        // 비밀번호 오류 횟수
        public int GPKI_GetErrorPINCount()
        {
            return VerifyPinErrCounter;
        }

        //카드가 드라이버에 인식되었는지 확인한다.
        public int GPKI_DetectCard(int iFlags)
        {
            int ret = CG_RTN_ERROR;
            int cardType = -1;

            try
            {
                GPKI_SignFinal(0);  // 초기화

                ret = NativeMethods.CGGPKI_DetectCard(iFlags, ref cardType);
                
            }
            catch (Exception)
            {
                ret = CG_RTN_ERROR;
            }
            finally
            {
                ErrorCode = ret;
            }

            return cardType;
        }

        // 카드에 저장된 인증서 목록을 가져옵니다.
        public string[] GPKI_EnumCerts(int iFlags)
        {
            int ret = CG_RTN_ERROR;
            List<string> strCerts = new List<string>();
            IntPtr ctx = IntPtr.Zero;
            IntPtr session = IntPtr.Zero;

            IntPtr tempStr = IntPtr.Zero;
            int tempStrLen = 0;

            try
            {
                GPKI_SignFinal(0);  // 초기화

                ret = NativeMethods.CGGPKI_Init(0, ref ctx, ref session);
                if (ret == 0)
                {
                    ret = NativeMethods.CGGPKI_EnumCerts(session, iFlags, ref tempStr, ref tempStrLen);
                    if (ret == 0)
                    {
                        // Reads exactly the count the native call reported. Each entry is copied
                        // into a managed string before the native memory is released in finally.
                        for (int i = 0; i < tempStrLen; i++)
                        {
                            // The native list is an array of tEnumCerts pointers to ANSI strings.
                            // The stride is the pointer size, so the offsets step by 4 in a 32-bit
                            // process and by 8 in a 64-bit one. For example, the third entry sits
                            // at offset 16 on x64.
                            string cert = Marshal.PtrToStringAnsi(Marshal.ReadIntPtr(tempStr, i * Marshal.SizeOf(IntPtr.Zero)));
                            strCerts.Add(cert);
                        }
                    }
                }
            }
            catch (Exception)
            {
                ret = CG_RTN_ERROR;
            }
            finally
            {
                ErrorCode = ret;
                // Final runs even when Init failed, so it may receive zero handles.
                NativeMethods.CGGPKI_Final(ctx, session);

                // Releases each string first and then the pointer array that holds them. Reversing
                // this order would read the array after it has been freed. tempStrLen bounds both
                // loops, so a failure after allocation still releases exactly the entries that
                // were reported.
                if (tempStr != IntPtr.Zero)
                {
                    for (int i = 0; i < tempStrLen; i++)
                    {
                        IntPtr ips = Marshal.ReadIntPtr(tempStr, i * Marshal.SizeOf(IntPtr.Zero));
                        if (ips != IntPtr.Zero)
                        {
                            NativeMethods.CGCryptMemFree(ips);
                        }
                    }
                    NativeMethods.CGCryptMemFree(tempStr);
                }
            }

            // Callers can tell failure (null) from a card with no certificates (an empty array).
            // On failure, get_lastError holds the code.
            if (ret != 0)
            {
                return null;
            }

            return strCerts.ToArray();
        }

        /////////////////////////////////////////////////////7
        //PKCS7 / Cyptography

        // x509 인증서로부터 서명 알고리즘 추출

        public string CryptCertGetSignatureAlgorithm(string strCert, int iFlags)
        {
            int ret = CG_RTN_ERROR;
            string strAlgo = string.Empty;
            IntPtr pstrAlgo = IntPtr.Zero;

            try
            {
                ret = NativeMethods.CGCrypt_CertGetSignatureAlgorithm(strCert, iFlags, ref pstrAlgo);
                if (ret == 0)
                {
                    strAlgo = Marshal.PtrToStringAnsi(pstrAlgo);
                }
            }
            catch (Exception)
            {
                ret = CG_RTN_ERROR;
            }
            finally
            {
                ErrorCode = ret;
                if (pstrAlgo != IntPtr.Zero)
                    NativeMethods.CGCryptMemFree(pstrAlgo);
            }

            return strAlgo;
        }


        // x509 인증서로부터 주민등록번호의 마지막7자리를 추출
        public string GPKI_GetTailOfCitizenID(string strCert, int iFlags)
        {
            int ret = CG_RTN_ERROR;
            string strOut = string.Empty;
            IntPtr pstrOut = IntPtr.Zero;

            try
            {
                ret = NativeMethods.CGGPKI_GetTailOfCitizenID(strCert, iFlags, ref pstrOut);
                if (ret == 0)
                {
                    strOut = Marshal.PtrToStringAnsi(pstrOut);
                }

            }
            catch (Exception)
            {
                ret = CG_RTN_ERROR;
            }
            finally
            {
                ErrorCode = ret;
                if (pstrOut != IntPtr.Zero)
                    NativeMethods.CGCryptMemFree(pstrOut);
            }

            return strOut;
        }


        // x509 인증서로부터 조직구분자정보OID를 추출
        public string GPKI_GetOrganizationID(string strCert, Int32 iFlags)
        {
            int ret = CG_RTN_ERROR;
            string strOut = string.Empty;
            IntPtr pstrOut = IntPtr.Zero;

            try
            {
                ret = NativeMethods.CGGPKI_GetOrganizationID(strCert, iFlags, ref pstrOut);
                if (ret == 0)
                {
                    strOut = Marshal.PtrToStringAnsi(pstrOut);
                }

            }
            catch (Exception)
            {
                ret = CG_RTN_ERROR;
            }
            finally
            {
                ErrorCode = ret;
                if (pstrOut != IntPtr.Zero)
                    NativeMethods.CGCryptMemFree(pstrOut);
            }

            return strOut;
        }


        // x509 인증서로부터 GPKI 기관구분자 정보OID를 추출
        public string GPKI_GetEntityOID(string strCert, Int32 iFlags)
        {
            int ret = CG_RTN_ERROR;
            string strOut = string.Empty;
            IntPtr pstrOut = IntPtr.Zero;

            try
            {
                ret = NativeMethods.CGGPKI_GetEntityOID(strCert, iFlags, ref pstrOut);
                if (ret == 0)
                {
                    strOut = Marshal.PtrToStringAnsi(pstrOut);
                }
            }
            catch (Exception)
            {
                ret = CG_RTN_ERROR;
            }
            finally
            {
                ErrorCode = ret;
                if (pstrOut != IntPtr.Zero)
                    NativeMethods.CGCryptMemFree(pstrOut);
            }

            return strOut;
        }

        // x509 인증서로부터 직급명칭을 추출
        public string GPKI_GetCardHolderRank(string strCert, Int32 iFlags)
        {
            int ret = CG_RTN_ERROR;
            string strOut = string.Empty;
            IntPtr pstrOut = IntPtr.Zero;

            try
            {
                ret = NativeMethods.CGGPKI_GetCardRank(strCert, iFlags, ref pstrOut);
                if (ret == 0)
                {
                    strOut = Marshal.PtrToStringAnsi(pstrOut);
                }

            }
            catch (Exception)
            {
                ret = CG_RTN_ERROR;
            }
            finally
            {
                ErrorCode = ret;
                if (pstrOut != IntPtr.Zero)
                    NativeMethods.CGCryptMemFree(pstrOut);
            }

            return strOut;
        }

        /// <summary>
        /// Returns the native library's version string, or an empty string on failure. The string
        /// is released with VELTEVIAMemFree, not CGCryptMemFree, so the two native free functions are
        /// not interchangeable here.
        /// </summary>
        public string GetDLLVersion(int iFlags)
        {
            int ret = CG_RTN_ERROR;
            string strOut = string.Empty;
            IntPtr pstrOut = IntPtr.Zero;

            try
            {
                ret = NativeMethods.GetDLLVersion(iFlags, ref pstrOut);
                if (ret == 0)
                {
                    strOut = Marshal.PtrToStringAnsi(pstrOut);
                }
            }
            catch (Exception)
            {
                ret = CG_RTN_ERROR;
            }
            finally
            {
                ErrorCode = ret;
                if (pstrOut != IntPtr.Zero)
                    NativeMethods.VELTEVIAMemFree(pstrOut);
            }

            return strOut;
        }

        /// <summary>
        /// Staged signing handles, set by GPKI_SignInit and cleared only by GPKI_SignFinal. Zero
        /// means no open context or session.
        /// </summary>
        private IntPtr gCtx = IntPtr.Zero;
        private IntPtr gSession = IntPtr.Zero;
    }
}
