/*
 * Holds one logon session: application, client type, computer, data area, unit and user ids, the
 * linked BECommonSystemUser, flags, and last-access and update times. ClearSecureValues removes
 * the linked user's password and salt, and IsExpired compares LastAccessTime with the local clock.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonLogOnInfo : BusinessEntityBase, IBusinessEntityBase
    {
        public string AppAlias { get; set; }
        public string AppId { get; set; }
        public LogOnClientType ClientType { get; set; }
        public string ComputerName { get; set; }
        public string DataArea { get; set; }

        /// <summary>ほかの利用者に見せない値（システムユーザーの秘密の値）を消します。</summary>
        public void ClearSecureValues()
        {
            // Without a system user there is nothing to clear. The values are cleared on the
            // referenced object itself, so any other holder of the same BECommonSystemUser also
            // loses them.
            if (this.SystemUser != null)
            {
                this.SystemUser.Password = null;
                this.SystemUser.Salt = null;
            }
        }

        /// <summary>最終アクセスから <paramref name="expiryMinutes"/> 分を過ぎていれば true。0 以下なら期限なし。</summary>
        public bool IsExpired(short expiryMinutes)
        {
            // For example, a LastAccessTime of 10:00 with expiryMinutes 30 gives true only once
            // DateTime.Now is past 10:30. Because the local clock is used, LastAccessTime must be
            // in local time for the result to hold.
            return 0 < expiryMinutes && this.LastAccessTime.AddMinutes(expiryMinutes) < DateTime.Now;
        }
        public DateTime LastAccessTime { get; set; }
        public System.Guid LogOnId { get; set; }
        public BECommonSystemUser SystemUser { get; set; }
        public string UnitId { get; set; }
        public DateTime UpdateTime { get; set; }
        public string UserId { get; set; }
        public System.Guid UserIdBranch { get; set; }
        public bool IsInteractive { get; set; }
        public bool IsSystemLoggedOn { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            if (this.AppAlias != null && 16 < this.AppAlias.Length) return "AppAlias は 16 文字以内で指定してください。";
            if (this.AppId != null && 10 < this.AppId.Length) return "AppId は 10 文字以内で指定してください。";
            if (this.ComputerName != null && 63 < this.ComputerName.Length) return "ComputerName は 63 文字以内で指定してください。";
            if (this.DataArea != null && 20 < this.DataArea.Length) return "DataArea は 20 文字以内で指定してください。";
            if (this.UnitId != null && 10 < this.UnitId.Length) return "UnitId は 10 文字以内で指定してください。";
            if (this.UserId != null && 90 < this.UserId.Length) return "UserId は 90 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
