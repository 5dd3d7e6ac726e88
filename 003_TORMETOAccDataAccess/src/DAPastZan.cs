/*
 * Reads and writes rows of the PastZan table through PastZanGateway, Database and
 * WhereQueryBuilder, and builds the SQL for the report and roll-up queries. Most public methods
 * create their own gateway or Database and assemble a query in a StringBuilder that a
 * WhereQueryBuilder appends conditions and parameters to. They then execute it and map the rows
 * back with CreateFromReader or CreateFromReaderReflectMoney. The AppendWherePhrase and
 * AppendWhereQueryReflectMoney overloads hold the filter rules shared by the select, delete and
 * roll-up methods. GetPastZanReportList pivots monthly amounts into one column triple per active
 * month and folds them into BEPastZanReport objects through SetDataFromReader. Bulk work is split
 * into batches of 130 inserted rows, DELETEs over id sublists, or one prepared UPDATE replayed per
 * row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;

namespace TORMETO.Acc.DataAccess
{
    #region クラス定義
    /// <summary>
    /// 過年度実績データの操作を行うデータアクセスラッパーが継承するクラスです。
    /// </summary>
    [ExceptionContextAttribute("過年度実績データ", "DAPZA", ServerLayerType.DataAccess),
    SessionContextAttribute(SessionMode.FullAuto), LoggingContextAttribute]
    internal class DAPastZan : System.ContextBoundObject
    {
        #region プロパティ
        #region プロパティ DAPastZan.Info 情報
        /// <summary>
        /// 情報
        /// </summary>
        internal const string Info = "過年度実績データ";
        #endregion

        #region プロパティ DAPastZan.ErrCode エラーコード
        /// <summary>
        /// エラーコード
        /// </summary>
        internal const string ErrCode = "DAPZA";
        #endregion

        #region プロパティ BatchInsertMaxCount 一括作成実行時のクエリを分ける行数
        /// <summary>
        /// 一括作成実行時のクエリを分ける行数
        /// </summary>
        private const int BatchInsertMaxCount = 130;

        #endregion
        #region プロパティ string 反転データ集計に使用するパラメータ名（定数）
        /// <summary>
        /// DrCrModeパラメータ名
        /// </summary>
        private const string DrCrModeParamString = "@DrCrMode";

        /// <summary>
        /// Reflectorパラメータ名
        /// </summary>
        private const string ReflectorParamString = "@Reflector";

        /// <summary>
        /// 金額列名のベース名
        /// </summary>
        private const string MoneyColumnNameBase = "Money{0}";

        /// <summary>
        /// 消費税列名のベース名
        /// </summary>
        private const string TaxMoneyColumnNameBase = "TaxMoney{0}";

        /// <summary>
        /// 課対区分列名のベース名
        /// </summary>
        private const string TaxCalcModeColumnNameBase = "TaxCalcMode{0}";

        /// <summary>
        /// 月パラメータ名のベース名
        /// </summary>
        private const string MonthParamNameBase = "@Month{0}";
        #endregion
        #endregion

        #region メソッド
        #region メソッド CreateFromReader BEPastZanCoreを作成
        /// <summary>
        /// BEPastZanCoreを作成
        /// </summary>
        /// <param name="reader">データリーダ</param>
        /// <returns>作成した構造体</returns>
        protected static BEPastZanCore CreateFromReader(IDataReader reader)
        {
            // Maps the current reader row by position, so PastZanGateway.SelectPhrase must yield
            // Id, YearBefore, Month, JournalClass, MonthClass, TaxCalcMode, MgrId, BuId, KmkId,
            // HojoId, ShoId, the four money columns and UpdateTime in exactly this order;
            // inserting or reordering a column shifts every later ordinal.
            BEPastZanCore r = new BEPastZanCore();
            int ordinal = 0;

            r.Id = reader.GetInt32(ordinal++);
            r.YearBefore = (YearBefore)reader.GetInt16(ordinal++);
            r.Month = (IntDate)reader.GetInt32(ordinal++);
            r.JournalClass = (JournalClass)reader.GetInt16(ordinal++);
            r.MonthClass = reader.GetInt32(ordinal++);
            r.TaxCalcMode = (TaxCalcMode)reader.GetInt16(ordinal++);
            r.MgrId = reader.GetInt32(ordinal++);
            // BuId, HojoId and ShoId are read through TableGateway.FromDBInt instead of GetInt32;
            // they are the same three columns that Insert and Update write through
            // TableGateway.ToDBInt.
            r.BuId = TableGateway.FromDBInt(reader, ordinal++);
            r.KmkId = reader.GetInt32(ordinal++);
            r.HojoId = TableGateway.FromDBInt(reader, ordinal++);
            r.ShoId = TableGateway.FromDBInt(reader, ordinal++);
            r.DrMoney = reader.GetDecimal(ordinal++);
            r.CrMoney = reader.GetDecimal(ordinal++);
            r.DrTaxMoney = reader.GetDecimal(ordinal++);
            r.CrTaxMoney = reader.GetDecimal(ordinal++);
            // UpdateTime likewise pairs FromDBDateTime here with ToDBDateTime on the write side.
            r.UpdateTime = TableGateway.FromDBDateTime(reader, ordinal++);

            return r;
        }

        #endregion
        #region メソッド AppendWherePhrase Where句を付加
        /// <summary>
        /// Where句を付加
        /// </summary>
        /// <param name="whereQuery">Where句を追加するためのIWhereQueryClauseBuildable</param>
        /// <param name="beCondition">除外の設定</param>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEPastZanCondition beCondition)
        {
            // A null condition adds no filter at all; Select, SelectCount and Delete(beCondition)
            // also check for null before calling, while BatchDelete(beCondition, compTerm) relies
            // on this check.
            if (beCondition == null)
            {
                return;
            }

            // Each call hands WhereQueryBuilder the operator, column name, single value and value
            // collection from the condition; whether a column adds SQL depends on how the builder
            // treats that operator and those values.
            whereQuery.Append(beCondition.YearBeforeOperator, "YearBefore", beCondition.YearBefore, beCondition.YearBeforeCollection);
            whereQuery.Append(beCondition.JournalClassOperator, "JournalClass", beCondition.JournalClass, beCondition.JournalClassCollection);
            whereQuery.Append(beCondition.MgrIdOperator, "MgrId", beCondition.MgrId, beCondition.MgrIdCollection);
            whereQuery.Append(beCondition.BuIdOperator, "BuId", beCondition.BuId, beCondition.BuIdCollection);
            whereQuery.Append(beCondition.KmkIdOperator, "KmkId", beCondition.KmkId, beCondition.KmkIdCollection);
            // The HojoId and ShoId calls pass a trailing 0 that the other five columns do not.
            whereQuery.Append(beCondition.HojoIdOperator, "HojoId", beCondition.HojoId, beCondition.HojoIdCollection, 0);
            whereQuery.Append(beCondition.ShoIdOperator, "ShoId", beCondition.ShoId, beCondition.ShoIdCollection, 0);
        }
        /// <summary>
        /// Where句を付加
        /// </summary>
        /// <param name="whereQuery">Where句を追加するためのIWhereQueryClauseBuildable</param>
        /// <param name="beCondition">除外の設定</param>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEPastZanReportCondition beCondition, bool IsAllJournalClass)
        {
            // Filter shared by the report-condition Select path; null adds nothing, otherwise it
            // writes the MgrId/BuId, YearBefore and optional JournalClass conditions.
            if (beCondition == null)
            {
                return;
            }

            // 事業指定対応
            if (beCondition.MgrBuCondition.Type == MgrBuConditionType.Mgr)   // 管理指定
            {
                // A Mgr selection with Id 0 adds no MgrId condition, so rows of every MgrId
                // qualify; a Bu selection filters BuId even when its Id is 0, and any other
                // selection type adds neither column.
                if (beCondition.MgrBuCondition.Id != 0)
                {
                    whereQuery.Append("MgrId", beCondition.MgrBuCondition.Id);
                }
            }
            else if (beCondition.MgrBuCondition.Type == MgrBuConditionType.Bu)   // 事業指定
            {
                whereQuery.Append("BuId", beCondition.MgrBuCondition.Id);
            }

            // YearBefore is matched on every non-null condition.
            whereQuery.Append("YearBefore", beCondition.YearBefore);

            // With IsAllJournalClass true the JournalClass condition is left out, so rows of every
            // journal class are returned.
            if (!IsAllJournalClass)
            {
                whereQuery.Append("JournalClass", beCondition.JournalClass);
            }
        }

        /// <summary>
        /// Where句を付加
        /// </summary>
        /// <param name="whereQuery">Where句を追加するためのIWhereQueryClauseBuildable</param>
        /// <param name="beCondition">除外の設定</param>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEPastZanReportCondition beCondition, int kmkId, int hojoId, int shoId, bool IsAllJournalClass, bool isNull)
        {
            // Adds the id filters on top of the MgrId/BuId, YearBefore and JournalClass filter
            // above; an id of 0 means "not given", and isNull turns a missing id into a null test.
            if (beCondition == null)
            {
                return;
            }

            AppendWherePhrase(whereQuery, beCondition, IsAllJournalClass);

            // kmkId 0 with isNull false leaves KmkId open; kmkId 0 with isNull true selects rows
            // whose KmkId is null.
            if (kmkId != 0)
            {
                whereQuery.Append("KmkId", kmkId);
            }
            else if (isNull)
            {
                whereQuery.AppendNull("KmkId", true);
            }

            // Traced cases: hojoId 0 with IsOmitHojo gives a HojoId null test only, whatever shoId
            // is; hojoId 5 with shoId 8 gives HojoId = 5 and ShoId = 8; hojoId 5 with shoId 0
            // gives HojoId = 5 and a ShoId null test; hojoId 0 without IsOmitHojo adds nothing
            // unless isNull is set.
            if (hojoId == 0 && beCondition.IsOmitHojo)
            {
                whereQuery.AppendNull("HojoId", true);
            }
            else if (hojoId != 0)
            {
                whereQuery.Append("HojoId", hojoId);

                // Once a HojoId is given, a missing ShoId is turned into a null test instead of
                // being left open, so only the HojoId-level row matches.
                if (shoId != 0)
                {
                    whereQuery.Append("ShoId", shoId);
                }
                else
                {
                    whereQuery.AppendNull("ShoId", true);
                }
            }
            else if (isNull)
            {
                whereQuery.AppendNull("HojoId", true);

                // Under isNull with hojoId 0, a non-zero shoId adds no ShoId condition at all;
                // ShoId is only ever matched by value together with a HojoId.
                if (shoId == 0)
                {
                    whereQuery.AppendNull("ShoId", true);
                }
            }
        }

        #endregion        
        #region メソッド Select(BEPastZanCondition beCondition) 全ての行を取得します。
        /// <summary>
        /// 全ての行を取得します。
        /// </summary>
        /// <param name="beCondition">除外指定</param>
        /// <returns>取得結果</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Find),
        TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual List<BEPastZanCore> Select(BEPastZanCondition beCondition)
        {
            // Delegates with withUpdlock false, so neither lock hint is added.
            return this.Select(beCondition, false);
        }

        #endregion

        #region メソッド Select(BEPastZanCondition beCondition, bool withUpdlock) 全ての行を取得します。
        /// <summary>
        /// 全ての行を取得します。
        /// </summary>
        /// <param name="beCondition">除外指定</param>
        /// <param name="withUpdlock">検索時に行に対してロックをかけるならtrue</param>
        /// <returns>取得結果</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Find),
        TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual List<BEPastZanCore> Select(BEPastZanCondition beCondition, bool withUpdlock)
        {
            // SELECT phrase, optional lock hint, WHERE and ORDER BY all go into one StringBuilder
            // that whereQuery also writes into, so the order of these appends is the order of the
            // SQL text.
            List<BEPastZanCore> result = new List<BEPastZanCore>();

            PastZanGateway gateway = new PastZanGateway();

            StringBuilder queryString = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);

            queryString.Append(gateway.SelectPhrase);
            // When withUpdlock is true two lock hints are requested from DatabaseFactory: one
            // placed right after the select phrase and before the WHERE clause, the other after
            // ORDER BY further down.
            if (withUpdlock)
            {
                queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }
            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }
			
            // Rows come back ordered by KmkId, HojoId, then Month, each column rendered through
            // DatabaseFactory.GetOrderbyColumn with true.
            List<string> orderbyList = new List<string>() { "KmkId", "HojoId", "Month" };

            StringBuilder orderbyPhrase = new StringBuilder();
            orderbyPhrase.Append(" ORDER BY ");
            orderbyPhrase.Append(string.Join(", ", orderbyList.ConvertAll(s => DatabaseFactory.GetOrderbyColumn(s, true)).ToArray()));

            queryString.Append(orderbyPhrase);

            if (withUpdlock)
            {
                queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }
            // Each row is mapped by CreateFromReader, which depends on SelectPhrase's column
            // order; the using block disposes the reader before the list is returned.
            using (IDataReader reader = gateway.ExecuteReader(queryString, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    result.Add(CreateFromReader(reader));
                }
            }

            return result;
        }
        #endregion
        #region メソッド Select(BEPastZanReportCondition beCondition, bool withUpdlock) 全ての行を取得します。
        /// <summary>
        /// 全ての行を取得します。
        /// </summary>
        /// <param name="beCondition">除外指定</param>
        /// <param name="withUpdlock">検索時に行に対してロックをかけるならtrue</param>
        /// <returns>取得結果</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Find),
        TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual List<BEPastZanCore> Select(BEPastZanReportCondition beCondition, bool withUpdlock)
        {
            throw new NotImplementedException("使っていません。");
        }
        #endregion

        #region メソッド Select(BEPastZanReportCondition beCondition) 全ての行を取得します。
        /// <summary>
        /// 全ての行を取得します。
        /// </summary>
        /// <param name="beCondition">除外指定</param>
        /// <returns>取得結果</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Find),
        TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual List<BEPastZanCore> Select(BEPastZanReportCondition beCondition)
        {
            throw new NotImplementedException("使っていません。");
        }
        #endregion

        #region メソッド Select(BEPastZanCondition beCondition, bool withUpdlock) 全ての行を取得します。
        /// <summary>
        /// 全ての行を取得します。
        /// </summary>
        /// <param name="beCondition">除外指定</param>
        /// <param name="withUpdlock">検索時に行に対してロックをかけるならtrue</param>
        /// <returns>取得結果</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Find),
        TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual List<BEPastZanCore> Select(BEPastZanReportCondition beCondition, int kmkId, int hojoId, 
                                                  int shoId, bool IsAllJournalClass, bool isNull, bool withUpdlock)
        {
            // Same query shape as the BEPastZanCondition select, filtered through the
            // report-condition AppendWherePhrase with explicit ids; when beCondition is null no
            // WHERE clause is written and kmkId, hojoId and shoId are ignored.
            List<BEPastZanCore> result = new List<BEPastZanCore>();

            PastZanGateway gateway = new PastZanGateway();

            StringBuilder queryString = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);

            queryString.Append(gateway.SelectPhrase);
            if (withUpdlock)
            {
                queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }
            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition, kmkId, hojoId, shoId, IsAllJournalClass, isNull);
            }

            List<string> orderbyList = new List<string>() { "KmkId", "HojoId", "Month" };

            StringBuilder orderbyPhrase = new StringBuilder();
            orderbyPhrase.Append(" ORDER BY ");
            orderbyPhrase.Append(string.Join(", ", orderbyList.ConvertAll(s => DatabaseFactory.GetOrderbyColumn(s, true)).ToArray()));

            queryString.Append(orderbyPhrase);

            if (withUpdlock)
            {
                queryString.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }
            using (IDataReader reader = gateway.ExecuteReader(queryString, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    result.Add(CreateFromReader(reader));
                }
            }

            return result;
        }
        #endregion

        #region メソッド Select(BEPastZanReportCondition beCondition) 全ての行を取得します。
        /// <summary>
        /// 全ての行を取得します。
        /// </summary>
        /// <param name="beCondition">除外指定</param>
        /// <returns>取得結果</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Find),
        TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual List<BEPastZanCore> Select(BEPastZanReportCondition beCondition, int kmkId, int hojoId, 
                                                  int shoId, bool IsAllJournalClass)
        {
            // Shorthand with isNull and withUpdlock both false: zero ids leave their columns open,
            // apart from the HojoId null test that IsOmitHojo adds, and no lock hints are added.
            return this.Select(beCondition, kmkId, hojoId, shoId, IsAllJournalClass, false, false);
        }
        #endregion

        #region メソッド SelectCount(BEPastZanCondition beCondition) 全ての行数を取得します。
        /// <summary>
        /// 全ての行数を取得します。
        /// </summary>
        /// <returns>取得結果</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Find),
        TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int SelectCount(BEPastZanCondition beCondition)
        {
            // Counts matching rows with the gateway's count phrase and the same filter as Select;
            // the scalar is unboxed directly to int, so the provider has to return an Int32 for
            // the count.
            PastZanGateway gateway = new PastZanGateway();

            StringBuilder queryString = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);

            queryString.Append(gateway.SelectCountPhrase);

            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }

            return (int)gateway.ExecuteScalar(queryString, whereQuery.Parameters);
        }

        #endregion
		
		#region メソッド SelectDataCount データがテーブルに存在するか確認
        /// <summary>
        /// データがテーブルに存在するか確認
        /// </summary>
        /// <returns>データ数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Find), TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int SelectDataCount()
        {
            // Counts distinct combinations of YearBefore, JournalClass, MgrId, BuId, KmkId, HojoId
            // and ShoId, not raw rows, so the monthly rows of one key count once; three keys with
            // four Month rows each give 3, not 12.
            PastZanGateway gateway = new PastZanGateway();

			StringBuilder queryString = new StringBuilder();
			List<IDbDataParameter> parameters = new List<IDbDataParameter>();


			queryString.Append("SELECT Count(YearBefore) FROM (");
            queryString.AppendFormat("SELECT DISTINCT YearBefore, JournalClass, MgrId, BuId, KmkId, HojoId, ShoId FROM {0}", gateway.TableName);
            // The derived table must carry an alias, formed as Custom plus the table name; the
            // parameter list stays empty because the query has no placeholders.
            queryString.AppendFormat(") AS Custom{0}", gateway.TableName);

  			return (int)gateway.ExecuteScalar(queryString, parameters);
        }

        #endregion

        #region メソッド Insert(T beInsert) レコードを挿入します。
        /// <summary>
        /// レコードを挿入します。
        /// </summary>
        /// <param name="beInsert">挿入型指定</param>
        /// <returns>挿入結果</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Insert),
        TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual BEPastZanCore Insert(BEPastZanCore beInsert)
        {
            // Takes a new Id from DAIdGenerator and stamps UpdateTime with the local clock on the
            // caller's object before writing, then returns that same object, so the caller sees
            // the generated key.
            PastZanGateway gateway = new PastZanGateway();

            beInsert.Id = new DAIdGenerator().New(gateway.TableName);
            beInsert.UpdateTime = DateTime.Now;

            // Arguments are positional and follow gateway.Insert's parameter order; the enums are
            // cast to the short or int widths of their columns, and BuId, HojoId and ShoId go
            // through ToDBInt.
            gateway.Insert(
                beInsert.Id,
                (short)beInsert.YearBefore,
                (int)beInsert.Month,
                (short)beInsert.JournalClass,
                beInsert.MonthClass,
                (short)beInsert.TaxCalcMode,
                beInsert.MgrId, TableGateway.ToDBInt(beInsert.BuId),
                beInsert.KmkId,
                TableGateway.ToDBInt(beInsert.HojoId),
                TableGateway.ToDBInt(beInsert.ShoId),
                beInsert.DrMoney,
                beInsert.CrMoney,
                beInsert.DrTaxMoney,
                beInsert.CrTaxMoney,
                TableGateway.ToDBDateTime(beInsert.UpdateTime)
            );

            return beInsert;
        }
        #endregion

        #region メソッド Delete(T beDelete) レコードを削除します。
        /// <summary>
        /// レコードを削除します。
        /// </summary>
        /// <param name="beDelete">削除型指定</param>
        /// <returns>削除結果</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete),
        TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int Delete(BEPastZanCore beDelete)
        {
			throw new NotImplementedException("使っていません。");
        }
        #endregion

        #region メソッド Delete(int id) レコードを削除します。
        /// <summary>
        /// レコードを削除します。
        /// </summary>
        /// <param name="id">削除する行のキー項目</param>
        /// <returns>削除結果</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete),
        TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int Delete(int id)
        {
            // Deletes by primary key and returns the gateway's affected-row count.
            return new PastZanGateway().Delete(id);
        }

        #endregion        

        #region メソッド Delete(BEPastZanCondition beCondition) レコードを削除します。
        /// <summary>
        /// レコードを削除します。
        /// </summary>
        /// <param name="beCondition">除外指定</param>
        /// <returns>削除結果</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete),
        TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int Delete(BEPastZanCondition beCondition)
        {
            // With a null condition no WHERE clause is written and the statement deletes every row
            // of the table; otherwise it removes the rows Select(beCondition) would return.
            PastZanGateway gateway = new PastZanGateway();

            StringBuilder queryString = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);

            queryString.AppendFormat("DELETE FROM {0}", gateway.TableName);
            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }

            return gateway.ExecuteCommand(queryString, whereQuery.Parameters);
        }
        #endregion

        #region メソッド Update 行を更新します。
        /// <summary>
        /// 行を更新します。
        /// </summary>
        /// <param name="beUpdate">更新する行の値</param>
        /// <param name="updatedCount">更新された行数</param>
        /// <returns>更新された行の値</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update),
        TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual BEPastZanCore Update(BEPastZanCore beUpdate, out int updatedCount)
        {
            // UpdateTime is overwritten with the current time before the write, so a value set by
            // the caller is discarded and the returned object carries the new stamp.
            PastZanGateway gateway = new PastZanGateway();

            beUpdate.UpdateTime = DateTime.Now;

            // The row is located by beUpdate.Id, and updatedCount receives the number the gateway
            // reports.
            updatedCount = gateway.Update(
                beUpdate.Id,
                (short)beUpdate.YearBefore,
                (int)beUpdate.Month,
                (short)beUpdate.JournalClass,
                beUpdate.MonthClass,
                (short)beUpdate.TaxCalcMode,
                beUpdate.MgrId, TableGateway.ToDBInt(beUpdate.BuId),
                beUpdate.KmkId,
                TableGateway.ToDBInt(beUpdate.HojoId),
                TableGateway.ToDBInt(beUpdate.ShoId),
                beUpdate.DrMoney,
                beUpdate.CrMoney,
                beUpdate.DrTaxMoney,
                beUpdate.CrTaxMoney,
                TableGateway.ToDBDateTime(beUpdate.UpdateTime)
            );

            return beUpdate;
        }
        #endregion

        #region メソッド BatchUpdate 一括更新を実行
        /// <summary>
        /// 一括更新を実行
        /// </summary>
        /// <param name="beUpdateList">更新行</param>
        /// <returns>更新後の行</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update),
        TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual List<BEPastZanCore> BatchUpdate(List<BEPastZanCore> beUpdateList)
        {
            // Null or empty input returns a new empty list without touching the database.
            List<BEPastZanCore> updatedList = null;

            if (beUpdateList == null || beUpdateList.Count == 0)
            {
                updatedList = new List<BEPastZanCore>();
                return updatedList;
            }

            // One timestamp is taken for the whole batch, so every updated row gets the same
            // UpdateTime.
            DateTime updateTime = DateTime.Now;

            Database db = new Database();

            // The UPDATE text and its parameters are built once; whereQuery shares cb's buffer and
            // parameter list so the Id condition follows the SET columns in the same command.
            UpdateCommandBuilder cb = new UpdateCommandBuilder(new PastZanGateway().TableName);
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(cb.Buffer, cb.Parameters);

            // These fifteen SET columns, followed by Id from the WHERE clause, define the order in
            // which ExecutePreparedCommand receives its values below; adding or moving a column
            // here requires the same change there or values land in the wrong columns.
            cb.Append("YearBefore", DbType.Int16);
            cb.Append("Month", DbType.Int32);
            cb.Append("JournalClass", DbType.Int16);
            cb.Append("MonthClass", DbType.Int32);
            cb.Append("TaxCalcMode", DbType.Int16);
            cb.Append("MgrId", DbType.Int32);
            cb.Append("BuId", DbType.Int32);
            cb.Append("KmkId", DbType.Int32);
            cb.Append("HojoId", DbType.Int32);
            cb.Append("ShoId", DbType.Int32);
            cb.Append("DrMoney", DbType.Currency);
            cb.Append("CrMoney", DbType.Currency);
            cb.Append("DrTaxMoney", DbType.Currency);
            cb.Append("CrTaxMoney", DbType.Currency);
            cb.Append("UpdateTime", DbType.DateTime);
            whereQuery.Append("Id", DbType.Int32);

            // The command is prepared once and replayed with new values for each row.
            db.CreatePreparedCommand(cb.ToString(), cb.GetParameterArray());

            beUpdateList.ForEach(beUpdate =>
            {
                beUpdate.UpdateTime = updateTime;
                // Values are positional: the fifteen SET values in the order appended above, then
                // beUpdate.Id last for the WHERE clause.
                db.ExecutePreparedCommand(
                    (short)beUpdate.YearBefore,
                    (int)beUpdate.Month,
                    (short)beUpdate.JournalClass,
                    beUpdate.MonthClass,
                    (short)beUpdate.TaxCalcMode,
                    beUpdate.MgrId, 
                    TableGateway.ToDBInt(beUpdate.BuId),
                    beUpdate.KmkId,
                    TableGateway.ToDBInt(beUpdate.HojoId),
                    TableGateway.ToDBInt(beUpdate.ShoId),
                    beUpdate.DrMoney,
                    beUpdate.CrMoney,
                    beUpdate.DrTaxMoney,
                    beUpdate.CrTaxMoney,
                    TableGateway.ToDBDateTime(beUpdate.UpdateTime),
                    beUpdate.Id
                    );
            });

            // Called once after every row has been passed to ExecutePreparedCommand, followed by
            // ClearPreparedCommand to discard the prepared statement on this Database instance.
            db.ExecuteBufferingPreparedCommand();
            db.ClearPreparedCommand();

            // Returns the caller's own list with UpdateTime set on each element; the number of
            // affected rows is not reported.
            updatedList = beUpdateList;

            return updatedList;
        }
        #endregion 

        #region メソッド BatchDelete WHERE 句を付加
        /// <summary>
        /// WHERE 句を付加
        /// </summary>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, int mgrId, int buId, int kmkId, int hojoId,
                                                int shoId, BEPastCompTerm compTerm)
        {
            // Each id filter is added only for a positive value, so 0 (as BatchDelete(beCondition,
            // compTerm) passes) or a negative value leaves that column open.
            if (mgrId > 0)
            {
                whereQuery.Append("MgrId", mgrId, true);
            }
            if (buId > 0)
            {
                whereQuery.Append("BuId", buId, true);
            }
            if (kmkId > 0)
            {
                whereQuery.Append("KmkId", kmkId, true);
            }
            if (hojoId > 0)
            {
                whereQuery.Append("HojoId", hojoId, true);
            }
            if (shoId > 0)
            {
                whereQuery.Append("ShoId", shoId, true);
            }

            // Without a term only the id filters apply; with a term YearBefore is always matched.
            if (compTerm != null)
            {
                whereQuery.Append("YearBefore", compTerm.YearBefore, true);

                // When the term has a StartDate, the JournalClass condition is added and the month
                // window is taken from the active ranges whose FromDate equals StartDate and whose
                // ToDate equals EndDate.
                if (compTerm.StartDate != IntDate.Empty)
                {
                    whereQuery.Append("JournalClass", JournalClass.Zan, false);

                    BEPastMonthRange monthRangeStart = null;
                    BEPastMonthRange monthRangeEnd = null;

                    // Inactive ranges are skipped; if several active ranges match a date, the last
                    // one in the list wins.
                    compTerm.PastMonthRangeList.ForEach(monthRange =>
                    {
                        if (!monthRange.State)
                        {
                            return;
                        }

                        if (monthRange.FromDate == compTerm.StartDate)
                        {
                            monthRangeStart = monthRange;
                        }

                        if (monthRange.ToDate == compTerm.EndDate)
                        {
                            monthRangeEnd = monthRange;

                        }
                    });

                    // Rows match when Month lies before the start month or after the end month.
                    // Months are encoded as Year*10000 + Month*100, so Year 3, Month 4 gives
                    // 30400, the same encoding GetPastZanReportList binds to its @MonthN
                    // parameters.
                    whereQuery.AppendQuery(" AND (Month < @StartMonth OR Month > @EndMonth)");
                    // If no active range starts at StartDate, or none ends at EndDate, the
                    // matching variable is still null here and reading Year throws
                    // NullReferenceException, so the term's dates must line up with its range
                    // list.
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@StartMonth",
                        monthRangeStart.Year * 10000 + monthRangeStart.Month * 100));
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@EndMonth",
                        monthRangeEnd.Year * 10000 + monthRangeEnd.Month * 100));
                }
            }
        }

        #endregion
        #region メソッド BatchDelete(int mgrId, int buId, int kmkId, int hojoId, int shoId, BEPastCompTerm compTerm) 期間データを一括削除
        /// <summary>
        /// 期間データを一括削除
        /// </summary>
        /// <param name="mgrId">管理ID</param>
        /// <param name="buId">事業ID</param>
        /// <param name="kmkId">科目ID</param>
        /// <param name="hojoId">補助ID</param>
        /// <param name="shoId">照合ID</param>
        /// <param name="compTerm">期間</param>
        /// <returns>処理件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete),
        TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int BatchDelete(int mgrId, int buId, int kmkId, int hojoId, int shoId, BEPastCompTerm compTerm)
        {
            // Deletes rows matching the given ids and term; with every id at 0 and a null term no
            // condition is written and the whole table is deleted.
            PastZanGateway gateway = new PastZanGateway();

            StringBuilder queryString = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);

            queryString.AppendFormat("DELETE FROM {0}", gateway.TableName);

            AppendWherePhrase(whereQuery, mgrId, buId, kmkId, hojoId, shoId, compTerm);

            return gateway.ExecuteCommand(queryString, whereQuery.Parameters);
        }

        #endregion

        #region メソッド BatchDelete(List<BEPastZanCore> beDeleteList) 渡された Id 群を一括削除
        /// <summary>
        /// 渡された Id 群を一括削除
        /// </summary>
        /// <param name="beDeleteList">BE リスト</param>
        /// <returns>処理件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete),
        TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int BatchDelete(List<BEPastZanCore> beDeleteList)
        {
            // Null or empty input returns 0 without running a query.
            int ret = 0;

            if (beDeleteList == null || beDeleteList.Count == 0)
            {
                return ret;
            }

            PastZanGateway gateway = new PastZanGateway();

            StringBuilder queryString = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);

            // The list is split by DATool.SplitParameters with a size of 2000, one DELETE with an
            // Id IN condition runs per sublist, and the affected counts are summed.
            foreach (List<BEPastZanCore> tmpList in DATool.SplitParameters(beDeleteList, 2000))
            {
                // whereQuery writes into queryString and keeps its own parameter list, so both are
                // cleared before each sublist; otherwise the previous sublist's text and
                // parameters would carry over.
                queryString.Clear();
                whereQuery.Parameters.Clear();

                queryString.AppendFormat("DELETE FROM {0}", gateway.TableName);

                whereQuery.AppendCollection("Id", tmpList.ConvertAll(beDelete => beDelete.Id));

                ret += gateway.ExecuteCommand(queryString, whereQuery.Parameters);
            }

            return ret;
        }

        #endregion

        #region メソッド BatchDelete(BEPastZanCondition beCondition, BEPastCompTerm compTerm) 過年度情報を一括削除
        /// <summary>
        /// 過年度情報を一括削除
        /// </summary>
        /// <param name="beCondition">除外指定</param>
        /// <param name="compTerm">過年度期間</param>
        /// <returns>処理件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete),
        TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int BatchDelete(BEPastZanCondition beCondition, BEPastCompTerm compTerm)
        {
            // Both filters append to the same whereQuery: first the condition's column filters,
            // then the term's YearBefore and month window with every id set to 0 so only the term
            // part applies; a null beCondition leaves just the term filter.
            PastZanGateway gateway = new PastZanGateway();

            StringBuilder queryString = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);

            queryString.AppendFormat("DELETE FROM {0}", gateway.TableName);

            AppendWherePhrase(whereQuery, beCondition);
            AppendWherePhrase(whereQuery, 0, 0, 0, 0, 0, compTerm);

            return gateway.ExecuteCommand(queryString, whereQuery.Parameters);
        }
        #endregion

        #region メソッド CreateMonthlyItemList 月別のリストを作成
        /// <summary>
        /// 月別のリストを作成
        /// </summary>
        /// <param name="monthRangeList">会計年度月のリスト</param>
        /// <param name="isBeginningBalance">期首残高出力するか</param>
        /// <returns>月別の情報が格納された情報</returns>
        private static List<BEPastZanMonthlyItem> CreateMonthlyItemList(List<BEPastMonthRange> monthRangeList, bool isBeginningBalance)
        {
            // Builds one empty slot per column group of the report query: an optional
            // beginning-balance slot whose Month is left unset, then one slot per active range in
            // list order. SetDataFromReader walks these slots and the query's columns in step, so
            // this order must match the one GetPastZanReportList writes.
            List<BEPastZanMonthlyItem> monthlyItemList = new List<BEPastZanMonthlyItem>();

            if (isBeginningBalance)
            {
                monthlyItemList.Add(new BEPastZanMonthlyItem());
            }

            monthRangeList.ForEach(monthRange =>
            {
                // Inactive ranges are skipped here exactly as they are skipped when the report
                // query's columns are built.
                if (!monthRange.State)
                {
                    return;
                }

                monthlyItemList.Add(new BEPastZanMonthlyItem()
                {
                    Month = monthRange.Month
                });
            });            

            return monthlyItemList;
        }
        #endregion

        #region メソッド SetDataFromReader レポート作成用Dictionaryにデータをセット
        /// <summary>
        /// レポート作成用Dictionaryにデータをセット
        /// </summary>
        /// <param name="reader">データリーダー</param>
        /// <param name="reportDictionary">レポート作成用DIC</param>
        /// <param name="monthRangeList">会計年度月のリスト</param>
        /// <param name="isBeginningBalance">期首残高出力するか</param>
        private void SetDataFromReader(IDataReader reader, Dictionary<string, BEPastZanReport> reportDictionary,
                                                List<BEPastMonthRange> monthRangeList, bool isBeginningBalance)
        {
            // Reader columns are KmkId, HojoId and ShoId, followed by one Money, TaxMoney,
            // TaxCalcMode triple per monthly slot; index walks them in that order.
            int index = 0;

            int kmkId = reader.GetInt32(index++);
            int hojoId = TableGateway.FromDBInt(reader, index++);
            int shoId = TableGateway.FromDBInt(reader, index++);

            BEPastZanReport tmpBEPastZanReport = null;

            // Rows are gathered per KmkId, HojoId and ShoId combination through a string key.
            string dictionaryKey = CreateDictionaryKey(kmkId, hojoId, shoId);

            // An existing report for the key is reused; otherwise a new one is created and
            // registered under the key.
            if (reportDictionary.ContainsKey(dictionaryKey))
            {
                tmpBEPastZanReport = reportDictionary[dictionaryKey];
            }
            else
            {
                tmpBEPastZanReport = new BEPastZanReport()
                {
                    KmkId = kmkId,
                    HojoId = hojoId,
                    ShoId = shoId,
                    MonthlyItem = CreateMonthlyItemList(monthRangeList, isBeginningBalance)
                };

                reportDictionary.Add(dictionaryKey, tmpBEPastZanReport);
            }

            List<BEPastZanMonthlyItem> monthlyItemList = null;

            // A fresh slot list replaces whatever MonthlyItem held, so the amounts on a report
            // always come from the latest row read for its key.
            monthlyItemList = CreateMonthlyItemList(monthRangeList, isBeginningBalance);

            tmpBEPastZanReport.MonthlyItem = monthlyItemList;

            monthlyItemList.ForEach(monthlyItem =>
            {
                // A null amount leaves the slot's default value; index still advances so the next
                // column lines up.
                if (!reader.IsDBNull(index))
                {
                    monthlyItem.Money = reader.GetDecimal(index);
                }
                index++;

                if (!reader.IsDBNull(index))
                {
                    monthlyItem.TaxMoney = reader.GetDecimal(index);
                }
                index++;

                // The beginning-balance slot (Month 0) always gets TaxCalcMode.Type1; monthly
                // slots take the column value and fall back to Type1 when it is null.
                if (monthlyItem.Month == 0)
                {
                    monthlyItem.TaxCalcMode = TaxCalcMode.Type1;
                }
                else
                {
                    // 月別ごとの課対区分
                    if (!reader.IsDBNull(index))
                    {
                        monthlyItem.TaxCalcMode = (TaxCalcMode)reader.GetInt16(index);
                    }
                    else
                    {
                        monthlyItem.TaxCalcMode = TaxCalcMode.Type1;
                    }
                }
                index++;
            });
        }

        #endregion

        #region メソッド CreateDictionaryKey Dictionaryのキーを作成
        /// <summary>
        ///  Dictionaryのキーを作成
        /// </summary>
        /// <param name="kmkId">科目</param>
        /// <param name="hojoId">補助</param>
        /// <param name="shoId">照合</param>
        /// <returns>Dictionaryのキー</returns>
        private string CreateDictionaryKey(int kmkId, int hojoId, int shoId)
        {
            // Joins the three ids with hyphens, so 12, 0, 7 gives "12-0-7"; the separator keeps
            // pairs such as 1, 23 and 12, 3 apart.
            StringBuilder key = new StringBuilder();

            key.Append(kmkId.ToString());
            key.Append("-");
            key.Append(hojoId.ToString());
            key.Append("-");
            key.Append(shoId.ToString());

            return key.ToString();
        }

        #endregion        
        #region メソッド SelectPastZanReportList 科目別残高報告書用にデータを取得
        /// <summary>
        /// 科目別残高報告書用レポートデータを取得
        /// </summary>
        /// <param name="beCondition">除外指定</param>
        /// <param name="monthRangeList">会計年度月のリスト</param>
        /// <param name="isBeginningBalance">期首残高出力するか</param>
        /// <param name="mgrId">管理ID</param>
        [MethodExceptionAttribute(ExceptionVerbType.Find),
        TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual List<BEPastZanReport> GetPastZanReportList(BEPastZanReportCondition beCondition, List<BEPastMonthRange> monthRangeList, bool isBeginningBalance, int mgrId)
        {

            // Builds a pivot query: an inner query emits, for each PastZan row, one amount, tax
            // amount and tax-mode column per reporting month (0 or NULL outside its own month),
            // and the outer query groups by KmkId, HojoId and ShoId and sums those columns with a
            // sign flip.
            AccLog.Start("GetPastZanReportList", "", "", "開始");

            // Only a Bu selection is accepted; any other selection type throws
            // ArgumentOutOfRangeException before a query is built.
            if (beCondition.MgrBuCondition.Type != MgrBuConditionType.Bu)
            {
                throw new ArgumentOutOfRangeException("beCondition", "事業が指定されていません。");
            }

            Dictionary<string, BEPastZanReport> reportDictionary = new Dictionary<string, BEPastZanReport>();
         
            Database db = new Database();

            StringBuilder queryString = new StringBuilder();
            StringBuilder subQueryString = new StringBuilder();
            List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();
            // whereQuery writes into the inner query, so its WHERE clause filters PastZan rows
            // before they are pivoted and grouped.
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(subQueryString);

            queryString.Append("SELECT KmkId, HojoId, ShoId");
            subQueryString.AppendFormat("SELECT {0}.KmkId AS KmkId, {0}.HojoId AS HojoId, {0}.ShoId AS ShoId, ",
                                        ACCConstants.DBINFO_PASTZAN_TABLENAME);
            // DrCrMode comes from the joined Hojo row when that row has one, and from the Kmk row
            // otherwise.
            subQueryString.AppendFormat("CASE WHEN {0}.DrCrMode IS NULL THEN {1}.DrCrMode ELSE {0}.DrCrMode END AS DrCrMode",
                                         ACCConstants.DBINFO_HOJO_TABLENAME, ACCConstants.DBINFO_KMK_TABLENAME);

            // クエリ作成
            string moneyColumnName = string.Format(MoneyColumnNameBase, 0);
            // The beginning-balance group uses suffix 0, giving columns Money0, TaxMoney0 and
            // TaxCalcMode0 and parameter @Month0.
            string taxMoneyColumnName = string.Format(TaxMoneyColumnNameBase, 0);
            string taxCalcModeColumnName = string.Format(TaxCalcModeColumnNameBase, 0);
            string monthName = string.Format(MonthParamNameBase, 0);

            if (isBeginningBalance)
            {
                // Outer sum: a row whose DrCrMode equals @DrCrMode (DrCrMode.Dr) adds its amount
                // unchanged, any other is multiplied by @Reflector (-1). With DrMoney 1000 and
                // CrMoney 300 the inner value is 700, summed as 700 for DrCrMode.Dr and -700
                // otherwise.
                queryString.AppendFormat(", SUM(CASE WHEN DrCrMode = {0} THEN {1} ELSE {2} * {1} END) AS {1}",
                                                    DrCrModeParamString,
                                                    moneyColumnName,
                                                    ReflectorParamString);
                queryString.AppendFormat(", SUM(CASE WHEN DrCrMode = {0} THEN {1} ELSE {2} * {1} END) AS {1}",
                                                    DrCrModeParamString,
                                                    taxMoneyColumnName,
                                                    ReflectorParamString);
                // MAX picks the single non-null tax mode, since the inner CASE yields NULL for
                // rows of every other month.
                queryString.AppendFormat(", MAX({0}) AS {0}",
                                                    taxCalcModeColumnName);

                // Inner pivot: a row contributes Dr minus Cr only to the column of its own Month
                // and 0 to every other month column.
                subQueryString.AppendFormat(", CASE WHEN {2}.Month = {0} THEN {2}.DrMoney - {2}.CrMoney ELSE 0 END AS {1}",
                                                   monthName, moneyColumnName, ACCConstants.DBINFO_PASTZAN_TABLENAME);
                subQueryString.AppendFormat(", CASE WHEN {2}.Month = {0} THEN {2}.DrTaxMoney - {2}.CrTaxMoney ELSE 0 END AS {1}",
                                                   monthName, taxMoneyColumnName, ACCConstants.DBINFO_PASTZAN_TABLENAME);
                subQueryString.AppendFormat(", CASE WHEN {2}.Month = {0} THEN {2}.TaxCalcMode ELSE NULL END AS {1}",
                                                   monthName, taxCalcModeColumnName, ACCConstants.DBINFO_PASTZAN_TABLENAME);

                // @Month0 is bound to 0, so the beginning-balance columns collect rows stored with
                // Month 0.
                cmdParams.Add(DatabaseFactory.CreateParameter(monthName, 0));
            }

            // Each active range adds the same three outer and three inner columns, suffixed with
            // its month number, in list order, which CreateMonthlyItemList reproduces for reading.
            // Names use only the month number, so two active ranges with the same month would
            // produce duplicate column and parameter names.
            monthRangeList.ForEach(monthRange =>
            {
                if (!monthRange.State)
                {
                    return;
                }

                moneyColumnName = string.Format(MoneyColumnNameBase, monthRange.Month);
                taxMoneyColumnName = string.Format(TaxMoneyColumnNameBase, monthRange.Month);
                taxCalcModeColumnName = string.Format(TaxCalcModeColumnNameBase, monthRange.Month);
                monthName = string.Format(MonthParamNameBase, monthRange.Month);

                queryString.AppendFormat(", SUM(CASE WHEN DrCrMode = {0} THEN {1} ELSE {2} * {1} END) AS {1}",
                                                    DrCrModeParamString,
                                                    moneyColumnName,
                                                    ReflectorParamString);
                queryString.AppendFormat(", SUM(CASE WHEN DrCrMode = {0} THEN {1} ELSE {2} * {1} END) AS {1}",
                                                    DrCrModeParamString,
                                                    taxMoneyColumnName,
                                                    ReflectorParamString);
                queryString.AppendFormat(", MAX({0}) AS {0}",
                                                    taxCalcModeColumnName);

                subQueryString.AppendFormat(", CASE WHEN {2}.Month = {0} THEN {2}.DrMoney - {2}.CrMoney ELSE 0 END AS {1}",
                                                    monthName, moneyColumnName, ACCConstants.DBINFO_PASTZAN_TABLENAME);
                subQueryString.AppendFormat(", CASE WHEN {2}.Month = {0} THEN {2}.DrTaxMoney - {2}.CrTaxMoney ELSE 0 END AS {1}",
                                                    monthName, taxMoneyColumnName, ACCConstants.DBINFO_PASTZAN_TABLENAME);
                subQueryString.AppendFormat(", CASE WHEN {2}.Month = {0} THEN {2}.TaxCalcMode ELSE NULL END AS {1}",
                                                   monthName, taxCalcModeColumnName, ACCConstants.DBINFO_PASTZAN_TABLENAME);

                // The month parameter uses the Year*10000 + Month*100 encoding, so Year 3, Month 4
                // binds @Month4 to 30400.
                cmdParams.Add(DatabaseFactory.CreateParameter(monthName, monthRange.Year * 10000 + monthRange.Month * 100));
            });

            // Shared by every outer CASE: the DrCrMode value compared against and the -1
            // multiplier.
            cmdParams.Add(DatabaseFactory.CreateParameter(DrCrModeParamString, DrCrMode.Dr));
            cmdParams.Add(DatabaseFactory.CreateParameter(ReflectorParamString, -1));

            subQueryString.AppendFormat(" FROM {0}", ACCConstants.DBINFO_PASTZAN_TABLENAME);
            // The Kmk join is inner, so only rows whose KmkId has a Kmk row remain; the Hojo join
            // is outer and uses ShoId when present, else HojoId, so DrCrMode is read from the most
            // specific Hojo row.
            subQueryString.AppendFormat(" INNER JOIN {0} ON {0}.Id = {1}.KmkId", ACCConstants.DBINFO_KMK_TABLENAME, ACCConstants.DBINFO_PASTZAN_TABLENAME);
            subQueryString.AppendFormat(" LEFT OUTER JOIN  {0} ON {0}.Id = (CASE WHEN {1}.ShoId IS NULL " + 
                                        "THEN {1}.HojoId ELSE {1}.ShoId END) ", 
                                       ACCConstants.DBINFO_HOJO_TABLENAME,
                                       ACCConstants.DBINFO_PASTZAN_TABLENAME);

            // This first condition opens the WHERE clause that the raw " AND (" text of the
            // beginning-balance branch continues, so it has to stay ahead of that branch.
            whereQuery.Append(string.Format("{0}.YearBefore", ACCConstants.DBINFO_PASTZAN_TABLENAME), beCondition.YearBefore);

            if (isBeginningBalance)
            {
                // With a beginning balance, rows of the selected BuId are taken from either
                // JournalClass.Zan or the requested class; the mgrId argument is not used on this
                // path.
                subQueryString.Append(" AND (");
                subQueryString.AppendFormat("({0}.BuId = @BuId AND {0}.JournalClass = @JournalClassZan)",
                                                ACCConstants.DBINFO_PASTZAN_TABLENAME);
                subQueryString.Append(" OR ");
                subQueryString.AppendFormat("({0}.BuId = @BuId AND {0}.JournalClass = @JournalClass)",
                                                ACCConstants.DBINFO_PASTZAN_TABLENAME);
                subQueryString.Append(")");

                cmdParams.Add(DatabaseFactory.CreateParameter("@JournalClassZan", JournalClass.Zan));
                cmdParams.Add(DatabaseFactory.CreateParameter("@JournalClass", beCondition.JournalClass));
                cmdParams.Add(DatabaseFactory.CreateParameter("@BuId", beCondition.MgrBuCondition.Id));
            }
            else
            {
                // Without a beginning balance, JournalClass, the mgrId argument and the selected
                // BuId are all matched exactly.
                whereQuery.Append(string.Format("{0}.JournalClass", ACCConstants.DBINFO_PASTZAN_TABLENAME), beCondition.JournalClass);
                whereQuery.Append(string.Format("{0}.MgrId", ACCConstants.DBINFO_PASTZAN_TABLENAME), mgrId);
                whereQuery.Append(string.Format("{0}.BuId", ACCConstants.DBINFO_PASTZAN_TABLENAME), beCondition.MgrBuCondition.Id);
            }

            // IsOmitHojo keeps only rows whose HojoId is null.
            if (beCondition.IsOmitHojo)
            {
                whereQuery.AppendNull(string.Format("{0}.HojoId", ACCConstants.DBINFO_PASTZAN_TABLENAME), true);
            }

            // The builder's parameters are merged only after every condition has been appended,
            // next to the month and sign parameters added earlier.
            cmdParams.AddRange(whereQuery.Parameters);

            queryString.Append(" FROM (");
            queryString.Append(subQueryString);
            queryString.Append(") ");
            queryString.Append(string.Format("AS Custom{0}", ACCConstants.DBINFO_PASTZAN_TABLENAME));
            // The aliased derived table is grouped by the three ids, giving one result row per
            // KmkId, HojoId and ShoId combination.
            queryString.Append(" GROUP BY KmkId, HojoId, ShoId");

            AccLog.Lap("クエリ作成完了");

            using (IDataReader reader = db.ExecuteReader(queryString.ToString(), cmdParams.ToArray(), CommandBehavior.Default))
            {
                AccLog.Lap("データ取得完了");
                while (reader.Read())
                {
                    // SetDataFromReader reads the columns by position in the order built above.
                    SetDataFromReader(reader, reportDictionary, monthRangeList, isBeginningBalance);
                }

                AccLog.End("GetPastZanReportList", "", "終了");

                // Returns one report per key, taken from the dictionary's values.
                return reportDictionary.Values.ToList();
            }
        }
        #endregion        

        #region メソッド BatchInsert(List<T> beInsertList, out int insertedCount) 行を一括で挿入します。
        /// <summary>
        /// 行を一括で挿入します。
        /// </summary>
        /// <param name="beInsertList">挿入する行の値のリスト</param>
        /// <param name="insertedCount">挿入された行の数</param>
        [MethodExceptionAttribute(ExceptionVerbType.Insert),
        TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual List<BEPastZanCore> BatchInsert(List<BEPastZanCore> beInsertList, out int insertedCount)
        {
            // Inserts with multi-statement batches: each row adds one INSERT whose placeholders
            // carry the row's position in its batch and sixteen matching parameters, and a batch
            // executes when it reaches BatchInsertMaxCount rows.
            StringBuilder queryString = new StringBuilder();
            List<IDbDataParameter> cmdParams = new List<IDbDataParameter>();
            PastZanGateway gateway = new PastZanGateway();

            // One call takes ids for the whole list; id starts at the returned value and grows by
            // one per row, so the rows receive consecutive keys in list order.
            int id = new DAIdGenerator().New(gateway.TableName, beInsertList.Count);
            DateTime dateTime = DateTime.Now;
            int number = 0;
            int insertCount = 0;
            beInsertList.ForEach(beInsert =>
            {
                // Suffix example: the third row of a batch uses @Id3, @Month3 and so on, numbered
                // from 1 again in each batch.
                string numStr = (++number).ToString();

                queryString.Append("INSERT INTO ");
                queryString.Append(gateway.TableName);
                queryString.Append(" (");
                // Both the column list and the placeholders are built from gateway.ColumnList, so
                // the sixteen parameter names added below must match that list's column names.
                foreach (string column in gateway.ColumnList)
                {
                    queryString.Append(column);
                    queryString.Append(", ");
                }
                // Drops the comma and space left after the last column.
                queryString.Remove(queryString.Length - 2, 2);
                queryString.Append(") VALUES (");

                foreach (string column in gateway.ColumnList)
                {
                    queryString.Append("@");
                    queryString.Append(column);
                    queryString.AppendLine(numStr);
                    queryString.Append(", ");
                }
                queryString.Remove(queryString.Length - 2, 2);
                queryString.Append(");");
                queryString.AppendLine();

                // The caller's objects get their id and the shared batch timestamp in place.
                beInsert.Id = id;
                beInsert.UpdateTime = dateTime;
                cmdParams.Add(
                    DatabaseFactory.CreateParameter("@Id" + numStr, DbType.Int32, beInsert.Id));
                cmdParams.Add(
                    DatabaseFactory.CreateParameter("@YearBefore" + numStr, DbType.Int16, (short)beInsert.YearBefore));
                cmdParams.Add(
                    DatabaseFactory.CreateParameter("@Month" + numStr, DbType.Int32, (int)beInsert.Month));
                cmdParams.Add(
                    DatabaseFactory.CreateParameter("@JournalClass" + numStr, DbType.Int16, (short)beInsert.JournalClass));
                cmdParams.Add(
                    DatabaseFactory.CreateParameter("@MonthClass" + numStr, DbType.Int32, beInsert.MonthClass));
                cmdParams.Add(
                    DatabaseFactory.CreateParameter("@TaxCalcMode" + numStr, DbType.Int16, (short)beInsert.TaxCalcMode));
                // MgrId goes through ToDBInt here, while Insert and Update pass it unchanged.
                cmdParams.Add(
                    DatabaseFactory.CreateParameter("@MgrId" + numStr, DbType.Int32, TableGateway.ToDBInt(beInsert.MgrId)));
                cmdParams.Add(
                    DatabaseFactory.CreateParameter("@BuId" + numStr, DbType.Int32, TableGateway.ToDBInt(beInsert.BuId)));
                cmdParams.Add(
                    DatabaseFactory.CreateParameter("@KmkId" + numStr, DbType.Int32, beInsert.KmkId));
                cmdParams.Add(
                    DatabaseFactory.CreateParameter("@HojoId" + numStr, DbType.Int32, TableGateway.ToDBInt(beInsert.HojoId)));
                cmdParams.Add(
                    DatabaseFactory.CreateParameter("@ShoId" + numStr, DbType.Int32, TableGateway.ToDBInt(beInsert.ShoId)));
                cmdParams.Add(
                    DatabaseFactory.CreateParameter("@DrMoney" + numStr, DbType.Currency, beInsert.DrMoney));
                cmdParams.Add(
                    DatabaseFactory.CreateParameter("@CrMoney" + numStr, DbType.Currency, beInsert.CrMoney));
                cmdParams.Add(
                    DatabaseFactory.CreateParameter("@DrTaxMoney" + numStr, DbType.Currency, beInsert.DrTaxMoney));
                cmdParams.Add(
                    DatabaseFactory.CreateParameter("@CrTaxMoney" + numStr, DbType.Currency, beInsert.CrTaxMoney));
                cmdParams.Add(
                    DatabaseFactory.CreateParameter("@UpdateTime" + numStr, DbType.DateTime, TableGateway.ToDBDateTime(beInsert.UpdateTime)));
                id++;

                // At 130 rows the batch runs, a new buffer and an empty parameter list start, and
                // number is reset so suffixes restart at 1; 300 rows run as 130 and 130 here, then
                // the last 40 after the loop.
                if (number == BatchInsertMaxCount)
                {
                    insertCount += gateway.ExecuteCommand(queryString, cmdParams);
                    queryString = new StringBuilder();
                    cmdParams.Clear();
                    number = 0;
                }
            });

            // Runs the final partial batch; an empty list builds no text, so nothing runs and
            // insertedCount is 0.
            if (queryString.Length > 0)
            {
                insertCount += gateway.ExecuteCommand(queryString, cmdParams);
            }

            insertedCount = insertCount;

            // Returns the caller's own list with Id and UpdateTime filled in.
            return beInsertList;
        }
        #endregion

        #region メソッド CreateFromReaderReflectMoney 反転データ集計用 
        /// <summary>
        /// 反転データ集計用 
        /// </summary>
        /// <param name="reader">反転集計のReader</param>
        /// <param name="type">集計タイプ(科目,補助)</param>
        /// <returns>反転データ</returns>
        protected static BEPastZanCore CreateFromReaderReflectMoney(IDataReader reader, bool type)
        {
            // Maps a roll-up result row, which has no Id or UpdateTime and places TaxCalcMode
            // after the ids, unlike CreateFromReader.
            BEPastZanCore r = new BEPastZanCore();
            int ordinal = 0;

            r.YearBefore = (YearBefore)reader.GetInt16(ordinal++);
            r.Month = (IntDate)reader.GetInt32(ordinal++);
            r.JournalClass = (JournalClass)reader.GetInt16(ordinal++);
            r.MonthClass = reader.GetInt32(ordinal++);
            r.MgrId = reader.GetInt32(ordinal++);
            r.BuId = TableGateway.FromDBInt(reader, ordinal++);
            r.KmkId = reader.GetInt32(ordinal++);
            // HojoId is read only when type is true, matching the roll-up whose outer SELECT
            // groups by HojoId; the other roll-ups omit that column, and reading it would shift
            // every later ordinal.
            if (type)
            {
                r.HojoId = TableGateway.FromDBInt(reader, ordinal++);
            }
            // TaxCalcMode is read with GetInt16, so the MAX(TaxCalcMode) column has to be non-null
            // in every returned group.
            r.TaxCalcMode = (TaxCalcMode)reader.GetInt16(ordinal++);
            r.DrMoney = reader.GetDecimal(ordinal++);
            r.CrMoney = reader.GetDecimal(ordinal++);
            r.DrTaxMoney = reader.GetDecimal(ordinal++);
            r.CrTaxMoney = reader.GetDecimal(ordinal++);

            return r;
        }
        #endregion

        #region メソッド SelectReflectKmkFromMoneyData 科目の反転集計
        /// <summary>
        /// 科目の反転集計
        /// </summary>
        /// <param name="beCondition">対象情報</param>
        /// <param name="commonBuId">会社の事業区分情報</param>
        /// <param name="kmkId">科目ID</param>
        /// <param name="hojoId">補助ID</param>
        /// <param name="calcType">集計タイプ</param>
        /// <param name="beComp">会社情報</param>
        /// <returns>取得結果</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Find),
        TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual List<BEPastZanCore> SelectReflectKmkFromMoneyData(BEPastZanReportCondition beCondition, int commonBuId, int kmkId, int hojoId, bool calcType, BEComp beComp)
        {
            // Builds a UNION ALL of two slices of PastZan and groups them: the first slice lists
            // the target rows with money set to 0, contributing keys and tax modes, and the second
            // carries the money of the rows below them, so each grouped sum is the total beneath
            // one target key.
            Database db = new Database();
            StringBuilder queryString = new StringBuilder();
            StringBuilder queryYearBeforeAfterKmk = new StringBuilder();
            StringBuilder queryYearBeforeBeforeKmk = new StringBuilder();
            WhereQueryBuilder whereQueryYearAfterKmk = new WhereQueryBuilder(queryYearBeforeAfterKmk);
            WhereQueryBuilder whereQueryYearBeforeKmk = new WhereQueryBuilder(queryYearBeforeBeforeKmk);
            List<BEPastZanCore> beList = new List<BEPastZanCore>();
            string kmkJoingSql = string.Empty;
            bool IsAppendWhereAttribute = false;

            // The Kmk join and the KmkAttributeLinkNumber filter go together:
            // IsAppendWhereAttribute is set only when the join is added, because that filter
            // refers to a Kmk column.
            if (beComp.BuManageMode == BuManageMode.AllKmk)
            {
                kmkJoingSql = string.Format("INNER JOIN Kmk ON PastZan.KmkId = Kmk.Id ");
                IsAppendWhereAttribute = true;
            }
            // 科目の反転集計
            if (calcType)
            {
                // calcType true: targets are rows with ShoId null and HojoId set, and the money
                // comes from rows with ShoId set, whose tax mode is replaced by NULL so MAX takes
                // the target's mode.
                queryYearBeforeAfterKmk.AppendFormat(
                    "SELECT PastZan.YearBefore, PastZan.Month, PastZan.JournalClass, PastZan.MonthClass, PastZan.MgrId, PastZan.BuId, PastZan.KmkId, PastZan.HojoId, PastZan.TaxCalcMode, 0 AS DrMoney, 0 AS CrMoney, 0 AS DrTaxMoney, 0 AS CrTaxMoney FROM PastZan {0}",
                    kmkJoingSql);
                queryYearBeforeAfterKmk.AppendFormat("WHERE PastZan.ShoId IS NULL AND PastZan.HojoId IS NOT NULL");
                queryYearBeforeBeforeKmk.AppendFormat(
                    "SELECT PastZan.YearBefore, PastZan.Month, PastZan.JournalClass, PastZan.MonthClass, PastZan.MgrId, PastZan.BuId, PastZan.KmkId, PastZan.HojoId, NULL AS TaxCalcMode, PastZan.DrMoney, PastZan.CrMoney, PastZan.DrTaxMoney, PastZan.CrTaxMoney FROM PastZan {0}",
                    kmkJoingSql);
                queryYearBeforeBeforeKmk.AppendFormat(@"WHERE ShoId IS NOT NULL");
            }
            // 補助の反転集計
            else
            {
                // calcType false: targets are rows with HojoId null, and the money comes from rows
                // with ShoId null and HojoId set.
                queryYearBeforeAfterKmk.AppendFormat(
                    "SELECT PastZan.YearBefore, PastZan.Month, PastZan.JournalClass, PastZan.MonthClass, PastZan.MgrId, PastZan.BuId, PastZan.KmkId, PastZan.HojoId, PastZan.TaxCalcMode, 0 AS DrMoney, 0 AS CrMoney, 0 AS DrTaxMoney, 0 AS CrTaxMoney FROM PastZan {0}",
                    kmkJoingSql);
                queryYearBeforeAfterKmk.AppendFormat("WHERE PastZan.HojoId IS NULL");
                queryYearBeforeBeforeKmk.AppendFormat(
                    "SELECT PastZan.YearBefore, PastZan.Month, PastZan.JournalClass, PastZan.MonthClass, PastZan.MgrId, PastZan.BuId, PastZan.KmkId, PastZan.HojoId, PastZan.TaxCalcMode, PastZan.DrMoney, PastZan.CrMoney, PastZan.DrTaxMoney, PastZan.CrTaxMoney FROM PastZan {0}",
                    kmkJoingSql);
                queryYearBeforeBeforeKmk.AppendFormat(@"WHERE (ShoId IS NULL ) AND (HojoId IS NOT NULL)");
            }


            // SQLの共通部分を作成
            AppendWhereQueryReflectMoney(beCondition, commonBuId, kmkId, hojoId, beComp, IsAppendWhereAttribute, whereQueryYearAfterKmk);

            // Both slices receive the same filters; only the first builder's parameters are passed
            // to the command below, and the second builder is called with identical arguments.
            AppendWhereQueryReflectMoney(beCondition, commonBuId, kmkId, hojoId, beComp, IsAppendWhereAttribute, whereQueryYearBeforeKmk);

            //　締め後科目側のSQL
            if (calcType)
            {
                //　SQL全体のWhere句部分作成前半
                queryString.Append("SELECT YearBefore, Month, JournalClass, MonthClass, MgrId, BuId, KmkId, HojoId, MAX(TaxCalcMode) AS TaxCalcMode, SUM(DrMoney) AS DrMoney, SUM(CrMoney) AS CrMoney, SUM(DrTaxMoney) AS DrTaxMoney, SUM(CrTaxMoney) AS CrTaxMoney FROM (");
            }
            else // 締前補助側のSQL
            {
                // SQL全体のWhere句部分作成前半
                queryString.Append("SELECT YearBefore, Month, JournalClass, MonthClass, MgrId, BuId, KmkId, MAX(TaxCalcMode) AS TaxCalcMode, SUM(DrMoney) AS DrMoney, SUM(CrMoney) AS CrMoney, SUM(DrTaxMoney) AS DrTaxMoney, SUM(CrTaxMoney) AS CrTaxMoney FROM (");

            }
            queryString.Append(queryYearBeforeAfterKmk);
            queryString.Append(" UNION ALL ");
            queryString.Append(queryYearBeforeBeforeKmk);
            queryString.Append(") AS CustomPastZan");
            if (calcType)
            {
                // The calcType true roll-up keeps rows whose KmkId has any Hojo row and groups by
                // HojoId; the other groups without HojoId.
                queryString.AppendFormat(" WHERE EXISTS(SELECT Id FROM {0} WHERE {0}.KmkId = CustomPastZan.KmkId)", ACCConstants.DBINFO_HOJO_TABLENAME);
                queryString.Append(" GROUP BY YearBefore, Month, JournalClass, MonthClass, MgrId, BuId, KmkId, HojoId");

            }
            else
            {
                // This WHERE runs before GROUP BY and requires CustomPastZan.HojoId to be
                // non-null, so the zero-money target rows of the first slice (HojoId null) are
                // filtered out here and the sums and MAX(TaxCalcMode) come from the HojoId-level
                // rows.
                queryString.AppendFormat(" WHERE EXISTS(SELECT Id FROM {0} WHERE {0}.KmkId = CustomPastZan.KmkId AND CustomPastZan.HojoId IS NOT NULL)", ACCConstants.DBINFO_HOJO_TABLENAME);
                queryString.Append(" GROUP BY YearBefore, Month, JournalClass, MonthClass, MgrId, BuId, KmkId");
            }

            // Rows are mapped with calcType as the HojoId flag, matching whether the outer SELECT
            // lists HojoId.
            using (IDataReader reader = db.ExecuteReader(queryString.ToString(), whereQueryYearAfterKmk.Parameters.ToArray(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    beList.Add(CreateFromReaderReflectMoney(reader, calcType));
                }
            }

            return beList;
        }
        #endregion

        #region メソッド SelectReflectTotalKmkFromMoneyData 科目の反転集計
        /// <summary>
        /// 科目の反転集計
        /// </summary>
        /// <param name="beCondition">対象情報</param>
        /// <param name="calcType">集計タイプ</param>
        /// <param name="kmkAttributeLinkNumber">科目属性連携番号</param>
        /// <returns>取得結果</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Find),
        TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual List<BEPastZanCore> SelectReflectTotalKmkFromMoneyData(BEPastZanReportCondition beCondition, int calcType, int kmkAttributeLinkNumber)
        {
            // Sums per KmkId key; the Kmk join is always present because calcType chooses a filter
            // on Kmk.ShikinFundMode or Kmk.KmkAttributeLinkNumber.
            Database db = new Database();
            StringBuilder queryString = new StringBuilder();
            StringBuilder queryYearBeforeAfterKmk = new StringBuilder();
            StringBuilder queryYearBeforeBeforeKmk = new StringBuilder();
            WhereQueryBuilder whereQueryYearAfterKmk = new WhereQueryBuilder(queryYearBeforeAfterKmk);
            WhereQueryBuilder whereQueryYearBeforeKmk = new WhereQueryBuilder(queryYearBeforeBeforeKmk);
            List<BEPastZanCore> beList = new List<BEPastZanCore>();
            string kmkJoingSql = string.Format("INNER JOIN Kmk ON PastZan.KmkId = Kmk.Id ");

            // 科目の反転集計
            queryYearBeforeAfterKmk.AppendFormat(
                "SELECT PastZan.YearBefore, PastZan.Month, PastZan.JournalClass, PastZan.MonthClass, PastZan.MgrId, PastZan.BuId, PastZan.KmkId, PastZan.HojoId, PastZan.TaxCalcMode, 0 AS DrMoney, 0 AS CrMoney, 0 AS DrTaxMoney, 0 AS CrTaxMoney FROM PastZan {0}",
                kmkJoingSql);
            // Both slices select rows with HojoId null (the second also needs ShoId null); the
            // first has its money set to 0, so the sums equal the second slice's amounts per KmkId
            // key.
            queryYearBeforeAfterKmk.AppendFormat(@"WHERE PastZan.HojoId IS NULL");

            // 補助の反転集計
            queryYearBeforeBeforeKmk.AppendFormat(
                "SELECT PastZan.YearBefore, PastZan.Month, PastZan.JournalClass, PastZan.MonthClass, PastZan.MgrId, PastZan.BuId, PastZan.KmkId, PastZan.HojoId, PastZan.TaxCalcMode, PastZan.DrMoney, PastZan.CrMoney, PastZan.DrTaxMoney, PastZan.CrTaxMoney FROM PastZan {0}",
                kmkJoingSql);
            queryYearBeforeBeforeKmk.AppendFormat(@"WHERE (ShoId IS NULL ) AND (HojoId IS NULL)");

            // SQLの共通部分を作成
            AppendWhereQueryReflectMoney(beCondition, calcType, kmkAttributeLinkNumber, whereQueryYearAfterKmk);

            // As in SelectReflectKmkFromMoneyData, both builders get the same arguments and only
            // the first one's parameters are passed to the command.
            AppendWhereQueryReflectMoney(beCondition, calcType, kmkAttributeLinkNumber, whereQueryYearBeforeKmk);

            // SQLのWhere句部分作成後半
            queryString.Append("SELECT YearBefore, Month, JournalClass, MonthClass, MgrId, BuId, KmkId, MAX(TaxCalcMode) AS TaxCalcMode, SUM(DrMoney) AS DrMoney, SUM(CrMoney) AS CrMoney, SUM(DrTaxMoney) AS DrTaxMoney, SUM(CrTaxMoney) AS CrTaxMoney FROM (");
            queryString.Append(queryYearBeforeAfterKmk);
            queryString.Append(" UNION ALL ");
            queryString.Append(queryYearBeforeBeforeKmk);
            queryString.Append(") AS CustomPastZan");
            queryString.Append(" GROUP BY YearBefore, Month, JournalClass, MonthClass, MgrId, BuId, KmkId");

            using (IDataReader reader = db.ExecuteReader(queryString.ToString(), whereQueryYearAfterKmk.Parameters.ToArray(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    // The outer SELECT lists no HojoId, so each row is mapped with false.
                    beList.Add(CreateFromReaderReflectMoney(reader, false));
                }
            }

            return beList;
        }
        #endregion

        #region メソッド AppendWhereQueryReflectMoney 反転データ集計用のWhere句生成（SelectReflectKmkFromMoneyData）
        /// <summary>
        /// 反転データ集計用のWhere句生成（SelectReflectKmkFromMoneyData）
        /// </summary>
        private static void AppendWhereQueryReflectMoney(BEPastZanReportCondition beCondition, int commonBuId,
                                                        int kmkId, int hojoId, BEComp beComp, bool IsAppendWhereAttribute, WhereQueryBuilder whereQuery)
        {
            // Filter for SelectReflectKmkFromMoneyData and BatchDeleteReflectMoneyTarget:
            // YearBefore always; the KmkAttributeLinkNumber range only when the caller reports the
            // Kmk join and the company's BuManageMode is AllKmk.
            whereQuery.Append("YearBefore", beCondition.YearBefore);
            if (IsAppendWhereAttribute && beComp.BuManageMode == BuManageMode.AllKmk)
            {
                // A Mgr selection keeps KmkAttributeLinkNumber values from 100000 to 199999; any
                // other selection excludes that same range.
                if (beCondition.MgrBuCondition.Type == MgrBuConditionType.Mgr)
                {
                    whereQuery.AppendRange("Kmk.KmkAttributeLinkNumber", new BERangeCondition<int>(100000, 199999));
                }
                else
                {
                    whereQuery.AppendQuery(" AND Kmk.KmkAttributeLinkNumber NOT BETWEEN @BS_FROM AND @BS_TO");
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@BS_FROM",100000));
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@BS_TO", 199999));
                }
            }

            // Zero ids add no KmkId or HojoId condition.
            if (kmkId != 0)
            {
                whereQuery.Append("KmkId", kmkId);
            }

            if (hojoId != 0)
            {
                whereQuery.Append("HojoId", hojoId);
            }
            // JournalClass is limited to JournalClass.Zan, written as its integer literal, plus
            // the condition's class bound as @JournalClassList.
            whereQuery.AppendQuery(string.Format(" AND {0}.JournalClass IN ({1}, @JournalClassList)", ACCConstants.DBINFO_PASTZAN_TABLENAME, (int)JournalClass.Zan));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JournalClassList", beCondition.JournalClass));

            // A positive selection Id filters PastZan.BuId: by that Id for a Bu selection,
            // otherwise by commonBuId, so a Mgr selection still filters BuId rather than MgrId; an
            // Id of 0 or less leaves BuId open.
            if (beCondition.MgrBuCondition.Id > 0)
            {
                if (beCondition.MgrBuCondition.Type == MgrBuConditionType.Bu)
                {
                    whereQuery.Append(string.Format("{0}.BuId", ACCConstants.DBINFO_PASTZAN_TABLENAME), 
                                              beCondition.MgrBuCondition.Id);
                }
                else 
                {
                    whereQuery.Append(string.Format("{0}.BuId", ACCConstants.DBINFO_PASTZAN_TABLENAME),
                                              commonBuId);
                }
            }
        }
        #endregion

        #region メソッド AppendWhereQueryReflectMoney 反転データ集計用のWhere句生成（SelectReflectTotalKmkFromMoneyData）
        /// <summary>
        /// 反転データ集計用のWhere句生成（SelectReflectTotalKmkFromMoneyData）
        /// </summary>
        private static void AppendWhereQueryReflectMoney(BEPastZanReportCondition beCondition, int type, int kmkAttributeLinkNumber,  WhereQueryBuilder whereQuery)
        {
            // 科目・補助の反転集計     
            whereQuery.Append("YearBefore", beCondition.YearBefore);

            // 科目別
            if (type == 0)
            {
                // YearBefore is matched first; type 0 keeps Kmk rows with ShikinFundMode true,
                // type 1 keeps the given KmkAttributeLinkNumber, and any other type adds no Kmk
                // filter.
                whereQuery.Append("Kmk.ShikinFundMode", true);
            }
            // 科目属性別
            else if (type == 1)
            {
                whereQuery.Append("Kmk.KmkAttributeLinkNumber", kmkAttributeLinkNumber);
            }
            // Same JournalClass pair as the other overload: JournalClass.Zan plus the condition's
            // class.
            whereQuery.AppendQuery(string.Format(" AND {0}.JournalClass IN ({1}, @JournalClassList)", ACCConstants.DBINFO_PASTZAN_TABLENAME, (int)JournalClass.Zan));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JournalClassList", beCondition.JournalClass));

            // 管理のみ事業指定された場合は管理IDで絞る（他の科目処理と同じ）
            if (beCondition.MgrBuCondition.Type == MgrBuConditionType.Mgr)
            {
                // A Mgr selection with a positive Id filters PastZan.MgrId, any other selection
                // with a positive Id filters PastZan.BuId, and an Id of 0 or less adds neither.
                if (beCondition.MgrBuCondition.Id > 0)
                {
                    whereQuery.Append(string.Format("{0}.MgrId", ACCConstants.DBINFO_PASTZAN_TABLENAME),
                                              beCondition.MgrBuCondition.Id);
                }
            }
            // 事業指定が指定された場合
            else  if (beCondition.MgrBuCondition.Id > 0)
            {

                whereQuery.Append(string.Format("{0}.BuId", ACCConstants.DBINFO_PASTZAN_TABLENAME),
                                          beCondition.MgrBuCondition.Id);
            }
        }
        #endregion

        #region メソッド BatchDeleteReflectMoneyTarget 入力・補正データの反転集計先削除
        /// <summary>
        /// 入力・補正データの反転集計先削除
        /// </summary>
        /// <param name="beCondition">除外条件</param>
        /// <param name="commonBuId">会社の事業区分情報</param>
        /// <param name="kmkId">科目ID</param>
        /// <param name="hojoId">補助ID</param>
        /// <param name="clacType">計算タイプ</param>
        /// <param name="beComp">会社情報</param>
        /// <returns>処理件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete),
        TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int BatchDeleteReflectMoneyTarget(BEPastZanReportCondition beCondition, int commonBuId, int kmkId, int hojoId, 
            bool clacType, BEComp beComp)
        {
            // Deletes rows at the level that the first slice of SelectReflectKmkFromMoneyData
            // selects for the same flag: ShoId null with HojoId set when clacType is true, HojoId
            // null otherwise.
            PastZanGateway gateway = new PastZanGateway();

            StringBuilder queryString = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);

            // データの削除
            if (clacType)
            {
                queryString.AppendFormat("DELETE FROM {0} WHERE ShoId IS NULL AND HojoId IS NOT NULL", gateway.TableName);
            }
            else
            {
                queryString.AppendFormat("DELETE FROM {0} WHERE HojoId IS NULL", gateway.TableName);
            }

            // The KmkAttributeLinkNumber condition is written as a correlated subquery on Kmk
            // because this DELETE has no Kmk join; the range 100000 to 199999 is kept for a Mgr
            // selection and excluded otherwise.
            if (beComp.BuManageMode == BuManageMode.AllKmk)
            {
                if (beCondition.MgrBuCondition.Type == MgrBuConditionType.Mgr)
                {
                    queryString.Append(" AND (SELECT KmkAttributeLinkNumber FROM Kmk WHERE Kmk.Id = PastZan.KmkId) BETWEEN @BS_FROM AND @BS_TO");
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@BS_FROM", 100000));
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@BS_TO", 199999));
                }
                else
                {
                    queryString.Append(" AND (SELECT KmkAttributeLinkNumber FROM Kmk WHERE Kmk.Id = PastZan.KmkId) NOT BETWEEN @BS_FROM AND @BS_TO");
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@BS_FROM", 100000));
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@BS_TO", 199999));
                }
            }

            if (clacType)
            {
                // A row is deleted only when a Hojo row of HojoType.Sho exists for the same KmkId
                // with CyuId equal to the row's HojoId.
                queryString.AppendFormat(" AND EXISTS(SELECT HojoId FROM {0} WHERE {1}.KmkId = {0}.KmkId AND {0}.HojoType = @HojoType AND {1}.HojoId = {0}.CyuId)",
                                                    ACCConstants.DBINFO_HOJO_TABLENAME,
                                                    gateway.TableName);

                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@HojoType", HojoType.Sho));
            }
            else
            {
                // A row is deleted only when its KmkId has at least one Hojo row.
                queryString.AppendFormat(" AND EXISTS(SELECT HojoId FROM {0} WHERE {1}.KmkId = {0}.KmkId)",
                                                    ACCConstants.DBINFO_HOJO_TABLENAME,
                                                    gateway.TableName);
            }

            // IsAppendWhereAttribute is false so the shared filter adds no second
            // KmkAttributeLinkNumber condition and no duplicate @BS_FROM and @BS_TO; YearBefore,
            // ids, JournalClass and BuId still apply.
            AppendWhereQueryReflectMoney(beCondition, commonBuId, kmkId, hojoId, beComp, false, whereQuery);

            return gateway.ExecuteCommand(queryString, whereQuery.Parameters);
        }
        #endregion       

        #region メソッド BatchDeleteReflectMoneyTarget 入力・補正データの反転集計先削除
        /// <summary>
        /// 入力・補正データの反転集計先削除
        /// </summary>
        /// <param name="beCondition">除外条件</param>
        /// <param name="commonBuId">会社の事業区分情報</param>
        /// <param name="kmkList">科目IDのリスト</param>
        /// <param name="buManageMode">事業管理区分</param>
        /// <returns>処理件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete),
        TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int BatchDeleteReflectMoneyTarget(BEPastZanReportCondition beCondition, int commonBuId, List<int> kmkList, BuManageMode buManageMode)
        {
            // An empty list deletes nothing and returns 0; otherwise rows with HojoId null whose
            // KmkId is in the list are deleted.
            if (kmkList.Count == 0)
            {
                return 0;
            }

            PastZanGateway gateway = new PastZanGateway();

            StringBuilder queryString = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryString);

            // Month is restricted only when the selection Id is 0 and buManageMode is NotManage,
            // and then only rows with Month 0 go; Id 0 with any other mode, or any non-zero Id,
            // leaves every month.
            bool IsAppendMonthWhere =  !(beCondition.MgrBuCondition.Id == 0 && buManageMode == BuManageMode.NotManage);

            // データの削除       
            queryString.AppendFormat("DELETE FROM {0} WHERE HojoId IS NULL", gateway.TableName);

            // All listed KmkId values go into one IN condition.
            whereQuery.AppendCollection("KmkId", kmkList);

            whereQuery.Append("YearBefore", beCondition.YearBefore);
            whereQuery.AppendQuery(string.Format(" AND {0}.JournalClass IN ({1}, @JournalClassList)", ACCConstants.DBINFO_PASTZAN_TABLENAME,
                                                 (int)JournalClass.Zan));
            whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JournalClassList", beCondition.JournalClass));

            // Same BuId rule as AppendWhereQueryReflectMoney: the selection Id for a Bu selection,
            // commonBuId for any other, and nothing when the Id is 0 or less.
            if (beCondition.MgrBuCondition.Id > 0)
            {
                if (beCondition.MgrBuCondition.Type == MgrBuConditionType.Bu)
                {
                    whereQuery.Append(string.Format("{0}.BuId", ACCConstants.DBINFO_PASTZAN_TABLENAME),
                                                  beCondition.MgrBuCondition.Id);
                }
                else
                {
                    whereQuery.Append(string.Format("{0}.BuId", ACCConstants.DBINFO_PASTZAN_TABLENAME),
                                                  commonBuId);
                }
            }

            if(!IsAppendMonthWhere)
            {
                whereQuery.Append(string.Format("{0}.Month", ACCConstants.DBINFO_PASTZAN_TABLENAME), 0);
            }

            return gateway.ExecuteCommand(queryString, whereQuery.Parameters);
        }


        #endregion       
        #endregion
    }
    #endregion
}
