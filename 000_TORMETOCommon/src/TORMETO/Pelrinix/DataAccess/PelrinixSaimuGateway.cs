/*
 * Declares the debt table gateway. Its query sums signed amounts per supplier for one account up
 * to a cutoff date and joins the supplier master for names and addresses.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    /// <summary>
    /// 債務明細（買掛金・未払金の発生と支払。PelrinixSaimu）のゲートウェイです。
    /// 金額は発生を正、支払を負で持ちます。
    /// </summary>
    public class PelrinixSaimuGateway : TableGateway
    {
        private static readonly string[] s_Columns = new string[] {
            "DenpyoNo", "Gyo", "DenpyoDate", "ShiresakiCode", "Kamoku", "Kingaku" };

        private static readonly string[] s_Keys = new string[] { "DenpyoNo", "Gyo" };

        protected override string Table { get { return "PelrinixSaimu"; } }

        protected override string[] Columns { get { return s_Columns; } }

        protected override string[] Keys { get { return s_Keys; } }

        /// <summary>
        /// 締切日までの残高を支払先ごとに読みます。残高が 0 の支払先は除き、残高の多い順（同じならコード順）です
        /// （列：支払先コード、残高、支払先名１、支払先名２、住所１、住所２）。
        /// </summary>
        /// <param name="kamoku">科目（0 買掛金、1 未払金）</param>
        /// <param name="dateTo">締切日（yyyyMMdd）</param>
        public virtual IDataReader SelectZandakaByShiresaki(short kamoku, int dateTo)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            prms.Add(DatabaseFactory.CreateParameter("@Kamoku", DbType.Int16, kamoku));
            prms.Add(DatabaseFactory.CreateParameter("@DateTo", DbType.Int32, dateTo));
            StringBuilder query = new StringBuilder();
            query.Append("SELECT z.ShiresakiCode, SUM(z.Kingaku) AS Zandaka, m.ShiresakiMei1, m.ShiresakiMei2, m.Jyusyo1, m.Jyusyo2");
            query.Append(" FROM " + base.TableForArea + " z");
            // The supplier table name comes from PelrinixShiresakiGateway. LEFT JOIN keeps a
            // supplier missing from the master, with null names.
            query.Append(" LEFT JOIN " + PelrinixShiresakiGateway.TableNameShiresaki + " m ON m.ShiresakiCode = z.ShiresakiCode");
            // Only rows of the given account up to the cutoff date enter the sum. No lower bound
            // is applied, so the balance covers all earlier history.
            query.Append(" WHERE z.Kamoku = @Kamoku AND z.DenpyoDate <= @DateTo");
            query.Append(" GROUP BY z.ShiresakiCode, m.ShiresakiMei1, m.ShiresakiMei2, m.Jyusyo1, m.Jyusyo2");
            // Because amounts are signed, the sum is the balance: 50000 incurred and 30000 paid
            // (stored as -30000) give 20000. Zero balances are dropped; negative ones stay and
            // sort last under DESC.
            query.Append(" HAVING SUM(z.Kingaku) <> 0");
            query.Append(" ORDER BY Zandaka DESC, z.ShiresakiCode");
            return base.ExecuteReader(query, prms);
        }
    }
}
