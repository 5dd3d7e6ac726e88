/*
 * Reads arrangement rows for the arrangement list. SelectForList starts from WHERE 1 = 1 on the
 * area table, and AddRange appends an AND condition for each nonzero bound of arrangement date,
 * number and material due date. Rows are sorted by product or by material code, then by number and
 * branch.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    /// <summary>
    /// 手配（製品の生産に要る資材の手配と、その発注・入荷。PelrinixTehai）のゲートウェイです。
    /// </summary>
    public class PelrinixTehaiGateway : TableGateway
    {
        private static readonly string[] s_Columns = new string[] {
            "TehaiId", "TehaiNo", "Edaban", "Tehaibi",
            "SeihinCode", "SeihinMei", "TaniSeihin", "SokoCodeSeihin", "NokiSeihin", "Seisakusu", "SuryoKetaSeihin",
            "ShizaiCode", "ShizaiMei", "TaniShizai", "SokoCodeShizai", "NokiShizai", "SuryoKetaShizai", "TankaKeta",
            "Hitsuyosu", "Hikiatesu", "ChumonNo", "Hachusu", "HachuTanka", "Nyukasu" };

        private static readonly string[] s_Keys = new string[] { "TehaiId" };

        protected override string Table { get { return "PelrinixTehai"; } }

        protected override string[] Columns { get { return s_Columns; } }

        protected override string[] Keys { get { return s_Keys; } }

        /// <summary>
        /// 手配日・手配No・資材の納期が範囲内の手配を、製品別（bySeihin）か資材別に、手配No・枝番の順に読みます
        /// （列は Columns のとおり）。範囲の 0 は指定なしです。
        /// </summary>
        public virtual IDataReader SelectForList(int dateFrom, int dateTo, int noFrom, int noTo, int nokiFrom, int nokiTo, bool bySeihin)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            StringBuilder query = new StringBuilder();
            // Columns are unqualified because there is no join.
            query.Append("SELECT " + string.Join(", ", s_Columns) + " FROM " + base.TableForArea + " WHERE 1 = 1");
            AddRange(query, prms, "Tehaibi", dateFrom, dateTo);
            AddRange(query, prms, "TehaiNo", noFrom, noTo);
            // The due-date range always filters on the material's due date, even when bySeihin
            // sorts by product.
            AddRange(query, prms, "NokiShizai", nokiFrom, nokiTo);
            query.Append(bySeihin ? " ORDER BY SeihinCode, TehaiNo, Edaban" : " ORDER BY ShizaiCode, TehaiNo, Edaban");
            return base.ExecuteReader(query, prms);
        }

        private static void AddRange(StringBuilder query, List<IDbDataParameter> prms, string column, int from, int to)
        {
            if (from != 0)
            {
                prms.Add(DatabaseFactory.CreateParameter("@" + column + "From", DbType.Int32, from));
                query.Append(" AND " + column + " >= @" + column + "From");
            }
            if (to != 0)
            {
                prms.Add(DatabaseFactory.CreateParameter("@" + column + "To", DbType.Int32, to));
                query.Append(" AND " + column + " <= @" + column + "To");
            }
        }
    }
}
