/*
 * Reads and writes rows of the HnReceiveMatching table, each of which pairs an HnId and HnNumber
 * with debit-side and credit-side Kmk, Hojo, Sho and tax-class IDs. Single-row reads and writes go
 * through HnReceiveMatchingGateway, and CreateFromReader turns each reader row into a
 * BEHnReceiveMatching entity. List inserts and updates go through BatchInsertCommand and
 * BatchUpdateCommand, which are driven by column mapping lists. The ClearRef methods null out
 * references to given master IDs. They split the ID list with SeparateIdBlock and run one debit
 * UPDATE and one credit UPDATE per block. The class holds no instance state beyond constants, and
 * methods that reach the database build their own gateway or Database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.Acc.DataAccess;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// ほのぼのNEXT受入設定テーブルのデータアクセスレイヤです
    /// </summary>
    [ExceptionContext(DAHnReceiveMatching.Info, DAHnReceiveMatching.ErrCode, ServerLayerType.DataAccess)]
    [LoggingContext()]
    [SessionContext(SessionMode.FullAuto)]
    internal class DAHnReceiveMatching : ContextBoundObject
    {
        #region プライベート変数
        /// <summary>
        /// エラーメッセージ出力用
        /// </summary>
        internal const string Info = "ほのぼのNEXT受入設定";
        /// <summary>
        /// Info and ErrCode are constants because they are passed as arguments to the
        /// ExceptionContext attribute on the class, and attribute arguments must be compile-time
        /// values.
        /// </summary>
        internal const string ErrCode = "DAHRM";
        #endregion

        /// <summary>
        /// ほのぼのNEXT受入設定テーブルのデータアクセスレイヤの新しいインスタンスを初期化します
        /// </summary>
        public DAHnReceiveMatching()
        {
        }

        #region 私有静的函数
        /// <summary>
        ///  IDataReaderをほのぼのNEXT受入設定テーブルのビジネスエンティティにマップ
        /// </summary>
        /// <param name="reader">IDataReader</param>
        /// <returns>ほのぼのNEXT受入設定テーブルのビジネスエンティティ</returns>
        protected static BEHnReceiveMatching CreateFromReader(IDataReader reader)
        {
            // ビジネスエンティティのインスタンスを作成
            BEHnReceiveMatching entity = new BEHnReceiveMatching();

            // Recordの列位置
            int i = 0;
            
            
            // Columns are read by ordinal, so the gateway's SelectPhrase must list them in exactly
            // this order; i advances once per field, giving ordinals 0 through 12. Id, HnId and
            // HnNumber use the reader's typed getters with no null conversion, while the remaining
            // columns go through TableGateway's FromDB helpers.
            entity.Id = reader.GetInt32(i++);
            entity.HnId = reader.GetInt32(i++);
            // HnNumber is read as a 16-bit integer, which matches the Int16 DbType given to it in
            // both batch mapping lists.
            entity.HnNumber = reader.GetInt16(i++);
            // HnName is the only string column, read through FromDBString at ordinal 3.
            entity.HnName = TableGateway.FromDBString(reader, i++);
            // The eight reference IDs, ordinals 4 to 11, come debit side first and then credit
            // side, each in the order Kmk, Hojo, Sho, TaxClass.
            entity.DrKmkId = TableGateway.FromDBInt(reader, i++);
            entity.DrHojoId = TableGateway.FromDBInt(reader, i++);
            entity.DrShoId = TableGateway.FromDBInt(reader, i++);
            entity.DrTaxClassId = TableGateway.FromDBInt(reader, i++);
            entity.CrKmkId = TableGateway.FromDBInt(reader, i++);
            entity.CrHojoId = TableGateway.FromDBInt(reader, i++);
            entity.CrShoId = TableGateway.FromDBInt(reader, i++);
            entity.CrTaxClassId = TableGateway.FromDBInt(reader, i++);
            // UpdateTime is the last column at ordinal 12; adding a column means changing both
            // SelectPhrase and this sequence.
            entity.UpdateTime = TableGateway.FromDBDateTime(reader, i++);

            // A new entity is built for each call, so entities in a result list share no state.
            return entity;
        }
        #endregion

        #region ほのぼのNEXT受入設定テーブルの操作

        /// <summary>
        /// トランザクションを開始して、ほのぼのNEXT受入設定テーブルの全行を、 SELECTします
        /// </summary>
        /// <returns>ほのぼのNEXT受入設定テーブル全行</returns>
        [MethodException(ExceptionVerbType.Find)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEHnReceiveMatching> Select()
        {
            // Delegates to Select(false), so the full ordered read runs without any lock hint.
            return this.Select(false);
        }

        /// <summary>
        /// ほのぼのNEXT受入設定テーブルの行数を返します
        /// </summary>
        /// <returns>目標検索クエリで返された行数</returns>
        [MethodException(ExceptionVerbType.Find)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int SelectCount()
        {
            // ゲートウェイのインスタンスを作成
            HnReceiveMatchingGateway gateway = new HnReceiveMatchingGateway();

            // フレーズを作る
            StringBuilder SqlSentence = new StringBuilder();

            // フレーズからWhere句作る
            WhereQueryBuilder whereBuilder = new WhereQueryBuilder(SqlSentence);

            // SelectCountフレーズを状態に追加する
            SqlSentence.Append(gateway.SelectCountPhrase);
            
            // ゲートウェイで実行
            return (int)gateway.ExecuteScalar(SqlSentence , whereBuilder.Parameters);
        }

        /// <summary>
        /// トランザクションを開始して、ほのぼのNEXT受入設定テーブルの行を追加し、識別子を返します
        /// </summary>
        /// <param name="beInsert">ほのぼのNEXT受入設定テーブルの行</param>
        /// <returns>主キーフィールドが初期化されたBE: HnReceiveMatching</returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEHnReceiveMatching Insert(BEHnReceiveMatching beInsert)
        {
            // ゲートウェイのインスタンスを作成
            HnReceiveMatchingGateway gateway = new HnReceiveMatchingGateway();

            // 識別子の生成
            beInsert.Id = new DAIdGenerator ().New("HnReceiveMatching");
            // The timestamp is written onto the caller's entity before the insert, so the returned
            // object carries the same UpdateTime that was stored. Any Id the caller had set was
            // replaced on the line above.
            beInsert.UpdateTime = System.DateTime.Now;

            // Arguments are positional and must follow the gateway's Insert parameter order. The
            // nullable reference IDs and UpdateTime pass through TableGateway's ToDB helpers,
            // while Id, HnId, HnNumber and HnName are passed as they are.
            gateway.Insert(beInsert.Id,beInsert.HnId,beInsert.HnNumber,beInsert.HnName,TableGateway.ToDBInt(beInsert.DrKmkId)
                ,TableGateway.ToDBInt(beInsert.DrHojoId),TableGateway.ToDBInt(beInsert.DrShoId),TableGateway.ToDBInt(beInsert.DrTaxClassId)
                ,TableGateway.ToDBInt(beInsert.CrKmkId) ,TableGateway.ToDBInt(beInsert.CrHojoId),TableGateway.ToDBInt(beInsert.CrShoId)
                ,TableGateway.ToDBInt(beInsert.CrTaxClassId),TableGateway.ToDBDateTime(beInsert.UpdateTime));

            // Returns the same entity instance, now holding the generated Id and timestamp, rather
            // than a row re-read from the table.
            return beInsert;
        }

        /// <summary>
        /// トランザクションを開始して、ほのぼのNEXT受入設定テーブルの行を削除し、削除した行数を返します
        /// </summary>
        /// <param name="beDelete">ほのぼのNEXT受入設定テーブルの行</param>
        /// <returns>削除された行数</returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(BEHnReceiveMatching beDelete)
        {
            // ゲートウェイのインスタンスを作成
            HnReceiveMatchingGateway gateway = new HnReceiveMatchingGateway();

            // Only the entity's Id is used; none of its other fields affect which row is removed.
            return gateway.Delete(beDelete.Id);
        }

        /// <summary>
        /// トランザクションを開始して、ほのぼのNEXT受入設定テーブルの行を削除し、削除した行数を返します
        /// </summary>
        /// <param name="id">削除対象のId</param>
        /// <returns>削除された行数</returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(int id)
        {
            // ゲートウェイのインスタンスを作成
            HnReceiveMatchingGateway gateway = new HnReceiveMatchingGateway();

            // Same gateway call as the entity overload, for callers that hold only the ID; the
            // result is the gateway's deleted-row count.
            return gateway.Delete(id);
        }

        /// <summary>
        /// トランザクションを開始して、ほのぼのNEXT受入設定テーブルの行を更新し、実際に変更した行数を返します
        /// </summary>
        /// <param name="beUpdate">ほのぼのNEXT受入設定テーブルの行</param>
        /// <param name="updatedCount">変更件数</param>
        /// <returns>新たに付与された識別子: HnReceiveMatching</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEHnReceiveMatching Update(BEHnReceiveMatching beUpdate, out int updatedCount)
        {
            // ゲートウェイのインスタンスを作成
            HnReceiveMatchingGateway gateway = new HnReceiveMatchingGateway();

            // UpdateTime is refreshed on the caller's entity before the write, so the object and
            // the stored row end up with the same value.
            beUpdate.UpdateTime = System.DateTime.Now;

            // Id is the first positional argument, as in Insert. updatedCount receives the
            // gateway's result, and the entity is returned whether or not any row matched.
            updatedCount = gateway.Update(beUpdate.Id,beUpdate.HnId,beUpdate.HnNumber,beUpdate.HnName,TableGateway.ToDBInt(beUpdate.DrKmkId)
                ,TableGateway.ToDBInt(beUpdate.DrHojoId),TableGateway.ToDBInt(beUpdate.DrShoId),TableGateway.ToDBInt(beUpdate.DrTaxClassId)
                ,TableGateway.ToDBInt(beUpdate.CrKmkId) ,TableGateway.ToDBInt(beUpdate.CrHojoId),TableGateway.ToDBInt(beUpdate.CrShoId)
                ,TableGateway.ToDBInt(beUpdate.CrTaxClassId),TableGateway.ToDBDateTime(beUpdate.UpdateTime));

            return beUpdate;
        }

        #endregion

        #region プライベート関数
        /// <summary>
        /// ほのぼのNEXT受入設定テーブルの全行を、 SELECTします
        /// </summary>
        /// <param name="withUpdlock">bool</param>
        /// <returns>ほのぼのNEXT受入設定テーブル全行</returns>
        [MethodException(ExceptionVerbType.Find)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEHnReceiveMatching> Select(bool withUpdlock)
        {
            // The list is filled in reader order, which the ORDER BY below fixes to HnId
            // ascending, then HnNumber ascending.
            List<BEHnReceiveMatching> beList = new List<BEHnReceiveMatching>();

            // ゲートウェイのインスタンスを作成
            HnReceiveMatchingGateway gateway = new HnReceiveMatchingGateway();
            // フレーズを作る
            StringBuilder SqlSentence = new StringBuilder();

            // Phraseを状態に追加する
            SqlSentence.Append(gateway.SelectPhrase);

            // WithUpdLock
            if (withUpdlock == true)
                SqlSentence.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));

            //Orderby 
            SqlSentence.Append(" ORDER BY HnId ASC, HnNumber ASC");
            
            // WithUpdLock
            if (withUpdlock == true)
                SqlSentence.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));

            // At this point the statement is the SelectPhrase, then the optional SQL Server hint
            // ahead of ORDER BY, then the ordering, then the optional PostgreSQL hint at the end.
            // With withUpdlock false, neither hint is added. The using block disposes the reader
            // after the last row is mapped.
            using (IDataReader reader = gateway.ExecuteReader(SqlSentence))
            {
                while (reader.Read())
                {
                    // Each Read advances one row, and CreateFromReader maps it by ordinal; an
                    // empty table gives an empty list, not null.
                    beList.Add(CreateFromReader(reader));
                }
            }

            return beList;
        }

        #region 追加処理
        /// <summary>
        /// ほのぼのNEXT受入設定テーブルにビジネスエンティティのコレクションを挿入します
        /// </summary>
        /// <param name="insertHrmList">ほのぼのNEXT受入設定テーブルの挿入したいコレクション</param>
        /// <param name="insertedCount">挿入件数</param>
        /// <returns>新たに付与された識別子: HnReceiveMatching</returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEHnReceiveMatching> BatchInsert(List<BEHnReceiveMatching> insertHrmList, out int insertedCount)
        {
            // A null or empty list skips both the ID generator and the batch command.
            if (insertHrmList == null || insertHrmList.Count == 0)
            {
                insertedCount = 0;
                // A new empty list is returned here instead of the argument, so a null input
                // yields an empty list rather than null.
                return new List<BEHnReceiveMatching>();
            }

            // BatchInsertCore returns the count reported by the batch command, which becomes
            // insertedCount.
            insertedCount = this.BatchInsertCore(insertHrmList);

            // The caller gets back the same list instance it passed in.
            return insertHrmList;
        }

        /// <summary>
        ///  ほのぼのNEXT受入設定テーブルにビジネスエンティティのコレクションを挿入します
        /// </summary>
        /// <param name="insertHrmList">ほのぼのNEXT受入設定テーブルの挿入したいコレクション</param>
        /// <returns>挿入件数</returns>
        private int BatchInsertCore(List<BEHnReceiveMatching> insertHrmList)
        {
            // INSERT用のビジネスエンティティ各プロパティと、DBの項目とのマッピングリストを作成。
            List<BatchCommandData<BEHnReceiveMatching>> mapList = CreateInsertBatchCommandDataList();

            // 新規設定分の個数を取得（Idは、事前に値がセットされていた場合、採番しないため）
            int countNew = insertHrmList.Count(hrm => hrm.Id == 0);
            // 設定した科目IDを新規ID＋１で設定する
            int NewId = new DAIdGenerator().New("HnReceiveMatching", countNew);

            // バッチコマンドの実行。
            BatchInsertCommand<BEHnReceiveMatching> command = new BatchInsertCommand<BEHnReceiveMatching>("HnReceiveMatching", 10, mapList, null, NewId);
            // Entities whose Id is 0 are counted as new; for example, five entities of which two
            // already carry an Id give countNew = 3. DAIdGenerator is called with that count, and
            // its result NewId goes to BatchInsertCommand together with the mapping list. The
            // table name matches the one given to DAIdGenerator, and the command's result is
            // returned as the inserted count.
            return command.Execute(insertHrmList);
        }

        /// <summary>
        /// INSERT用のビジネスエンティティ各プロパティと、DBの項目とのマッピングリストを作成します
        /// </summary>
        /// <returns>INSERT用のビジネスエンティティ各プロパティと、DBの項目とのマッピングリスト</returns>
        private static List<BatchCommandData<BEHnReceiveMatching>> CreateInsertBatchCommandDataList()
        {
            // Id is included because inserts write it. HnName is given a size of 20, and the
            // nullable IDs and UpdateTime go through the same ToDB conversions as the single-row
            // Insert, so both insert paths store values the same way.
            return new List<BatchCommandData<BEHnReceiveMatching>>
            {
                new BatchCommandData<BEHnReceiveMatching>("Id", DbType.Int32, null, hnReceiveMatching => hnReceiveMatching.Id),
                new BatchCommandData<BEHnReceiveMatching>("HnId", DbType.Int32, null, HnReceiveMatching => HnReceiveMatching.HnId),
                new BatchCommandData<BEHnReceiveMatching>("HnNumber", DbType.Int16, null, hnReceiveMatching => hnReceiveMatching.HnNumber),
                new BatchCommandData<BEHnReceiveMatching>("HnName", DbType.String, 20, hnReceiveMatching => hnReceiveMatching.HnName),
                new BatchCommandData<BEHnReceiveMatching>("DrKmkId", DbType.Int32, null, hnReceiveMatching => TableGateway.ToDBInt(hnReceiveMatching.DrKmkId)),
                new BatchCommandData<BEHnReceiveMatching>("DrHojoId", DbType.Int32, null, hnReceiveMatching => TableGateway.ToDBInt(hnReceiveMatching.DrHojoId)),
                new BatchCommandData<BEHnReceiveMatching>("DrShoId", DbType.Int32, null, hnReceiveMatching => TableGateway.ToDBInt(hnReceiveMatching.DrShoId)),
                new BatchCommandData<BEHnReceiveMatching>("DrTaxClassId", DbType.Int32, null, hnReceiveMatching => TableGateway.ToDBInt(hnReceiveMatching.DrTaxClassId)),
                new BatchCommandData<BEHnReceiveMatching>("CrKmkId", DbType.Int32, null, hnReceiveMatching => TableGateway.ToDBInt(hnReceiveMatching.CrKmkId)),
                new BatchCommandData<BEHnReceiveMatching>("CrHojoId", DbType.Int32, null, hnReceiveMatching => TableGateway.ToDBInt(hnReceiveMatching.CrHojoId)),
                new BatchCommandData<BEHnReceiveMatching>("CrShoId", DbType.Int32, null, hnReceiveMatching => TableGateway.ToDBInt(hnReceiveMatching.CrShoId)),
                new BatchCommandData<BEHnReceiveMatching>("CrTaxClassId", DbType.Int32, null, hnReceiveMatching => TableGateway.ToDBInt(hnReceiveMatching.CrTaxClassId)),
                new BatchCommandData<BEHnReceiveMatching>("UpdateTime", DbType.DateTime, null, hnReceiveMatching => TableGateway.ToDBDateTime(hnReceiveMatching.UpdateTime))
            };
        }
        #endregion

        #region 更新処理
        /// <summary>
        /// ほのぼのNEXT受入設定テーブルにビジネスエンティティのコレクションを更新します
        /// </summary>
        /// <param name="modifyList">ほのぼのNEXT受入設定テーブルの更新したいコレクション</param>
        /// <param name="updatedCount">変更件数</param>
        /// <returns>ビジネスエンティティ</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEHnReceiveMatching> BatchUpdate(List<BEHnReceiveMatching> modifyList, out int updatedCount)
        {
            // A null or empty list returns before any command is built.
            if (modifyList == null || modifyList.Count == 0)
            {
                updatedCount = 0;
                // A new empty list is returned instead of the argument, so a null input never
                // comes back as null.
                return new List<BEHnReceiveMatching>();
            }

            // BatchUpdateCore's result is the count of rows the batch command changed.
            updatedCount = this.BatchUpdateCore(modifyList);

            // The same list instance is returned; UpdateTime on these entities is not refreshed
            // here, unlike the single-row Update.
            return modifyList;
        }

        /// <summary>
        /// ほのぼのNEXT受入設定テーブルにビジネスエンティティのコレクションを更新します
        /// </summary>
        /// <param name="modifyList">ほのぼのNEXT受入設定テーブルの更新したいコレクション</param>
        /// <returns>変更件数</returns>
        private int BatchUpdateCore(List<BEHnReceiveMatching> modifyList)
        {
            // UPDATE用のビジネスエンティティ各プロパティと、DBの項目とのマッピングリストを作成。
            List<BatchCommandData<BEHnReceiveMatching>> mapList = CreateUpdateBatchCommandDataList();
            // Id goes in its own list that is passed to BatchUpdateCommand apart from the mapping
            // list, and CreateUpdateBatchCommandDataList leaves Id out of the columns to set.
            List<BatchCommandData<BEHnReceiveMatching>> idList = new List<BatchCommandData<BEHnReceiveMatching>>();
            // ID
            idList.Add(new BatchCommandData<BEHnReceiveMatching>("Id", DbType.Int32, null, hnReceiveMatching => hnReceiveMatching.Id));
            // バッチコマンドの実行。
            BatchUpdateCommand<BEHnReceiveMatching> command = new BatchUpdateCommand<BEHnReceiveMatching>("HnReceiveMatching", 10, mapList, null, idList);
            // Returns the command's count of updated rows.
            return command.Execute(modifyList);
        }


        /// <summary>
        /// UPDATE用のビジネスエンティティ各プロパティと、DBの項目とのマッピングリストを作成します
        /// </summary>
        /// <returns>UPDATE用のビジネスエンティティ各プロパティと、DBの項目とのマッピングリスト</returns>
        private static List<BatchCommandData<BEHnReceiveMatching>> CreateUpdateBatchCommandDataList()
        {
            // Same columns, types and conversions as the insert mapping minus Id; keep the two
            // lists in step when a column is added or changed.
            return new List<BatchCommandData<BEHnReceiveMatching>>
            {
                   new BatchCommandData<BEHnReceiveMatching>("HnId", DbType.Int32, null, HnReceiveMatching => HnReceiveMatching.HnId),
                new BatchCommandData<BEHnReceiveMatching>("HnNumber", DbType.Int16, null, hnReceiveMatching => hnReceiveMatching.HnNumber),
                new BatchCommandData<BEHnReceiveMatching>("HnName", DbType.String, 20, hnReceiveMatching => hnReceiveMatching.HnName),
                new BatchCommandData<BEHnReceiveMatching>("DrKmkId", DbType.Int32, null, hnReceiveMatching => TableGateway.ToDBInt(hnReceiveMatching.DrKmkId)),
                new BatchCommandData<BEHnReceiveMatching>("DrHojoId", DbType.Int32, null, hnReceiveMatching => TableGateway.ToDBInt(hnReceiveMatching.DrHojoId)),
                new BatchCommandData<BEHnReceiveMatching>("DrShoId", DbType.Int32, null, hnReceiveMatching => TableGateway.ToDBInt(hnReceiveMatching.DrShoId)),
                new BatchCommandData<BEHnReceiveMatching>("DrTaxClassId", DbType.Int32, null, hnReceiveMatching => TableGateway.ToDBInt(hnReceiveMatching.DrTaxClassId)),
                new BatchCommandData<BEHnReceiveMatching>("CrKmkId", DbType.Int32, null, hnReceiveMatching => TableGateway.ToDBInt(hnReceiveMatching.CrKmkId)),
                new BatchCommandData<BEHnReceiveMatching>("CrHojoId", DbType.Int32, null, hnReceiveMatching => TableGateway.ToDBInt(hnReceiveMatching.CrHojoId)),
                new BatchCommandData<BEHnReceiveMatching>("CrShoId", DbType.Int32, null, hnReceiveMatching => TableGateway.ToDBInt(hnReceiveMatching.CrShoId)),
                new BatchCommandData<BEHnReceiveMatching>("CrTaxClassId", DbType.Int32, null, hnReceiveMatching => TableGateway.ToDBInt(hnReceiveMatching.CrTaxClassId)),
                new BatchCommandData<BEHnReceiveMatching>("UpdateTime", DbType.DateTime, null, hnReceiveMatching => TableGateway.ToDBDateTime(hnReceiveMatching.UpdateTime))
            };
        }
        #endregion

        #region 補助科目変更
        /// <summary>
        /// 指定した勘定科目に紐づく参照勘定科目設定の行のKmkIdをNULLにします。
        /// </summary>
        /// <param name="kmkIdList">勘定科目IDのリスト</param>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public void ClearRefKmkId(List<int> kmkIdList)
        {
            // A null or empty list returns without touching the database, so no UPDATE with an
            // empty ID set is ever built.
            if (kmkIdList == null || kmkIdList.Count == 0)
            {
                return;
            }

            // 引数渡しで用いる科目IDのリストをブロックに区分けする。
            Queue<List<int>> idBlockQueue = this.SeparateIdBlock(kmkIdList);

            // One Database instance serves every block in the loop.
            Database db = new Database();
            // 区分けした科目IDのブロックの設定行をUPDATEする処理を行う。
            while (idBlockQueue.Count > 0)
            {
                // Blocks leave the queue in the order of the original list, and each holds at most
                // 1000 IDs.
                List<int> kmkIdBlock = idBlockQueue.Dequeue();

                // Two statements are built from the same block, one for the debit columns and one
                // for the credit columns, so an account referenced on either side is cleared.
                WhereQueryBuilder drQuery = this.CreateClearRefKmkIdQuery(DrCrMode.Dr, kmkIdBlock);

                WhereQueryBuilder crQuery = this.CreateClearRefKmkIdQuery(DrCrMode.Cr, kmkIdBlock);

                StringBuilder sentence = new StringBuilder();
                // AppendLine separates the debit statement from the credit one. Both already end
                // in ';', so one ExecuteCommand call runs them together.
                sentence.AppendLine(drQuery.ToString());
                sentence.Append(crQuery.ToString());

                // Enumerable.Union joins both parameter lists into one array. The update-time
                // parameters carry the Dr or Cr prefix, @DrUpdateTime and @CrUpdateTime, so their
                // names do not collide.
                IDbDataParameter[] queryParameters = drQuery.Parameters.Union(crQuery.Parameters).ToArray();
                // One command runs per block, so a list of 2500 IDs issues three commands, each
                // with its own pair of UPDATEs.
                db.ExecuteCommand(sentence.ToString(), queryParameters);
            }
        }

        /// <summary>
        /// 科目IDのリストをブロックに分けています。
        /// </summary>
        /// <param name="idList">IDのリスト</param>
        /// <returns>ブロック毎に区分けされたIDのキュー</returns>
        private Queue<List<int>> SeparateIdBlock(List<int> idList)
        {
            Queue<List<int>> queue = new Queue<List<int>>();

            int count = 0; 
            int startIndex = 0;
            int endIndex = 0;
            // Size of a full block; all blocks except the last hold exactly this many IDs.
            int maxCount = 1000; // 要素数の上限

            // At the time of the check, endIndex equals the index of the current element. When
            // count reaches 1000, GetRange from startIndex therefore covers exactly the 1000
            // elements ending at that element.
            idList.ForEach(kmkId =>
            {
                count++;
                if (count >= maxCount)
                {
                    queue.Enqueue(idList.GetRange(startIndex, maxCount));
                    
                    // Resetting count starts the tally for the next block at the following
                    // element.
                    count = 0;
                    // The next block begins just after the element that closed this one.
                    startIndex = endIndex + 1;
                }

                endIndex++;
            });

            // With 2500 IDs, blocks are cut at elements 999 and 1999, leaving startIndex 2000 and
            // endIndex 2500, so a final block of 500 is queued. With exactly 1000 IDs the
            // difference is 0 and nothing more is added. With 5 IDs, a single block of 5 results.
            if (endIndex - startIndex > 0)
            {
                queue.Enqueue(idList.GetRange(startIndex, endIndex - startIndex));
            }

            // An empty list gives an empty queue, though the public callers return before reaching
            // this method.
            return queue;
        }

        /// <summary>
        /// 貸借区分に応じたクリアRefKmkIdクエリを生成します
        /// </summary>
        /// <param name="drCrMode">貸借区分</param>
        /// <param name="kmkIdList">勘定科目IDのリスト</param>
        /// <returns>ワンタイムのWhereQueryBuilder</returns>
        private WhereQueryBuilder CreateClearRefKmkIdQuery(DrCrMode drCrMode, List<int> kmkIdList)
        {
            // The prefix comes first, so any mode other than Dr or Cr throws before SQL text is
            // built.
            string query = this.ConvertDrCrString(drCrMode);

            // @XxxUpdateTime
            IDbDataParameter param = DatabaseFactory.CreateParameter(string.Format("@{0}UpdateTime", query), DateTime.Now);

            // 先頭部分
            StringBuilder update = new StringBuilder(string.Format("UPDATE {0} SET ", "HnReceiveMatching"));
            // For Dr the text becomes "UPDATE HnReceiveMatching SET DrKmkId = NULL, DrHojoId =
            // NULL, DrTaxClassId = NULL, UpdateTime = @DrUpdateTime"; this statement leaves ShoId
            // on that side untouched.
            update.AppendFormat("{0}KmkId = NULL, {0}HojoId = NULL, {0}TaxClassId = NULL, UpdateTime = {1}", query, param.ParameterName);

            // KmkIdListによる抽出
            WhereQueryBuilder whereQuery = new WhereQueryBuilder();
            // The SET text goes in first, then the update-time parameter, then the collection
            // condition on the prefixed KmkId column built from the block's IDs.
            whereQuery.AppendQuery(update.ToString());
            whereQuery.Parameters.Add(param);
            whereQuery.AppendCollection(string.Format("{0}KmkId", query), kmkIdList);
            // The trailing semicolon lets the other side's statement follow this one in the same
            // command text.
            whereQuery.AppendQuery(";");    // update文の末端文字列

            return whereQuery;
        }

        /// <summary>
        /// 貸借区分の文字列(借方→"Dr"/貸方→"Cr")を返します。
        /// </summary>
        /// <param name="drCrMode">貸借区分</param>
        /// <returns>貸借文字列</returns>
        private string ConvertDrCrString(DrCrMode drCrMode)
        {
            // Maps the enum to the column-name prefix used by every ClearRef query builder; the
            // returned text is spliced directly into column and parameter names.
            switch (drCrMode)
            {
                case DrCrMode.Dr:
                    return "Dr";
                case DrCrMode.Cr:
                    return "Cr";
                default:
                    // Any other value, including an integer cast to DrCrMode, ends in
                    // TormetoArgumentException.
                    throw new TormetoArgumentException("借方・貸方以外の貸借区分が引数に渡されました。");
            }
        }

        /// <summary>
        /// 勘定科目IDがNULLのデータを削除する
        /// </summary>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Required)]
        public void DeleteNotExistKmkIdEntity()
        {
            WhereQueryBuilder sql = new WhereQueryBuilder();

            // Builds a DELETE over the table whose conditions come from the two AppendNull calls
            // on DrKmkId and CrKmkId; no ID blocks are involved because there is no ID list.
            sql.AppendQueryFormat("DELETE FROM {0}", "HnReceiveMatching");
            sql.AppendNull("DrKmkId", true);
            sql.AppendNull("CrKmkId", true);

            // Runs through a fresh Database rather than the gateway, and the returned row count is
            // not used.
            new Database().ExecuteCommand(sql.ToString(), sql.Parameters.ToArray());
        }

        /// <summary>
        /// 指定した補助科目に紐づく参照勘定科目設定の行のHojoIdをNULLにします。
        /// </summary>
        /// <param name="hojoIdList">補助科目IDのリスト</param>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public void ClearRefHojoId_補助科目(List<int> hojoIdList)
        {            
            // A null or empty list returns before any query is built.
            if (hojoIdList == null || hojoIdList.Count == 0)
            {
                return;
            }

            // 引数渡しで用いる補助科目IDのリストをブロックに区分けする。
            Queue<List<int>> idBlockQueue = this.SeparateIdBlock(hojoIdList);

            Database db = new Database();
            // 区分けした補助科目IDのブロックの設定行をUPDATEする処理を行う。
            while (idBlockQueue.Count > 0)
            {
                // Unlike ClearRefKmkId, this pass nulls only the prefixed HojoId column and
                // matches rows by HojoId. The block loop and the pairing of the two statements are
                // the same.
                List<int> HojoIdBlock = idBlockQueue.Dequeue();
                WhereQueryBuilder drQuery = this.CreateClearRefHojoIdQuery_補助科目(DrCrMode.Dr, HojoIdBlock);

                WhereQueryBuilder crQuery = this.CreateClearRefHojoIdQuery_補助科目(DrCrMode.Cr, HojoIdBlock);

                StringBuilder sentence = new StringBuilder();
                sentence.AppendLine(drQuery.ToString());
                sentence.Append(crQuery.ToString());

                // Parameters are merged and run the same way as in ClearRefKmkId, one command per
                // block.
                IDbDataParameter[] queryParameters = drQuery.Parameters.Union(crQuery.Parameters).ToArray();
                db.ExecuteCommand(sentence.ToString(), queryParameters);
            }
        }

        /// <summary>
        /// 貸借区分に応じた補助科目セット用のクリアRefHojoIdクエリを生成します
        /// </summary>
        /// <param name="drCrMode">貸借区分</param>
        /// <param name="hojoIdList">補助科目IDのリスト</param>
        /// <returns>ワンタイムのWhereQueryBuilder</returns>
        private WhereQueryBuilder CreateClearRefHojoIdQuery_補助科目(DrCrMode drCrMode, List<int> hojoIdList)
        {
            string query = this.ConvertDrCrString(drCrMode);

            // @XxxUpdateTime
            IDbDataParameter param = DatabaseFactory.CreateParameter(string.Format("@{0}UpdateTime", query), DateTime.Now);

            // 先頭部分
            StringBuilder update = new StringBuilder(string.Format("UPDATE {0} SET ", "HnReceiveMatching"));
            // For Cr the text becomes "UPDATE HnReceiveMatching SET CrHojoId = NULL, UpdateTime =
            // @CrUpdateTime".
            update.AppendFormat("{0}HojoId = NULL, UpdateTime = {1}", query, param.ParameterName);

            // HojoIdListによる抽出
            WhereQueryBuilder whereQuery = new WhereQueryBuilder();
            whereQuery.AppendQuery(update.ToString());
            whereQuery.Parameters.Add(param);
            // Rows are matched on the HojoId column of the same side that is being cleared.
            whereQuery.AppendCollection(string.Format("{0}HojoId", query), hojoIdList);
            whereQuery.AppendQuery(";");    // update文の末端文字列

            return whereQuery;
        }


        /// <summary>
        /// 指定した補助科目に紐づく参照中科目設定の行のHojoIdをNULLにします。
        /// </summary>
        /// <param name="hojoIdList">補助科目IDのリスト</param>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public void ClearRefHojoId_中科目(List<int> hojoIdList)
        {
            // A null or empty list returns before any query is built.
            if (hojoIdList == null || hojoIdList.Count == 0)
            {
                return;
            }

            // 引数渡しで用いる補助科目IDのリストをブロックに区分けする。
            Queue<List<int>> idBlockQueue = this.SeparateIdBlock(hojoIdList);

            Database db = new Database();
            // 区分けした補助科目IDのブロックの設定行をUPDATEする処理を行う。
            while (idBlockQueue.Count > 0)
            {
                List<int> HojoIdBlock = idBlockQueue.Dequeue();

                // This variant's builder clears both HojoId and ShoId on each side for rows whose
                // HojoId is in the block.
                WhereQueryBuilder drQuery = this.CreateClearRefHojoIdQuery_中科目(DrCrMode.Dr, HojoIdBlock);

                WhereQueryBuilder crQuery = this.CreateClearRefHojoIdQuery_中科目(DrCrMode.Cr, HojoIdBlock);

                StringBuilder sentence = new StringBuilder();
                sentence.AppendLine(drQuery.ToString());
                sentence.Append(crQuery.ToString());

                IDbDataParameter[] queryParameters = drQuery.Parameters.Union(crQuery.Parameters).ToArray();
                // One command per block carries both the debit and the credit UPDATE.
                db.ExecuteCommand(sentence.ToString(), queryParameters);
            }
        }

        /// <summary>
        /// 貸借区分に応じた補助科目ID・中科目IDをクリアするためのクリアRefHojoIdクエリを生成します
        /// </summary>
        /// <param name="drCrMode">貸借区分</param>
        /// <param name="hojoIdList">補助科目IDのリスト</param>
        /// <returns>ワンタイムのWhereQueryBuilder</returns>
        private WhereQueryBuilder CreateClearRefHojoIdQuery_中科目(DrCrMode drCrMode, List<int> hojoIdList)
        {
            string query = this.ConvertDrCrString(drCrMode);

            // @XxxUpdateTime
            IDbDataParameter param = DatabaseFactory.CreateParameter(string.Format("@{0}UpdateTime", query), DateTime.Now);

            // 先頭部分
            StringBuilder update = new StringBuilder(string.Format("UPDATE {0} SET ", "HnReceiveMatching"));
            // For Dr the text becomes "UPDATE HnReceiveMatching SET DrHojoId = NULL,DrShoId =
            // NULL, UpdateTime = @DrUpdateTime"; the match is still on DrHojoId.
            update.AppendFormat("{0}HojoId = NULL,{0}ShoId = NULL, UpdateTime = {1}", query, param.ParameterName);

            // HojoIdListによる抽出
            WhereQueryBuilder whereQuery = new WhereQueryBuilder();
            whereQuery.AppendQuery(update.ToString());
            whereQuery.Parameters.Add(param);
            whereQuery.AppendCollection(string.Format("{0}HojoId", query), hojoIdList);
            whereQuery.AppendQuery(";");    // update文の末端文字列

            return whereQuery;
        }

        /// <summary>
        /// 指定した中科目に紐づく参照勘定科目設定の行のShoIdをNULLにします。
        /// </summary>
        /// <param name="shoIdList">中科目IDのリスト</param>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public void ClearRefShoId(List<int> shoIdList)
        {
            // A null or empty list returns before any query is built.
            if (shoIdList == null || shoIdList.Count == 0)
            {
                return;
            }

            // 引数渡しで用いる中科目IDのリストをブロックに区分けする。
            Queue<List<int>> idBlockQueue = this.SeparateIdBlock(shoIdList);

            Database db = new Database();
            // 区分けした中科目IDのブロックの設定行をUPDATEする処理を行う。
            while (idBlockQueue.Count > 0)
            {
                List<int> idBlock = idBlockQueue.Dequeue();

                // Clears ShoId on the debit and credit sides; Kmk, Hojo and tax-class IDs stay as
                // they are.
                WhereQueryBuilder drQuery = this.CreateClearRefShoIdQuery(DrCrMode.Dr, idBlock);

                WhereQueryBuilder crQuery = this.CreateClearRefShoIdQuery(DrCrMode.Cr, idBlock);

                StringBuilder sentence = new StringBuilder();
                sentence.AppendLine(drQuery.ToString());
                sentence.Append(crQuery.ToString());

                IDbDataParameter[] queryParameters = drQuery.Parameters.Union(crQuery.Parameters).ToArray();
                // As in the other ClearRef methods, one command per block of up to 1000 IDs.
                db.ExecuteCommand(sentence.ToString(), queryParameters);
            }
        }

        /// <summary>
        /// 貸借区分に応じたクリアRefShoIdクエリを生成します
        /// </summary>
        /// <param name="drCrMode">貸借区分</param>
        /// <param name="shoIdList">中科目IDのリスト</param>
        /// <returns>ワンタイムのWhereQueryBuilder</returns>
        private WhereQueryBuilder CreateClearRefShoIdQuery(DrCrMode drCrMode, List<int> shoIdList)
        {
            string query = this.ConvertDrCrString(drCrMode);

            // @XxxUpdateTime
            IDbDataParameter param = DatabaseFactory.CreateParameter(string.Format("@{0}UpdateTime", query), DateTime.Now);

            // 先頭部分
            StringBuilder update = new StringBuilder(string.Format("UPDATE {0} SET ", "HnReceiveMatching"));
            // For Cr the text becomes "UPDATE HnReceiveMatching SET CrShoId = NULL, UpdateTime =
            // @CrUpdateTime".
            update.AppendFormat("{0}ShoId = NULL, UpdateTime = {1}", query, param.ParameterName);

            // ShoIdListによる抽出
            WhereQueryBuilder whereQuery = new WhereQueryBuilder();
            whereQuery.AppendQuery(update.ToString());
            whereQuery.Parameters.Add(param);
            // Rows are matched on the ShoId column of the same side that is being cleared.
            whereQuery.AppendCollection(string.Format("{0}ShoId", query), shoIdList);
            whereQuery.AppendQuery(";");    // update文の末端文字列

            return whereQuery;
        }

        /// <summary>
        /// 指定したマスタ区分とマスタ識別子を参照しているレコードがあるかを返します
        /// </summary>
        /// <param name="entryItemType">マスタ区分</param>
        /// <param name="masterId">マスタ識別子</param>
        /// <returns>参照があるかどうか</returns>
        [MethodException(ExceptionVerbType.Find)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual bool SelectContainMaster(EntryItemType entryItemType, int masterId)
        {
            // ゲートウェイのインスタンスを作成
            HnReceiveMatchingGateway gateway = new HnReceiveMatchingGateway();

            // フレーズを作る
            StringBuilder SqlSentence = new StringBuilder();

            // フレーズからWhere句作る
            WhereQueryBuilder whereBuilder = new WhereQueryBuilder(SqlSentence);

            // SelectCountフレーズを状態に追加する
            SqlSentence.Append(gateway.SelectCountPhrase);

            // Chooses which debit/credit column pair to test. Kmk checks the KmkId columns, Cyu
            // and Joint share the HojoId columns, and Bu checks the ShoId columns. Any other value
            // throws before the query runs.
            switch (entryItemType)
            {
                case EntryItemType.Kmk:
                    // The debit condition goes through whereBuilder.Append, and the credit side is
                    // added as raw text with OR and its own parameter. A row referencing masterId
                    // on either side is therefore counted.
                    whereBuilder.Append("DrKmkId", masterId);
                    whereBuilder.AppendQuery(" OR (CrKmkId = @CrKmkId)");
                    whereBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@CrKmkId", DbType.Int32, masterId));
                    break;
                case EntryItemType.Cyu:
                case EntryItemType.Joint:
                    whereBuilder.Append("DrHojoId", masterId);
                    whereBuilder.AppendQuery(" OR (CrHojoId = @CrHojoId)");
                    whereBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@CrHojoId", DbType.Int32, masterId));
                    break;
                case EntryItemType.Bu:
                    whereBuilder.Append("DrShoId", masterId);
                    whereBuilder.AppendQuery(" OR (CrShoId = @CrShoId)");
                    whereBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@CrShoId", DbType.Int32, masterId));
                    break;
                default:
                    throw new TormetoArgumentException("entryItemType に不正な値が指定されています。");
            }           

            // The count query returns an int, and any count above zero means at least one row
            // references the master.
            return ((int)gateway.ExecuteScalar(SqlSentence, whereBuilder.Parameters) > 0);
            
        }

        /// <summary>
        /// 消費税率について、直接入力(0.08)で入力されている部分を全て8%に変更します。
        /// </summary>
        /// <returns>変更件数</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Update8PercentTaxClass()
        {
            Database db = new Database();

            // UpdateTaxClassQueryCreator supplies the statement text for this table and both
            // tax-class columns, so the debit and credit sides are changed by one command.
            string query = UpdateTaxClassQueryCreator.CreateUpdate8PercentTaxClassQuery(
                "HnReceiveMatching",
                new string[] { "DrTaxClassId", "CrTaxClassId" }, true, string.Empty);

            // Returns the affected-row count reported by ExecuteCommand.
            return db.ExecuteCommand(query);
        }
        #endregion

        #endregion
    }
}
