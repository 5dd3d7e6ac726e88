/*
 * Builds the column definitions for the invoice line-item grid. The header row and the body row
 * each get seven columns in the same order: product name, quantity, unit price, amount before
 * adjustment, adjustment, line amount and tax rate. Each header column shares its width with its
 * body counterpart through GetColumnWidth, which keeps the two rows aligned. The body product-name
 * column holds two cells, a text cell and a button cell, and its width is the sum of their widths
 * (35 + 5 = 40). Both public methods are iterators, so every enumeration creates a fresh set of
 * columns. Any name missing from the width switches throws TormetoArgumentException.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using TORMETO.Controls;
using TORMETO.BaseFramework;

namespace TORMETO.EITool
{
    /// <summary>
    /// 明細表テーブルデザイナークラス
    /// </summary>
    internal static class LineTableDesigner
    {
        #region Properties

        /// <summary>
        /// ヘッダー行の列情報を作成します
        /// </summary>
        /// <returns>ヘッダー列情報</returns>
        public static IEnumerable<TormetoColumn> CreateHeaderColumns()
        {
            // Header columns show fixed captions from HeaderColumnTextCollection, and each takes
            // the same width as the body column at the same position, for example 40 for product
            // name.
            yield return TableElementFactory.CreateFixTextColumn(HeaderColumnNameCollection.ProductName, HeaderCellNameCollection.ProductName, HeaderColumnTextCollection.ProductName, GetColumnWidth(HeaderColumnNameCollection.ProductName));
            yield return TableElementFactory.CreateFixTextColumn(HeaderColumnNameCollection.Quantity, HeaderCellNameCollection.Quantity, HeaderColumnTextCollection.Quantity, GetColumnWidth(HeaderColumnNameCollection.Quantity));
            yield return TableElementFactory.CreateFixTextColumn(HeaderColumnNameCollection.NetPrice, HeaderCellNameCollection.NetPrice, HeaderColumnTextCollection.NetPrice, GetColumnWidth(HeaderColumnNameCollection.NetPrice));
            yield return TableElementFactory.CreateFixTextColumn(HeaderColumnNameCollection.BeforeAdjustmentMoney, HeaderCellNameCollection.BeforeAdjustmentMoney, HeaderColumnTextCollection.BeforeAdjustmentMoney, GetColumnWidth(HeaderColumnNameCollection.BeforeAdjustmentMoney));
            yield return TableElementFactory.CreateFixTextColumn(HeaderColumnNameCollection.AdjustmentMoney, HeaderCellNameCollection.AdjustmentMoney, HeaderColumnTextCollection.AdjustmentMoney, GetColumnWidth(HeaderColumnNameCollection.AdjustmentMoney));
            yield return TableElementFactory.CreateFixTextColumn(HeaderColumnNameCollection.NetAmount, HeaderCellNameCollection.NetAmount, HeaderColumnTextCollection.NetAmount, GetColumnWidth(HeaderColumnNameCollection.NetAmount));
            yield return TableElementFactory.CreateFixTextColumn(HeaderColumnNameCollection.TaxRate, HeaderCellNameCollection.TaxRate, HeaderColumnTextCollection.TaxRate, GetColumnWidth(HeaderColumnNameCollection.TaxRate));
        }

        /// <summary>
        /// 明細行の列情報を作成します
        /// </summary>
        /// <returns>明細列情報</returns>
        public static IEnumerable<TormetoColumn> CreateBodyColumns()
        {
            // Product name is built separately because its column holds two cells instead of one.
            yield return CreateProductNameBodyColumn();
            // Quantity and unit price use number columns 15 wide, while the next three use money
            // columns of the same width.
            yield return TableElementFactory.CreateNumberColumn(BodyColumnNameCollection.Quantity, GetColumnWidth(BodyColumnNameCollection.Quantity), BodyCellNameCollection.Quantity);
            yield return TableElementFactory.CreateNumberColumn(BodyColumnNameCollection.NetPrice, GetColumnWidth(BodyColumnNameCollection.NetPrice), BodyCellNameCollection.NetPrice);
            yield return TableElementFactory.CreateMoneyColumn(BodyColumnNameCollection.BeforeAdjustmentMoney, GetColumnWidth(BodyColumnNameCollection.BeforeAdjustmentMoney), BodyCellNameCollection.BeforeAdjustmentMoney);
            yield return TableElementFactory.CreateMoneyColumn(BodyColumnNameCollection.AdjustmentMoney, GetColumnWidth(BodyColumnNameCollection.AdjustmentMoney), BodyCellNameCollection.AdjustmentMoney);
            yield return TableElementFactory.CreateMoneyColumn(BodyColumnNameCollection.NetAmount, GetColumnWidth(BodyColumnNameCollection.NetAmount), BodyCellNameCollection.NetAmount);
            // Tax rate is a text column 8 wide with StringAlignment.Far, which pushes the text to
            // the far (right) edge.
            yield return TableElementFactory.CreateTextColumn(BodyColumnNameCollection.TaxRate, GetColumnWidth(BodyColumnNameCollection.TaxRate), BodyCellNameCollection.TaxRate, StringAlignment.Far);
        }

        /// <summary>
        /// 品名列生成処理
        /// </summary>
        /// <returns>列情報</returns>
        private static TormetoColumn CreateProductNameBodyColumn()
        {
            // The column width works out to 40, the text cell's 35 plus the button cell's 5.
            TormetoColumn productNameColumn = new TormetoColumn(BodyColumnNameCollection.ProductName, GetColumnWidth(BodyColumnNameCollection.ProductName));

            // The text cell is added before the button cell, which fixes their order within the
            // column.
            productNameColumn.Cells.Add(CreateProductNameBodyCell());
            productNameColumn.Cells.Add(CreateProductDetailInfoButtonCell());

            return productNameColumn;
        }

        /// <summary>
        /// 品名セル生成処理
        /// </summary>
        /// <returns>セル情報</returns>
        private static TormetoCell CreateProductNameBodyCell()
        {
            // The text cell is left-aligned with Near, stretches top to bottom, and has a 3D
            // border.
            TormetoCell productNameCell = new TormetoCell(BodyCellNameCollection.ProductName, CellType.TEXTBOX)
            {
                CellStyle =
                {
                    Alignment = StringAlignment.Near,
                    Anchor = CellAnchorStyles.TOP_BOTTOM,
                    Border = BorderStyle.Fixed3D
                }
            };
            // The text area is 35 wide, which leaves 5 of the 40-wide column for the button.
            productNameCell.TextWidth = GetCellWidth(BodyCellNameCollection.ProductName);
            productNameCell.ToolTipVisible = true;
            // The tooltip is set to always display, which helps when a long product name overflows
            // the 35-wide text area.
            productNameCell.ToolTipBehaviour = ToolTipBehaviour.Always;

            return productNameCell;
        }

        /// <summary>
        /// 品名詳細情報参照ボタンセル生成処理
        /// </summary>
        /// <returns>セル情報</returns>
        private static TormetoCell CreateProductDetailInfoButtonCell()
        {
            // Besides its name and type, the button receives the product-name cell width (35) and
            // 0 as constructor arguments, so 35 matches the width of the text cell ahead of it.
            TormetoCell productDetailButtonCell = new TormetoCell(BodyCellNameCollection.ProductDetailInfo, CellType.BUTTON, GetCellWidth(BodyCellNameCollection.ProductName), 0)
            {
                CellStyle =
                {
                    Anchor = CellAnchorStyles.TOP_BOTTOM,
                    Border = BorderStyle.FixedSingle,
                    FixText = "▼"
                }
            };
            // The button's own text width is 5, the remainder of the 40-wide column.
            productDetailButtonCell.TextWidth = GetCellWidth(BodyCellNameCollection.ProductDetailInfo);
            productDetailButtonCell.CellStyle.LineAlignment = StringAlignment.Center;
            // Edit mode, enabled and tab stop are all switched on, so the button can be operated
            // and reached with the keyboard.
            productDetailButtonCell.EditMode = true;
            productDetailButtonCell.Enabled = true;
            productDetailButtonCell.TabStop = true;

            return productDetailButtonCell;
        }

        /// <summary>
        /// セル幅を出力します
        /// </summary>
        /// <param name="cellName">要素名</param>
        /// <returns>セル幅</returns>
        private static float GetCellWidth(string cellName)
        {
            // Only the two cells of the product-name column have widths here, and any other name,
            // header cell names included, throws.
            switch (cellName)
            {
                case BodyCellNameCollection.ProductName:
                    return 35;
                case BodyCellNameCollection.ProductDetailInfo:
                    return 5;
                default:
                    throw new TormetoArgumentException("想定外の引数が指定されています。");
            }
        }

        /// <summary>
        /// カラム幅を出力します
        /// </summary>
        /// <param name="columnName">要素名</param>
        /// <returns>カラム幅</returns>
        private static float GetColumnWidth(string columnName)
        {
            switch (columnName)
            {
                case HeaderColumnNameCollection.ProductName:
                case BodyColumnNameCollection.ProductName:
                    // Header and body product-name columns both get 35 + 5 = 40, so the header
                    // caption spans the text cell and the button.
                    return GetCellWidth(BodyCellNameCollection.ProductName) + GetCellWidth(BodyCellNameCollection.ProductDetailInfo);
                case HeaderColumnNameCollection.Quantity:
                case BodyColumnNameCollection.Quantity:
                case HeaderColumnNameCollection.NetPrice:
                case BodyColumnNameCollection.NetPrice:
                case HeaderColumnNameCollection.BeforeAdjustmentMoney:
                case BodyColumnNameCollection.BeforeAdjustmentMoney:
                case HeaderColumnNameCollection.AdjustmentMoney:
                case BodyColumnNameCollection.AdjustmentMoney:
                case HeaderColumnNameCollection.NetAmount:
                case BodyColumnNameCollection.NetAmount:
                    // The five quantity and amount columns share a width of 15 in both rows.
                    return 15;
                case HeaderColumnNameCollection.TaxRate:
                case BodyColumnNameCollection.TaxRate:
                    // Tax rate is the narrowest column, at 8.
                    return 8;
                default:
                    // Cell names such as QuantityBodyCell are not column names and land here,
                    // throwing.
                    throw new TormetoArgumentException("想定外の引数が指定されています。");
            }
        }
        #endregion

        #region Definition
        /// <summary>
        /// These names are given to the body cells, and they are public, unlike the header cell
        /// names, so code outside this class can refer to body cells by them.
        /// </summary>
        public static class BodyCellNameCollection
        {
            public const string ProductName = "ProductNameBodyCell";
            public const string ProductDetailInfo = "ProductDetailInfoBodyCell";
            public const string Quantity = "QuantityBodyCell";
            public const string NetPrice = "NetPriceBodyCell";
            public const string BeforeAdjustmentMoney = "BeforeAdjustmentMoneyBodyCell";
            public const string AdjustmentMoney = "AdjustmentMoneyBodyCell";
            public const string NetAmount = "NetAmountBodyCell";
            public const string TaxRate = "TaxRateBodyCell";
        }
        /// <summary>
        /// Body column names are public, and each one shares a width case with its header
        /// counterpart in GetColumnWidth.
        /// </summary>
        public static class BodyColumnNameCollection
        {
            public const string ProductName = "ProductNameBodyColumn";
            public const string Quantity = "QuantityBodyColumn";
            public const string NetPrice = "NetPriceBodyColumn";
            public const string BeforeAdjustmentMoney = "BeforeAdjustmentMoneyBodyColumn";
            public const string AdjustmentMoney = "AdjustmentMoneyBodyColumn";
            public const string NetAmount = "NetAmountBodyColumn";
            public const string TaxRate = "TaxRateBodyColumn";
        }
        /// <summary>
        /// Header cell names are used only inside this class, when the fixed-text header columns
        /// are created.
        /// </summary>
        private static class HeaderCellNameCollection
        {
            public const string ProductName = "ProductNameHeaderCell";
            public const string Quantity = "QuantityHeaderCell";
            public const string NetPrice = "NetPriceHeaderCell";
            public const string BeforeAdjustmentMoney = "BeforeAdjustmentMoneyHeaderCell";
            public const string AdjustmentMoney = "AdjustmentMoneyHeaderCell";
            public const string NetAmount = "NetAmountHeaderCell";
            public const string TaxRate = "TaxRateHeaderCell";
        }
        /// <summary>
        /// Header column names stay private and appear only in CreateHeaderColumns and
        /// GetColumnWidth.
        /// </summary>
        private static class HeaderColumnNameCollection
        {
            public const string ProductName = "ProductNameHeaderColumn";
            public const string Quantity = "QuantityHeaderColumn";
            public const string NetPrice = "NetPriceHeaderColumn";
            public const string BeforeAdjustmentMoney = "BeforeAdjustmentMoneyHeaderColumn";
            public const string AdjustmentMoney = "AdjustmentMoneyHeaderColumn";
            public const string NetAmount = "NetAmountHeaderColumn";
            public const string TaxRate = "TaxRateHeaderColumn";
        }
        /// <summary>
        /// These are the captions shown in the header row, in the same order as the body columns.
        /// </summary>
        public static class HeaderColumnTextCollection
        {
            public const string ProductName = "商品名";
            public const string Quantity = "数量";
            public const string NetPrice = "単価";
            public const string BeforeAdjustmentMoney = "調整前金額";
            public const string AdjustmentMoney = "調整額";
            public const string NetAmount = "明細金額";
            public const string TaxRate = "税率";
        }
        #endregion
    }
}
