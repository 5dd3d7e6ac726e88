/*
 * Wraps the remark length and tax amount rules shared with BEJournalTool and TaxTool. The rounding
 * mode is resolved from the sub-account first, then the account, then the company. CalcTaxMoney
 * passes that mode to TaxTool.Calculate and adds the invoice transitional deduction rate only for
 * companies whose FromExemptAccountMode is Auto. The rate checks compare exact decimal values and
 * treat null as false.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 仕訳明細の摘要の長さ、端数処理と消費税額です（伝票の業務ロジックの BEJournalTool と同じ規則です）。
    /// </summary>
    public static partial class JournalCommonTools
    {
        /// <summary>摘要を 256 文字（StringTool の数え方）に切り詰めます。</summary>
        public static string AdjustRemTextLength(string remText)
        {
            return BEJournalTool.AdjustRemTextLength(remText);
        }

        /// <summary>摘要を指定の長さに切り詰めます。</summary>
        public static string AdjustRemTextLength(string remText, int length)
        {
            return BEJournalTool.AdjustRemTextLength(remText, length);
        }

        /// <summary>
        /// 端数処理: 補助、科目の順に「会社の設定に従う」以外が設定されていればそれを、なければ会社の端数処理を使います。
        /// </summary>
        public static TaxRoundType GetTaxRoundMode(BEKmk kmk, BEHojoSimple hojo, TaxRoundType compTaxRoundMode)
        {
            // CarryOverCompTaxTiming means "follow the company". Any other sub-account setting
            // wins over the account's, even when the account sets its own mode.
            if (hojo != null && hojo.TaxRoundMode != TaxRoundType.CarryOverCompTaxTiming)
            {
                return hojo.TaxRoundMode;
            }
            if (kmk != null && kmk.TaxRoundMode != TaxRoundType.CarryOverCompTaxTiming)
            {
                return kmk.TaxRoundMode;
            }
            // Also returned when both kmk and hojo are null.
            return compTaxRoundMode;
        }

        /// <summary>
        /// 金額の消費税額です。経過措置を自動で扱う会社はインボイスの経過措置の控除割合も使います。税区分がなければ 0 です。
        /// </summary>
        public static decimal CalcTaxMoney(decimal money, BETaxClass taxClass, TaxCalcMode taxCalcMode, TaxRoundType taxRoundType, BEComp comp)
        {
            // A null tax class returns 0 before comp is read, so comp may be null only in that
            // case.
            if (taxClass == null)
            {
                return decimal.Zero;
            }
            if (comp.FromExemptAccountMode == FromExemptAccountMode.Auto)
            {
                // Only this branch passes the transitional deduction rate.
                return TaxTool.Calculate(money, taxClass.Rate, taxCalcMode, taxRoundType, taxClass.InvoiceTransitionalApplicableDeductionRate);
            }
            return TaxTool.Calculate(money, taxClass.Rate, taxCalcMode, taxRoundType);
        }

        /// <summary>税率 5% の税区分か（税率の改定前の税区分。null は false）</summary>
        public static bool IsFivePercentTaxClass(BETaxClass taxClass)
        {
            // Decimal equality ignores scale, so a Rate stored as 0.050m also matches.
            return taxClass != null && taxClass.Rate == 0.05m;
        }

        /// <summary>軽減税率でない 8% の税区分か（10% への改定前の税区分。null は false）</summary>
        public static bool IsEightPercentTaxClass(BETaxClass taxClass)
        {
            // Reduced-rate 8% classes are excluded, so only the standard 8% rate matches.
            return taxClass != null && taxClass.Rate == 0.08m && !taxClass.ReducedTaxRateMode;
        }

        /// <summary>税率 0% の税区分か（null は false）</summary>
        public static bool IsZeroPercentTaxClass(BETaxClass taxClass)
        {
            return taxClass != null && taxClass.Rate == decimal.Zero;
        }
    }
}
