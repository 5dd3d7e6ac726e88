/*
 * A serializable condition for copying area users between data areas. It holds the source and
 * target area names, the user lists involved and the behaviors to use for missing users and for
 * program levels.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BEAppAreaUserCopyCondition : BusinessEntityBase, IBusinessEntityBase
    {

        public AreaUserCopyMissingBehavior AreaUserCopyMissing { get; set; }
        /// <summary>
        /// Each list property starts as an empty list, so a new condition has no null lists unless
        /// a caller assigns null.
        /// </summary>
        public List<BECommonAreaUser> CreateCopyUsers { get; set; } = new List<BECommonAreaUser>();
        public List<BECommonLogOnInfo> LogOnUsers { get; set; } = new List<BECommonLogOnInfo>();
        public List<BECommonAreaUser> ModifyCopyUsers { get; set; } = new List<BECommonAreaUser>();
        public ProgramLevelAreaCopyBehavior ProgramLevelCopy { get; set; }
        public List<BECommonAreaUser> SourceCopyUsers { get; set; } = new List<BECommonAreaUser>();
        public string SourceDataArea { get; set; }
        public string TargetDataArea { get; set; }
        public List<string> TargetUserIds { get; set; } = new List<string>();
        /// <summary>複写元と複写先が同じ会社構成のデータ領域のとき true。</summary>
        public bool WithinCompany { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // No field is checked, so Validate returns true for any values, including null area
            // names and empty user lists.
            return string.Empty;
        }
    }
}
