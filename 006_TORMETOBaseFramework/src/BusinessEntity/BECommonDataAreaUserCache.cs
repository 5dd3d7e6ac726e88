/*
 * Holds an application id, a data area name and a user id, together with the Cache-suffixed values
 * for name, short name, program level, certification type and status, plus last-access and update
 * times. GetInvalidMessage checks six string lengths in declaration order, and Validate turns its
 * result into a flag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonDataAreaUserCache : BusinessEntityBase, IBusinessEntityBase
    {
        public ApplicationCertifyType AppCertifyCache { get; set; }
        public string AppId { get; set; }
        public SystemUserLevel AppUserLevelCache { get; set; }
        public string DataAreaName { get; set; }
        public int IdCache { get; set; }
        public DateTime LastAccessTime { get; set; }
        public string NameCache { get; set; }
        public short ProgramLevelCache { get; set; }
        public string ProgramLevelNameCache { get; set; }
        public string ShortNameCache { get; set; }
        public AreaUserStatus StatusCache { get; set; }
        public DateTime UpdateTime { get; set; }
        public DateTime UpdateTimeCache { get; set; }
        public string UserId { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // The checks stop at the first overflow. For example, ShortNameCache allows 6
            // characters, so "ABCDEFG" (7) is rejected unless an earlier field has already failed;
            // a null field is skipped.
            if (this.AppId != null && 10 < this.AppId.Length) return "AppId は 10 文字以内で指定してください。";
            if (this.DataAreaName != null && 20 < this.DataAreaName.Length) return "DataAreaName は 20 文字以内で指定してください。";
            if (this.NameCache != null && 50 < this.NameCache.Length) return "NameCache は 50 文字以内で指定してください。";
            if (this.ProgramLevelNameCache != null && 20 < this.ProgramLevelNameCache.Length) return "ProgramLevelNameCache は 20 文字以内で指定してください。";
            if (this.ShortNameCache != null && 6 < this.ShortNameCache.Length) return "ShortNameCache は 6 文字以内で指定してください。";
            if (this.UserId != null && 90 < this.UserId.Length) return "UserId は 90 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
