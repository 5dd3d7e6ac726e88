using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 貸借税計算モードプロパティインターフェース
    /// </summary>
    public interface IDrCrTaxCalcMode
    {
        /// <summary>
        /// 借方科目外税計算モード
        /// </summary>
        TaxCalcMode DrTaxCalcMode { get; set; }
        /// <summary>
        /// 貸方科目外税計算モード
        /// </summary>
        TaxCalcMode CrTaxCalcMode { get; set; }
    }
}
