/*
 * Reads stock transfers between warehouses for a date range and adds the names of both warehouses
 * from the name table. PelrinixEms is joined twice, once for the source warehouse and once for the
 * destination, and both joins are keyed by the warehouse EmsId.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.DataAccess
{
    /// <summary>
    /// 在庫の振替（PelrinixFurikae：倉庫から倉庫への移動。SokoCode が出庫倉庫、AiteSokoCode が入庫倉庫）のゲートウェイです。
    /// </summary>
    public class PelrinixFurikaeGateway : TableGateway
    {
        private static readonly string[] s_Columns = new string[] {
            "DenpyoId", "Gyo", "DenpyoNo", "Furikaebi", "SokoCode", "AiteSokoCode", "SyohinCode", "SyohinMei", "SyohinMei2",
            "KikakuKataban", "Color", "Size", "LotNo", "LotYukoKigen", "Irisu", "IrisuKeta", "Hakosu", "HakosuKeta", "Suryo", "SuryoKeta",
            "Tani", "Tanka", "TankaKeta", "Kingaku", "Biko" };

        private static readonly string[] s_Keys = new string[] { "DenpyoId", "Gyo" };

        protected override string Table { get { return "PelrinixFurikae"; } }

        protected override string[] Columns { get { return s_Columns; } }

        protected override string[] Keys { get { return s_Keys; } }

        /// <summary>
        /// 振替日が範囲に入る振替を振替日・伝票番号・行の順に読みます（列は Columns の順、最後に出庫倉庫名と入庫倉庫名）。
        /// </summary>
        public virtual IDataReader SelectWithSokoMei(int furikaebiFrom, int furikaebiTo)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            // One parameter serves both joins and picks the warehouse entries out of PelrinixEms.
            prms.Add(DatabaseFactory.CreateParameter("@EmsId", DbType.Int16, (short)EmsId.Soko));
            prms.Add(DatabaseFactory.CreateParameter("@From", DbType.Int32, furikaebiFrom));
            prms.Add(DatabaseFactory.CreateParameter("@To", DbType.Int32, furikaebiTo));
            StringBuilder query = new StringBuilder();
            // Joining with ", f." prefixes every column, giving f.DenpyoId, f.Gyo and so on; the
            // two names follow the 25 columns at positions 25 and 26.
            query.Append("SELECT f." + string.Join(", f.", s_Columns) + ", e.Name, a.Name FROM " + base.TableForArea + " f");
            // The EmsId test sits in ON, not in WHERE, so transfers with an unnamed warehouse
            // still appear, with a NULL name.
            query.Append(" LEFT JOIN PelrinixEms e ON e.EmsId = @EmsId AND e.Kbn = f.SokoCode");
            query.Append(" LEFT JOIN PelrinixEms a ON a.EmsId = @EmsId AND a.Kbn = f.AiteSokoCode");
            // Both bounds are always applied. Unlike the AddRange helpers, this code does not
            // treat 0 as open, so a furikaebiTo of 0 returns only dates of 0 or less.
            query.Append(" WHERE f.Furikaebi >= @From AND f.Furikaebi <= @To");
            query.Append(" ORDER BY f.Furikaebi, f.DenpyoNo, f.Gyo");
            return base.ExecuteReader(query, prms);
        }
    }
}
