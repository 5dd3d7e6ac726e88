using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 値を返す業務処理の結果です。
    /// </summary>
    [Serializable]
    public class BusinessResult<T> : BusinessResult
    {
        /// <summary>処理の結果の値を取得/設定します。</summary>
        public T BusinessValue { get; set; }
    }
}
