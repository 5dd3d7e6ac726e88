using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    public partial class PelrinixTokuisakiGateway
    {
        /// <summary>
        /// 得意先を一件読みます（列：得意先コード、請求先コード（なければ得意先コード）、得意先名１、得意先名２）。
        /// </summary>
        public virtual IDataReader SelectByCode(string tokuisakiCode)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            prms.Add(DatabaseFactory.CreateParameter("@TokuisakiCode", DbType.String, tokuisakiCode));
            StringBuilder query = new StringBuilder();
            query.Append("SELECT TokuisakiCode, COALESCE(NULLIF(SeikyusakiCode, ''), TokuisakiCode), TokuisakiMei1, TokuisakiMei2");
            query.Append(" FROM " + base.TableForArea + " WHERE TokuisakiCode = @TokuisakiCode");
            return base.ExecuteReader(query, prms);
        }
    }
}
