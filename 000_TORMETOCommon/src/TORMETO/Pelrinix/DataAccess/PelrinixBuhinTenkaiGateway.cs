/*
 * Builds read-only queries over the bill-of-materials table. One query lists a product's materials
 * with their stock and open quantities; the other lists open quantities for each product that
 * appears in stock. Both append the same Zansu fragment, so the two open-quantity columns are
 * computed identically in both results. Table, Columns and Keys feed the TableGateway base, and
 * base.TableForArea supplies the table name written into the SQL.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    /// <summary>
    /// 部品展開マスター（PelrinixBuhinTenkai：製品コード、行、資材コード、製品１つあたりの使用数）のゲートウェイです。
    /// </summary>
    public class PelrinixBuhinTenkaiGateway : TableGateway
    {
        private static readonly string[] s_Columns = new string[] { "SeihinCode", "Gyo", "SizaiCode", "Siyosu" };

        private static readonly string[] s_Keys = new string[] { "SeihinCode", "Gyo" };

        protected override string Table { get { return "PelrinixBuhinTenkai"; } }

        protected override string[] Columns { get { return s_Columns; } }

        protected override string[] Keys { get { return s_Keys; } }

        /// <summary>
        /// 製品の部品展開を行の順に読みます。列は資材コード、使用数、資材の商品マスターの名称・入数・入数の小数桁・数量の小数桁（なければ NULL）、
        /// 資材にも部品展開があるか、倉庫の在庫数、資材の単位（在庫から）、発注残数、受注残数の順です。
        /// </summary>
        public virtual IDataReader SelectWithZaiko(string seihinCode, string sokoCode)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            prms.Add(DatabaseFactory.CreateParameter("@SeihinCode", DbType.String, seihinCode));
            prms.Add(DatabaseFactory.CreateParameter("@SokoCode", DbType.String, sokoCode));
            StringBuilder query = new StringBuilder();
            query.Append("SELECT b.SizaiCode, b.Siyosu, s.SyohinMei, s.Irisu, s.IrisuKeta, s.SuryoKeta,");
            // The EXISTS probes this same table using the material code as a product code, so 1
            // means the material is itself built from parts.
            query.Append(" CASE WHEN EXISTS (SELECT 1 FROM " + base.TableForArea + " c WHERE c.SeihinCode = b.SizaiCode) THEN 1 ELSE 0 END,");
            // COALESCE turns "no stock rows in this warehouse" into 0 instead of NULL.
            query.Append(" COALESCE((SELECT SUM(z.Suryo) FROM PelrinixZaiko z WHERE z.SokoCode = @SokoCode AND z.SyohinCode = b.SizaiCode), 0),");
            // Unlike the stock sum, the unit ignores the warehouse and takes the largest unit
            // value across all stock rows; it is NULL when the material has no stock rows.
            query.Append(" (SELECT MAX(z.Tani) FROM PelrinixZaiko z WHERE z.SyohinCode = b.SizaiCode),");
            query.Append(Zansu("b.SizaiCode"));
            // The LEFT JOIN keeps materials that are missing from the product master; their name
            // and digit columns then come back NULL.
            query.Append(" FROM " + base.TableForArea + " b LEFT JOIN PelrinixSyohin s ON s.SyohinCode = b.SizaiCode");
            query.Append(" WHERE b.SeihinCode = @SeihinCode ORDER BY b.Gyo");
            return base.ExecuteReader(query, prms);
        }

        /// <summary>
        /// 在庫のある商品ごとに、商品コード、発注残数、受注残数を読みます。
        /// </summary>
        public virtual IDataReader SelectZansu()
        {
            StringBuilder query = new StringBuilder("SELECT s.SyohinCode," + Zansu("s.SyohinCode") + " FROM (SELECT DISTINCT SyohinCode FROM PelrinixZaiko) s");
            return base.ExecuteReader(query);
        }

        /// <summary>商品（列 syohinCode）の発注残数（発注数－入荷数）と受注残数（受注数－出荷数）の２列</summary>
        private static string Zansu(string syohinCode)
        {
            // Only rows still open are counted. For orders of 10 with 4 received and 5 with 5
            // received, the second row is dropped and the sum is 6; over-received rows are dropped
            // too, so they never lower the total.
            return " COALESCE((SELECT SUM(h.Hachusu - h.Nyukasu) FROM PelrinixHachu h WHERE h.SyohinCode = " + syohinCode + " AND h.Hachusu > h.Nyukasu), 0),"
                + " COALESCE((SELECT SUM(j.Suryo - j.SyukaSuryo) FROM PelrinixJuchu j WHERE j.SyohinCode = " + syohinCode + " AND j.Suryo > j.SyukaSuryo), 0)";
        }
    }
}
