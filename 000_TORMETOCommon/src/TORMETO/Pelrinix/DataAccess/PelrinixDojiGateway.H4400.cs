/*
 * Reads sales slips and their lines from the simultaneous-entry tables for a search condition.
 * SelectSalesSlips and SelectSalesSlipLines both pass the same condition through AppendSlipWhere,
 * so headers and lines are filtered identically. AppendSlipWhere turns each condition field into a
 * comparison via AppendOperator, which adds named parameters to the shared list as it goes. Every
 * added filter starts with AND, so the WHERE built by AppendSlipWhere must be appended after the
 * joins and before any extra condition or ORDER BY.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.DataAccess
{
    public partial class PelrinixDojiGateway
    {
        /// <summary>売上伝票の見出しで読む列（SelectSalesSlips の列の順）</summary>
        private static readonly string[] s_SlipColumns = new string[] {
            "h.DojiId", "h.UriageNo", "h.DenpyoKubun", "h.Uriagebi", "h.TokuisakiCode", "t.TokuisakiMei1",
            "t.TokuisakiMei2", "t.YubinBango", "t.Jyusyo1", "t.Jyusyo2", "t.TelNo", "t.FAXNo",
            "h.UriageTekiyoMei", "h.ChokusosakiCode", "c.ChokusosakiMei", "h.UriageBumonCode", "h.SyohizeiTsuchi", "h.NohinsyoYoshi",
            "h.SenpoTantosyaMei" };

        /// <summary>売上伝票の明細で読む列（SelectSalesSlipLines の列の順）</summary>
        private static readonly string[] s_SlipLineColumns = new string[] {
            "m.DojiId", "m.Gyo", "m.SyohinCode", "m.SyohinMei", "m.UriageSuryo", "m.UriageTani",
            "m.UriageTanka", "m.UriageKingaku", "m.UriageZeigaku", "m.UriageBiko" };

        /// <summary>
        /// 条件に合う売上伝票（同時入力の売上・仕入売上）の見出しを、得意先・直送先の名称とともに読みます（列は s_SlipColumns の順、
        /// 続いて出荷ラベルと同じ得意先の宛名の列と直送先の宛名の列）。
        /// 並びは伝票日付・伝票No（Direction が false なら逆順）です。
        /// </summary>
        public virtual IDataReader SelectSalesSlips(BEInputCondition condition)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            StringBuilder query = new StringBuilder();
            // s_SlipColumns has 19 entries, so the address columns from PelrinixSyukaLabelGateway
            // start at position 19 of each row.
            query.Append("SELECT " + string.Join(", ", s_SlipColumns) + ", " + PelrinixSyukaLabelGateway.TokuisakiColumns + ", "
                + PelrinixSyukaLabelGateway.ChokusosakiColumns + " FROM " + base.TableForArea + " h");
            // The LEFT JOINs keep slips whose customer or direct-delivery code has no master row;
            // the name columns are then NULL.
            query.Append(" LEFT JOIN PelrinixTokuisaki t ON t.TokuisakiCode = h.TokuisakiCode");
            query.Append(" LEFT JOIN PelrinixChokusosaki c ON c.ChokusosakiCode = h.ChokusosakiCode");
            // This call must come after the joins, because the WHERE it writes refers to alias h
            // and adds its parameters to prms.
            AppendSlipWhere(query, prms, condition);
            // Direction true sorts ascending and false sorts descending, and the same direction
            // applies to every sort key.
            string direction = condition.Direction ? " ASC" : " DESC";
            // DojiId is the last key in both orders, so slips that share a number or date still
            // come out in a fixed order.
            if (condition.OrderType == BEInputCondition.SearchOrderType.DenpyoNo)
            {
                query.Append(" ORDER BY h.UriageNo" + direction + ", h.DojiId" + direction);
            }
            else
            {
                query.Append(" ORDER BY h.Uriagebi" + direction + ", h.UriageNo" + direction + ", h.DojiId" + direction);
            }
            return base.ExecuteReader(query, prms);
        }

        /// <summary>
        /// 条件に合う売上伝票の明細のうち、仕入だけの行を除いたものを、伝票・行の順に読みます（列は s_SlipLineColumns の順）。
        /// </summary>
        public virtual IDataReader SelectSalesSlipLines(BEInputCondition condition)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            StringBuilder query = new StringBuilder();
            query.Append("SELECT " + string.Join(", ", s_SlipLineColumns) + " FROM PelrinixDojiMeisai m");
            // The inner join to the header table lets the slip conditions, which use alias h,
            // filter the lines; lines whose header is missing are dropped.
            query.Append(" INNER JOIN " + base.TableForArea + " h ON h.DojiId = m.DojiId");
            AppendSlipWhere(query, prms, condition);
            // This is added after AppendSlipWhere, so the WHERE is already open and this condition
            // joins it with AND.
            prms.Add(DatabaseFactory.CreateParameter("@ShireOnly", DbType.Int16, (short)DojiDetailSyoriType.Shire));
            query.Append(" AND m.UriageShireKubun <> @ShireOnly");
            // Lines are ordered by DojiId, not by the header sort. A caller pairing them with
            // SelectSalesSlips rows has to match on DojiId rather than rely on position.
            query.Append(" ORDER BY m.DojiId, m.Gyo");
            return base.ExecuteReader(query, prms);
        }

        /// <summary>売上伝票の条件の WHERE 句を足します（処理区分は仕入売上・売上だけ）。</summary>
        private static void AppendSlipWhere(StringBuilder query, List<IDbDataParameter> prms, BEInputCondition condition)
        {
            // This fixed first condition opens the WHERE so that every AppendOperator call can
            // begin with AND; SelectForList in the main part passes 1 for sales-with-purchase and
            // 2 for sales.
            query.Append(" WHERE h.SyoriKubun IN (1, 2)");
            // Each call uses a distinct name prefix, so parameters from different columns never
            // collide within one command.
            AppendOperator(query, prms, "h.Uriagebi", "Uriagebi", DbType.Int32, condition.DenpyoHizukeOperator,
                (int)condition.DenpyoHizuke, condition.DenpyoHizukeCollection.ConvertAll(d => (object)(int)d));
            AppendOperator(query, prms, "h.UriageNo", "UriageNo", DbType.Int32, condition.DenpyoNoOperator,
                condition.DenpyoNo, condition.DenpyoNoCollection.ConvertAll(n => (object)n));
            AppendOperator(query, prms, "h.UriageBumonCode", "Bumon", DbType.String, condition.BumonCodeOperator,
                condition.BumonCode, condition.BumonCodeCollection.ConvertAll(c => (object)c));
            AppendOperator(query, prms, "h.TokuisakiCode", "Tokuisaki", DbType.String, condition.TorihikisakiCodeOperator,
                condition.TorihikisakiCode, condition.TorihikisakiCodeCollection.ConvertAll(c => (object)c));
            AppendOperator(query, prms, "h.NyuryokuHizuke", "Nyuryoku", DbType.DateTime, condition.NyuryokuHizukeOperator,
                condition.NyuryokuHizuke, condition.NyuryokuHizukeCollection.ConvertAll(d => (object)d));
            // Fields with no value list pass an empty list, so Between or IN on them adds no
            // condition.
            AppendOperator(query, prms, "h.NyuryokuUser", "NyuryokuUser", DbType.Int16, condition.NyuryokuUserOperator,
                condition.NyuryokuUser, new List<object>());
            // A NULL paper type compares as 0.
            AppendOperator(query, prms, "COALESCE(h.NohinsyoYoshi, 0)", "Yoshi", DbType.Int16, condition.NohinsyoYoshiOperator,
                condition.NohinsyoYoshi, new List<object>());
            // An empty or NULL slip kind compares as '0', and the enum is compared as its number
            // in text; for example, a Denku of 3 becomes "3".
            AppendOperator(query, prms, "COALESCE(NULLIF(h.DenpyoKubun, ''), '0')", "Denku", DbType.String, condition.DenkuOperator,
                ((int)condition.Denku).ToString(), new List<object>());
            // A null condition code becomes empty, so it matches slips without a direct-delivery
            // code, which COALESCE also turns into an empty string.
            AppendOperator(query, prms, "COALESCE(h.ChokusosakiCode, '')", "Chokuso", DbType.String, condition.ChokusosakiCodeOperator,
                condition.ChokusosakiCode ?? string.Empty, new List<object>());
        }

        /// <summary>
        /// 列を比べ方で比べる条件を足します（None なら足しません。Between は値の一覧の最初と最後、IN は値の一覧）。
        /// </summary>
        private static void AppendOperator(StringBuilder query, List<IDbDataParameter> prms, string column, string name, DbType type,
            WhereQueryOperator op, object value, List<object> values)
        {
            string symbol;
            // Between and IN return early with their own parameters; the other cases only pick the
            // symbol and fall through to the single-parameter code below.
            switch (op)
            {
                case WhereQueryOperator.None:
                    return;
                case WhereQueryOperator.Between:
                    // With fewer than two values there is no range, so the condition is skipped
                    // rather than failing.
                    if (values.Count < 2)
                    {
                        return;
                    }
                    // Only the first and last values are used: for [100, 150, 200] the range is
                    // 100 to 200 and 150 is ignored, so the list has to be in order.
                    prms.Add(DatabaseFactory.CreateParameter("@" + name + "From", type, values[0]));
                    prms.Add(DatabaseFactory.CreateParameter("@" + name + "To", type, values[values.Count - 1]));
                    query.Append(" AND " + column + " BETWEEN @" + name + "From AND @" + name + "To");
                    return;
                case WhereQueryOperator.IN:
                    // An empty list would produce "IN ()", so no condition is added.
                    if (values.Count == 0)
                    {
                        return;
                    }
                    List<string> names = new List<string>();
                    for (int i = 0; i < values.Count; i++)
                    {
                        // Parameters are numbered from 0; for example, two department codes give
                        // @Bumon0 and @Bumon1.
                        prms.Add(DatabaseFactory.CreateParameter("@" + name + i, type, values[i]));
                        names.Add("@" + name + i);
                    }
                    query.Append(" AND " + column + " IN (" + string.Join(", ", names) + ")");
                    return;
                case WhereQueryOperator.Equal:
                    symbol = " = ";
                    break;
                case WhereQueryOperator.NotEqual:
                    symbol = " <> ";
                    break;
                case WhereQueryOperator.Greater:
                    symbol = " > ";
                    break;
                case WhereQueryOperator.GreaterOrEqual:
                    symbol = " >= ";
                    break;
                case WhereQueryOperator.Less:
                    symbol = " < ";
                    break;
                case WhereQueryOperator.LessOrEqual:
                    symbol = " <= ";
                    break;
                default:
                    // Any operator without a case here stops the query with an ArgumentException
                    // instead of building SQL without that condition.
                    throw new ArgumentException("比べ方 " + op + " は売上伝票の条件に使えません。", "op");
            }
            // value is used only by the comparison operators; Between and IN ignore it.
            prms.Add(DatabaseFactory.CreateParameter("@" + name, type, value));
            query.Append(" AND " + column + symbol + "@" + name);
        }
    }
}
