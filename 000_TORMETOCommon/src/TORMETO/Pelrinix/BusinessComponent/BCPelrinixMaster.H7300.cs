/*
 * Reads staff records from the Emst master gateway, adding a code condition only when the operator
 * is Equal, and maps code and name from each row.
 */
using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.DataAccess;

namespace TORMETO.Pelrinix.BusinessComponent
{
    public partial class BCPelrinixMaster
    {
        /// <summary>担当者マスターから、条件（担当者コードが等しい）に合う担当者を返します。</summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEEMST>> FindEmst(BEEMSTCondition condition)
        {
            List<KeyValuePair<string, object>> where = new List<KeyValuePair<string, object>>();
            // Under any operator other than Equal no condition is passed and the code in the
            // condition is ignored.
            if (condition.emst_kbnOperator == WhereQueryOperator.Equal) { where.Add(new KeyValuePair<string, object>("Kbn", condition.emst_kbn)); }
            List<BEEMST> rows = new List<BEEMST>();
            using (IDataReader reader = PelrinixMasterGateway.Emst().Select(where.ToArray()))
            {
                while (reader.Read())
                {
                    // Column 0 is the staff code and column 1 the name.
                    rows.Add(new BEEMST() { emst_kbn = TableGateway.FromDBString(reader, 0), emst_str = TableGateway.FromDBString(reader, 1) });
                }
            }
            return new BusinessEntityResult<List<BEEMST>>() { Target = rows };
        }
    }
}
