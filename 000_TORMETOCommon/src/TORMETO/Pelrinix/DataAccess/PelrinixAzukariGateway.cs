/*
 * Reads temporary-shipment or held-goods movement rows of one type. Each row is joined to a
 * warehouse name and product details, and the rows are ordered so that each management number's
 * entries sit together within a warehouse.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.DataAccess
{
    /// <summary>
    /// 仮出荷・預り品の受払（PelrinixAzukari：種類 0 仮出荷・1 預り品、管理Noごとの日付・出荷数（預り数）・戻り数）のゲートウェイです。
    /// </summary>
    public class PelrinixAzukariGateway : TableGateway
    {
        private static readonly string[] s_Columns = new string[] {
            "HeaderId", "Gyo", "DataType", "KanriNo", "Hizuke", "SokoCode", "SyukasakiCode", "SyukasakiMei1", "SyukasakiMei2",
            "SyohinCode", "SyohinMei", "LotNo", "LotLimit", "Syukasu", "Modorisu", "SuryoKeta", "Biko" };

        private static readonly string[] s_Keys = new string[] { "HeaderId", "Gyo" };

        protected override string Table { get { return "PelrinixAzukari"; } }

        protected override string[] Columns { get { return s_Columns; } }

        protected override string[] Keys { get { return s_Keys; } }

        /// <summary>
        /// 種類の受払のうち日付が終了日まで（0 なら制限なし）のものを、倉庫・管理No・日付・伝票・行の順に読みます
        /// （列は Columns の順、倉庫名、商品の商品名２・規格型番・色・サイズ）。
        /// </summary>
        public virtual IDataReader SelectByType(AzuDataType dataType, int hizukeTo)
        {
            List<IDbDataParameter> prms = new List<IDbDataParameter>();
            prms.Add(DatabaseFactory.CreateParameter("@DataType", DbType.Int16, (short)dataType));
            // The warehouse name comes from PelrinixEms rows whose EmsId is Soko and whose Kbn
            // matches the row's SokoCode.
            prms.Add(DatabaseFactory.CreateParameter("@EmsId", DbType.Int16, (short)EmsId.Soko));
            StringBuilder query = new StringBuilder();
            // The reader holds the 17 s_Columns at ordinals 0 to 16, then the warehouse name at
            // 17, then product name 2, spec/model number, color and size at 18 to 21. With LEFT
            // JOIN, rows with no matching warehouse or product are still returned, with those
            // columns null.
            query.Append("SELECT a." + string.Join(", a.", s_Columns) + ", e.Name, s.SyohinMei2, s.KikakuKataban, s.Color, s.Size FROM " + base.TableForArea + " a");
            query.Append(" LEFT JOIN PelrinixEms e ON e.EmsId = @EmsId AND e.Kbn = a.SokoCode");
            query.Append(" LEFT JOIN PelrinixSyohin s ON s.SyohinCode = a.SyohinCode");
            query.Append(" WHERE a.DataType = @DataType");
            // A hizukeTo of 0 applies no upper date limit.
            if (hizukeTo != 0)
            {
                prms.Add(DatabaseFactory.CreateParameter("@HizukeTo", DbType.Int32, hizukeTo));
                query.Append(" AND a.Hizuke <= @HizukeTo");
            }
            // Ordering by SokoCode, then KanriNo, then Hizuke places the entries for one
            // management number together in date order. HeaderId and Gyo order entries that share
            // a date.
            query.Append(" ORDER BY a.SokoCode, a.KanriNo, a.Hizuke, a.HeaderId, a.Gyo");
            return base.ExecuteReader(query, prms);
        }
    }
}
