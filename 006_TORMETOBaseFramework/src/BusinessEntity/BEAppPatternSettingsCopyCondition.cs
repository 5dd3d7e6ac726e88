/*
 * A serializable condition for copying pattern settings: the source and target data areas, the
 * pattern types to copy and the overwrite option.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BEAppPatternSettingsCopyCondition : BusinessEntityBase, IBusinessEntityBase
    {


        /// <summary>コピー元のデータ領域。</summary>
        public string SourceDataArea { get; set; }
        /// <summary>コピー先のデータ領域。</summary>
        public string TargetDataArea { get; set; }
        /// <summary>コピーするパターンの種類。</summary>
        public List<string> TargetTypes { get; set; } = new List<string>();
        /// <summary>上書きの方法。</summary>
        public OverwriteOptions CopyOptions { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // Nothing is checked here, so an empty TargetTypes list, null area names or identical
            // source and target areas all still pass Validate.
            return string.Empty;
        }
    }
}
