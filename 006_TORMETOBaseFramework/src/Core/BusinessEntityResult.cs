using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 業務エンティティを返す業務処理の結果です。
    /// </summary>
    [Serializable]
    public class BusinessEntityResult<T> : BusinessResult
    {
        /// <summary>処理の対象となった業務エンティティを取得/設定します。</summary>
        public T Target { get; set; }
    }
}
