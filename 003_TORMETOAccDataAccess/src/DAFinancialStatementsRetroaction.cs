/*
 * Reads and rewrites the table of amounts affected by retroactive financial statements, where each
 * row holds an account ID (KmkId) with a debit amount and a credit amount. BatchUpdate replaces
 * the whole table: it first clears every row through the gateway's parameterless Delete, then
 * inserts the given list, running one prepared INSERT once per entry. Select builds a query from
 * the gateway's select phrase, an optional UPDLOCK hint and an optional KmkId condition, and maps
 * each row by column position through CreateFromReader. Delete(int) removes the rows for one
 * account through the gateway.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
        /// <summary>
        /// 決算書遡及による影響額テーブルに参照するデータ・アクセス・クラスの内部実装を格納したクラスです。
        /// </summary>
        [
         SessionContext(SessionMode.FullAuto),
         ExceptionContext(DAFinancialStatementsRetroaction.Info, DAFinancialStatementsRetroaction.ErrCode, ServerLayerType.DataAccess),
         LoggingContext()
        ]
        class DAFinancialStatementsRetroaction : ContextBoundObject
        {
                //-------------
                // メンバ変数
                //-------------

                #region メンバ変数

                /// <summary>
                /// 上位層に送出する情報メッセージ
                /// </summary>
                internal const string Info = "決算書遡及による影響額";

                /// <summary>
                /// 上位層に送出するエラーコード
                /// </summary>
                internal const string ErrCode = "DAFSR";

                #endregion

                //-------------
                // メソッド
                //-------------

                #region 決算書遡及による影響額テーブルのデータを削除する

                /// <summary>
                /// 決算書遡及による影響額テーブルのデータを削除する
                /// </summary>
                /// <param name="kmkId">科目</param>
                /// <returns>削除した件数</returns>
                [
                 TransactionSupport(TransactionMode.Required),
                 MethodException(ExceptionVerbType.Delete)
                ]
                public virtual int Delete(int kmkId)
                {
                    // Passes the account ID straight to the gateway and returns the gateway's
                    // count unchanged.
                    return new FinancialStatementsRetroactionGateway().Delete(kmkId);
                }

                #endregion

                #region 決算書遡及を一括更新

                /// <summary>
                /// 決算書遡及を一括更新
                /// </summary>
                /// <param name="beRetroactionList">Be</param>
                /// <returns>登録した決算書遡及のリスト</returns>
                [
                TransactionSupport(TransactionMode.Required),
                MethodException(ExceptionVerbType.Update)
                ]
                public virtual List<BEFinancialStatementsRetroaction> BatchUpdate(List<BEFinancialStatementsRetroaction> beRetroactionList)
                {
                    // 決算書遡及データを全削除
                    DeleteAll();

                    // 決算書遡及データ登録
                    var beRetroaction = this.BatchInsert(beRetroactionList);

                    // The order matters: DeleteAll runs before BatchInsert, so the table ends up
                    // holding exactly the entries of beRetroactionList. An empty list leaves the
                    // table empty, and a null list throws from ForEach only after the rows have
                    // been deleted. The value returned is the list object BatchInsert hands back.
                    return beRetroaction;
                }
                #endregion

                #region 決算書遡及の全件削除

                /// <summary>
                /// 決算書遡及の全件削除
                /// </summary>
                /// <returns>削除した件数</returns>
                [
                TransactionSupport(TransactionMode.Required),
                MethodException(ExceptionVerbType.Delete)
                ]
                protected virtual int DeleteAll()
                {
                    // This calls the gateway's parameterless Delete, not this class's Delete()
                    // further below, which throws NotImplementedException; BatchUpdate relies on
                    // this call to clear the table.
                    return new FinancialStatementsRetroactionGateway().Delete();
                }

                #endregion

                #region 一括追加更新

                /// <summary>
                /// 一括追加更新
                /// </summary>
                /// <param name="beRetroactionList"></param>
                [
                 TransactionSupport(TransactionMode.Required),
                 MethodException(ExceptionVerbType.Insert)
                ]
                protected virtual List<BEFinancialStatementsRetroaction> BatchInsert(List<BEFinancialStatementsRetroaction> beRetroactionList)
                {

                    // 決算書遡及による影響額テーブル ゲートウェイ
                    FinancialStatementsRetroactionGateway gateway = new FinancialStatementsRetroactionGateway();

                    // コマンドビルダー
                    InsertCommandBuilder builder = new InsertCommandBuilder(gateway.TableName);

                    // カラム名の列挙
                    builder.Append("KmkId", DbType.Int32);            // 科目ID        
                    // The columns are appended in the order KmkId, DrMoney, CrMoney, and the value
                    // array passed for each entry below must keep this same order so each value
                    // lands in its column.
                    builder.Append("DrMoney", DbType.Currency);       // 借方金額
                    builder.Append("CrMoney", DbType.Currency);       // 貸方金額

                    // One Database instance holds the prepared command for the whole batch, so the
                    // INSERT text and parameters are set once and reused for every entry.
                    Database db = new Database();

                    // COMMAND文字列とパラメータをセットして、INSERTを準備する
                    db.CreatePreparedCommand(builder.ToString(), builder.GetParameterArray());

                    // 追加した件数
                    int insertCount = 0;

                    // Each entry runs the prepared INSERT once with its KmkId, DrMoney and
                    // CrMoney. A list of 3 entries runs the command 3 times, and an empty list
                    // runs it zero times.
                    beRetroactionList.ForEach(beInsert =>
                    {

                        insertCount += db.ExecutePreparedCommand(new object[]{
                        beInsert.KmkId,                 // 科目ID        
                        beInsert.DrMoney,               // 借方金額
                        beInsert.CrMoney                // 貸方金額
                    });
                    });

                    // After the loop, the result of ExecuteBufferingPreparedCommand is added to
                    // insertCount. ClearPreparedCommand is then called so that db no longer holds
                    // the INSERT.
                    insertCount += db.ExecuteBufferingPreparedCommand();
                    db.ClearPreparedCommand();

                    // Returns the caller's list object itself, not rows read back from the table;
                    // insertCount is not passed out.
                    return beRetroactionList;

                }

                #endregion

                #region 汎用メソッド

                /// <summary>
                /// 科目ID表の取得
                /// </summary>
                [
                 TransactionSupport(TransactionMode.Required),
                 MethodException(ExceptionVerbType.Execute)
                ]
                public virtual List<BEFinancialStatementsRetroaction> Select(BEFinancialStatementsRetroactionCondition beCondition, bool withUpdlock)
                {

                    // 戻り値用に科目ID表を作成
                    List<BEFinancialStatementsRetroaction> list = new List<BEFinancialStatementsRetroaction>();

                    // 科目ID表 テーブル ゲートウェイ
                    TORMETO.Acc.DataAccess.FinancialStatementsRetroactionGateway gateway =
                        new FinancialStatementsRetroactionGateway();

                    // whereQuery is built over the same StringBuilder as queryText, so any
                    // condition it adds follows the text already appended. The UPDLOCK hint
                    // therefore has to be appended before AppendWherePhrase runs.
                    StringBuilder queryText = new StringBuilder();
                    WhereQueryBuilder whereQuery = new WhereQueryBuilder(queryText);

                    queryText.Append(gateway.SelectPhrase);

                    #region update lock

                    if (withUpdlock)
                    {
                        // This SQL Server table hint takes update locks on the rows read, so other
                        // updaters are held off until the transaction ends. Select(beCondition)
                        // always passes false.
                        queryText.Append(" WITH (UPDLOCK)");
                    }

                    #endregion

                    // With a null condition no WHERE clause is added and every row of the table is
                    // returned.
                    if (beCondition != null)
                    {
                        AppendWherePhrase(whereQuery, beCondition);
                    }

                    // The using block disposes the reader even if mapping a row throws.
                    using (IDataReader reader = gateway.ExecuteReader(queryText, whereQuery.Parameters))
                    {
                        while (reader.Read())
                        {
                            // 構造体を作成し、リストに追加します。
                            list.Add(CreateFromReader(reader));
                        }
                    }

                    // 戻り値として結果を返します。
                    return list;

                }

                /// <summary>
                /// 科目ID表のデータカウント
                /// </summary>
                [
                 TransactionSupport(TransactionMode.Required),
                 MethodException(ExceptionVerbType.Execute)
                ]
                public virtual int SelectCount(BEFinancialStatementsRetroactionCondition beCondition)
                {
                    throw new NotImplementedException("使っていません。");
                }

                /// <summary>
                /// 新規に科目ID表を登録
                /// </summary>
                [
                TransactionSupport(TransactionMode.Required),
                MethodException(ExceptionVerbType.Insert)
                ]
                public virtual BEFinancialStatementsRetroaction Insert(BEFinancialStatementsRetroaction beInsert)
                {
                    throw new NotImplementedException("使っていません。");
                }

                /// <summary>
                /// 科目ID表を削除する
                /// </summary>
                [
                TransactionSupport(TransactionMode.Required),
                MethodException(ExceptionVerbType.Delete)
                ]
                public virtual int Delete(BEFinancialStatementsRetroaction beDelete)
                {
                    throw new NotImplementedException("使っていません。");
                }

                /// <summary>
                /// 科目ID表を削除する
                /// </summary>
                [
                 TransactionSupport(TransactionMode.Required),
                 MethodException(ExceptionVerbType.Delete)
                ]
                public virtual int Delete()
                {
                    throw new NotImplementedException("使っていません。");
                }

                /// <summary>
                /// 科目ID表のデータアップデート
                /// </summary>
                [
                TransactionSupport(TransactionMode.Required),
                MethodException(ExceptionVerbType.Update)
                ]
                public virtual BEFinancialStatementsRetroaction Update(BEFinancialStatementsRetroaction beUpdate, out Int32 updatedCount)
                {
                    throw new NotImplementedException("使っていません。");
                }

                #endregion

                #region 内部で宣言しているメソッド

                /// <summary>
                /// DataReaderから値を詰めた構造体を作成して返します。
                /// </summary>
                protected static BEFinancialStatementsRetroaction CreateFromReader(IDataReader reader)
                {
                    // 構造体を作成します。
                    BEFinancialStatementsRetroaction instance = new BEFinancialStatementsRetroaction();

                    // Columns are read strictly by position: 0 is KmkId as Int32, and 1 and 2 are
                    // DrMoney and CrMoney as Decimal. The gateway's select phrase must return
                    // these columns first and in this order.
                    int index = 0;

                    // 値を詰めます。
                    instance.KmkId = reader.GetInt32(index++);
                    instance.DrMoney = reader.GetDecimal(index++);
                    instance.CrMoney = reader.GetDecimal(index++);

                    // 構造体を返します。
                    return instance;
                }

                /// <summary>
                /// 指定されたAND条件文字列ビルダと、条件構造体から、条件に指定されたクエリを追加します。
                /// </summary>
                protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEFinancialStatementsRetroactionCondition beCondition)
                {
                    // A null condition adds nothing to the query.
                    if (beCondition == null)
                    {
                        return;
                    }

                    // Passes the operator, the single KmkId value and the KmkIdCollection to the
                    // helper, which adds the clause on the KmkId column.
                    WhereQueryBuilderHelper.Append(whereQuery, beCondition.KmkIdOperator, "KmkId", beCondition.KmkId, beCondition.KmkIdCollection);
                }

                #endregion

                #region 公開メソッド

                /// <summary>
                /// 科目ID表の取得
                /// </summary>
                [
                 TransactionSupport(TransactionMode.Required),
                 MethodException(ExceptionVerbType.Execute)
                ]
                public virtual List<BEFinancialStatementsRetroaction> Select(BEFinancialStatementsRetroactionCondition beCondition)
                {
                    // Plain reads take no update lock.
                    return this.Select(beCondition, false);
                }

                #endregion
        }
}
