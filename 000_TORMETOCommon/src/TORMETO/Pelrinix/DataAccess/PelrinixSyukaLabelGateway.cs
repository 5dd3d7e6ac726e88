/*
 * Reads shipment-label addresses from four sources: sales slips with their detail totals,
 * unshipped order slips, the customer master and the direct-delivery master. SelectUriage and
 * SelectJuchu return the same 27-column layout, so one reader can consume either: seven slip
 * columns, then ten customer address columns, then ten direct-delivery address columns. Conditions
 * are appended with AND. Every helper names its parameter @P plus the current count of the shared
 * list, which keeps the names unique however the helpers are combined.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    /// <summary>
    /// 出荷ラベル（H4500）の宛先を読むゲートウェイです。出荷済の売上伝票（同時入力伝票 PelrinixDoji と明細 PelrinixDojiMeisai）、
    /// 未出荷の受注伝票（PelrinixJuchu）、得意先マスター（PelrinixTokuisaki）、直送先マスター（PelrinixChokusosaki）を読みます。
    /// 伝票の読み出しは、どれも同じ列の順（SlipColumns）で、得意先と直送先の宛名を横に並べて返します。
    /// </summary>
    public class PelrinixSyukaLabelGateway : TableGateway
    {
        private static readonly string[] s_Columns = new string[] { "DojiId", "DenpyoNo", "Uriagebi", "UriageNo", "TokuisakiCode", "ChokusosakiCode" };

        private static readonly string[] s_Keys = new string[] { "DojiId" };

        /// <summary>伝票の読み出しの列（この順）：日付、伝票No、得意先コード、直送先コード、摘要、税抜金額、消費税額、続いて宛名の列</summary>
        public const int SlipColumnCount = 7;

        /// <summary>宛名の列の数（名称１、名称２、住所１、住所２、郵便番号、電話、FAX、先方担当者、敬称、先方担当者の敬称）</summary>
        public const int AtesakiColumnCount = 10;

        /// <summary>得意先の宛名の列（伝票の列の次、この順）</summary>
        internal const string TokuisakiColumns = "t.TokuisakiMei1, t.TokuisakiMei2, t.Jyusyo1, t.Jyusyo2, t.YubinBango, t.TelNo, t.FAXNo, t.SenpoTantosyaMei, t.Keisyo, t.Keisyo2";

        /// <summary>直送先の宛名の列（得意先の宛名の次、この順。直送先には先方担当者の敬称の列がありません）</summary>
        internal const string ChokusosakiColumns = "c.ChokusosakiMei, c.ChokusosakiMei2, c.Jyusyo1, c.Jyusyo2, c.YubinBango, c.TelNo, c.FaxNo, c.SenpoTantosyaMei, c.Keisyo, NULL";

        protected override string Table { get { return "PelrinixDoji"; } }

        protected override string[] Columns { get { return s_Columns; } }

        protected override string[] Keys { get { return s_Keys; } }

        /// <summary>
        /// 売上日・売上 No.・売上の担当部門・入力期間が範囲内（0 と空は指定なし）で入力担当者の（0 は指定なし）、売上のある同時入力伝票を、伝票ごとに売上の金額・消費税を合計して読みます。
        /// </summary>
        /// <param name="dateFrom">売上日（開始。0 なら指定なし）</param>
        /// <param name="dateTo">売上日（終了。0 なら指定なし）</param>
        /// <param name="noFrom">売上 No.（開始。0 なら指定なし）</param>
        /// <param name="noTo">売上 No.（終了。0 なら指定なし）</param>
        /// <param name="bumonFrom">担当部門（開始。空なら指定なし）</param>
        /// <param name="bumonTo">担当部門（終了。空なら指定なし）</param>
        /// <param name="chokuso">1 なら直送先のある伝票だけ、2 なら直送先のない伝票だけ、0 ならすべて</param>
        /// <param name="inputFrom">入力期間（開始。空なら指定なし）</param>
        /// <param name="inputTo">入力期間（終了。空なら指定なし）</param>
        /// <param name="inputUser">入力担当者（0 なら指定なし）</param>
        public virtual IDataReader SelectUriage(int dateFrom, int dateTo, int noFrom, int noTo, string bumonFrom, string bumonTo, int chokuso,
            IntDate inputFrom, IntDate inputTo, int inputUser)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            StringBuilder query = new StringBuilder();
            // These are the seven slip columns in SlipColumnCount order. The two sums are wrapped
            // in COALESCE so a slip with no detail rows reports 0 instead of NULL.
            query.Append("SELECT d.Uriagebi, d.UriageNo, d.TokuisakiCode, d.ChokusosakiCode, d.UriageTekiyoMei,");
            query.Append(" COALESCE(SUM(m.UriageKingaku), 0), COALESCE(SUM(m.UriageZeigaku), 0), " + TokuisakiColumns + ", " + ChokusosakiColumns);
            // Left joins keep slips that have no details or no master row; their address columns
            // come back NULL.
            query.Append(" FROM PelrinixDoji d LEFT JOIN PelrinixDojiMeisai m ON m.DojiId = d.DojiId");
            query.Append(" LEFT JOIN PelrinixTokuisaki t ON t.TokuisakiCode = d.TokuisakiCode");
            query.Append(" LEFT JOIN PelrinixChokusosaki c ON c.ChokusosakiCode = d.ChokusosakiCode");
            // A sales number of 0 excludes the slip, so only slips carrying a sale are read.
            query.Append(" WHERE d.UriageNo <> 0");
            AddRange(query, prms, "d.Uriagebi", dateFrom, dateTo);
            AddRange(query, prms, "d.UriageNo", noFrom, noTo);
            AddRange(query, prms, "d.UriageBumonCode", bumonFrom, bumonTo);
            AddChokuso(query, "d.ChokusosakiCode", chokuso);
            // Input-period and input-user conditions are added by PelrinixNyuryokuFilter, which
            // gets the alias d and the same parameter list, so its parameters go to the same
            // command.
            PelrinixNyuryokuFilter.Append(query, prms, "d", inputFrom, inputTo, inputUser);
            // Every non-aggregated column of the select appears here. The literal NULL that pads
            // the direct-delivery block is stripped with Replace because a constant is not a
            // grouped column. Grouping by d.DojiId keeps two slips apart even when all their other
            // columns are equal.
            query.Append(" GROUP BY d.DojiId, d.Uriagebi, d.UriageNo, d.TokuisakiCode, d.ChokusosakiCode, d.UriageTekiyoMei, "
                + TokuisakiColumns + ", " + ChokusosakiColumns.Replace(", NULL", string.Empty));
            query.Append(" ORDER BY d.UriageNo, d.DojiId");
            return base.ExecuteReader(query, prms);
        }

        /// <summary>
        /// 受注日・受注 No.・部門が範囲内（0 と空は指定なし）で、まだ出荷していない数量（受注数 − 出荷済数）の残る受注伝票を、
        /// 伝票ごとに金額・消費税を合計して読みます（列は SelectUriage と同じ順）。
        /// </summary>
        public virtual IDataReader SelectJuchu(int dateFrom, int dateTo, int noFrom, int noTo, string bumonFrom, string bumonTo, int chokuso)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            StringBuilder query = new StringBuilder();
            // The empty string fills the fifth slip column so that order slips keep the same
            // column positions as SelectUriage.
            query.Append("SELECT j.Juchubi, j.DenpyoNo, j.TokuisakiCode, j.ChokusosakiCode, '',");
            query.Append(" SUM(j.Kingaku), SUM(j.Zeigaku), " + TokuisakiColumns + ", " + ChokusosakiColumns);
            query.Append(" FROM PelrinixJuchu j");
            query.Append(" LEFT JOIN PelrinixTokuisaki t ON t.TokuisakiCode = j.TokuisakiCode");
            query.Append(" LEFT JOIN PelrinixChokusosaki c ON c.ChokusosakiCode = j.ChokusosakiCode");
            query.Append(" WHERE 1 = 1");
            AddRange(query, prms, "j.Juchubi", dateFrom, dateTo);
            AddRange(query, prms, "j.DenpyoNo", noFrom, noTo);
            AddRange(query, prms, "j.BumonCode", bumonFrom, bumonTo);
            AddChokuso(query, "j.ChokusosakiCode", chokuso);
            // Groups the order lines by slip, with the same NULL removal as in SelectUriage.
            query.Append(" GROUP BY j.DenpyoId, j.Juchubi, j.DenpyoNo, j.TokuisakiCode, j.ChokusosakiCode, "
                + TokuisakiColumns + ", " + ChokusosakiColumns.Replace(", NULL", string.Empty));
            // Keeps a slip only while its unshipped quantity, summed over all its lines, is above
            // zero. Lines of 10 ordered / 10 shipped and 5 / 2 give 0 + 3 = 3, so the slip is
            // read. Lines of 10 / 12 and 5 / 3 give -2 + 2 = 0, so the slip is dropped.
            query.Append(" HAVING SUM(j.Suryo - j.SyukaSuryo) > 0");
            query.Append(" ORDER BY j.DenpyoNo, j.DenpyoId");
            return base.ExecuteReader(query, prms);
        }

        /// <summary>
        /// 得意先マスターの宛名を得意先コードの順に読みます（得意先コード、続いて得意先の宛名の列）。
        /// </summary>
        /// <param name="ranges">範囲の条件（列、開始、終了）。開始・終了の空は指定なしです。</param>
        /// <param name="codes">得意先コードの個別の指定（空なら指定なし）</param>
        public virtual IDataReader SelectTokuisaki(IList<string[]> ranges, IList<string> codes)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            StringBuilder query = new StringBuilder();
            query.Append("SELECT t.TokuisakiCode, " + TokuisakiColumns + " FROM PelrinixTokuisaki t WHERE 1 = 1");
            foreach (string[] range in ranges)
            {
                // Each range is column, from, to. The column name goes into the SQL text with the
                // t. prefix, and an empty from or to leaves that side open. Range and code
                // conditions are all joined with AND.
                AddRange(query, prms, "t." + range[0], range[1], range[2]);
            }
            AddIn(query, prms, "t.TokuisakiCode", codes);
            query.Append(" ORDER BY t.TokuisakiCode");
            return base.ExecuteReader(query, prms);
        }

        /// <summary>
        /// 直送先マスターの宛名を直送先コードの順に読みます（直送先コード、続いて直送先の宛名の列）。
        /// </summary>
        /// <param name="codes">直送先コードの個別の指定（空なら全件）</param>
        public virtual IDataReader SelectChokusosaki(IList<string> codes)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            StringBuilder query = new StringBuilder();
            query.Append("SELECT c.ChokusosakiCode, " + ChokusosakiColumns + " FROM PelrinixChokusosaki c WHERE 1 = 1");
            // When codes is null or empty, no IN is added and every direct-delivery row is read.
            AddIn(query, prms, "c.ChokusosakiCode", codes);
            query.Append(" ORDER BY c.ChokusosakiCode");
            return base.ExecuteReader(query, prms);
        }

        private static void AddRange(StringBuilder query, List<IDbDataParameter> prms, string column, int from, int to)
        {
            if (from != 0)
            {
                string name = "@P" + prms.Count;
                query.Append(" AND " + column + " >= " + name);
                prms.Add(DatabaseFactory.CreateParameter(name, DbType.Int32, from));
            }
            if (to != 0)
            {
                string name = "@P" + prms.Count;
                query.Append(" AND " + column + " <= " + name);
                prms.Add(DatabaseFactory.CreateParameter(name, DbType.Int32, to));
            }
        }

        /// <summary>
        /// Works like the int overload but for string bounds; a null or empty bound leaves that end
        /// open.
        /// </summary>
        private static void AddRange(StringBuilder query, List<IDbDataParameter> prms, string column, string from, string to)
        {
            if (!string.IsNullOrEmpty(from))
            {
                string name = "@P" + prms.Count;
                query.Append(" AND " + column + " >= " + name);
                prms.Add(DatabaseFactory.CreateParameter(name, DbType.String, from));
            }
            if (!string.IsNullOrEmpty(to))
            {
                string name = "@P" + prms.Count;
                query.Append(" AND " + column + " <= " + name);
                prms.Add(DatabaseFactory.CreateParameter(name, DbType.String, to));
            }
        }

        private static void AddIn(StringBuilder query, List<IDbDataParameter> prms, string column, IList<string> codes)
        {
            // Null or empty codes add no condition, so the query is not narrowed.
            if (codes == null || codes.Count == 0)
            {
                return;
            }
            List<string> names = new List<string>();
            foreach (string code in codes)
            {
                string name = "@P" + prms.Count;
                names.Add(name);
                prms.Add(DatabaseFactory.CreateParameter(name, DbType.String, code));
            }
            // Each code gets its own parameter. Three codes after two earlier parameters give '
            // AND column IN (@P2, @P3, @P4)'.
            query.Append(" AND " + column + " IN (" + string.Join(", ", names) + ")");
        }

        /// <summary>
        /// chokuso 1 keeps rows whose code is neither NULL nor empty, 2 keeps rows where it is NULL
        /// or empty, and any other value adds no condition.
        /// </summary>
        private static void AddChokuso(StringBuilder query, string column, int chokuso)
        {
            if (chokuso == 1)
            {
                query.Append(" AND " + column + " IS NOT NULL AND " + column + " <> ''");
            }
            else if (chokuso == 2)
            {
                query.Append(" AND (" + column + " IS NULL OR " + column + " = '')");
            }
        }
    }
}
