using System;
using System.Data;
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
    /// DAInventoryEdit の自動生成部分です。
    /// </summary>
    internal partial class DAInventoryEdit : ContextBoundObject
    {
        /// <summary>
        /// DataReaderからフィールド情報の取得を行います。
        /// </summary>
        /// <param name="reader">DataReader</param>
        /// <returns>フィールド情報</returns>
        protected static BEInventoryEdit CreateFromReader(IDataReader reader)
        {
            BEInventoryEdit beInstance = new BEInventoryEdit();
            int index = 0;
            beInstance.Id = reader.GetInt32(index++);
            beInstance.Type = (InventoryEditType)reader.GetInt16(index++);
            beInstance.AutomaticallyCalculates = (reader.GetInt16(index++) != 0);
            beInstance.AcquisitionPrice = reader.GetDecimal(index++);
            beInstance.MgrId = TableGateway.FromDBInt(reader, index++);
            beInstance.MgrGroupId = TableGateway.FromDBInt(reader, index++);
            beInstance.BuId = TableGateway.FromDBInt(reader, index++);
            beInstance.BuGroupId = TableGateway.FromDBInt(reader, index++);
            beInstance.InsertPositionKmkId = TableGateway.FromDBInt(reader, index++);
            beInstance.InsertPositionHojoId = TableGateway.FromDBInt(reader, index++);
            beInstance.UpdateTime = TableGateway.FromDBDateTime(reader, index++);
            beInstance.IsEnhancementTarget = (EnhancementTargetMode)reader.GetInt16(index++);
            beInstance.TotalFloorSpace = reader.GetDecimal(index++);
            beInstance.OwnResources = reader.GetDecimal(index++);
            beInstance.UseRepairCosts = (reader.GetInt16(index++) != 0);
            beInstance.RepairCosts = reader.GetDecimal(index++);
            beInstance.NotApplyException = (reader.GetInt16(index++) != 0);
            return beInstance;
        }

        /// <summary>
        /// 各フィールドの値に応じた抽出条件文を構築します。
        /// </summary>
        /// <param name="whereQuery">抽出条件文組み立て器</param>
        /// <param name="beCondition">検索条件</param>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEInventoryEditCondition beCondition)
        {
            if (beCondition == null)
            {
                return;
            }
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.TypeOperator, "Type", beCondition.Type, beCondition.TypeCollection);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.MgrIdOperator, "MgrId", beCondition.MgrId, beCondition.MgrIdCollection, 0);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.MgrGroupIdOperator, "MgrGroupId", beCondition.MgrGroupId, beCondition.MgrGroupIdCollection, 0);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.BuIdOperator, "BuId", beCondition.BuId, beCondition.BuIdCollection, 0);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.BuGroupIdOperator, "BuGroupId", beCondition.BuGroupId, beCondition.BuGroupIdCollection, 0);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.InsertPositionKmkIdOperator, "InsertPositionKmkId", beCondition.InsertPositionKmkId, beCondition.InsertPositionKmkIdCollection, 0);
            WhereQueryBuilderHelper.Append(whereQuery, beCondition.InsertPositionHojoIdOperator, "InsertPositionHojoId", beCondition.InsertPositionHojoId, beCondition.InsertPositionHojoIdCollection, 0);
        }

        /// <summary>
        /// 財産目録詳細内容を取得します。
        /// </summary>
        /// <param name="beCondition">検索条件となる情報を含むオブジェクト。id == nullはキーの指定無し。</param>
        /// <param name="withUpdlock">UPDLOCKを付加するかどうか</param>
        /// <returns>取得したデータ情報</returns>
        [MethodException(ExceptionVerbType.Execute)]  //例外ラップ属性
        [TransactionSupport(TransactionMode.Required)]  //トランザクション属性
        public virtual List<BEInventoryEdit> Select(BEInventoryEditCondition beCondition, bool withUpdlock)
        {
            List<BEInventoryEdit> beList = new List<BEInventoryEdit>();

            var gateway = new InventoryEditGateway();
            var query = new StringBuilder();
            var whereQuery = new WhereQueryBuilder(query);

            query.Append(gateway.SelectPhrase);
            if (withUpdlock == true)
            {
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }
            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }

            if (withUpdlock == true)
            {
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            using (IDataReader reader = gateway.ExecuteReader(query, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    beList.Add(CreateFromReader(reader));
                }
            }
            return beList;
        }

        /// <summary>
        /// 財産目録詳細内容を取得します。
        /// </summary>
        /// <param name="beCondition">検索条件となる情報を含むオブジェクト。id == nullはキーの指定無し。</param>
        /// <returns>取得したデータ情報</returns>
        [MethodException(ExceptionVerbType.Execute)]  //例外ラップ属性
        [TransactionSupport(TransactionMode.Required)]  //トランザクション属性
        public virtual List<BEInventoryEdit> Select(BEInventoryEditCondition beCondition)
        {
            return this.Select(beCondition, false);
        }

        /// <summary>
        /// 財産目録詳細内容のレコード件数を取得します。
        /// </summary>
        /// <param name="beCondition">検索条件となる情報を含むオブジェクト。id == nullはキーの指定無し。</param>
        /// <returns>対象条件のレコード件数</returns>
        [MethodException(ExceptionVerbType.Execute)]  //例外ラップ属性
        [TransactionSupport(TransactionMode.Required)]  //トランザクション属性
        public virtual int SelectCount(BEInventoryEditCondition beCondition)
        {
            var gateway = new InventoryEditGateway();
            var query = new StringBuilder();
            var whereQuery = new WhereQueryBuilder(query);

            query.Append(gateway.SelectCountPhrase);
            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }

            return (int)gateway.ExecuteScalar(query, whereQuery.Parameters);
        }

        /// <summary>
        /// 財産目録詳細内容を追加します。
        /// </summary>
        /// <param name="beInsert">引数</param>
        /// <returns>登録したデータ</returns>
        [MethodException(ExceptionVerbType.Create)]  //例外ラップ属性
        [TransactionSupport(TransactionMode.Required)]  //トランザクション属性
        public virtual BEInventoryEdit Insert(BEInventoryEdit beInsert)
        {
            var gateway = new InventoryEditGateway();
            var idsGenerator = new DAIdGenerator();  //自動採番用ビジネスロジックインスタンス

            beInsert.Id = idsGenerator.New("InventoryEdit");  //ビジネスロジックを呼び出して、IDを採番する
            beInsert.UpdateTime = DateTime.Now;

            gateway.Insert(beInsert.Id
                          , (short)beInsert.Type
                          , (beInsert.AutomaticallyCalculates ? (short)1 : (short)0)
                          , beInsert.AcquisitionPrice
                          , TableGateway.ToDBInt(beInsert.MgrId)
                          , TableGateway.ToDBInt(beInsert.MgrGroupId)
                          , TableGateway.ToDBInt(beInsert.BuId)
                          , TableGateway.ToDBInt(beInsert.BuGroupId)
                          , TableGateway.ToDBInt(beInsert.InsertPositionKmkId)
                          , TableGateway.ToDBInt(beInsert.InsertPositionHojoId)
                          , TableGateway.ToDBDateTime(beInsert.UpdateTime)
                          , (short)beInsert.IsEnhancementTarget
                          , beInsert.TotalFloorSpace
                          , beInsert.OwnResources
                          , (beInsert.UseRepairCosts ? (short)1 : (short)0)
                          , beInsert.RepairCosts
                          , (beInsert.NotApplyException ? (short)1 : (short)0));
            return beInsert;
        }

        /// <summary>
        /// 財産目録詳細内容を削除します。
        /// </summary>
        /// <param name="beDelete">削除エンティティ。</param>
        /// <returns>削除件数</returns>
        [MethodException(ExceptionVerbType.Delete)]  //例外ラップ属性
        [TransactionSupport(TransactionMode.Required)]  //トランザクション属性
        public virtual int Delete(BEInventoryEdit beDelete)
        {
            return new InventoryEditGateway().Delete(beDelete.Id);  //ゲートウェイをつかってデータベース操作
        }

        /// <summary>
        /// 財産目録詳細内容を削除します。
        /// </summary>
        /// <param name="id">主キー</param>
        /// <returns>削除件数</returns>
        [MethodException(ExceptionVerbType.Delete)]  //例外ラップ属性
        [TransactionSupport(TransactionMode.Required)]  //トランザクション属性
        public virtual int Delete(int id)
        {
            return new InventoryEditGateway().Delete(id);  //ゲートウェイをつかってデータベース操作
        }

        /// <summary>
        /// 財産目録詳細内容を更新します。
        /// </summary>
        /// <param name="beUpdate">更新エンティティ。</param>
        /// <param name="updatedCount">更新件数</param>
        /// <returns>更新したデータ</returns>
        [MethodException(ExceptionVerbType.Modify)]  //例外ラップ属性
        [TransactionSupport(TransactionMode.Required)]  //トランザクション属性
        public virtual BEInventoryEdit Update(BEInventoryEdit beUpdate, out int updatedCount)
        {
            var gateway = new InventoryEditGateway();
            beUpdate.UpdateTime = DateTime.Now;

            updatedCount = gateway.Update(beUpdate.Id
                                         , (short)beUpdate.Type
                                         , (beUpdate.AutomaticallyCalculates ? (short)1 : (short)0)
                                         , beUpdate.AcquisitionPrice
                                         , TableGateway.ToDBInt(beUpdate.MgrId)
                                         , TableGateway.ToDBInt(beUpdate.MgrGroupId)
                                         , TableGateway.ToDBInt(beUpdate.BuId)
                                         , TableGateway.ToDBInt(beUpdate.BuGroupId)
                                         , TableGateway.ToDBInt(beUpdate.InsertPositionKmkId)
                                         , TableGateway.ToDBInt(beUpdate.InsertPositionHojoId)
                                         , TableGateway.ToDBDateTime(beUpdate.UpdateTime)
                                         , (short)beUpdate.IsEnhancementTarget
                                         , beUpdate.TotalFloorSpace
                                         , beUpdate.OwnResources
                                         , (beUpdate.UseRepairCosts ? (short)1 : (short)0)
                                         , beUpdate.RepairCosts
                                         , (beUpdate.NotApplyException ? (short)1 : (short)0));  //ゲートウェイのメソッドを呼び出す
            return beUpdate;
        }
    }
}
