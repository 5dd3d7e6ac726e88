/*
 * Builds the display text for a deal's tax breakdown. The list overload sums up the whole
 * breakdown and hands off to the single-entry overload for the rate or exemption wording.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.Client.Journal.AI40
{
    internal static class TaxClassificationItems
    {
        public const string TaxRate = "税率";
        public const string Percent = "％";
        public const string Percent_Lower = "％(軽)";
        public const string Exempt = "非課税";
        public const string FreeExport = "輸出免税";
        public const string OutsideScope = "課税対象外";

        public static string GetBreakdownText(List<BEDealTaxBreakdown> taxBreakdownList)
        {
            // An empty list yields an empty string, and a list with more than one entry yields a
            // fixed multiple-rates message without looking at the entries.
            if (taxBreakdownList.Count == 0)
            {
                return string.Empty;
            }
            if (taxBreakdownList.Count > 1)
            {
                return "複数税率あり";
            }
            // Rate-based classifications get the 税率 prefix, so one Percentage entry with rate 10
            // gives 税率10％, while exemption-type classifications return the bare word.
            switch (taxBreakdownList[0].TaxClassification)
            {
                case TaxClassification.Percentage:
                case TaxClassification.LowerRatePercentage:
                case TaxClassification.TaxAndPrice:
                    return TaxRate + GetBreakdownText(taxBreakdownList[0]);
                case TaxClassification.Free:
                case TaxClassification.Export:
                case TaxClassification.NonTax:
                    return GetBreakdownText(taxBreakdownList[0]);
                default:
                    throw AccExceptionFactory.CreateInvalidEnumException("TaxClassification");
            }
        }

        /// <summary>
        /// Unlike the list overload, this one adds no 税率 prefix, so it gives the text for a single
        /// breakdown entry directly.
        /// </summary>
        public static string GetBreakdownText(BEDealTaxBreakdown dealTaxBreakdown)
        {
            switch (dealTaxBreakdown.TaxClassification)
            {
                case TaxClassification.Percentage:
                case TaxClassification.TaxAndPrice:
                    // Non-zero rates print as stored, so TaxRate 8 under Percentage gives 8％ with
                    // no reduced marker.
                    var taxRate = dealTaxBreakdown.TaxRate == 0 ? (short)10 : dealTaxBreakdown.TaxRate;//消費税込又は外税10％かつ税率が0（仕様未定）の場合は例外的に10に変換
                    return taxRate + Percent;
                case TaxClassification.LowerRatePercentage:
                    // The reduced-rate text appends ％(軽), so TaxRate 0 gives 8％(軽).
                    var lowerTaxRate = dealTaxBreakdown.TaxRate == 0 ? (short)8 : dealTaxBreakdown.TaxRate;//軽減税率8％かつ税率が0（仕様未定）の場合は例外的に8に変換
                    return lowerTaxRate + Percent_Lower;
                case TaxClassification.Free:
                    return Exempt;
                case TaxClassification.Export:
                    return FreeExport;
                case TaxClassification.NonTax:
                    return OutsideScope;
                default:
                    throw AccExceptionFactory.CreateInvalidEnumException("TaxClassification");
            }
        }
    }
}
