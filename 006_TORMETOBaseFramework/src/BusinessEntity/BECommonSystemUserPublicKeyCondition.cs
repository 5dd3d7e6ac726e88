using System;
using TORMETO.BaseFramework.Common;

namespace TORMETO.BaseFramework
{
    /// <summary>パスワードレス認証の公開鍵の検索条件です。演算子を指定しない項目は絞り込みません。</summary>
    [Serializable]
    public class BECommonSystemUserPublicKeyCondition : BusinessEntityBase
    {
        public BEConditionString SystemUserId { get; set; } = new BEConditionString(90);
        public BEConditionString Sid { get; set; } = new BEConditionString(256);
        public BEConditionString ComputerId { get; set; } = new BEConditionString(64);
    }
}
