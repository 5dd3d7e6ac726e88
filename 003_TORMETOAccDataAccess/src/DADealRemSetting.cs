/*
 * Reads and writes deal remark setting records through a DealRemSettingGateway, which each data
 * method creates for itself, so no state is shared between calls. Reads build a query from the
 * gateway's select phrase, run it through a data reader and turn each row into a BEDealRemSetting
 * by column position in CreateFromReader. Inserts and updates first stamp UpdateTime with the
 * local clock, then pass the fields positionally through TableGateway's ToDB helpers. The
 * parameterless Select delegates to Select(false), and every public method carries a Required
 * transaction attribute.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

using TORMETO.BaseFramework;
using TORMETO.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 勘定奉行Ｖ勘定：[ストアド呼出し]取引登録入力：摘要設定
    ///                基本/帳票集計/ダッシュボードで使用
    /// </summary>
    [ExceptionContext(DADealRemSetting.Info, DADealRemSetting.ErrCode, ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    class DADealRemSetting : ContextBoundObject
    {
        // エラー情報
        internal const string Info = "取引仕訳摘要設定";
        /// <summary>
        /// Paired with Info in the ExceptionContext attribute on the class.
        /// </summary>
        internal const string ErrCode = "DADRS";

        /// <summary>
        /// 全件削除
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int DeleteAll()
        {
            DealRemSettingGateway dealRemSettingGateway = new DealRemSettingGateway();
            // Returns whatever row count the gateway reports for removing every record.
            return dealRemSettingGateway.DeleteAll();
        }

        /// <summary>
        /// Reads columns by ordinal, not by name, so the gateway's select phrase must yield them in
        /// this order: Id, Priority, ItemType, DealItemSettingNumber, Text, UpdateTime. The first
        /// two use direct typed getters, while the last three go through TableGateway conversion
        /// helpers.
        /// </summary>
        protected static BEDealRemSetting CreateFromReader(IDataReader reader)
        {
            BEDealRemSetting item = new BEDealRemSetting();

            // The index is post-incremented on each read, so Id reads column 0 and UpdateTime
            // reads column 5. Adding a column in the middle means every later read shifts by one.
            int fieldIndex = 0;

            // Id
            item.Id = reader.GetInt32(fieldIndex++);

            // Priority
            item.Priority = reader.GetInt32(fieldIndex++);

            // ItemType
            item.ItemType = (DealRemItemType)reader.GetInt16(fieldIndex++);

            // DealItemSettingNumber
            item.DealItemSettingNumber = TableGateway.FromDBInt(reader, fieldIndex++);

            // Text
            item.Text = TableGateway.FromDBString(reader, fieldIndex++);

            // UpdateTime
            item.UpdateTime = TableGateway.FromDBDateTime(reader, fieldIndex++);

            return item;
        }

        /// <summary>
        /// 選択(全件)
        /// </summary>
        /// <param name="withUpdlock">ロックヒント設定フラグ</param>
        /// <returns>該当データリスト</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEDealRemSetting> Select(bool withUpdlock)
        {
            // 結果用リスト
            List<BEDealRemSetting> items = new List<BEDealRemSetting>();

            // ゲートウェイを生成
            DealRemSettingGateway dealRemSettingGateway = new DealRemSettingGateway();

            // 抽出用クエリー
            StringBuilder sml = new StringBuilder();

            // 抽出用検索条件
            WhereQueryBuilder wqb = new WhereQueryBuilder(sml);

            // フレーズと検索条件を取得
            sml.Append(dealRemSettingGateway.SelectPhrase);

            // The lock hint text is appended after the whole select phrase with a leading space,
            // so it must be valid in that trailing position.
            if (withUpdlock)
            {
                // ロック句を追加する
                sml.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }
            if (withUpdlock)
            {
                // ロック句を追加する
                sml.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            // Readerで読み込む
            using (IDataReader reader = dealRemSettingGateway.ExecuteReader(sml, wqb.Parameters))
            {
                // Each row yields one new entity. An empty result leaves the list empty rather
                // than null.
                while (reader.Read())
                {
                    items.Add(CreateFromReader(reader));
                }

                // 自動クローズ
            }

            // The reader has already been disposed by the using block, so the returned list holds
            // only materialized entities.
            return items;
        }

        /// <summary>
        /// Overload that reads all records without adding a lock hint.
        /// </summary>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEDealRemSetting> Select()
        {
            // Same as calling Select(false).
            return this.Select(false);
        }

        /// <summary>
        /// データ件数の取得
        /// </summary>
        /// <returns>データ件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int SelectCount()
        {
            // ゲートウェイを生成
            DealRemSettingGateway dealRemSettingGateway = new DealRemSettingGateway();

            // 抽出用クエリー
            StringBuilder sml = new StringBuilder();

            // 抽出用検索条件
            WhereQueryBuilder wqb = new WhereQueryBuilder(sml);

            // フレーズと検索条件を取得
            sml.Append(dealRemSettingGateway.SelectCountPhrase);

            // 件数を取得して返す
            return (int)dealRemSettingGateway.ExecuteScalar(sml, wqb.Parameters);
        }

        /// <summary>
        /// 登録
        /// </summary>
        /// <param name="beInsert">挿入するBEオブジェクト</param>
        /// <returns>挿入した<see cref="BEDealRemSetting"/></returns>
        [MethodExceptionAttribute(ExceptionVerbType.Modify)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEDealRemSetting Insert(BEDealRemSetting beInsert)
        {
            // ゲートウェイを生成
            DealRemSettingGateway dealRemSettingGateway = new DealRemSettingGateway();

            // 更新日を変更
            beInsert.UpdateTime = DateTime.Now;

            // Arguments are positional and must follow the gateway's parameter order. ItemType is
            // cast to short to match the GetInt16 read in CreateFromReader.
            dealRemSettingGateway.Insert(
                beInsert.Id,
                beInsert.Priority,
                (short)beInsert.ItemType,
                TableGateway.ToDBInt(beInsert.DealItemSettingNumber),
                TableGateway.ToDBString(beInsert.Text),
                TableGateway.ToDBDateTime(beInsert.UpdateTime));

            // Returns the same instance passed in, so the caller's object now carries the
            // UpdateTime that was written.
            return beInsert;
        }

        /// <summary>
        /// 削除(ID指定)
        /// </summary>
        /// <param name="beDelete">削除対象のBEオブジェクト</param>
        /// <returns>削除件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(BEDealRemSetting beDelete)
        {
            // ゲートウェイを生成
            DealRemSettingGateway dealRemSettingGateway = new DealRemSettingGateway();

            // Only Id is used to select the row, and the other fields of beDelete are ignored.
            return dealRemSettingGateway.Delete(beDelete.Id);
        }
        /// <summary>
        /// 削除(ID指定)
        /// </summary>
        /// <param name="id">削除対象のID</param>
        /// <returns>削除件数</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual int Delete(int id)
        {
            // ゲートウェイを生成
            DealRemSettingGateway dealRemSettingGateway = new DealRemSettingGateway();

            // Returns the gateway's count, which is 0 when no record has this id.
            return dealRemSettingGateway.Delete(id);
        }

        /// <summary>
        /// 更新(ID指定)
        /// </summary>
        /// <param name="beUpdate">更新対象のBEオブジェクト</param>
        /// <param name="updatedCount">更新件数</param>
        /// <returns><see cref="BEDealRemSetting"/></returns>
        [MethodExceptionAttribute(ExceptionVerbType.Lock)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual BEDealRemSetting Update(BEDealRemSetting beUpdate, out int updatedCount)
        {
            // ゲートウェイを生成
            DealRemSettingGateway dealRemSettingGateway = new DealRemSettingGateway();

            // 更新日を変更
            beUpdate.UpdateTime = DateTime.Now;

            // 更新して、更新件数を取得する
            updatedCount = dealRemSettingGateway.Update(
                beUpdate.Id,
                beUpdate.Priority,
                (short)beUpdate.ItemType,
                TableGateway.ToDBInt(beUpdate.DealItemSettingNumber),
                TableGateway.ToDBString(beUpdate.Text),
                TableGateway.ToDBDateTime(beUpdate.UpdateTime));

            // The entity comes back with its new UpdateTime even when updatedCount is 0, so
            // callers must check the count to know whether a row changed.
            return beUpdate;
        }
    }
}
