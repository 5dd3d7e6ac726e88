/*
 * Reads the tax-rate master through TableGateway. The class names the table, columns and key, and
 * Select appends an ORDER BY on the rate code to the base select-all query before running it
 * without parameters.
 */
using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    /// <summary>
    /// 税率マスター（PelrinixTax）のゲートウェイです。
    /// </summary>
    public class PelrinixTaxGateway : TableGateway
    {
        private static readonly string[] s_Columns = new string[] { "ZeiRitsuCode", "ZeiRitsu", "ZeiRitsuMei" };

        private static readonly string[] s_Keys = new string[] { "ZeiRitsuCode" };

        protected override string Table { get { return "PelrinixTax"; } }

        protected override string[] Columns { get { return s_Columns; } }

        protected override string[] Keys { get { return s_Keys; } }

        /// <summary>税率を税率コードの順に読みます（列：税率コード、税率、名称）。</summary>
        public virtual IDataReader Select()
        {
            return base.ExecuteReader(base.SelectAllQuery.Append(" ORDER BY ZeiRitsuCode"), new List<IDbDataParameter>());
        }
    }
}
