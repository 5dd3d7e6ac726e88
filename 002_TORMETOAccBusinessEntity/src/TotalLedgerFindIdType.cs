using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 総勘定元帳の検索IDの種類
    /// </summary>
    public enum TotalLedgerFindIdType
    {
        /// <summary>科目</summary>
        [EnumFieldText("科目")]
        Kmk = 0,

        /// <summary>補助科目</summary>
        [EnumFieldText("補助科目")]
        Hojo = 1,
    }
}
