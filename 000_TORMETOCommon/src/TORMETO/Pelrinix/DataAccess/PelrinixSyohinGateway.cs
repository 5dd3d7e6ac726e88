/*
 * Main part of the product gateway. It maps PelrinixSyohin and reads the products that have had no
 * sale since a given day.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    /// <summary>
    /// 商品マスター（PelrinixSyohin）のゲートウェイです。
    /// </summary>
    public partial class PelrinixSyohinGateway : TableGateway
    {
        private static readonly string[] s_Columns = new string[] {
            "SyohinCode", "SyohinMei", "SyohinMei2", "KikakuKataban", "Color", "Size", "MasterKubun", "Irisu", "IrisuKeta",
            "SyohinKubun1", "SyohinKubun2", "SyohinKubun3", "SyohinKubun4", "SyohinKubun5", "SyuShiresaki" };

        private static readonly string[] s_Keys = new string[] { "SyohinCode" };

        protected override string Table { get { return "PelrinixSyohin"; } }

        protected override string[] Columns { get { return s_Columns; } }

        protected override string[] Keys { get { return s_Keys; } }

        /// <summary>
        /// 売上日が指定日以降の売上（PelrinixUriage）がない商品を、商品コード順に読みます（列は Columns の順）。
        /// </summary>
        /// <param name="uriageDate">売上日（yyyyMMdd）</param>
        public virtual IDataReader SelectWithoutUriageSince(int uriageDate)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            prms.Add(DatabaseFactory.CreateParameter("@UriageDate", DbType.Int32, uriageDate));
            StringBuilder query = new StringBuilder();
            // The reader's column order follows s_Columns.
            query.Append("SELECT " + string.Join(", ", s_Columns) + " FROM " + base.TableForArea + " t");
            // NOT EXISTS keeps products with no sale on or after the day, including products never
            // sold. A product last sold the day before is kept; a product sold on the day itself
            // is not.
            query.Append(" WHERE NOT EXISTS (SELECT 1 FROM PelrinixUriage u WHERE u.SyohinCode = t.SyohinCode AND u.UriageDate >= @UriageDate)");
            query.Append(" ORDER BY SyohinCode");
            return base.ExecuteReader(query, prms);
        }
    }
}
