/*
 * Finds code records (EMS), products (SMS) and stock (ZMS) by condition. The code and product
 * lookups turn each Equal operator into a column/value pair for a PelrinixMasterGateway select.
 * The stock lookup instead reads every stock row with its warehouse name, then filters and removes
 * duplicates in memory.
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
    /// <summary>
    /// 区分（EMS）・商品（SMS）・在庫（ZMS）のマスターを条件で探すビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public partial class BCPelrinixMaster : ContextBoundObject
    {
        /// <summary>
        /// Column names for the product gateway. Their order fixes the reader indexes 0 to 12 that
        /// FindSms maps, so a column added or moved here must be matched there.
        /// </summary>
        private static readonly string[] s_SyohinColumns = new string[] {
            "SyohinCode", "SyohinMei", "SyohinMei2", "KikakuKataban", "Color", "Size", "MasterKubun", "Irisu", "IrisuKeta",
            "SuryoKeta", "LotKanri", "SystemKubun", "ZaikoKanri" };

        /// <summary>区分マスターから、条件（等しい）に合う区分を区分コードの順に返します。</summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEEMS>> FindEms(BEEMSCondition condition)
        {
            List<KeyValuePair<string, object>> where = new List<KeyValuePair<string, object>>();
            // The EmsId enum is passed as short and read back with FromDBShort below; both pairs
            // are passed when both operators are Equal.
            if (condition.ems_idOperator == WhereQueryOperator.Equal) { where.Add(new KeyValuePair<string, object>("EmsId", (short)condition.ems_id)); }
            if (condition.ems_kbnOperator == WhereQueryOperator.Equal) { where.Add(new KeyValuePair<string, object>("Kbn", condition.ems_kbn)); }
            List<BEEMS> rows = new List<BEEMS>();
            using (IDataReader reader = PelrinixMasterGateway.Ems().Select(where.ToArray()))
            {
                while (reader.Read())
                {
                    rows.Add(new BEEMS() { ems_id = (EmsId)TableGateway.FromDBShort(reader, 0), ems_kbn = TableGateway.FromDBString(reader, 1), ems_str = TableGateway.FromDBString(reader, 2) });
                }
            }
            return new BusinessEntityResult<List<BEEMS>>() { Target = rows };
        }

        /// <summary>商品マスターから、条件（商品コードが等しい）に合う商品を返します。</summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BESMS>> FindSms(BESMSCondition condition)
        {
            List<KeyValuePair<string, object>> where = new List<KeyValuePair<string, object>>();
            if (condition.sms_scdOperator == WhereQueryOperator.Equal) { where.Add(new KeyValuePair<string, object>("SyohinCode", condition.sms_scd)); }
            List<BESMS> rows = new List<BESMS>();
            // Table name, column list and key column are given directly here, and SyohinCode is
            // both the key column and the filter column name.
            using (IDataReader reader = new PelrinixMasterGateway("PelrinixSyohin", s_SyohinColumns, new[] { "SyohinCode" }).Select(where.ToArray()))
            {
                while (reader.Read())
                {
                    rows.Add(new BESMS()
                    {
                        sms_scd = TableGateway.FromDBString(reader, 0),
                        sms_mei = TableGateway.FromDBString(reader, 1),
                        sms_hinmei2 = TableGateway.FromDBString(reader, 2),
                        sms_kikaku = TableGateway.FromDBString(reader, 3),
                        sms_color = TableGateway.FromDBString(reader, 4),
                        sms_size = TableGateway.FromDBString(reader, 5),
                        sms_mkbn = (MasterType)TableGateway.FromDBShort(reader, 6),
                        sms_iri = reader.IsDBNull(7) ? 0m : reader.GetDecimal(7),
                        sms_iketa = TableGateway.FromDBShort(reader, 8),
                        sms_sketa = TableGateway.FromDBShort(reader, 9),
                        sms_lkbn = (RevOnOffType)TableGateway.FromDBShort(reader, 10),
                        sms_syskbn = (SystemType)TableGateway.FromDBShort(reader, 11),
                        sms_zkbn = (RevOnOffType)TableGateway.FromDBShort(reader, 12),
                    });
                }
            }
            return new BusinessEntityResult<List<BESMS>>() { Target = rows };
        }

        /// <summary>在庫から、条件（倉庫・商品が等しい）に合う倉庫・商品の在庫を返します（ロットは最初のロットのロケーションで１件にまとめます）。</summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEZMS>> FindZms(BEZMSCondition condition)
        {
            List<BEZMS> rows = new List<BEZMS>();
            // No condition reaches the gateway: every stock row is read and filtered in the loop,
            // so the work grows with the whole stock table.
            using (IDataReader reader = new PelrinixZaikoGateway().SelectWithSokoMei())
            {
                while (reader.Read())
                {
                    string souko = TableGateway.FromDBString(reader, 0);
                    string scd = TableGateway.FromDBString(reader, 1);
                    // Rows failing an Equal condition are skipped. Only the first row the reader
                    // returns for each warehouse and product pair is kept, so that row's column 14
                    // location is the one returned. rows.Exists scans the built list on every row.
                    if ((condition.zms_soukoOperator == WhereQueryOperator.Equal && souko != condition.zms_souko)
                        || (condition.zms_scdOperator == WhereQueryOperator.Equal && scd != condition.zms_scd)
                        || rows.Exists(row => row.zms_souko == souko && row.zms_scd == scd))
                    {
                        continue;
                    }
                    rows.Add(new BEZMS() { zms_souko = souko, zms_scd = scd, zms_locno = TableGateway.FromDBString(reader, 14) });
                }
            }
            return new BusinessEntityResult<List<BEZMS>>() { Target = rows };
        }
    }
}
