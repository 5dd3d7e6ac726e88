/*
 * Describes the three-column tax breakdown grid: rate, taxable amount and tax amount.
 * CreateHeaderColumns and CreateBodyColumns yield columns in the same order and take their widths
 * from one GetColumnWidth, so each header lines up with its body column. The nested classes hold
 * the column and cell names. Body cell names and header texts are public, so code outside this
 * class can refer to them.
 */
using System.Collections.Generic;
using System.Drawing;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.EITool
{
    internal static class TaxBreakdownTableDesigner
    {
        public static IEnumerable<TormetoColumn> CreateHeaderColumns()
        {
            yield return TableElementFactory.CreateFixTextColumn(HeaderColumnNameCollection.TaxRate, HeaderCellNameCollection.TaxRate, HeaderColumnTextCollection.TaxRate, GetColumnWidth(HeaderColumnNameCollection.TaxRate));
            yield return TableElementFactory.CreateFixTextColumn(HeaderColumnNameCollection.TaxableAmount, HeaderCellNameCollection.TaxableAmount, HeaderColumnTextCollection.TaxableAmount, GetColumnWidth(HeaderColumnNameCollection.TaxableAmount));
            yield return TableElementFactory.CreateFixTextColumn(HeaderColumnNameCollection.TaxAmount, HeaderCellNameCollection.TaxAmount, HeaderColumnTextCollection.TaxAmount, GetColumnWidth(HeaderColumnNameCollection.TaxAmount));
        }
        
        public static IEnumerable<TormetoColumn> CreateBodyColumns()
        {
            // The rate is a text cell because the entity supplies it as a formatted string, while
            // both amounts use currency cells.
            yield return TableElementFactory.CreateTextColumn(BodyColumnNameCollection.TaxRate, GetColumnWidth(BodyColumnNameCollection.TaxRate), BodyCellNameCollection.TaxRate, StringAlignment.Near);
            yield return TableElementFactory.CreateMoneyColumn(BodyColumnNameCollection.TaxableAmount, GetColumnWidth(BodyColumnNameCollection.TaxableAmount), BodyCellNameCollection.TaxableAmount);
            yield return TableElementFactory.CreateMoneyColumn(BodyColumnNameCollection.TaxAmount, GetColumnWidth(BodyColumnNameCollection.TaxAmount), BodyCellNameCollection.TaxAmount);
        }
        private static float GetColumnWidth(string columnName)
        {
            // Header and body names of the same field share a width: 8 for the rate and 15 for
            // each amount. The constants must all differ, because equal values would be duplicate
            // case labels and would not compile.
            switch (columnName)
            {
                case HeaderColumnNameCollection.TaxRate:
                case BodyColumnNameCollection.TaxRate:
                    {
                        return 8;
                    }
                case HeaderColumnNameCollection.TaxableAmount:
                case BodyColumnNameCollection.TaxableAmount:
                case HeaderColumnNameCollection.TaxAmount:
                case BodyColumnNameCollection.TaxAmount:
                    {
                        return 15;
                    }
                default:
                    {
                        // An unlisted name throws, so a new column needs a case here before it can
                        // be created.
                        throw new TormetoArgumentException("想定外の引数が指定されています。");
                    }
            }
        }
        /// <summary>
        /// Captions shown in the fixed-text header cells.
        /// </summary>
        public static class HeaderColumnTextCollection
        {
            public const string TaxRate = "税率";

            public const string TaxableAmount = "課税対象額";

            public const string TaxAmount = "消費税額";
        }

        private static class HeaderColumnNameCollection
        {
            public const string TaxRate = "TaxRateHeaderColumn";

            public const string TaxableAmount = "TaxableAmountHeaderColumn";

            public const string TaxAmount = "TaxAmountHeaderColumn";
        }

        private static class HeaderCellNameCollection
        {
            public const string TaxRate = "TaxRateHeaderCell";

            public const string TaxableAmount = "TaxableAmountHeaderCell";

            public const string TaxAmount = "TaxAmountHeaderCell";
        }

        /// <summary>
        /// Public, unlike the column names, so code outside this class can address each body cell
        /// by name.
        /// </summary>
        public static class BodyCellNameCollection
        {
            public const string TaxRate = "TaxRateBodyCell";

            public const string TaxableAmount = "TaxableAmountBodyCell";

            public const string TaxAmount = "TaxAmountBodyCell";
        }

        private static class BodyColumnNameCollection
        {
            public const string TaxRate = "TaxRateBodyColumn";

            public const string TaxableAmount = "TaxableAmountBodyColumn";

            public const string TaxAmount = "TaxAmountBodyColumn";
        }
    }
}
