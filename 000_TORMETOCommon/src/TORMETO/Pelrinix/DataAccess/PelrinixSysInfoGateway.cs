/*
 * Reads the general system settings from PelrinixSysInfo, such as the company name, date bounds
 * and code digit counts.
 */
using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    /// <summary>
    /// システム管理情報（PelrinixSysInfo、１行）のゲートウェイです。
    /// </summary>
    public class PelrinixSysInfoGateway : TableGateway
    {
        /// <summary>
        /// The reader's columns follow this order, so index-based readers depend on it.
        /// </summary>
        private static readonly string[] s_Columns = new string[] {
            "CompanyName", "YMDFrom", "DelYMD", "RankKingakuHyoji",
            "TokuisakiKeta", "ShireKeta", "SyohinKeta", "BumonKeta", "TantosyaKeta", "SokoKeta", "ChokusosakiKeta", "Nengo", "DenpyoNoKeta", "ZaikoKanri", "TaniMei" };

        private static readonly string[] s_Keys = new string[0];

        protected override string Table { get { return "PelrinixSysInfo"; } }

        protected override string[] Columns { get { return s_Columns; } }

        protected override string[] Keys { get { return s_Keys; } }

        /// <summary>
        /// システム管理情報を読みます（列の並びは Columns のとおり）。
        /// </summary>
        public virtual IDataReader Select()
        {
            // Reads without any condition, so every row of the table comes back with these
            // columns.
            return base.ExecuteReader(base.SelectAllQuery, new List<IDbDataParameter>());
        }
    }
}
