/*
 * Filter for system users that can test an already loaded user in memory through Match, besides
 * the field-length checks these entities share. Match treats each unset filter as a pass and
 * returns false at the first set filter the user does not meet.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonSystemUserCondition : BusinessEntityBase, IBusinessEntityBase
    {
        public AccountUse? AccountUse { get; set; }
        public ApplicationCertifyType? AppCertify { get; set; }
        public string AppId { get; set; }
        public SystemUserLevel? AppUserLevel { get; set; }
        public bool AppUserRequired { get; set; }
        public string CompatibleVersion { get; set; }
        public bool IgnoreBuiltinUsers { get; set; }
        public bool IgnoreIntegrationUsers { get; set; }
        public string UserId { get; set; }

        /// <summary>
        /// 利用者が条件（指定のある項目：利用者 ID は照合順序で比較、認証方式・権限・使用区分）に合うとき true。
        /// </summary>
        public bool Match(BECommonSystemUser user, DatabaseCollationType collation)
        {
            // A null user never matches, even when no filter is set.
            if (user == null) return false;
            // A null or empty UserId means no ID filter; otherwise the comparison is left to the
            // user's EqualsUserId with the collation passed in.
            if (!string.IsNullOrEmpty(this.UserId) && !user.EqualsUserId(this.UserId, collation)) return false;
            if (this.AppCertify.HasValue && user.AppCertify != this.AppCertify.Value) return false;
            if (this.AppUserLevel.HasValue && user.AppUserLevel != this.AppUserLevel.Value) return false;
            if (this.AccountUse.HasValue && user.AccountUse != this.AccountUse.Value) return false;
            // AppId, AppUserRequired, CompatibleVersion and the two Ignore flags take no part in
            // this in-memory match.
            return true;
        }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            if (this.AppId != null && 10 < this.AppId.Length) return "AppId は 10 文字以内で指定してください。";
            if (this.UserId != null && 90 < this.UserId.Length) return "UserId は 90 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
