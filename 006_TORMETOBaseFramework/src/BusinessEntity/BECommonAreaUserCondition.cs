/*
 * Holds criteria for finding area users. Nullable fields such as Id, Status, AppCertify and
 * AppUserLevel can stay null, the bool flags default to false, and IdList starts as an empty list
 * rather than null. Only AppId and UserId are length-checked, and the first one over its limit
 * gives the message.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonAreaUserCondition : BusinessEntityBase, IBusinessEntityBase
    {
        public ApplicationCertifyType? AppCertify { get; set; }
        public string AppId { get; set; }
        public SystemUserLevel? AppUserLevel { get; set; }
        public bool AppUserRequired { get; set; }
        public bool AreaAdminOnly { get; set; }
        public int? Id { get; set; }
        public IEnumerable<int> IdList { get; set; } = new List<int>();
        public bool IgnoreBuiltinUsers { get; set; }
        public AreaUserStatus? Status { get; set; }
        public string UserId { get; set; }

        /// <summary>データ領域ごとの利用者キャッシュから探すとき true。</summary>
        public bool ByCache { get; set; }
        public bool AccountUseRequired { get; set; }
        public bool IgnoreIntegrationUsers { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // A null AppId or UserId passes, so leaving a criterion unset never fails validation.
            if (this.AppId != null && 10 < this.AppId.Length) return "AppId は 10 文字以内で指定してください。";
            if (this.UserId != null && 90 < this.UserId.Length) return "UserId は 90 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
