/*
 * Reads one payee's names, address, postcode, closing day and contact person for a payment
 * statement.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Pelrinix.DataAccess
{
    public partial class PelrinixShiresakiGateway
    {
        /// <summary>
        /// 支払明細書のために、支払先を１件読みます（列：支払先コード、支払先名１、支払先名２、住所１、住所２、郵便番号、締日、先方担当者名）。
        /// </summary>
        public virtual IDataReader SelectMeisaisyo(string shiresakiCode)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            prms.Add(DatabaseFactory.CreateParameter("@ShiresakiCode", DbType.String, shiresakiCode));
            StringBuilder query = new StringBuilder();
            // The columns are listed in the query itself, not taken from s_Columns.
            query.Append("SELECT ShiresakiCode, ShiresakiMei1, ShiresakiMei2, Jyusyo1, Jyusyo2, YubinBango, Shimebi, SenpoTantosyaMei FROM " + base.TableForArea);
            // The code is matched exactly; an unknown code gives a reader with no rows.
            query.Append(" WHERE ShiresakiCode = @ShiresakiCode");
            return base.ExecuteReader(query, prms);
        }
    }
}
