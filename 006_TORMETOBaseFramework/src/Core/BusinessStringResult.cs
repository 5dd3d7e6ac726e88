using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// string 値を返す業務処理の結果です。
    /// </summary>
    [Serializable]
    public class BusinessStringResult : BusinessResult<string>
    {
    }
}
