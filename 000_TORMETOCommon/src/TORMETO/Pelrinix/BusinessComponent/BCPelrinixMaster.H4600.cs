using System.Collections.Generic;
using System.Data;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.DataAccess;

namespace TORMETO.Pelrinix.BusinessComponent
{
    public partial class BCPelrinixMaster
    {
        /// <summary>自由書式（PelrinixRay）を、種類が等しい（比べ方が Equal のとき）ものだけ書式番号の順（OrderByDirection なら逆順）に返します。</summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BERAY>> FindRay(BERAYCondition condition)
        {
            List<BERAY> rows = new List<BERAY>();
            using (IDataReader reader = new PelrinixMasterGateway("PelrinixRay", new[] { "RayNo", "FlId", "Str0" }, new[] { "FlId", "RayNo" }).SelectAll())
            {
                while (reader.Read())
                {
                    BERAY row = new BERAY()
                    {
                        ray_rayno = TableGateway.FromDBShort(reader, 0),
                        ray_flid = TableGateway.FromDBShort(reader, 1),
                        ray_str0 = TableGateway.FromDBString(reader, 2),
                    };
                    if (condition.ray_flidOperator != WhereQueryOperator.Equal || row.ray_flid == condition.ray_flid)
                    {
                        rows.Add(row);
                    }
                }
            }
            rows = condition.OrderByDirection ? rows.OrderByDescending(r => r.ray_rayno).ToList() : rows.OrderBy(r => r.ray_rayno).ToList();
            return new BusinessEntityResult<List<BERAY>>() { Target = rows };
        }
    }
}
