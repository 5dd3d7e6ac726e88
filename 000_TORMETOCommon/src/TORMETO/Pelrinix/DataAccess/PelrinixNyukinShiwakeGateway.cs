using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    /// <summary>
    /// 入金の仕訳（PelrinixNyukinShiwake：担当部門・主担当部門、科目 0 売掛金・1 仮受金・2 前受金、種別 1 現金・2 小切手・3 振込・4 手形・
    /// 5 相殺・6 値引・7 その他・8 電子記録債権・9 仮受金からの振替・10 前受金からの充当）のゲートウェイです。
    /// </summary>
    public class PelrinixNyukinShiwakeGateway : TableGateway
    {
        private static readonly string[] s_Columns = new string[] { "ShiwakeId", "Hizuke", "BumonCode", "SyuBumonCode", "Kamoku", "Syubetsu", "Kingaku" };

        private static readonly string[] s_Keys = new string[] { "ShiwakeId" };

        protected override string Table { get { return "PelrinixNyukinShiwake"; } }

        protected override string[] Columns { get { return s_Columns; } }

        protected override string[] Keys { get { return s_Keys; } }

        /// <summary>日付が範囲内の仕訳を、日付の順に読みます（列は Columns の順）。</summary>
        public virtual IDataReader SelectByHizuke(int from, int to)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            prms.Add(DatabaseFactory.CreateParameter("@From", DbType.Int32, from));
            prms.Add(DatabaseFactory.CreateParameter("@To", DbType.Int32, to));
            StringBuilder query = new StringBuilder();
            query.Append("SELECT " + string.Join(", ", s_Columns) + " FROM " + base.TableForArea);
            query.Append(" WHERE Hizuke BETWEEN @From AND @To ORDER BY Hizuke, ShiwakeId");
            return base.ExecuteReader(query, prms);
        }
    }
}
