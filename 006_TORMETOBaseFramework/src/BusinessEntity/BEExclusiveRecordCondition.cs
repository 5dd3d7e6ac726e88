/*
 * Filter for exclusive-control records by ID, application, kind, user and target keys, with
 * switches for visibility and for adding user names. Only Name and UserId are length-checked, and
 * the first failure is reported.
 */
using System;
using System.Collections.Generic;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 排他制御レコードの検索条件です。指定しない項目は絞り込みません。
    /// </summary>
    [Serializable]
    public class BEExclusiveRecordCondition : BusinessEntityBase, IBusinessEntityBase
    {
        public BEExclusiveRecordCondition()
        {
            // Begins as an empty list, so a fresh condition applies no key filter and callers can
            // Add without a null check.
            this.TargetMultipleKeyList = new List<MultipleKey>();
        }

        public int? Id { get; set; }
        public string AppId { get; set; }
        public string Name { get; set; }
        public string UserId { get; set; }

        /// <summary>このキーと完全に一致するロック。null なら絞り込みません。</summary>
        public MultipleKey TargetMultipleKey { get; set; }

        /// <summary>このいずれかのキーのロック。空なら絞り込みません。</summary>
        public List<MultipleKey> TargetMultipleKeyList { get; set; }

        /// <summary>一般の利用者にも他の利用者のロックを見せるとき true。</summary>
        public bool OtherVisibleForNormalUser { get; set; }

        /// <summary>ロックしている利用者の名前を付けるとき true。</summary>
        public bool WithUserName { get; set; }

        /// <summary>利用者名を付けるときに使う、取得済みのシステムユーザー。</summary>
        public List<BECommonSystemUser> SystemUsersCache { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // AppId has no length check in this filter, so an overlong value passes, unlike in
            // BEExclusiveRecord.
            if (this.Name != null && 128 < this.Name.Length) return "Name は 128 文字以内で指定してください。";
            if (this.UserId != null && 90 < this.UserId.Length) return "UserId は 90 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
