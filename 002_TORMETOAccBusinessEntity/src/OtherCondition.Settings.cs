using System;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// その他の条件のうち、その他の設定部品（AccOtherSetting）のチェックボックスが読み書きするもの
    /// </summary>
    public partial class OtherCondition
    {
        /// <summary>
        /// 対照勘定を出力する
        /// </summary>
        public Boolean IsContrast { get; set; }

        /// <summary>
        /// 差額を出力する
        /// </summary>
        public Boolean IsOutputDifference { get; set; }

        /// <summary>
        /// 金額０の外貨も出力する
        /// </summary>
        public Boolean Is0ForeignCurrency { get; set; }

        /// <summary>
        /// 新株予約権を純額で出力する
        /// </summary>
        public Boolean IsWarrant { get; set; }

        /// <summary>
        /// ５期で出力する
        /// </summary>
        public Boolean Is5Periods { get; set; }

        /// <summary>
        /// 貸借対照表の欄外に注記を出力する
        /// </summary>
        public Boolean IsAnnotation { get; set; }

        /// <summary>
        /// 前期の貸借対照表を期末日で集計する
        /// </summary>
        public Boolean IsCalcBSPrePeriodAtEndDate { get; set; }

        /// <summary>
        /// 貸借対照表に当期純利益を出力する
        /// </summary>
        public Boolean IsCurProfit { get; set; }

        /// <summary>
        /// 評価・換算差額等を純額で出力する
        /// </summary>
        public Boolean IsEvaluation { get; set; }

        /// <summary>
        /// 営業外損益を損益分岐点の計算に含める
        /// </summary>
        public Boolean IsIncludeOtherIncome { get; set; }

        /// <summary>
        /// 月次棚卸高を読み替える
        /// </summary>
        public Boolean IsMonthlyInventory { get; set; }
    }
}
