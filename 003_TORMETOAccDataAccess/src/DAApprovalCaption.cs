/*
 * Reads and writes the approval caption record (four caption strings and an update time) through
 * ApprovalCaptionGateway. Select builds its query from the gateway's select phrase, adds lock
 * hints on request, and turns each row into a BEApprovalCaption through CreateFromReader. Insert
 * and Update stamp UpdateTime with the local clock, convert each field with TableGateway's ToDB
 * helpers, and return the entity they were given. Each public method creates its own gateway.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	/// 承認見出しのデータベースアクセスデータコンポーネント
	/// </summary>
	[SessionContextAttribute(SessionMode.FullAuto)]
	[ExceptionContext("承認見出し", "DAAPC", ServerLayerType.DataAccess)]
	[LoggingContext()]
	class DAApprovalCaption : ContextBoundObject
	{
		/// <summary>
		/// These hold the same label and error code as the ExceptionContext attribute above, so a
		/// change to either must be made in both places.
		/// </summary>
		internal const string Info = "承認見出し";
		internal const string ErrCode = "DAAPC";

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DAApprovalCaption()
		{
		}

		#region "To be called internally and shared"

		/// <summary>
		/// BEApprovalCaption生成
		/// </summary>
		/// <param name="reader">シーケンシャルリーダ</param>
		/// <returns>生成したデータオブジェクト</returns>
		protected static BEApprovalCaption CreateFromReader(IDataReader reader)
		{
			BEApprovalCaption beApprovalCaption = new BEApprovalCaption();
			// Columns are read by position: indexes 0 to 3 are Caption1 to Caption4 and index 4 is
			// UpdateTime. The reader's query must return them in that order. The post-increment
			// moves columnIndex one step after each read, so it ends at 5.
			int columnIndex = 0;
            beApprovalCaption.Caption1 = TableGateway.FromDBString(reader, columnIndex++);
            beApprovalCaption.Caption2 = TableGateway.FromDBString(reader, columnIndex++);
            beApprovalCaption.Caption3 = TableGateway.FromDBString(reader, columnIndex++);
            beApprovalCaption.Caption4 = TableGateway.FromDBString(reader, columnIndex++);
            beApprovalCaption.UpdateTime = TableGateway.FromDBDateTime(reader, columnIndex++);

			return beApprovalCaption;
		}

		#endregion

		#region "Public Interface"

		/// <summary>
		/// 承認見出しを取得
		/// </summary>
		/// <param name="withUpdlock">更新ロックを掛けるかどうか</param>
		/// <returns>検索されたデータ</returns>
		[TransactionSupport(TransactionMode.Required)]
		[MethodExceptionAttribute(ExceptionVerbType.Execute)]
		public virtual List<BEApprovalCaption> Select(bool withUpdlock)
		{
            // When the query finds no rows, this list comes back empty rather than null.
            List<BEApprovalCaption> beList = new List<BEApprovalCaption>();

			// データベースアクセス
            ApprovalCaptionGateway table = new ApprovalCaptionGateway();
			StringBuilder queryBuilder = new StringBuilder();
			// No conditions are added through wherequery, so the query reads every row the select
			// phrase covers.
			WhereQueryBuilder wherequery = new WhereQueryBuilder(queryBuilder);
			queryBuilder.Append(table.SelectPhrase);

			// When withUpdlock is true, the SQL Server ForUpdate hint is appended after one space,
			// and the next block appends the PostgreSQL hint the same way. When it is false, the
			// query is only the select phrase.
			if (withUpdlock == true)
			{
				queryBuilder.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
			}
			if (withUpdlock == true)
			{
				queryBuilder.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
			}

			// The using block disposes the reader even if CreateFromReader throws partway through
			// the rows.
			using (IDataReader reader = table.ExecuteReader(queryBuilder, wherequery.Parameters))
			{
				// 結果生成
				while (reader.Read())
				{
					beList.Add(CreateFromReader(reader));
				}
			}
            return beList;
		}

		/// <summary>
		/// 承認見出しを取得
		/// </summary>
		/// <returns>検索されたデータ</returns>
		[TransactionSupport(TransactionMode.Required)]
		[MethodExceptionAttribute(ExceptionVerbType.Execute)]
		public virtual List<BEApprovalCaption> Select()
		{
			return Select(false);
		}

		/// <summary>
		/// レコード件数取得
		/// </summary>
		/// <returns>レコード件数</returns>
		[TransactionSupport(TransactionMode.Required)]
		[MethodExceptionAttribute(ExceptionVerbType.Execute)]
		public virtual int SelectCount()
		{
            ApprovalCaptionGateway table = new ApprovalCaptionGateway();
			StringBuilder queryBuilder = new StringBuilder();
			WhereQueryBuilder wherequery = new WhereQueryBuilder(queryBuilder);
			queryBuilder.Append(table.SelectCountPhrase);

			// ExecuteScalar returns object, and this unboxing cast works only when the provider
			// returns a boxed int.
			return (int)table.ExecuteScalar(queryBuilder, wherequery.Parameters);
		}

		/// <summary>
		/// 承認見出し登録
		/// </summary>
		/// <param name="beInsert">承認見出しビジネスエンティティ</param>
		/// <returns>登録情報</returns>
		[TransactionSupport(TransactionMode.Required)]
		[MethodExceptionAttribute(ExceptionVerbType.Execute)]
		public virtual BEApprovalCaption Insert(BEApprovalCaption beInsert)
		{
            ApprovalCaptionGateway approvalCaptionGateway = new ApprovalCaptionGateway();

            // The passed entity is changed in place. The returned reference is the same object and
            // carries the time that was written.
            beInsert.UpdateTime = System.DateTime.Now;

			approvalCaptionGateway.Insert(
				TableGateway.ToDBString(beInsert.Caption1),
                TableGateway.ToDBString(beInsert.Caption2),
				TableGateway.ToDBString(beInsert.Caption3),
				TableGateway.ToDBString(beInsert.Caption4),
				TableGateway.ToDBDateTime(beInsert.UpdateTime)
				);

			return beInsert;
		}

		/// <summary>
		/// 承認見出し削除
		/// </summary>
		/// <param name="beDelete">承認見出しビジネスエンティティ</param>
		/// <returns>削除された件数</returns>
		[TransactionSupport(TransactionMode.Required)]
		[MethodExceptionAttribute(ExceptionVerbType.Execute)]
		public virtual int Delete(BEApprovalCaption beDelete)
		{
			ApprovalCaptionGateway approvalCaptionGateway = new ApprovalCaptionGateway();

			// 承認見出し削除
            return approvalCaptionGateway.Delete();
		}

		/// <summary>
		/// 承認見出し全削除
		/// </summary>
		/// <returns>削除された件数</returns>
		[TransactionSupport(TransactionMode.Required)]
		[MethodExceptionAttribute(ExceptionVerbType.Execute)]
		public virtual int Delete()
		{
            // Returns the affected row count reported by the gateway's parameterless Delete.
            ApprovalCaptionGateway approvalCaptionGateway = new ApprovalCaptionGateway();

            // 承認見出し削除
            return approvalCaptionGateway.Delete();
		}

		/// <summary>
		/// 承認見出し更新
		/// </summary>
		/// <param name="beUpdate">承認見出しビジネスエンティティ</param>
		/// <param name="updatedCount">更新件数</param>
		/// <returns>更新後の情報</returns>
		[TransactionSupport(TransactionMode.Required)]
		[MethodExceptionAttribute(ExceptionVerbType.Execute)]
		public virtual BEApprovalCaption Update(BEApprovalCaption beUpdate, out int updatedCount)
		{
            ApprovalCaptionGateway approvalCaptionGateway = new ApprovalCaptionGateway();

            // As in Insert, the local time is written onto beUpdate itself. updatedCount gets the
            // gateway's row count, where 0 means no row changed.
            beUpdate.UpdateTime = System.DateTime.Now;

			updatedCount = approvalCaptionGateway.Update(
				TableGateway.ToDBString(beUpdate.Caption1),
                TableGateway.ToDBString(beUpdate.Caption2),
				TableGateway.ToDBString(beUpdate.Caption3),
				TableGateway.ToDBString(beUpdate.Caption4),
				TableGateway.ToDBDateTime(beUpdate.UpdateTime)
				);

			return beUpdate;
		}

		#endregion
	}
}
