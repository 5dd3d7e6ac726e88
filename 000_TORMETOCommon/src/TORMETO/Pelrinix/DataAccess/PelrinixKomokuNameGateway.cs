/*
 * Gives read access to the item-name table through the base TableGateway, whose overrides supply
 * the table, its two columns and the KomokuId key.
 */
using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    /// <summary>
    /// 項目の名称（PelrinixKomokuName：項目ID、名称）のゲートウェイです。
    /// </summary>
    public class PelrinixKomokuNameGateway : TableGateway
    {
        private static readonly string[] s_Columns = new string[] { "KomokuId", "Name" };

        private static readonly string[] s_Keys = new string[] { "KomokuId" };

        protected override string Table { get { return "PelrinixKomokuName"; } }

        protected override string[] Columns { get { return s_Columns; } }

        protected override string[] Keys { get { return s_Keys; } }

        /// <summary>
        /// すべての項目の名称を読みます。
        /// </summary>
        public virtual IDataReader Select()
        {
            // Runs the base select-all query with no filters or parameters; no ORDER BY is
            // appended here.
            return base.ExecuteReader(base.SelectAllQuery, new List<IDbDataParameter>());
        }
    }
}
