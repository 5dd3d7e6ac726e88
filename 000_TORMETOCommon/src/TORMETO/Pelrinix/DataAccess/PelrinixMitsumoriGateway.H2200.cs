/*
 * Extends the estimate gateway with two reads for an input listing. SelectInput returns headers
 * with customer contact details under optional bounds. SelectInputMeisai returns the detail lines
 * for a number range. Because both results are ordered by MitsumoriNo, a caller can read both and
 * match lines to headers by that number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    public partial class PelrinixMitsumoriGateway
    {
        /// <summary>
        /// 見積日・見積番号・入力日時の範囲（両端を含みます。null は指定なし）、得意先コード（空なら全得意先）と入力者で見積を、見積番号の順に読みます
        /// （列：見積番号、見積日、得意先コード、金額、消費税額、要件、得意先名１、得意先名２、郵便番号、住所１、住所２、電話番号、FAX番号、敬称、敬称２、先方担当者名）。
        /// </summary>
        public virtual IDataReader SelectInput(int? dateFrom, int? dateTo, int? noFrom, int? noTo, List<string> tokuisakiCodes,
            DateTime? inputFrom, DateTime? inputTo, short? inputUser)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            StringBuilder query = new StringBuilder();
            query.Append("SELECT s.MitsumoriNo, s.Mitsumoribi, s.TokuisakiCode, s.Kingaku, s.Zeigaku, s.Yoken,");
            query.Append(" m.TokuisakiMei1, m.TokuisakiMei2, m.YubinBango, m.Jyusyo1, m.Jyusyo2, m.TelNo, m.FAXNo, m.Keisyo, m.Keisyo2, m.SenpoTantosyaMei");
            query.Append(" FROM " + base.TableForArea + " s LEFT JOIN PelrinixTokuisaki m ON m.TokuisakiCode = s.TokuisakiCode");
            // Starts the WHERE clause so each optional bound can be appended with AND.
            query.Append(" WHERE 1 = 1");
            // A null argument adds nothing; a value adds one bound under its own fixed parameter
            // name, and both ends are inclusive.
            AddBound(query, prms, "s.Mitsumoribi", ">=", "@DateFrom", DbType.Int32, dateFrom);
            AddBound(query, prms, "s.Mitsumoribi", "<=", "@DateTo", DbType.Int32, dateTo);
            AddBound(query, prms, "s.MitsumoriNo", ">=", "@NoFrom", DbType.Int32, noFrom);
            AddBound(query, prms, "s.MitsumoriNo", "<=", "@NoTo", DbType.Int32, noTo);
            AddBound(query, prms, "s.NyuryokuNichiji", ">=", "@InputFrom", DbType.DateTime, inputFrom);
            AddBound(query, prms, "s.NyuryokuNichiji", "<=", "@InputTo", DbType.DateTime, inputTo);
            // The user filter is an equality, not a range.
            AddBound(query, prms, "s.NyuryokuUser", "=", "@InputUser", DbType.Int16, inputUser);
            // A null or empty list applies no customer filter; otherwise one parameter per code,
            // @Tokuisaki0, @Tokuisaki1 and so on, fills the IN list.
            if (tokuisakiCodes != null && tokuisakiCodes.Count > 0)
            {
                query.Append(" AND s.TokuisakiCode IN (");
                for (int i = 0; i < tokuisakiCodes.Count; i++)
                {
                    query.Append((i == 0 ? string.Empty : ", ") + "@Tokuisaki" + i);
                    prms.Add(DatabaseFactory.CreateParameter("@Tokuisaki" + i, DbType.String, tokuisakiCodes[i]));
                }
                query.Append(")");
            }
            query.Append(" ORDER BY s.MitsumoriNo");
            return base.ExecuteReader(query, prms);
        }

        /// <summary>
        /// 見積番号の範囲の見積の明細を、見積番号・行の順に読みます
        /// （列：見積番号、行、商品コード、商品名、規格・型番、数量、数量の小数桁数、金額、消費税額）。
        /// </summary>
        public virtual IDataReader SelectInputMeisai(int noFrom, int noTo)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            prms.Add(DatabaseFactory.CreateParameter("@NoFrom", DbType.Int32, noFrom));
            prms.Add(DatabaseFactory.CreateParameter("@NoTo", DbType.Int32, noTo));
            StringBuilder query = new StringBuilder();
            query.Append("SELECT d.MitsumoriNo, d.Gyo, d.SyohinCode, d.SyohinMei, d.KikakuKataban, d.Suryo, d.SuryoKeta, d.Kingaku, d.Zeigaku");
            // Reads PelrinixMitsumoriMeisai by its fixed name rather than through TableForArea.
            // BETWEEN includes both ends, so 10 to 12 reads numbers 10, 11 and 12.
            query.Append(" FROM PelrinixMitsumoriMeisai d WHERE d.MitsumoriNo BETWEEN @NoFrom AND @NoTo ORDER BY d.MitsumoriNo, d.Gyo");
            return base.ExecuteReader(query, prms);
        }

        /// <summary>値があれば「列 比べ方 パラメータ」の条件を加えます。</summary>
        private static void AddBound<T>(StringBuilder query, List<IDbDataParameter> prms, string column, string op, string name, DbType type, T? value)
            where T : struct
        {
            // T is constrained to a struct so the nullable can carry int, short or DateTime; the
            // unwrapped value is what goes into the parameter.
            if (value.HasValue)
            {
                query.Append(" AND " + column + " " + op + " " + name);
                prms.Add(DatabaseFactory.CreateParameter(name, type, value.Value));
            }
        }
    }
}
