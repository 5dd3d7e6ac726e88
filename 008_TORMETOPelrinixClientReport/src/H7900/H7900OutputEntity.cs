/*
 * Turns one report record into objects the layout can print. The constructor copies a BEH7900CL
 * into the new entity through CopyTo. The entity then exposes bookmark values and tax totals as
 * fixed-width strings: angle brackets mark Soto amounts and parentheses mark Uchi amounts. RowType
 * and AnyRowTypes are set by the report document, which copies an entity once per follow-on row
 * type. The derived KessaiInfo type also holds one settlement entry, so each entry in
 * UriageKessaiInfoList can be printed as its own fee row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H7900 {

    public class H7900OutputEntity : BEH7900CL, TORMETO.Pelrinix.Common.IPelrinixBookMarkOutputEntity, TORMETO.Pelrinix.Common.IPelrinixOutputEntity {

        /// <summary>
        /// Each instance starts with its own empty list. The document clears and refills it through
        /// AnyRowTypes for every record it lays out.
        /// </summary>
        private readonly List<string> m_AnyRowTypes = new List<string>();

        /// <summary>
        /// Only the values copied by CopyTo are carried over; target itself is not stored, so later
        /// changes to it do not reach this entity.
        /// </summary>
        public H7900OutputEntity(BEH7900CL target) {
            target.CopyTo(this);
        }

#region 出力項目
        public string BookMarkCode {
            get { return Key1Code; }
        }

        public string BookMarkMei1 {
            get { return Key1Mei; }
        }

        public string BookMarkMei2 {
            // There is no second name line for bookmarks, so callers that pass it to the code
            // formatter always get an empty string.
            get { return string.Empty; }
        }

        public string ZeiGokei1 {
            get {
                // When both Soto and Uchi fee types occur, ZeiGokeiZeiType returns Soto, so this
                // row shows the Soto total and ZeiGokei2 shows the Uchi total. For example, 12345
                // prints as "<" plus 8 spaces, "12,345" and ">", because the number is
                // right-aligned in 14 characters.
                switch (this.ZeiGokeiZeiType()) {
                case BEH7900KessaiInfo.ZeiType.Soto:
                    return "<" + string.Format("{0,14:#,0}", this.UriageKessaiSotoZeiGokei) + ">";
                case BEH7900KessaiInfo.ZeiType.Uchi:
                    return "(" + string.Format("{0,14:#,0}", this.UriageKessaiUchiZeiGokei) + ")";
                default:
                    return string.Empty;
                }
            }
        }

        public string ZeiGokei2 {
            get {
                // Always the Uchi total in parentheses. The document only adds the Gokei2 row that
                // uses it when RowGokeiCount returns 2.
                return "(" + string.Format("{0,14:#,0}", this.UriageKessaiUchiZeiGokei) + ")";
            }
        }

        public int RowGokeiCount() {
            // Counts distinct fee tax types, leaving out NoZei. For example, Soto, Soto, NoZei,
            // Uchi gives 2, and an empty list gives 0.
            return this.UriageKessaiInfoList.Select(kessai => kessai.FeeZeiType)
                .Distinct()
                .Count(zeiType => zeiType != BEH7900KessaiInfo.ZeiType.NoZei);
        }

        private BEH7900KessaiInfo.ZeiType ZeiGokeiZeiType()
        {
            // The query is deferred, so Count and First each run it again over
            // UriageKessaiInfoList.
            var gokeis = this.UriageKessaiInfoList.Select(zeiType => zeiType.FeeZeiType)
                .Distinct().Where(zeiType => zeiType != BEH7900KessaiInfo.ZeiType.NoZei);

            // One distinct type is returned as it is. Two types return Soto, so the Uchi total
            // appears only through ZeiGokei2. Any other count, including zero, gives NoZei, so
            // ZeiGokei1 is empty.
            switch (gokeis.Count()) {
                case 1:
                    return gokeis.First();
                case 2:
                    return BEH7900KessaiInfo.ZeiType.Soto;
                default:
                    return BEH7900KessaiInfo.ZeiType.NoZei;
            }
        }

#endregion
        // 現在の行のタイプ
        public string RowType { get; set; }

        // 行タイプの一覧
        internal List<string> AnyRowTypes {
            get { return this.m_AnyRowTypes; }
        }

    }

    /// <summary>
    /// An entity for one settlement entry, used for the KessaiFee rows. It shares the parent
    /// record's copied data and adds that entry's fee values.
    /// </summary>
    public class H7900OutputEntityKessaiInfo : H7900OutputEntity {

        private BEH7900KessaiInfo m_KessaiInfo;
        public H7900OutputEntityKessaiInfo(BEH7900CL target, BEH7900KessaiInfo kessaiInfo) : base(target) {
            this.m_KessaiInfo = kessaiInfo;
        }

        public string FeeCaption
        {
            get {
                switch (this.m_KessaiInfo.FeeZeiType) {
                    case BEH7900KessaiInfo.ZeiType.NoZei :
                        return "非課税";
                    case BEH7900KessaiInfo.ZeiType.Soto:
                        // The rate is formatted with one decimal place: 8 gives "8.0%税抜" and 10
                        // gives "10.0%税込".
                        return this.m_KessaiInfo.FeeZeiRitsu.ToString("#0.0") + "%税抜";
                    case BEH7900KessaiInfo.ZeiType.Uchi:
                        return this.m_KessaiInfo.FeeZeiRitsu.ToString("#0.0") + "%税込";
                    default:
                        return string.Empty;
                }
            }
        }

        public decimal Fee
        {
            get { return this.m_KessaiInfo.Fee; }
        }

        public string Zeigaku
        {
            get {
                // Follows the same bracket rule as ZeiGokei1, but for this entry only. Non-taxable
                // entries and unknown types print nothing.
                switch (this.m_KessaiInfo.FeeZeiType) {
                    case BEH7900KessaiInfo.ZeiType.NoZei:
                        return string.Empty;
                    case BEH7900KessaiInfo.ZeiType.Soto:
                        return "<" + string.Format("{0,14:#,0}", this.m_KessaiInfo.FeeSotoZeigaku) + ">";
                    case BEH7900KessaiInfo.ZeiType.Uchi:
                        return "(" + string.Format("{0,14:#,0}", this.m_KessaiInfo.FeeUchiZeigaku) + ")";
                    default:
                        return string.Empty;
                }
            }
        }
    }
}
