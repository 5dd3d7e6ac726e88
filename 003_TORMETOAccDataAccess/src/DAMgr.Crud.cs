/*
 * Reads and writes rows of the Mgr table for DAMgr. CreateFromReader maps one reader row to a
 * BEMgr by column position. AppendWherePhrase turns a BEMgrCondition into WHERE terms shared by
 * Select and SelectCount. Each public method builds its own MgrGateway per call. Reads switch the
 * gateway to a LocalDatabase when the condition sets ByCache, while Insert, Update and Delete set
 * the gateway's sync type to DirectWithLocal. SyncCache asks a LocalDatabase to synchronize the
 * table the gateway names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.Util;

using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	/// 会計区分のデータアクセスクラス(親クラス)
	/// </summary>
	internal partial class DAMgr : ContextBoundObject
	{
		/// <summary>
		/// データリーダから BEInfo オブジェクトの初期値を作成するファクトリメソッドです。
		/// </summary>
		/// <param name="reader">IDataReader 参照先</param>
		/// <returns>会計区分のインスタンス</returns>
		protected static BEMgr CreateFromReader(IDataReader reader)
		{
			// 返却用データを作成
			BEMgr beMgr = new BEMgr();

			// 結果のリーダからデータを設定
			int i = 0;
			// Id
			beMgr.Id = reader.GetInt32(i++);
			// Code
			beMgr.Code = TableGateway.FromDBString(reader, i++);
			// ExtendedCode
			beMgr.ExtendedCode = TableGateway.FromDBString(reader, i++);
			// Name
			beMgr.Name = TableGateway.FromDBString(reader, i++);
			// Kana
			beMgr.Kana = TableGateway.FromDBString(reader, i++);
			// Deletable
			beMgr.Deletable = reader.GetInt16(i++) == CommonConstants.NotDeletable ? false : true;
			// OrgId
			beMgr.OrgId = TableGateway.FromDBInt(reader, i++);
			// UpdateTime
			beMgr.UpdateTime = TableGateway.FromDBDateTime(reader, i++);

			// Columns are read strictly by position (Id, Code, ExtendedCode, Name, Kana,
			// Deletable, OrgId, UpdateTime), so the select phrase must return them in that order;
			// inserting a column earlier shifts every later field.
			return beMgr;
		}

		/// <summary>
		/// 抽出条件部作成
		/// </summary>
		/// <param name="whereQuery">WHERE句ビルダ</param>
		/// <param name="beCondition">条件部用データビジネスエンティティ</param>
		protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEMgrCondition beCondition)
		{
			// A null condition adds no terms. Only Id, Code and ExtendedCode can be filtered, with
			// lengths 3 and 20 matching the parameter sizes used for those columns in the batch
			// definitions.
			if (beCondition == null) return;

			// Id
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
			// Code
			WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.CodeOperator, "Code", beCondition.Code, beCondition.CodeCollection, 3, false);
			// ExtendedCode
			WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.ExtendedCodeOperator, "ExtendedCode", beCondition.ExtendedCode, beCondition.ExtendedCodeCollection, 20);
		}

		/// <summary>
		/// 会計区分Select関数
		/// </summary>
		/// <param name="beCondition">条件部用データビジネスエンティティ</param>
		/// <param name="withUpdlock">更新ロックを付与するかどうか</param>
		/// <returns>会計区分のビジネスエンティティリスト</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Execute)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BEMgr> Select(BEMgrCondition beCondition, bool withUpdlock)
		{
			// 返却用データの初期化
			List<BEMgr> beMgrList = new List<BEMgr>();

			// ゲートウェイを呼び出し、結果を取得
			MgrGateway gw = new MgrGateway();
			StringBuilder tsqlBuilder = new StringBuilder();
			// The WHERE builder wraps the same StringBuilder, so its terms land in the SQL text
			// when AppendWherePhrase runs: after the select phrase and any first lock hint, and
			// before ORDER BY.
			WhereQueryBuilder whereBuilder = new WhereQueryBuilder(tsqlBuilder);

			// ローカルキャッシュからの取得
			if (beCondition != null && beCondition.ByCache) gw.DatabaseReader = new LocalDatabase();

			tsqlBuilder.Append(gw.SelectPhrase);

			// 排他用オプションが指定された場合、テーブル検索部にオプションを追加する
			if (withUpdlock)
			{
				// When withUpdlock is true, two hints are appended: this one after the table part
				// and a PostgreSQL one at the very end. Both calls run regardless of the database
				// in use, and what text each returns is left to DatabaseFactory.
				tsqlBuilder.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
			}

			// 条件部
			if (beCondition != null) AppendWherePhrase(whereBuilder, beCondition);

			// 検索順序句
			List<string> orderbyColumnNames = new List<string>();
			// A null condition counts as OrderBy 1, so the default sort is by Code. Any other
			// OrderBy value leaves the column list empty and no ORDER BY is emitted; for example,
			// an OrderBy of 2 gives an unsorted result.
			if ((beCondition == null ? 1 : (int)beCondition.OrderBy) == 1)
			{
				orderbyColumnNames.AddRange(new[]{"Code"});
			}
			if (orderbyColumnNames.Count > 0)
			{
				// A null condition sorts ascending. isCacheSql is passed to the factory so column
				// formatting can differ when the query runs against the local cache.
				bool asc = beCondition == null ? true : beCondition.OrderByDirection;

				StringBuilder orderby = new StringBuilder();
				orderby.Append(" ORDER BY ");
				bool isCacheSql = beCondition == null ? false : beCondition.ByCache;
				orderby.Append(string.Join(", ", orderbyColumnNames.ConvertAll<string>(delegate(string s) { return DatabaseFactory.GetOrderbyColumn(s, asc, isCacheSql); }).ToArray()));

				tsqlBuilder.Append(orderby.ToString());
			}

			// 排他用オプションが指定された場合、ORDER BY句の最後にオプションを追加する
			if (withUpdlock)
			{
			    // Placed after ORDER BY so this hint is the last text in the statement.
			    tsqlBuilder.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
			}

			// The using block disposes the reader even if mapping a row throws. No matching rows
			// yields an empty list, not null.
			using (IDataReader reader1 = gw.ExecuteReader(tsqlBuilder, whereBuilder.Parameters))
			{
				while (reader1.Read()) beMgrList.Add(CreateFromReader(reader1));
			}
			return beMgrList;
		}

		/// <summary>
		/// 会計区分Select関数
		/// </summary>
		/// <param name="beCondition">条件部用データビジネスエンティティ</param>
		/// <returns>会計区分のビジネスエンティティリスト</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Execute)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BEMgr> Select(BEMgrCondition beCondition)
		{
			// ゲートウェイのSelectを呼び出し、結果を取得
			return Select(beCondition, false);
		}

		/// <summary>
		/// 会計区分SelectCount関数
		/// </summary>
		/// <param name="beCondition">条件部用データビジネスエンティティ</param>
		/// <returns>指定の条件に該当するレコード件数</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Execute)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int SelectCount(BEMgrCondition beCondition)
		{
			// ゲートウェイを呼び出し、結果を取得
			MgrGateway gw = new MgrGateway();
			StringBuilder tsqlBuilder = new StringBuilder();
			WhereQueryBuilder whereBuilder = new WhereQueryBuilder(tsqlBuilder);

			// ローカルキャッシュからの取得
			if (beCondition != null && beCondition.ByCache) gw.DatabaseReader = new LocalDatabase();

			// Uses the same WHERE terms as Select but adds no ordering or lock hint.
			tsqlBuilder.Append(gw.SelectCountPhrase);
			// 条件部
			if (beCondition != null) AppendWherePhrase(whereBuilder, beCondition);

			// The cast unboxes the scalar directly, so it throws unless the count query returns a
			// boxed Int32.
			return (int)(gw.ExecuteScalar(tsqlBuilder, whereBuilder.Parameters));
		}

		/// <summary>
		/// 会計区分Insert関数
		/// </summary>
		/// <param name="beInsert">[ I]追加データオブジェクト</param>
		/// <returns>追加データオブジェクト</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Execute | ExceptionVerbType.Execute)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual BEMgr Insert(BEMgr beInsert)
		{
			// The caller's Id is always overwritten by a newly generated one and UpdateTime by
			// local now, and the same object is returned carrying both. Kana, OrgId and UpdateTime
			// pass through ToDB conversions, while Code, ExtendedCode and Name go as they are.
			MgrGateway gw = new MgrGateway();
			// 同期処理を明示的に指定する
			gw.SyncType = DataSyncType.DirectWithLocal;

			// Idの取得
			beInsert.Id = new DAIdGenerator().New("Mgr");
			// 更新日時を現在時刻で登録する
			beInsert.UpdateTime = DateTime.Now;

			// データベースへの挿入実行
			gw.Insert(beInsert.Id
				, beInsert.Code
				, beInsert.ExtendedCode
				, beInsert.Name
				, TableGateway.ToDBString(beInsert.Kana)
				, beInsert.Deletable ? (short)CommonConstants.Deletable : (short)CommonConstants.NotDeletable
				, TableGateway.ToDBInt(beInsert.OrgId)
				, TableGateway.ToDBDateTime(beInsert.UpdateTime));

			return beInsert;
		}

		/// <summary>
		/// 会計区分 Delete 関数
		/// </summary>
		/// <param name="beDelete">削除データオブジェクト</param>
		/// <returns>削除行数</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Execute | ExceptionVerbType.Lock | ExceptionVerbType.Execute)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int Delete(BEMgr beDelete)
		{
			MgrGateway gw = new MgrGateway();
			// 同期処理を明示的に指定する
			gw.SyncType = DataSyncType.DirectWithLocal;
			// Only beDelete.Id is used; the gateway's count of deleted rows is returned.
			return gw.Delete(beDelete.Id);
		}

		/// <summary>
		/// 会計区分 Delete 関数
		/// 共通領域内でのセッション情報再構築時用
		/// </summary>
		/// <param name="id">キー：id</param>
		/// <returns>削除行数</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Execute | ExceptionVerbType.Lock | ExceptionVerbType.Execute)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int Delete(int id)
		{
			// Same as the entity overload, but takes the key directly.
			MgrGateway gw = new MgrGateway();
			// 同期処理を明示的に指定する
			gw.SyncType = DataSyncType.DirectWithLocal;
			return gw.Delete(id);
		}


		/// <summary>
		/// 会計区分Update関数
		/// </summary>
		/// <param name="beUpdate">[ I]更新データオブジェクト</param>
		/// <param name="updatedCount">[OUT]更新件数</param>
		/// <returns>更新データオブジェクト</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Execute | ExceptionVerbType.Lock)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual BEMgr Update(BEMgr beUpdate, out int updatedCount)
		{
			// UpdateTime is overwritten on the caller's object before the update runs, so it
			// changes even when updatedCount comes back 0.
			MgrGateway gw = new MgrGateway();
			// 同期処理を明示的に指定する
			gw.SyncType = DataSyncType.DirectWithLocal;
			// 更新日時を現在時刻で登録する
			beUpdate.UpdateTime = DateTime.Now;

			// データベースへの更新実行
			updatedCount = gw.Update(beUpdate.Id
				, beUpdate.Code
				, beUpdate.ExtendedCode
				, beUpdate.Name
				, TableGateway.ToDBString(beUpdate.Kana)
				, beUpdate.Deletable ? (short)CommonConstants.Deletable : (short)CommonConstants.NotDeletable
				, TableGateway.ToDBInt(beUpdate.OrgId)
				, TableGateway.ToDBDateTime(beUpdate.UpdateTime));

			return beUpdate;
		}


		/// <summary>
		/// ローカルにキャッシュ化対象テーブルを指定して同期化を行うテーブルが、
		/// サーバーテーブルのサブテーブルである場合のみ、サブテーブル名を指定することができます。
		/// </summary>
		/// <param name="subTableNames">
		///	会計年度テーブルまたは勘定科目テーブルまたは会計期テーブルのサブテーブルを、
		/// ローカルにキャッシュ化する際のキャッシュ化対象テーブル名を指定します。
		/// キャッシュ化対象のサブテーブル名を指定します。
		/// </param>
		/// <returns>同期化の結果</returns>
		/// <remarks>同期化に成功すると、返却値として1が設定されます。</remarks>
		[MethodExceptionAttribute(ExceptionVerbType.Execute)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual int SyncCache(params string[] subTableNames)
		{
			LocalDatabase localDb = new LocalDatabase();
			MgrGateway gw = new MgrGateway();
			// The table name comes from the gateway, so it matches the one used for queries. With
			// params, subTableNames may be empty.
			return localDb.Synchronize(DataSyncType.DirectWithLocal, gw.TableName, subTableNames);
		}
	}
}
