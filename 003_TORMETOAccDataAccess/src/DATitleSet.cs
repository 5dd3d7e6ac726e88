/*
 * Reads and writes rows of the title set table through TitleSetGateway, mapping them to and from
 * BETitleSet. Select builds its SQL from the gateway's select phrase, optional lock hints, the Id
 * and BookType conditions and an ORDER BY, and CreateFromReader turns each row back into an entity
 * in the same column order. Insert and Update stamp UpdateTime with the local clock before passing
 * every field to the gateway, and Insert first draws a new Id when none is set. DeleteAll and the
 * Delete that takes an entity pass straight through to the gateway.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework.diagnostics;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 帳票タイトルセットテーブルのDataAccessLayerです。
    /// ※基本的にこのDALは、帳票種別毎のタイトルパターン作成で使用します。
    /// ※現在は貸借対照表の同時印刷タブのボタンの挙動にのみ使用しています。
    /// </summary>
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    [ExceptionContext(Info, ErrCode, ServerLayerType.DataAccess)]
    class DATitleSet : ContextBoundObject
    {
        #region エラー処理
        /// <summary>
        /// These are const because the ExceptionContext attribute on the class uses them as
        /// arguments, and attribute arguments must be compile-time constants.
        /// </summary>
        internal const string Info = "帳票タイトルセット";
        internal const string ErrCode = "DATIS";
        #endregion

        #region データベースI/O
        [TransactionSupport(TransactionMode.Required)]
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        public virtual BETitleSet Insert(BETitleSet beInsert)
        {
            // An Id of 0 means unassigned: a new Id is drawn from DAIdGenerator under the TitleSet
            // key, and any non-zero Id is inserted as given. The passed entity is changed in place
            // with that Id and the new UpdateTime and then returned, so the caller sees both
            // values.
            TitleSetGateway gw = new TitleSetGateway();
            // 中間テーブルのIDを値を取得
            if (beInsert.Id == 0)
            {
                beInsert.Id = new DAIdGenerator().New("TitleSet");
            }

            //更新日時を現在日時に更新する。
            beInsert.UpdateTime = System.DateTime.Now;

            // The title texts go through TableGateway.ToDBString and UpdateTime through
            // ToDBDateTime, the counterparts of the FromDB readers in CreateFromReader. The
            // argument order must match the gateway's Insert signature.
            gw.Insert(beInsert.Id, (short)beInsert.BookType, beInsert.Name, TableGateway.ToDBString(beInsert.CoverTitle),
                TableGateway.ToDBString(beInsert.BSTitle), TableGateway.ToDBString(beInsert.PLTitle), TableGateway.ToDBString(beInsert.CRTitle),
                TableGateway.ToDBString(beInsert.SGTitle), TableGateway.ToDBString(beInsert.SETitle), TableGateway.ToDBString(beInsert.NTTitle), TableGateway.ToDBString(beInsert.CFTitle),
                TableGateway.ToDBDateTime(beInsert.UpdateTime));

            return beInsert;
        }


        /// <summary>
        /// 結果の全削除を行います
        /// </summary>
        /// <param name="exceptTrialBrance">試算表を除外する場合はtrue</param>
        /// <returns>処理概要</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int DeleteAll( bool exceptTrialBrance)
        {
            // Returns the gateway's count unchanged; the gateway decides which rows the flag
            // excludes.
            TitleSetGateway gw = new TitleSetGateway();
            return gw.DeleteAll(exceptTrialBrance);
        }

        /// <summary>
        /// 削除処理（BETitleSetに含まれるIdで削除します）
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(int id)
        {
            throw new NotImplementedException("使っていません。");
        }

        /// <summary>
        /// 抽出件数を取得します。
        /// </summary>
        /// <param name="beCondition">抽出条件</param>
        /// <returns>抽出件数</returns>
        [TransactionSupport(TransactionMode.Required)]
        [MethodExceptionAttribute(ExceptionVerbType.Get)]
        public virtual int SelectCount(BETitleSetCondition beCondition)
        {
            throw new NotImplementedException("使っていません。");
        }
        #endregion

        #region データリーダーとメンバのマッピング
        /// <summary>
        /// データリーダーからDTOにマップします。
        /// ※DataReaderから読み取るカラムの順番は、TableGatewayの
        /// 　SelectPhraseプロパティに定義されているカラムの順番と
        /// 　同一の必要があります
        /// </summary>
        /// <param name="reader">データを読み取るリーダー</param>
        /// <returns>マッピング済のBE</returns>
        protected static BETitleSet CreateFromReader(IDataReader reader)
        {
            // The twelve reads must stay aligned with the gateway's SelectPhrase and with the
            // field order used by Insert and Update. Id and BookType are read with typed getters,
            // and BookType is read as Int16 before the enum cast.
            BETitleSet beItem = new BETitleSet();

            //カラムの順番は、テーブルGateway.csのデフォルトのSQLの結果順と一緒にします。

            int index = 0;
            beItem.Id = reader.GetInt32(index++);
            beItem.BookType = (BookType)reader.GetInt16(index++);
            beItem.Name = TableGateway.FromDBString(reader, index++);
            beItem.CoverTitle = TableGateway.FromDBString(reader, index++);
            beItem.BSTitle = TableGateway.FromDBString(reader, index++);
            beItem.PLTitle = TableGateway.FromDBString(reader, index++);
            beItem.CRTitle = TableGateway.FromDBString(reader, index++);
            beItem.SGTitle = TableGateway.FromDBString(reader, index++);
            beItem.SETitle = TableGateway.FromDBString(reader, index++);
            beItem.NTTitle = TableGateway.FromDBString(reader, index++);
            beItem.CFTitle = TableGateway.FromDBString(reader, index++);
            beItem.UpdateTime = TableGateway.FromDBDateTime(reader, index++);

            return beItem;
        }
        #endregion

        #region 抽出条件を文字列に変換するメソッド
        /// <summary>
        /// Where句を作成し、WhereQueryに指定した文字列を付け加えます。
        /// </summary>
        /// <param name="whereQuery">文字列の連結に使用するクエリ</param>
        /// <param name="beCondition">抽出条件を定義したBEオブジェクト</param>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BETitleSetCondition beCondition)
        {
            // Adds an Id condition and a BookType condition, each using the operator, single value
            // and collection carried by the condition. WhereQueryBuilderHelper decides whether an
            // operator uses the single value or the collection.
            if (beCondition == null)
            {
                return;
            }

            // 帳票ID
            WhereQueryBuilderHelper.Append<Int32>(whereQuery, beCondition.IdOperator,
                "Id", beCondition.Id, beCondition.IdCollection);

            // 帳票種別
            WhereQueryBuilderHelper.Append<BookType>(whereQuery, beCondition.BookTypeOperator,
                "BookType", beCondition.BookType, beCondition.BookTypeCollection);

        }
        #endregion

        #region データベースアクセスメソッド（Getting）
        /// <summary>
        /// 帳票タイトルセットテーブルからデータを取得します。
        /// </summary>
        /// <param name="beCondition">抽出条件を含むBE</param>
        /// <param name="withUpdlock">かかっているロックを無視する場合はtrueを設定する</param>
        /// <returns>抽出結果</returns>
        [TransactionSupport(TransactionMode.Required)]
        [MethodExceptionAttribute(ExceptionVerbType.Get)]
        public virtual List<BETitleSet> Select(BETitleSetCondition beCondition, bool withUpdlock)
        {
            // Builds the query in a fixed order: select phrase, SQL Server lock hint, WHERE
            // conditions, ORDER BY, and then the PostgreSQL lock hint, because each dialect
            // expects its hint in a different place. When withUpdlock is true both helpers are
            // called and their text is appended.
            List<BETitleSet> resultCollection = new List<BETitleSet>();

            //DBアクセス用クラス
            TitleSetGateway gw = new TitleSetGateway();

            //SQL用の文字列バッファ
            StringBuilder sbBuffer = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(sbBuffer);

            sbBuffer.Append(gw.SelectPhrase);
            //with updlockを付ける場合は、Selectの直後に記述します。
            //（MSDN、http://support.microsoft.com/kb/186943/JA/参照）
            if (withUpdlock)
            {
                sbBuffer.AppendFormat(" {0}"
                    , DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            //検索条件設定
            if (beCondition != null)
                AppendWherePhrase(whereQuery, beCondition);

            //ソート順
            List<string> sortOrder = new List<string>();
            // A null condition defaults to ordering by Id ascending. Only OrderByType.Id is
            // handled, so any other value leaves sortOrder empty and the query gets no ORDER BY.
            BETitleSetCondition.OrderByType sortType = (beCondition != null) ? beCondition.OrderBy : BETitleSetCondition.OrderByType.Id;
            switch (sortType)
            {
                case BETitleSetCondition.OrderByType.Id:
                    sortOrder.AddRange(new string[] { "Id" });
                    break;
            }

            if (sortOrder.Count > 0)
            {
                // OrderByDirection true means ascending, and it is applied to every sort column
                // through GetOrderbyColumn.
                bool asc = (beCondition != null) ? beCondition.OrderByDirection : true;

                StringBuilder orderBySql = new StringBuilder();
                orderBySql.Append(" ORDER BY ");

                orderBySql.Append(string.Join(", ", sortOrder.ConvertAll(s => DatabaseFactory.GetOrderbyColumn(s, asc)).ToArray()));
                sbBuffer.Append(orderBySql.ToString());
            }
            //Oracle8は、SelectはSELECT * FROM t_table FOR UPDATEのように、末尾に句を付加するため、ここに記述します。
            if (withUpdlock)
            {
                sbBuffer.AppendFormat(" {0}"
                    , DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }
            //レコードリーダー
            using (IDataReader reader = gw.ExecuteReader(sbBuffer, whereQuery.Parameters))
            { 
                while (reader.Read())
                {
                    resultCollection.Add(CreateFromReader(reader));
                }
            }
            return resultCollection;
        }

        /// <summary>
        /// 帳票タイトルセットテーブルからデータを取得します。
        /// </summary>
        /// <param name="beCondition">抽出条件を含むBE</param>
        /// <returns>抽出結果</returns>
        [TransactionSupport(TransactionMode.Required)]
        [MethodExceptionAttribute(ExceptionVerbType.Get)]
        public virtual List<BETitleSet> Select(BETitleSetCondition beCondition)
        {
            // Reads without either lock hint.
            return Select(beCondition, false);
        }
        #endregion
        #region データベースアクセスメソッド（Write系）
        [TransactionSupport(TransactionMode.Required)]
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        public virtual int Delete(BETitleSet beDelete)
        {
            // Deletes by the entity's Id only; the other fields are ignored and the gateway's
            // affected-row count is returned.
            TitleSetGateway Gw = new TitleSetGateway();
            int delRecords = Gw.Delete(beDelete.Id);

            return delRecords;
        }

        [TransactionSupport(TransactionMode.Required)]
        [MethodExceptionAttribute(ExceptionVerbType.Update)]
        public virtual BETitleSet Update(BETitleSet beUpdate, out int updatedCount)
        {
            // UpdateTime is set on the passed entity before the write and stays set whatever count
            // comes back. updatedCount is the gateway's return value, and the same entity object
            // is returned.
            TitleSetGateway gw = new TitleSetGateway();

            //更新日時を現在日時に更新する。
            beUpdate.UpdateTime = System.DateTime.Now;

            updatedCount = gw.Update(beUpdate.Id, (short)beUpdate.BookType, beUpdate.Name, TableGateway.ToDBString(beUpdate.CoverTitle),
                TableGateway.ToDBString(beUpdate.BSTitle), TableGateway.ToDBString(beUpdate.PLTitle), TableGateway.ToDBString(beUpdate.CRTitle),
                TableGateway.ToDBString(beUpdate.SGTitle), TableGateway.ToDBString(beUpdate.SETitle), TableGateway.ToDBString(beUpdate.NTTitle), TableGateway.ToDBString(beUpdate.CFTitle),
                TableGateway.ToDBDateTime(beUpdate.UpdateTime));

            return beUpdate;
        }
        #endregion
    }
}
