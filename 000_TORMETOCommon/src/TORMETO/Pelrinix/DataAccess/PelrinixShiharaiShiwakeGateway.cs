/*
 * Declares the payment journal gateway, keyed by entry id, and a query that reads entries within a
 * date range.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    /// <summary>
    /// 支払の仕訳（PelrinixShiharaiShiwake：科目 0 仕入（買掛金）・1 仕入以外（未払金）・2 前払金、種別 1 現金・2 小切手・3 振込・4 手形・
    /// 5 相殺・6 値引・7 その他・8 電子記録債務・9 前払金からの充当）のゲートウェイです。
    /// </summary>
    public class PelrinixShiharaiShiwakeGateway : TableGateway
    {
        private static readonly string[] s_Columns = new string[] { "ShiwakeId", "Hizuke", "Kamoku", "Syubetsu", "Kingaku" };

        private static readonly string[] s_Keys = new string[] { "ShiwakeId" };

        protected override string Table { get { return "PelrinixShiharaiShiwake"; } }

        protected override string[] Columns { get { return s_Columns; } }

        protected override string[] Keys { get { return s_Keys; } }

        /// <summary>日付が範囲内の支払を、科目・日付の順に読みます（列は Columns の順）。</summary>
        public virtual IDataReader SelectByHizuke(int from, int to)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            prms.Add(DatabaseFactory.CreateParameter("@From", DbType.Int32, from));
            prms.Add(DatabaseFactory.CreateParameter("@To", DbType.Int32, to));
            StringBuilder query = new StringBuilder();
            // The SELECT list is s_Columns, so the reader's column positions follow that array.
            // Changing the array changes what callers read at each index.
            query.Append("SELECT " + string.Join(", ", s_Columns) + " FROM " + base.TableForArea);
            // Both bounds are inclusive and required. The id breaks ties, so entries of one
            // account and date come in a fixed order.
            query.Append(" WHERE Hizuke BETWEEN @From AND @To ORDER BY Kamoku, Hizuke, ShiwakeId");
            return base.ExecuteReader(query, prms);
        }
    }
}
