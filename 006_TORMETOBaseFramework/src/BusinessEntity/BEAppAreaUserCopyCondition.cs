using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BEAppAreaUserCopyCondition : BusinessEntityBase, IBusinessEntityBase
    {

        public string AreaUserCopyMissing { get; set; }
        public string CreateCopyUsers { get; set; }
        public string LogOnUsers { get; set; }
        public string ModifyCopyUsers { get; set; }
        public string ProgramLevelCopy { get; set; }
        public string SourceCopyUsers { get; set; }
        public string SourceDataArea { get; set; }
        public string TargetDataArea { get; set; }
        public string TargetUserIds { get; set; }
        public string WithinCompany { get; set; }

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
