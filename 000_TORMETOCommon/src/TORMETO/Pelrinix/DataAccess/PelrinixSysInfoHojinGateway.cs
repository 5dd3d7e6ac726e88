/*
 * Reads the company's corporate number and invoice registration number from PelrinixSysInfo
 * through a two-column list.
 */
using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    /// <summary>
    /// システム管理情報（PelrinixSysInfo、１行）のうち、振込データに使う会社の法人番号と、請求書に印字する適格請求書発行事業者の登録番号の列のゲートウェイです。
    /// </summary>
    public class PelrinixSysInfoHojinGateway : TableGateway
    {
        private static readonly string[] s_Columns = new string[] { "HojinBango", "JigyosyaBango" };

        private static readonly string[] s_Keys = new string[0];

        protected override string Table { get { return "PelrinixSysInfo"; } }

        protected override string[] Columns { get { return s_Columns; } }

        protected override string[] Keys { get { return s_Keys; } }

        /// <summary>会社の法人番号と登録番号を読みます。</summary>
        public virtual IDataReader Select()
        {
            // There is no condition and the parameter list is empty, so every row of the table is
            // read, each with the two columns in s_Columns order.
            return base.ExecuteReader(base.SelectAllQuery, new List<IDbDataParameter>());
        }
    }
}
