/*
 * Left-pads account codes in the FinancialStatementsEdit table with zeros to a fixed width, using
 * PostgreSQL string functions. A single UPDATE sets CalcStartKmkCode, CalcEndKmkCode and
 * InsertPositionKmkCode, each through a CASE that either pads the value or keeps it, and stamps
 * UpdateTime on each row it touches. The number of updated rows is returned.
 */
using System;
using System.Text;
using System.Data;

using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
        /// <summary>
        /// 決算書パターンテーブルに参照するデータ・アクセス・クラスの内部実装を格納したクラスです。
        /// </summary>
        [
         SessionContext(SessionMode.None),
         ExceptionContext("決算書パターン", "DAFSP", ServerLayerType.DataAccess),
         LoggingContext()
        ]
        class DAFinancialStatementsPatternPostgres : DAFinancialStatementsPattern
        {
            #region 桁数調整

            /// <summary>
            /// 桁数の調整をする
            /// </summary>
            /// <param name="codeLength"></param>
            /// <returns></returns>
            [
            TransactionSupport(TransactionMode.Required),
            MethodException(ExceptionVerbType.Update)
            ]
            public override int AdjustCodeLengthFillZero(int codeLength)
            {
                int updatedCount = 0;

                StringBuilder queryText = new StringBuilder();
                WhereQueryBuilder query = new WhereQueryBuilder(queryText);

                queryText.AppendFormat("UPDATE {0} SET ", "FinancialStatementsEdit");

                #region 計算開始科目コード

                // Prefixes the trimmed code with @Zero and keeps the last @CodeLength characters.
                // With codeLength 5 and code '12', the joined string is '0000012' with length 7,
                // so the start is 7+1-5 = 3, giving '00012'. A longer code such as '1234567' keeps
                // only '34567'.
                queryText.AppendFormat("{0} = (CASE WHEN (RTRIM({0}) NOT LIKE @NotNumberCodePattern) THEN substring(@Zero || RTRIM({0}), length(@Zero || RTRIM({0}))+1 - @CodeLength) ELSE {0} END ) ", "CalcStartKmkCode");
                queryText.AppendLine(", ");

                #endregion

                #region 計算終了科目コード

                // Uses the same padding as CalcStartKmkCode. Each CASE tests only its own column,
                // so in a selected row any column whose test is false keeps its value.
                queryText.AppendFormat("{0} = (CASE WHEN (RTRIM({0}) NOT LIKE @NotNumberCodePattern) THEN substring(@Zero || RTRIM({0}), length(@Zero || RTRIM({0}))+1 - @CodeLength) ELSE {0} END ) ", "CalcEndKmkCode");
                queryText.AppendLine(", ");

                #endregion

                #region 挿入科目コード

                queryText.AppendFormat("{0} = (CASE WHEN (RTRIM({0}) NOT LIKE @NotNumberCodePattern) THEN substring(@Zero || RTRIM({0}), length(@Zero || RTRIM({0}))+1 - @CodeLength) ELSE {0} END ) ", "InsertPositionKmkCode");
                queryText.AppendLine(", ");

                #endregion

                // UpdateTime is set on every row the WHERE selects, even when none of its codes
                // change.
                queryText.Append("UpdateTime = @UpdateTime ");

                // Formatting 0 with "D" plus codeLength gives codeLength zeros; for example, "D5"
                // gives "00000".
                query.Parameters.Add(DatabaseFactory.CreateParameter("@Zero", DbType.String, 10, string.Format("{0:D" + codeLength.ToString() + "}", 0)));
                query.Parameters.Add(DatabaseFactory.CreateParameter("@CodeLength", DbType.Int32, codeLength));
                query.Parameters.Add
                    (
                        DatabaseFactory.CreateParameter
                        (
                            "@UpdateTime",
                            DbType.DateTime,
                            TableGateway.ToDBDateTime(System.DateTime.Now)
                        )
                    );

                // The WHERE repeats the three CASE tests joined by OR, so only rows where at least
                // one code passes its test are updated and counted.
                queryText.AppendLine(" WHERE ");

                queryText.AppendFormat("RTRIM({0}) NOT LIKE @NotNumberCodePattern", "CalcStartKmkCode");
                queryText.Append(" or ");
                queryText.AppendFormat("RTRIM({0}) NOT LIKE @NotNumberCodePattern", "CalcEndKmkCode");
                queryText.Append(" or ");
                queryText.AppendFormat("RTRIM({0}) NOT LIKE @NotNumberCodePattern", "InsertPositionKmkCode");

                // This one pattern is bound as @NotNumberCodePattern and shared by all six tests
                // in the statement. The parameter size is taken from the pattern's length.
                string notNumberCodePattern = "%[^0-9\n]%";

                query.Parameters.Add(DatabaseFactory.CreateParameter("@NotNumberCodePattern", DbType.String, notNumberCodePattern.Length, notNumberCodePattern));

                updatedCount = new Database().ExecuteCommand(queryText.ToString(), query.GetParameterArray());

                return updatedCount;

            }



            #endregion
        }
}
