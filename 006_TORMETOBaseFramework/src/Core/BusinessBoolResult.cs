using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// bool 値を返す業務処理の結果です。
    /// </summary>
    [Serializable]
    public class BusinessBoolResult : BusinessResult<bool>
    {
    }
}
