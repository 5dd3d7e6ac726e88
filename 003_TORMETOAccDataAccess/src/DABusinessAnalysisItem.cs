/*
 * Reads and writes rows of the business analysis item table through BusinessAnalysisItemGateway,
 * building SQL text in a StringBuilder that a WhereQueryBuilder shares to add conditions and
 * collect their parameters. The select methods follow one order: select phrase, an optional SQL
 * Server lock hint, WHERE conditions, optional ORDER BY, then an optional PostgreSQL lock hint at
 * the end. Each returned row is mapped to an entity by CreateFromReader, which relies on the
 * column order of the gateway's select phrase. Insert and Update stamp UpdateTime with the current
 * local time before writing, while BatchUpdate sends the column lists built by CreateEntityList
 * and CreateConditionList.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	/// クラス名: DABusinessAnalysisItem.cs<br />
	/// クラス概要: 経営分析計算項目DA<br />
	/// </summary>
	[ExceptionContextAttribute(DABusinessAnalysisItem.Info, DABusinessAnalysisItem.ErrCode, ServerLayerType.DataAccess)]
	[LoggingContextAttribute()]
	[SessionContextAttribute(SessionMode.FullAuto)]
	internal class DABusinessAnalysisItem : ContextBoundObject
	{
		/// <summary>
		/// Passed with ErrCode into the ExceptionContextAttribute on this class.
		/// </summary>
		internal const string Info = "経営分析計算項目";
		internal const string ErrCode = "DA";

		#region 一括更新に使用するプロパティリスト

		// UPDATEの更新項目に使用するプロパティリスト
		private static List<BatchCommandData<BEBusinessAnalysisItem>> CreateEntityList()
		{
			// Id is left out of these SET columns and appears only in CreateConditionList, so a
			// batch update never changes the key; Kana and UpdateTime go through the same
			// TableGateway conversions as Insert and Update.
			return new List<BatchCommandData<BEBusinessAnalysisItem>>() {
				new BatchCommandData<BEBusinessAnalysisItem>("Institution", DbType.Int16, null, entity => (Int16)entity.Institution),
				new BatchCommandData<BEBusinessAnalysisItem>("Code", DbType.String, 3, entity => entity.Code),
				new BatchCommandData<BEBusinessAnalysisItem>("Name", DbType.String, 28, entity => entity.Name),
				new BatchCommandData<BEBusinessAnalysisItem>("Kana", DbType.String, 5, entity => TableGateway.ToDBString(entity.Kana)),
				new BatchCommandData<BEBusinessAnalysisItem>("UpdateTime", DbType.DateTime, null, entity => TableGateway.ToDBDateTime(entity.UpdateTime))
			};
		}

		// UPDATEで使用するプロパティリスト
		private static List<BatchCommandData<BEBusinessAnalysisItem>> CreateConditionList()
		{
			// Id is the only matching column, so each entity in a batch updates the row with its
			// own Id.
			return new List<BatchCommandData<BEBusinessAnalysisItem>>() {
				new BatchCommandData<BEBusinessAnalysisItem>("Id", DbType.Int32, null, (entity) => entity.Id)
			};
		}
		#endregion

		#region 主キーで検索メソッド

		/// <summary>
		/// 主キーで検索メソッド
		/// </summary>
		[MethodExceptionAttribute(ExceptionVerbType.Select)]
		[TransactionSupportAttribute(TransactionMode.Required)]
		public BEBusinessAnalysisItem SelectById(Int32 id, bool withUpdlock)
		{
			// 経営分析計算項目EntityのListを生成
			List<BEBusinessAnalysisItem> lst = new List<BEBusinessAnalysisItem>();

			// 経営分析計算項目Gatewayを生成
			BusinessAnalysisItemGateway gw = new BusinessAnalysisItemGateway();

			// SQLクエリ文作成
			StringBuilder sbQuery = new StringBuilder();
			// whereQuery writes into sbQuery itself, so conditions land in the same text and their
			// values gather in whereQuery.Parameters for the reader call.
			WhereQueryBuilder whereQuery = new WhereQueryBuilder(sbQuery);

			sbQuery.Append(gw.SelectPhrase);

			if (withUpdlock)
			{
				// Both lock helpers run under the same flag: this one goes right after the select
				// phrase, before WHERE, and the PostgreSQL one after the conditions at the end of
				// the statement.
				sbQuery.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));			// Updlock:更新ロック
			}

			// 条件追加
			whereQuery.Append("Id", id);

			if (withUpdlock)
			{
				sbQuery.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));			// Updlock:更新ロック
			}

			// 経営分析計算項目Entity生成
			using (IDataReader dr = gw.ExecuteReader(sbQuery, whereQuery.Parameters))
			{
				while (dr.Read())
				{
					// Every matching row is read and mapped, though only the first is returned.
					lst.Add(DABusinessAnalysisItem.CreateFromReader(dr));
				}
			}

			// No row with this Id gives null rather than an exception, so callers must check for
			// it.
			if (lst.Count == 0)
			{
				return null;
			}

			return lst[0];
		}
		#endregion

		#region 一括更新メソッド

		/// <summary>
		/// 一括更新メソッド
		/// </summary>
		[MethodExceptionAttribute(ExceptionVerbType.Update)]
		[TransactionSupportAttribute(TransactionMode.Required)]
		public List<BEBusinessAnalysisItem> BatchUpdate(List<BEBusinessAnalysisItem> beBusinessAnalysisItemList, out int updateCount)
		{
			// A null or empty list skips the command, sets updateCount to 0 and returns a new
			// empty list, not the argument.
			if (beBusinessAnalysisItemList == null || beBusinessAnalysisItemList.Count == 0)
			{
				updateCount = 0;
				return new List<BEBusinessAnalysisItem>();
			}

			// Fresh column lists are built on each call and handed to the command with the table
			// name.
			List<BatchCommandData<BEBusinessAnalysisItem>> entityPropList = CreateEntityList();
			List<BatchCommandData<BEBusinessAnalysisItem>> conditionPropList = CreateConditionList();

			// BatchUpdateCommandの生成
			BatchUpdateCommand<BEBusinessAnalysisItem> cmd =
				new BatchUpdateCommand<BEBusinessAnalysisItem>("BusinessAnalysisItem", 10, entityPropList, null, conditionPropList);

			// コマンドの実行
			updateCount = cmd.Execute(beBusinessAnalysisItemList);

			// The same list instance is returned; unlike Update, UpdateTime is not stamped here,
			// so each entity's own value is written.
			return beBusinessAnalysisItemList;
		}
		#endregion

		#region 一括削除メソッド

		/// <summary>
		/// 一括削除メソッド
		/// </summary>
		[MethodExceptionAttribute(ExceptionVerbType.Delete)]
		[TransactionSupportAttribute(TransactionMode.Required)]
		public void DeleteAll()
		{
			// 経営分析計算項目Gatewayを生成
			BusinessAnalysisItemGateway gw = new BusinessAnalysisItemGateway();
			// The statement has no WHERE clause, so it removes every row of the gateway's table.
			StringBuilder sbQuery = new StringBuilder();

			sbQuery.Append("DELETE FROM ");
			sbQuery.Append(gw.TableName);

			gw.ExecuteCommand(sbQuery);
		}
		#endregion
		#region オブジェクト生成

		/// <summary>
		/// 参照渡しされてきたDataReaderの行を元にEntityを作成し返します。
		/// </summary>
		/// <param name="reader">Entityの参照元</param>
		protected static BEBusinessAnalysisItem CreateFromReader(IDataReader reader)
		{
			// Values are read by position, so they must match the column order of gw.SelectPhrase:
			// Id at 0, Institution 1, Code 2, Name 3, Kana 4, UpdateTime 5.
			BEBusinessAnalysisItem beBusinessAnalysisItem = new BEBusinessAnalysisItem();
			int index = 0;

			beBusinessAnalysisItem.Id = reader.GetInt32(index++);
			// The small integer column is cast straight to InstitutionType, as Insert and Update
			// cast it back to Int16.
			beBusinessAnalysisItem.Institution = (InstitutionType)reader.GetInt16(index++);
			beBusinessAnalysisItem.Code = TableGateway.FromDBString(reader, index++);
			beBusinessAnalysisItem.Name = TableGateway.FromDBString(reader, index++);
			beBusinessAnalysisItem.Kana = TableGateway.FromDBString(reader, index++);
			beBusinessAnalysisItem.UpdateTime = TableGateway.FromDBDateTime(reader, index++);

			return beBusinessAnalysisItem;
		}
		#endregion

		#region Append Where Phrase

		// 条件句の追加
		protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEBusinessAnalysisItemCondition beCondition)
		{
			// A null condition adds no WHERE text, so every row matches.
			if (beCondition == null)
			{
				return;
			}
			// 機関条件
			WhereQueryBuilderHelper.Append<InstitutionType>(whereQuery, beCondition.InstitutionOperator, "Institution", beCondition.Institution, beCondition.InstitutionCollection);
		}
		#endregion

		#region 検索メソッド

		/// <summary>
		///  データベースの経営分析計算項目表から該当レコードの配列を返します。　　<br />
		/// </summary>
		[MethodExceptionAttribute(ExceptionVerbType.Select)]
		[TransactionSupportAttribute(TransactionMode.Required)]
		public virtual List<BEBusinessAnalysisItem> Select(BEBusinessAnalysisItemCondition beCondition, bool withUpdlock)
		{
			// 経営分析計算項目EntityのListを生成
			List<BEBusinessAnalysisItem> lst = new List<BEBusinessAnalysisItem>();

			// 経営分析計算項目Gatewayを生成
			BusinessAnalysisItemGateway gw = new BusinessAnalysisItemGateway();

			// SQLクエリ文作成
			StringBuilder sbQuery = new StringBuilder();
			WhereQueryBuilder whereQuery = new WhereQueryBuilder(sbQuery);

			sbQuery.Append(gw.SelectPhrase);

			if (withUpdlock)
			{
				sbQuery.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));			// Updlock:更新ロック
			}

			// 条件追加
			if (beCondition != null)
			{
				DABusinessAnalysisItem.AppendWherePhrase(whereQuery, beCondition);
			}

			// 並び順指定 OrderBy
			// 並び順を指定していない場合は機関、コードの順で並ばせる
			List<string> orderByColumns = new List<string>();
			// Ordering is added only when there is no condition or OrderBy is InstitutionCode; any
			// other OrderBy value leaves the list empty and no ORDER BY is written.
			if (beCondition == null || beCondition.OrderBy == BEBusinessAnalysisItemCondition.OrderByType.InstitutionCode)
			{
				orderByColumns.Add("Institution");
				orderByColumns.Add("Code");
			}

			if (orderByColumns.Count > 0)
			{
				// Ascending unless a condition sets OrderByDirection to false; for example with
				// false, the text becomes " ORDER BY " plus GetOrderbyColumn("Institution",
				// false), ", " and GetOrderbyColumn("Code", false).
				bool asc = (beCondition == null || beCondition.OrderByDirection == true);
				// OederByColumnごとにDatabaseFacotoryから並び順指定文字列を取得して結合する
				StringBuilder orderbyStr = new StringBuilder();
				orderbyStr.Append(" ORDER BY ");
				orderbyStr.Append(string.Join(", ", orderByColumns.ConvertAll<string>(delegate(string s)
				{
					return DatabaseFactory.GetOrderbyColumn(s, asc);
				}).ToArray()));
				sbQuery.Append(orderbyStr.ToString());
			}

			// Updlock:更新ロック
			if (withUpdlock)
			{
				// Placed after ORDER BY so the PostgreSQL hint closes the statement.
				sbQuery.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
			}

			// 経営分析計算項目Entity生成
			using (IDataReader dr = gw.ExecuteReader(sbQuery, whereQuery.Parameters))
			{
				while (dr.Read())
				{
					lst.Add(DABusinessAnalysisItem.CreateFromReader(dr));
				}
			}
			return lst;
		}

		/// <summary>
		///  データベースの経営分析計算項目表から該当レコードの配列を返します。　　<br />
		/// </summary>
		[MethodExceptionAttribute(ExceptionVerbType.Select)]
		[TransactionSupportAttribute(TransactionMode.Required)]
		public virtual List<BEBusinessAnalysisItem> Select(BEBusinessAnalysisItemCondition beCondition)
		{
			// Same search with no lock hint.
			return this.Select(beCondition, false);
		}
		#endregion

		#region 件数検索メソッド

		/// <summary>
		/// 検索した経営分析計算項目表の件数を返します。
		/// </summary>
		[MethodExceptionAttribute(ExceptionVerbType.Select)]
		[TransactionSupportAttribute(TransactionMode.Required)]
		public virtual Int32 SelectCount(BEBusinessAnalysisItemCondition beCondition)
		{
			// 経営分析計算項目Gatewayを生成
			BusinessAnalysisItemGateway gw = new BusinessAnalysisItemGateway();

			// SQLクエリ文作成
			StringBuilder sbQuery = new StringBuilder();
			WhereQueryBuilder whereQuery = new WhereQueryBuilder(sbQuery);

			// Only the count phrase and conditions are used, with no ordering or lock hint; the
			// scalar result is unboxed to Int32, so it must come back as that type.
			sbQuery.Append(gw.SelectCountPhrase);

			// 条件追加
			if (beCondition != null)
			{
				DABusinessAnalysisItem.AppendWherePhrase(whereQuery, beCondition);
			}

			// 件数取得
			return (Int32)gw.ExecuteScalar(sbQuery, whereQuery.Parameters);
		}
		#endregion

		#region 挿入メソッド

		/// <summary>
		/// BusinessAnalysisItemのレコードを追加する
		/// </summary>
		[MethodExceptionAttribute(ExceptionVerbType.Insert)]
		[TransactionSupportAttribute(TransactionMode.Required)]
		public virtual BEBusinessAnalysisItem Insert(BEBusinessAnalysisItem beInsert)
		{
			// 経営分析計算項目Gatewayを生成
			BusinessAnalysisItemGateway gw = new BusinessAnalysisItemGateway();

			// 更新日時
			beInsert.UpdateTime = DateTime.Now;

			// Id is taken from the entity, so the caller supplies the key value.
			gw.Insert(
                beInsert.Id,
				(Int16)beInsert.Institution,
				beInsert.Code,
				beInsert.Name,
				TableGateway.ToDBString(beInsert.Kana),
				TableGateway.ToDBDateTime(beInsert.UpdateTime)
				);

			// The passed entity is returned, now holding the UpdateTime that was written.
			return beInsert;
		}
		#endregion

		#region 削除メソッド

		/// <summary>
		/// BusinessAnalysisItemのレコードを削除する
		/// </summary>
		[MethodExceptionAttribute(ExceptionVerbType.Delete)]
		[TransactionSupportAttribute(TransactionMode.Required)]
		public virtual Int32 Delete(BEBusinessAnalysisItem beDelete)
		{
			// 経営分析計算項目Gatewayを生成
			BusinessAnalysisItemGateway gw = new BusinessAnalysisItemGateway();

			// Only Id is used; other fields of the entity are ignored, and the gateway's count is
			// returned.
			return gw.Delete(beDelete.Id);
		}
		#endregion

		#region 削除メソッド

		/// <summary>
		/// BusinessAnalysisItemのレコードを削除する
		/// </summary>
		[MethodExceptionAttribute(ExceptionVerbType.Delete)]
		[TransactionSupportAttribute(TransactionMode.Required)]
		public virtual Int32 Delete(int id)
		{
			// 経営分析計算項目Gatewayを生成
			BusinessAnalysisItemGateway gw = new BusinessAnalysisItemGateway();

			// Same delete as the entity overload, keyed by a raw id.
			return gw.Delete(id);
		}
		#endregion

		#region 更新メソッド

		/// <summary>
		/// BusinessAnalysisItemのレコードを更新する
		/// </summary>
		[MethodExceptionAttribute(ExceptionVerbType.Update)]
		[TransactionSupportAttribute(TransactionMode.Required)]
		public virtual BEBusinessAnalysisItem Update(BEBusinessAnalysisItem beUpdate, out int updatedCount)
		{
			// 経営分析計算項目Gatewayを生成
			BusinessAnalysisItemGateway gw = new BusinessAnalysisItemGateway();

			// Any UpdateTime set by the caller is overwritten before the write.
			beUpdate.UpdateTime = DateTime.Now;

			// updatedCount is the gateway's result, which lets the caller see whether a row with
			// this Id was matched.
			updatedCount = gw.Update(
							beUpdate.Id,
							(Int16)beUpdate.Institution,
							beUpdate.Code,
							beUpdate.Name,
							TableGateway.ToDBString(beUpdate.Kana),
							TableGateway.ToDBDateTime(beUpdate.UpdateTime)
				);
			return beUpdate;
		}
		#endregion
	}
}
