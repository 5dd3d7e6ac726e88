/*
 * Reads the report company names for a range of report kinds, in kind order.
 */
using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    public partial class PelrinixSyameiGateway
    {
        /// <summary>範囲の種類の社名を種類の順に読みます（列：種類、社名１～５）。</summary>
        /// <param name="from">種類（開始）</param>
        /// <param name="to">種類（終了）</param>
        public virtual IDataReader SelectRange(short from, short to)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            prms.Add(DatabaseFactory.CreateParameter("@From", DbType.Int16, from));
            prms.Add(DatabaseFactory.CreateParameter("@To", DbType.Int16, to));
            // The WHERE is appended to the base select-all text. BETWEEN includes both ends, and a
            // from greater than to gives no rows.
            return base.ExecuteReader(base.SelectAllQuery.Append(" WHERE SyameiKubun BETWEEN @From AND @To ORDER BY SyameiKubun"), prms);
        }
    }
}
