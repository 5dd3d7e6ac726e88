using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 消費税の計算方式
    /// </summary>
    public enum TaxMode
    {
        /// <summary>按分</summary>
        [EnumFieldText("按分")]
        Proportional = 0,

        /// <summary>個別対応</summary>
        [EnumFieldText("個別対応")]
        Individual = 1,
    }
}
