/*
 * Pairs an item name with a source and a target value as strings, plus a free Tag object. Only
 * ItemName is length-checked, up to 128 characters.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonCopyOpLogDetail : BusinessEntityBase, IBusinessEntityBase
    {
        public string ItemName { get; set; }
        public string SourceValue { get; set; }
        public string TargetValue { get; set; }
        public object Tag { get; set; }

        /// <summary>
        /// Leaves every field null, which Validate accepts.
        /// </summary>
        public BECommonCopyOpLogDetail()
        {
        }

        /// <summary>
        /// Sets the three strings as given; Tag stays null until it is assigned.
        /// </summary>
        public BECommonCopyOpLogDetail(string itemName, string sourceValue, string targetValue)
        {
            this.ItemName = itemName;
            this.SourceValue = sourceValue;
            this.TargetValue = targetValue;
        }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            if (this.ItemName != null && 128 < this.ItemName.Length) return "ItemName は 128 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
