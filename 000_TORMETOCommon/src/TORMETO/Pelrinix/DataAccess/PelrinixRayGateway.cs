using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    /// <summary>
    /// 自由様式（フォーマット）の登録（PelrinixRay）のゲートウェイです。
    /// </summary>
    public class PelrinixRayGateway : TableGateway
    {
        private static readonly string[] s_Columns = new string[] { "ray_id", "ray_flid", "ray_name" };

        private static readonly string[] s_Keys = new string[] { "ray_id" };

        protected override string Table { get { return "PelrinixRay"; } }

        protected override string[] Columns { get { return s_Columns; } }

        protected override string[] Keys { get { return s_Keys; } }

        /// <summary>フォーマットを読みます（列は s_Columns の順）。種類は equal のときだけ比べます。</summary>
        /// <param name="flid">フォーマットの種類</param>
        /// <param name="equal">種類で絞るなら true</param>
        /// <param name="orderById">番号の順なら true（でなければ種類・番号の順）</param>
        /// <param name="descending">降順なら true</param>
        public virtual IDataReader Select(short flid, bool equal, bool orderById, bool descending)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            StringBuilder query = base.SelectAllQuery;
            if (equal)
            {
                prms.Add(DatabaseFactory.CreateParameter("@Flid", DbType.Int16, flid));
                query.Append(" WHERE ray_flid = @Flid");
            }
            string direction = descending ? " DESC" : " ASC";
            query.Append(orderById ? " ORDER BY ray_id" + direction : " ORDER BY ray_flid" + direction + ", ray_id" + direction);
            return base.ExecuteReader(query, prms);
        }
    }
}
