/*
 * Looks up delivery destinations through PelrinixSyukaLabelGateway.SelectChokusosaki, passing a
 * list of at most one code built from the condition, and maps the code and two names from each
 * row.
 */
using System;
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
        /// <summary>直送先マスターから、直送先コードが等しい（比べ方が Equal のとき。空のコードなら全件）直送先を返します。</summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEYMS>> FindYms(BEYMSCondition condition)
        {
            List<string> codes = new List<string>();
            // A code is added when the operator is Equal or the code is non-empty. A non-empty
            // code therefore filters even under another operator, and Equal with a null code
            // passes an empty string. Otherwise the list stays empty.
            if (condition.yms_tcdOperator == WhereQueryOperator.Equal || !string.IsNullOrEmpty(condition.yms_tcd))
            {
                codes.Add(condition.yms_tcd ?? string.Empty);
            }
            List<BEYMS> rows = new List<BEYMS>();
            using (IDataReader reader = new PelrinixSyukaLabelGateway().SelectChokusosaki(codes))
            {
                while (reader.Read())
                {
                    rows.Add(new BEYMS()
                    {
                        yms_tcd = TableGateway.FromDBString(reader, 0),
                        yms_mei1 = TableGateway.FromDBString(reader, 1),
                        yms_mei2 = TableGateway.FromDBString(reader, 2),
                    });
                }
            }
            return new BusinessEntityResult<List<BEYMS>>() { Target = rows };
        }
    }
}
