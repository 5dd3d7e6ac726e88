/*
 * Stores and reads external master relational settings as a header row plus detail rows, keeping
 * the two tables in step for single and batch insert, update, delete, select and count. Writes
 * first clone the caller's entities and stamp ids and UpdateTime on the clones. They then write
 * the header through a gateway or batch command, then the details; updates and deletes always
 * remove an id's detail rows, and updates then reinsert the whole detail list rather than changing
 * rows in place. Reads run the header query first, optionally narrowed by detail conditions
 * resolved to header ids beforehand, then load the details for all returned ids in chunks and
 * attach them by id. Each public method is virtual and marked with MethodException and
 * TransactionSupport attributes, and the class carries exception, logging and session context
 * attributes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 外部マスター関連設定
    /// </summary>
    [ExceptionContext("外部マスター関連設定", "DAEMR", ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    class DAExternalMasterRelationalSetting : ContextBoundObject
    {
        /// <summary>
        /// Repeat the name and error code given to the ExceptionContext attribute on the class, so
        /// the same text is available to code as constants; changing one without the other makes
        /// them differ.
        /// </summary>
        internal const string Info = "外部マスター関連設定";
        internal const string ErrCode = "DAEMR";

        #region DAExternalMasterRelationalSetting 実装部
        #region IPartsAccessor<BEExternalMasterRelationalSetting> メンバ

        /// <summary>
        /// Inserts one header and its details. The argument is cloned, given a freshly generated id
        /// whatever Id it already has, and stamped with the current time. Then the header row is
        /// written and all detail rows are batch-inserted with that id. Throws an argument
        /// exception when the entity or its Elements list is null; an empty Elements list writes
        /// only the header. The returned entity is the clone, not the argument.
        /// </summary>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BEExternalMasterRelationalSetting Insert(BEExternalMasterRelationalSetting beInsert)
        {
            if (beInsert == null || beInsert.Elements == null)
            {
                throw AccExceptionFactory.CreateArgumentException("beInsert");
            }

            BEExternalMasterRelationalSetting insertEntity = this.CreateInsertEntity(beInsert);
            BEExternalMasterRelationalSetting result = this.InsertHeader(insertEntity);
            
            // 明細
            result.Elements = this.BatchInsertElement(insertEntity.Elements).ToList();
            return result;
        }

        /// <summary>
        /// Builds the entity to insert. The id comes from DAIdGenerator for XMRelationalSetting,
        /// unlike the batch path, which keeps nonzero ids. Every detail on the clone is pointed at
        /// the new id so the header and detail rows share the key.
        /// </summary>
        private BEExternalMasterRelationalSetting CreateInsertEntity(BEExternalMasterRelationalSetting entity)
        {
            BEExternalMasterRelationalSetting insertEntity = entity.Clone();
            insertEntity.Id = new DAIdGenerator().New("XMRelationalSetting");
            insertEntity.UpdateTime = DateTime.Now;    // 更新日時
            insertEntity.Elements.
                ForEach(element => 
                    element.ExternalMasterRelationalSettingId = insertEntity.Id);

            return insertEntity;
        }

        /// <summary>
        /// Rewrites one setting. The header row is updated by Id, then every detail row for that Id
        /// is deleted and the clone's Elements are inserted again, so the stored details end up
        /// equal to the list passed in. updatedCount reports only what the header update returns;
        /// detail deletes and inserts are not counted. An empty Elements list leaves the setting
        /// with no details.
        /// </summary>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BEExternalMasterRelationalSetting Update(BEExternalMasterRelationalSetting beUpdate, out int updatedCount)
        {
            if (beUpdate == null || beUpdate.Elements == null)
            {
                throw AccExceptionFactory.CreateArgumentException("beUpdate");
            }

            BEExternalMasterRelationalSetting updateEntity = this.CreateUpdateEntity(beUpdate);
            BEExternalMasterRelationalSetting result = this.UpdateHeader(updateEntity, out updatedCount);
            
            // 明細
            this.DeleteElement(updateEntity.Id);
            result.Elements = this.BatchInsertElement(updateEntity.Elements).ToList();
            return result;
        }

        /// <summary>
        /// Clones the entity and refreshes UpdateTime. The Id is kept because it is the key that
        /// the header update and the detail delete both use.
        /// </summary>
        private BEExternalMasterRelationalSetting CreateUpdateEntity(BEExternalMasterRelationalSetting entity)
        {
            BEExternalMasterRelationalSetting updateEntity = entity.Clone();
            updateEntity.UpdateTime = DateTime.Now;    // 更新日時
            return updateEntity;
        }

        /// <summary>
        /// Deletes the detail rows for the entity's Id first and then the header row; the returned
        /// count comes from the header delete only. Only beDelete.Id is read, so the other fields
        /// of the entity need not be filled.
        /// </summary>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int Delete(BEExternalMasterRelationalSetting beDelete)
        {
            if (beDelete == null)
            {
                throw AccExceptionFactory.CreateArgumentException("beDelete");
            }

            this.DeleteElement(beDelete.Id);
            return this.DeleteHeader(beDelete);
        }

        /// <summary>
        /// Plain select without an update lock; delegates to the overload below with withUpdlock
        /// false.
        /// </summary>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEExternalMasterRelationalSetting> Select(BEExternalMasterRelationalSettingCondition beCondition)
        {
            return this.Select(beCondition, false);
        }

        /// <summary>
        /// Loads matching headers, then runs one chunked detail query for all their ids. The
        /// details are grouped by ExternalMasterRelationalSettingId with a lookup, so each header
        /// gets its own list in the order the detail query returns them (parent id,
        /// InformationType, DetailType). withUpdlock adds the update lock hints to the header query
        /// only. Headers without any detail row keep the Elements value they were constructed with.
        /// </summary>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEExternalMasterRelationalSetting> Select(BEExternalMasterRelationalSettingCondition beCondition, bool withUpdlock)
        {
            List<BEExternalMasterRelationalSetting> result = this.SelectHeader(beCondition, withUpdlock);

            // idList is a deferred projection of result and is enumerated inside SelectElement,
            // after all headers have been read.
            var idList = result.Select(entity => entity.Id);
            var elementList = this.SelectElement(idList);
            var elementListById = elementList.ToLookup(element => element.ExternalMasterRelationalSettingId);

            result.ForEach(entity =>
            {
                if (elementListById.Contains(entity.Id))
                {
                    entity.Elements = elementListById[entity.Id].ToList();
                }
            });            
            return result;
        }
        
        /// <summary>
        /// Counts headers matching the condition, applying detail conditions the same way Select
        /// does; it does not load detail rows.
        /// </summary>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int SelectCount(BEExternalMasterRelationalSettingCondition beCondition)
        {
            return this.SelectCountHeader(beCondition);
        }

        #endregion

        #region IPartsAccessor<BEExternalMasterRelationalSetting> メンバ

        /// <summary>
        /// Batch version of Insert. Throws when the list is null or any entry or its Elements is
        /// null, and the check runs before any id is generated or row written. Headers are written
        /// in one batch command, then all details of all entities in a second batch. The inserted
        /// details are regrouped by parent id onto the returned header clones.
        /// </summary>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEExternalMasterRelationalSetting> BatchInsert(IEnumerable<BEExternalMasterRelationalSetting> beInsertList)
        {
            if (beInsertList == null || beInsertList.Any(insert => insert == null || insert.Elements == null))
            {
                throw AccExceptionFactory.CreateArgumentException("beInsertList");
            }

            // The result is a materialised List, so the clones and their assigned ids are
            // enumerated twice below (header insert and SelectMany over Elements) without
            // generating ids again.
            IEnumerable<BEExternalMasterRelationalSetting> insertEntityList = this.CreateBatchInsertEntityList(beInsertList);

            // ヘッダー
            List<BEExternalMasterRelationalSetting> headerResultList = this.BatchInsertHeader(insertEntityList).ToList();

            // 明細
            IEnumerable<BEExternalMasterRelationalSettingElement> elementResultList = this.BatchInsertElement(insertEntityList.SelectMany(insertEntity => insertEntity.Elements));
            // The lookup is keyed by the ids set in CreateBatchInsertEntityList. A header with no
            // elements has no key in it and keeps the Elements it already has from the clone.
            var elementListById = elementResultList.ToLookup(element => element.ExternalMasterRelationalSettingId);
            headerResultList.ForEach(insertedEntity =>
            {
                if (elementListById.Contains(insertedEntity.Id))
                {
                    insertedEntity.Elements = elementListById[insertedEntity.Id].ToList();
                }
            });

            return headerResultList;
        }

        /// <summary>
        /// 一括登録用データを作成する
        /// </summary>
        /// <param name="entityList">ENTITYリスト</param>
        /// <returns>ENTITY</returns>
        private IEnumerable<BEExternalMasterRelationalSetting> CreateBatchInsertEntityList(IEnumerable<BEExternalMasterRelationalSetting> entityList)
        {
            List<BEExternalMasterRelationalSetting> insertEntityList = new List<BEExternalMasterRelationalSetting>();

            // Requests one block of ids sized to the number of entities whose Id is 0, and treats
            // the returned value as the first id of a consecutive run. For example, with Ids 0,
            // 57, 0 the count is 2; if the generator returns 100, the clones get 100, 57 and 101.
            // Entities that already have a nonzero Id keep it and consume no generated id.
            int id = new DAIdGenerator().New("XMRelationalSetting", entityList.Count(entity => entity.Id == 0));
            // One timestamp is shared by the whole batch, so every inserted header gets the same
            // UpdateTime.
            DateTime now = DateTime.Now;
            foreach (BEExternalMasterRelationalSetting entity in entityList)
            {
                BEExternalMasterRelationalSetting insertEntity = entity.Clone();
                insertEntity.Id = (insertEntity.Id != 0) ? insertEntity.Id : id++;
                insertEntity.UpdateTime = now;    // 更新日時

                // Details are pointed at the final id, including when the caller's nonzero id is
                // kept.
                insertEntity.Elements.
                    ForEach(element =>
                        element.ExternalMasterRelationalSettingId = insertEntity.Id);

                insertEntityList.Add(insertEntity);
            }

            return insertEntityList;
        }

        /// <summary>
        /// Batch version of Update. Headers are updated by Id through one batch command. Then all
        /// details for the listed ids are deleted in chunks, the clones' Elements are reinserted in
        /// one batch, and the new details are regrouped onto the returned header clones. A null
        /// list, null entries or null Elements throw before anything is written. Elements are
        /// inserted with the parent id they carry, because this path does not reassign it.
        /// </summary>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEExternalMasterRelationalSetting> BatchUpdate(IEnumerable<BEExternalMasterRelationalSetting> beUpdateList)
        {
            if (beUpdateList == null || beUpdateList.Any(update => update == null || update.Elements == null))
            {
                throw AccExceptionFactory.CreateArgumentException("beUpdateList");
            }

            IEnumerable<BEExternalMasterRelationalSetting> updateEntityList = this.CreateBatchUpdateEntityList(beUpdateList);

            // ヘッダー
            List<BEExternalMasterRelationalSetting> headerResultList = this.BatchUpdateHeader(updateEntityList).ToList();

            // 明細
            this.DeleteElement(beUpdateList.Select(entity => entity.Id));
            IEnumerable<BEExternalMasterRelationalSettingElement> elementResultList = this.BatchInsertElement(updateEntityList.SelectMany(updateEntity => updateEntity.Elements));
            var elementListById = elementResultList.ToLookup(element => element.ExternalMasterRelationalSettingId);
            headerResultList.ForEach(updatedEntity =>
            {
                if (elementListById.Contains(updatedEntity.Id))
                {
                    updatedEntity.Elements = elementListById[updatedEntity.Id].ToList();
                }
            });

            return headerResultList;
        }

        /// <summary>
        /// 一括更新用データを作成する
        /// </summary>
        /// <param name="entityList">ENTITYリスト</param>
        /// <returns>ENTITY</returns>
        private IEnumerable<BEExternalMasterRelationalSetting> CreateBatchUpdateEntityList(IEnumerable<BEExternalMasterRelationalSetting> entityList)
        {
            // Clones each entity and stamps one shared UpdateTime on all of them. Ids are left
            // untouched, so the ids read from beUpdateList for the detail delete match the clones
            // written by the header update.
            List<BEExternalMasterRelationalSetting> updateEntityList = new List<BEExternalMasterRelationalSetting>();

            DateTime now = DateTime.Now;
            foreach (BEExternalMasterRelationalSetting entity in entityList)
            {
                BEExternalMasterRelationalSetting updateEntity = entity.Clone();
                updateEntity.UpdateTime = now;    // 更新日時
                updateEntityList.Add(updateEntity);
            }

            return updateEntityList;
        }

        /// <summary>
        /// Deletes the detail rows for all given ids, then the header rows, each pass split into
        /// chunks. The returned value is the summed header delete count; detail counts are not
        /// included.
        /// </summary>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int BatchDelete(IEnumerable<BEExternalMasterRelationalSetting> beDeleteList)
        {
            IEnumerable<int> idList = beDeleteList.Select(entity => entity.Id);
            this.DeleteElement(idList);
            return this.BatchDeleteHeader(idList);
        }

        #endregion

        #region ヘッダー SQL操作
        /// <summary>
        /// 登録
        /// </summary>
        /// <param name="beInsert">登録対象Entity</param>
        /// <returns>登録対象Entity</returns>
        private BEExternalMasterRelationalSetting InsertHeader(BEExternalMasterRelationalSetting beInsert)
        {
            // Insert用SQL文の取得
            ExternalMasterRelationalSettingGateway insertGateway = new ExternalMasterRelationalSettingGateway();
            // ExternalMasterType is cast to short to match the Int16 column used by the batch
            // commands, and UpdateTime goes through TableGateway.ToDBDateTime before reaching the
            // gateway. The same entity is returned unchanged.
            insertGateway.Insert(beInsert.Id, (short)beInsert.ExternalMasterType, 
				TableGateway.ToDBDateTime(beInsert.UpdateTime));
            return beInsert;
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="beUpdate">更新対象Entity</param>
        /// <returns>更新対象Entity</returns>
        private BEExternalMasterRelationalSetting UpdateHeader(BEExternalMasterRelationalSetting beUpdate, out int updatedCount)
        {
            // Update用SQL文の取得
            ExternalMasterRelationalSettingGateway updateGateway = new ExternalMasterRelationalSettingGateway();
            // updatedCount is whatever the gateway's Update returns for this Id, and Update passes
            // it straight on to its caller.
            updatedCount = updateGateway.Update(beUpdate.Id, (short)beUpdate.ExternalMasterType, 
				TableGateway.ToDBDateTime(beUpdate.UpdateTime));
            return beUpdate;
        }

        /// <summary>
        /// 削除
        /// </summary>
        /// <param name="beDelete">削除対象Entity</param>
        /// <returns>削除件数</returns>
        private int DeleteHeader(BEExternalMasterRelationalSetting beDelete)
        {
            // Delete用SQL文の取得
            ExternalMasterRelationalSettingGateway deleteGateway = new ExternalMasterRelationalSettingGateway();
            // Only the Id is used as the delete key; the returned value is the gateway's delete
            // count.
            return deleteGateway.Delete(beDelete.Id);
        }

        /// <summary>
        /// 検索
        /// </summary>
        /// <param name="beCondition">検索条件Entity</param>
        /// <param name="withUpdlock">行ロックあり</param>
        /// <returns>検索結果Entity</returns>
        private List<BEExternalMasterRelationalSetting> SelectHeader(BEExternalMasterRelationalSettingCondition beCondition, bool withUpdlock)
        {
            // null means no detail condition was given, so the header query is not limited by id.
            List<int> targetIdList = null;
            // Detail conditions are resolved to header ids first. When none match, the header
            // table is not queried at all and an empty list is returned, which also keeps an empty
            // IN list out of the SQL.
            if (beCondition != null && beCondition.ElementConditionCollection.Count > 0)
            {
                targetIdList = this.SelectElementConditionTargetIdList(beCondition);
                if (targetIdList.Count == 0)
                {
                    return new List<BEExternalMasterRelationalSetting>();
                }
            }

            ExternalMasterRelationalSettingGateway gateway = new ExternalMasterRelationalSettingGateway();
            WhereQueryBuilder query = this.CreateSelectQuery(beCondition, targetIdList, withUpdlock);

            List<BEExternalMasterRelationalSetting> list = new List<BEExternalMasterRelationalSetting>();
            // Each row is mapped by CreateFromReader, which reads columns by position, so the
            // columns of the gateway's SelectPhrase have to come in the order Id,
            // ExternalMasterType, UpdateTime.
            using (IDataReader reader = gateway.ExecuteReader(new StringBuilder(query.ToString()),
                                                              query.Parameters))
            {
                while (reader.Read())
                {
                    list.Add(DAExternalMasterRelationalSetting.CreateFromReader(reader));
                }
            }

            return list;
        }

        /// <summary>
        /// Combines several detail conditions. Each condition yields the header ids that have at
        /// least one matching detail row, and only ids found for every condition survive. Different
        /// conditions may be met by different detail rows of the same header. Example: one
        /// condition finds ids {1, 2, 3, 3} and another finds {2, 3, 5}; the result is {2, 3}. The
        /// order of the returned list follows the HashSet, not the database.
        /// </summary>
        private List<int> SelectElementConditionTargetIdList(BEExternalMasterRelationalSettingCondition beCondition)
        {
            List<IEnumerable<int>> targetIdCollectionList = new List<IEnumerable<int>>();
            beCondition.ElementConditionCollection.
                ForEach(elementCondition =>
                    targetIdCollectionList.Add(this.SelectElementConditionTargetId(elementCondition)));

            if (targetIdCollectionList.Count == 0)
            {
                return new List<int>();
            }

            // The set starts from the first condition's ids, which also removes duplicates;
            // intersecting with that first collection again in the loop leaves it unchanged.
            HashSet<int> targetIdSet = new HashSet<int>(targetIdCollectionList[0]);
            targetIdCollectionList.
                ForEach(idSet =>
                    targetIdSet.IntersectWith(idSet));
            
            return new List<int>(targetIdSet);
        }

        /// <summary>
        /// Runs one query against the detail table that returns the parent id of every detail row
        /// matching this condition. Each Append call is given the operator, column name and value
        /// or values for one column. StringValue uses a length of 255, the same length as in the
        /// detail batch insert definition. A header with several matching rows appears several
        /// times here.
        /// </summary>
        private IEnumerable<int> SelectElementConditionTargetId(BEExternalMasterRelationalSettingElementCondition beCondition)
        {
            ExternalMasterRelationalSettingElementGateway gateway = new ExternalMasterRelationalSettingElementGateway();
            WhereQueryBuilder query = new WhereQueryBuilder(new StringBuilder(
                string.Format("SELECT ExternalMasterRelationalSettingId FROM {0} ",
                              gateway.TableName)));
            query.Append<ExternalMasterRelationalInformationType>(beCondition.InformationTypeOperator, "InformationType", beCondition.InformationType);
            query.Append<short>(beCondition.DetailTypeOperator, "DetailType", beCondition.DetailType);
            query.Append<int>(beCondition.NumberValueOperator, "NumberValue", beCondition.NumberValue, beCondition.NumberValueCollection);
            query.AppendString(beCondition.StringValueOperator, "StringValue", beCondition.StringValue, beCondition.StringValueCollection, true, 255);

            List<int> result = new List<int>();
            using (IDataReader reader = gateway.ExecuteReader(new StringBuilder(query.ToString()),
                                                              query.Parameters))
            {
                while (reader.Read())
                {
                    // Column 0 is ExternalMasterRelationalSettingId, the only column selected
                    // above.
                    result.Add(reader.GetInt32(0));
                }
            }
            return result;
        }

        /// <summary>
        /// 検索クエリを作成する
        /// </summary>
        /// <param name="beCondition">検索条件</param>
        /// <param name="idList">idリスト</param>
        /// <param name="withUpdlock">行ロックを行うか</param>
        /// <returns>クエリビルダインスタンス</returns>
        private WhereQueryBuilder CreateSelectQuery(BEExternalMasterRelationalSettingCondition beCondition, IEnumerable<int> idList, bool withUpdlock)
        {
            // The query is laid out as: select phrase, SQL Server lock hint, WHERE part, ORDER BY,
            // PostgreSQL lock hint. The two hints sit in different places because SQL Server takes
            // its update lock as a table hint after the table, while PostgreSQL takes FOR UPDATE
            // at the end of the statement. Both are requested whenever withUpdlock is true.
            WhereQueryBuilder query = new WhereQueryBuilder(new StringBuilder(new ExternalMasterRelationalSettingGateway().SelectPhrase));
            if (withUpdlock)
            {
                query.AppendQueryFormat(" {0}",
                    DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }
            
            if (beCondition != null)
            {
                WhereQueryBuilder whereQuery = this.CreateWhereQuery(beCondition, idList);
                query.AppendQueryFormat(" {0}", whereQuery.ToString());
                // Parameters from the separately built WHERE builder are merged into the outer
                // builder, so the placeholders in the appended text have values when the reader
                // runs.
                query.Parameters = DACommonTool.MergeParameters(query.Parameters, whereQuery.Parameters);
            }

            query.AppendQuery(this.CreateOrderByPhrase(beCondition));

            if (withUpdlock)
            {
                query.AppendQueryFormat(" {0}",
                    DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            return query;
        }

        /// <summary>
        /// 検索条件部分を作成する
        /// </summary>
        /// <param name="beCondition">検索条件</param>
        /// <param name="idList">idリスト</param>
        /// <returns>クエリビルダインスタンス</returns>
        private WhereQueryBuilder CreateWhereQuery(BEExternalMasterRelationalSettingCondition beCondition, IEnumerable<int> idList)
        {
            // A null condition gives an empty builder; both callers already skip this call for
            // null.
            if (beCondition == null)
            {
                return new WhereQueryBuilder();
            }

            WhereQueryBuilder query = new WhereQueryBuilder(new StringBuilder());
            // Header filters are Id (with an optional id collection), ExternalMasterType and
            // UpdateTime, each paired with its own operator from the condition.
            query.Append<int>(beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
            query.Append<ExternalMasterType>(beCondition.ExternalMasterTypeOperator, "ExternalMasterType", beCondition.ExternalMasterType);
            query.Append<DateTime>(beCondition.UpdateTimeOperator, "UpdateTime", beCondition.UpdateTime);
            
            // The id restriction from detail conditions is added only when the list has entries.
            // SelectHeader and SelectCountHeader return early for an empty list, so here it is
            // either null or non-empty.
            if (idList != null && idList.Count() > 0)
            {
                WhereQueryBuilder elementQuery = this.CreateWhereQueryElement(idList);
                query.AppendSubQueryFormat(" {0}", elementQuery.ToString());
                query.Parameters = DACommonTool.MergeParameters(query.Parameters, elementQuery.Parameters);
            }
            return query;
        }

        private WhereQueryBuilder CreateWhereQueryElement(IEnumerable<int> idList)
        {
            if (idList == null || idList.Count() == 0)
            {
                return new WhereQueryBuilder();
            }

            List<int> idEnumList = idList.ToList();

            WhereQueryBuilder query = new WhereQueryBuilder(new StringBuilder());

            // @Id0 is written before the loop so each later id can be prefixed with a comma, which
            // is why the loop starts at 1.
            query.AppendQueryFormat("Id IN ( @Id0");
            query.Parameters.Add(DatabaseFactory.CreateParameter("@Id0", DbType.Int32, idEnumList[0]));

            for (int i = 1; i < idEnumList.Count(); i++)
            {
                string paramName = "@Id" + i;
                query.AppendQueryFormat(", {0}", paramName);
                query.Parameters.Add(DatabaseFactory.CreateParameter(paramName, DbType.Int32, idEnumList[i]));
            }

            query.AppendQuery(")");
            return query;
        }

        /// <summary>
        /// OrderBy文を作成する
        /// </summary>
        /// <param name="beCondition">検索条件</param>
        /// <returns>OrderBy文</returns>
        private string CreateOrderByPhrase(BEExternalMasterRelationalSettingCondition beCondition)
        {
            // A null condition is treated as OrderByType.Id, so results are then ordered by Id
            // ascending. Only OrderByType.None drops the ORDER BY; every other value sorts by Id,
            // and an OrderByDirection of false means descending.
            if ((beCondition != null ? beCondition.OrderBy :
                    BEExternalMasterRelationalSettingCondition.OrderByType.Id)
                == BEExternalMasterRelationalSettingCondition.OrderByType.None)
            {
                return string.Empty;
            }
            bool isAscend = (beCondition != null && !beCondition.OrderByDirection) ? false : true;
            return " ORDER BY " + DatabaseFactory.GetOrderbyColumn("Id", isAscend);
        }

        /// <summary>
        /// 件数取得
        /// </summary>
        /// <param name="beCondition">検索条件Entity</param>
        /// <returns>検索結果Entity</returns>
        private int SelectCountHeader(BEExternalMasterRelationalSettingCondition beCondition)
        {
            // Uses the same detail-condition pre-filter as SelectHeader; if no header id matches,
            // the count is 0 without querying the header table.
            List<int> targetIdList = null;
            if (beCondition != null && beCondition.ElementConditionCollection.Count > 0)
            {
                targetIdList = this.SelectElementConditionTargetIdList(beCondition);
                if (targetIdList.Count == 0)
                {
                    return 0;
                }
            }

            ExternalMasterRelationalSettingGateway gateway = new ExternalMasterRelationalSettingGateway();
            WhereQueryBuilder query = new WhereQueryBuilder(new StringBuilder(gateway.SelectCountPhrase));

            if (beCondition != null)
            {
                WhereQueryBuilder whereQuery = this.CreateWhereQuery(beCondition, targetIdList);
                query.AppendQueryFormat(" {0}", whereQuery.ToString());
                query.Parameters = DACommonTool.MergeParameters(query.Parameters, whereQuery.Parameters);
            }

            // The scalar from the count query is cast directly to int; unlike Select, no ORDER BY
            // or lock hint is added.
            return (int)gateway.ExecuteScalar(new StringBuilder(query.ToString()),
                                              query.Parameters);
        }

        /// <summary>
        /// 一括登録SQL操作
        /// </summary>
        /// <param name="beInsertList">登録対象Entityリスト</param>
        /// <returns>登録対象Entityリスト</returns>
        private IEnumerable<BEExternalMasterRelationalSetting> BatchInsertHeader(IEnumerable<BEExternalMasterRelationalSetting> beInsertList)
        {
            // An empty list returns at once without building a batch command. Otherwise a batch
            // insert command is created for XMRelationalSetting with the column mapping below, and
            // the same sequence is returned.
            if (beInsertList.Count() == 0)
            {
                return beInsertList;
            }
            List<BatchCommandData<BEExternalMasterRelationalSetting>> commandDataList = CreateBatchInsertCommandDataList();
            BatchInsertCommand<BEExternalMasterRelationalSetting> command = new BatchInsertCommand<BEExternalMasterRelationalSetting>("XMRelationalSetting"
            														, 10
            														, commandDataList);
            command.Execute(beInsertList.ToList());
            return beInsertList;
        }

        /// <summary>
        /// バッチ登録用コマンドデータ作成
        /// </summary>
        /// <returns>コマンドデータリスト</returns>
        private List<BatchCommandData<BEExternalMasterRelationalSetting>> CreateBatchInsertCommandDataList()
        {
            // Maps each header column to an entity value: Id, ExternalMasterType as Int16 and
            // UpdateTime as DateTime. The Int16 type matches the short cast used in InsertHeader
            // and UpdateHeader.
            return new List<BatchCommandData<BEExternalMasterRelationalSetting>>
            {
              {new BatchCommandData<BEExternalMasterRelationalSetting>("Id", DbType.Int32, null, r => r.Id)}
			, {new BatchCommandData<BEExternalMasterRelationalSetting>("ExternalMasterType", DbType.Int16, null, r => r.ExternalMasterType)}
			, {new BatchCommandData<BEExternalMasterRelationalSetting>("UpdateTime", DbType.DateTime, null, r => r.UpdateTime)}
            };
        }

        /// <summary>
        /// 一括更新SQL操作
        /// </summary>
        /// <param name="beUpdateList">更新対象Entityリスト</param>
        /// <returns>更新対象Entityリスト</returns>
        private IEnumerable<BEExternalMasterRelationalSetting> BatchUpdateHeader(IEnumerable<BEExternalMasterRelationalSetting> beUpdateList)
        {
            // The update command receives the columns to set and, separately, the Id column as the
            // key that picks each row. An empty list skips the command and is returned as is.
            if (beUpdateList.Count() == 0)
            {
                return beUpdateList;
            }

            List<BatchCommandData<BEExternalMasterRelationalSetting>> commandDataList = CreateBatchModifyCommandDataList();
            List<BatchCommandData<BEExternalMasterRelationalSetting>> conditionDataList = CreateConditionDataList();

            BatchUpdateCommand<BEExternalMasterRelationalSetting> command = new BatchUpdateCommand<BEExternalMasterRelationalSetting>("XMRelationalSetting", 10, commandDataList, null, conditionDataList);
            command.Execute(beUpdateList.ToList());
            return beUpdateList;
        }

        /// <summary>
        /// バッチ更新用コマンドデータ作成
        /// </summary>
        /// <returns>コマンドデータリスト</returns>
        private List<BatchCommandData<BEExternalMasterRelationalSetting>> CreateBatchModifyCommandDataList()
        {
            // These are the columns to set. Id is left out here because it is the row key supplied
            // by CreateConditionDataList.
            return new List<BatchCommandData<BEExternalMasterRelationalSetting>>
            {
              {new BatchCommandData<BEExternalMasterRelationalSetting>("ExternalMasterType", DbType.Int16, null, r => r.ExternalMasterType)}
			, {new BatchCommandData<BEExternalMasterRelationalSetting>("UpdateTime", DbType.DateTime, null, r => r.UpdateTime)}
            };
        }

        /// <summary>
        /// バッチ更新検索条件用コマンドデータ作成
        /// </summary>
        /// <returns>コマンドデータリスト</returns>
        private List<BatchCommandData<BEExternalMasterRelationalSetting>> CreateConditionDataList()
        {
            return new List<BatchCommandData<BEExternalMasterRelationalSetting>>
            {
              {new BatchCommandData<BEExternalMasterRelationalSetting>("Id", DbType.Int32, null, r => r.Id)}			    
            };
        }

        /// <summary>
        /// 一括削除SQL操作
        /// </summary>
        /// <param name="idList">id一覧</param>
        /// <returns>削除件数</returns>
        private int BatchDeleteHeader(IEnumerable<int> idList)
        {
            // Ids are split into chunks by DACommonTool.SplitCollection, and each chunk becomes
            // its own DELETE with an Id collection condition. The counts of all the statements are
            // summed.
            int count = 0;
            foreach (IEnumerable<int> chunk in DACommonTool.SplitCollection(idList))
            {
                ExternalMasterRelationalSettingGateway gateway = new ExternalMasterRelationalSettingGateway();
                WhereQueryBuilder query = new WhereQueryBuilder(new StringBuilder("DELETE FROM " + gateway.TableName));
                query.AppendCollection<int>("Id", chunk);

                count += gateway.ExecuteCommand(
                    new StringBuilder(query.ToString()),
                    query.Parameters);
            }

            return count;
        }
        #endregion
       
        #region 明細 SQL操作
        /// <summary>
        /// 一括登録
        /// </summary>
        /// <param name="beInsertList">登録対象Entityリスト</param>
        /// <returns>登録対象Entityリスト</returns>
        private IEnumerable<BEExternalMasterRelationalSettingElement> BatchInsertElement(IEnumerable<BEExternalMasterRelationalSettingElement> beInsertList)
        {
            // Shared by Insert, Update, BatchInsert and BatchUpdate. An empty sequence returns at
            // once without creating a command. The input is enumerated again by ToList, and the
            // returned sequence is the same input, which callers enumerate once more to build
            // lists and lookups.
            if (beInsertList.Count() == 0)
            {
                return beInsertList;
            }
            List<BatchCommandData<BEExternalMasterRelationalSettingElement>> commandDataList = this.CreateBatchCommandDataListForElement();
            BatchInsertCommand<BEExternalMasterRelationalSettingElement> command = new BatchInsertCommand<BEExternalMasterRelationalSettingElement>(
				"XMRelationalSettingElement",
                10,
                commandDataList);
            command.Execute(beInsertList.ToList());
            return beInsertList;
        }

        /// <summary>
        /// バッチ登録用コマンドデータ作成
        /// </summary>
        /// <returns>コマンドデータリスト</returns>
        private List<BatchCommandData<BEExternalMasterRelationalSettingElement>> CreateBatchCommandDataListForElement()
        {
            // Defines the column order and types for detail rows. NumberValue and StringValue go
            // through TableGateway.ToDBInt and ToDBString, and StringValue has the 255 length also
            // used when filtering on it. CreateElementFromReader reads the same five columns back
            // by position.
            return new List<BatchCommandData<BEExternalMasterRelationalSettingElement>>
            {
                {new BatchCommandData<BEExternalMasterRelationalSettingElement>("ExternalMasterRelationalSettingId", 
					DbType.Int32, null, element => element.ExternalMasterRelationalSettingId)}
                ,{new BatchCommandData<BEExternalMasterRelationalSettingElement>("InformationType", DbType.Int16, null, 
					element => element.InformationType)}
                ,{new BatchCommandData<BEExternalMasterRelationalSettingElement>("DetailType", DbType.Int16, null, 
					element => element.DetailType)}
                ,{new BatchCommandData<BEExternalMasterRelationalSettingElement>("NumberValue", DbType.Int32, null, 
					element => TableGateway.ToDBInt(element.NumberValue))}
                ,{new BatchCommandData<BEExternalMasterRelationalSettingElement>("StringValue", DbType.String, 
					255, 
					element => TableGateway.ToDBString(element.StringValue))}
            };
        }

        /// <summary>
        /// 削除（KEY = 外部マスター関連設定ID）
        /// </summary>
        /// <param name="externalMasterRelationalSettingId">外部マスター関連設定ID</param>
        /// <returns>削除件数</returns>
        private int DeleteElement(int externalMasterRelationalSettingId)
        {
            // Deletes every detail row of one header through the gateway's Delete for that id. It
            // is used by Update, Delete(entity) and Delete(int).
            ExternalMasterRelationalSettingElementGateway gateway = new ExternalMasterRelationalSettingElementGateway();
            return gateway.Delete(externalMasterRelationalSettingId);
        }

        /// <summary>
        /// 削除 (一括)
        /// </summary>
        /// <param name="idList">ID</param>
        /// <returns>削除件数</returns>
        private int DeleteElement(IEnumerable<int> idList)
        {
            // Chunked version keyed on ExternalMasterRelationalSettingId, used by BatchUpdate and
            // BatchDelete. It returns the total number of detail rows removed across all chunks.
            int count = 0;
            foreach (IEnumerable<int> chunk in DACommonTool.SplitCollection(idList))
            {
                ExternalMasterRelationalSettingElementGateway gateway = new ExternalMasterRelationalSettingElementGateway();
                WhereQueryBuilder query = new WhereQueryBuilder(new StringBuilder("DELETE FROM " + gateway.TableName));
                query.AppendCollection<int>("ExternalMasterRelationalSettingId", chunk);

                count += gateway.ExecuteCommand(
                    new StringBuilder(query.ToString()),
                    query.Parameters);
            }

            return count;
        }

        /// <summary>
        /// 検索
        /// </summary>
        /// <param name="idList">ヘッダーIDリスト</param>
        /// <returns>検索結果明細Entity</returns>
        private IEnumerable<BEExternalMasterRelationalSettingElement> SelectElement(IEnumerable<int> idList)
        {
            // Loads details for many headers, one query per chunk of ids from SplitCollection.
            // Rows are ordered by parent id, InformationType and DetailType within each chunk, and
            // chunks are appended in the order SplitCollection yields them.
            List<BEExternalMasterRelationalSettingElement> result = new List<BEExternalMasterRelationalSettingElement>();
            foreach (IEnumerable<int> chunk in DACommonTool.SplitCollection(idList))
            {
                ExternalMasterRelationalSettingElementGateway gateway = new ExternalMasterRelationalSettingElementGateway();
                WhereQueryBuilder query = new WhereQueryBuilder(new StringBuilder(gateway.SelectPhrase));
                query.AppendCollection<int>("ExternalMasterRelationalSettingId", chunk);
                query.AppendQuery(" ORDER BY ExternalMasterRelationalSettingId, InformationType, DetailType");

                using (IDataReader reader = gateway.ExecuteReader(new StringBuilder(query.ToString()),
                                                                    query.Parameters))
                {
                    while (reader.Read())
                    {
                        result.Add(CreateElementFromReader(reader));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Readerから明細データを復元する
        /// </summary>
        /// <param name="reader">Reader</param>
        /// <returns>データを復元した明細Entity</returns>
        protected static BEExternalMasterRelationalSettingElement CreateElementFromReader(IDataReader reader)
        {
            // Reads by position, so the detail gateway's SelectPhrase must return the columns in
            // this order: parent id, InformationType, DetailType, NumberValue, StringValue.
            // InformationType is read as a 16-bit value and cast back to its enum; NumberValue and
            // StringValue go through TableGateway.FromDBInt and FromDBString.
            BEExternalMasterRelationalSettingElement save = new BEExternalMasterRelationalSettingElement();
            int col = 0;
            save.ExternalMasterRelationalSettingId = reader.GetInt32(col++);
            save.InformationType = (ExternalMasterRelationalInformationType)reader.GetInt16(col++);
            save.DetailType = reader.GetInt16(col++);
            save.NumberValue = TableGateway.FromDBInt(reader, col++);
            save.StringValue = TableGateway.FromDBString(reader, col++);
            return save;
        }

        #endregion

        #endregion

        #region XXX.Generator.cs 追記実装部

        /// <summary>
        /// SELECT結果をBusinessEntityへ格納する
        /// </summary>
        /// <param name="reader">IDataReader</param>
        /// <returns>Entityインスタンス</returns>
        protected static BEExternalMasterRelationalSetting CreateFromReader(IDataReader reader)
        {
            // Reads the header columns by position in the order Id, ExternalMasterType,
            // UpdateTime, and casts ExternalMasterType back from Int16 to its enum. Elements is
            // not filled here, because Select attaches the details afterwards.
            BEExternalMasterRelationalSetting entity = new BEExternalMasterRelationalSetting();
            int col = 0;
			entity.Id = reader.GetInt32(col++);
			entity.ExternalMasterType = (ExternalMasterType)reader.GetInt16(col++);
			entity.UpdateTime = TableGateway.FromDBDateTime(reader, col++);
            return entity;
        }

        /// <summary>
        /// Deletes a setting by id alone, without needing an entity. The returned count comes from
        /// the header delete, and the detail delete count is discarded.
        /// </summary>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int Delete(int id)
        {
            // Deletes the detail rows for this id before the header row, as Delete(entity) does.
            this.DeleteElement(id);
            ExternalMasterRelationalSettingGateway gateway = new ExternalMasterRelationalSettingGateway();
            return gateway.Delete(id);
        }
        #endregion
    }
}
