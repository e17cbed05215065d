/*
 * Holds one fixed Base64 ciphertext in a static read-only field, so every caller shares the same
 * value and none can reassign it.
 */
namespace DalvaTec.Service
{
    /// <summary>
    /// 案件壓縮檔密碼(以 RSAKeys 公鑰加密，RSAKeys.Decrypt 解開後再接上 ZipType)
    /// </summary>
    public static class Base
    {
        /// <summary>
        /// Any change to this text changes what RSAKeys.Decrypt receives, so it must match the key
        /// pair it was encrypted with.
        /// </summary>
        public static readonly string KeyRSA_Pri = "R4LkLVeYly+hKIWME9WipygyCbRvU0HMwqkSF4qSE3kXxLrOmw2z8pq/2N1h8mN7yw/YUA1YYIXhUYaX2O+H+EhYYm1SVPLEQOMGXhhasu4gEV0MlXs9Kr6zqz3Ak9mZaz2OnubxgPNjPom+WT+92ZOz4Ins86T5vHG58oBIt36xcR5sHOtOWTQwpXbe0GoXuGrVivoyzE5XI67OJjM9YnAcap/S6MX9MDvOcsz2n2hGNhOBK0hUn0VCYGsXPP7gHPllhFxpbQJVRJ9FtuFmHrHhVQqsazGVRaq2txjypheJ/6w3rV673dlucgApA7rGLfHYEt5xFoNa9UneJ1ge0g==";
    }
}
