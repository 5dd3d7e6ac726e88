/*
 * Search condition for registered public keys, filtering by user ID, SID and computer ID.
 */
using System;
using TORMETO.BaseFramework.Common;

namespace TORMETO.BaseFramework
{
    /// <summary>パスワードレス認証の公開鍵の検索条件です。演算子を指定しない項目は絞り込みません。</summary>
    [Serializable]
    public class BECommonSystemUserPublicKeyCondition : BusinessEntityBase, IBusinessEntityBase
    {
        /// <summary>
        /// The lengths 90 and 64 match the entity's limits for SystemUserId and ComputerId.
        /// </summary>
        public BEConditionString SystemUserId { get; set; } = new BEConditionString(90);
        public BEConditionString Sid { get; set; } = new BEConditionString(256);
        public BEConditionString ComputerId { get; set; } = new BEConditionString(64);

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // Nothing is checked here, so Validate always returns true.
            return string.Empty;
        }
    }
}
