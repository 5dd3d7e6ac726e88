using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 買掛金・未払金元帳（S7300）の印刷条件です。買掛金・未払金残高表（S7400）からは、選んだ支払先・期間・科目で開くのに使います。
    /// </summary>
    [Serializable]
    public partial class BES7300Condition : BEPelrinixConditionBase
    {
        /// <summary>支払先コード</summary>
        public string ShiharaisakiCode { get; set; }

        /// <summary>期間（自）</summary>
        public IntDate CalcDateFrom { get; set; }

        /// <summary>期間（至）</summary>
        public IntDate CalcDateTo { get; set; }

        /// <summary>科目（買掛金・未払金）</summary>
        public FlId Kamoku { get; set; }
    }
}
