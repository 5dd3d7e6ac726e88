/*
 * Loads rows of the KmkAttributeGroup table, either from the main database or, when the condition
 * sets ByCache, from a LocalDatabase that SyncCache refreshes. Select composes the gateway's
 * select phrase, optional lock hints, WHERE conditions from AppendWherePhrase and an ORDER BY. It
 * then maps each row with CreateFromReader, whose positions must follow the column order of the
 * select phrase.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    [LoggingContext]
    [ExceptionContext("勘定科目属性グループ", "DAKAG", ServerLayerType.BusinessComponent)]
    [SessionContext(SessionMode.FullAuto)]
    internal class DAKmkAttributeGroup : ContextBoundObject
    {
        /// <summary>
        /// Same label and code as in the ExceptionContext attribute on the class.
        /// </summary>
        internal const string Info = "勘定科目属性グループ";
        internal const string ErrCode = "DAKAG";

        #region 付加情報

        #region パブリック メソッド

        #region Create メソッド

        /// <summary>(未使用)</summary>
        /// <exclude/>
        /// <permission cref="System.Security.PermissionSet">全ての呼び出し元に対し公開されます。</permission>
        [MethodException(ExceptionVerbType.Get)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int SelectCount(BEKmkAttributeGroupCondition beCondition)
        {
            throw new NotImplementedException("使っていません。");
        }

        #endregion

        #region Insert メソッド

        /// <summary>(未使用)</summary>
        /// <exclude/>
        /// <permission cref="System.Security.PermissionSet">全ての呼び出し元に対し公開されます。</permission>
        [MethodException(ExceptionVerbType.Create)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEKmkAttributeGroup Insert(BEKmkAttributeGroup beInsert)
        {
            throw new NotImplementedException("使っていません。");
        }

        #endregion

        #region Update メソッド

        #endregion

        #region Delete メソッド

        /// <summary>(未使用)</summary>
        /// <exclude/>
        /// <permission cref="System.Security.PermissionSet">全ての呼び出し元に対し公開されます。</permission>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(BEKmkAttributeGroup beDelete)
        {
            throw new NotImplementedException("使っていません。");
        }

        /// <summary>(未使用)</summary>
        /// <exclude/>
        /// <permission cref="System.Security.PermissionSet">全ての呼び出し元に対し公開されます。</permission>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(Int64 groupType)
        {
            throw new NotImplementedException("使っていません。");
        }

        #endregion

        #region Select メソッド

        #endregion

        #region SelectByKey メソッド

        /// <summary>(未使用)</summary>
        /// <exclude/>
        /// <permission cref="System.Security.PermissionSet">全ての呼び出し元に対し公開されます。</permission>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEKmkAttributeGroup Update(BEKmkAttributeGroup beUpdate, out int updatedCount)
        {
            throw new NotImplementedException("使っていません。");
        }

        #endregion

        #endregion

        #region プライベート内部メソッド

        /// <summary>
        /// Gateway から返ってきた Reader から値を取り出し BE のリストにブレンドして返す
        /// </summary>
        protected static BEKmkAttributeGroup CreateFromReader(IDataReader reader)
        {
            BEKmkAttributeGroup beItem = new BEKmkAttributeGroup();

            int count = 0;
            // Ten columns are read by position 0 to 9. GroupType, OutputOrder and CalculationType
            // are Int64; ProductType, Rank and UseKmkFilter are Int16; Pattern and Version are
            // Int32. The select phrase must return these types in this order.
            beItem.GroupType = reader.GetInt64(count);
            count++;
            beItem.OutputOrder = reader.GetInt64(count);
            count++;
            // The Int16 value is cast straight to NpcProductType with no range check, so any
            // stored number passes through.
            beItem.ProductType = (NpcProductType)reader.GetInt16(count);
            count++;
            // Only Name and UpdateTime go through TableGateway helpers; the other columns use the
            // reader's typed getters directly.
            beItem.Name = TableGateway.FromDBString(reader, count);
            count++;
            beItem.Rank = reader.GetInt16(count);
            count++;
            beItem.CalculationType = reader.GetInt64(count);
            count++;
            beItem.UseKmkFilter = reader.GetInt16(count);
            count++;
            beItem.Pattern = reader.GetInt32(count);
            count++;
            beItem.Version = reader.GetInt32(count);
            count++;
            beItem.UpdateTime = TableGateway.FromDBDateTime(reader, count);

            return beItem;
        }

        /// <summary>
        /// ウィンドウ指定による WHERE 文を追加します。
        /// </summary>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEKmkAttributeGroupCondition beCondition)
        {
            // A null condition adds nothing, so the query stays unfiltered.
            if (beCondition == null) { return; }
            // Each call passes an operator, a column name, a single value and a collection for one
            // filter, and the helper decides from these what to add. Only these four columns can
            // be filtered here.
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.ProductTypeOperator, "ProductType", beCondition.ProductType, beCondition.ProductTypeCollection);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.RankOperator, "Rank", beCondition.Rank, beCondition.RankCollection);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.UseKmkFilterOperator, "UseKmkFilter", beCondition.UseKmkFilter, beCondition.UseKmkFilterCollection);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.PatternOperator, "Pattern", beCondition.Pattern, beCondition.PatternCollection);
        }


        #endregion

        #region 標準メソッド

        #endregion

        #region プロパティ

        #endregion

        #region フィールド

        #endregion


        #endregion

        #region デフォルト クエリ メソッド

        /// <summary>
        /// <para>条件に合致するデータの一覧を取得します。</para>
        /// </summary>
        /// <param name="beCondition"></param>
        /// <param name="withUpdlock"></param>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Get)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEKmkAttributeGroup> Select(BEKmkAttributeGroupCondition beCondition, bool withUpdlock)
        {
            List<BEKmkAttributeGroup> beReturnList = new List<BEKmkAttributeGroup>();
            KmkAttributeGroupGateway gateway = new KmkAttributeGroupGateway();
            StringBuilder queryString = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);

            // キャッシュの同期チェックのみを行うか
            if (beCondition != null && beCondition.ByCache)
            {
                // With ByCache set, reads go to the LocalDatabase instead of the default reader,
                // and the ORDER BY formatting below is also told about the cache.
                gateway.DatabaseReader = new LocalDatabase();
            }

            queryString.Append(gateway.SelectPhrase);
            // UpdLock は WHERE 句の前に
            if (withUpdlock)
            {
                // This lock hint sits before the WHERE clause; the second one is appended after
                // ORDER BY at the end.
                queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }
            if (beCondition != null)
            {
                // Conditions are added through the WhereQueryBuilder that wraps queryString, and
                // the parameters it collects are handed to ExecuteReader.
                AppendWherePhrase(whereQuery, beCondition);
            }

            List<string> orderColumns = new List<string>();
            // A null condition counts as OutputOrder ordering. Any other OrderBy value leaves
            // orderColumns empty, and no ORDER BY is written.
            if ((beCondition == null ? BEKmkAttributeGroupCondition.OrderByType.OutputOrder : beCondition.OrderBy) == BEKmkAttributeGroupCondition.OrderByType.OutputOrder)
            {
                // GroupType after OutputOrder orders rows that share the same OutputOrder.
                orderColumns.AddRange(new string[] { "OutputOrder", "GroupType" });                
            }
           
            if (orderColumns.Count > 0)
            {
                // Ascending when there is no condition; otherwise only an OrderByDirection equal
                // to true gives true, and anything else passes false.
                bool asc = (beCondition == null ? true : (beCondition.OrderByDirection == true ? true : false));
                StringBuilder sql = new StringBuilder();
                sql.Append(" ORDER BY ");
                bool byCache = (beCondition == null ? false : beCondition.ByCache);
                // Example: with a null condition, OutputOrder and GroupType are each formatted
                // with asc true and byCache false, then joined as " ORDER BY " + first + ", " +
                // second.
                sql.Append(string.Join(", ", orderColumns.ConvertAll<string>(s => DatabaseFactory.GetOrderbyColumn(s, asc, byCache)).ToArray()));
                queryString.Append(sql.ToString());
            }
            
            // Lock
            if (withUpdlock)
            {
                queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // The using block disposes the reader even if mapping a row throws.
            using (IDataReader reader = gateway.ExecuteReader(queryString, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    beReturnList.Add(CreateFromReader(reader));
                }
            }
            return beReturnList;
        }

        /// <summary>
        /// <para>条件に合致するデータの一覧を取得します。</para>
        /// </summary>
        /// <param name="beCondition"></param>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Get)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEKmkAttributeGroup> Select(BEKmkAttributeGroupCondition beCondition)
        {
            // Same query with withUpdlock false, so no lock hints are added.
            return Select(beCondition, false);
        }



        /// <summary>
        /// 指定したサブテーブルのキャッシュを最新の状態にします。
        /// </summary>
        /// <param name="subTableNames">サブテーブル名の一覧。空になることもあり得ます。</param>
        /// <returns>同期処理の結果</returns>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.NotSupported)]
        public virtual int SyncCache(params string[] subTableNames)
        {
            LocalDatabase ldb = new LocalDatabase();
            KmkAttributeGroupGateway gateway = new KmkAttributeGroupGateway();
            // Runs outside any transaction, as its attribute requires. It performs a full
            // synchronization of this gateway's table together with the given sub-table names and
            // returns Synchronize's result.
            return ldb.Synchronize(DataSyncType.Full, gateway.TableName, subTableNames);
        }

        #endregion
    }
}
