using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// int 値を返す業務処理の結果です。
    /// </summary>
    [Serializable]
    public class BusinessIntResult : BusinessResult<int>
    {
    }
}
