/*
 * Builds the queries behind payment-slip receipts. SelectReceipts folds each slip's lines into one
 * row and joins the addressee columns from the customer master. AppendReceiptRange adds the
 * optional date, slip-number and customer filters. It writes to the same StringBuilder and
 * parameter list it is given, so each condition it appends goes in together with its matching
 * parameter. SelectMaxDenpyoNo reads the highest slip number.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    public partial class PelrinixNyukinGateway
    {
        /// <summary>領収書の宛先の列（得意先マスター m の得意先名１、得意先名２、住所１、住所２、郵便番号、電話番号、FAX番号、先方担当者、敬称、先方担当者の敬称）</summary>
        internal const string ReceiptTokuisakiColumns = "m.TokuisakiMei1, m.TokuisakiMei2, m.Jyusyo1, m.Jyusyo2, m.YubinBango, m.TelNo, m.FAXNo, m.SenpoTantosyaMei, m.Keisyo, m.Keisyo2";

        /// <summary>
        /// 領収書にする入金伝票を読みます（一行が一伝票：伝票番号、入金日、得意先コード、入金額の合計、入金の種別（伝票の行の種別を「,」でつないだもの）、
        /// 続いて ReceiptTokuisakiColumns）。伝票番号の順です。
        /// </summary>
        /// <param name="dateFrom">入金日（開始、yyyyMMdd。0 なら指定なし）</param>
        /// <param name="dateTo">入金日（終了、yyyyMMdd。0 なら指定なし）</param>
        /// <param name="denpyoNoFrom">伝票番号（開始、0 なら指定なし）</param>
        /// <param name="denpyoNoTo">伝票番号（終了、0 なら指定なし）</param>
        /// <param name="tokuisakiCodes">得意先コード（空なら指定なし）</param>
        /// <param name="syubetsu">出力する入金の種別</param>
        public virtual IDataReader SelectReceipts(int dateFrom, int dateTo, int denpyoNoFrom, int denpyoNoTo, List<string> tokuisakiCodes, List<short> syubetsu)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            StringBuilder query = new StringBuilder();
            // MIN takes the earliest date when a slip's lines differ. A null kind counts as 9,
            // here and in the filter below. Kinds are joined in line order: lines with kinds 1,
            // null and 3 give "1,9,3".
            query.Append("SELECT n.DenpyoNo, MIN(n.NyukinDate), n.TokuisakiCode, SUM(n.Kingaku), STRING_AGG(CAST(COALESCE(n.Syubetsu, 9) AS VARCHAR), ',' ORDER BY n.Gyo), ");
            query.Append(ReceiptTokuisakiColumns + " FROM " + base.TableForArea + " n LEFT JOIN PelrinixTokuisaki m ON m.TokuisakiCode = n.TokuisakiCode WHERE 1 = 1");
            AppendReceiptRange(query, prms, "n.NyukinDate", "n.DenpyoNo", "n.TokuisakiCode", dateFrom, dateTo, denpyoNoFrom, denpyoNoTo, tokuisakiCodes);
            // "-1" keeps the IN list from being empty, so an empty syubetsu still gives valid SQL;
            // then only rows whose stored kind is -1 pass.
            List<string> kinds = new List<string>() { "-1" };
            for (int i = 0; i < syubetsu.Count; i++)
            {
                kinds.Add("@Syubetsu" + i);
                prms.Add(DatabaseFactory.CreateParameter("@Syubetsu" + i, DbType.Int16, syubetsu[i]));
            }
            query.Append(" AND COALESCE(n.Syubetsu, 9) IN (" + string.Join(", ", kinds) + ")");
            // Grouping by customer as well means a slip whose lines name two customers yields two
            // rows with the same slip number. The master columns must be grouped because they are
            // selected without aggregation.
            query.Append(" GROUP BY n.DenpyoNo, n.TokuisakiCode, " + ReceiptTokuisakiColumns);
            query.Append(" ORDER BY n.DenpyoNo");
            return base.ExecuteReader(query, prms);
        }

        /// <summary>日付・伝票番号の範囲（0 は指定なし）と得意先コード（空なら指定なし）の条件を足します。</summary>
        internal static void AppendReceiptRange(StringBuilder query, List<IDbDataParameter> prms, string dateColumn, string noColumn, string codeColumn,
            int dateFrom, int dateTo, int denpyoNoFrom, int denpyoNoTo, List<string> tokuisakiCodes)
        {
            string[] conditions = { dateColumn + " >= @DateFrom", dateColumn + " <= @DateTo", noColumn + " >= @DenpyoNoFrom", noColumn + " <= @DenpyoNoTo" };
            int[] values = { dateFrom, dateTo, denpyoNoFrom, denpyoNoTo };
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] != 0)
                {
                    query.Append(" AND " + conditions[i]);
                    // The parameter name is the text from '@' onward, so "n.NyukinDate >=
                    // @DateFrom" gives "@DateFrom" and condition and parameter always match. A
                    // value of 0 adds neither.
                    prms.Add(DatabaseFactory.CreateParameter(conditions[i].Substring(conditions[i].IndexOf('@')), DbType.Int32, values[i]));
                }
            }
            if (tokuisakiCodes.Count > 0)
            {
                List<string> names = new List<string>();
                for (int i = 0; i < tokuisakiCodes.Count; i++)
                {
                    names.Add("@Tokuisaki" + i);
                    prms.Add(DatabaseFactory.CreateParameter("@Tokuisaki" + i, DbType.String, tokuisakiCodes[i]));
                }
                query.Append(" AND " + codeColumn + " IN (" + string.Join(", ", names) + ")");
            }
        }

        /// <summary>
        /// 入金伝票の最終番号（伝票がなければ 0）を読みます。
        /// </summary>
        public virtual IDataReader SelectMaxDenpyoNo()
        {
            StringBuilder query = new StringBuilder();
            // COALESCE turns the null MAX of an empty table into 0.
            query.Append("SELECT COALESCE(MAX(DenpyoNo), 0) FROM " + base.TableForArea);
            return base.ExecuteReader(query, new List<IDbDataParameter>());
        }
    }
}
