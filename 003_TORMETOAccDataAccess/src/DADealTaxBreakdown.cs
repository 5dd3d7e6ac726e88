/*
 * Reads, counts, inserts, updates and deletes DealTaxBreakdown rows, and every public method
 * creates its own DealTaxBreakdownGateway, so calls share no state. Select takes the gateway's
 * select phrase, adds an optional lock clause, reads rows and maps each one with CreateFromReader,
 * whose column order must match that phrase. Insert and Update pass the entity's six fields to the
 * gateway in one fixed order and return the same entity. Delete removes either the row keyed by
 * DealDataId and LineNumber, or whatever the gateway's parameterless Delete removes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;

using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	/// DealTaxBreakdownの非トランザクションデータアクセスクラスです。
	/// </summary>
	[ExceptionContext(DADealTaxBreakdown.Info, DADealTaxBreakdown.ErrCode, ServerLayerType.DataAccess)]
	[LoggingContext]
	[SessionContext(SessionMode.FullAuto)]
	internal class DADealTaxBreakdown : ContextBoundObject
	{

		#region Data Access Object
		/// <summary>
		/// Info and ErrCode are used as arguments of the ExceptionContext attribute on the class,
		/// so they must remain compile-time constants.
		/// </summary>
		internal const string Info = "取引データ税内訳情報";
		internal const string ErrCode = "DADTB";

		/// <summary>
		/// コンストラクタです。
		/// </summary>
		public DADealTaxBreakdown()
		{
		}
		#endregion

		#region Access to database by key
		/// <summary>
		/// リストを全数取得します。検索対象がないときは空のリストを返します。
		/// </summary>
		/// <param name="withUpdlock">更新ロックを使用するかどうか。</param>
		/// <returns>検索結果のリスト。</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Find)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BEDealTaxBreakdown> Select(Boolean withUpdlock)
		{
			List<BEDealTaxBreakdown> beResultList = new List<BEDealTaxBreakdown>();

			// SELECT句
			DealTaxBreakdownGateway gateway = new DealTaxBreakdownGateway();
			StringBuilder sql = new StringBuilder();
			// No condition is added to this builder, so the statement has no filter and every row
			// is read; its Parameters collection reaches the gateway empty.
			WhereQueryBuilder whereQuery = new WhereQueryBuilder(sql);
			sql.Append(gateway.SelectPhrase);

			// With withUpdlock true, the SQL Server hint is placed straight after the select
			// phrase and the PostgreSQL hint after it; with false the statement is the bare select
			// phrase.
			if (withUpdlock)
			{
				sql.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
			}

			if (withUpdlock)
			{
				sql.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
			}

			// The using block closes the reader even if mapping a row throws, and when no rows are
			// found the method returns an empty list, not null.
			using (IDataReader reader = gateway.ExecuteReader(sql, whereQuery.Parameters))
			{
				while (reader.Read())
				{
					beResultList.Add(CreateFromReader(reader));
				}
			}

			return beResultList;
		}

		/// <summary>
		/// 更新ロックを使用せずにリストを全数取得します。検索対象がないときは空のリストを返します。
		/// </summary>
		/// <returns>検索結果のリスト。</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Find)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BEDealTaxBreakdown> Select()
		{
			return Select(false);
		}

		/// <summary>
		/// 件数を取得します。
		/// </summary>
		/// <returns>件数。</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Find)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int SelectCount()
		{
			DealTaxBreakdownGateway gateway = new DealTaxBreakdownGateway();
			StringBuilder sql = new StringBuilder();
			WhereQueryBuilder whereQuery = new WhereQueryBuilder(sql);
			sql.Append(gateway.SelectCountPhrase);

			// The scalar is unboxed straight to int, so a count returned as any other numeric type
			// would throw InvalidCastException here.
			return (int)gateway.ExecuteScalar(sql, whereQuery.Parameters);
		}

		/// <summary>
		/// 新規行を挿入します。挿入できないときは例外をスローします。
		/// </summary>
		/// <param name="beInsert">挿入する値。動的プロパティは任意です。</param>
		/// <returns>挿入した値。</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Insert)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual BEDealTaxBreakdown Insert(BEDealTaxBreakdown beInsert)
		{
			// TaxClassification is cast to Int16 to match the GetInt16 read in CreateFromReader;
			// no key or timestamp is generated, and the entity comes back unchanged.
			new DealTaxBreakdownGateway().Insert(
				beInsert.DealDataId,
				beInsert.LineNumber,
				(Int16)beInsert.TaxClassification,
				beInsert.TaxRate,
				beInsert.Money,
				beInsert.TaxMoney
			);

			return beInsert;
		}

		/// <summary>
		/// 行を削除します。削除できないときは例外をスローします。
		/// </summary>
		/// <param name="beDelete">削除する行を表すBE。</param>
		/// <returns>削除した行数。</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int Delete(BEDealTaxBreakdown beDelete)
		{
			// Only the row of the entity's DealDataId and LineNumber is removed.
			StringBuilder sql = new StringBuilder("DELETE FROM DealTaxBreakdown");
			// The builder writes its conditions into sql after the DELETE text, and its Parameters
			// carry both key values to ExecuteCommand.
			WhereQueryBuilder whereQuery = new WhereQueryBuilder(sql);
			whereQuery.Append<int>("DealDataId", beDelete.DealDataId);
			whereQuery.Append<int>("LineNumber", beDelete.LineNumber);
			return new DealTaxBreakdownGateway().ExecuteCommand(sql, whereQuery.Parameters);
		}
		/// <summary>
		/// 行を削除します。削除できないときは例外をスローします。
		/// </summary>
		/// <returns>削除した行数。</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual int Delete()
		{
			return new DealTaxBreakdownGateway().Delete();
		}

		/// <summary>
		/// 行を更新します。更新できないときは例外をスローします。
		/// </summary>
		/// <param name="beUpdate">更新する行を表すBE。動的プロパティは任意です。Mapの値が正しい行が更新対象となります。</param>
		/// <param name="updatedCount">更新した行数</param>
		/// <returns>更新した値。</returns>
		[MethodExceptionAttribute(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual BEDealTaxBreakdown Update(BEDealTaxBreakdown beUpdate, out int updatedCount)
		{
			DealTaxBreakdownGateway gateway = new DealTaxBreakdownGateway();

			// Only updatedCount shows whether a row matched, because the entity is returned
			// exactly as it was passed in.
			updatedCount = gateway.Update(
				beUpdate.DealDataId,
				beUpdate.LineNumber,
				(Int16)beUpdate.TaxClassification,
				beUpdate.TaxRate,
				beUpdate.Money,
				beUpdate.TaxMoney
			);

			return beUpdate;
		}
		#endregion

		#region Translate ResultSet to BusinessEntity
		/// <summary>
		/// 引数の行データリーダーをもとにBusinessEntityを生成して返します。
		/// 各クラスごとに用意されます。
		/// </summary>
		/// <param name="reader">元になる行データリーダー。Selectから受け取ります。</param>
		/// <returns>生成されたBusinessEntity。</returns>
		protected static BEDealTaxBreakdown CreateFromReader(IDataReader reader)
		{
			BEDealTaxBreakdown beDealTaxBreakdown = new BEDealTaxBreakdown();

			// i walks the columns in a fixed order (DealDataId, LineNumber, TaxClassification,
			// TaxRate, Money, TaxMoney), so the select phrase and this sequence must change
			// together.
			int i = 0;
			beDealTaxBreakdown.DealDataId = reader.GetInt32(i++);
			beDealTaxBreakdown.LineNumber = reader.GetInt32(i++);
			beDealTaxBreakdown.TaxClassification = (TaxClassification)reader.GetInt16(i++);
			beDealTaxBreakdown.TaxRate = reader.GetInt16(i++);
			beDealTaxBreakdown.Money = reader.GetDecimal(i++);
			beDealTaxBreakdown.TaxMoney = reader.GetDecimal(i);

			return beDealTaxBreakdown;
		}
		#endregion
	}
}
