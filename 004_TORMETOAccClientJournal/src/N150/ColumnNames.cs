/*
 * Maps month numbers to the column and cell names of a journal summary grid, and maps those names
 * back to month numbers. Slot 0 of each lookup list is the beginning balance and slots 1 to 12 are
 * January to December. YearNumberInfo pairs a YearBefore value with a term number but compares and
 * hashes by YearBefore alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.Client.Journal.N150
{
    /// <summary>
    /// 仕訳集計表のカラム名の定数定義
    /// </summary>
    static class ColumnNames
    {
        public const string Dummy = "Dummy";
        public const string Code = "CodeColumn";
        public const string Name = "NameColumn";
        public const string DifferenceCaption = "DifferenceCaptionColumn";
        public const string BeginningBalance = "BeginningBalanceColumn";
        public const string January = "JanuaryColumn";
        public const string February = "FebruaryColumn";
        public const string March = "MarchColumn";
        public const string April = "AprilColumn";
        public const string May = "MayColumn";
        public const string June = "JuneColumn";
        public const string July = "JulyColumn";
        public const string August = "AugustColumn";
        public const string September = "SeptemberColumn";
        public const string October = "OctoberColumn";
        public const string November = "NovemberColumn";
        public const string December = "DecemberColumn";

        /// <summary>
        /// The list position is the month number: index 0 is the beginning balance and 1 to 12 are
        /// the months, so GetMonthlyColumnName(3) returns "MarchColumn".
        /// </summary>
        private static readonly List<string> s_MonthlyColumnNames = new List<string>()
            {   BeginningBalance, January, February, March, April, May, June,
                July, August, September, October, November, December };

        /// <summary>
        /// 月から月別カラム名を取得します
        /// </summary>
        public static string GetMonthlyColumnName(int month)
        {
            // A month below 0 or above 12 makes the list indexer throw
            // ArgumentOutOfRangeException.
            return s_MonthlyColumnNames[month];
        }

        /// <summary>
        /// 月別カラム名から月数値を取得します
        /// </summary>
        public static int GetMonthForColumnName(string columnName)
        {
            // Returns -1 for any name not in the list, such as Code, Name, DifferenceCaption or
            // Dummy. BeginningBalance returns 0.
            return s_MonthlyColumnNames.IndexOf(columnName);
        }
    }

    /// <summary>
    /// Holds the cell-name counterpart of ColumnNames. The code and name cells sit outside the
    /// month list, so the month lookups do not cover them.
    /// </summary>
    static class CellNames
    {
        public const string Dummy = "DummyCell";
        public const string KmkCode = "KmkCodeCell";
        public const string HojoCode = "HojoCodeCell";
        public const string ShoCode = "ShoCodeCell";
        public const string KmkName = "KmkNameCell";
        public const string HojoName = "HojoNameCell";
        public const string BeginningBalance = "BeginningBalanceCell";
        public const string January = "JanuaryCell";
        public const string February = "FebruaryCell";
        public const string March = "MarchCell";
        public const string April = "AprilCell";
        public const string May = "MayCell";
        public const string June = "JuneCell";
        public const string July = "JulyCell";
        public const string August = "AugustCell";
        public const string September = "SeptemberCell";
        public const string October = "OctoberCell";
        public const string November = "NovemberCell";
        public const string December = "DecemberCell";

        /// <summary>
        /// Uses the same 0-to-12 order as the column list, so a month number picks matching column
        /// and cell names.
        /// </summary>
        private static readonly List<string> s_CellNames = new List<string>()
            {   BeginningBalance, January, February, March, April, May, June,
                July, August, September, October, November, December };

        /// <summary>
        /// 月から月別セルの名前を取得する
        /// </summary>
        public static string GetCellName(int month)
        {
            return s_CellNames[month];
        }

        /// <summary>
        /// 月別セル名から月数値を取得する
        /// </summary>
        public static int GetMonthForCellName(string cellName)
        {
            // Returns -1 for cell names outside the list, such as the code and name cells.
            return s_CellNames.IndexOf(cellName);
        }

        /// <summary>
        /// 金額編集対象のセルか判別する
        /// </summary>
        public static bool IsEditMoneyCellName(string cellName)
        {
            // Only the beginning-balance cell and the twelve monthly cells count as money-edit
            // cells. KmkCode, HojoName, Dummy and other cells return false.
            return s_CellNames.Contains(cellName);
        }
    }

    /// <summary>
    /// 年度を現す構造体
    /// </summary>
    struct YearNumberInfo
    {
        public YearBefore YearBefore { get; set; }
        /// <summary>
        /// This value affects only ToString and takes no part in equality or hashing.
        /// </summary>
        public int CurrentTermNumber { get; set; }

        public override string ToString()
        {
            // Builds the text from YearBefore, passing the current term number to ToStringEx.
            return YearBefore.ToStringEx(this.CurrentTermNumber);
        }

        public override bool Equals(object obj)
        {
            if (obj is YearNumberInfo == false)
            {
                return false;
            }

            YearNumberInfo info = (YearNumberInfo)obj;
            // Two values with the same YearBefore but different CurrentTermNumber are equal.
            return YearBefore == info.YearBefore;
        }

        public static bool operator == (YearNumberInfo d1, YearNumberInfo d2)
        {
            return d1.YearBefore == d2.YearBefore;
        }

        public static bool operator != (YearNumberInfo d1, YearNumberInfo d2)
        {
            // Defined as the negation of the == comparison, so it also ignores CurrentTermNumber.
            return (d1.YearBefore == d2.YearBefore) == false;
        }

        public override int GetHashCode()
        {
            // Hashes YearBefore alone, matching Equals, so values that compare equal land in the
            // same dictionary bucket.
            return this.YearBefore.GetHashCode();
        }
    }
}
