/*
 * Gateway for report company names, holding one row per report kind with five name lines. Select
 * reads one kind and the H4400 part reads a range.
 */
using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    /// <summary>
    /// 帳票の社名（PelrinixSyamei：帳票の種類ごとに社名５行）のゲートウェイです。
    /// </summary>
    public partial class PelrinixSyameiGateway : TableGateway
    {
        /// <summary>
        /// The reader's columns follow this order: kind, then names 1 to 5.
        /// </summary>
        private static readonly string[] s_Columns = new string[] { "SyameiKubun", "Syamei1", "Syamei2", "Syamei3", "Syamei4", "Syamei5" };

        private static readonly string[] s_Keys = new string[] { "SyameiKubun" };

        protected override string Table { get { return "PelrinixSyamei"; } }

        protected override string[] Columns { get { return s_Columns; } }

        protected override string[] Keys { get { return s_Keys; } }

        /// <summary>帳票の種類の社名を読みます（列：種類、社名１～５）。</summary>
        /// <param name="kubun">帳票の種類</param>
        public virtual IDataReader Select(short kubun)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            prms.Add(DatabaseFactory.CreateParameter("@SyameiKubun", DbType.Int16, kubun));
            // The kind is matched exactly; a kind with no row gives an empty reader.
            return base.ExecuteReader(base.SelectAllQuery.Append(" WHERE SyameiKubun = @SyameiKubun"), prms);
        }
    }
}
