/*
 * Builds the cells of the journal entry grid. Every cell starts from CreateCell, which sets a
 * one-line height, enables the cell and ties the tab stop to editability. CreateCodeCell and
 * CreateMoneyCell then add input limits for code and amount columns, and each public
 * CreateBodyCell_ or CreateFooterCell_ method picks the type, width and limits for one column.
 * Body amount cells are editable while footer amount cells are display only; both use the same
 * width and digit constants so totals line up under the body columns.
 */
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Controls;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 仕訳入力表のセルを作ります。幅は文字数単位で、入力表の列の幅に合わせてあります
    /// （科目などのコードはコード桁数 + 2、名称は 16、金額は 17（広い列は 19）、税計算区分は 2、消費税額は 15（広い列は 17））。
    /// </summary>
    public static partial class JournalCommonTools
    {
        /// <summary>名称セルの幅（名称 14 文字 + 余白）</summary>
        private const float NameCellWidth = 16f;
        /// <summary>
        /// Width of an amount cell in a normal column; wide columns use WideMoneyCellWidth, two
        /// wider.
        /// </summary>
        private const float MoneyCellWidth = 17f;
        private const float WideMoneyCellWidth = 19f;
        /// <summary>
        /// Tax amount cells are made this much narrower than the amount width, so the tax calc mode
        /// cell and the tax amount cell together fill one amount column, for example 17 - 2 = 15.
        /// </summary>
        private const float TaxCalcModeCellWidth = 2f;
        /// <summary>金額の桁数（仕訳の金額の範囲 -99,999,999,999 ～ 999,999,999,999）</summary>
        private const int MoneyLength = 12;
        /// <summary>
        /// Digit limit for negative amounts, one less than MoneyLength, matching the range given on
        /// MoneyLength.
        /// </summary>
        private const int MinusMoneyLength = 11;
        /// <summary>消費税額の桁数（-9,999,999,999 ～ 99,999,999,999）</summary>
        private const int TaxMoneyLength = 11;
        /// <summary>
        /// Digit limit for negative tax amounts, one less than TaxMoneyLength.
        /// </summary>
        private const int MinusTaxMoneyLength = 10;

        /// <summary>
        /// Non-editable cells are also taken out of the tab order, so keyboard movement skips
        /// display-only cells. Height is always 1 here; callers needing more, such as
        /// CreateBodyCell_RemText, change it afterwards.
        /// </summary>
        private static TormetoCell CreateCell(string name, CellType type, float x, float y, float width, bool editable)
        {
            return new TormetoCell(name, type, x, y)
            {
                TextWidth = width,
                TextHeight = 1f,
                EditMode = editable,
                Enabled = true,
                TabStop = editable,
            };
        }

        private static TormetoCell CreateCodeCell(string name, float x, float y, int codeLength, bool fillZero)
        {
            // Width is the code length plus 2 for margin; a 6-digit code gets width 8.
            TormetoCell cell = CreateCell(name, CellType.Text, x, y, codeLength + 2f, true);
            cell.LimitLength = codeLength;
            cell.FillZeroFlag = fillZero;
            // Zero padding to the full code length applies only when fillZero is set; otherwise
            // the pad length is 0.
            cell.FillZeroLength = fillZero ? codeLength : 0;
            cell.HasRefButton = true;
            cell.ImeMode = ImeMode.Disable;
            // Codes accept digits and upper and lower case letters, with the IME disabled so
            // characters are typed directly.
            cell.AllowTextFlags = AllowTextFlags.Number | AllowTextFlags.AlphaCharaUpper | AllowTextFlags.AlphaCharaLower;
            return cell;
        }

        private static TormetoCell CreateNameCell(string name, float x, float y)
        {
            return CreateCell(name, CellType.String, x, y, NameCellWidth, false);
        }

        /// <summary>
        /// Overload for full amount columns, using the 12 and 11 digit limits. Tax amount cells
        /// call the longer overload with 11 and 10 instead.
        /// </summary>
        private static TormetoCell CreateMoneyCell(string name, CellType type, float x, float y, float width, bool editable, bool calcMode)
        {
            return CreateMoneyCell(name, type, x, y, width, editable, calcMode, MoneyLength, MinusMoneyLength);
        }

        private static TormetoCell CreateMoneyCell(string name, CellType type, float x, float y, float width, bool editable, bool calcMode,
            int limitLength, int minusLimitLength)
        {
            TormetoCell cell = CreateCell(name, type, x, y, width, editable);
            cell.LimitLength = limitLength;
            cell.AllowMinus = true;
            // Minus is allowed with its own limit, so a negative value holds one digit fewer than
            // a positive one.
            cell.MinusLimitLength = minusLimitLength;
            cell.FormatComma = true;
            cell.ImeMode = ImeMode.Disable;
            // 計算モードでは四則演算の記号も入力できます。
            cell.AllowTextFlags = calcMode ? AllowTextFlags.Number | AllowTextFlags.Symbol : AllowTextFlags.Number;
            // Amounts are aligned to the far (right) edge.
            cell.CellStyle.Alignment = StringAlignment.Far;
            return cell;
        }

        #region 明細

        /// <summary>空欄（入力しない）</summary>
        public static TormetoCell CreateBodyCell_Blank(string name, float x, float y)
        {
            // A width-1 label, disabled and given fixed text, used as a spacer where nothing is
            // entered.
            TormetoCell cell = CreateCell(name, CellType.Label, x, y, 1f, false);
            cell.Enabled = false;
            cell.CellStyle.FixText = string.Empty;
            return cell;
        }

        /// <summary>
        /// The kmk, hojo, cyu and sho code cells are built the same way; only the caller's length
        /// and zero-fill choice differ. The bu cell below never zero-fills.
        /// </summary>
        public static TormetoCell CreateBodyCell_KmkCode(string name, float x, float y, int codeLength, bool fillZero)
        {
            return CreateCodeCell(name, x, y, codeLength, fillZero);
        }

        public static TormetoCell CreateBodyCell_HojoCode(string name, float x, float y, int codeLength, bool fillZero)
        {
            return CreateCodeCell(name, x, y, codeLength, fillZero);
        }

        public static TormetoCell CreateBodyCell_CyuCode(string name, float x, float y, int codeLength, bool fillZero)
        {
            return CreateCodeCell(name, x, y, codeLength, fillZero);
        }

        public static TormetoCell CreateBodyCell_ShoCode(string name, float x, float y, int codeLength, bool fillZero)
        {
            return CreateCodeCell(name, x, y, codeLength, fillZero);
        }

        public static TormetoCell CreateBodyCell_BuCode(string name, float x, float y, int codeLength)
        {
            return CreateCodeCell(name, x, y, codeLength, false);
        }

        /// <summary>会計区分のコード（3 桁）</summary>
        public static TormetoCell CreateBodyCell_MgrCode(string name, float x, float y)
        {
            return CreateCodeCell(name, x, y, 3, false);
        }

        /// <summary>
        /// The kmk, hojo, sho, bu and mgr name cells are all read-only String cells of width 16.
        /// </summary>
        public static TormetoCell CreateBodyCell_KmkText(string name, float x, float y)
        {
            return CreateNameCell(name, x, y);
        }

        public static TormetoCell CreateBodyCell_HojoText(string name, float x, float y)
        {
            return CreateNameCell(name, x, y);
        }

        public static TormetoCell CreateBodyCell_ShoText(string name, float x, float y)
        {
            return CreateNameCell(name, x, y);
        }

        public static TormetoCell CreateBodyCell_BuText(string name, float x, float y)
        {
            return CreateNameCell(name, x, y);
        }

        public static TormetoCell CreateBodyCell_MgrText(string name, float x, float y)
        {
            return CreateNameCell(name, x, y);
        }

        /// <summary>税区分のコード（3 桁）</summary>
        public static TormetoCell CreateBodyCell_TaxClassCode(string name, float x, float y)
        {
            return CreateCodeCell(name, x, y, 3, false);
        }

        /// <summary>税区分の名称</summary>
        public static TormetoCell CreateBodyCell_TaxClassText(string name, float x, float y)
        {
            // The tax class name cell is read-only and narrower, at width 8, than the other name
            // cells.
            return CreateCell(name, CellType.String, x, y, 8f, false);
        }

        /// <summary>金額（幅 17）</summary>
        public static TormetoCell CreateBodyCell_Money(string name, float x, float y, bool calcMode)
        {
            return CreateMoneyCell(name, CellType.Currency, x, y, MoneyCellWidth, true, calcMode);
        }

        /// <summary>金額（広い列は幅 19）</summary>
        public static TormetoCell CreateBodyCell_Money(string name, float x, float y, bool isWide, bool calcMode)
        {
            // isWide chooses width 19 instead of 17; the cell is always editable.
            return CreateMoneyCell(name, CellType.Currency, x, y, isWide ? WideMoneyCellWidth : MoneyCellWidth, true, calcMode);
        }

        /// <summary>税計算区分（幅 2）</summary>
        public static TormetoCell CreateBodyCell_TaxCalcMode(string name, float x, float y)
        {
            TormetoCell cell = CreateCell(name, CellType.Text, x, y, TaxCalcModeCellWidth, true);
            // Accepts a single character, centered in its width-2 cell.
            cell.LimitLength = 1;
            cell.CellStyle.Alignment = StringAlignment.Center;
            return cell;
        }

        /// <summary>消費税額（金額の列の税計算区分の右。幅 15）</summary>
        public static TormetoCell CreateBodyCell_TaxMoney(string name, float x, float y)
        {
            return CreateBodyCell_TaxMoney(name, x, y, false);
        }

        /// <summary>消費税額（広い列は幅 17）</summary>
        public static TormetoCell CreateBodyCell_TaxMoney(string name, float x, float y, bool isWide)
        {
            // Width is the amount width minus the tax calc mode width: 19 - 2 = 17 when wide, 17 -
            // 2 = 15 otherwise. Calc mode is always off here, so only digits are accepted.
            float width = (isWide ? WideMoneyCellWidth : MoneyCellWidth) - TaxCalcModeCellWidth;
            return CreateMoneyCell(name, CellType.Currency, x, y, width, true, false, TaxMoneyLength, MinusTaxMoneyLength);
        }

        /// <summary>合計金額（表示だけ）</summary>
        public static TormetoCell CreateBodyCell_TotalMoney(string name, float x, float y)
        {
            return CreateMoneyCell(name, CellType.Currency, x, y, MoneyCellWidth, false, false);
        }

        /// <summary>比率（%、3 桁）</summary>
        public static TormetoCell CreateBodyCell_Percent(string name, float x, float y)
        {
            // A whole percentage of up to 3 digits with no decimal place, right aligned.
            TormetoCell cell = CreateCell(name, CellType.Numeric, x, y, 6f, true);
            cell.LimitLength = 3;
            cell.ImeMode = ImeMode.Disable;
            cell.AllowTextFlags = AllowTextFlags.Number;
            cell.CellStyle.Alignment = StringAlignment.Far;
            return cell;
        }

        /// <summary>配賦の比率</summary>
        public static TormetoCell CreateBodyCell_Rate(string name, float x, float y)
        {
            TormetoCell cell = CreateCell(name, CellType.Numeric, x, y, 6f, true);
            cell.LimitLength = 3;
            // Same as the percent cell, but with 2 decimal places.
            cell.DecimalDigit = 2;
            cell.ImeMode = ImeMode.Disable;
            cell.AllowTextFlags = AllowTextFlags.Number;
            cell.CellStyle.Alignment = StringAlignment.Far;
            return cell;
        }

        /// <summary>摘要のコード（4 桁）</summary>
        public static TormetoCell CreateBodyCell_RemCode(string name, float x, float y)
        {
            return CreateCodeCell(name, x, y, 4, false);
        }

        /// <summary>摘要の文（256 文字まで、height 行）</summary>
        public static TormetoCell CreateBodyCell_RemText(string name, float x, float y, float height)
        {
            // Width 18 with up to 256 characters; the cell is multiline only when it is taller
            // than one line, and the IME is on for typed text.
            TormetoCell cell = CreateCell(name, CellType.Text, x, y, 18f, true);
            cell.TextHeight = height;
            cell.LimitLength = 256;
            cell.MultilineText = height > 1f;
            cell.ImeMode = ImeMode.On;
            return cell;
        }

        /// <summary>表示だけの文字列（幅を指定します）</summary>
        public static TormetoCell CreateBodyCell_ReadOnlyText(string name, float x, float y, float width)
        {
            return CreateCell(name, CellType.String, x, y, width, false);
        }

        /// <summary>付箋（ラベル）の画像</summary>
        public static TormetoCell CreateBodyCell_Label(string name, float x, float y)
        {
            // Image cells are read-only and differ only in width: 2.9 for the label, 3.1 for
            // in-house transactions and 2 for the state icon.
            return CreateCell(name, CellType.Image, x, y, 2.9f, false);
        }

        /// <summary>内部取引の画像</summary>
        public static TormetoCell CreateBodyCell_InTran(string name, float x, float y)
        {
            return CreateCell(name, CellType.Image, x, y, 3.1f, false);
        }

        /// <summary>状態の画像</summary>
        public static TormetoCell CreateBodyCell_Icon(string name, float x, float y)
        {
            return CreateCell(name, CellType.Image, x, y, 2f, false);
        }

        #endregion

        #region 合計欄

        /// <summary>
        /// Footer amount cells use the body widths but are never editable, and calc mode is off.
        /// </summary>
        public static TormetoCell CreateFooterCell_Money(string name, float x, float y)
        {
            return CreateFooterCell_Money(name, x, y, false);
        }

        public static TormetoCell CreateFooterCell_Money(string name, float x, float y, bool isWide)
        {
            return CreateMoneyCell(name, CellType.Currency, x, y, isWide ? WideMoneyCellWidth : MoneyCellWidth, false, false);
        }

        public static TormetoCell CreateFooterCell_TaxMoney(string name, float x, float y)
        {
            return CreateFooterCell_TaxMoney(name, x, y, false);
        }

        public static TormetoCell CreateFooterCell_TaxMoney(string name, float x, float y, bool isWide)
        {
            // Same width subtraction as the body tax amount cell, but read-only.
            float width = (isWide ? WideMoneyCellWidth : MoneyCellWidth) - TaxCalcModeCellWidth;
            return CreateMoneyCell(name, CellType.Currency, x, y, width, false, false, TaxMoneyLength, MinusTaxMoneyLength);
        }

        public static TormetoCell CreateFooterCell_TaxCalcMode(string name, float x, float y)
        {
            // In the footer the tax calc mode is a display String cell, not an entry Text cell.
            TormetoCell cell = CreateCell(name, CellType.String, x, y, TaxCalcModeCellWidth, false);
            cell.CellStyle.Alignment = StringAlignment.Center;
            return cell;
        }

        public static TormetoCell CreateFooterCell_Rate(string name, float x, float y)
        {
            // Read-only rate with 2 decimal places; unlike the body cell, no length limit is set.
            TormetoCell cell = CreateCell(name, CellType.Numeric, x, y, 6f, false);
            cell.DecimalDigit = 2;
            cell.CellStyle.Alignment = StringAlignment.Far;
            return cell;
        }

        #endregion
    }
}
