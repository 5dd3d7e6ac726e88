/*
 * Reads one customer with its billing code and closing day in a single query built around a
 * correlated subquery.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    public partial class PelrinixTokuisakiGateway
    {
        /// <summary>
        /// 得意先を一件読みます（列：得意先コード、請求先コード（なければ得意先コード）、請求締日）。請求締日は、最後の請求の日が
        /// 期間の終わりになっている得意先の締日（締日の履歴 PelrinixShimebiRireki のもの。なければ 0）です。
        /// </summary>
        /// <param name="tokuisakiCode">得意先コード</param>
        /// <param name="sys">締日のシステム（得意先は 0）</param>
        public virtual IDataReader SelectByCode(string tokuisakiCode, short sys)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            prms.Add(DatabaseFactory.CreateParameter("@Sys", DbType.Int16, sys));
            prms.Add(DatabaseFactory.CreateParameter("@TokuisakiCode", DbType.String, tokuisakiCode));
            StringBuilder query = new StringBuilder();
            // NULLIF turns an empty billing code into NULL, so COALESCE falls back to the
            // customer's own code.
            query.Append("SELECT t.TokuisakiCode, COALESCE(NULLIF(t.SeikyusakiCode, ''), t.TokuisakiCode),");
            // Pairs each bill of the customer with history rows of the given system whose period
            // ends on the bill date. It takes the newest bill date first, and the smallest Smb on
            // a tie. When nothing matches, the result is 0.
            query.Append(" COALESCE((SELECT r.Smb FROM PelrinixSeikyu s JOIN PelrinixShimebiRireki r ON r.Sys = @Sys AND r.DateTo = s.SeikyuDate");
            query.Append(" WHERE s.TokuisakiCode = t.TokuisakiCode ORDER BY s.SeikyuDate DESC, r.Smb LIMIT 1), 0)");
            query.Append(" FROM " + base.TableForArea + " t WHERE t.TokuisakiCode = @TokuisakiCode");
            return base.ExecuteReader(query, prms);
        }
    }
}
