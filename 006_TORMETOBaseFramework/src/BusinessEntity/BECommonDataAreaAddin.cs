/*
 * Carries an add-in id, a data area name, a version string and an update time, and reports the
 * first string property that exceeds its length limit.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonDataAreaAddin : BusinessEntityBase, IBusinessEntityBase
    {
        public string AddinId { get; set; }
        public string DataAreaName { get; set; }
        public string DataVersion { get; set; }
        public DateTime UpdateTime { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // The checks run in order and stop at the first overflow. Null and empty strings pass,
            // and each limit is inclusive, so a 32-character AddinId passes while a 33-character
            // one fails.
            if (this.AddinId != null && 32 < this.AddinId.Length) return "AddinId は 32 文字以内で指定してください。";
            if (this.DataAreaName != null && 20 < this.DataAreaName.Length) return "DataAreaName は 20 文字以内で指定してください。";
            if (this.DataVersion != null && 20 < this.DataVersion.Length) return "DataVersion は 20 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
