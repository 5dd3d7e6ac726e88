using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 排他制御レコード（Common_Unit_ExclusiveRecord の 1 行）です。Name がロック対象の種類、
    /// TargetMultipleKey がその中の対象のキーで、空のキーは種類全体を表します。
    /// </summary>
    [Serializable]
    public class BEExclusiveRecord : BusinessEntityBase
    {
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
            get { return (this.TargetMultipleKey == null) ? 0 : (this.TargetMultipleKey.IntKey1 ?? 0); }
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
    }
}
