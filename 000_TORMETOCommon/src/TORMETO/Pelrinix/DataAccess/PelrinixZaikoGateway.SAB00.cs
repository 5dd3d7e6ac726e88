/*
 * Lists stock with a nonzero quantity that has passed a cutoff date. An item qualifies through the
 * product's validity end date or, when asked, through the lot's expiry, and the query joins the
 * product table and the warehouse-name table.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.DataAccess
{
    public partial class PelrinixZaikoGateway
    {
        /// <summary>
        /// 期限切れの在庫を倉庫・商品・ロットNoの順に読みます。商品の有効期間終了日（PelrinixSyohin.YukoKikanTo）が基準日以前のもの、
        /// withLot なら有効期限が基準日以前のロットのものも読みます。withoutKinshi なら使用禁止のものを除きます。
        /// 列：0 倉庫コード、1 倉庫名、2 商品コード、3 商品名、4 商品名２、5 規格・型番、6 カラー、7 サイズ、8 ロットNo、9 ロットの有効期限、
        /// 10 有効期間終了日、11 単位、12 数量、13 数量の小数桁、14 評価単価、15 単価の小数桁、16 ロケーションNo、17～21 商品区分１～５
        /// </summary>
        public virtual IDataReader SelectKigenGire(int calcDateTo, bool withLot, bool withoutKinshi)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            prms.Add(DatabaseFactory.CreateParameter("@EmsId", DbType.Int16, (short)EmsId.Soko));
            prms.Add(DatabaseFactory.CreateParameter("@CalcDateTo", DbType.Int32, calcDateTo));
            // Both flags are sent as 0 or 1 and tested inside the SQL, so one query text serves
            // every combination.
            prms.Add(DatabaseFactory.CreateParameter("@WithLot", DbType.Int16, (short)(withLot ? 1 : 0)));
            prms.Add(DatabaseFactory.CreateParameter("@WithoutKinshi", DbType.Int16, (short)(withoutKinshi ? 1 : 0)));
            StringBuilder query = new StringBuilder();
            query.Append("SELECT z.SokoCode, e.Name, z.SyohinCode, z.SyohinMei, z.SyohinMei2, z.KikakuKataban, z.Color, z.Size, z.LotNo, z.LotYukoKigen,");
            query.Append(" s.YukoKikanTo, z.Tani, z.Suryo, z.SuryoKeta, z.HyokaTanka, z.TankaKeta, z.LocationNo,");
            query.Append(" s.SyohinKubun1, s.SyohinKubun2, s.SyohinKubun3, s.SyohinKubun4, s.SyohinKubun5");
            query.Append(" FROM " + base.TableForArea + " z");
            query.Append(" LEFT JOIN PelrinixSyohin s ON s.SyohinCode = z.SyohinCode");
            query.Append(" LEFT JOIN PelrinixEms e ON e.EmsId = @EmsId AND e.Kbn = z.SokoCode");
            // Rows with a zero quantity never appear, whatever their dates.
            query.Append(" WHERE z.Suryo <> 0");
            // An end date of 0 means "none" and never matches. With no product row, the LEFT JOIN
            // leaves YukoKikanTo null, so that stock can enter only through the lot test.
            query.Append(" AND ((s.YukoKikanTo > 0 AND s.YukoKikanTo <= @CalcDateTo)");
            // The lot test needs a nonempty LotNo and an expiry above 0. An expiry equal to the
            // cutoff counts as expired.
            query.Append(" OR (@WithLot = 1 AND z.LotNo <> '' AND z.LotYukoKigen > 0 AND z.LotYukoKigen <= @CalcDateTo))");
            // A null ShiyoKinshi counts as 0, so that stock is kept even when withoutKinshi is
            // true.
            query.Append(" AND (@WithoutKinshi = 0 OR COALESCE(z.ShiyoKinshi, 0) = 0)");
            query.Append(" ORDER BY z.SokoCode, z.SyohinCode, z.LotNo");
            return base.ExecuteReader(query, prms);
        }
    }
}
