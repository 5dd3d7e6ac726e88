using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 得意先元帳（H7300）の印刷条件です。売掛金残高一覧表の拡大が、得意先と期間を渡して開きます。
    /// </summary>
    [Serializable]
    public partial class BEH7300Condition : BEPelrinixConditionBase
    {
        /// <summary>得意先コード</summary>
        public string TokuisakiCode { get; set; }

        /// <summary>期間（自）</summary>
        public IntDate CalcDateFrom { get; set; }

        /// <summary>期間（至）</summary>
        public IntDate CalcDateTo { get; set; }
    }
}
