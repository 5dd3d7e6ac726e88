/*
 * Carries a list of edition records with no string fields to check, so GetInvalidMessage always
 * returns an empty string and Validate always returns true.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonAppActivation : BusinessEntityBase, IBusinessEntityBase
    {
        /// <summary>
        /// Starts as an empty list so callers can add editions without a null check.
        /// </summary>
        public List<BECommonEditionInfo> Editions { get; set; } = new List<BECommonEditionInfo>();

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
