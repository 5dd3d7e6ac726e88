/*
 * Links a user ID to an application ID together with that user's level, role, account and sign-in
 * option settings. Only AppId and UserId are length-checked, and the first one over its limit
 * decides the message.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonAppSystemUser : BusinessEntityBase, IBusinessEntityBase
    {
        public AccountUse AccountUse { get; set; }
        public string AppId { get; set; }
        public SystemUserLevel AppUserLevel { get; set; }
        public OnetimePasswordUse AuthenticatorOTPUse { get; set; }
        public OnetimePasswordUse OTPUse { get; set; }
        public PasswordlessUse PasswordlessUse { get; set; }
        public DateTime UpdateTime { get; set; }
        public string UserId { get; set; }
        public SystemUserRole UserRole { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            if (this.AppId != null && 10 < this.AppId.Length) return "AppId は 10 文字以内で指定してください。";
            // A 91-character UserId fails here, while a null one passes because the null test
            // comes before Length is read.
            if (this.UserId != null && 90 < this.UserId.Length) return "UserId は 90 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
