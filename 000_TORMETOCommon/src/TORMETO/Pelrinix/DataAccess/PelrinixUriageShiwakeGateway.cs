using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    /// <summary>
    /// 売上の仕訳（PelrinixUriageShiwake：担当部門・主担当部門、相手 0 売掛金・1 現金・2 カード・3 その他・4 決済サービス、
    /// 税 0 外税・1 内税・2 非課税、決済サービスの手数料とその税 0 外税・1 内税・2 非課税）のゲートウェイです。
    /// </summary>
    public class PelrinixUriageShiwakeGateway : TableGateway
    {
        private static readonly string[] s_Columns = new string[] {
            "ShiwakeId", "Hizuke", "BumonCode", "SyuBumonCode", "AiteKubun", "ZeiKubun", "ZeiRitsu", "Kingaku", "Zeigaku", "Choseigaku",
            "SyohizeiChoseigaku", "Fee", "FeeZeiKubun", "FeeZeiRitsu", "FeeZeigaku" };

        private static readonly string[] s_Keys = new string[] { "ShiwakeId" };

        protected override string Table { get { return "PelrinixUriageShiwake"; } }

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
