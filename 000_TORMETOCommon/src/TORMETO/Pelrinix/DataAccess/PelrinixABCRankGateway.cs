/*
 * Table gateway for ABC rank conditions, listing each rank with its cumulative share limit.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    /// <summary>
    /// ＡＢＣランクの条件（PelrinixABCRank：ランク、売上累計構成比の上限 %）のゲートウェイです。
    /// </summary>
    public class PelrinixABCRankGateway : TableGateway
    {
        private static readonly string[] s_Columns = new string[] { "Rank", "Jyoken" };

        private static readonly string[] s_Keys = new string[] { "Rank" };

        protected override string Table { get { return "PelrinixABCRank"; } }

        protected override string[] Columns { get { return s_Columns; } }

        protected override string[] Keys { get { return s_Keys; } }

        /// <summary>
        /// ランクの条件を上限の小さい順に読みます。
        /// </summary>
        public virtual IDataReader Select()
        {
            StringBuilder query = base.SelectAllQuery;
            // Rows come back with the smallest limit first, and Rank breaks ties, so callers can
            // step through the ranks in order.
            query.Append(" ORDER BY Jyoken, Rank");
            return base.ExecuteReader(query, new List<IDbDataParameter>());
        }
    }
}
