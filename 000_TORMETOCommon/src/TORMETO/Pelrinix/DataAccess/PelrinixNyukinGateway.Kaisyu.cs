/*
 * Reads all payment lines, sorted by customer and date, for the collection schedule.
 */
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    public partial class PelrinixNyukinGateway
    {
        /// <summary>
        /// 回収予定表のために、入金を得意先・入金日の順に読みます（列：得意先コード、入金日、金額、入金種別（null は得意先の回収種別））。
        /// </summary>
        public virtual IDataReader SelectForKaisyu()
        {
            StringBuilder query = new StringBuilder();
            // Syubetsu is returned as stored, so a null reaches the caller as DBNull; the SQL
            // applies no fallback.
            query.Append("SELECT TokuisakiCode, NyukinDate, Kingaku, Syubetsu FROM " + base.TableForArea);
            query.Append(" ORDER BY TokuisakiCode, NyukinDate, DenpyoNo, Gyo");
            return base.ExecuteReader(query);
        }
    }
}
