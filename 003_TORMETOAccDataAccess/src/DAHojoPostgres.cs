/*
 * Zero-pads the all-digit codes of one HojoType in the union table to codeLength characters. It
 * then sets UpdateTime on the Hojo rows whose HojoUnionId points at those union rows. When any
 * union row changed, it writes sync-log entries for both tables. The method returns only the first
 * statement's row count.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Common;
using TORMETO.BusinessComponent;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
	[ExceptionContext("補助中小科目", "DAHJO", ServerLayerType.DataAccess)]
	[LoggingContext]
	[SessionContext(SessionMode.FullAuto)]
	internal class DAHojoPostgres : DAHojo
	{
		/// <summary>
		/// 補助マスタ及び結合体の補助内容を行えに合った桁数に修正します。
		/// </summary>
		/// <param name="entryHojoType">入力補助の種類</param>
		/// <param name="codeLength">桁数</param>
		/// <returns></returns>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Required)]
		public override int AdjustCodeLengthFillZero(HojoType entryHojoType, int codeLength)
		{
			StringBuilder buffer = new StringBuilder();
			WhereQueryBuilder whereQuery = new WhereQueryBuilder(buffer);
			var updateTime = DateTime.Now;

			var zeroPhrase = new StringBuilder();
			// The pattern is codeLength dots anchored at the end, so substring keeps the last
			// codeLength characters. With codeLength 4, the pattern is '....$' and @Zero is
			// '0000'. Code '12' becomes '000012' and then '0012', while Code '123456' becomes
			// '3456'.
			for (int i = 0; i < codeLength; i++)
			{
				zeroPhrase.Append(".");
			}
			zeroPhrase.Append("$");

			var substringPhrase = string.Format("substring(@Zero || RTRIM(Code) from '{0}')", zeroPhrase.ToString());

			//ゼロを付加
			buffer.AppendFormat("UPDATE {0} SET ", HojoUnionGateway.TableName);
			buffer.Append("Code = ");
			buffer.Append(substringPhrase);

			buffer.Append(", ");
			// ExtendedCode is padded the same way only where it equals Code. In an UPDATE, this
			// comparison reads the row's values from before the statement changes them.
			buffer.Append("ExtendedCode = (CASE WHEN Code = ExtendedCode THEN ");
			buffer.Append(substringPhrase);		//Code同じならExtendedCode
			buffer.Append(" ELSE ExtendedCode END)");

			whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Zero", DbType.String, 10, string.Format("{0:D" + codeLength.ToString() + "}", 0)));

			whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@CodeLength", DbType.Int32, codeLength));
			var notNumberCodePattern = @"^[0-9]*$";

			buffer.Append(" WHERE ");
			// Only codes whose trimmed text is all digits are padded, so codes with letters keep
			// their value.
			buffer.Append("(RTRIM(Code) ~ @NotNumberCodePattern) "); //数字のみのもの
			whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(
				"@NotNumberCodePattern",
				DbType.String,
				notNumberCodePattern.Length,
				notNumberCodePattern));

			WhereQueryBuilderHelper.Append(whereQuery, WhereQueryOperator.Equal, "HojoType", entryHojoType);

			// ベース補助はレプリケーションの対象外のため、Databaseクラスを使用する
			// 更新行数 := HojoUnion
			int updateCount = new Database().ExecuteCommand(buffer.ToString(), whereQuery.GetParameterArray());

			buffer = new StringBuilder();
			whereQuery = new WhereQueryBuilder(buffer);

			// This runs after the padding. Padded codes are still all digits, so the subquery
			// picks the same union rows the first statement changed.
			buffer.AppendFormat("UPDATE {0} SET UpdateTime = @UpdateTime", HojoGateway.TableName);
			buffer.Append(" WHERE ");
			buffer.Append("HojoUnionId IN(");
			buffer.AppendFormat("SELECT Id FROM {0}", HojoUnionGateway.TableName);
			buffer.Append(" WHERE ");
			buffer.Append("(RTRIM(Code) ~ @NotNumberCodePattern) "); //数字のみのもの
			whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(
				"@NotNumberCodePattern",
				DbType.String,
				notNumberCodePattern.Length,
				notNumberCodePattern));

			WhereQueryBuilderHelper.Append(whereQuery, WhereQueryOperator.Equal, "HojoType", entryHojoType);

			buffer.Append(")");
			whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(updateTime)));
			new Database().ExecuteCommand(buffer.ToString(), whereQuery.GetParameterArray());

			//--- sync_log
			if (updateCount > 0)
			{
				var identifierMessage = string.Format(SyncLogHojoTypeFormat, (short)entryHojoType);
				var localDb = new LocalDatabase();
				localDb.WriteSyncLog(HojoGateway.TableName, SyncCommandType.Update, identifierMessage);
				localDb.WriteSyncLog(HojoUnionGateway.TableName, SyncCommandType.Update, identifierMessage);
			}

			return updateCount;
		}
	}
}
