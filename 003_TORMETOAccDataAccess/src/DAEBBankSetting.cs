/*
 * Reads and writes rows of the EBBankSetting table as BEEBBankSetting entities, each holding Id,
 * EBBankInformation, BankAccountId and UpdateTime. Select and SelectCount build SQL text in a
 * StringBuilder and pass it through AppendWherePhrase, which adds filter terms through a
 * WhereQueryBuilder that also collects the parameters. They then run the query through
 * EBBankSettingGateway, and Select maps each row with CreateFromReader. Insert and Update stamp
 * UpdateTime with local time before passing the columns to the gateway. DeleteForBankAccount sends
 * its own DELETE straight through Database.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
	[ExceptionContext("入出金口座設定", "DAEBB", ServerLayerType.DataAccess)]
	[LoggingContext]
	[SessionContext(SessionMode.FullAuto)]
	internal class DAEBBankSetting : ContextBoundObject
	{
		#region Constans

		/// <summary>
		/// Same text and code as the ExceptionContext attribute arguments above.
		/// </summary>
		internal const string Info = "入出金口座設定";

		internal const string ErrCode = "DAEBB";

		#endregion

		#region Business Methods

		[MethodException(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Required)]
		public Int32 DeleteForBankAccount(Int32 bankAccountId)
		{
			var sbQuery = new StringBuilder();
			var wqBuilder = new WhereQueryBuilder(sbQuery);
			sbQuery.AppendFormat("DELETE FROM {0}", "EBBankSetting");
			// When bankAccountId is zero or negative, no BankAccountId term is added and the
			// DELETE runs without that filter.
			if (bankAccountId > 0)
			{
				wqBuilder.Append<int>("BankAccountId", bankAccountId);
			}
			var db = new Database();
			return db.ExecuteCommand(sbQuery.ToString(), wqBuilder.Parameters.ToArray());
		}

		#endregion

		#region Not Implementation Methods

		[MethodException(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual Int32 Delete(Int32 id)
		{
			// Rows are deleted through Delete(BEEBBankSetting) or DeleteForBankAccount instead.
			throw new NotImplementedException("使っていません。");
		}

		#endregion
		#region Mstethods

		protected static BEEBBankSetting CreateFromReader(IDataReader reader)
		{
			var be = new BEEBBankSetting();
			// Columns are read by position, so they must come back in the order Id,
			// EBBankInformation, BankAccountId, UpdateTime; reordering the gateway's select
			// columns would misassign or fail these reads.
			var index = 0;
			be.Id = reader.GetInt32(index++);
			be.EBBankInformation = TableGateway.FromDBString(reader, index++);
			be.BankAccountId = reader.GetInt32(index++);
			be.UpdateTime = TableGateway.FromDBDateTime(reader, index++);
			return be;
		}

		protected static void AppendWherePhrase(
		  WhereQueryBuilder whereQuery, BEEBBankSettingCondition beCondition)
		{
			// A null condition adds no terms, so the query covers every row.
			if (beCondition == null)
			{
				return;
			}
			WhereQueryBuilderHelper.Append(whereQuery,
			  beCondition.IdOperator,
			  "Id",
			  beCondition.Id,
			  beCondition.IdCollection);

			WhereQueryBuilderHelper.Append(whereQuery,
			  beCondition.BankAccountIdOperator,
			  "BankAccountId",
			  beCondition.BankAccountId,
			  beCondition.BankAccountIdCollection);
		}

		#endregion
		#region Select

		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BEEBBankSetting> Select(BEEBBankSettingCondition beCondition, bool withUpdlock)
		{
			var res = new List<BEEBBankSetting>();
			var g = new EBBankSettingGateway();

			var sbQuery = new StringBuilder();
			var wqBuilder = new WhereQueryBuilder(sbQuery);
			sbQuery.Append(g.SelectPhrase);
			// The SQL Server lock hint goes before the filter terms, which the WhereQueryBuilder
			// writes into this same StringBuilder; the PostgreSQL hint is added at the very end
			// instead.
			if (withUpdlock)
			{
				sbQuery.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer());
			}
			if (beCondition != null)
			{
				AppendWherePhrase(wqBuilder, beCondition);
			}

			var sortKeys = new List<string>();
			// Without a condition the result is sorted by EBBankInformation; any other OrderBy
			// value leaves sortKeys empty and no ORDER BY is written.
			var orderByType = beCondition != null ? beCondition.OrderBy : BEEBBankSettingCondition.OrderByType.EBBankInformation;

			if (orderByType == BEEBBankSettingCondition.OrderByType.EBBankInformation)
			{
				sortKeys.AddRange(new[]
				{"EBBankInformation",
				});
			}

			if (sortKeys.Count > 0)
			{
				bool direction = true;
				// The direction flag stays true unless a condition is present and its
				// OrderByDirection is false.
				if (beCondition != null && !beCondition.OrderByDirection)
				{
					direction = false;
				}

				var sbAppend = new StringBuilder();
				sbAppend.Append(" ORDER BY ");
				sbAppend.Append
				   (string.Join(", ", sortKeys.ConvertAll(s => DatabaseFactory.GetOrderbyColumn(s, direction)).ToArray()));
				sbQuery.Append(sbAppend.ToString());
			}

			if (withUpdlock)
			{
				sbQuery.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql());
			}

			using (var rdr = g.ExecuteReader(sbQuery, wqBuilder.Parameters))
			{
				while (rdr.Read())
				{
					res.Add(CreateFromReader(rdr));
				}
			}

			return res;

		}

		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BEEBBankSetting> Select(BEEBBankSettingCondition beCondition)
		{
			// Plain reads take no lock hint.
			return this.Select(beCondition,false);
		}

		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual Int32 SelectCount(BEEBBankSettingCondition beCondition)
		{
			var g = new EBBankSettingGateway();

			var sbQuery = new StringBuilder();
			var wqBuilder = new WhereQueryBuilder(sbQuery);
			sbQuery.Append(g.SelectCountPhrase);
			if (beCondition != null)
			{
				AppendWherePhrase(wqBuilder, beCondition);
			}
			return (Int32)g.ExecuteScalar(sbQuery, wqBuilder.Parameters);
		}

		[MethodException(ExceptionVerbType.Create)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual BEEBBankSetting Insert(BEEBBankSetting beInsert)
		{
			var g = new EBBankSettingGateway();

			// Any Id the caller set is replaced with a new one generated for the EBBankSetting
			// table; the passed entity is modified and returned.
			beInsert.Id = (new DAIdGenerator()).New("EBBankSetting");
			beInsert.UpdateTime = DateTime.Now;

			g.Insert(beInsert.Id,
				beInsert.EBBankInformation,
				beInsert.BankAccountId,
				TableGateway.ToDBDateTime(beInsert.UpdateTime));

			return beInsert;
		}

		[MethodException(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual Int32 Delete(BEEBBankSetting beDelete)
		{
			var g = new EBBankSettingGateway();

			// Only the Id of the entity is used to pick the row.
			return g.Delete(beDelete.Id);
		}

		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		public virtual BEEBBankSetting Update(BEEBBankSetting beUpdate, out Int32 updatedCount)
		{
			var g = new EBBankSettingGateway();

			// The caller's entity gets the new timestamp even if the gateway updates no row; check
			// updatedCount to see whether a row was written.
			beUpdate.UpdateTime = DateTime.Now;

			updatedCount = g.Update(beUpdate.Id,
				beUpdate.EBBankInformation,
				beUpdate.BankAccountId,
				TableGateway.ToDBDateTime(beUpdate.UpdateTime));
			return beUpdate;
		}

		#endregion
	}
}
