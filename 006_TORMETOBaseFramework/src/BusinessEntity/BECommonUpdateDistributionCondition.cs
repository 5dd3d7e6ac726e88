/*
 * Search condition for update distributions by application, alias, install mode, a list of modules
 * and an update program type.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonUpdateDistributionCondition : BusinessEntityBase, IBusinessEntityBase
    {
        public string AppAlias { get; set; }
        public string AppId { get; set; }
        public string InstallMode { get; set; }
        /// <summary>
        /// Module is a list and UpdateProgramType a nullable short here, unlike the single string
        /// and the enum on the distribution entity.
        /// </summary>
        public List<string> Module { get; set; }
        public short? UpdateProgramType { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // Only the three single strings are length-checked; the module names in the list are
            // not.
            if (this.AppAlias != null && 16 < this.AppAlias.Length) return "AppAlias は 16 文字以内で指定してください。";
            if (this.AppId != null && 10 < this.AppId.Length) return "AppId は 10 文字以内で指定してください。";
            if (this.InstallMode != null && 10 < this.InstallMode.Length) return "InstallMode は 10 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
