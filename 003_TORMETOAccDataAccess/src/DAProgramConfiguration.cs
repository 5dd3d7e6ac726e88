/*
 * Stores and reads per-program configuration rows, each holding a ProgramId, a configuration XML
 * text and an update time. Single-row insert, update and delete go through
 * ProgramConfigurationGateway. Selection builds its SQL from the gateway's select phrase, plus an
 * optional WHERE clause on ProgramId and optional update-lock hints, and turns each row into an
 * entity with CreateFromReader. Multi-row registration goes through a batch insert command with a
 * column-to-property mapping.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    [ExceptionContext(DAProgramConfiguration.Info, DAProgramConfiguration.ErrCode, ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    internal class DAProgramConfiguration : ContextBoundObject
    {
        /// <summary>
        /// トレースログで表示する情報の名称
        /// </summary>
        internal const string Info = "処理別設定";

        /// <summary>
        /// エラーコード
        /// </summary>
        internal const string ErrCode = "DAPGC";

        /// <summary>
        /// データベースから返されるリーダーからインスタンスを生成する
        /// </summary>
        /// <param name="reader">データベースから返されたデータリーダー</param>
        /// <returns>生成されたインスタンス</returns>
        protected static BEProgramConfiguration CreateFromReader(IDataReader reader)
        {
            // Reads columns 0, 1 and 2 in that order into ProgramId, ConfigurationXmlText and
            // UpdateTime, so the rows read here must return their columns in this order.
            var ordinal = 0;
            return new BEProgramConfiguration(TableGateway.FromDBString(reader, ordinal++))
            {
                ConfigurationXmlText = TableGateway.FromDBString(reader, ordinal++),
                UpdateTime = TableGateway.FromDBDateTime(reader, ordinal++),
            };
        }

        /// <summary>
        /// 通常モードでのデータ登録を行う
        /// </summary>
        /// <param name="beInsert">登録対象のインスタンス</param>
        /// <returns>登録結果</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Create)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual BEProgramConfiguration Insert(BEProgramConfiguration beInsert)
        {
            // データベースアクセス用ゲートウェイのインスタンスを作成する
            var gw = new ProgramConfigurationGateway();

            // 更新年月日にサーバーの現在日時を設定する
            beInsert.UpdateTime = DateTime.Now;

            gw.Insert(
                beInsert.ProgramId,
                beInsert.ConfigurationXmlText,
                TableGateway.ToDBDateTime(beInsert.UpdateTime));

            // Returns the caller's own instance, now holding the stored UpdateTime, not a reloaded
            // row.
            return beInsert;
        }

        /// <summary>
        /// 通常モードでのデータ更新を行う
        /// </summary>
        /// <param name="beUpdate">更新対象のインスタンス</param>
        /// <param name="updatedCount">更新された件数</param>
        /// <returns>更新結果</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual BEProgramConfiguration Update(BEProgramConfiguration beUpdate, out int updatedCount)
        {
            // データベースアクセス用ゲートウェイのインスタンスを作成する
            var gw = new ProgramConfigurationGateway();

            // 更新年月日にサーバーの現在日時を設定する
            beUpdate.UpdateTime = DateTime.Now;

            // UpdateTime on the entity is overwritten before this call, whatever count comes back.
            updatedCount = gw.Update(
                beUpdate.ProgramId,
                beUpdate.ConfigurationXmlText,
                TableGateway.ToDBDateTime(beUpdate.UpdateTime));

            return beUpdate;
        }

        /// <summary>
        /// 指定した条件に一致するデータの件数を取得する
        /// </summary>
        /// <param name="beCondition">検索条件</param>
        /// <returns>検索にヒットしたデータの件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int SelectCount(BEProgramConfigurationCondition beCondition)
        {
            throw new NotImplementedException("使っていません。");
        }

        /// <summary>
        /// 複数件の登録を行う
        /// </summary>
        /// <param name="entities">登録対象</param>
        /// <returns>登録対象のリスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Create)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual List<BEProgramConfiguration> BatchInsert(List<BEProgramConfiguration> entities)
        {
            // Null or empty input returns a new empty list rather than the argument, and no
            // command is built.
            if (entities == null || entities.Count == 0)
            {
                return new List<BEProgramConfiguration>();
            }

            // Each entry maps a column to a lambda that reads its value from an entity: ProgramId
            // with size 10, Configuration (from ConfigurationXmlText) with size -1, and UpdateTime
            // with no size.
            var parameters = new List<BatchCommandData<BEProgramConfiguration>> 
            { 
                new BatchCommandData<BEProgramConfiguration>(
                    "ProgramId", 
                    DbType.String, 
                    10,
                    target => target.ProgramId),

                new BatchCommandData<BEProgramConfiguration>(
                    "Configuration", 
                    DbType.String, 
                    -1,
                    target => target.ConfigurationXmlText), 

                new BatchCommandData<BEProgramConfiguration>(
                    "UpdateTime", 
                    DbType.DateTime,
                    null,
                    target => TableGateway.ToDBDateTime(target.UpdateTime)), 
            };

            // バッチインサートを行うコマンドクラスのインスタンス
            // MaxExecutionCount：バッチインサートを実行する毎に処理する件数を指定する
            var command = new BatchInsertCommand<BEProgramConfiguration>("ProgramConfiguration", 10, parameters);

            // バッチインサートを実行する
            command.Execute(entities);

            // Returns the argument list. Unlike Insert, this method does not stamp UpdateTime, so
            // each entity's existing value is the one written.
            return entities;
        }

        /// <summary>
        /// 指定した条件に一致するデータを取得する
        /// </summary>
        /// <param name="beCondition">検索条件</param>
        /// <returns>検索に成功したエンティティのリスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual List<BEProgramConfiguration> Select(BEProgramConfigurationCondition beCondition, bool withUpdlock)
        {
            var list = new List<BEProgramConfiguration>();

            // データベースアクセス用ゲートウェイのインスタンスを作成する
            var gw = new ProgramConfigurationGateway();

            // ステートメントを作成する
            var query = new StringBuilder();

            // The builder wraps query itself, so the WHERE text lands wherever query ends when
            // AppendWherePhrase runs. Its Parameters go with the query to ExecuteReader.
            var whereQuery = new WhereQueryBuilder(query);

            // SQL文を作成する
            query.Append(gw.SelectPhrase);

            // When withUpdlock is true, both hints are requested. The SQL Server hint goes
            // directly after the select phrase, ahead of any WHERE clause. The PostgreSQL hint is
            // appended after the WHERE clause, at the end of the statement.
            if (withUpdlock)
            {
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            // With beCondition null, no WHERE clause is added and every row is returned.
            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }
            
            if (withUpdlock)
            {
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // コマンドを実行し、リーダーを取得する
            using (var rd = gw.ExecuteReader(query, whereQuery.Parameters))
            {
                while (rd.Read())
                {
                    // リーダーからエンティティを作成し、リストに追加する
                    list.Add(CreateFromReader(rd));
                }
            }
            return list;
        }

        /// <summary>
        /// 指定した条件に一致するデータを取得する
        /// </summary>
        /// <param name="beCondition">検索条件</param>
        /// <returns>検索に成功したエンティティのリスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual List<BEProgramConfiguration> Select(BEProgramConfigurationCondition beCondition)
        {
            // Reads without either update-lock hint.
            return Select(beCondition, false);
        }

        /// <summary>
        /// Adds one condition on ProgramId, built from its operator and either the single value or
        /// the collection, with 10 as the string length. A null condition adds nothing.
        /// </summary>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEProgramConfigurationCondition beCondition)
        {
            if (beCondition == null)
            {
                return;
            }

            // プログラムIDの条件
            WhereQueryBuilderHelper.AppendString(
                whereQuery,
                beCondition.ProgramIdOperator,
                "ProgramId",
                beCondition.ProgramId,
                beCondition.ProgramIdCollection,
                10);
        }

        /// <summary>
        /// 指定した条件に一致するデータを削除する
        /// </summary>
        /// <param name="beDelete">削除条件を格納したビジネスエンティティ</param>
        /// <returns>処理に成功した件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int Delete(BEProgramConfiguration beDelete)
        {
            // Only ProgramId is read from the entity; its other fields play no part in the delete.
            return new ProgramConfigurationGateway().Delete(beDelete.ProgramId);
        }

        /// <summary>
        /// 指定した条件に一致するデータを削除する
        /// </summary>
        /// <param name="programId">削除条件</param>
        /// <returns>処理に成功した件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int Delete(string programId)
        {
            return new ProgramConfigurationGateway().Delete(programId);
        }
    }
}
