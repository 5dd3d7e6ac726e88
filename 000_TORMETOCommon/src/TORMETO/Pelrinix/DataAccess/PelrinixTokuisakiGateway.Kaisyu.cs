/*
 * Reads every customer's name, collection type and collection method with no filter, no parameters
 * and no ORDER BY, so rows come back in the database's order.
 */
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    public partial class PelrinixTokuisakiGateway
    {
        /// <summary>
        /// 回収予定表のために、得意先の名称と回収種別・回収方法を読みます（列：得意先コード、得意先名１、得意先名２、回収種別、回収方法）。
        /// </summary>
        public virtual IDataReader SelectKaisyu()
        {
            StringBuilder query = new StringBuilder();
            query.Append("SELECT TokuisakiCode, TokuisakiMei1, TokuisakiMei2, KaisyuSyubetsu, KaisyuHoho FROM " + base.TableForArea);
            return base.ExecuteReader(query);
        }
    }
}
