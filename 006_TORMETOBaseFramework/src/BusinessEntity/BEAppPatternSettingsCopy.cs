/*
 * A serializable entity that holds a pattern type and its display name, with the standard Validate
 * and GetInvalidMessage pair.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BEAppPatternSettingsCopy : BusinessEntityBase, IBusinessEntityBase
    {


        /// <summary>パターンの種類。</summary>
        public string PatternType { get; set; }
        /// <summary>パターンの種類の表示名。</summary>
        public string PatternTypeName { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // No length limits are checked, so Validate is true for any PatternType or
            // PatternTypeName, including null.
            return string.Empty;
        }
    }
}
