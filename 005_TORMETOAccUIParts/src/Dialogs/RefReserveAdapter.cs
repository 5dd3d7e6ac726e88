/*
 * Supplies a reference-list dialog with the data it needs to show reserved journal vouchers. There
 * are four columns (next run date, code, name, reservation type) and rows are grouped by how soon
 * they next run. The constructor reads the calendar mode and the accounting-period end date from
 * the company once, together with the collation type. ColumnText uses the calendar mode to format
 * dates, and GetGroupIndex uses the end date to send rows past the period into the last group.
 * GetGroups and GetGroupIndex must agree, because each index returned is a position in the array
 * GetGroups builds.
 */
using System;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 予約伝票参照で使うアダプタクラス
    /// </summary>
    internal class RefReserveAdapter : IRefEntityAdapter<BEReserve>, IRefEntityAdapterGroup<BEReserve>
    {
        /// <summary>
        /// Used for the Code and Name string comparisons in Compare.
        /// </summary>
        private DatabaseCollationType m_CollationType;
        /// <summary>
        /// Decides whether dates are formatted as Western years or as era years.
        /// </summary>
        private KoyomiMode m_KoyomiMode;
        /// <summary>
        /// The period end date; a scheduled date after it sends the row to the last group.
        /// </summary>
        private IntDate m_EndDate;

        /// <summary>
        /// Reads KoyomiMode and EndDate from comp here, so later formatting and grouping use these
        /// stored values.
        /// </summary>
        public RefReserveAdapter( BEComp comp, DatabaseCollationType collationType )
        {
            m_KoyomiMode = comp.KoyomiMode;
            m_CollationType = collationType;
            m_EndDate = comp.EndDate;
        }

        #region IRefEntityAdapter メンバ

        public string SectionName
        {
            get { return "Ref_Reserve"; }
        }

        public string Text
        {
            get { return "予約伝票"; }
        }

        public bool IsExMode { get; set; }

        public RefColumn[] Columns
        {
            get
            {
                // The Enum column shows ReserveJournalType as text; the IME is enabled only for
                // the name column.
                return new RefColumn[] {
                    new RefColumn{ Type=RefColumnType.Date, Text="次回実行日", Width=-2, ImeMode=ImeMode.Off },
                    new RefColumn{ Type=RefColumnType.Code, Text="コード", Width=-2, ImeMode=ImeMode.Off },
                    new RefColumn{ Type=RefColumnType.Name, Text="予約伝票名", Width=-2, ImeMode=ImeMode.Hiragana },
                    new RefColumn{ Type=RefColumnType.Enum, Text="予約種別", Width=-2, ImeMode=ImeMode.Off },
                };
            }
        }

        public string ColumnText( RefColumn col, BEReserve entity )
        {
            switch ( col.Type )
            {
                case RefColumnType.Date:
                    // A row with no scheduled date shows "なし" instead of a formatted date.
                    if ( entity.ScheduledDate == IntDate.Empty ) return "なし";
                    // In Seireki mode the year has four digits; any other mode uses the era (%g)
                    // and a two-digit year. Month and day are padded to width 2 in both.
                    return m_KoyomiMode == KoyomiMode.Seireki 
                        ? entity.ScheduledDate.ToSeirekiString( "{0:yyyy}年{0,2:%M}月{0,2:%d}日" )
                        : entity.ScheduledDate.ToWarekiString( "{0:%g}{0,2:%y}年{0,2:%M}月{0,2:%d}日" );

                case RefColumnType.Code:
                    return entity.Code;

                case RefColumnType.Name:
                    return entity.Name;

                case RefColumnType.Enum:
                    // Only Monthly, Weekly, Daily and Once have labels; any other type falls
                    // through to the throw below.
                    switch ( entity.Type )
                    {
                        case ReserveJournalType.Monthly:
                            return "毎月予約";

                        case ReserveJournalType.Weekly:
                            return "毎週予約";

                        case ReserveJournalType.Daily:
                            return "毎日予約";

                        case ReserveJournalType.Once:
                            return "一回予約";
                    }
                    throw new TormetoException();

                default:
                    throw new TormetoException();
            }
        }

        /// <summary>
        /// Each column case compares its own field first. It then compares the remaining fields and
        /// ends with Id. The reservation type is compared as the difference of its enum values.
        /// </summary>
        public int Compare( RefColumn col, BEReserve x, BEReserve y )
        {
            int c = 0;

            switch ( col.Type )
            {
                // Example: sorting by next run date, two rows due on the same day are ordered by
                // Code, then Name, then type, then Id.
                case RefColumnType.Date:
                    c = IntDate.Compare( x.ScheduledDate, y.ScheduledDate );
                    if ( c == 0 ) c = StringTool.Compare( x.Code, y.Code, this.m_CollationType );
                    if ( c == 0 ) c = StringTool.Compare( x.Name, y.Name, this.m_CollationType );
                    if ( c == 0 ) c = x.Type - y.Type;
                    if ( c == 0 ) c = x.Id - y.Id;
                    break;

                case RefColumnType.Code:
                    c = StringTool.Compare( x.Code, y.Code, this.m_CollationType );
                    if ( c == 0 ) c = IntDate.Compare( x.ScheduledDate, y.ScheduledDate );
                    if ( c == 0 ) c = StringTool.Compare( x.Name, y.Name, this.m_CollationType );
                    if ( c == 0 ) c = x.Type - y.Type;
                    if ( c == 0 ) c = x.Id - y.Id;
                    break;

                case RefColumnType.Name:
                    c = StringTool.Compare( x.Name, y.Name, this.m_CollationType );
                    if ( c == 0 ) c = IntDate.Compare( x.ScheduledDate, y.ScheduledDate );
                    if ( c == 0 ) c = StringTool.Compare( x.Code, y.Code, this.m_CollationType );
                    if ( c == 0 ) c = x.Type - y.Type;
                    if ( c == 0 ) c = x.Id - y.Id;
                    break;

                // Sorting by type keeps each reservation kind together, ordered inside it by date
                // and then by code.
                case RefColumnType.Enum:
                    c = x.Type - y.Type;
                    if ( c == 0 ) c = IntDate.Compare( x.ScheduledDate, y.ScheduledDate );
                    if ( c == 0 ) c = StringTool.Compare( x.Code, y.Code, this.m_CollationType );
                    if ( c == 0 ) c = StringTool.Compare( x.Name, y.Name, this.m_CollationType );
                    if ( c == 0 ) c = x.Id - y.Id;
                    break;
            }

            return c;
        }

        /// <summary>
        /// Identity is the Id alone.
        /// </summary>
        public bool EqualsByKey( BEReserve x, BEReserve y )
        {
            return x.Id == y.Id;
        }

        public bool GetDisplayMode( BEReserve entity )
        {
            return true;
        }

        #endregion

        #region IRefEntityAdapterGroup メンバー

        /// <summary>
        /// Ignores col and returns a new array on each call. The order must match GetGroupIndex:
        /// index 0 is up to today, 1 to 7 are that many days ahead, 8 is eight or more days ahead
        /// and 9 is after the accounting period.
        /// </summary>
        public ListViewGroup[] GetGroups( RefColumn col )
        {
            ListViewGroup[] group = {
                new ListViewGroup{ Header = "本日まで" },
                new ListViewGroup{ Header = "1日後" },
                new ListViewGroup{ Header = "2日後" },
                new ListViewGroup{ Header = "3日後" },
                new ListViewGroup{ Header = "4日後" },
                new ListViewGroup{ Header = "5日後" },
                new ListViewGroup{ Header = "6日後" },
                new ListViewGroup{ Header = "7日後" },
                new ListViewGroup{ Header = "8日後以降" },
                new ListViewGroup{ Header = "会計期間終了後" },
            };

            return group;
        }

        /// <summary>
        /// Example: with today the 10th and a scheduled date of the 13th within the period, the
        /// difference is 3 days, giving index 3 ("3日後"). A date of the 25th gives 15 and so index
        /// 8, and yesterday gives -1 and so index 0.
        /// </summary>
        public int GetGroupIndex( RefColumn col, BEReserve entity )
        {
            // A row without a scheduled date goes into the first group, the same group as rows
            // already due.
            if ( entity.ScheduledDate == IntDate.Empty ) return 0;
            // Checked before the day count, so a date past the period end goes to group 9 however
            // near it is. A date equal to the end date compares as 0 and stays in the day-based
            // groups.
            if ( m_EndDate.CompareTo( entity.ScheduledDate ) < 0 ) return 9;

            int index = -1;
            // Builds a midnight DateTime from the IntDate so that subtracting DateTime.Today gives
            // whole days.
            DateTime scheduledDate = new DateTime( entity.ScheduledDate.Year, entity.ScheduledDate.Month, entity.ScheduledDate.Day );
            TimeSpan day = scheduledDate - DateTime.Today;
            int subday = day.Days;
            if ( subday <= 0 )
            {
                index = 0;
            }
            else if ( 1 <= subday && subday <= 7 )
            {
                index = subday;
            }
            else
            {
                index = 8;
            }

            return index;
        }

        #endregion
    }
}
