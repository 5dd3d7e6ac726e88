/*
 * Reads and writes deal item setting rows through DealItemSettingGateway, converting between
 * BEDealItemSetting entities and column values. Each public method creates its own gateway, so
 * calls share no state; the class attributes attach exception, logging and session handling, and
 * each method declares a required transaction. Flags are stored as short 0 or 1 and enums as short
 * values, and CreateFromReader converts them back, so its column order must match the gateway's
 * SelectPhrase. Insert and Update stamp UpdateTime on the caller's entity before writing and
 * return that same instance.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;

using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    //=============================================================================
    /// <summary>
    /// 取引データ項目設定   
    /// </summary>
    //=============================================================================
    [ExceptionContext(DADealItemSetting.Info, DADealItemSetting.ErrCode, ServerLayerType.DataAccess)]
    [LoggingContextAttribute]
    [SessionContextAttribute(SessionMode.FullAuto)]
    internal class DADealItemSetting : ContextBoundObject
    {
        /// <summary>
        /// Info and ErrCode are the values passed to this class's ExceptionContext attribute.
        /// </summary>
        internal const string Info = "取引データ項目設定";
        internal const string ErrCode = "DADIS";

        //-------------------------------------------------------------------------
        /// <summary>
        /// 削除
        /// </summary>
        /// <returns></returns>
        //-------------------------------------------------------------------------
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int DeleteAll()
        {
            DealItemSettingGateway dg = new DealItemSettingGateway();
            // Removes every setting row; the returned number comes straight from the gateway.
            return dg.DeleteAll();
        }

        //-------------------------------------------------------------------------
        /// <summary>
        /// 挿入 
        /// </summary>
        /// <param name="beInsert"></param>
        /// <returns></returns>
        //-------------------------------------------------------------------------
        [MethodExceptionAttribute(ExceptionVerbType.Create)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEDealItemSetting Insert(BEDealItemSetting beInsert)
        {
            DealItemSettingGateway dg = new DealItemSettingGateway();

            // The timestamp is set on the passed entity, so the caller holds the same value that
            // was written.
            beInsert.UpdateTime = DateTime.Now;

            // Arguments must follow the gateway's Insert parameter order; each flag becomes 1 for
            // true and 0 for false.
            dg.Insert(beInsert.ItemNumber,
                beInsert.OrgName,
                (short)beInsert.CustomizeType,
                beInsert.DealDataColName,
                (beInsert.IndispensableHubeDOC ? (short)1 : (short)0),
                beInsert.Name,
                (beInsert.DisplayMode ? (short)1 : (short)0),
                beInsert.Priority,
                (beInsert.UseDuplicateCheck ? (short)1 : (short)0),
                TableGateway.ToDBString(beInsert.HubeDOCString),
                TableGateway.ToDBDateTime(beInsert.UpdateTime),
                (short)beInsert.AmountBreakdownType,
                (short)beInsert.TaxClassification,
                (short)beInsert.TaxRate);

            // Returns the argument itself, not a re-read row.
            return beInsert;
        }

        //-------------------------------------------------------------------------
        /// <summary>
        /// Reader から必要な項目を取得して戻す
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        //-------------------------------------------------------------------------
        protected static BEDealItemSetting CreateFromReader(IDataReader reader)
        {
            BEDealItemSetting beDealItemSetting = new BEDealItemSetting();

            // Columns are read by position, with i advancing once per field, so these 14 reads
            // must follow the column order of SelectPhrase.
            int i = 0;

            beDealItemSetting.ItemNumber = reader.GetInt32(i++);
            beDealItemSetting.OrgName = TableGateway.FromDBString(reader, i++);
            beDealItemSetting.CustomizeType = (CustomizeTypeFlags)reader.GetInt16(i++);
            beDealItemSetting.DealDataColName = TableGateway.FromDBString(reader, i++);
            // Any nonzero stored value reads as true, not only 1.
            beDealItemSetting.IndispensableHubeDOC = (reader.GetInt16(i++) == 0 ? false : true);
            beDealItemSetting.Name = TableGateway.FromDBString(reader, i++);
            beDealItemSetting.DisplayMode = (reader.GetInt16(i++) == 0 ? false : true);
            beDealItemSetting.Priority = reader.GetInt32(i++);
            beDealItemSetting.UseDuplicateCheck = (reader.GetInt16(i++) == 0 ? false : true);
            beDealItemSetting.HubeDOCString = TableGateway.FromDBString(reader, i++);
            beDealItemSetting.UpdateTime = TableGateway.FromDBDateTime(reader, i++);
            beDealItemSetting.AmountBreakdownType = (AmountBreakdownType)reader.GetInt16(i++);
            beDealItemSetting.TaxClassification = (TaxClassification)reader.GetInt16(i++);
            beDealItemSetting.TaxRate = TableGateway.FromDBShort(reader, i++);

            return beDealItemSetting;
        }

        //-------------------------------------------------------------------------
        /// <summary>
        /// 取引データ項目設定の抽出(すべて)
        /// </summary>
        /// <returns></returns>
        //-------------------------------------------------------------------------
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEDealItemSetting> Select(bool withUpdlock)
        {
            // Empty list when the table has no rows.
            List<BEDealItemSetting> al = new List<BEDealItemSetting>();

            // 行データ取得
            DealItemSettingGateway dg = new DealItemSettingGateway();

            StringBuilder qry = new StringBuilder();

            WhereQueryBuilder builder = new WhereQueryBuilder(qry);

            // No WHERE is appended and no parameters are added to the builder, so every row is
            // selected.
            qry.Append(dg.SelectPhrase);

            // SQL Server用
            if (withUpdlock)
            {
                // When withUpdlock is true, both this SQL Server hint and then the PostgreSQL hint
                // below are requested from DatabaseFactory and appended, each after a space.
                qry.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            // PostgreSQL用
            if (withUpdlock)
            {
                qry.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // The using block disposes the reader even if mapping a row throws.
            using (IDataReader reader = dg.ExecuteReader(qry, builder.Parameters))
            {
                while (reader.Read())
                {
                    al.Add(CreateFromReader(reader));
                }
            }

            return al;
        }

        //-------------------------------------------------------------------------
        /// <summary>
        /// 取引データ項目設定の抽出(すべて)
        /// </summary>
        /// <returns></returns>
        //-------------------------------------------------------------------------
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEDealItemSetting> Select()
        {
            // Plain read with no lock hint.
            return Select(false);
        }

        //----------------------------------------------------------
        /// <summary>
        /// 取引データ項目設定の取得件数取得 注意:ロックはされません。 
        ///  </summary>
        /// <returns></returns>
        //----------------------------------------------------------
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int SelectCount()
        {
            // 行データ取得
            DealItemSettingGateway DIS_DB = new DealItemSettingGateway();

            StringBuilder qry = new StringBuilder();

            WhereQueryBuilder builder = new WhereQueryBuilder(qry);

            qry.Append(DIS_DB.SelectCountPhrase);

            // SelectCountPhrase runs as-is with no filter or lock hint; the scalar result is
            // unboxed directly to int.
            return (int)DIS_DB.ExecuteScalar(qry, builder.Parameters);
        }

        //-------------------------------------------------------------------------
        /// <summary>
        /// 取引データ項目設定の削除
        /// </summary>
        /// <param name="beDelete"></param>
        /// <returns></returns>
        //-------------------------------------------------------------------------
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(BEDealItemSetting beDelete)
        {
            DealItemSettingGateway dg = new DealItemSettingGateway();
            // Only the entity's ItemNumber is used to choose the row.
            return dg.Delete(beDelete.ItemNumber);
        }

        //-------------------------------------------------------------------------
        /// <summary>
        /// 取引データ項目設定の削除
        /// </summary>
        /// <param name="itemNumber"></param>
        /// <returns></returns>
        //-------------------------------------------------------------------------
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(int itemNumber)
        {
            DealItemSettingGateway dg = new DealItemSettingGateway();
            // Same gateway call as the entity overload, for callers that hold only the number.
            return dg.Delete(itemNumber);
        }

        /// <summary>
        /// Writes every column of the setting identified by ItemNumber and refreshes UpdateTime to
        /// now on the entity. updatedCount receives the gateway's return so a caller can check it,
        /// for example for 0.
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEDealItemSetting Update(BEDealItemSetting beUpdate, out int updatedCount)
        {
            DealItemSettingGateway dg = new DealItemSettingGateway();

            // 更新日付のセット
            beUpdate.UpdateTime = DateTime.Now;

            // Same argument order and 0/1 flag conversion as Insert, except that TaxRate is passed
            // without the short cast used there.
            updatedCount = dg.Update(
                beUpdate.ItemNumber,
                beUpdate.OrgName,
                (short)beUpdate.CustomizeType,
                beUpdate.DealDataColName,
                (beUpdate.IndispensableHubeDOC ? (short)1 : (short)0),
                beUpdate.Name,
                (beUpdate.DisplayMode ? (short)1 : (short)0),
                beUpdate.Priority,
                (beUpdate.UseDuplicateCheck ? (short)1 : (short)0),
                TableGateway.ToDBString(beUpdate.HubeDOCString),
                TableGateway.ToDBDateTime(beUpdate.UpdateTime),
                (short)beUpdate.AmountBreakdownType,
                (short)beUpdate.TaxClassification,
                beUpdate.TaxRate);

            // Returns the passed entity carrying its new UpdateTime.
            return beUpdate;
        }
    }
}
