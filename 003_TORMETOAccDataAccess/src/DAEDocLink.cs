/*
 * Reads, inserts and deletes rows of the e-document link table, where each row stores a URL for a
 * record picked out by LinkType and LinkId, plus an optional LinkDetailId. Searches go through
 * Select, which splits large Contains lists into blocks, runs SelectCore once per combination of
 * blocks and joins the results. SelectCore builds its WHERE clause with AppendWherePhrase and maps
 * each row with CreateFromReader. Inserts either fetch one id per row or fetch an id for the whole
 * list and pass the column layout from CreateBatchCommandDataList to a batch command. Every public
 * operation is marked to run in a required transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.Security;
using TORMETO.BaseFramework.Server;

using TORMETO.BusinessComponent;
using TORMETO.BusinessComponent.Common;

using TORMETO.Acc.BusinessEntity;

using DB = TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	/// 電ＯＤＥ連動のデータベースアクセスクラス。
	/// </summary>
	[ExceptionContext(Info, ErrCode, ServerLayerType.DataAccess)]
	[LoggingContext]								// トレースログを出力するクラスの属性
	[SessionContext]								// ライブラリの統一セッション機能を使用するクラスの属性
	internal class DAEDocLink : ContextBoundObject
	{
		/// <summary>ブロックデータ分割単位(LinkType)</summary>
		private const int LinkTypeBlockCount = 50;
		/// <summary>
		/// 配賦・伝票ヘッダのIDに対する共通分割単位。
		/// </summary>
		private const int IdBlockCount = 650;

		#region インタフェース（ＩＤＡＯ実装部）

		/// <summary>機能情報（ロギング／例外向けテキスト）</summary>
		internal const string Info = "eDOC連動";
		/// <summary>エラーコード</summary>
		internal const string ErrCode = "DAEDL";

		#endregion

		#region 処理実装部
		#region Select系
		
		/// <summary>
		/// EDocLinkを検索します。
		/// </summary>
		/// <param name="whereQuery"></param>
		/// <param name="beCondition"></param>
		protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BEEDocLinkCondition beCondition)
		{
			// A null condition adds no criteria, so the caller gets every row of the table; each
			// later Append is expected to add its clause only when its operator asks for one.
			if (beCondition == null) { return; }

			// Id
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.IdOperator, EDocLink.Id, beCondition.Id, beCondition.IdCollection);

			// LinkType
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.LinkTypeOperator, EDocLink.LinkType, beCondition.LinkType, beCondition.LinkTypeCollection);

			// LinkId
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.LinkIdOperator, EDocLink.LinkId, beCondition.LinkId, beCondition.LinkIdCollection);

			// URL
			WhereQueryBuilderHelper.AppendString(whereQuery, beCondition.URLOperator, EDocLink.URL, beCondition.URL, null, EDocLinkGateway.URLMaxLength);

			// UpdateTime
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.UpdateTimeOperator, EDocLink.UpdateTime, beCondition.UpdateTime, beCondition.UpdateTimeCollection);

			// LinkDetailId
			WhereQueryBuilderHelper.Append(whereQuery, beCondition.LinkDetailIdOperator, EDocLink.LinkDetailId, beCondition.LinkDetailId, beCondition.LinkDetailIdCollection, 0);
		}

		/// <summary>
		/// 指定のLinkType種別に関連するデータを削除する。
		/// ただし、リンク元データの無いレコードの場合のみとする。
		/// <param name="linkType">削除するLinkType種別</param>
		/// </summary>
		[MethodException(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int Delete(EDocLinkType linkType)
		{
			// SQL文作成
			StringBuilder stSql = new StringBuilder();
			// The builder writes into the same StringBuilder, so the LinkType condition lands
			// straight after the DELETE text, and the NOT EXISTS clause is joined to it with AND.
			WhereQueryBuilder whereQueryBuilder = new WhereQueryBuilder(stSql);
			stSql.AppendFormat("DELETE FROM {0}", EDocLinkGateway.TableName);
			whereQueryBuilder.Append<EDocLinkType>(EDocLink.LinkType, linkType);
			stSql.Append(" AND ");

			// LinkTypeに関連付くテーブル名を取得
			string joinTableName = string.Empty;
			// The linked table is chosen per link type; the subquery then compares that table's Id
			// with the row's LinkId, so only link rows whose source record no longer exists are
			// removed. Hojo uses a literal table name while the other two read it from their
			// gateways.
			switch (linkType)
			{
				case EDocLinkType.Hojo:
					joinTableName = "Hojo";
					break;
				case EDocLinkType.Journal:
					joinTableName = new JournalHeaderGateway().TableName;
					break;
				case EDocLinkType.Request:
					joinTableName = new UkagaiHeaderGateway().TableName;
					break;
			}
			stSql.AppendFormat("NOT EXISTS(SELECT {0}.Id FROM {0} WHERE {0}.Id = LinkId)", joinTableName);

			return (new Database()).ExecuteCommand(stSql.ToString(), whereQueryBuilder.Parameters.ToArray());
		}
		
		/// <summary>
		/// 指定のLinkType、LinkIdに関連するデータを削除する。
		/// <param name="linkType">削除するLinkType種別</param>
		/// <param name="linkId">削除対象のLinkId</param>
		/// </summary>
		[MethodException(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int Delete(EDocLinkType linkType, int linkId)
		{
			// SQL文作成
			StringBuilder stSql = new StringBuilder();
			// Deletes every link of one type for one source record, whatever its URL or
			// LinkDetailId; the LinkType is cast to short to match the Int16 column.
			WhereQueryBuilder whereQueryBuilder = new WhereQueryBuilder(stSql);
			stSql.AppendFormat("DELETE FROM {0}", EDocLinkGateway.TableName);
			whereQueryBuilder.Append<short>(EDocLink.LinkType, (short)linkType);
			whereQueryBuilder.Append<int>(EDocLink.LinkId, linkId);

			// 関連するレコードを削除
			return (new Database()).ExecuteCommand(stSql.ToString(), whereQueryBuilder.Parameters.ToArray());
		}
		
		/// <summary>
		/// アイテムの抽出の共通実装
		/// </summary>
		/// <param name="beCondition"></param>
		/// <returns></returns>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Required)]
		private List<BEEDocLink> SelectCore(BEEDocLinkCondition beCondition, bool withUpdlock)
		{
            // Runs one query for a condition that has already been cut down to block size by
            // Select; it does no splitting of its own.
            List<BEEDocLink> resultCollection = new List<BEEDocLink>();
			EDocLinkGateway access = new EDocLinkGateway();

			// SQL文作成
			StringBuilder sbSql = new StringBuilder();
			WhereQueryBuilder whereQuery = new WhereQueryBuilder(sbSql);
			sbSql.Append(access.SelectPhrase);
			if (withUpdlock)
			{
				// The SQL Server lock hint goes right after the FROM phrase, where that dialect
				// puts table hints; the PostgreSQL hint is appended after ORDER BY, where FOR
				// UPDATE belongs.
				sbSql.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
			}
			// WHERE句組み立て
			if (beCondition != null)
			{
				AppendWherePhrase(whereQuery, beCondition);
			}

			List<string> sortKeyList = new List<string>();
            // Only the LinkType ordering (or a null condition) yields sort keys; any other OrderBy
            // value leaves the list empty and no ORDER BY is written.
            if (beCondition == null || beCondition.OrderBy == BEEDocLinkCondition.OrderByType.LinkType)
            {
                sortKeyList.AddRange(new string[] { DB.EDocLink.LinkType, DB.EDocLink.LinkId, DB.EDocLink.URL });
            }

			// ORDER BY 句作成
			if (sortKeyList.Count > 0)
			{
				// ソート順
				string ascdesc = beCondition == null || beCondition.OrderByDirection ? " ASC" : " DESC";

				// ORDER BY 句
				string orderby
					= " ORDER BY "
					+ string.Join(", ", sortKeyList.ConvertAll<string>(s => s + ascdesc).ToArray());
				
				// Every key gets the same direction: OrderByDirection true, or a null condition,
				// gives ASC on LinkType, LinkId and URL; false gives DESC on all three.
				sbSql.Append(orderby);
			}
			if (withUpdlock)
			{
				sbSql.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
			}
			
			// 抽出結果はDataReaderから受け取ることにします。
			using(IDataReader reader = access.ExecuteReader(sbSql, whereQuery.Parameters))
			{
				// Rows are read in the order the database returns them and mapped by column
				// position, so the reader is closed by the using block even if mapping throws.
				while(reader.Read())
				{
					resultCollection.Add(CreateFromReader(reader));
				}
			}
					
			// 取得したコレクションを返し、処理を終了します。
            return resultCollection;
		}
		
        /// <summary>
        /// アイテムを抽出します。
        /// </summary>
        /// <param name="beCondition">検索条件</param>
        /// <param name="withUpdlock">行ロック指示</param>
        /// <returns>検索結果</returns>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BEEDocLink> Select(BEEDocLinkCondition beCondition, bool withUpdlock)
		{
			#region 検索条件を分割実行可能な条件でブロック化

			// LinkType
			List<List<EDocLinkType>> linkTypeBlockList = new List<List<EDocLinkType>>();
			// beCondition is dereferenced here without a null check, so unlike SelectCore this
			// method needs a condition. Example of the split: 120 link types give blocks of 50, 50
			// and 20, since at index 100 the test 150 >= 120 takes the remaining 20.
			if (beCondition.LinkTypeOperator == WhereQueryOperator.Contains)
			{
				// If the operator is Contains but the collection is empty, the loop adds no block,
				// the outer ForEach then never runs, and the method returns an empty list without
				// querying.
				for (int index = 0; index < beCondition.LinkTypeCollection.Count; index += LinkTypeBlockCount)
				{
					List<EDocLinkType> linkTypeBlock = null;
					if (index + LinkTypeBlockCount >= beCondition.LinkTypeCollection.Count)
					{
						// 作成した分
						linkTypeBlock
							= beCondition.LinkTypeCollection.GetRange(index, beCondition.LinkTypeCollection.Count - index);
					}
					else
					{
						linkTypeBlock = beCondition.LinkTypeCollection.GetRange(index, LinkTypeBlockCount);
					}
					linkTypeBlockList.Add(linkTypeBlock);
				}
			}
			else
			{
				// 抽出条件なし
				linkTypeBlockList.Add(new List<EDocLinkType>());
			}
			
			// Id
			List<List<int>> idBlockList = new List<List<int>>();
			// Ids use the larger block size of 650; for example 1300 ids give two blocks of 650,
			// because at index 650 the test 1300 >= 1300 takes the last 650.
			if (beCondition.IdOperator == WhereQueryOperator.Contains)
			{
				for (int index = 0; index < beCondition.IdCollection.Count; index += IdBlockCount)
				{
					List<int> idBlock = null;
					if (index + IdBlockCount >= beCondition.IdCollection.Count)
					{
						idBlock = beCondition.IdCollection.GetRange(index, beCondition.IdCollection.Count - index);
					}
					else
					{
						idBlock = beCondition.IdCollection.GetRange(index, IdBlockCount);
					}
					idBlockList.Add(idBlock);
				}
			}
			else
			{
				// 抽出条件なし
				idBlockList.Add(new List<int>());
			}
			
			// LinkId
			List<List<int>> linkIdBlockList = new List<List<int>>();
			// LinkIds are split the same way and with the same block size as Ids, and an empty
			// Contains list here also ends the search with no query.
			if (beCondition.LinkIdOperator == WhereQueryOperator.Contains)
			{
				for (int index = 0; index < beCondition.LinkIdCollection.Count; index += IdBlockCount)
				{
					List<int> linkIdBlock = null;
					if (index + IdBlockCount >= beCondition.LinkIdCollection.Count)
					{
						linkIdBlock = beCondition.LinkIdCollection.GetRange(index, beCondition.LinkIdCollection.Count - index);
					}
					else
					{
						linkIdBlock = beCondition.LinkIdCollection.GetRange(index, IdBlockCount);
					}
					linkIdBlockList.Add(linkIdBlock);
				}
			}
			else
			{
				// 抽出条件なし
				linkIdBlockList.Add(new List<int>());
			}
			
			// LinkDetailId
			List<List<int>> linkDetailIdBlockList = new List<List<int>>();
			if (beCondition.LinkDetailIdOperator == WhereQueryOperator.Contains)
			{
				// Unlike the other criteria, LinkDetailId is split by DATool.SplitParameters, and
				// the second argument passed is the block size IdBlockCount. If this list stays
				// empty, the nested loop still runs once through
				// DefaultIfEmpty.
				linkDetailIdBlockList.AddRange(DATool.SplitParameters(beCondition.LinkDetailIdCollection, IdBlockCount));
			}
			
			#endregion

			// 検索条件を更新しながら繰り返し呼び出しして結果を結合する
			List<BEEDocLink> resultCollection = new List<BEEDocLink>();
			// The nested loops form every combination of blocks, so the query count is the product
			// of block counts: 3 LinkType blocks times 2 Id blocks times 1 each for the rest gives
			// 6 SelectCore calls. ORDER BY holds only within each call, not across the joined
			// list.
			linkTypeBlockList.ForEach(
				linkTypeBlock =>
				{
					// WHERE句組み立て(引数のオブジェクトを汚さない、検索条件のクローンを使用)
					BEEDocLinkCondition cloneCondition = beCondition.Clone();
					if (beCondition.LinkTypeOperator == WhereQueryOperator.Contains)
					{
						cloneCondition.LinkTypeCollection.Clear();
						cloneCondition.LinkTypeCollection.AddRange(linkTypeBlock);
					}

					// Id
					idBlockList.ForEach(
						idBlock =>
						{
							if (beCondition.IdOperator == WhereQueryOperator.Contains)
							{
								cloneCondition.IdCollection.Clear();
								cloneCondition.IdCollection.AddRange(idBlock);
							}

							// LinkId
							linkIdBlockList.ForEach(
								linkIdBlock =>
								{
									if (beCondition.LinkIdOperator == WhereQueryOperator.Contains)
									{
										cloneCondition.LinkIdCollection.Clear();
										cloneCondition.LinkIdCollection.AddRange(linkIdBlock);
									}

									// LinkDetailId
									foreach (List<int> linkDetailIdBlock in linkDetailIdBlockList.DefaultIfEmpty(new List<int>()))
									{
										if (beCondition.LinkDetailIdOperator == WhereQueryOperator.Contains)
										{
											cloneCondition.LinkDetailIdCollection.Clear();
											cloneCondition.LinkDetailIdCollection.AddRange(linkDetailIdBlock);
										}
										// 検索
										resultCollection.AddRange(SelectCore(cloneCondition, withUpdlock));
									}
								});
						});
				});
			
			// Returns the concatenated results of all block queries; the caller's condition object
			// is left untouched because only the clone was edited.
			return resultCollection;
		}

		#endregion
		#region Insert系
		
		/// <summary>
		/// Stamps the entity with the local current time before the gateway writes it, and returns
		/// the same instance with that new UpdateTime.
		/// </summary>
		[MethodException(ExceptionVerbType.Change)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual BEEDocLink ChangeLinkDetailId(BEEDocLink eDocLink)
		{
			EDocLinkGateway access = new EDocLinkGateway();
			eDocLink.UpdateTime = DateTime.Now;
			access.ChangeLinkDetailId(eDocLink);
            return eDocLink;
		}

		/// <summary>
		/// An empty or null list returns a fresh empty list without fetching an id; otherwise the
		/// generator is asked for as many ids as there are items, and its result goes to the batch
		/// command.
		/// </summary>
		[MethodException(ExceptionVerbType.Insert)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BEEDocLink> BatchInsert(List<BEEDocLink> beInsertList)
		{
			if (beInsertList == null || beInsertList.Count == 0) { return new List<BEEDocLink>(); }

			// 追加する連番を新規に採番する。
			int newId = (new DAIdGenerator()).New(EDocLinkGateway.TableName, beInsertList.Count);

			// バッチインサートコマンドを実行する
			BatchInsertCommand<BEEDocLink> batch
				= new BatchInsertCommand<BEEDocLink>(EDocLinkGateway.TableName, 10, this.CreateBatchCommandDataList(), null, newId);
			// The same list instance is returned, so any values the batch writes into its items
			// are visible to the caller through both the argument and the result.
			batch.SetAllNewId = true;
            batch.Execute(beInsertList);
            return beInsertList;
		}
		#endregion

		#region バッチコマンド共通

		/// <summary>
		/// EDocLinkバッチコマンドの実行に使用するアイテムを優先度順に並べたコレクションを作成する。
		/// </summary>
		/// <returns>アイテムを優先度順に並べたコレクション</returns>
		private List<BatchCommandData<BEEDocLink>> CreateBatchCommandDataList()
		{
			// Columns are listed in the same order CreateFromReader reads them: Id, LinkType,
			// LinkId, URL, UpdateTime, LinkDetailId. LinkType is cast to short to match
			// DbType.Int16, and URL carries the gateway's maximum length.
			List<BatchCommandData<BEEDocLink>> bd = new List<BatchCommandData<BEEDocLink>>
			{
				new BatchCommandData<BEEDocLink>(EDocLink.Id, DbType.Int32, null, beInsert => beInsert.Id),
				new BatchCommandData<BEEDocLink>(EDocLink.LinkType, DbType.Int16, null, beInsert => (short)beInsert.LinkType),
				new BatchCommandData<BEEDocLink>(EDocLink.LinkId, DbType.Int32, null, beInsert => beInsert.LinkId),
				new BatchCommandData<BEEDocLink>(EDocLink.URL, DbType.String, EDocLinkGateway.URLMaxLength, beInsert => beInsert.URL),
				new BatchCommandData<BEEDocLink>(EDocLink.UpdateTime, DbType.DateTime, null, beInsert => TableGateway.ToDBDateTime(beInsert.UpdateTime)),
				new BatchCommandData<BEEDocLink>(EDocLink.LinkDetailId, DbType.Int32, null, beInsert => TableGateway.ToDBInt(beInsert.LinkDetailId))
			};

			return bd;
		}

		#endregion


		#endregion
		#region Create系
		
		/// <summary>
		/// Readerから値を拾ってBusinessEntityを作成する。
		/// 集合用
		/// </summary>
		/// <param name="reader">値を拾ってくるReader</param>
		/// <returns></returns>
            protected static BEEDocLink CreateFromReader(IDataReader reader)
        {
            // Columns are read by position starting at 0, so this relies on SelectPhrase listing
            // exactly these six columns in this order; reordering the SELECT would shift every
            // value. LinkType is read as Int16 and cast to the enum.
            BEEDocLink be = new BEEDocLink();
            int index = 0;
            be.Id = reader.GetInt32( index++ );
            be.LinkType = (EDocLinkType)reader.GetInt16(index++);
            be.LinkId = reader.GetInt32( index++ );
            be.URL = TableGateway.FromDBString(reader, index++);
            be.UpdateTime = TableGateway.FromDBDateTime(reader, index++);
            be.LinkDetailId = TableGateway.FromDBInt(reader, index++);

            return be;
        }
		#endregion
		#region Select系
		/// <summary>
		/// アイテムを抽出します。
		/// </summary>
		/// <param name="beCondition">検索条件</param>
		/// <returns>検索結果</returns>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BEEDocLink> Select(BEEDocLinkCondition beCondition)
		{
			// Plain search with no row lock, going through the same block splitting as the locking
			// overload.
			return Select(beCondition, false);
		}
		#endregion
		#region Register系
		/// <summary>
		/// 新規のアイテムを登録します。
		/// </summary>
		/// <param name="beInsert">挿入するアイテム情報</param>
		/// <returns>登録後のアイテム情報</returns>
		[MethodException(ExceptionVerbType.Insert)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual BEEDocLink Insert(BEEDocLink beInsert)
		{
			// Each call fetches one new id from the generator and stamps UpdateTime with local
			// time; both are written back into the argument, which is returned as the result.
			EDocLinkGateway access = new EDocLinkGateway();

			// 新規の ID を取得します。
            beInsert.Id = (new DAIdGenerator()).New(EDocLinkGateway.TableName);
			beInsert.UpdateTime = DateTime.Now;
			access.Insert(
                beInsert.Id,
				(short)beInsert.LinkType,
                beInsert.LinkId,
				beInsert.URL,
				TableGateway.ToDBDateTime(beInsert.UpdateTime),
				TableGateway.ToDBInt(beInsert.LinkDetailId)
				);
			return beInsert;
		}
		#endregion
		#region Delete系
		/// <summary>
		/// アイテムを削除します。
		/// </summary>
		/// <param name="beDelete">削除条件</param>
		/// <returns>削除件数</returns>
		[MethodException(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int Delete(BEEDocLink beDelete)
		{
			// Only the entity's Id is used; the other fields play no part in choosing the rows,
			// and the gateway's affected row count is returned.
			EDocLinkGateway access = new EDocLinkGateway();

			// 削除条件に基づいて、アイテムを削除します。
			int deleteCount = access.Delete(beDelete.Id);

			// 削除件数を返します。
			return deleteCount;
        }
        #endregion
        #region Select系
		/// <summary>
		/// アイテム群の件数を取得します。
		/// </summary>
		/// <param name="beCondition">抽出条件</param>
		/// <returns>抽出結果</returns>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int SelectCount(BEEDocLinkCondition beCondition)
		{
			throw new NotImplementedException("使っていません。");
		}
        #endregion
		#region Delete系
		/// <summary>
		/// アイテムを削除します。
		/// </summary>
		/// <param name="id">削除するID</param>
		/// <returns>削除件数</returns>
		[MethodException(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int Delete(int id)
		{
			throw new NotImplementedException("使っていません。");
		}
		#endregion
		#region Update系
		/// <summary>
		/// アイテムを更新します。
		/// </summary>
		/// <param name="beUpdate">更新アイテム</param>
		/// <param name="updatedCount">更新件数</param>
		/// <returns>更新後アイテム</returns>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual BEEDocLink Update(BEEDocLink beUpdate, out int updatedCount)
		{
			throw new NotImplementedException("使っていません。");
		}

		#endregion
	}
}
