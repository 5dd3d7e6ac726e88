/*
 * Three lookups that each build an equality list from the condition, read rows through a gateway
 * and map them to entities. Suppliers come from PelrinixShiresakiGateway.SelectForLabel;
 * departments are read twice from the Emsb master gateway, once as BEMasterBumon and once as
 * BEEMSB. The two department lookups read the same gateway but differ in when a code condition is
 * added and how a null code is passed.
 */
using System;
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
        // 部門の参照の制限（ログインした人の部門ごとの参照権限）を持つ表はこのデータ領域にないため、
        // 仕入先・部門はどれも制限なし（BumonLockType.NotLocked）として返します。

        /// <summary>仕入先マスターから、仕入先コードが等しい（比べ方が Equal のとき）仕入先を返します。</summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEMasterRms>> FindRms(BEMasterRmsCondition condition)
        {
            List<KeyValuePair<string, object>> equals = new List<KeyValuePair<string, object>>();
            if (condition.TorihikisakiCodeOperator == WhereQueryOperator.Equal)
            {
                // A null code is compared as an empty string; any other operator adds no
                // condition.
                equals.Add(new KeyValuePair<string, object>("ShiresakiCode", condition.TorihikisakiCode ?? string.Empty));
            }
            List<BEMasterRms> rows = new List<BEMasterRms>();
            // Columns read are 0 for the code, 1 and 2 for the names and 11 for the payment
            // supplier.
            using (IDataReader reader = new PelrinixShiresakiGateway().SelectForLabel(equals, new List<string[]>(), new List<string>(), false, 0, 0))
            {
                while (reader.Read())
                {
                    string code = TableGateway.FromDBString(reader, 0);
                    string shiharaisaki = TableGateway.FromDBString(reader, 11);
                    rows.Add(new BEMasterRms()
                    {
                        TorihikisakiCode = code,
                        TorihikisakiMei1 = TableGateway.FromDBString(reader, 1),
                        TorihikisakiMei2 = TableGateway.FromDBString(reader, 2),
                        // 支払先のない仕入先は自分が支払先です。
                        ShiharaisakiCode = string.IsNullOrEmpty(shiharaisaki) ? code : shiharaisaki,
                        BumonLockType = BumonLockType.NotLocked,
                    });
                }
            }
            return new BusinessEntityResult<List<BEMasterRms>>() { Target = rows };
        }

        /// <summary>部門マスターから、部門コードが等しい（比べ方が Equal のとき）部門を返します。</summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEMasterBumon>> FindBumon(BEMasterBumonCondition condition)
        {
            List<KeyValuePair<string, object>> where = new List<KeyValuePair<string, object>>();
            // The department code is matched against the Kbn column of the Emsb gateway, and a
            // null code becomes an empty string.
            if (condition.BumonCodeOperator == WhereQueryOperator.Equal)
            {
                where.Add(new KeyValuePair<string, object>("Kbn", condition.BumonCode ?? string.Empty));
            }
            List<BEMasterBumon> rows = new List<BEMasterBumon>();
            using (IDataReader reader = PelrinixMasterGateway.Emsb().Select(where.ToArray()))
            {
                while (reader.Read())
                {
                    rows.Add(new BEMasterBumon()
                    {
                        BumonCode = TableGateway.FromDBString(reader, 0),
                        BumonMei = TableGateway.FromDBString(reader, 1),
                        BumonLockType = BumonLockType.NotLocked,
                    });
                }
            }
            return new BusinessEntityResult<List<BEMasterBumon>>() { Target = rows };
        }

        /// <summary>部門（区分）マスターから、部門コードが等しい部門を返します（コードが空なら全件）。</summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEEMSB>> FindEmsb(BEEMSBCondition condition)
        {
            // Unlike FindBumon, a non-empty code filters under any operator, and the value is
            // passed as it is, so Equal with a null code passes null.
            List<KeyValuePair<string, object>> where = new List<KeyValuePair<string, object>>();
            // 等しい条件の空のコードは、どの部門にも当たりません（元帳の条件画面が空の主担当部門を探します）。
            if (!string.IsNullOrEmpty(condition.emsb_kbn) || condition.emsb_kbnOperator == WhereQueryOperator.Equal)
            {
                where.Add(new KeyValuePair<string, object>("Kbn", condition.emsb_kbn));
            }
            List<BEEMSB> rows = new List<BEEMSB>();
            using (IDataReader reader = PelrinixMasterGateway.Emsb().Select(where.ToArray()))
            {
                while (reader.Read())
                {
                    rows.Add(new BEEMSB() { emsb_kbn = TableGateway.FromDBString(reader, 0), emsb_str = TableGateway.FromDBString(reader, 1) });
                }
            }
            return new BusinessEntityResult<List<BEEMSB>>() { Target = rows };
        }
    }
}
