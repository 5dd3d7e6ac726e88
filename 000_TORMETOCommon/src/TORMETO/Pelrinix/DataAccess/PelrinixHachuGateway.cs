/*
 * Gateway for purchase order lines, keyed by HachuId and Gyo. SelectForList filters by order date
 * and due date through AddRange, which the order-form query in the other part of this partial
 * class also uses.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    /// <summary>
    /// 発注伝票の明細（伝票ごと、行ごと。PelrinixHachu）のゲートウェイです。
    /// </summary>
    public partial class PelrinixHachuGateway : TableGateway
    {
        private static readonly string[] s_Columns = new string[] {
            "HachuId", "Gyo", "HachuNo", "Hachubi", "Noki", "ShiresakiCode", "SyohinCode", "SyohinMei", "SyohinMei2", "KikakuKataban",
            "Color", "Size", "MasterKubun", "Hachusu", "Nyukasu", "SuryoKeta", "Tanka", "Kingaku", "Zeigaku" };

        private static readonly string[] s_Keys = new string[] { "HachuId", "Gyo" };

        protected override string Table { get { return "PelrinixHachu"; } }

        protected override string[] Columns { get { return s_Columns; } }

        protected override string[] Keys { get { return s_Keys; } }

        /// <summary>
        /// 発注日・納期が範囲内の明細を、発注日・発注No・行の順に読みます（列：Columns の順、続けて仕入先名１、仕入先名２）。
        /// </summary>
        /// <param name="dateFrom">発注日の開始（yyyyMMdd。0 なら指定なし）</param>
        /// <param name="dateTo">発注日の終了（yyyyMMdd。0 なら指定なし）</param>
        /// <param name="nokiFrom">納期の開始（yyyyMMdd。0 なら指定なし）</param>
        /// <param name="nokiTo">納期の終了（yyyyMMdd。0 なら指定なし）</param>
        public virtual IDataReader SelectForList(int dateFrom, int dateTo, int nokiFrom, int nokiTo)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            StringBuilder query = new StringBuilder();
            // Joining with ", h." prefixes each column, so the supplier names land at positions 19
            // and 20, after the 19 Columns entries.
            query.Append("SELECT h." + string.Join(", h.", s_Columns) + ", m.ShiresakiMei1, m.ShiresakiMei2");
            query.Append(" FROM " + base.TableForArea + " h");
            query.Append(" LEFT JOIN " + PelrinixShiresakiGateway.TableNameShiresaki + " m ON m.ShiresakiCode = h.ShiresakiCode");
            // This lets every AddRange condition begin with AND.
            query.Append(" WHERE 1 = 1");
            AddRange(query, prms, "Hachubi", dateFrom, dateTo);
            // Both ranges can be set at once, and a line must then satisfy both.
            AddRange(query, prms, "Noki", nokiFrom, nokiTo);
            query.Append(" ORDER BY h.Hachubi, h.HachuNo, h.HachuId, h.Gyo");
            return base.ExecuteReader(query, prms);
        }

        private static void AddRange(StringBuilder query, List<IDbDataParameter> prms, string column, int from, int to)
        {
            if (from != 0)
            {
                prms.Add(DatabaseFactory.CreateParameter("@" + column + "From", DbType.Int32, from));
                query.Append(" AND h." + column + " >= @" + column + "From");
            }
            if (to != 0)
            {
                prms.Add(DatabaseFactory.CreateParameter("@" + column + "To", DbType.Int32, to));
                query.Append(" AND h." + column + " <= @" + column + "To");
            }
        }
    }
}
