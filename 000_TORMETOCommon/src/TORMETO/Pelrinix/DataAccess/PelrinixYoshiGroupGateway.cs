/*
 * Reads the margin group rows of one type from PelrinixYoshiGroup. It extends the base class's
 * select-all query with a type filter and an ordering on the group code.
 */
using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    /// <summary>
    /// 帳票設定マスターの余白グループ（PelrinixYoshiGroup：シリーズ余白の様式の組）のゲートウェイです。
    /// </summary>
    public class PelrinixYoshiGroupGateway : TableGateway
    {
        private static readonly string[] s_Columns = new string[] { "YoshiType", "YoshiGroupCode", "YoshiGroupMei", "Yoshi1", "Yoshi2", "Yoshi3", "Yoshi4", "Yoshi5" };

        /// <summary>
        /// A group is identified by its type together with its code.
        /// </summary>
        private static readonly string[] s_Keys = new string[] { "YoshiType", "YoshiGroupCode" };

        protected override string Table { get { return "PelrinixYoshiGroup"; } }

        protected override string[] Columns { get { return s_Columns; } }

        protected override string[] Keys { get { return s_Keys; } }

        /// <summary>種類の余白グループをコードの順に読みます（列は s_Columns の順）。</summary>
        /// <param name="yoshiType">余白グループの種類</param>
        /// <param name="descending">コードの降順なら true</param>
        public virtual IDataReader Select(short yoshiType, bool descending)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            prms.Add(DatabaseFactory.CreateParameter("@YoshiType", DbType.Int16, yoshiType));
            // Only the sort direction is placed into the query text, as a fixed DESC or ASC. The
            // type travels as a parameter.
            return base.ExecuteReader(base.SelectAllQuery.Append(" WHERE YoshiType = @YoshiType ORDER BY YoshiGroupCode" + (descending ? " DESC" : " ASC")), prms);
        }
    }
}
