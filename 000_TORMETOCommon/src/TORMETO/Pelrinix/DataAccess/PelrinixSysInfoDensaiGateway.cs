/*
 * Reads the company kana name, phone number and densai user number from PelrinixSysInfo through a
 * column list of its own.
 */
using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    /// <summary>
    /// システム管理情報（PelrinixSysInfo、１行）のうち、電子記録債権の請求に使う会社名カナ・電話番号・でんさいネットの利用者番号の列のゲートウェイです。
    /// </summary>
    public class PelrinixSysInfoDensaiGateway : TableGateway
    {
        private static readonly string[] s_Columns = new string[] { "CompanyNameKana", "CompanyTel", "DensaiNetUserNo" };

        /// <summary>
        /// No key columns are given, and Select reads without any condition.
        /// </summary>
        private static readonly string[] s_Keys = new string[0];

        protected override string Table { get { return "PelrinixSysInfo"; } }

        protected override string[] Columns { get { return s_Columns; } }

        protected override string[] Keys { get { return s_Keys; } }

        /// <summary>
        /// 会社名カナ、電話番号、でんさいネットの利用者番号を読みます（列の並びは Columns のとおり）。
        /// </summary>
        public virtual IDataReader Select()
        {
            // The select-all text runs with an empty parameter list, so every row of the table is
            // read, each with the three columns.
            return base.ExecuteReader(base.SelectAllQuery, new List<IDbDataParameter>());
        }
    }
}
