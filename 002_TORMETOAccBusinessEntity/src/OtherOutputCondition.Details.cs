using System;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 出力項目のうち、出力の詳細設定部品（AccOutputDetailSetting）のチェックボックスが読み書きするもの
    /// </summary>
    public partial class OtherOutputCondition
    {
        /// <summary>
        /// 摘要を省略して出力する
        /// </summary>
        public Boolean IsOmitRem { get; set; }

        /// <summary>
        /// 総合計を出力する
        /// </summary>
        public Boolean IsTotal { get; set; }

        /// <summary>
        /// 勘定科目を省略して出力する
        /// </summary>
        public Boolean IsOmitKmk { get; set; }

        /// <summary>
        /// エラー行を出力する
        /// </summary>
        public Boolean IsError { get; set; }

        /// <summary>
        /// １つのファイルで出力する
        /// </summary>
        public Boolean IsCollectedPage { get; set; }

        /// <summary>
        /// 貸借対照表は基準日で出力する
        /// </summary>
        public Boolean IsBSReferenceDate { get; set; }
    }
}
