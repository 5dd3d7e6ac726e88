using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 伺書の残額の税計算
    /// </summary>
    public enum UkagaisyoTaxCalcMode
    {
        /// <summary>計算しない</summary>
        [EnumFieldText("計算しない")]
        None = 0,

        /// <summary>税込</summary>
        [EnumFieldText("税込")]
        TaxIn = 1,

        /// <summary>税抜</summary>
        [EnumFieldText("税抜")]
        TaxOut = 2,
    }
}
