/*
 * Reads master lists for the code search screens. Each public method picks a PelrinixMasterGateway
 * factory and gives Read a mapping from reader columns to an entity. Some also pass column/value
 * conditions built with Where. Read runs the select and wraps the list in a result, so every
 * method returns a result with Target set and no error path of its own.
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
    /// 参照画面（コードの検索画面）に出すマスターを読むビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCPelrinixRef : ContextBoundObject
    {
        /// <summary>
        /// Opens the reader with the given conditions, maps every record through create, and
        /// disposes the reader when done or on an exception. With no conditions the params array is
        /// empty, and an empty reader gives an empty list.
        /// </summary>
        private static BusinessEntityResult<List<T>> Read<T>(PelrinixMasterGateway gateway, Func<IDataRecord, T> create, params KeyValuePair<string, object>[] conditions)
        {
            List<T> list = new List<T>();
            using (IDataReader reader = gateway.Select(conditions))
            {
                while (reader.Read())
                {
                    list.Add(create(reader));
                }
            }
            return new BusinessEntityResult<List<T>>() { Target = list };
        }

        /// <summary>
        /// Pairs a gateway column name with the value it must equal.
        /// </summary>
        private static KeyValuePair<string, object> Where(string column, object value)
        {
            return new KeyValuePair<string, object>(column, value);
        }

        /// <summary>得意先を読みます。</summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BESakuinTms>> GetTmsList()
        {
            // Columns 0 to 2 are customer code and two names; no condition is passed.
            return Read(PelrinixMasterGateway.Tokuisaki(), r => new BESakuinTms()
            {
                TokuisakiCode = TableGateway.FromDBString(r, 0),
                TokuisakiMei1 = TableGateway.FromDBString(r, 1),
                TokuisakiMei2 = TableGateway.FromDBString(r, 2),
            });
        }

        /// <summary>商品を読みます。</summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BESakuinSms>> GetSmsList()
        {
            // Columns 0 and 1 are product code and name; no condition is passed.
            return Read(PelrinixMasterGateway.Syohin(), r => new BESakuinSms()
            {
                SyohinCode = TableGateway.FromDBString(r, 0),
                SyohinMei = TableGateway.FromDBString(r, 1),
            });
        }

        /// <summary>仕入先（支払先）を読みます。</summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BESakuinRms>> GetRmsList()
        {
            // Same layout as customers: code and two names, with no condition.
            return Read(PelrinixMasterGateway.Shiresaki(), r => new BESakuinRms()
            {
                ShiresakiCode = TableGateway.FromDBString(r, 0),
                ShiresakiMei1 = TableGateway.FromDBString(r, 1),
                ShiresakiMei2 = TableGateway.FromDBString(r, 2),
            });
        }

        /// <summary>区分の種類の区分を読みます。</summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEEMS>> GetEmsList(EmsId emsId)
        {
            // Only the requested code kind is asked for, passed as short as in FindEms.
            return Read(PelrinixMasterGateway.Ems(), r => new BEEMS()
            {
                ems_id = (EmsId)TableGateway.FromDBShort(r, 0),
                ems_kbn = TableGateway.FromDBString(r, 1),
                ems_str = TableGateway.FromDBString(r, 2),
            }, Where("EmsId", (short)emsId));
        }

        /// <summary>部門を読みます。</summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEEMSB>> GetEmsbList()
        {
            // Columns are department code, then name, with no condition.
            return Read(PelrinixMasterGateway.Emsb(), r => new BEEMSB()
            {
                emsb_kbn = TableGateway.FromDBString(r, 0),
                emsb_str = TableGateway.FromDBString(r, 1),
            });
        }

        /// <summary>担当者を読みます。</summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEEMST>> GetEmstList()
        {
            // Columns are staff code, then name, with no condition.
            return Read(PelrinixMasterGateway.Emst(), r => new BEEMST()
            {
                emst_kbn = TableGateway.FromDBString(r, 0),
                emst_str = TableGateway.FromDBString(r, 1),
            });
        }

        /// <summary>
        /// 部門グループを読みます。コードを渡すとそのコードの、ID（0 以外）を渡すとその ID の部門グループだけを読みます。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BESakuinBmg>> GetBmgList(string code, int id)
        {
            // Each condition is added only when given: a null or empty code and an id of 0 add
            // nothing. GetBmgList(null, 0) passes no condition, and a code plus a non-zero id
            // passes both.
            List<KeyValuePair<string, object>> conditions = new List<KeyValuePair<string, object>>();
            if (!string.IsNullOrEmpty(code))
            {
                conditions.Add(Where("Code", code));
            }
            if (id != 0)
            {
                conditions.Add(Where("Id", id));
            }
            // Column 0 is the integer id, 1 the code and 2 the name.
            return Read(PelrinixMasterGateway.BumonGroup(), r => new BESakuinBmg()
            {
                bmg_id = TableGateway.FromDBInt(r, 0),
                bmg_code = TableGateway.FromDBString(r, 1),
                bmg_name = TableGateway.FromDBString(r, 2),
            }, conditions.ToArray());
        }

        /// <summary>業務の締日を読みます。</summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BESMB>> GetSmbList(PelrinixKanApplicationType sys)
        {
            // Filtered by system type passed as short; columns are system, closing day and name.
            return Read(PelrinixMasterGateway.Shimebi(), r => new BESMB()
            {
                smb_sys = (PelrinixKanApplicationType)TableGateway.FromDBShort(r, 0),
                smb_smb = TableGateway.FromDBShort(r, 1),
                smb_mei = TableGateway.FromDBString(r, 2),
            }, Where("Sys", (short)sys));
        }

        /// <summary>業務の締日の期間（履歴）を読みます。</summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BESMBR>> GetSmbrList(PelrinixKanApplicationType sys, short shimebi)
        {
            // Both the system and closing-day conditions are passed; columns 2 and 3 hold integer
            // dates that are wrapped in IntDate.
            return Read(PelrinixMasterGateway.ShimebiRireki(), r => new BESMBR()
            {
                smb_sys = (PelrinixKanApplicationType)TableGateway.FromDBShort(r, 0),
                smb_smb = TableGateway.FromDBShort(r, 1),
                smbr_sseiymd = new IntDate(TableGateway.FromDBInt(r, 2)),
                smbr_eseiymd = new IntDate(TableGateway.FromDBInt(r, 3)),
            }, Where("Sys", (short)sys), Where("Smb", shimebi));
        }

        /// <summary>口座を読みます。</summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BESakuinBank>> GetBankList()
        {
            // Columns are account code, then name.
            return Read(PelrinixMasterGateway.Koza(), r => new BESakuinBank()
            {
                KozaCode = TableGateway.FromDBString(r, 0),
                KozaMei = TableGateway.FromDBString(r, 1),
            });
        }

        /// <summary>直送先を読みます。</summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BESakuinYms>> GetYmsList()
        {
            // Columns are destination code, then name; FindYms reads destinations through a
            // different gateway.
            return Read(PelrinixMasterGateway.Chokusosaki(), r => new BESakuinYms()
            {
                ChokusosakiCode = TableGateway.FromDBString(r, 0),
                ChokusosakiMei = TableGateway.FromDBString(r, 1),
            });
        }

        /// <summary>プロジェクトを読みます。</summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEPJMS>> GetPjmsList()
        {
            // Columns are project code, then name.
            return Read(PelrinixMasterGateway.Project(), r => new BEPJMS()
            {
                pjms_code = TableGateway.FromDBString(r, 0),
                pjms_name = TableGateway.FromDBString(r, 1),
            });
        }

        /// <summary>製品を読みます。</summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BESakuinPar>> GetParList()
        {
            // Columns are product code, then name.
            return Read(PelrinixMasterGateway.Seihin(), r => new BESakuinPar()
            {
                SeihinCode = TableGateway.FromDBString(r, 0),
                SeihinMei = TableGateway.FromDBString(r, 1),
            });
        }
    }
}
