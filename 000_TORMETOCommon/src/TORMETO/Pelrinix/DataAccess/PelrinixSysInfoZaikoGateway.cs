/*
 * Exposes the stock-period columns of PelrinixSysInfo through TableGateway. The class supplies the
 * table, the columns and an empty key list, and Select runs the base select-all query without
 * parameters, so the four fields come back in s_Columns order.
 */
using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    /// <summary>
    /// システム管理情報（PelrinixSysInfo、１行）のうち、在庫の帳票が使う在庫期間と在庫を計算した日時の列のゲートウェイです。
    /// </summary>
    public class PelrinixSysInfoZaikoGateway : TableGateway
    {
        private static readonly string[] s_Columns = new string[] { "ZaiYMDFrom", "ZaiYMDTo", "ZaikoYMDDate", "ZaikoYMDTime" };

        /// <summary>
        /// No key columns, since nothing here selects a row by key.
        /// </summary>
        private static readonly string[] s_Keys = new string[0];

        protected override string Table { get { return "PelrinixSysInfo"; } }

        protected override string[] Columns { get { return s_Columns; } }

        protected override string[] Keys { get { return s_Keys; } }

        /// <summary>
        /// 在庫期間（開始・終了）、在庫を計算した日（yyyyMMdd）と時刻（hhmm）を読みます（列の並びは Columns のとおり）。
        /// </summary>
        public virtual IDataReader Select()
        {
            return base.ExecuteReader(base.SelectAllQuery, new List<IDbDataParameter>());
        }
    }
}
