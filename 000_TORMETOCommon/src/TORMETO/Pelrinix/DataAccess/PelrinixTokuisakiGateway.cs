/*
 * Declares the main part of the customer-master gateway: the table, columns and key given to the
 * TableGateway base. It also adds a read of customers with no recent sales.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    /// <summary>
    /// 得意先マスター（PelrinixTokuisaki）のゲートウェイです。
    /// </summary>
    public partial class PelrinixTokuisakiGateway : TableGateway
    {
        private static readonly string[] s_Columns = new string[] {
            "TokuisakiCode", "TokuisakiMei1", "TokuisakiMei2", "Jyusyo1", "Jyusyo2", "YubinBango", "TelNo", "FAXNo",
            "SeikyusakiCode", "TokuisakiKubun1", "TokuisakiKubun2", "TokuisakiKubun3", "TokuisakiKubun4", "TokuisakiKubun5" };

        private static readonly string[] s_Keys = new string[] { "TokuisakiCode" };

        protected override string Table { get { return "PelrinixTokuisaki"; } }

        protected override string[] Columns { get { return s_Columns; } }

        protected override string[] Keys { get { return s_Keys; } }

        /// <summary>
        /// 売上日が指定日以降の売上（PelrinixUriage）がない得意先を、得意先コード順に読みます（列は Columns の順）。
        /// </summary>
        /// <param name="uriageDate">売上日（yyyyMMdd）</param>
        public virtual IDataReader SelectWithoutUriageSince(int uriageDate)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            prms.Add(DatabaseFactory.CreateParameter("@UriageDate", DbType.Int32, uriageDate));
            StringBuilder query = new StringBuilder();
            // The alias t is needed by the correlated subquery in the WHERE clause.
            query.Append("SELECT " + string.Join(", ", s_Columns) + " FROM " + base.TableForArea + " t");
            // NOT EXISTS drops a customer as soon as any of their sales is dated on or after the
            // given day. Customers with no sales at all are always read.
            query.Append(" WHERE NOT EXISTS (SELECT 1 FROM PelrinixUriage u WHERE u.TokuisakiCode = t.TokuisakiCode AND u.UriageDate >= @UriageDate)");
            query.Append(" ORDER BY TokuisakiCode");
            return base.ExecuteReader(query, prms);
        }
    }
}
