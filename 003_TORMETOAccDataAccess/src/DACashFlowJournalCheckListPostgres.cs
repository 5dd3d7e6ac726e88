/*
 * Overrides the existence check of DACashFlowJournalCheckList for PostgreSQL: it selects only
 * JH.Id from the base FromQuery, adds the base WHERE phrase when a condition is given, and reports
 * whether the first read finds a row.
 */
using System;
using System.Text;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using System.Data;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// キャッシュフロー伝票リストデータアクセスＰｏｓｔｇｒｅｓ
    /// </summary>
    [LoggingContext]
    [SessionContext(TORMETO.BaseFramework.SessionMode.FullAuto)]
    [ExceptionContext("帳票", "DAREP", TORMETO.BaseFramework.ServerLayerType.DataAccess)]
    internal class DACashFlowJournalCheckListPostgres : DACashFlowJournalCheckList
    {
        #region IsExists

        protected override string SelectIsExistQuery()
        {
            return String.Format("SELECT JH.Id ");
        }

        /// <summary>
        /// 存在するか
        /// </summary>
        protected override bool IsExistCore(BEAccCondition beCondition)
        {
            var selectQuery = new StringBuilder();
            var whereQuery = new WhereQueryBuilder(selectQuery);

            selectQuery.Append(SelectIsExistQuery());
            selectQuery.Append(FromQuery());

            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }
            // LIMIT 1 stops after the first match; with a null beCondition no filter is added, so
            // any row in the FROM source makes the result true.
            selectQuery.Append("LIMIT 1");
            // データベースから値を取得・作成する
            bool status = false;
            using (IDataReader reader = new Database().ExecuteReader(selectQuery.ToString(), whereQuery.Parameters.ToArray(), CommandBehavior.Default))
            {
                status = reader.Read();
            }

            return status;
        }

        #endregion
    }
}
