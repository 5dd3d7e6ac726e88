/*
 * Filter for exclusive-control processes, plus switches for showing other users' entries and for
 * adding user names from a supplied user list. IsEmpty looks only at the six filter fields, and
 * GetInvalidMessage checks the five string filters.
 */
using System;
using System.Collections.Generic;

namespace TORMETO.BaseFramework
{
    /// <summary>排他制御プロセスの検索条件です。null の項目は絞り込みません。</summary>
    [Serializable]
    public class BEExclusiveProcessCondition : BusinessEntityBase, IBusinessEntityBase
    {
        public int? Id { get; set; }
        public string AppId { get; set; }
        public string ProgramId { get; set; }
        public string UserId { get; set; }
        public string ComputerName { get; set; }
        public string DataArea { get; set; }

        /// <summary>どの項目も指定がないとき true。</summary>
        public bool IsEmpty()
        {
            // Empty strings count as unspecified, so AppId = "" keeps this true. Id = 0 counts as
            // specified, because only HasValue is tested. The visibility, user-name and cache
            // members are ignored.
            return !this.Id.HasValue && string.IsNullOrEmpty(this.AppId) && string.IsNullOrEmpty(this.ProgramId)
                && string.IsNullOrEmpty(this.UserId) && string.IsNullOrEmpty(this.ComputerName) && string.IsNullOrEmpty(this.DataArea);
        }
        public bool OtherVisibleForNormalUser { get; set; }
        public List<BECommonSystemUser> SystemUsersCache { get; set; }
        public bool WithUserName { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // The first overlong field in this order is reported; Id is not a string and has no
            // check.
            if (this.AppId != null && 10 < this.AppId.Length) return "AppId は 10 文字以内で指定してください。";
            if (this.ProgramId != null && 10 < this.ProgramId.Length) return "ProgramId は 10 文字以内で指定してください。";
            if (this.UserId != null && 90 < this.UserId.Length) return "UserId は 90 文字以内で指定してください。";
            if (this.ComputerName != null && 63 < this.ComputerName.Length) return "ComputerName は 63 文字以内で指定してください。";
            if (this.DataArea != null && 20 < this.DataArea.Length) return "DataArea は 20 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
