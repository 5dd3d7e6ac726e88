/*
 * Declares the gateway for payment settlement records, one per supplier and settlement period end.
 * Its query lists them by scheduled payment date together with supplier names.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    /// <summary>
    /// 支払の精算実績（支払先ごと、精算期間ごと。PelrinixShiharaiSeisan）のゲートウェイです。
    /// </summary>
    public class PelrinixShiharaiSeisanGateway : TableGateway
    {
        private static readonly string[] s_Columns = new string[] {
            "ShiresakiCode", "SeisanKikanTo", "ShiharaiYoteibi", "KurikoshiZandaka", "ShimekiriKikanShire", "ShiharaiKingaku" };

        /// <summary>
        /// One record per supplier and settlement period end.
        /// </summary>
        private static readonly string[] s_Keys = new string[] { "ShiresakiCode", "SeisanKikanTo" };

        protected override string Table { get { return "PelrinixShiharaiSeisan"; } }

        protected override string[] Columns { get { return s_Columns; } }

        protected override string[] Keys { get { return s_Keys; } }

        /// <summary>
        /// 支払予定日が期間内の精算実績を、支払予定日・支払先コード・精算期間の順に読みます
        /// （列：支払先コード、精算期間の終わり、支払予定日、繰越残高、締切期間の仕入、支払金額、支払先名１、支払先名２）。
        /// </summary>
        /// <param name="dateFrom">支払予定日の開始（yyyyMMdd。0 なら指定なし）</param>
        /// <param name="dateTo">支払予定日の終了（yyyyMMdd。0 なら指定なし）</param>
        public virtual IDataReader SelectByYoteibi(int dateFrom, int dateTo)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            StringBuilder query = new StringBuilder();
            query.Append("SELECT s.ShiresakiCode, s.SeisanKikanTo, s.ShiharaiYoteibi, s.KurikoshiZandaka, s.ShimekiriKikanShire, s.ShiharaiKingaku,");
            query.Append(" m.ShiresakiMei1, m.ShiresakiMei2");
            query.Append(" FROM " + base.TableForArea + " s");
            // The supplier table name comes from PelrinixShiresakiGateway. LEFT JOIN keeps a
            // record whose supplier is missing from the master, with null names.
            query.Append(" LEFT JOIN " + PelrinixShiresakiGateway.TableNameShiresaki + " m ON m.ShiresakiCode = s.ShiresakiCode");
            // WHERE 1 = 1 lets each optional bound begin with AND, whether or not the other bound
            // was added.
            query.Append(" WHERE 1 = 1");
            if (dateFrom != 0)
            {
                // A bound of 0 adds neither a parameter nor a condition, so with both at 0 every
                // record is read.
                prms.Add(DatabaseFactory.CreateParameter("@DateFrom", DbType.Int32, dateFrom));
                query.Append(" AND s.ShiharaiYoteibi >= @DateFrom");
            }
            if (dateTo != 0)
            {
                prms.Add(DatabaseFactory.CreateParameter("@DateTo", DbType.Int32, dateTo));
                query.Append(" AND s.ShiharaiYoteibi <= @DateTo");
            }
            // Orders by scheduled date first; supplier and period end give a fixed order to
            // records due on the same day.
            query.Append(" ORDER BY s.ShiharaiYoteibi, s.ShiresakiCode, s.SeisanKikanTo");
            return base.ExecuteReader(query, prms);
        }
    }
}
