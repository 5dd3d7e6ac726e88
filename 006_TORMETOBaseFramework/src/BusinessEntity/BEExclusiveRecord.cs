/*
 * A lock record: Name is the kind of target and TargetMultipleKey is the key within it, alongside
 * the holding program, user, computer and update time. TargetId is a view of the key's first
 * integer. Reading it gives 0 when the key or its IntKey1 is null, and writing 0 swaps in
 * MultipleKey.Empty. ClearSecureValues strips who holds the lock, and GetInvalidMessage checks
 * string lengths.
 */
using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 排他制御レコード（Common_Unit_ExclusiveRecord の 1 行）です。Name がロック対象の種類、
    /// TargetMultipleKey がその中の対象のキーで、空のキーは種類全体を表します。
    /// </summary>
    [Serializable]
    public partial class BEExclusiveRecord : BusinessEntityBase, IBusinessEntityBase
    {
        /// <summary>
        /// Starts with the empty key, so a new record stands for the whole kind rather than holding
        /// a null key; the (name, targetId) constructor runs this first and then overwrites it.
        /// </summary>
        public BEExclusiveRecord()
        {
            this.TargetMultipleKey = MultipleKey.Empty;
        }

        [ToStringParameter]
        public int Id { get; set; }
        public string AppId { get; set; }
        [ToStringParameter]
        public string Name { get; set; }

        /// <summary>ロック対象のキー。</summary>
        [ToStringParameter]
        public MultipleKey TargetMultipleKey { get; set; }

        /// <summary>整数 1 つのロック対象キー（TargetMultipleKey の IntKey1）。0 を入れると種類全体（空のキー）です。</summary>
        public int TargetId
        {
            // A key built from 42 reads back 42; a null key, or one whose IntKey1 is null, reads
            // back 0.
            get { return (this.TargetMultipleKey == null) ? 0 : (this.TargetMultipleKey.IntKey1 ?? 0); }
            // Setting 0 never builds new MultipleKey(0), so 0 and the empty key mean the same
            // thing; any other value, negatives included, builds a new one-integer key.
            set { this.TargetMultipleKey = (value == 0) ? MultipleKey.Empty : new MultipleKey(value); }
        }

        public string ProgramId { get; set; }
        public string ProgramName { get; set; }

        /// <summary>ロック対象の詳細の表示文字列。</summary>
        public string ProgramDetails { get; set; }

        public string UserId { get; set; }

        /// <summary>ロックしている利用者の名前（検索時に付けます）。</summary>
        public string UserName { get; set; }

        public string ComputerName { get; set; }
        public DateTime UpdateTime { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // The first overlong field in this order wins, so a 300-character ProgramDetails with
            // everything else valid returns that message; UserName has no check.
            if (this.AppId != null && 10 < this.AppId.Length) return "AppId は 10 文字以内で指定してください。";
            if (this.Name != null && 128 < this.Name.Length) return "Name は 128 文字以内で指定してください。";
            if (this.ProgramId != null && 10 < this.ProgramId.Length) return "ProgramId は 10 文字以内で指定してください。";
            if (this.ProgramName != null && 128 < this.ProgramName.Length) return "ProgramName は 128 文字以内で指定してください。";
            if (this.ProgramDetails != null && 256 < this.ProgramDetails.Length) return "ProgramDetails は 256 文字以内で指定してください。";
            if (this.UserId != null && 90 < this.UserId.Length) return "UserId は 90 文字以内で指定してください。";
            if (this.ComputerName != null && 63 < this.ComputerName.Length) return "ComputerName は 63 文字以内で指定してください。";
            return string.Empty;
        }

        /// <summary>他の利用者に見せないロックの情報（利用者・コンピューター・プログラム・詳細）を消します。ロック対象（Name・キー）は残します。</summary>
        public void ClearSecureValues()
        {
            // Id, AppId, Name, the key and UpdateTime are kept, so the cleared record still shows
            // what is locked and when.
            this.UserId = null;
            this.UserName = null;
            this.ComputerName = null;
            this.ProgramId = null;
            this.ProgramName = null;
            this.ProgramDetails = null;
        }
    }
}
