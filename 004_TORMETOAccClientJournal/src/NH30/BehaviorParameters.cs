/*
 * Holds the string names of grid columns and cells for a monthly money layout. In each lookup
 * list, position 0 is the beginning balance and positions 1 to 12 are January through December, so
 * a list index doubles as a month number. Lookups run both ways, from month to name and from name
 * back to month, and the cell lookup also tells whether a cell holds an amount. Two small value
 * types wrap a year selection for display, and each compares equal by its year field alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.Client.Journal.NH30;

namespace TORMETO.Acc.Client.Journal.NH30
{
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
        /// Month 0 gives the beginning balance column and 12 gives December; any value outside 0 to
        /// 12 makes the list indexer throw ArgumentOutOfRangeException.
        /// </summary>
        public static string GetMonthlyColumnName(int month)
        {
            return s_MonthlyColumnNames[month];
        }

        /// <summary>
        /// Returns -1 for a name not in the list, such as CodeColumn, and 0 for
        /// BeginningBalanceColumn, so a result of 0 is not a calendar month.
        /// </summary>
        public static int GetMonthForColumnName(string columnName)
        {
            return s_MonthlyColumnNames.IndexOf(columnName);
        }

        // ColumnNamesとSet/GetColumnValue はインデックスズレの恐れがあるのでセットで使用する事、
        private static readonly List<string> s_MonthlyColumnNames = new List<string>
        {
            BeginningBalance,
            January,
            February,
            March,
            April,
            May,
            June,
            July,
            August,
            September,
            October,
            November,
            December
        };
    }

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
        /// Follows the same index rule as the column lookup: 3 gives MarchCell, and a month outside
        /// 0 to 12 throws.
        /// </summary>
        public static string GetCellName(int month)
        {
            return s_CellNames[month];
        }

        /// <summary>
        /// Returns -1 for the code, name and dummy cells, and 0 for the beginning balance cell.
        /// </summary>
        public static int GetMonthForCellName(string cellName)
        {
            return s_CellNames.IndexOf(cellName);
        }

        /// <summary>
        /// True only for the thirteen balance and month cells; KmkCodeCell, the other code and name
        /// cells, and DummyCell return false.
        /// </summary>
        public static bool IsEditMoneyCellName(string cellName)
        {
            return s_CellNames.Contains(cellName);
        }

        // CellNames と Set/GetCellCol はインデックスズレの恐れがあるのでセットで使用する事、
        static readonly List<string> s_CellNames = new List<string>()
		{
			BeginningBalance,
            January,
            February,
			March,
			April,
			May,
			June,
			July,
			August,
			September,
			October,
			November,
			December
        };
    }

    // 補助科目内訳入力で入力可能な年度
    internal struct InZanYearInfo
    {
        /// <summary>
        /// This is the only value used for equality and hashing, so two instances holding the same
        /// InZanYear are interchangeable as keys.
        /// </summary>
        public TORMETO.Acc.BusinessEntity.InZanYear InZanYear { get; set; }

        public override string ToString()
        {
            // The display text comes from TermTool for the enum field, looked up through the
            // runtime type of the stored value.
            return TORMETO.Acc.BusinessEntity.TermTool.GetEnumFieldText(this.InZanYear.GetType(), this.InZanYear);
        }

        public override bool Equals(object obj)
        {
            // nullの場合
            if (!(obj is InZanYearInfo))
            {
                // The is-test also fails for null, because a null reference matches no value type,
                // and for any object of another type.
                return false;
            }
            InZanYearInfo i = (InZanYearInfo)obj;
            return this.InZanYear == i.InZanYear;
        }

        public static bool operator ==(InZanYearInfo d1, InZanYearInfo d2)
        {
            return d1.InZanYear == d2.InZanYear;
        }

        public static bool operator !=(InZanYearInfo d1, InZanYearInfo d2)
        {
            return d1.InZanYear != d2.InZanYear;
        }

        public override int GetHashCode()
        {
            return this.InZanYear.GetHashCode();
        }
    }

    // 予算照会で入力可能な年度と期
    struct YearNumberInfo
    {
        public TORMETO.Acc.BusinessEntity.YearBefore YearBefore { get; set; }

        /// <summary>
        /// Shown by ToString but ignored by Equals, ==, != and GetHashCode.
        /// </summary>
        public Int32 CurrentTermNumber { get; set; }

        public override string ToString()
        {
            return TORMETO.Acc.BusinessEntity.YearBeforeEx.ToStringEx(this.YearBefore, this.CurrentTermNumber);
        }

        public override bool Equals(object obj)
        {
            // nullの場合
            if (!(obj is YearNumberInfo))
            {
                return false;
            }
            YearNumberInfo i = (YearNumberInfo)obj;
            // Two values with the same YearBefore but a different CurrentTermNumber compare equal
            // here.
            return this.YearBefore == i.YearBefore;
        }

        public static bool operator ==(YearNumberInfo d1, YearNumberInfo d2)
        {
            return d1.YearBefore == d2.YearBefore;
        }

        public static bool operator !=(YearNumberInfo d1, YearNumberInfo d2)
        {
            return d1.YearBefore != d2.YearBefore;
        }

        public override int GetHashCode()
        {
            // The hash uses YearBefore alone, which keeps it consistent with Equals.
            return this.YearBefore.GetHashCode();
        }
    }
}
