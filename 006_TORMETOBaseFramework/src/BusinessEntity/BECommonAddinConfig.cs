/*
 * A serializable add-in setting made of the add-in id, a config type and a string value, with
 * length checks on the id and the value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonAddinConfig : BusinessEntityBase, IBusinessEntityBase
    {
        public string AddinId { get; set; }
        public CustomConfigType ConfigType { get; set; }
        public string ConfigValue { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // The id is checked before the value, so a 40-character AddinId is reported even when
            // ConfigValue is also too long; null strings pass.
            if (this.AddinId != null && 32 < this.AddinId.Length) return "AddinId は 32 文字以内で指定してください。";
            if (this.ConfigValue != null && 128 < this.ConfigValue.Length) return "ConfigValue は 128 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
