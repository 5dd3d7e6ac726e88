/*
 * Reads suppliers for address labels. It hands the table name, LabelColumns and the caller's
 * conditions to AtenaLabelQuery.Build, which returns the query text and adds parameters to the
 * list it is given. The gateway then runs that text with that list.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    public partial class PelrinixShiresakiGateway
    {
        /// <summary>SelectForLabel が読む列（この順）</summary>
        public static readonly string[] LabelColumns = new string[] {
            "ShiresakiCode", "ShiresakiMei1", "ShiresakiMei2", "Jyusyo1", "Jyusyo2", "YubinBango", "TelNo", "FaxNo",
            "SenpoTantosyaMei", "Keisyo", "Keisyo2", "ShiharaisakiCode", "Shimebi", "SyuBumon", "SyuTantosya" };

        /// <summary>範囲で絞れる列（項目の名前 → 列）</summary>
        public static readonly string[] RangeColumns = new string[] {
            "ShiresakiCode", "SyuBumon", "SyuTantosya", "ShiresakiKubun1", "ShiresakiKubun2", "ShiresakiKubun3", "ShiresakiKubun4", "ShiresakiKubun5" };

        /// <summary>
        /// 宛名ラベルの仕入先を仕入先コードの順に読みます（列は LabelColumns の順）。
        /// </summary>
        /// <param name="equals">等しい条件（列、値）。値が short なら数、ほかは文字列で比べます。</param>
        /// <param name="ranges">範囲の条件（列、開始、終了）。開始・終了の空は指定なしです。</param>
        /// <param name="codes">仕入先コードの個別の指定（空なら指定なし）</param>
        /// <param name="onlyShiharaisaki">支払先（支払先コードが空か自分）だけなら true</param>
        /// <param name="seisanFrom">支払の精算をした仕入先だけにするときの精算期間の開始（0 なら絞らない）</param>
        /// <param name="seisanTo">同じく精算期間の終了</param>
        public virtual IDataReader SelectForLabel(IList<KeyValuePair<string, object>> equals, IList<string[]> ranges, IList<string> codes,
            bool onlyShiharaisaki, int seisanFrom, int seisanTo)
        {
            // The list starts empty and is passed to Build, then to ExecuteReader together with
            // the text Build returns.
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            // The payee column name is passed only when onlyShiharaisaki is true, and null
            // otherwise. The settlement table PelrinixShiharaiSeisan and its SeisanKikanTo column
            // are passed with the caller's bounds.
            StringBuilder query = AtenaLabelQuery.Build(base.TableForArea, LabelColumns, "ShiresakiCode", equals, ranges, codes,
                onlyShiharaisaki ? "ShiharaisakiCode" : null, "PelrinixShiharaiSeisan", "SeisanKikanTo", seisanFrom, seisanTo, prms);
            return base.ExecuteReader(query, prms);
        }
    }
}
