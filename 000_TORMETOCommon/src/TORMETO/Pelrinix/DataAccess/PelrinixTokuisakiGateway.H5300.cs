/*
 * Adds the customer address-label read to the customer gateway. AtenaLabelQuery.Build writes the
 * query text from the label columns, the filters and the optional billing-period check against
 * PelrinixSeikyu. The parameter list passed to Build is then handed to ExecuteReader together with
 * that query.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    public partial class PelrinixTokuisakiGateway
    {
        /// <summary>SelectForLabel が読む列（この順。４番目から１１番目は仕入先の宛名ラベルと同じ並び）</summary>
        public static readonly string[] LabelColumns = new string[] {
            "TokuisakiCode", "TokuisakiMei1", "TokuisakiMei2", "Jyusyo1", "Jyusyo2", "YubinBango", "TelNo", "FAXNo",
            "SenpoTantosyaMei", "Keisyo", "Keisyo2", "SeikyusakiCode", "Shimebi", "SyuBumon", "SyuTantosya" };

        /// <summary>
        /// 宛名ラベルの得意先を得意先コードの順に読みます（列は LabelColumns の順）。
        /// </summary>
        /// <param name="equals">等しい条件（列、値）。値が short なら数、ほかは文字列で比べます。</param>
        /// <param name="ranges">範囲の条件（列、開始、終了）。開始・終了の空は指定なしです。</param>
        /// <param name="codes">得意先コードの個別の指定（空なら指定なし）</param>
        /// <param name="onlySeikyusaki">請求先（請求先コードが空か自分）だけなら true</param>
        /// <param name="seikyuFrom">請求書を出した（請求 PelrinixSeikyu のある）得意先だけにするときの請求期間の開始（0 なら絞らない）</param>
        /// <param name="seikyuTo">同じく請求期間の終了</param>
        public virtual IDataReader SelectForLabel(IList<KeyValuePair<string, object>> equals, IList<string[]> ranges, IList<string> codes,
            bool onlySeikyusaki, int seikyuFrom, int seikyuTo)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            // The billing-code column name is passed only when onlySeikyusaki is true; otherwise
            // null is passed in its place.
            StringBuilder query = AtenaLabelQuery.Build(base.TableForArea, LabelColumns, "TokuisakiCode", equals, ranges, codes,
                onlySeikyusaki ? "SeikyusakiCode" : null, "PelrinixSeikyu", "SeikyuDate", seikyuFrom, seikyuTo, prms);
            return base.ExecuteReader(query, prms);
        }
    }
}
