/*
 * Carries a computer name, module and user ID with the same length limits as
 * BECommonClientEnvironment. Null values pass validation, and the first field over its limit gives
 * the message.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonClientEnvironmentCondition : BusinessEntityBase, IBusinessEntityBase
    {
        public string ComputerName { get; set; }
        public string Module { get; set; }
        public string UserId { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // For example, a 16-character Module passes and a 17-character one fails.
            if (this.ComputerName != null && 63 < this.ComputerName.Length) return "ComputerName は 63 文字以内で指定してください。";
            if (this.Module != null && 16 < this.Module.Length) return "Module は 16 文字以内で指定してください。";
            if (this.UserId != null && 90 < this.UserId.Length) return "UserId は 90 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
