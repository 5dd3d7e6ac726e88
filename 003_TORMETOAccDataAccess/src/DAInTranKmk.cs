/*
 * Reads and writes InTranKmk rows made of an Id, a KmkId and an UpdateTime. Single inserts take a
 * fresh Id from DAIdGenerator and stamp UpdateTime with DateTime.Now, and updates restamp it too;
 * times are converted with TableGateway.ToDBDateTime on the way in and FromDBDateTime on the way
 * out. Batch inserts split the list into chunks of 10, reserve ids for each chunk, and run a
 * BatchInsertCommand with the descriptors from CreateEntityList. Select and SelectCount share
 * AppendWherePhrase, and every public method asks for a required transaction.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BusinessComponent;

using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	/// 内部取引消去科目のデータアクセスオブジェクトです。
	/// </summary>
	[
		LoggingContext,
		ExceptionContext("内部取引消去科目", "DAITK", ServerLayerType.DataAccess),
		SessionContext(SessionMode.FullAuto)
	]
	internal class DAInTranKmk : System.ContextBoundObject
	{

		#region 定数

		/// <summary>
		/// Same text as the first ExceptionContext argument above, so keep both in step.
		/// </summary>
		internal const string Info = "内部取引消去科目";

		/// <summary>
		/// Same code as the second ExceptionContext argument above.
		/// </summary>
		internal const string ErrCode = "DAITK";

		#endregion 定数

        #region Delete

		// データを削除する
        [
			MethodException(ExceptionVerbType.Execute),
			TransactionSupport(TransactionMode.Required)
		]
        public virtual int DeleteByKmkId(int kmkId)
        {
            // Delegates the removal by KmkId to the gateway and returns its count.
            return new InTranKmkGateway().DeleteByKmkId(kmkId);
        }

		/// <summary>
		/// Issues a DELETE with no WHERE clause, so every row in the table is removed. The affected
		/// count is not returned.
		/// </summary>
		[
			MethodException(ExceptionVerbType.Execute),
			TransactionSupport(TransactionMode.Required)
		]
		public virtual void DeleteAll()
		{
			StringBuilder phrase = new StringBuilder();
			phrase.Append("DELETE FROM ");
			phrase.Append("InTranKmk");

			new InTranKmkGateway().ExecuteCommand(phrase);
		}

		#endregion

        #region Insert

		[
			MethodException(ExceptionVerbType.Update),
			TransactionSupport(TransactionMode.Required)
		]
		public List<BEInTranKmk> BatchInsert(List<BEInTranKmk> beInTranKmkList)
		{
			// Null or empty input returns a new empty list without asking the generator for ids.
			if (beInTranKmkList == null || beInTranKmkList.Count == 0)
			{
				return new List<BEInTranKmk>();
			}

            // Each list yielded by DATool.SplitParameters with size 10 is inserted separately. The
            // results of BatchInsertCore are ignored, and the input list is returned.
            foreach (List<BEInTranKmk> target in DATool.SplitParameters<BEInTranKmk>(beInTranKmkList, 10))
            {
                BatchInsertCore(target);
            }

            return beInTranKmkList;
        }

        /// <summary>
        /// Unlike Insert, this path does not stamp UpdateTime. The descriptor reads whatever value
        /// is already on each entity.
        /// </summary>
        private List<BEInTranKmk> BatchInsertCore(List<BEInTranKmk> beInTranKmkList)
		{
			List<BatchCommandData<BEInTranKmk>> commandDataList = CreateEntityList();

            // Asks the generator for as many ids as this chunk has rows and hands the returned
            // value to the command as its last argument.
            int id = new DAIdGenerator().New("InTranKmk", beInTranKmkList.Count);

            BatchInsertCommand<BEInTranKmk> command = new BatchInsertCommand<BEInTranKmk>("InTranKmk", beInTranKmkList.Count, commandDataList, null, id);

            command.Execute(beInTranKmkList);

            return beInTranKmkList;
		}

		/// <summary>
		/// Builds a new descriptor list on each call. Its column order is Id, KmkId, UpdateTime.
		/// </summary>
		private static List<BatchCommandData<BEInTranKmk>> CreateEntityList()
		{
			return new List<BatchCommandData<BEInTranKmk>>()
				{
					new BatchCommandData<BEInTranKmk>("Id", DbType.Int32, null, data => data.Id),
					new BatchCommandData<BEInTranKmk>("KmkId", DbType.Int32, null, data => data.KmkId),
					new BatchCommandData<BEInTranKmk>("UpdateTime", DbType.DateTime, null, data => data.UpdateTime),
				};
		}

		#endregion Insert

        #region CreateFromReader

		// IDataReaderの現在のデータから BEInTranKmk を生成する
		protected static BEInTranKmk CreateFromReader(IDataReader reader)
		{
			var entity = new BEInTranKmk();
            int i = 0;

            // Positional reads that must follow the column order of gw.SelectPhrase. UpdateTime
            // goes through FromDBDateTime, the counterpart of the ToDBDateTime used when writing.
            entity.Id = reader.GetInt32(i++);
            entity.KmkId = reader.GetInt32(i++);
            entity.UpdateTime = TableGateway.FromDBDateTime(reader, i++);
			return entity;
		}

        #endregion CreateFromReader

        #region AppendWherePhrase

		// WHERE節を構築する
		protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEInTranKmkCondition beCondition)
		{
			// A null condition adds no filter.
			if (beCondition == null)
			{
				return;
			}

            // Only Id and KmkId can be filtered, and UpdateTime cannot.
            whereQuery.Append<int>(beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
            whereQuery.Append<int>(beCondition.KmkIdOperator, "KmkId", beCondition.KmkId, beCondition.KmkIdCollection);
		}

        #endregion AppendWherePhrase

        #region Select

		// 指定した条件でデータを抽出する
		[
			MethodException(ExceptionVerbType.Select),
			TransactionSupport(TransactionMode.Required)
		]
		public virtual List<BEInTranKmk> Select(BEInTranKmkCondition beCondition, bool withUpdlock)
		{
			// There is no ORDER BY, so row order is left to the database.
			List<BEInTranKmk> list = new List<BEInTranKmk>();

			var gw = new InTranKmkGateway();

			StringBuilder phrase = new StringBuilder();
			WhereQueryBuilder whereQuery = new WhereQueryBuilder(phrase);

			// SELECT文生成
			phrase.Append(gw.SelectPhrase);

			// WITH UPDLOCK
			if (withUpdlock)
			{
				// The SQL Server hint is placed before the WHERE conditions.
				phrase.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
			}

			// WHERE文生成
			if (beCondition != null)
			{
				AppendWherePhrase(whereQuery, beCondition);
			}

			// WITH PGLOCK
			if (withUpdlock)
			{
				// The PostgreSQL hint is placed last, after the WHERE conditions.
				phrase.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
			}

			using (IDataReader reader = gw.ExecuteReader(phrase, whereQuery.Parameters))
			{
				while (reader.Read())
				{
					list.Add(CreateFromReader(reader));
				}
			}

			return list;
		}

		// 指定した条件でデータを抽出する
		[
			MethodException(ExceptionVerbType.Select),
			TransactionSupport(TransactionMode.Required)
		]
		public virtual List<BEInTranKmk> Select(BEInTranKmkCondition beCondition)
		{
			// Convenience overload that never takes a lock.
			return this.Select(beCondition, false);
		}

        #endregion Select

        #region SelectCount
        // 指定した条件から件数を取得する
        [
			MethodException(ExceptionVerbType.Select),
			TransactionSupport(TransactionMode.Required)
		]
		public virtual int SelectCount(BEInTranKmkCondition beCondition)
		{
			var gw = new InTranKmkGateway();

			StringBuilder phrase = new StringBuilder();
			WhereQueryBuilder whereQuery = new WhereQueryBuilder(phrase);

			// SELECT文生成
			phrase.Append(gw.SelectCountPhrase);

			// WHERE文生成
			if (beCondition != null)
			{
				AppendWherePhrase(whereQuery, beCondition);
			}

			// The cast expects the scalar to come back as a boxed int.
			return (int)gw.ExecuteScalar(phrase, whereQuery.Parameters);
		}

        #endregion SelectCount

        #region Insert

        // データを登録する
        [
			MethodException(ExceptionVerbType.Update),
			TransactionSupport(TransactionMode.Required)
		]
		public virtual BEInTranKmk Insert(BEInTranKmk beInsert)
		{
			var gw = new InTranKmkGateway();
            // Any Id the caller set is overwritten with a new generated value. The returned entity
            // carries that Id and the local time stamp.
            beInsert.Id = new DAIdGenerator().New("InTranKmk");
            beInsert.UpdateTime = DateTime.Now;
            gw.Insert(beInsert.Id, beInsert.KmkId, TableGateway.ToDBDateTime(beInsert.UpdateTime));

			return beInsert;
		}

        #endregion Insert

        #region Delete

        // データを削除する
        [
			MethodException(ExceptionVerbType.Execute),
			TransactionSupport(TransactionMode.Required)
		]
		public virtual int Delete(BEInTranKmk beDelete)
		{
			var gw = new InTranKmkGateway();

			// Only the entity's Id decides which row is removed.
			return gw.Delete(beDelete.Id);
		}

		// データを削除する
		[
			MethodException(ExceptionVerbType.Execute),
			TransactionSupport(TransactionMode.Required)
		]
		public virtual int Delete(int id)
		{
			var gw = new InTranKmkGateway();

			return gw.Delete(id);
		}

        #endregion

        #region Update

        // データを更新する
        [
			MethodException(ExceptionVerbType.Execute),
			TransactionSupport(TransactionMode.Required)
		]
		public virtual BEInTranKmk Update(BEInTranKmk beUpdate, out int updatedCount)
		{
			var gw = new InTranKmkGateway();
            // The entity passed in is changed in place, so the caller sees the new UpdateTime even
            // though the same object is returned.
            beUpdate.UpdateTime = DateTime.Now;
            updatedCount = gw.Update(beUpdate.Id, beUpdate.KmkId, TableGateway.ToDBDateTime(beUpdate.UpdateTime));

			return beUpdate;
		}
		#endregion Update

	}
}
