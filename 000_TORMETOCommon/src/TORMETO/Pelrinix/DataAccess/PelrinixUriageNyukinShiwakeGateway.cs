/*
 * Serves two journal tables with one gateway class. The private constructor takes a table name and
 * a column list, and the factories Uriage and Nyukin are the only way to build an instance, each
 * fixing its own table and columns. The Table, Columns and Keys overrides hand these values to the
 * TableGateway base. SelectByHizuke turns the same column list into its SELECT, so the reader's
 * column order always follows the factory's array.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    /// <summary>
    /// 売上と入金の仕訳のゲートウェイです。テーブルと列は仕訳ごとに名前の定数で渡します（Uriage・Nyukin）。
    /// </summary>
    public partial class PelrinixUriageNyukinShiwakeGateway : TableGateway
    {
        /// <summary>
        /// Both tables share the single key ShiwakeId.
        /// </summary>
        private static readonly string[] s_Keys = new string[] { "ShiwakeId" };

        private readonly string m_Table;
        private readonly string[] m_Columns;

        /// <summary>
        /// Private, so every instance comes from Uriage or Nyukin with a matching table and column
        /// set.
        /// </summary>
        private PelrinixUriageNyukinShiwakeGateway(string table, string[] columns)
        {
            this.m_Table = table;
            this.m_Columns = columns;
        }

        protected override string Table { get { return this.m_Table; } }

        protected override string[] Columns { get { return this.m_Columns; } }

        protected override string[] Keys { get { return s_Keys; } }

        /// <summary>
        /// 売上の仕訳（PelrinixUriageShiwake：担当部門・主担当部門、相手 0 売掛金・1 現金・2 カード・3 その他・4 決済サービス、
        /// 税 0 外税・1 内税・2 非課税、決済サービスの手数料とその税 0 外税・1 内税・2 非課税）
        /// </summary>
        public static PelrinixUriageNyukinShiwakeGateway Uriage()
        {
            // Each call builds a new column array, so two instances never share one.
            return new PelrinixUriageNyukinShiwakeGateway("PelrinixUriageShiwake", new[] {
                "ShiwakeId", "Hizuke", "BumonCode", "SyuBumonCode", "AiteKubun", "ZeiKubun", "ZeiRitsu", "Kingaku", "Zeigaku", "Choseigaku",
                "SyohizeiChoseigaku", "Fee", "FeeZeiKubun", "FeeZeiRitsu", "FeeZeigaku" });
        }

        /// <summary>
        /// 入金の仕訳（PelrinixNyukinShiwake：担当部門・主担当部門、科目 0 売掛金・1 仮受金・2 前受金、種別 1 現金・2 小切手・3 振込・4 手形・
        /// 5 相殺・6 値引・7 その他・8 電子記録債権・9 仮受金からの振替・10 前受金からの充当）
        /// </summary>
        public static PelrinixUriageNyukinShiwakeGateway Nyukin()
        {
            return new PelrinixUriageNyukinShiwakeGateway("PelrinixNyukinShiwake", new[] {
                "ShiwakeId", "Hizuke", "BumonCode", "SyuBumonCode", "Kamoku", "Syubetsu", "Kingaku" });
        }

        /// <summary>日付が範囲内の仕訳を、日付の順に読みます（列は Columns の順）。</summary>
        public virtual IDataReader SelectByHizuke(int from, int to)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            prms.Add(DatabaseFactory.CreateParameter("@From", DbType.Int32, from));
            prms.Add(DatabaseFactory.CreateParameter("@To", DbType.Int32, to));
            StringBuilder query = new StringBuilder();
            // For Nyukin this yields "SELECT ShiwakeId, Hizuke, BumonCode, SyuBumonCode, Kamoku,
            // Syubetsu, Kingaku FROM" followed by the table name from TableForArea.
            query.Append("SELECT " + string.Join(", ", this.m_Columns) + " FROM " + base.TableForArea);
            // The date range includes both ends, and ShiwakeId orders the entries within one date.
            query.Append(" WHERE Hizuke BETWEEN @From AND @To ORDER BY Hizuke, ShiwakeId");
            return base.ExecuteReader(query, prms);
        }
    }
}
