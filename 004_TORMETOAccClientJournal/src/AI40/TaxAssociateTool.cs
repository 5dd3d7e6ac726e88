/*
 * Resolves the tax class for one deal tax-breakdown line from its tax classification, rate and
 * income/expenditure type. GetTaxClass picks a code builder for the classification, and the
 * builder's Create maps the rate to a code. That code is looked up in the reference master, and
 * AdjustTaxClass may then replace its first character with the first character of a history tax
 * class code. Unsupported classifications, unsupported rates and codes missing from the master
 * each throw rather than returning null.
 */
using TORMETO.Acc.BusinessEntity;
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.Acc.Client.Journal.AI40
{
    public static class TaxAssociateTool
    {
        /// <summary>
        /// First characters of a history code that allow the adjustment in AdjustTaxClass, compared
        /// as single-character strings.
        /// </summary>
        private static readonly List<string> s_AdjustTargetTaxClassCodeTopList =
            new List<string>() { "S", "U", "ｳ", "ｵ", "ｷ", "ｺ", "ｽ", "ﾀ" };

        /// <summary>
        /// historyTaxClassCode may be null or empty, in which case no adjustment happens.
        /// dealTaxBreakdown is dereferenced first, so it must not be null.
        /// </summary>
        public static BETaxClass GetTaxClass(IncomeExpenditureType incomeExpenditureType, string historyTaxClassCode, BEDealTaxBreakdown dealTaxBreakdown, IReferenceMaster dataSource)
        {
            string taxClassCode;
            switch (dealTaxBreakdown.TaxClassification)
            {
                // Standard and UnspecifiedTax share one code table.
                case TaxClassification.Standard:
                case TaxClassification.UnspecifiedTax:
                    taxClassCode = new StandardTaxClassCode().Create(dealTaxBreakdown.TaxRate, incomeExpenditureType);
                    break;
                case TaxClassification.Lower:
                    taxClassCode = new LowerTaxClassCode().Create(dealTaxBreakdown.TaxRate, incomeExpenditureType);
                    break;
                case TaxClassification.Exempt:
                    taxClassCode = new ExemptTaxClassCode().Create(dealTaxBreakdown.TaxRate, incomeExpenditureType);
                    break;
                case TaxClassification.FreeExport:
                    taxClassCode = new FreeExportTaxClassCode().Create(dealTaxBreakdown.TaxRate, incomeExpenditureType);
                    break;
                case TaxClassification.OutSideScope:
                    taxClassCode = new OutsideScopeTaxClassCode().Create(dealTaxBreakdown.TaxRate, incomeExpenditureType);
                    break;
                default:
                    throw AccExceptionFactory.CreateInvalidEnumException(nameof(dealTaxBreakdown.TaxClassification));
            }

            // A generated code with no master entry is an error here, not a fallback case.
            var taxClass = dataSource.GetTaxClass(taxClassCode);
            if (null == taxClass)
            {
                throw AccExceptionFactory.CreateInvalidOperationException(string.Empty);
            }
            return AdjustTaxClass(taxClass, historyTaxClassCode, dataSource);
        }

        private static BETaxClass AdjustTaxClass(BETaxClass taxClass, string historyTaxClassCode, IReferenceMaster dataSource)
        {
            if (RequireAdjustTaxClass(taxClass.Code, historyTaxClassCode))
            {
                // Keeps the resolved code's tail and takes the history code's first character. For
                // example, Q5 with a history code starting with S gives S5; if the master has no
                // S5, the resolved class is kept.
                var newCode = historyTaxClassCode.Substring(0, 1) + taxClass.Code.Substring(1);
                return dataSource.GetTaxClass(newCode) ?? taxClass;
            }

            return taxClass;
        }

        private static bool RequireAdjustTaxClass(string taxClassCode, string historyTaxClassCode)
        {
            // The resolved code must start with Q, which the builders below produce only for
            // Standard and Lower with a non-income type. The history code must be non-empty and
            // start with a listed character.
            return taxClassCode.StartsWith("Q") && !string.IsNullOrEmpty(historyTaxClassCode) &&
                s_AdjustTargetTaxClassCodeTopList.Contains(historyTaxClassCode.Substring(0, 1));
        }

        /// <summary>
        /// Create dispatches on the rate, and each subclass overrides only the rates it supports.
        /// Unsupported rates keep the empty default, which makes Create throw.
        /// </summary>
        private abstract class TaxClassCodeBase
        {
            public string Create(decimal rate, IncomeExpenditureType incomeExpenditureType)
            {
                string code = null;
                // Rates are compared by decimal value, so only 10, 8, 5, 3 and 0 are recognized
                // and any other rate leaves code null. Rate 0 is routed to GetUnspecifiedRateCode.
                switch (rate)
                {
                    case 10M:
                        code = this.GetRate10Code(incomeExpenditureType);
                        break;
                    case 8M:
                        code = this.GetRate8Code(incomeExpenditureType);
                        break;
                    case 5M:
                        code = this.GetRate5Code(incomeExpenditureType);
                        break;
                    case 3M:
                        code = this.GetRate3Code(incomeExpenditureType);
                        break;
                    case 0M:
                        code = this.GetUnspecifiedRateCode(incomeExpenditureType);
                        break;
                }

                // Both null from an unlisted rate and the empty default from an unsupported rate
                // end here as an exception.
                if (string.IsNullOrEmpty(code))
                {
                    throw AccExceptionFactory.CreateInvalidOperationException(string.Empty);
                }

                return code;
            }

            protected virtual string GetUnspecifiedRateCode(IncomeExpenditureType incomeExpenditureType)
            {
                return string.Empty;
            }
            protected virtual string GetRate3Code(IncomeExpenditureType incomeExpenditureType)
            {
                return string.Empty;
            }
            protected virtual string GetRate5Code(IncomeExpenditureType incomeExpenditureType)
            {
                return string.Empty;
            }
            protected virtual string GetRate8Code(IncomeExpenditureType incomeExpenditureType)
            {
                return string.Empty;
            }
            protected virtual string GetRate10Code(IncomeExpenditureType incomeExpenditureType)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Income maps to B codes and every other type to Q codes; rate 0 is treated as 10.
        /// </summary>
        private class StandardTaxClassCode : TaxClassCodeBase
        {
            protected override string GetUnspecifiedRateCode(IncomeExpenditureType type)
            {
                return this.GetRate10Code(type);
            }

            protected override string GetRate3Code(IncomeExpenditureType type)
            {
                return (type != IncomeExpenditureType.Income) ? "Q1" : "B1";
            }

            protected override string GetRate5Code(IncomeExpenditureType type)
            {
                return (type != IncomeExpenditureType.Income) ? "Q3" : "B3";
            }

            protected override string GetRate8Code(IncomeExpenditureType type)
            {
                return (type != IncomeExpenditureType.Income) ? "Q4" : "B4";
            }

            protected override string GetRate10Code(IncomeExpenditureType type)
            {
                return (type != IncomeExpenditureType.Income) ? "Q5" : "B5";
            }
        }
        /// <summary>
        /// Supports only rate 8, with 0 treated as 8; rates 10, 5 and 3 throw in Create.
        /// </summary>
        private class LowerTaxClassCode : TaxClassCodeBase
        {
            protected override string GetUnspecifiedRateCode(IncomeExpenditureType type)
            {
                return this.GetRate8Code(type);
            }

            protected override string GetRate8Code(IncomeExpenditureType type)
            {
                return (type != IncomeExpenditureType.Income) ? "Q6" : "B6";
            }
        }
        /// <summary>
        /// Supports only rate 0, so any nonzero rate throws.
        /// </summary>
        private class ExemptTaxClassCode : TaxClassCodeBase
        {
            protected override string GetUnspecifiedRateCode(IncomeExpenditureType type)
            {
                return (type != IncomeExpenditureType.Income) ? "P0" : "A0";
            }
        }
        /// <summary>
        /// Only rate 0 is supported, and the code is the same for income and every other type.
        /// </summary>
        private class FreeExportTaxClassCode : TaxClassCodeBase
        {
            protected override string GetUnspecifiedRateCode(IncomeExpenditureType type)
            {
                return "F0";
            }
        }
        /// <summary>
        /// Only rate 0 is supported, and the code does not depend on the type.
        /// </summary>
        private class OutsideScopeTaxClassCode : TaxClassCodeBase
        {
            protected override string GetUnspecifiedRateCode(IncomeExpenditureType type)
            {
                return "00";
            }
        }
    }
}
