using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 残高表（仮受金・前受金・前払金の残高表）の集計条件です。業務（得意先か支払先か）と科目、期間、部門グループ、
    /// 並び順、残高のない取引先を出すかを持ちます（集計キー・出力範囲は基本クラスのもの）。
    /// </summary>
    [Serializable]
    public class BEBalanceCondition : BEPelrinixConditionBase
    {
        /// <summary>業務（売上側は得意先、仕入側は支払先の残高）</summary>
        public PelrinixKanApplicationType SystemKubun { get; set; }

        /// <summary>科目（仮受金・前受金。支払側の前受金は前払金）</summary>
        public NSKamokuType Kamoku { get; set; }

        /// <summary>集計期間の開始日</summary>
        public IntDate CalcDateFrom { get; set; }

        /// <summary>集計期間の終了日</summary>
        public IntDate CalcDateTo { get; set; }

        /// <summary>部門グループのID（0 はなし）</summary>
        public int BumonGroupId { get; set; }

        /// <summary>部門グループのコード</summary>
        public string BumonGroup { get; set; }

        /// <summary>部門グループの名称</summary>
        public string BumonGroupMei { get; set; }

        /// <summary>並び順の項目（科目コードか取引先コード）</summary>
        public KomokuID OrderKey { get; set; }

        /// <summary>残高（繰越・発生・振替・差引）のない取引先を出さないなら true</summary>
        public bool IsZandakaTorihikisaki { get; set; }
    }
}
