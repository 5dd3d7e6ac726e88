/*
 * Holds one backup code row for a system user, with a static check of a user ID and instance
 * checks that the string fields fit their column lengths. Validate only reports whether
 * GetInvalidMessage returned empty text, so the two always agree.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonSystemUserBackupCode : BusinessEntityBase, IBusinessEntityBase
    {
        public string Code { get; set; }
        public string SystemUserId { get; set; }
        public bool Used { get; set; }
        public MultipleKey MultipleKey { get; set; }

        /// <summary>システムユーザーIDを検査します。null や空、20 文字を超えるときは例外（throwOnError）または false。</summary>
        public static bool ValidateUserId(string userId, bool throwOnError, object tag)
        {
            // A null or empty ID is invalid, and so is one of 21 or more characters; exactly 20
            // characters passes.
            bool valid = !string.IsNullOrEmpty(userId) && userId.Length <= 20;
            // Throws only when asked to; otherwise the caller gets false and decides what to do.
            if (!valid && throwOnError)
            {
                throw new TormetoArgumentException("システムユーザーIDが正しくありません。");
            }
            return valid;
        }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // Checks run in order and stop at the first failure. A null field is skipped, and the
            // limit is inclusive, so an 8-character Code passes and a 9-character one fails.
            if (this.Code != null && 8 < this.Code.Length) return "Code は 8 文字以内で指定してください。";
            if (this.SystemUserId != null && 90 < this.SystemUserId.Length) return "SystemUserId は 90 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
