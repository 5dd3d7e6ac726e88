using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// キャッシュ・フロー計算書、資金繰り表の集計に使う、科目・補助・事業ごとの期間別の集計値
    /// </summary>
    [Serializable]
    public class BEFundsCalcJournal : BusinessEntityBase
    {
        /// <summary>貸借区分</summary>
        public DrCrMode DrCrMode { get; set; }

        /// <summary>科目ID</summary>
        public int KmkId { get; set; }

        /// <summary>補助科目ID</summary>
        public int HojoId { get; set; }

        /// <summary>事業ID(事業ごとに集計しないときは 0)</summary>
        public int BuId { get; set; }

        /// <summary>資金取引の金額(期間ごと)</summary>
        public List<decimal> FundTransactionValueList { get; set; } = new List<decimal>();

        /// <summary>損益取引の金額(期間ごと)</summary>
        public List<decimal> PLTransactionValueList { get; set; } = new List<decimal>();

        /// <summary>当期純利益の金額(期間ごと)</summary>
        public List<decimal> NetIncomeList { get; set; } = new List<decimal>();
    }
}
