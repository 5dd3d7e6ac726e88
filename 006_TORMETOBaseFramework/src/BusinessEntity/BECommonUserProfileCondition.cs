/*
 * Holds a data area, profile key, user ID and shared program ID, and checks the strings against
 * fixed maximum lengths. Validate and GetInvalidMessage always agree.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonUserProfileCondition : BusinessEntityBase, IBusinessEntityBase
    {
        public string DataArea { get; set; }
        public string ProfileKey { get; set; }
        public string UserId { get; set; }
        public string SharedProgramId { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // Checks stop at the first overlong field in this order, so DataArea of 25 and UserId
            // of 100 report only DataArea; null passes, and SharedProgramId is never checked.
            if (this.DataArea != null && 20 < this.DataArea.Length) return "DataArea は 20 文字以内で指定してください。";
            if (this.ProfileKey != null && 20 < this.ProfileKey.Length) return "ProfileKey は 20 文字以内で指定してください。";
            if (this.UserId != null && 90 < this.UserId.Length) return "UserId は 90 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
