/*
 * Maps the stock table, keyed by warehouse, product and lot number. It also reads every stock row
 * with its warehouse name attached.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.DataAccess
{
    /// <summary>
    /// 在庫（PelrinixZaiko：倉庫・商品・ロットごとの在庫数と評価単価。ロット管理しない商品のロットNoは空、使用禁止のロットは ShiyoKinshi 1、最終出荷日・最終仕入日）のゲートウェイです。
    /// </summary>
    public partial class PelrinixZaikoGateway : TableGateway
    {
        /// <summary>
        /// SelectWithSokoMei prefixes each of these 20 names with "z.", so this order fixes the
        /// reader's first 20 columns.
        /// </summary>
        private static readonly string[] s_Columns = new string[] {
            "SokoCode", "SyohinCode", "LotNo", "LotYukoKigen", "SyohinMei", "SyohinMei2", "KikakuKataban", "Color", "Size",
            "Tani", "Suryo", "SuryoKeta", "HyokaTanka", "TankaKeta", "LocationNo", "Irisu", "IrisuKeta", "ShiyoKinshi", "SaisyuSyukabi", "SaisyuShirebi" };

        private static readonly string[] s_Keys = new string[] { "SokoCode", "SyohinCode", "LotNo" };

        protected override string Table { get { return "PelrinixZaiko"; } }

        protected override string[] Columns { get { return s_Columns; } }

        protected override string[] Keys { get { return s_Keys; } }

        /// <summary>
        /// 在庫を倉庫・商品・ロットNoの順に読みます（列は Columns の順、最後に倉庫名）。
        /// </summary>
        public virtual IDataReader SelectWithSokoMei()
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            prms.Add(DatabaseFactory.CreateParameter("@EmsId", DbType.Int16, (short)EmsId.Soko));
            StringBuilder query = new StringBuilder();
            // string.Join with ", z." plus the leading "z." gives "z.SokoCode, z.SyohinCode, …",
            // and e.Name lands at index 20.
            query.Append("SELECT z." + string.Join(", z.", s_Columns) + ", e.Name FROM " + base.TableForArea + " z");
            // The name comes from the PelrinixEms row whose EmsId is EmsId.Soko and whose Kbn
            // equals the warehouse code. Stock without such a row still appears, with a null name.
            query.Append(" LEFT JOIN PelrinixEms e ON e.EmsId = @EmsId AND e.Kbn = z.SokoCode");
            query.Append(" ORDER BY z.SokoCode, z.SyohinCode, z.LotNo");
            return base.ExecuteReader(query, prms);
        }
    }
}
