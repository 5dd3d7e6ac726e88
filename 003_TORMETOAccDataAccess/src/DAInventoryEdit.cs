/*
 * Reads, writes and deletes inventory edit header rows in the InventoryEdit table together with
 * their detail rows in the InventoryEditData table, keeping the two tables in step. SelectWrapper
 * loads headers through Select and then attaches details with MargeData, which queries details in
 * blocks of 100 header ids. InsertWrapper and UpdateWrapper write the header first, stamp its Id
 * on every detail and bulk-insert the details through BatchInsertData, while UpdateWrapper first
 * removes the old details. Every delete path removes InventoryEditData rows before the
 * InventoryEdit rows they point to, and the reference-based deletes share
 * GetConditionQueryForRefMaster to build parameterised WHERE clauses.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Collections.Generic;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.DB;
using TORMETO.BusinessComponent;
using TORMETO.BusinessComponent.Common;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 財産目録詳細内容　データアクセスオブジェクトです。
    /// </summary>
    [ExceptionContext(DAInventoryEdit.Info, DAInventoryEdit.ErrCode, ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    internal partial class DAInventoryEdit : ContextBoundObject {
        #region BatchInsert時の1回あたりの登録エントリ件数です。

        /// <summary>
        /// 一括で登録した際の登録データ件数です。
        /// </summary>
        const int BatchInsertEntryMaxCount = 10;

        /// <summary>
        /// 一括登録のブロック数です。
        /// </summary>
        const int BatchInsertBlockCount = 10;
        #endregion

        /// <summary>
        /// Passed together with ErrCode to the ExceptionContext attribute on this class.
        /// </summary>
        internal const string Info = "財産目録詳細内容";
        internal const string ErrCode = "DAIED";

        /// <summary>
        /// 登録・更新した項目を再取得した情報を取得します。
        /// </summary>
        /// <param name="beCondition">検索条件となる情報を含むオブジェクト。</param>
        /// <returns>取得したデータ情報</returns>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEInventoryEdit> SelectWrapper(BEInventoryEditCondition beCondition) {
            // Delegates with withUpdlock false, so no lock hints are added to either the header or
            // the detail query.
            return this.SelectWrapper(beCondition, false);
        }

        /// <summary>
        /// 登録・更新した項目を再取得した情報を取得します。
        /// </summary>
        /// <param name="beCondition">検索条件となる情報を含むオブジェクト。</param>
        /// <param name="withUpdlock">UPDLOCKを付加するかどうか</param>
        /// <returns>取得したデータ情報</returns>
        [MethodException(ExceptionVerbType.Execute)]  //例外ラップ属性
        [TransactionSupport(TransactionMode.Required)]  //トランザクション属性
        public virtual List<BEInventoryEdit> SelectWrapper(BEInventoryEditCondition beCondition, bool withUpdlock) {
            // Headers are read first; their Id values are what MargeData uses to find the matching
            // detail rows.
            List<BEInventoryEdit> result = this.Select(beCondition, withUpdlock);
            // Fills each header's InventoryEditDataList in place, so the same list instance is
            // returned with details attached.
            this.MargeData(result, withUpdlock);
            return result;
        }

        /// <summary>
        /// 財産目録詳細内容を追加します。
        /// </summary>
        /// <param name="beInsert">引数</param>
        /// <returns>登録したデータ</returns>
        [MethodException(ExceptionVerbType.Create)]  //例外ラップ属性
        [TransactionSupport(TransactionMode.Required)]  //トランザクション属性
        public virtual BEInventoryEdit InsertWrapper(BEInventoryEdit beInsert) {
            // Insert assigns a new Id and UpdateTime to beInsert and returns that same object.
            BEInventoryEdit result = this.Insert(beInsert);
        	// Details must carry the new header Id before insertion, because InventoryEditId is
        	// the column that links them to the header.
        	result.InventoryEditDataList.ForEach(target => target.InventoryEditId = result.Id);
			// An empty or null detail list makes BatchInsertData return 0 without touching the
			// database.
			this.BatchInsertData(result.InventoryEditDataList);
            return result;
        }

        /// <summary>
        /// 財産目録詳細内容を削除します。
        /// </summary>
        /// <param name="id">財産目録詳細のかたち．自動採番されたIDです。</param>
        /// <returns>削除件数</returns>
        [MethodException(ExceptionVerbType.Delete)]  //例外ラップ属性
        [TransactionSupport(TransactionMode.Required)]  //トランザクション属性
        public virtual int DeleteWrapper(int id) {
            // Details are removed first so that no InventoryEditData row is left pointing at a
            // deleted header.
            this.DeleteData(id);
            // Only the header delete count is returned; the number of detail rows removed is
            // discarded.
            return this.Delete(id);
        }

        /// <summary>
        /// 財産目録詳細内容を更新します。
        /// </summary>
        /// <param name="beUpdate">引数</param>
        /// <param name="updatedCount">更新件数</param>
        /// <returns>更新したデータ</returns>
        [MethodException(ExceptionVerbType.Modify)]  //例外ラップ属性
        [TransactionSupport(TransactionMode.Required)]  //トランザクション属性
        public virtual BEInventoryEdit UpdateWrapper(BEInventoryEdit beUpdate, out int updatedCount) {
            // All existing details for this header are deleted, so the update replaces the detail
            // set rather than merging into it.
            this.DeleteData(beUpdate.Id);
            // Update keeps the caller's Id and refreshes UpdateTime; updatedCount reports how many
            // header rows matched.
            BEInventoryEdit result = this.Update(beUpdate, out updatedCount);
        	// Reapplies the header Id to every detail so rows added or copied from elsewhere still
        	// link to this header.
        	result.InventoryEditDataList.ForEach(target => target.InventoryEditId = result.Id);
			this.BatchInsertData(result.InventoryEditDataList);
            return result;
        }

#region "Data関係"

        /// <summary>
        /// Reads columns by position, so the column order of InventoryEditDataGateway's select
        /// phrase must match this sequence exactly.
        /// </summary>
        protected static BEInventoryEditData CreateDataFromReader(IDataReader reader) {
            BEInventoryEditData beInstance = new BEInventoryEditData();
            int index = 0;
            beInstance.InventoryEditId = reader.GetInt32(index++);
            beInstance.LineNumber = reader.GetInt32(index++);
            beInstance.ItemValueBSKmk = TableGateway.FromDBString(reader, index++);
            beInstance.ItemValueLocationQuantity = TableGateway.FromDBString(reader, index++);
            beInstance.ItemValueAcquisitionDate = TableGateway.FromDBString(reader, index++);
            beInstance.ItemValuePurpose = TableGateway.FromDBString(reader, index++);
            beInstance.ItemValueKmk = TableGateway.FromDBString(reader, index++);
            beInstance.ReserveString1 = TableGateway.FromDBString(reader, index++);
            beInstance.ReserveString2 = TableGateway.FromDBString(reader, index++);
            beInstance.ReserveMoney1 = reader.GetDecimal(index++);
            beInstance.ReserveMoney2 = reader.GetDecimal(index++);
            // Flags are stored as Int16; any nonzero value reads as true, and BatchInsertData
            // writes them back as 1 or 0.
            beInstance.ReserveBoolean1 = (reader.GetInt16(index++) != 0);
            beInstance.ReserveBoolean2 = (reader.GetInt16(index++) != 0);
            return beInstance;
        }

        /// <summary>
        /// Dataの検索条件に応じた抽出条件文を構築します。
        /// </summary>
        /// <param name="whereQueryBuilder">抽出条件文組み立て器</param>
        /// <param name="beCondition">検索条件</param>
        protected static void AppendWherePhraseForData(WhereQueryBuilder whereQueryBuilder, BEInventoryEditDataCondition beCondition) {
            // A null condition adds nothing, leaving the detail query unfiltered.
            if (beCondition == null) {
                return;
            }
            // The operator decides how InventoryEditId and the collection are used, for example
            // Equal with the single id or an In-style list with the collection.
            WhereQueryBuilderHelper.Append(whereQueryBuilder, beCondition.InventoryEditIdOperator, "InventoryEditId", beCondition.InventoryEditId, beCondition.InventoryEditIdCollection);
        }

        /// <summary>
        /// Dataの検索時の条件
        /// </summary>
        [Serializable]
        protected class BEInventoryEditDataCondition : BusinessEntityBase {
            /// <summary>
            /// Condition entity for detail queries; the setters pick a default operator so callers
            /// only need to assign a value.
            /// </summary>
            public int InventoryEditId {
                get { return this.m_InventoryEditId; }
                set {
                    this.m_InventoryEditId = value;
                    // The operator switches to Equal only while it is still NotSet, so an operator
                    // chosen earlier is never overwritten.
                    if (this.InventoryEditIdOperator == WhereQueryOperator.NotSet) {
                        this.InventoryEditIdOperator = WhereQueryOperator.Equal;
                    }
                }
            }
            private int m_InventoryEditId;
            public List<int> InventoryEditIdCollection {
                get { return this.m_InventoryEditIdCollection; }
                // Assigning a list through the setter picks In; adding to the existing list
                // through the getter leaves the operator unchanged.
                set {
                    this.m_InventoryEditIdCollection = value;
                    if (this.InventoryEditIdOperator == WhereQueryOperator.NotSet) {
                        this.InventoryEditIdOperator = WhereQueryOperator.In;
                    }
                }
            }
            /// <summary>
            /// Starts as an empty list so callers can Add to it without assigning a list first.
            /// </summary>
            private List<int> m_InventoryEditIdCollection = new List<int>();
            public WhereQueryOperator InventoryEditIdOperator { get; set; }
            public BEInventoryEditCondition.OrderByType OrderBy { get; set; }
            public Boolean OrderByDirection { get; set; }
            /// <summary>
            /// By default no id filter is applied and results are ordered by LineNumber with the
            /// direction flag true.
            /// </summary>
            public BEInventoryEditDataCondition() {
                this.InventoryEditIdOperator = WhereQueryOperator.NotSet;
                this.OrderBy = BEInventoryEditCondition.OrderByType.LineNumber;
                this.OrderByDirection = true;
            }

            public string GetInvalidMessage() {
                return this.m_InvalidMessage;
            }
            private string m_InvalidMessage = String.Empty;

            /// <summary>
            /// Collects every problem before failing, so one message can report both an id error
            /// and an invalid OrderBy value.
            /// </summary>
            public bool Validate() {
                StringBuilder strBuf = new StringBuilder();
                // Cleared on each call so a message from an earlier failed Validate is not
                // reported again.
                m_InvalidMessage = String.Empty;
                strBuf.Append(ValidateId(this.InventoryEditId, this.InventoryEditIdCollection, BEInventoryEditData.ValidateInventoryEditId));
                strBuf.Append(ConditionValidator.ValidateEnumMember(OrderBy, "並び替え順"));
                if (0 < strBuf.Length) {
                    m_InvalidMessage = strBuf.ToString();
                    return false;
                }
                return true;
            }

            /// <summary>
            /// The validator signals a bad value by throwing TormetoBEException; tryValidate wraps
            /// it with the extra arguments fixed to true and null.
            /// </summary>
            private static string ValidateId(int id, List<int> idCollection, Func<int, Boolean, object, bool> validate) {
                Action<int> tryValidate = (target) => {
                    validate(target, true, null);
                };
                // Zero means no single id was given, so only the collection is checked.
                if (id != 0) {
                    try {
                        tryValidate(id);
                    } catch (TormetoBEException ex) {
                        // The first exception for the single id ends the check, and the collection
                        // is not validated.
                        return BusinessEntity.MessageTool.CreateConditionErrorMessageSingle(ex);
                    }
                }
                return ConditionValidator.ValidateCollection(idCollection, tryValidate);
            }

            /// <summary>
            /// Adds no fields of its own and defers entirely to the base CopyTo.
            /// </summary>
            public void CopyTo(BEInventoryEditDataCondition obj) {
                base.CopyTo(obj);
            }

            /// <summary>
            /// Hides the base Clone only to return the derived type without a cast at the call
            /// site.
            /// </summary>
            public new BEInventoryEditDataCondition Clone() {
                return (BEInventoryEditDataCondition)base.Clone();
            }
        }

        /// <summary>
        /// ブロック単位でマージします。
        /// </summary>
        protected virtual void MargeData(List<BEInventoryEdit> beInventoryEditList, bool withUpdlock) {

            // Splits the headers into blocks of at most 100 so each detail query carries a bounded
            // id list; 250 headers give blocks of 100, 100 and 50, which means three queries.
            List<List<BEInventoryEdit>> blockCollection = new List<List<BEInventoryEdit>>();

            List<BEInventoryEdit> block = new List<BEInventoryEdit>();
            // The first block is added up front, so an empty input still produces one block, which
            // is skipped below.
            blockCollection.Add(block);

            beInventoryEditList.ForEach(target => {
                // A new block is started only when the current one is full, so every block except
                // the last holds exactly 100 headers.
                if (block.Count == 100) {
                    block = new List<BEInventoryEdit>();
                    blockCollection.Add(block);
                }
                block.Add(target);
            });

            blockCollection.ForEach(targetBlock => {

                // Reached only when the input list was empty.
                if (targetBlock.Count == 0) {
                    return;
                }

                // 条件を作成
                BEInventoryEditDataCondition beCondition = new BEInventoryEditDataCondition();
                // The operator is set before ids are added; Add goes through the getter, so the
                // setter never switches the operator to In.
                beCondition.InventoryEditIdOperator = WhereQueryOperator.InBulk;
                targetBlock.ForEach(target => beCondition.InventoryEditIdCollection.Add(target.Id));

                // Groups detail rows by InventoryEditId; a lookup keeps each group in query order,
                // so details stay ordered by LineNumber.
                var inventoryEditDataLookup = this.SelectData(beCondition, withUpdlock).ToLookup(target => target.InventoryEditId);
                targetBlock.ForEach(target => {
                    // Headers without detail rows are skipped and keep whatever their lists
                    // already held.
                    if (inventoryEditDataLookup.Contains(target.Id) == true) {
                        // AddRange appends, so any details already present in a header's list are
                        // kept in front of the loaded ones.
                        target.InventoryEditDataList.AddRange(inventoryEditDataLookup[target.Id]);
                    }
                });
            });
        }

        /// <summary>
        /// Builds one SELECT over InventoryEditData from the gateway phrase, optional lock hints,
        /// the WHERE clause and an ORDER BY, then maps each row with CreateDataFromReader.
        /// </summary>
        protected virtual List<BEInventoryEditData> SelectData(BEInventoryEditDataCondition beCondition, bool withUpdlock) {

            List<BEInventoryEditData> beList = new List<BEInventoryEditData>();

            var gateway = new InventoryEditDataGateway();
            StringBuilder query = new StringBuilder();

            // The builder writes into the same StringBuilder as query and collects the parameters
            // that ExecuteReader receives.
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);

            query.Append(gateway.SelectPhrase);
            if (withUpdlock == true) {
                // This hint is placed right after the select phrase, before WHERE, which is the
                // position a table hint takes.
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }
            if (beCondition != null) {
                AppendWherePhraseForData(whereQuery, beCondition);
            }
            StringBuilder orderBy = new StringBuilder();

            // A null condition is treated as direction true and ordering by LineNumber, the same
            // defaults the condition constructor sets.
            bool orderByDirection = beCondition == null || beCondition.OrderByDirection;
            // Only LineNumber is handled; any other OrderBy value leaves orderBy empty, so no
            // ORDER BY is appended.
            switch (beCondition != null ? beCondition.OrderBy : BEInventoryEditCondition.OrderByType.LineNumber) {
                case BEInventoryEditCondition.OrderByType.LineNumber:
                    //登録順
                    orderBy.Append(" ORDER BY ");
                    orderBy.Append(DatabaseFactory.GetOrderbyColumn(string.Format("{0}.LineNumber", "InventoryEditData"), orderByDirection));
                    break;
            }
            query.Append(orderBy.ToString());

            if (withUpdlock == true) {
                // This hint goes at the very end, after ORDER BY, which is where a row-locking
                // clause ends a statement.
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // The reader is disposed after all rows are read, even if mapping a row throws.
            using (IDataReader reader = gateway.ExecuteReader(query, whereQuery.Parameters)) {
                while (reader.Read()) {
                    beList.Add(CreateDataFromReader(reader));
                }
            }
            return beList;
        }

        /// <summary>
        /// 財産目録詳細内容を削除します。
        /// </summary>
        /// <param name="inventoryEditId">財産目録詳細内容.財産目録詳細内容ID</param>
        /// <returns>削除件数</returns>
        [MethodException(ExceptionVerbType.Delete)]  //例外ラップ属性
        [TransactionSupport(TransactionMode.Required)]  //トランザクション属性
        protected virtual int DeleteData(int inventoryEditId) {
            // Deletes every detail row of the given header through the gateway and returns how
            // many rows it removed.
            return new InventoryEditDataGateway().Delete(inventoryEditId);  //ゲートウェイをつかってデータベース操作
        }


        /// <summary>
        /// 財産目録詳細ごと一括で登録します
        /// </summary>
        [MethodException(ExceptionVerbType.Create)]  //例外ラップ属性
        [TransactionSupport(TransactionMode.Required)]  //トランザクション属性
        public virtual List<BEInventoryEdit> BatchInsert(List<BEInventoryEdit> beInsertList) {
            // Null or empty input returns a new empty list, not the argument.
            if (beInsertList == null || beInsertList.Count == 0) {
                return new List<BEInventoryEdit>();
            }

            // 登録に使用する情報を収集
            var gateway = new InventoryEditGateway();
            var database = new Database();
            var idsGenerator = new DAIdGenerator();
            // Reserves one id per entry in a single call; later ids are made by incrementing, so
            // if New returns 50 for three entries they get 50, 51 and 52.
            var id = idsGenerator.New("InventoryEdit", beInsertList.Count);
            // Read once so every row in the batch receives the same UpdateTime.
            var dateTime = DateTime.Now;

            var queryBuilder = new InsertCommandBuilder(InventoryEditGateway.TableName);
            // The order of these Append calls defines the parameter order, so each parameters
            // array below must list values in exactly this sequence.
            queryBuilder.Append("Id", DbType.Int32);
            queryBuilder.Append("Type", DbType.Int16);
            queryBuilder.Append("AutomaticallyCalculates", DbType.Int16);
            queryBuilder.Append("AcquisitionPrice", DbType.Currency);
            queryBuilder.Append("MgrId", DbType.Int32);
            queryBuilder.Append("MgrGroupId", DbType.Int32);
            queryBuilder.Append("BuId", DbType.Int32);
            queryBuilder.Append("BuGroupId", DbType.Int32);
            queryBuilder.Append("InsertPositionKmkId", DbType.Int32);
            queryBuilder.Append("InsertPositionHojoId", DbType.Int32);
            queryBuilder.Append("UpdateTime", DbType.DateTime);
            queryBuilder.Append("IsEnhancementTarget", DbType.Int16);
            queryBuilder.Append("TotalFloorSpace", DbType.Currency);
            queryBuilder.Append("OwnResources", DbType.Currency);
            queryBuilder.Append("UseRepairCosts", DbType.Int16);
            queryBuilder.Append("RepairCosts", DbType.Currency);
            queryBuilder.Append("NotApplyException", DbType.Int16);
            // The command is prepared once and then executed for each entity with new values.
            database.CreatePreparedCommand(queryBuilder.ToString(), queryBuilder.GetParameterArray());

            int insertCount = 0;
            beInsertList.ForEach(beInsert => {
                // Writes the Id and time back into the caller's entities, which is how the
                // returned list carries the generated keys.
                beInsert.Id = id++;
                beInsert.UpdateTime = dateTime;
                object[] parameters = {
                    beInsert.Id,
                    beInsert.Type,
                    beInsert.AutomaticallyCalculates ? (short)1 : (short)0,
                    beInsert.AcquisitionPrice,
                    TableGateway.ToDBInt(beInsert.MgrId),
                    TableGateway.ToDBInt(beInsert.MgrGroupId),
                    TableGateway.ToDBInt(beInsert.BuId),
                    TableGateway.ToDBInt(beInsert.BuGroupId),
                    TableGateway.ToDBInt(beInsert.InsertPositionKmkId),
                    TableGateway.ToDBInt(beInsert.InsertPositionHojoId),
                    TableGateway.ToDBDateTime(beInsert.UpdateTime),
                    (short)beInsert.IsEnhancementTarget,
                    beInsert.TotalFloorSpace,
                    beInsert.OwnResources,
                    beInsert.UseRepairCosts,
                    beInsert.RepairCosts,
                    beInsert.NotApplyException ? (short)1 : (short)0
                };
                // Per-row results are added up; the prepared command may buffer rows rather than
                // send each one at once.
                insertCount += database.ExecutePreparedCommand(parameters);
            });
            // Sends any rows still buffered, and its result is added to the total.
            insertCount += database.ExecuteBufferingPreparedCommand();
            // Releases the prepared command after the last row.
            database.ClearPreparedCommand();
            // Returns the same list instance, now with Id and UpdateTime set on each entity.
            return beInsertList;
        }

        /// <summary>
        /// 財産目録詳細内容を一括で登録します
        /// </summary>
        [MethodException(ExceptionVerbType.Create)]  //例外ラップ属性
        [TransactionSupport(TransactionMode.Required)]  //トランザクション属性
        public virtual int BatchInsertData(List<BEInventoryEditData> beInsertList) {
            // Null or empty input returns 0 without preparing any command.
            if (beInsertList == null || beInsertList.Count == 0) {
                return 0;
            }

            // 登録に使用する情報を収集
            var gateway = new InventoryEditDataGateway();
            var database = new Database();

            // Column order here must match the parameters array below; the string sizes are 40,
            // 12, 64 and 128 characters.
            var queryBuilder = new InsertCommandBuilder(gateway.TableName);
            queryBuilder.Append("InventoryEditId", DbType.Int32);
            queryBuilder.Append("LineNumber", DbType.Int32);
            queryBuilder.Append("ItemValueBSKmk", DbType.String, 40);
            queryBuilder.Append("ItemValueLocationQuantity", DbType.String, 40);
            queryBuilder.Append("ItemValueAcquisitionDate", DbType.String, 12);
            queryBuilder.Append("ItemValuePurpose", DbType.String, 40);
            queryBuilder.Append("ItemValueKmk", DbType.String, 40);
            queryBuilder.Append("ReserveString1", DbType.String, 64);
            queryBuilder.Append("ReserveString2", DbType.String, 128);
            queryBuilder.Append("ReserveMoney1", DbType.Currency);
            queryBuilder.Append("ReserveMoney2", DbType.Currency);
            queryBuilder.Append("ReserveBoolean1", DbType.Int16);
            queryBuilder.Append("ReserveBoolean2", DbType.Int16);
            database.CreatePreparedCommand(queryBuilder.ToString(), queryBuilder.GetParameterArray());

            // Total of the per-row results plus the final buffered flush, returned as the number
            // of inserted rows.
            int insertCount = 0;
            beInsertList.ForEach(beInsert => {
                // Each detail must already carry its header's InventoryEditId; this method does
                // not set it.
                object[] parameters = {
                    beInsert.InventoryEditId,
                    beInsert.LineNumber,
                    beInsert.ItemValueBSKmk,
                    beInsert.ItemValueLocationQuantity,
                    beInsert.ItemValueAcquisitionDate,
                    beInsert.ItemValuePurpose,
                    beInsert.ItemValueKmk,
                    beInsert.ReserveString1,
                    beInsert.ReserveString2,
                    beInsert.ReserveMoney1,
                    beInsert.ReserveMoney2,
                    beInsert.ReserveBoolean1 ? (short)1 : (short)0,
                    beInsert.ReserveBoolean2 ? (short)1 : (short)0
                };
                // Each call reuses the prepared command with this row's values.
                insertCount += database.ExecutePreparedCommand(parameters);
            });
            // Any rows still buffered are sent here, so the count includes them.
            insertCount += database.ExecuteBufferingPreparedCommand();
            // Clears the prepared command so it is not carried beyond this batch.
            database.ClearPreparedCommand();
            // Counts detail rows only; there is no header insert in this method.
            return insertCount;
        }

        /// <summary>
        /// 財産目録詳細を全件削除します。
        /// </summary>
        [MethodException(ExceptionVerbType.Delete)]  //例外ラップ属性
        [TransactionSupport(TransactionMode.Required)]  //トランザクション属性
        public virtual int DeleteAll() {
            // Details are emptied first so the header delete does not leave detail rows pointing
            // at removed headers.
            new InventoryEditDataGateway().Delete();
            Database database = new Database();
            // Only the header delete count is returned; the detail count is not included.
            return database.ExecuteCommand("DELETE FROM InventoryEdit");

        }

        /// <summary>
        /// 指定されたマスター情報を参照する財産目録詳細内容を削除します。
        /// </summary>
        /// <param name="entryItemType">エントリー項目</param>
        /// <param name="masterId">参照されているマスターID</param>
        [MethodException(ExceptionVerbType.Delete)]  //例外ラップ属性
        [TransactionSupport(TransactionMode.Required)]
        public virtual void DeleteRefMasterInventoryEdit(EntryItemType entryItemType, int masterId) {
            // A zero id is accepted only for Mgr, where it selects rows with no Mgr, MgrGroup, Bu
            // or BuGroup set; for any other type the call does nothing.
            if (entryItemType != EntryItemType.Mgr && masterId == 0) {
                return;
            }

            var whereQuery = new StringBuilder();
            var parameters = new List<IDbDataParameter>();
            whereQuery.Append("WHERE ");
            // Adds at most one parameter; for Mgr with id 0 it adds none and returns a fixed IS
            // NULL condition.
            whereQuery.Append(GetConditionQueryForRefMaster(entryItemType, masterId, parameters));
            // The core method deletes matching detail rows first and then the headers.
            DeleteRefMasterInventoryEditCore(whereQuery.ToString(), parameters);
        }

        /// <summary>
        /// 指定された管理と、その管理に従属する部門・部門グループを参照する財産目録詳細内容を削除します。
        /// </summary>
        /// <param name="mgrId">管理ID</param>
        [MethodException(ExceptionVerbType.Delete)]  //例外ラップ属性
        [TransactionSupport(TransactionMode.Required)]
        public virtual void DeleteRefMgrInventoryEditWithChild(int mgrId) {

            // Zero is rejected here, which guarantees the Mgr condition below adds a parameter for
            // First to read.
            if (mgrId == 0) {
                return;
            }

            var whereQuery = new StringBuilder();
            var parameters = new List<IDbDataParameter>();

            whereQuery.Append("WHERE (");
            whereQuery.Append(GetConditionQueryForRefMaster(EntryItemType.Mgr, mgrId, parameters));
            // The single parameter name, "@MgrId", is reused in both subqueries so one value
            // drives all three tests.
            var parameterName = parameters.First().ParameterName;
            // Also matches headers whose Bu or BuGroup row has this MgrId, so rows under the
            // manager are deleted too.
            whereQuery.AppendFormat(") OR (BuId IN(SELECT Id FROM {0} WHERE MgrId = {1}))", "Bu", parameterName);
            whereQuery.AppendFormat(" OR (BuGroupId IN(SELECT Id FROM {0} WHERE MgrId = {1}))", "BuGroup", parameterName);

            DeleteRefMasterInventoryEditCore(whereQuery.ToString(), parameters);
        }

        /// <summary>
        /// 指定されたマスター情報を参照する財産目録詳細内容を削除します。
        /// </summary>
        [MethodException(ExceptionVerbType.Delete)]  //例外ラップ属性
        [TransactionSupport(TransactionMode.Required)]  //トランザクション属性
        public virtual void BatchDeleteRefMasterInventoryEdit(List<PTuple<EntryItemType, int>> targetList) {
            // If any entry is a non-Mgr type with id 0, the whole batch is skipped and nothing is
            // deleted.
            if (targetList.Any(target => target.Item1 != EntryItemType.Mgr && target.Item2 == 0)) {
                return;
            }

            var whereStringList = new List<string>();
            var parameters = new List<IDbDataParameter>();
            for (int index = 0; index < targetList.Count; index++) {
                var target = targetList[index];
                // The index suffix keeps parameter names unique across entries, for example
                // "@BuId3" for the fourth entry when it is a Bu.
                whereStringList.Add(GetConditionQueryForRefMaster(target.Item1, target.Item2, parameters, index.ToString()));
                // Flushes once 2000 parameters have collected, which keeps each DELETE's parameter
                // list bounded; Mgr entries with id 0 add a clause but no parameter.
                if (parameters.Count >= 2000) {
                    var whereQuery = string.Format("WHERE {0}", string.Join(" OR ", whereStringList.ToArray()));
                    DeleteRefMasterInventoryEditCore(whereQuery, parameters);
                    // Both lists are cleared together so the next chunk's clauses and parameters
                    // stay aligned.
                    whereStringList.Clear();
                    parameters.Clear();
                }
            }

            // Deletes the remaining entries that did not reach the 2000-parameter threshold.
            if (whereStringList.Count > 0) {
                var whereQuery = string.Format("WHERE {0}", string.Join(" OR ", whereStringList.ToArray()));
                DeleteRefMasterInventoryEditCore(whereQuery, parameters);
            }
        }

        /// <summary>
        /// 指定されたマスター情報を参照する財産目録詳細内容を検索するための条件を作成します。
        /// </summary>
        /// <param name="entryItemType">エントリー項目</param>
        /// <param name="masterId">参照されているマスターID</param>
        /// <param name="suffix">検索を行う際にパラメータを付ける場合に使用するサフィックス。</param>
        /// <returns>検索条件のSQL</returns>
        protected static string GetConditionQueryForRefMaster(EntryItemType entryItemType, int masterId, List<IDbDataParameter> parameters, string suffix = "") {
            // Mgr with id 0 means no master is referenced at all, so the test checks that all four
            // organisational columns are NULL and adds no parameter.
            if (entryItemType == EntryItemType.Mgr && masterId == 0) {
                return "( (MgrId IS NULL) AND (MgrGroupId IS NULL) AND (BuId IS NULL) AND (BuGroupId IS NULL) )";
            }
            var entryColumn = string.Empty;
            // Maps the entry type to the InventoryEdit column it references; types not listed here
            // throw.
            switch (entryItemType) {
                case EntryItemType.Mgr:
                    entryColumn = "MgrId";
                    break;
                case EntryItemType.MgrGroup:
                    entryColumn = "MgrGroupId";
                    break;
                case EntryItemType.Bu:
                    entryColumn = "BuId";
                    break;
                case EntryItemType.BuGroup:
                    entryColumn = "BuGroupId";
                    break;
                case EntryItemType.InsertPositionKmkId:
                    entryColumn = "InsertPositionKmkId";
                    break;
                case EntryItemType.InsertPositionHojoId:
                    entryColumn = "InsertPositionHojoId";
                    break;
                default:
                    throw new TormetoArgumentException("不正なマスター項目です。");
            }
            // The parameter name is built from the column name plus the suffix, for example
            // "@MgrGroupId" or "@MgrGroupId12".
            var parameterName = string.Format("@{0}{1}", entryColumn, suffix);
            // The parameter is appended to the caller's list, so the returned fragment and the
            // list must be used together.
            parameters.Add(DatabaseFactory.CreateParameter(parameterName, DbType.Int32, masterId));
            // Wrapped in parentheses so several fragments can be joined with OR safely.
            return string.Format("({0} = {1})", entryColumn, parameterName);
        }

        /// <summary>
        /// 指定されたマスター情報を参照する財産目録詳細内容を削除します。
        /// </summary>
        protected virtual void DeleteRefMasterInventoryEditCore(string whereQuery, List<IDbDataParameter> parameters) {
            var inventoryEditDataDeleteQuery = new StringBuilder();
            // Detail rows are found through a subquery on InventoryEdit, so this must run while
            // the matching headers still exist.
            inventoryEditDataDeleteQuery.AppendFormat("DELETE FROM {0} WHERE InventoryEditId IN (SELECT Id FROM {1} {2})", "InventoryEditData", "InventoryEdit", whereQuery);

            // Fresh parameter objects are made for the first command so the caller's objects are
            // not attached to two commands.
            var cloneParameters = parameters.Select(target => DatabaseFactory.CreateParameter(target.ParameterName, target.DbType, target.Value)).ToArray();
            // Runs the detail delete before the header delete; reversing the order would leave the
            // subquery with no headers to match.
            new Database().ExecuteCommand(inventoryEditDataDeleteQuery.ToString(), cloneParameters.ToArray());
            var inventoryEditDeleteQuery = new StringBuilder();
            inventoryEditDeleteQuery.AppendFormat("DELETE FROM {0} {1}", "InventoryEdit", whereQuery);
            // The headers are deleted last, using the caller's original parameter objects.
            new Database().ExecuteCommand(inventoryEditDeleteQuery.ToString(), parameters.ToArray());
        }
#endregion
    }
}
