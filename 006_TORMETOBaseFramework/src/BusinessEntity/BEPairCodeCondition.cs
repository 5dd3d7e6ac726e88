/*
 * Holds a parent and child code typed as object, so any value type can be used. Nothing is
 * length-checked, so Validate always returns true.
 */
using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 親コードと子コードの組の検索条件です（「親 = ? AND 子 = ?」を OR でつなぎます）。
    /// </summary>
    [Serializable]
    public class BEPairCodeCondition : BusinessEntityBase, IBusinessEntityBase
    {
        public object ParentCode { get; set; }
        public object ChildCode { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            return string.Empty;
        }
    }
}
