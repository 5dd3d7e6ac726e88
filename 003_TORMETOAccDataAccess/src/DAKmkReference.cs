/*
 * Maintains the KmkReference table, whose rows are tied to a parent KmkId or HojoId and carry 26
 * related-id columns, alongside the Kmk and Hojo records. One static column table drives
 * everything else: the SELECT list and OR-joined WHERE helpers, the reader that fills an
 * IRelationalKmkId, and the SET lists of the single and batch updates. Instance methods insert,
 * update or delete the row for one parent, run a prepared batch update over many parents, and
 * insert or update BEKmkReference entities in blocks. Two Update overloads write or zero one group
 * of related columns, either for one row or for the whole table. Several of these writes record a
 * LocalDatabase sync log entry, and only when rows were affected.
 */
namespace TORMETO.Acc.DataAccess
{
	using System;
	using System.Data;
	using System.Runtime.CompilerServices;
	using System.Collections.Generic;
	using System.Data.SqlClient;
	using System.Data.Common;
	using System.Text;
	using TORMETO.BaseFramework;
	using TORMETO.BaseFramework.DB;
	using TORMETO.BaseFramework.DataAccess;
	using TORMETO.Acc.BusinessEntity;
    using System.Linq;

	/// <summary>
	/// 科目連携情報テーブルのデータアクセスクラスです。
	/// </summary>
    [ExceptionContext("科目関連情報", "DAKRF", ServerLayerType.DataAccess)]
    [LoggingContext()]
    [SessionContext(SessionMode.FullAuto)]
    internal class DAKmkReference : ContextBoundObject
    {
        /// <summary>
        /// Same text as the first argument of the ExceptionContext attribute on the class.
        /// </summary>
        internal const string Info = "科目関連情報";
        /// <summary>
        /// Same code as the second argument of the ExceptionContext attribute.
        /// </summary>
        internal const string ErrCode = "DAKRF";
        /// <summary>
        /// Block size handed to BatchInsertCommand in BatchInsert.
        /// </summary>
        private const int BatchInsertBlockCount = 10;
        /// <summary>
        /// Block size handed to BatchUpdateCommand in the public BatchUpdate.
        /// </summary>
        private const int BatchUpdateBlockCount = 10;
        /// <summary>
        /// Per-entity criteria text for BatchInsert's sync log; for example, an entity with Id 12
        /// yields "Id = 12".
        /// </summary>
        private const string SyncLogFormat = "Id = {0}";

        /// <summary>
        /// Says whether a reference column holds a Kmk id or a Hojo id. When an IdType names a
        /// parent, its EnumFieldText is also the parent column name in KmkReference.
        /// </summary>
        private enum IdType
        {
            /// <summary>
            /// Tool.GetEnumFieldText turns this value into the column name "KmkId", used in WHERE
            /// clauses and sync log text.
            /// </summary>
            [EnumFieldText("KmkId")]
            Kmk,
            /// <summary>
            /// Resolves to the column name "HojoId" through Tool.GetEnumFieldText.
            /// </summary>
            [EnumFieldText("HojoId")]
            Hojo
        }

        /// <summary>
        /// The 26 related-id columns in a fixed order: 11 tagged Kmk and 15 tagged Hojo. That order
        /// has to match SetReferenceIdFromReader, the parameter list in the private Update, and the
        /// positional values in the private BatchUpdate, because each of them walks these columns
        /// in sequence. Adding or moving an entry means changing all of those places together.
        /// </summary>
        private static PTuple<IdType, string>[] s_ReferenceIdColumns = new PTuple<IdType, string>[]
        {
            PTuple.Create(IdType.Kmk, "DrShikinKmkId"),     // 資金繰りマスタ
            PTuple.Create(IdType.Hojo, "DrShikinCyuId"),    // 資金繰りマスタ
            PTuple.Create(IdType.Hojo, "DrShikinShoId"),    // 資金繰りマスタ
            PTuple.Create(IdType.Kmk, "CrShikinKmkId"),     // 資金繰りマスタ
            PTuple.Create(IdType.Hojo, "CrShikinCyuId"),    // 資金繰りマスタ
            PTuple.Create(IdType.Hojo, "CrShikinShoId"),    // 資金繰りマスタ
            PTuple.Create(IdType.Kmk, "DrCfDirectKmkId"),   // 資金繰りマスタ
            PTuple.Create(IdType.Hojo, "DrCfDirectCyuId"),  // 資金繰りマスタ
            PTuple.Create(IdType.Hojo, "DrCfDirectShoId"),  // 資金繰りマスタ
            PTuple.Create(IdType.Kmk, "CrCfDirectKmkId"),   // 資金繰りマスタ
            PTuple.Create(IdType.Hojo, "CrCfDirectCyuId"),  // 資金繰りマスタ
            PTuple.Create(IdType.Hojo, "CrCfDirectShoId"),  // 資金繰りマスタ
            PTuple.Create(IdType.Kmk, "DrCfIndirectKmkId"), // 資金繰りマスタ
            PTuple.Create(IdType.Hojo, "DrCfIndirectCyuId"),// 資金繰りマスタ
            PTuple.Create(IdType.Hojo, "DrCfIndirectShoId"),// 資金繰りマスタ
            PTuple.Create(IdType.Kmk, "CrCfIndirectKmkId"), // 資金繰りマスタ
            PTuple.Create(IdType.Hojo, "CrCfIndirectCyuId"),// 資金繰りマスタ
            PTuple.Create(IdType.Hojo, "CrCfIndirectShoId"),// 資金繰りマスタ
            PTuple.Create(IdType.Kmk, "CfAdjustmentKmkId"), // 資金繰りマスタ
            PTuple.Create(IdType.Hojo, "CfAdjustmentCyuId"),// 資金繰りマスタ
            PTuple.Create(IdType.Hojo, "CfAdjustmentShoId"),// 資金繰りマスタ
            PTuple.Create(IdType.Kmk, "ConnectionKmkId"),    // 科目科目補助マスタ
            PTuple.Create(IdType.Hojo, "ConnectionHojoId"),  // 科目科目補助マスタ
            PTuple.Create(IdType.Kmk, "ShomiId"),            // 消費税マスタ
            PTuple.Create(IdType.Kmk, "KikinId"),            // 一括諸口伝票マスタ
            PTuple.Create(IdType.Kmk, "SubKikinId"),         // 一括諸口伝票マスタ
        };

		/// <summary>
		/// 受け取ったクエリに、参照IDカラムをカンマで連結して追加します。
		/// </summary>
        public static void AppendReferenceIdColumnQuery(StringBuilder queryString, string tableName)
        {
            // Emits all 26 columns, qualified with the table name, and with no leading or trailing
            // comma. For example, tableName "R" gives "R.DrShikinKmkId, R.DrShikinCyuId, ...,
            // R.SubKikinId". A SELECT built this way lines up with what SetReferenceIdFromReader
            // reads.
            queryString.Append(string.Join(", ", s_ReferenceIdColumns.Select(column =>
            {
                return String.Format("{0}.{1}", tableName, column.Item2);
            }).ToArray()));
        }

        /// <summary>
        /// Builds a WHERE clause that matches rows referring to one id in any column of the chosen
        /// kind. Column names are not table-qualified here, unlike AppendReferenceIdColumnQuery.
        /// The caller supplies the parameter and its value.
        /// </summary>
        public static void AppendWhereReferenceIdQuery(StringBuilder queryString, bool forKmkId, string targetIdParameterName)
        {
            // The keyword is written unconditionally, so the caller must not have started a WHERE
            // clause already.
            queryString.Append("WHERE ");
            // forKmkId true keeps the 11 Kmk-tagged columns; false keeps the 15 Hojo-tagged ones.
            // The same parameter name is compared against every kept column.
            queryString.Append(string.Join(" OR ", s_ReferenceIdColumns.Where(column => column.Item1 == (forKmkId ? IdType.Kmk : IdType.Hojo)).Select(column =>
            {
                // For example, "@Id" on the Kmk side gives "WHERE (DrShikinKmkId = @Id) OR
                // (CrShikinKmkId = @Id) OR ...", with 11 terms in total.
                return String.Format("({0} = {1})", column.Item2, targetIdParameterName);
            }).ToArray()));
        }

        /// <summary>
        /// Reads 26 consecutive integer columns starting at ordinal i and leaves i pointing just
        /// past them. For example, i = 3 on entry becomes 29, so the caller can keep reading later
        /// columns. The ordinals assume the column order emitted by AppendReferenceIdColumnQuery.
        /// </summary>
        public static void SetReferenceIdFromReader(IDataReader reader, ref int i, IRelationalKmkId iRelationalKmkId)
        {
            // Assignment order follows s_ReferenceIdColumns exactly; reordering these lines would
            // put values into the wrong properties without any error.
            iRelationalKmkId.DrShikinKmkId = TableGateway.FromDBInt(reader, i++);
            iRelationalKmkId.DrShikinCyuId = TableGateway.FromDBInt(reader, i++);
            iRelationalKmkId.DrShikinShoId = TableGateway.FromDBInt(reader, i++);
            iRelationalKmkId.CrShikinKmkId = TableGateway.FromDBInt(reader, i++);
            iRelationalKmkId.CrShikinCyuId = TableGateway.FromDBInt(reader, i++);
            iRelationalKmkId.CrShikinShoId = TableGateway.FromDBInt(reader, i++);

            // Cash-flow direct group: debit then credit, each as Kmk, Cyu, Sho.
            iRelationalKmkId.DrCfDirectKmkId = TableGateway.FromDBInt(reader, i++);
            iRelationalKmkId.DrCfDirectCyuId = TableGateway.FromDBInt(reader, i++);
            iRelationalKmkId.DrCfDirectShoId = TableGateway.FromDBInt(reader, i++);
            iRelationalKmkId.CrCfDirectKmkId = TableGateway.FromDBInt(reader, i++);
            iRelationalKmkId.CrCfDirectCyuId = TableGateway.FromDBInt(reader, i++);
            iRelationalKmkId.CrCfDirectShoId = TableGateway.FromDBInt(reader, i++);

            // Cash-flow indirect group, in the same debit/credit and Kmk/Cyu/Sho order.
            iRelationalKmkId.DrCfIndirectKmkId = TableGateway.FromDBInt(reader, i++);
            iRelationalKmkId.DrCfIndirectCyuId = TableGateway.FromDBInt(reader, i++);
            iRelationalKmkId.DrCfIndirectShoId = TableGateway.FromDBInt(reader, i++);
            iRelationalKmkId.CrCfIndirectKmkId = TableGateway.FromDBInt(reader, i++);
            iRelationalKmkId.CrCfIndirectCyuId = TableGateway.FromDBInt(reader, i++);
            iRelationalKmkId.CrCfIndirectShoId = TableGateway.FromDBInt(reader, i++);

            // Adjustment group: a single Kmk/Cyu/Sho triple with no debit or credit side.
            iRelationalKmkId.CfAdjustmentKmkId = TableGateway.FromDBInt(reader, i++);
            iRelationalKmkId.CfAdjustmentCyuId = TableGateway.FromDBInt(reader, i++);
            iRelationalKmkId.CfAdjustmentShoId = TableGateway.FromDBInt(reader, i++);

            // Last five columns, matching the tail of s_ReferenceIdColumns.
            iRelationalKmkId.ConnectionKmkId = TableGateway.FromDBInt(reader, i++);
            iRelationalKmkId.ConnectionHojoId = TableGateway.FromDBInt(reader, i++);
            iRelationalKmkId.ShomiId = TableGateway.FromDBInt(reader, i++);
            iRelationalKmkId.KikinId = TableGateway.FromDBInt(reader, i++);
            iRelationalKmkId.SubKikinId = TableGateway.FromDBInt(reader, i++);
        }

        #region データ登録

        /// <summary>
        /// 科目テーブルへの登録に合わせて、KmkReferenceテーブルにも登録します。
        /// </summary>
        /// <param name="beInsert">登録するデータが格納されたフィールドを保有するオブジェクトです。</param>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void InsertForKmk(BEKmk beInsert)
        {
            // A new KmkReference id is drawn and stored on the entity before Insert runs. The
            // entity keeps that id even when Insert returns early because beInsert.Id is 0.
            beInsert.KmkReferenceId = new DAIdGenerator().New("KmkReference");
            // The entity's own Id becomes the parent key. Its UpdateTime is copied into the new
            // row.
            this.Insert(beInsert.KmkReferenceId, beInsert.Id, IdType.Kmk, beInsert, beInsert.UpdateTime);
        }

        /// <summary>
        /// Hojo counterpart of InsertForKmk: draws a KmkReference id onto the entity, then inserts
        /// with the Hojo id as parent.
        /// </summary>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void InsertForHojo(BEHojo beInsert)
        {
            // Assigned to the entity before the parent-id check in Insert, just as in
            // InsertForKmk.
            beInsert.KmkReferenceId = new DAIdGenerator().New("KmkReference");
            // IdType.Hojo makes Insert put the parent id in the HojoId column and 0 in KmkId.
            this.Insert(beInsert.KmkReferenceId, beInsert.Id, IdType.Hojo, beInsert, beInsert.UpdateTime);
        }

        /// <summary>
        /// Writes one KmkReference row through KmkReferenceGateway. Only one of KmkId and HojoId
        /// receives parentId; the other receives 0.
        /// </summary>
        private void Insert(int newId, int parentId, IdType parentIdType, IRelationalKmkId beInsert, DateTime updateTime)
        {
            // A parent id of 0 means there is nothing to attach the row to, so no row is written.
            if (parentId == 0)
            {
                return;
            }

            // The gateway is switched to manual sync before the insert. This method writes no sync
            // log entry itself.
            var gateway = new KmkReferenceGateway
            {
                SyncType = DataSyncType.Manual
            };

            // Positional arguments: new id, KmkId, HojoId, the 26 reference ids in
            // s_ReferenceIdColumns order, then UpdateTime. For example, a Hojo with id 42 gives
            // KmkId from ToDBInt(0) and HojoId 42.
            gateway.Insert(
                newId,
                TableGateway.ToDBInt(parentIdType == IdType.Kmk ? parentId : 0),
                TableGateway.ToDBInt(parentIdType == IdType.Hojo ? parentId : 0),

                TableGateway.ToDBInt(beInsert.DrShikinKmkId),
                TableGateway.ToDBInt(beInsert.DrShikinCyuId),
                TableGateway.ToDBInt(beInsert.DrShikinShoId),
                TableGateway.ToDBInt(beInsert.CrShikinKmkId),
                TableGateway.ToDBInt(beInsert.CrShikinCyuId),
                TableGateway.ToDBInt(beInsert.CrShikinShoId),

                TableGateway.ToDBInt(beInsert.DrCfDirectKmkId),
                TableGateway.ToDBInt(beInsert.DrCfDirectCyuId),
                TableGateway.ToDBInt(beInsert.DrCfDirectShoId),
                TableGateway.ToDBInt(beInsert.CrCfDirectKmkId),
                TableGateway.ToDBInt(beInsert.CrCfDirectCyuId),
                TableGateway.ToDBInt(beInsert.CrCfDirectShoId),

                TableGateway.ToDBInt(beInsert.DrCfIndirectKmkId),
                TableGateway.ToDBInt(beInsert.DrCfIndirectCyuId),
                TableGateway.ToDBInt(beInsert.DrCfIndirectShoId),
                TableGateway.ToDBInt(beInsert.CrCfIndirectKmkId),
                TableGateway.ToDBInt(beInsert.CrCfIndirectCyuId),
                TableGateway.ToDBInt(beInsert.CrCfIndirectShoId),

                TableGateway.ToDBInt(beInsert.CfAdjustmentKmkId),
                TableGateway.ToDBInt(beInsert.CfAdjustmentCyuId),
                TableGateway.ToDBInt(beInsert.CfAdjustmentShoId),

                TableGateway.ToDBInt(beInsert.ConnectionKmkId),
                TableGateway.ToDBInt(beInsert.ConnectionHojoId),
                TableGateway.ToDBInt(beInsert.ShomiId),
                TableGateway.ToDBInt(beInsert.KikinId),
                TableGateway.ToDBInt(beInsert.SubKikinId),

                TableGateway.ToDBDateTime(updateTime)
                );
        }
        #endregion

        #region データ削除

        /// <summary>
        /// 科目テーブルの削除に合わせて、KmkReferenceテーブルからも削除します。
        /// </summary>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void DeleteForKmk(int kmkId)
        {
            // Removes the KmkReference rows whose KmkId equals kmkId.
            this.Delete(kmkId, IdType.Kmk);
        }

        /// <summary>
        /// Hojo counterpart of DeleteForKmk; it filters on the HojoId column.
        /// </summary>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void DeleteForHojo(int hojoId)
        {
            // Removes the KmkReference rows whose HojoId equals hojoId.
            this.Delete(hojoId, IdType.Hojo);
        }

        /// <summary>
        /// Deletes by parent column instead of by KmkReference Id. Every row carrying that parent
        /// id is removed.
        /// </summary>
        private void Delete(int parentId, IdType parentIdType)
        {
            // Zero is treated as "no parent", so no DELETE runs and no sync log is written.
            if (parentId == 0)
            {
                return;
            }

            // The DELETE text and its WHERE condition are built into one buffer, which the
            // WhereQueryBuilder writes into as well.
            var queryString = new StringBuilder();
            var queryOption = new WhereQueryBuilder(queryString);

            // Resolves the parent column through the enum's EnumFieldText: Kmk gives "KmkId", Hojo
            // gives "HojoId".
            string parentColumnName = TORMETO.BaseFramework.Tool.GetEnumFieldText(parentIdType);
            // The table name is formatted into the text; it is a fixed literal, not caller input.
            queryOption.AppendQueryFormat("DELETE FROM {0} ", "KmkReference");
            // Adds the parent-column condition and its value to the builder's parameter
            // collection, which is passed to ExecuteCommand below.
            queryOption.Append(parentColumnName, parentId);
            // The returned row count decides whether a sync entry is written.
            var effectedLines = new KmkReferenceGateway().ExecuteCommand(queryString, queryOption.Parameters);

            // When nothing was deleted, no sync log entry is written.
            if (effectedLines > 0)
            {
                // The criteria string restates the delete condition. For example, Kmk id 5 logs
                // "KmkId = 5".
                new LocalDatabase().WriteSyncLog("KmkReference", SyncCommandType.Delete, string.Format("{0} = {1}", parentColumnName, parentId));
            }
        }
        #endregion

        #region データ更新

        /// <summary>
        /// Updates the reference columns of the row or rows whose KmkId equals the account's Id.
        /// </summary>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void UpdateForKmk(BEKmk beUpdate)
        {
            // The cast picks out the 26 reference properties that the private Update writes.
            this.Update(beUpdate.Id, IdType.Kmk, (IRelationalKmkId)beUpdate, beUpdate.UpdateTime);
        }

        /// <summary>
        /// Hojo counterpart of UpdateForKmk; the WHERE clause filters on HojoId.
        /// </summary>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void UpdateForHojo(BEHojo beUpdate)
        {
            // Updates the reference columns of rows whose HojoId equals the Hojo's Id.
            this.Update(beUpdate.Id, IdType.Hojo, (IRelationalKmkId)beUpdate, beUpdate.UpdateTime);
        }

        /// <summary>
        /// Rewrites all 26 reference columns and UpdateTime for the rows of one parent. Rows are
        /// matched by the parent column, not by the KmkReference Id.
        /// </summary>
        private void Update(int parentId, IdType parentIdType, IRelationalKmkId beUpdate, DateTime updateTime)
        {
            // A parent id of 0 skips the update and the sync log.
            if (parentId == 0)
            {
                return;
            }

            // The builder holds the SET clause; the WhereQueryBuilder below appends the WHERE
            // condition into the same buffer.
            var updateBuilder = new UpdateCommandBuilder("KmkReference");
            // No parameter collection is shared here; every value is supplied by the explicit list
            // built further down.
            var queryOption = new WhereQueryBuilder(updateBuilder.Buffer);

            // Resolves to "KmkId" or "HojoId" from the enum text.
            string parentColumnName = TORMETO.BaseFramework.Tool.GetEnumFieldText(parentIdType);

            // The SET columns are generated from s_ReferenceIdColumns, so the parameter list below
            // must name the same 26 columns.
            foreach (var columnName in s_ReferenceIdColumns.Select(target => target.Item2))
            {
                updateBuilder.Append(columnName, DbType.Int32);
            }
            // UpdateTime is always rewritten together with the reference columns.
            updateBuilder.Append("UpdateTime", DbType.DateTime);
            // Only a placeholder condition is appended; its value is the last entry of the
            // parameter list, named "@" plus the parent column.
            queryOption.Append(parentColumnName, DbType.Int32);

            // 実行クエリの準備
            var parameters = new List<IDbDataParameter>
            {
                // SET
                DatabaseFactory.CreateParameter("@DrShikinKmkId", DbType.Int32, TableGateway.ToDBInt(beUpdate.DrShikinKmkId)),
                DatabaseFactory.CreateParameter("@DrShikinCyuId", DbType.Int32, TableGateway.ToDBInt(beUpdate.DrShikinCyuId)),
                DatabaseFactory.CreateParameter("@DrShikinShoId", DbType.Int32, TableGateway.ToDBInt(beUpdate.DrShikinShoId)),
                DatabaseFactory.CreateParameter("@CrShikinKmkId", DbType.Int32, TableGateway.ToDBInt(beUpdate.CrShikinKmkId)),
                DatabaseFactory.CreateParameter("@CrShikinCyuId", DbType.Int32, TableGateway.ToDBInt(beUpdate.CrShikinCyuId)),
                DatabaseFactory.CreateParameter("@CrShikinShoId", DbType.Int32, TableGateway.ToDBInt(beUpdate.CrShikinShoId)),

                DatabaseFactory.CreateParameter("@DrCfDirectKmkId", DbType.Int32, TableGateway.ToDBInt(beUpdate.DrCfDirectKmkId)),
                DatabaseFactory.CreateParameter("@DrCfDirectCyuId", DbType.Int32, TableGateway.ToDBInt(beUpdate.DrCfDirectCyuId)),
                DatabaseFactory.CreateParameter("@DrCfDirectShoId", DbType.Int32, TableGateway.ToDBInt(beUpdate.DrCfDirectShoId)),
                DatabaseFactory.CreateParameter("@CrCfDirectKmkId", DbType.Int32, TableGateway.ToDBInt(beUpdate.CrCfDirectKmkId)),
                DatabaseFactory.CreateParameter("@CrCfDirectCyuId", DbType.Int32, TableGateway.ToDBInt(beUpdate.CrCfDirectCyuId)),
                DatabaseFactory.CreateParameter("@CrCfDirectShoId", DbType.Int32, TableGateway.ToDBInt(beUpdate.CrCfDirectShoId)),

                DatabaseFactory.CreateParameter("@DrCfIndirectKmkId", DbType.Int32, TableGateway.ToDBInt(beUpdate.DrCfIndirectKmkId)),
                DatabaseFactory.CreateParameter("@DrCfIndirectCyuId", DbType.Int32, TableGateway.ToDBInt(beUpdate.DrCfIndirectCyuId)),
                DatabaseFactory.CreateParameter("@DrCfIndirectShoId", DbType.Int32, TableGateway.ToDBInt(beUpdate.DrCfIndirectShoId)),
                DatabaseFactory.CreateParameter("@CrCfIndirectKmkId", DbType.Int32, TableGateway.ToDBInt(beUpdate.CrCfIndirectKmkId)),
                DatabaseFactory.CreateParameter("@CrCfIndirectCyuId", DbType.Int32, TableGateway.ToDBInt(beUpdate.CrCfIndirectCyuId)),
                DatabaseFactory.CreateParameter("@CrCfIndirectShoId", DbType.Int32, TableGateway.ToDBInt(beUpdate.CrCfIndirectShoId)),

                DatabaseFactory.CreateParameter("@CfAdjustmentKmkId", DbType.Int32, TableGateway.ToDBInt(beUpdate.CfAdjustmentKmkId)),
                DatabaseFactory.CreateParameter("@CfAdjustmentCyuId", DbType.Int32, TableGateway.ToDBInt(beUpdate.CfAdjustmentCyuId)),
                DatabaseFactory.CreateParameter("@CfAdjustmentShoId", DbType.Int32, TableGateway.ToDBInt(beUpdate.CfAdjustmentShoId)),

                DatabaseFactory.CreateParameter("@ConnectionKmkId", DbType.Int32, TableGateway.ToDBInt(beUpdate.ConnectionKmkId)),
                DatabaseFactory.CreateParameter("@ConnectionHojoId", DbType.Int32, TableGateway.ToDBInt(beUpdate.ConnectionHojoId)),
                DatabaseFactory.CreateParameter("@ShomiId", DbType.Int32, TableGateway.ToDBInt(beUpdate.ShomiId)),
                DatabaseFactory.CreateParameter("@KikinId", DbType.Int32, TableGateway.ToDBInt(beUpdate.KikinId)),
                DatabaseFactory.CreateParameter("@SubKikinId", DbType.Int32, TableGateway.ToDBInt(beUpdate.SubKikinId)),
                DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(updateTime)),

                // WHERE
                DatabaseFactory.CreateParameter("@" + parentColumnName, DbType.Int32, parentId),
            };

            // A default gateway is used here; its SyncType is not set, unlike in Insert.
            var gateway = new KmkReferenceGateway();
            // Executes the combined SET and WHERE buffer with the hand-built parameter list.
            var effectedLines = gateway.ExecuteCommand(updateBuilder.Buffer, parameters);

            // The sync entry is written only when at least one row changed.
            if (effectedLines > 0)
            {
                // For example, updating Hojo 8 logs "HojoId = 8" as an Update on KmkReference.
                new LocalDatabase().WriteSyncLog("KmkReference", SyncCommandType.Update, string.Format("{0} = {1}", parentColumnName, parentId));
            }
        }
        #endregion

        #region バッチ更新

        /// <summary>
        /// 受け取った科目の内容をKmkReferenceテーブルに一括更新します。
        /// </summary>
        /// <param name="beUpdateEnumerable">更新する科目を格納したコレクション</param>
        /// <param name="updateTime">更新日時</param>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void BatchUpdateForKmk(IEnumerable<BEKmk> beUpdateEnumerable, DateTime updateTime)
        {
            // Pairs each account's Id with its reference properties. The Select is lazy, so it is
            // evaluated only inside BatchUpdate's loop, after the prepared command exists.
            BatchUpdate(beUpdateEnumerable.Select(beUpdate => PTuple.Create(beUpdate.Id, (IRelationalKmkId)beUpdate)), IdType.Kmk, updateTime);
        }

        /// <summary>
        /// 受け取った補助の内容をKmkReferenceテーブルに一括更新します。
        /// </summary>
        /// <param name="beUpdateEnumerable">更新する補助を格納したコレクション</param>
        /// <param name="updateTime">更新日時</param>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void BatchUpdateForHojo(IEnumerable<BEHojo> beUpdateEnumerable, DateTime updateTime)
        {
            // Same projection as BatchUpdateForKmk, but the prepared statement filters on HojoId.
            BatchUpdate(beUpdateEnumerable.Select(beUpdate => PTuple.Create(beUpdate.Id, (IRelationalKmkId)beUpdate)), IdType.Hojo, updateTime);
        }

        #endregion
        #region アドオン用

        #region バッチ登録(KmkReference)

        /// <summary>
        /// 受け取った配列の内容をDBに一括登録する。
        /// 配列length分に達するまでは順次InsertQueryを連結して、バッファをフラッシュする度に実行する
        /// </summary>
        /// <param name="beInsertList">登録するBEKmkReferenceを格納したリスト</param>
        /// <param name="insertedCount">登録した件数</param>
        /// <returns>配列の中身を登録した処理が格納されているList</returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEKmkReference> BatchInsert(List<BEKmkReference> beInsertList, out int insertedCount)
        {
            // A null or empty list returns a new empty list, not the argument, with a count of 0.
            if (beInsertList == null || beInsertList.Count == 0)
            {
                // The out parameter must be assigned on every path, including this early exit.
                insertedCount = 0;
                return new List<BEKmkReference>();
            }

            // Holds the count returned by the batch command before it is copied to the out
            // parameter.
            int tempInsertedCount = 0;

            // Thirty insert columns: Id, KmkId, HojoId, the 26 reference ids, then UpdateTime.
            // Each entry pairs a column name and DbType with a getter applied to every entity. The
            // Id getter is the only one not passed through ToDBInt.
            List<BatchCommandData<BEKmkReference>> columns = new List<BatchCommandData<BEKmkReference>>
            {
                new BatchCommandData<BEKmkReference>("Id", DbType.Int32, null, KmkReference => KmkReference.Id),
                new BatchCommandData<BEKmkReference>("KmkId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.KmkId)),
                new BatchCommandData<BEKmkReference>("HojoId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.HojoId)),
                new BatchCommandData<BEKmkReference>("DrShikinKmkId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.DrShikinKmkId)),
                new BatchCommandData<BEKmkReference>("DrShikinCyuId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.DrShikinCyuId)),
                new BatchCommandData<BEKmkReference>("DrShikinShoId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.DrShikinShoId)),
                new BatchCommandData<BEKmkReference>("CrShikinKmkId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.CrShikinKmkId)),
                new BatchCommandData<BEKmkReference>("CrShikinCyuId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.CrShikinCyuId)),
                new BatchCommandData<BEKmkReference>("CrShikinShoId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.CrShikinShoId)),
                new BatchCommandData<BEKmkReference>("DrCfDirectKmkId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.DrCfDirectKmkId)),
                new BatchCommandData<BEKmkReference>("DrCfDirectCyuId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.DrCfDirectCyuId)),
                new BatchCommandData<BEKmkReference>("DrCfDirectShoId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.DrCfDirectShoId)),
                new BatchCommandData<BEKmkReference>("CrCfDirectKmkId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.CrCfDirectKmkId)),
                new BatchCommandData<BEKmkReference>("CrCfDirectCyuId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.CrCfDirectCyuId)),
                new BatchCommandData<BEKmkReference>("CrCfDirectShoId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.CrCfDirectShoId)),
                new BatchCommandData<BEKmkReference>("DrCfIndirectKmkId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.DrCfIndirectKmkId)),
                new BatchCommandData<BEKmkReference>("DrCfIndirectCyuId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.DrCfIndirectCyuId)),
                new BatchCommandData<BEKmkReference>("DrCfIndirectShoId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.DrCfIndirectShoId)),
                new BatchCommandData<BEKmkReference>("CrCfIndirectKmkId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.CrCfIndirectKmkId)),
                new BatchCommandData<BEKmkReference>("CrCfIndirectCyuId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.CrCfIndirectCyuId)),
                new BatchCommandData<BEKmkReference>("CrCfIndirectShoId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.CrCfIndirectShoId)),
                new BatchCommandData<BEKmkReference>("CfAdjustmentKmkId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.CfAdjustmentKmkId)),
                new BatchCommandData<BEKmkReference>("CfAdjustmentCyuId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.CfAdjustmentCyuId)),
                new BatchCommandData<BEKmkReference>("CfAdjustmentShoId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.CfAdjustmentShoId)),
                new BatchCommandData<BEKmkReference>("ConnectionKmkId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.ConnectionKmkId)),
                new BatchCommandData<BEKmkReference>("ConnectionHojoId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.ConnectionHojoId)),
                new BatchCommandData<BEKmkReference>("ShomiId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.ShomiId)),
                new BatchCommandData<BEKmkReference>("KikinId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.KikinId)),
                new BatchCommandData<BEKmkReference>("SubKikinId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.SubKikinId)),

                new BatchCommandData<BEKmkReference>("UpdateTime", DbType.DateTime, null, KmkReference => TableGateway.ToDBDateTime(KmkReference.UpdateTime))
            };

            // Builds each entity's criteria string with SyncLogFormat. The command collects these
            // strings, and they are written out in one call after execution.
            Func<BEKmkReference, string> createSyncLog = KmkReference =>
            {
                return String.Format(SyncLogFormat, KmkReference.Id);
            };

            // Entities whose Id is 0 are counted because they still need an id. For example, a
            // list with Ids 0, 0 and 15 gives 2.
            int newIdQuantity = beInsertList.Count(target => target.Id == 0);

            // Asks the generator for as many KmkReference ids as there are entities without one.
            // The returned value is passed to BatchInsertCommand.
            int newKmkReferenceId = new DAIdGenerator().New("KmkReference", newIdQuantity);
            // Combines the table name, the block size of 10, the column list, the sync-criteria
            // builder and the generated id value.
            var command = new BatchInsertCommand<BEKmkReference>("KmkReference", BatchInsertBlockCount, columns, createSyncLog, newKmkReferenceId);
            // Runs the insert over the whole list and returns how many rows were inserted.
            tempInsertedCount = command.Execute(beInsertList);
            // Reported to the caller through the out parameter.
            insertedCount = tempInsertedCount;

            // The sync log is written only when at least one row was inserted.
            if (insertedCount > 0)
            {
                LocalDatabase database = new LocalDatabase();
                // Writes the criteria gathered by the command during Execute, so it has to run
                // after Execute.
                database.WriteSyncLog("KmkReference", SyncCommandType.Insert, command.Criterias);
            }

            // Returns the list the caller passed in.
            return beInsertList;
        }
        #endregion

        #region バッチ更新(KmkReference)
        /// <summary>
        /// Updates many parents with one prepared statement, executed once per item. Items with id
        /// 0 are skipped. One sync entry is written for each id that was sent.
        /// </summary>
        private void BatchUpdate(IEnumerable<PTuple<int, IRelationalKmkId>> updateItems, IdType parentIdType, DateTime updateTime)
        {
            // The builder's buffer and parameter collection are both shared with the
            // WhereQueryBuilder, so the SET placeholders and the WHERE placeholder form one
            // statement and one parameter set.
            var updateBuilder = new UpdateCommandBuilder("KmkReference");
            var queryOption = new WhereQueryBuilder(updateBuilder.Buffer, updateBuilder.Parameters);
            // "KmkId" or "HojoId", used as the WHERE column and in the sync criteria.
            string parentColumnName = TORMETO.BaseFramework.Tool.GetEnumFieldText(parentIdType);

            // SET columns in s_ReferenceIdColumns order. ExecutePreparedCommand below supplies
            // values in that same order.
            foreach (var columnName in s_ReferenceIdColumns.Select(target => target.Item2))
            {
                updateBuilder.Append(columnName, DbType.Int32);
            }
            // UpdateTime comes after the 26 reference columns, which makes it the 27th positional
            // value.
            updateBuilder.Append("UpdateTime", DbType.DateTime);

            // The WHERE placeholder comes last, which makes the parent id the 28th positional
            // value.
            queryOption.Append(parentColumnName, DbType.Int32);

            // One Database instance holds the prepared command through the loop, the final flush
            // and the cleanup.
            Database database = new Database();
            // The statement is prepared once; each iteration then only supplies values.
            database.CreatePreparedCommand(queryOption.ToString(), queryOption.GetParameterArray());

            // Sums the counts from each execution and from the final flush.
            int effectedLineCount = 0;
            // Collects every nonzero id that was sent, whether or not a row matched it; these ids
            // become the sync criteria.
            var targetIdList = new List<int>();             // 更新済み科目・補助IDを保持

            // Enumerating updateItems here is what runs the caller's lazy projection.
            foreach (var updateItem in updateItems)
            {
                int id = updateItem.Item1;
                var beUpdate = updateItem.Item2;

                // Id 0 means the parent has no id, so the item is neither executed nor logged.
                if (id == 0)
                {
                    continue;
                }

                // The id is recorded before execution, so it appears in the sync log even if its
                // own update matched no row.
                targetIdList.Add(id);

                // Values are positional and must follow the placeholder order: 26 reference ids,
                // UpdateTime, then the parent id. The same updateTime is used for every item.
                effectedLineCount += database.ExecutePreparedCommand(
                    TableGateway.ToDBInt(beUpdate.DrShikinKmkId),
                    TableGateway.ToDBInt(beUpdate.DrShikinCyuId),
                    TableGateway.ToDBInt(beUpdate.DrShikinShoId),
                    TableGateway.ToDBInt(beUpdate.CrShikinKmkId),
                    TableGateway.ToDBInt(beUpdate.CrShikinCyuId),
                    TableGateway.ToDBInt(beUpdate.CrShikinShoId),

                    TableGateway.ToDBInt(beUpdate.DrCfDirectKmkId),
                    TableGateway.ToDBInt(beUpdate.DrCfDirectCyuId),
                    TableGateway.ToDBInt(beUpdate.DrCfDirectShoId),
                    TableGateway.ToDBInt(beUpdate.CrCfDirectKmkId),
                    TableGateway.ToDBInt(beUpdate.CrCfDirectCyuId),
                    TableGateway.ToDBInt(beUpdate.CrCfDirectShoId),

                    TableGateway.ToDBInt(beUpdate.DrCfIndirectKmkId),
                    TableGateway.ToDBInt(beUpdate.DrCfIndirectCyuId),
                    TableGateway.ToDBInt(beUpdate.DrCfIndirectShoId),
                    TableGateway.ToDBInt(beUpdate.CrCfIndirectKmkId),
                    TableGateway.ToDBInt(beUpdate.CrCfIndirectCyuId),
                    TableGateway.ToDBInt(beUpdate.CrCfIndirectShoId),

                    TableGateway.ToDBInt(beUpdate.CfAdjustmentKmkId),
                    TableGateway.ToDBInt(beUpdate.CfAdjustmentCyuId),
                    TableGateway.ToDBInt(beUpdate.CfAdjustmentShoId),

                    TableGateway.ToDBInt(beUpdate.ConnectionKmkId),
                    TableGateway.ToDBInt(beUpdate.ConnectionHojoId),
                    TableGateway.ToDBInt(beUpdate.ShomiId),
                    TableGateway.ToDBInt(beUpdate.KikinId),
                    TableGateway.ToDBInt(beUpdate.SubKikinId),
                    TableGateway.ToDBDateTime(updateTime),

                    // KmkIdは科目補助からくる
                    id
                );
            }

            // The count from the final ExecuteBufferingPreparedCommand call is added before the
            // prepared command is cleared.
            effectedLineCount += database.ExecuteBufferingPreparedCommand();
            // Releases the prepared command held by this Database instance.
            database.ClearPreparedCommand();

            // If no row changed, no sync entry is written, even when ids were sent.
            if (effectedLineCount > 0)
            {
                LocalDatabase syncLog = new LocalDatabase();
                // One criteria string per sent id. For example, Kmk ids 3, 0 and 7 log "KmkId = 3"
                // and "KmkId = 7"; the 0 was skipped earlier.
                syncLog.WriteSyncLog("KmkReference", SyncCommandType.Update, targetIdList.Select(target => string.Format("{0} = {1}", parentColumnName, target)));
            }
        }

        /// <summary>
        /// 受け取ったBusinessEntityの内容をKmkReferenceテーブルに一括更新します。
        /// </summary>
        /// <param name="beUpdateList">指定のBusinessEntityを格納したリスト</param>
        /// <param name="updatedCount">更新された件数(out)</param>
        /// <returns>受け取ったリスト</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEKmkReference> BatchUpdate(List<BEKmkReference> beUpdateList, out int updatedCount)
        {
            // A null or empty list is returned as is (null stays null) with a count of 0.
            if (beUpdateList == null || beUpdateList.Count == 0)
            {
                updatedCount = 0;
                // Unlike BatchInsert, this early exit returns the argument itself.
                return beUpdateList;
            }

            // Holds the command's result before it is copied to the out parameter.
            int tempUpdatedCount = 0;

            // Twenty-nine SET columns: KmkId and HojoId, the 26 reference ids, and UpdateTime. Id
            // is not among them because it identifies the row.
            List<BatchCommandData<BEKmkReference>> columns = new List<BatchCommandData<BEKmkReference>>
            { 
                new BatchCommandData<BEKmkReference>("KmkId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.KmkId)),
                new BatchCommandData<BEKmkReference>("HojoId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.HojoId)),                
                new BatchCommandData<BEKmkReference>("DrShikinKmkId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.DrShikinKmkId)),
                new BatchCommandData<BEKmkReference>("DrShikinCyuId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.DrShikinCyuId)),
                new BatchCommandData<BEKmkReference>("DrShikinShoId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.DrShikinShoId)),
                new BatchCommandData<BEKmkReference>("CrShikinKmkId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.CrShikinKmkId)),
                new BatchCommandData<BEKmkReference>("CrShikinCyuId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.CrShikinCyuId)),
                new BatchCommandData<BEKmkReference>("CrShikinShoId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.CrShikinShoId)),
                new BatchCommandData<BEKmkReference>("DrCfDirectKmkId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.DrCfDirectKmkId)),
                new BatchCommandData<BEKmkReference>("DrCfDirectCyuId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.DrCfDirectCyuId)),
                new BatchCommandData<BEKmkReference>("DrCfDirectShoId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.DrCfDirectShoId)),
                new BatchCommandData<BEKmkReference>("CrCfDirectKmkId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.CrCfDirectKmkId)),
                new BatchCommandData<BEKmkReference>("CrCfDirectCyuId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.CrCfDirectCyuId)),
                new BatchCommandData<BEKmkReference>("CrCfDirectShoId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.CrCfDirectShoId)),
                new BatchCommandData<BEKmkReference>("DrCfIndirectKmkId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.DrCfIndirectKmkId)),
                new BatchCommandData<BEKmkReference>("DrCfIndirectCyuId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.DrCfIndirectCyuId)),
                new BatchCommandData<BEKmkReference>("DrCfIndirectShoId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.DrCfIndirectShoId)),
                new BatchCommandData<BEKmkReference>("CrCfIndirectKmkId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.CrCfIndirectKmkId)),
                new BatchCommandData<BEKmkReference>("CrCfIndirectCyuId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.CrCfIndirectCyuId)),
                new BatchCommandData<BEKmkReference>("CrCfIndirectShoId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.CrCfIndirectShoId)),
                new BatchCommandData<BEKmkReference>("CfAdjustmentKmkId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.CfAdjustmentKmkId)),
                new BatchCommandData<BEKmkReference>("CfAdjustmentCyuId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.CfAdjustmentCyuId)),
                new BatchCommandData<BEKmkReference>("CfAdjustmentShoId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.CfAdjustmentShoId)),
                new BatchCommandData<BEKmkReference>("ConnectionKmkId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.ConnectionKmkId)),
                new BatchCommandData<BEKmkReference>("ConnectionHojoId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.ConnectionHojoId)),
                new BatchCommandData<BEKmkReference>("ShomiId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.ShomiId)),
                new BatchCommandData<BEKmkReference>("KikinId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.KikinId)),
                new BatchCommandData<BEKmkReference>("SubKikinId", DbType.Int32, null, KmkReference => TableGateway.ToDBInt(KmkReference.SubKikinId)),
                
                new BatchCommandData<BEKmkReference>("UpdateTime", DbType.DateTime, null, KmkReference => TableGateway.ToDBDateTime(KmkReference.UpdateTime))
            };

            // Rows are matched by KmkReference Id, not by a parent column as in the private
            // BatchUpdate.
            List<BatchCommandData<BEKmkReference>> whereColumns = new List<BatchCommandData<BEKmkReference>>
            {
                new BatchCommandData<BEKmkReference>("Id", DbType.Int32, null, kmkReference => kmkReference.Id)
            };

            // The null fourth argument is where BatchInsert passes its sync-criteria function.
            // This method writes no sync log itself.
            var command = new BatchUpdateCommand<BEKmkReference>("KmkReference", BatchUpdateBlockCount, columns, null, whereColumns);
            // Runs the update over the list and returns the number of rows updated.
            tempUpdatedCount = command.Execute(beUpdateList);
            updatedCount = tempUpdatedCount;

            // Returns the list the caller passed in.
            return beUpdateList;
        }
        #endregion

        #region KmkIdが変更された場合、KmkReferenceのレコードを更新する(科目構成)
        /// <summary>
        /// KmkIdが変更された場合、KmkReferenceのkmkconnitemType種類のレコードを更新する
        /// </summary>
        /// <param name="kmkConnectionItemType">更新を行うレコード</param>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEKmkReference Update(KmkConnectionItemType kmkConnectionItemType, BEKmkReference beUpdate, out int updatedCount)
        {
            // Updates one KmkReference row by Id. Only the column group chosen by
            // kmkConnectionItemType is written, plus UpdateTime.
            var queryString = new StringBuilder();
            // Overwrites the caller's UpdateTime with the current local time. That value is both
            // written to the row and left on the returned entity.
            beUpdate.UpdateTime = System.DateTime.Now;
            // The WhereQueryBuilder's parameter collection also holds the SET values added in the
            // switch, so one array carries them all.
            var queryOption = new WhereQueryBuilder(queryString);

            // The statement is assembled by hand; each case adds its own SET fragment without a
            // leading comma on the first column.
            queryString.Append("UPDATE ");
            queryString.Append("KmkReference");
            queryString.Append(" SET");
            // Each case writes one group of columns. CfDirectKmk covers 15 columns: direct,
            // indirect and adjustment.
            switch (kmkConnectionItemType)
            {
                // The Connection group: the paired Kmk and Hojo columns.
                case KmkConnectionItemType.ConnectionKmk:
                    queryString.Append(" ConnectionKmkId = @ConnectionKmkId");
                    queryString.Append(",ConnectionHojoId = @ConnectionHojoId");
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@ConnectionKmkId", DbType.Int32, TableGateway.ToDBInt(beUpdate.ConnectionKmkId)));
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@ConnectionHojoId", DbType.Int32, TableGateway.ToDBInt(beUpdate.ConnectionHojoId)));
                    break;
                // The six Shikin columns: debit and credit, each as Kmk, Cyu and Sho.
                case KmkConnectionItemType.ShikinKmk:
                    queryString.Append(" DrShikinKmkId = @DrShikinKmkId");
                    queryString.Append(",DrShikinCyuId = @DrShikinCyuId");
                    queryString.Append(",DrShikinShoId = @DrShikinShoId");
                    queryString.Append(",CrShikinKmkId = @CrShikinKmkId");
                    queryString.Append(",CrShikinCyuId = @CrShikinCyuId");
                    queryString.Append(",CrShikinShoId = @CrShikinShoId");
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@DrShikinKmkId", DbType.Int32, TableGateway.ToDBInt(beUpdate.DrShikinKmkId)));
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@DrShikinCyuId", DbType.Int32, TableGateway.ToDBInt(beUpdate.DrShikinCyuId)));
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@DrShikinShoId", DbType.Int32, TableGateway.ToDBInt(beUpdate.DrShikinShoId)));
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@CrShikinKmkId", DbType.Int32, TableGateway.ToDBInt(beUpdate.CrShikinKmkId)));
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@CrShikinCyuId", DbType.Int32, TableGateway.ToDBInt(beUpdate.CrShikinCyuId)));
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@CrShikinShoId", DbType.Int32, TableGateway.ToDBInt(beUpdate.CrShikinShoId)));
                    break;
                // Writes the direct group, then the indirect group, then the adjustment triple.
                case KmkConnectionItemType.CfDirectKmk:
                    queryString.Append(" DrCfDirectKmkId = @DrCfDirectKmkId");
                    queryString.Append(",DrCfDirectCyuId = @DrCfDirectCyuId");
                    queryString.Append(",DrCfDirectShoId = @DrCfDirectShoId");
                    queryString.Append(",CrCfDirectKmkId = @CrCfDirectKmkId");
                    queryString.Append(",CrCfDirectCyuId = @CrCfDirectCyuId");
                    queryString.Append(",CrCfDirectShoId = @CrCfDirectShoId");
                    queryString.Append(",DrCfIndirectKmkId = @DrCfIndirectKmkId");
                    queryString.Append(",DrCfIndirectCyuId = @DrCfIndirectCyuId");
                    queryString.Append(",DrCfIndirectShoId = @DrCfIndirectShoId");
                    queryString.Append(",CrCfIndirectKmkId = @CrCfIndirectKmkId");
                    queryString.Append(",CrCfIndirectCyuId = @CrCfIndirectCyuId");
                    queryString.Append(",CrCfIndirectShoId = @CrCfIndirectShoId");
                    queryString.Append(",CfAdjustmentKmkId = @CfAdjustmentKmkId");
                    queryString.Append(",CfAdjustmentCyuId = @CfAdjustmentCyuId");
                    queryString.Append(",CfAdjustmentShoId = @CfAdjustmentShoId");
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@DrCfDirectKmkId", DbType.Int32, TableGateway.ToDBInt(beUpdate.DrCfDirectKmkId)));
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@DrCfDirectCyuId", DbType.Int32, TableGateway.ToDBInt(beUpdate.DrCfDirectCyuId)));
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@DrCfDirectShoId", DbType.Int32, TableGateway.ToDBInt(beUpdate.DrCfDirectShoId)));
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@CrCfDirectKmkId", DbType.Int32, TableGateway.ToDBInt(beUpdate.CrCfDirectKmkId)));
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@CrCfDirectCyuId", DbType.Int32, TableGateway.ToDBInt(beUpdate.CrCfDirectCyuId)));
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@CrCfDirectShoId", DbType.Int32, TableGateway.ToDBInt(beUpdate.CrCfDirectShoId)));
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@DrCfIndirectKmkId", DbType.Int32, TableGateway.ToDBInt(beUpdate.DrCfIndirectKmkId)));
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@DrCfIndirectCyuId", DbType.Int32, TableGateway.ToDBInt(beUpdate.DrCfIndirectCyuId)));
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@DrCfIndirectShoId", DbType.Int32, TableGateway.ToDBInt(beUpdate.DrCfIndirectShoId)));
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@CrCfIndirectKmkId", DbType.Int32, TableGateway.ToDBInt(beUpdate.CrCfIndirectKmkId)));
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@CrCfIndirectCyuId", DbType.Int32, TableGateway.ToDBInt(beUpdate.CrCfIndirectCyuId)));
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@CrCfIndirectShoId", DbType.Int32, TableGateway.ToDBInt(beUpdate.CrCfIndirectShoId)));
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@CfAdjustmentKmkId", DbType.Int32, TableGateway.ToDBInt(beUpdate.CfAdjustmentKmkId)));
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@CfAdjustmentCyuId", DbType.Int32, TableGateway.ToDBInt(beUpdate.CfAdjustmentCyuId)));
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@CfAdjustmentShoId", DbType.Int32, TableGateway.ToDBInt(beUpdate.CfAdjustmentShoId)));
                    break;
                // Shomi is a single column.
                case KmkConnectionItemType.Shomi:
                    queryString.Append(" ShomiId = @ShomiId");
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@ShomiId", DbType.Int32, TableGateway.ToDBInt(beUpdate.ShomiId)));
                    break;
                // The Kikin group: KikinId and SubKikinId.
                case KmkConnectionItemType.Kikin:
                    queryString.Append(" KikinId = @KikinId");
                    queryString.Append(",SubKikinId = @SubKikinId");
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@KikinId", DbType.Int32, TableGateway.ToDBInt(beUpdate.KikinId)));
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@SubKikinId", DbType.Int32, TableGateway.ToDBInt(beUpdate.SubKikinId)));
                    break;
            }
            // Starts with a comma, so it relies on one of the cases above having written at least
            // one column.
            queryString.Append(",UpdateTime = @UpdateTime");
            queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(beUpdate.UpdateTime)));
            // Limits the update to the row whose Id equals beUpdate.Id; the value is added to the
            // builder's parameters.
            queryOption.Append("Id", beUpdate.Id);

            // The gateway is switched to manual sync. No sync log is written on this path.
            var gateway = new KmkReferenceGateway();
            gateway.SyncType = DataSyncType.Manual;
            // The array is copied into a new list because ExecuteCommand takes a list here.
            updatedCount = gateway.ExecuteCommand(queryString, new List<IDbDataParameter>(queryOption.GetParameterArray()));

            // 科目構成で無い値が入るケースがある。その場合、実体が無いのでAddRangeで例外が発生する。
            // その誤動作防止コード
            if (beUpdate.KmkId != 0)
            {
                // Only the Shikin and CfDirect groups carry a fund mode that is pushed to the
                // account record.
                if (kmkConnectionItemType == KmkConnectionItemType.ShikinKmk || kmkConnectionItemType == KmkConnectionItemType.CfDirectKmk)
                {
                    // 更新で、BEKmk.KmkIdにIDがセットされている時には、科目内の資金管理区分も更新する
                    if (kmkConnectionItemType == KmkConnectionItemType.ShikinKmk)
                    {
                        // 科目の資金管理区分を更新する
                        var kmkGateway = new DAKmk();
                        // Copies the entity's ShikinFundMode onto the account identified by KmkId.
                        kmkGateway.ChangeShikinFundMode(beUpdate.KmkId, beUpdate.ShikinFundMode);
                    }
                    else if (kmkConnectionItemType == KmkConnectionItemType.CfDirectKmk)
                    {
                        // 科目の資金管理区分を更新する
                        var kmkGateway = new DAKmk();
                        // Copies CfShikinFundMode onto the account, for the cash-flow group.
                        kmkGateway.ChangeCfShikinFundMode(beUpdate.KmkId, beUpdate.CfShikinFundMode);
                    }
                }
            }

            // Returns the same entity, now carrying the new UpdateTime.
            return beUpdate;
        }
        #endregion

        #region KmkIdが変更された場合、KmkReferenceのkmkconnitemType種類のレコードを削除する
        /// <summary>
        /// KmkIdが変更された場合、KmkReferenceのkmkconnitemType種類のレコードを削除する
        /// </summary>
        /// <param name="kmkConnectionItemType">更新を行うレコード</param>
        /// <returns>更新された件数</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Update(KmkConnectionItemType kmkConnectionItemType)
        {
            // Sets the chosen column group to ToDBInt(0) on every KmkReference row, because no
            // WHERE condition is appended. It returns the affected row count.
            var queryString = new StringBuilder();
            // The time is taken once, so every affected row gets the same UpdateTime.
            DateTime dt = System.DateTime.Now;
            // Used only for its parameter collection; its WHERE-append methods are never called
            // here.
            var queryOption = new WhereQueryBuilder(queryString);

            queryString.Append("UPDATE ");
            queryString.Append("KmkReference");
            queryString.Append(" SET");
            // Same column groups as the single-row Update overload, but every value is ToDBInt(0).
            switch (kmkConnectionItemType)
            {
                // Clears the Connection pair on all rows.
                case KmkConnectionItemType.ConnectionKmk:
                    queryString.Append(" ConnectionKmkId = @ConnectionKmkId");
                    queryString.Append(",ConnectionHojoId = @ConnectionHojoId");
                    // ToDBInt(0) is used for every cleared value, the same conversion the other
                    // writes apply to a 0 id.
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@ConnectionKmkId", DbType.Int32, TableGateway.ToDBInt(0)));
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@ConnectionHojoId", DbType.Int32, TableGateway.ToDBInt(0)));
                    break;
                case KmkConnectionItemType.ShikinKmk:
                    queryString.Append(" DrShikinKmkId = @DrShikinKmkId");
                    queryString.Append(",DrShikinCyuId = @DrShikinCyuId");
                    queryString.Append(",DrShikinShoId = @DrShikinShoId");
                    queryString.Append(",CrShikinKmkId = @CrShikinKmkId");
                    queryString.Append(",CrShikinCyuId = @CrShikinCyuId");
                    queryString.Append(",CrShikinShoId = @CrShikinShoId");
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@DrShikinKmkId", DbType.Int32, TableGateway.ToDBInt(0)));
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@DrShikinCyuId", DbType.Int32, TableGateway.ToDBInt(0)));
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@DrShikinShoId", DbType.Int32, TableGateway.ToDBInt(0)));
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@CrShikinKmkId", DbType.Int32, TableGateway.ToDBInt(0)));
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@CrShikinCyuId", DbType.Int32, TableGateway.ToDBInt(0)));
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@CrShikinShoId", DbType.Int32, TableGateway.ToDBInt(0)));
                    break;
                case KmkConnectionItemType.CfDirectKmk:
                    queryString.Append(" DrCfDirectKmkId = @DrCfDirectKmkId");
                    queryString.Append(",DrCfDirectCyuId = @DrCfDirectCyuId");
                    queryString.Append(",DrCfDirectShoId = @DrCfDirectShoId");
                    queryString.Append(",CrCfDirectKmkId = @CrCfDirectKmkId");
                    queryString.Append(",CrCfDirectCyuId = @CrCfDirectCyuId");
                    queryString.Append(",CrCfDirectShoId = @CrCfDirectShoId");
                    queryString.Append(",DrCfIndirectKmkId = @DrCfIndirectKmkId");
                    queryString.Append(",DrCfIndirectCyuId = @DrCfIndirectCyuId");
                    queryString.Append(",DrCfIndirectShoId = @DrCfIndirectShoId");
                    queryString.Append(",CrCfIndirectKmkId = @CrCfIndirectKmkId");
                    queryString.Append(",CrCfIndirectCyuId = @CrCfIndirectCyuId");
                    queryString.Append(",CrCfIndirectShoId = @CrCfIndirectShoId");
                    queryString.Append(",CfAdjustmentKmkId = @CfAdjustmentKmkId");
                    queryString.Append(",CfAdjustmentCyuId = @CfAdjustmentCyuId");
                    queryString.Append(",CfAdjustmentShoId = @CfAdjustmentShoId");
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@DrCfDirectKmkId", DbType.Int32, TableGateway.ToDBInt(0)));
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@DrCfDirectCyuId", DbType.Int32, TableGateway.ToDBInt(0)));
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@DrCfDirectShoId", DbType.Int32, TableGateway.ToDBInt(0)));
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@CrCfDirectKmkId", DbType.Int32, TableGateway.ToDBInt(0)));
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@CrCfDirectCyuId", DbType.Int32, TableGateway.ToDBInt(0)));
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@CrCfDirectShoId", DbType.Int32, TableGateway.ToDBInt(0)));
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@DrCfIndirectKmkId", DbType.Int32, TableGateway.ToDBInt(0)));
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@DrCfIndirectCyuId", DbType.Int32, TableGateway.ToDBInt(0)));
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@DrCfIndirectShoId", DbType.Int32, TableGateway.ToDBInt(0)));
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@CrCfIndirectKmkId", DbType.Int32, TableGateway.ToDBInt(0)));
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@CrCfIndirectCyuId", DbType.Int32, TableGateway.ToDBInt(0)));
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@CrCfIndirectShoId", DbType.Int32, TableGateway.ToDBInt(0)));
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@CfAdjustmentKmkId", DbType.Int32, TableGateway.ToDBInt(0)));
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@CfAdjustmentCyuId", DbType.Int32, TableGateway.ToDBInt(0)));
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@CfAdjustmentShoId", DbType.Int32, TableGateway.ToDBInt(0)));
                    break;
                case KmkConnectionItemType.Shomi:
                    queryString.Append(" ShomiId = @ShomiId");
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@ShomiId", DbType.Int32, TableGateway.ToDBInt(0)));
                    break;
                case KmkConnectionItemType.Kikin:
                    queryString.Append(" KikinId = @KikinId");
                    queryString.Append(",SubKikinId = @SubKikinId");
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@KikinId", DbType.Int32, TableGateway.ToDBInt(0)));
                    queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@SubKikinId", DbType.Int32, TableGateway.ToDBInt(0)));
                    break;
            }
            // Starts with a comma, so, as in the single-row overload, a case above must have run.
            queryString.Append(",UpdateTime = @UpdateTime");
            // The local timestamp is passed directly, without ToDBDateTime.
            queryOption.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, dt));

            // The gateway keeps its default SyncType; the sync entry is written below by hand.
            var gateway = new KmkReferenceGateway();
            // With no WHERE clause, every row in the table is affected.
            var effectedLines = gateway.ExecuteCommand(queryString, new List<IDbDataParameter>(queryOption.GetParameterArray()));
            // The sync entry is written only when at least one row changed.
            if (effectedLines > 0)
            {
                var syncLog = new LocalDatabase();
                // "Id > 0" stands for the whole table, matching the WHERE-less update.
                syncLog.WriteSyncLog(KmkReferenceGateway.TableName, SyncCommandType.Update, "Id > 0");
            }
            // The affected row count; 0 means the table had no rows.
            return effectedLines;
        }
        #endregion

        #endregion
    }
}
