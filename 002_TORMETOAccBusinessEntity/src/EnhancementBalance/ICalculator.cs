namespace TORMETO.Acc.BusinessEntity.EnhancementBalance
{
    /// <summary>
    /// 残高拡張機能の計算を行います。
    /// </summary>
    public interface ICalculator
    {
        /// <summary>計算します。</summary>
        BIEnhancementBalanceResult Calculate();
    }
}
