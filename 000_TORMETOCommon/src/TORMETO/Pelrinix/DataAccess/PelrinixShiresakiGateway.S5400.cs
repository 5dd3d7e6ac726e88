/*
 * Reads the names, payment type and payment method of every payee for the payment schedule.
 */
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    public partial class PelrinixShiresakiGateway
    {
        /// <summary>
        /// 支払予定表のために、支払先の名称と支払種別・支払方法を読みます（列：支払先コード、支払先名１、支払先名２、支払種別、支払方法）。
        /// </summary>
        public virtual IDataReader SelectShiharai()
        {
            StringBuilder query = new StringBuilder();
            // There is no WHERE and no ORDER BY, so every row is read in whatever order the
            // database returns.
            query.Append("SELECT ShiresakiCode, ShiresakiMei1, ShiresakiMei2, ShiharaiSyubetsu, ShiharaiHoho FROM " + base.TableForArea);
            return base.ExecuteReader(query);
        }
    }
}
