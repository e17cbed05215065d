namespace syvebex.s050.common.util
{
    /// <summary>
    /// 卡片憑證(PKCS#11)工具. The mobile login constructs it and calls nothing of it; the card login brings
    /// its members.
    /// </summary>
    public class PKCS11Box
    {
    }
}
