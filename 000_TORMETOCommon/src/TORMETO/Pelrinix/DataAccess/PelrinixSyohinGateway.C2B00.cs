/*
 * Builds the barcode-label product query in one StringBuilder, using a local helper that appends
 * an AND condition with a numbered parameter. For sales or purchase labels, products are joined to
 * a subquery that totals matching combined-entry slip lines per product, and the slip filters go
 * inside that subquery. Other output types get fixed quantity columns. Kind, code, class and name
 * filters are then added to the outer WHERE, followed by the sort order.
 */
using TORMETO.BaseFramework;
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.DataAccess
{
    public partial class PelrinixSyohinGateway
    {
        /// <summary>
        /// バーコードラベル（C2B00）の商品を、商品コード順（ブックで分類区分を選んだら、その商品区分・商品コードの順）に読みます。列は商品コード・商品名・商品名２・商品コード２・３・規格型番・色・サイズ・単位・
        /// 入数・入数の桁・商品区分１～５と、売上・仕入のラベルなら条件の伝票（同時入力伝票）の明細の行数・数量・箱数の合計です。
        /// </summary>
        /// <param name="condition">条件（発行区分・商品の区分・範囲、伝票の日付・No・入力日・入力者）</param>
        /// <param name="masterKubun">出す商品の区分（MasterType の値）</param>
        public virtual IDataReader SelectC2B00(BEC2B00Condition condition, IList<short> masterKubun)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            StringBuilder query = new StringBuilder("SELECT s.SyohinCode, s.SyohinMei, s.SyohinMei2, s.SyohinCode2, s.SyohinCode3, s.KikakuKataban, s.Color, s.Size, s.Tani,"
                + " s.Irisu, s.IrisuKeta, s.SyohinKubun1, s.SyohinKubun2, s.SyohinKubun3, s.SyohinKubun4, s.SyohinKubun5");
            System.Action<string, object, DbType, string> where = (column, value, type, op) =>
            {
                // Each name is taken from the parameter count before the add, so names run @P0,
                // @P1 and so on in the order conditions are appended. The helper may only be
                // called once a WHERE is open.
                string name = "@P" + prms.Count;
                query.Append(" AND " + column + " " + op + " " + name);
                prms.Add(DatabaseFactory.CreateParameter(name, type, value));
            };
            bool uriage = condition.OutputDataType == BEC2B00Condition.OutputType.Uriage;
            if (uriage || condition.OutputDataType == BEC2B00Condition.OutputType.Shire)
            {
                string side = uriage ? "Uriage" : "Shire";
                // side selects the Uriage or Shire columns. The inner JOIN returns only products
                // with at least one matching slip line, and the <> 0 test keeps only slips that
                // have that number.
                query.Append(", x.Gyosu, x.Suryo, x.Hakosu FROM " + base.TableForArea + " s JOIN (SELECT m.SyohinCode, COUNT(*) AS Gyosu, SUM(m." + side + "Suryo) AS Suryo,"
                    + " SUM(m." + side + "Hakosu) AS Hakosu FROM PelrinixDoji d JOIN PelrinixDojiMeisai m ON m.DojiId = d.DojiId WHERE d." + side + "No <> 0");
                IntDate[] dates = uriage ? new[] { condition.UriagebiFrom, condition.UriagebiTo } : new[] { condition.ShirebiFrom, condition.ShirebiTo };
                int[] numbers = uriage ? new[] { condition.UriageNoFrom, condition.UriageNoTo } : new[] { condition.ShireNoFrom, condition.ShireNoTo };
                string dateColumn = uriage ? "d.Uriagebi" : "d.Shirebi";
                // A bound of 0 means no limit, so each of the four checks adds a condition only
                // when its bound is set. These conditions go into the subquery, before its GROUP
                // BY.
                if (dates[0] != 0) where(dateColumn, (int)dates[0], DbType.Int32, ">=");
                if (dates[1] != 0) where(dateColumn, (int)dates[1], DbType.Int32, "<=");
                if (numbers[0] != 0) where("d." + side + "No", numbers[0], DbType.Int32, ">=");
                if (numbers[1] != 0) where("d." + side + "No", numbers[1], DbType.Int32, "<=");
                PelrinixNyuryokuFilter.Append(query, prms, "d", condition.InputTermFrom, condition.InputTermTo, condition.InputUser);
                // WHERE 1 = 1 opens the outer clause so every later condition can begin with AND.
                query.Append(" GROUP BY m.SyohinCode) x ON x.SyohinCode = s.SyohinCode WHERE 1 = 1");
            }
            else
            {
                // Other output types get the constants 1, 0 and 0 in place of line count, quantity
                // and box count, which keeps the column count the same.
                query.Append(", 1, 0, 0 FROM " + base.TableForArea + " s WHERE 1 = 1");
            }
            // The list starts with NULL so the IN list is never empty. Nothing equals NULL, so an
            // empty masterKubun matches no products.
            List<string> names = new List<string>() { "NULL" };
            foreach (short kubun in masterKubun)
            {
                names.Add("@P" + prms.Count);
                prms.Add(DatabaseFactory.CreateParameter(names[names.Count - 1], DbType.Int16, kubun));
            }
            query.Append(" AND s.MasterKubun IN (" + string.Join(", ", names) + ")");
            string[,] ranges = {
                { "s.SyohinCode", condition.SyohinCodeFrom, condition.SyohinCodeTo }, { "s.SyohinCode2", condition.SyohinCode2From, condition.SyohinCode2To },
                { "s.SyohinCode3", condition.SyohinCode3From, condition.SyohinCode3To }, { "s.SyohinKubun1", condition.SyohinKubun1From, condition.SyohinKubun1To },
                { "s.SyohinKubun2", condition.SyohinKubun2From, condition.SyohinKubun2To }, { "s.SyohinKubun3", condition.SyohinKubun3From, condition.SyohinKubun3To },
                { "s.SyohinKubun4", condition.SyohinKubun4From, condition.SyohinKubun4To }, { "s.SyohinKubun5", condition.SyohinKubun5From, condition.SyohinKubun5To } };
            // An end of a range that is null or empty is skipped; the bounds are inclusive string
            // comparisons.
            for (int i = 0; i < ranges.GetLength(0); i++)
            {
                if (!string.IsNullOrEmpty(ranges[i, 1])) where(ranges[i, 0], ranges[i, 1], DbType.String, ">=");
                if (!string.IsNullOrEmpty(ranges[i, 2])) where(ranges[i, 0], ranges[i, 2], DbType.String, "<=");
            }
            // Wrapping the input in % makes the name match anywhere in the text.
            if (!string.IsNullOrEmpty(condition.SyohinMei)) where("s.SyohinMei", "%" + condition.SyohinMei + "%", DbType.String, "LIKE");
            if (!string.IsNullOrEmpty(condition.SyohinMei2)) where("s.SyohinMei2", "%" + condition.SyohinMei2 + "%", DbType.String, "LIKE");
            int bunrui = condition.OutputDataType == BEC2B00Condition.OutputType.Book ? (int)condition.BunruiKubun : 0;
            // Only book output sorts by a class column, and only when bunrui is above 0. With
            // bunrui 2 the clause is ORDER BY COALESCE(s.SyohinKubun2, ''), s.SyohinCode, so null
            // classes sort as empty text.
            query.Append(" ORDER BY " + (bunrui > 0 ? "COALESCE(s.SyohinKubun" + bunrui + ", ''), " : string.Empty) + "s.SyohinCode");
            return base.ExecuteReader(query, prms);
        }
    }
}
