using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// byte[] 値を返す業務処理の結果です。
    /// </summary>
    [Serializable]
    public class BusinessBytesResult : BusinessResult<byte[]>
    {
    }
}
