/*
 * Reads one range of sales journal entries whose counterpart kind is 4. It filters both on entry
 * date and on settlement date and returns a reader from the gateway's base class.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    public partial class PelrinixUriageNyukinShiwakeGateway
    {
        /// <summary>
        /// 決済サービスの売上の仕訳（相手 4）のうち、売上日と決済日が範囲内のものを読みます。列は ShiwakeId, Hizuke, DenpyoNo, TokuisakiCode,
        /// KessaikaisyaCode, Kessaibi, KessaiTekiyo, ZeiKubun, Kingaku, Zeigaku, Choseigaku, SyohizeiChoseigaku, Fee, FeeZeiKubun, FeeZeigaku の順です。
        /// </summary>
        /// <param name="uriagebiFrom">売上日（開始）</param>
        /// <param name="uriagebiTo">売上日（終了）</param>
        /// <param name="kessaibiFrom">決済日（開始）</param>
        /// <param name="kessaibiTo">決済日（終了）</param>
        public virtual IDataReader SelectKessai(int uriagebiFrom, int uriagebiTo, int kessaibiFrom, int kessaibiTo)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            prms.Add(DatabaseFactory.CreateParameter("@UFrom", DbType.Int32, uriagebiFrom));
            prms.Add(DatabaseFactory.CreateParameter("@UTo", DbType.Int32, uriagebiTo));
            prms.Add(DatabaseFactory.CreateParameter("@KFrom", DbType.Int32, kessaibiFrom));
            prms.Add(DatabaseFactory.CreateParameter("@KTo", DbType.Int32, kessaibiTo));
            // The counterpart kind is fixed at 4 and sent as a 16-bit parameter, so no other kind
            // can be selected through this method.
            prms.Add(DatabaseFactory.CreateParameter("@Aite", DbType.Int16, (short)4));
            StringBuilder query = new StringBuilder();
            query.Append("SELECT ShiwakeId, Hizuke, DenpyoNo, TokuisakiCode, KessaikaisyaCode, Kessaibi, KessaiTekiyo, ZeiKubun, Kingaku, Zeigaku,");
            // BumonCode is selected after FeeZeigaku, as the sixteenth column.
            query.Append(" Choseigaku, SyohizeiChoseigaku, Fee, FeeZeiKubun, FeeZeigaku, BumonCode FROM " + base.TableForArea);
            // Both ranges include their ends. A null Kessaibi counts as 0, so unsettled entries
            // come back only when kessaibiFrom is 0 or less and kessaibiTo is 0 or more.
            query.Append(" WHERE AiteKubun = @Aite AND Hizuke BETWEEN @UFrom AND @UTo AND COALESCE(Kessaibi, 0) BETWEEN @KFrom AND @KTo");
            // ShiwakeId orders the entries within one date, so repeated reads return them in the
            // same order.
            query.Append(" ORDER BY Hizuke, ShiwakeId");
            return base.ExecuteReader(query, prms);
        }
    }
}
