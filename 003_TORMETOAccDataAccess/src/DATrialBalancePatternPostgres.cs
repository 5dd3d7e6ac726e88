/*
 * Rewrites the three account-code columns of TrialBalanceEdit in one PostgreSQL UPDATE, so each
 * code that contains a digit is left-padded with zeros or trimmed to a fixed width. The statement
 * text and its named parameters are built side by side, then run through a new Database instance,
 * and the affected row count is returned.
 */
using System;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using System.Data;
using System.Text;

namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	/// 試算表パターン出力のデータベースアクセスを行うテーブル操作クラスです。
	/// </summary>
	[LoggingContext]
	[ExceptionContext("試算表パターン", "DATBP", ServerLayerType.DataAccess)]
	[SessionContext(SessionMode.InSession)]
	internal class DATrialBalancePatternPostgres : DATrialBalancePattern
	{
		#region Public メソッド

		/// <summary>
		/// 指定した桁数に、コード桁数をそろえます。 
		/// </summary>
		/// <param name="codeLength">コードの桁数</param>
		/// <returns>影響を受けた行数</returns>
		[MethodException(ExceptionVerbType.UpdateException)]
		[TransactionSupport(TransactionMode.Requires)]
		public override int AdjustCodeLengthFillZero(int codeLength)
		{
			int result = 0;
			StringBuilder queryString = new StringBuilder();
			WhereQueryBuilder whereBuilder = new WhereQueryBuilder(queryString);
			queryString.AppendFormat("UPDATE {0} SET ", "TrialBalanceEdit");
			// Left-pads with zeros and keeps the last @CodeLength characters; with length 5, "12"
			// gives "0000012" and substring from 8-5=3 yields "00012". Codes with no digits fail
			// the match and keep their stored value through the ELSE.
			queryString.AppendFormat(
                    "{0} = (CASE WHEN (RTRIM({0}) !~ @NotNumberCodePattern) THEN substring(@Zero || RTRIM({0}), length(@Zero || RTRIM({0}))+1 - @CodeLength) ELSE {0} END ) ", 
                    "CalcStartKmkCode");
			queryString.AppendLine(", ");
			queryString.AppendFormat(
                    "{0} = (CASE WHEN (RTRIM({0}) !~ @NotNumberCodePattern) THEN substring(@Zero || RTRIM({0}), length(@Zero || RTRIM({0}))+1 - @CodeLength) ELSE {0} END ) ", 
                    "CalcEndKmkCode");
			queryString.AppendLine(", ");
			queryString.AppendFormat(
                    "{0} = (CASE WHEN (RTRIM({0}) !~ @NotNumberCodePattern) THEN substring(@Zero || RTRIM({0}), length(@Zero || RTRIM({0}))+1 - @CodeLength) ELSE {0} END ) ", 
                    "InsertPositionKmkCode");
			queryString.AppendLine(", ");
			queryString.Append("UpdateTime = @UpdateTime ");
			// @Zero holds codeLength zeros, made by formatting 0 with a D specifier, so codeLength
			// 5 gives "00000"; prefixing that many zeros makes every trimmed code at least
			// codeLength long before the cut.
			whereBuilder.Parameters.Add(
                    DatabaseFactory.CreateParameter(
                    "@Zero", 
                    DbType.String,
					10,
                    string.Format("{0:D" + codeLength.ToString() + "}", 0)));
			whereBuilder.Parameters.Add(
                    DatabaseFactory.CreateParameter("@CodeLength", DbType.Int32, codeLength));
			whereBuilder.Parameters.Add(
                    DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(DateTime.Now)));
			// The WHERE repeats the CASE tests, so only rows where at least one of the three codes
			// has a digit are updated and get a new UpdateTime; in such a row, a code with no
			// digit is rewritten with itself.
			queryString.AppendLine(" WHERE ");
			queryString.AppendFormat("RTRIM({0}) !~ @NotNumberCodePattern", "CalcStartKmkCode");
			queryString.Append(" or ");
			queryString.AppendFormat("RTRIM({0}) !~ @NotNumberCodePattern", "CalcEndKmkCode");
			queryString.Append(" or ");

			// The pattern matches strings with no digit at all, so !~ selects codes containing at
			// least one digit anywhere.
			string pattern = @"^[^0-9]*$";
			queryString.AppendFormat("RTRIM({0}) !~ @NotNumberCodePattern", "InsertPositionKmkCode");
			whereBuilder.Parameters.Add(
                    DatabaseFactory.CreateParameter("@NotNumberCodePattern", DbType.String, pattern.Length, pattern));

			Database database = new Database();
			// Parameters are bound by name, so adding @NotNumberCodePattern last does not matter;
			// the count ExecuteCommand reports is returned unchanged.
			result = database.ExecuteCommand(queryString.ToString(), whereBuilder.GetParameterArray());

			return result;
		}
		#endregion
	}
}
