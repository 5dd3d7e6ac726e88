/*
 * Builds and runs the PostgreSQL query for the journal check list. SelectCheckList creates the
 * SELECT part with the allocation join. It adds WHERE conditions through a WhereQueryBuilder that
 * writes into the same StringBuilder and collects the parameters, then appends ORDER BY. It wraps
 * the finished text in planner settings, executes it, and turns each row into a header entity.
 */
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 仕訳チェックリスト用PostgreSQLデータアクセスクラスです。
    /// </summary>
    [LoggingContext]
    [SessionContext(SessionMode.ConsumeSession)]
    [ExceptionContext("帳票", "DAREP", ServerLayerType.DATA)]
    internal class DAJournalCheckListPostgres : DAJournalCheckList
    {
        /// <summary>
        /// Must run only on the finished query: it inserts at the start and appends at the end, so
        /// "SELECT … ORDER BY x" becomes "set enable_seqscan=off;SELECT … ORDER BY x;set
        /// enable_seqscan=default;".
        /// </summary>
        private void AppendSeqscanDisable(StringBuilder queryString)
        {
            //全検索を回避する為にセッションレベルで設定を行う
            queryString.Insert(0, "set enable_seqscan=off;");
            // Restores the planner default in the same command, so later statements on the session
            // are not affected by the off setting.
            queryString.Append(";set enable_seqscan=default;");
        }

        /// <summary>
        /// 仕訳チェックリストを取得します。
        /// </summary>
        /// <param name="type">帳票の種類</param>
        /// <param name="beCondition">抽出条件Entity</param>
        /// <param name="journalNumberMode">仕訳NOモード</param>
        /// <returns>仕訳チェックリスト ヘッダ見出しEntity</returns>
        [MethodException(ExceptionVerbType.High)]
        [TransactionSupport(TransactionMode.NotRequired)]
        public override List<BEJournalCheckListHeader> SelectCheckList(CheckListType type, BEAccCondition beCondition, JournalNumberMode journalNumberMode)
        {
            //返却用
            List<BEJournalCheckListHeader> ret = new List<BEJournalCheckListHeader>();
            //Database
            Database db = new Database();

            //SQLクエリ文字列
            StringBuilder queryString = new StringBuilder();
            //SQLクエリパラメータ生成
            WhereQueryBuilder query = new WhereQueryBuilder(queryString);

            //仕訳伝票ヘッダ
            queryString.Append(CreateSelectPartQuery(true));

            //条件から抽出するWHERE句を作成する
            AppendWherePhrase(type, query, beCondition);

            //順序から抽出するORDER BY句を作成する
            queryString.Append(CreateOrderPartQuery(beCondition.SortOrderType, journalNumberMode));

            // Called after ORDER BY is appended; anything appended later would run after the reset
            // statement.
            AppendSeqscanDisable(queryString);

            // SQLを実行して結果を取得
            using (System.Data.IDataReader idr = db.ExecuteReader(queryString.ToString(), query.Parameters.ToArray(), System.Data.CommandBehavior.Default))
            {
                // Because of the LEFT OUTER JOIN, a header with several allocation rows yields
                // several rows, and each one is added.
                while (idr.Read())
                {
                    // true mirrors the allocation join requested for the SELECT part.
                    ret.Add(CreateFromReader(idr, true));
                }
            }
            // Empty list when no rows matched.
            return ret;
        }

        /// <summary>
        /// SELECT文を生成します。
        /// </summary>
        /// <param name="allocationJoin">配賦明細の結合の有無</param>
        /// <returns></returns>
        protected override string CreateSelectPartQuery(bool allocationJoin)
        {
            //SQLクエリ文字列
            StringBuilder queryString = new StringBuilder();

            //仕訳伝票ヘッダ
            queryString.Append("SELECT JH.Id, JH.Date, JH.Number, JH.JournalClass, JH.ManageClass, JH.State, JH.LineTotalCount, ");
            queryString.Append("JH.InputDateTime, JH.InputAreaUserId, JH.InputUserBuId, JH.DeleteDateTime, JH.DeleteAreaUserId, ");
            queryString.Append("JH.DeleteUserBuId, JH.InputProgramClass, JH.InputMode, JH.InputModuleName, JH.ApprovalAreaUserId1, ");
            queryString.Append("JH.ApprovalAreaUserId2, JH.ApprovalAreaUserId3, JH.ApprovalAreaUserId4, JH.ApprovalDateTime1, ");
            queryString.Append("JH.ApprovalDateTime2, JH.ApprovalDateTime3, JH.ApprovalDateTime4, JH.OldId, JH.OrgId, JH.Reserve1, ");
            queryString.Append("JH.Reserve2, JH.Reserve3, JH.ReserveMoney1, JH.ReserveMoney2, JH.ReserveMoney3, JH.ReserveString1, ");
            queryString.Append("JH.ReserveString2, JH.ReserveString3, JH.UpdateTime, ");
            // Correlated subquery giving the largest LabelId among this header's JournalRem rows,
            // or NULL when it has none.
            queryString.Append("(SELECT MAX(JournalRem.LabelId) FROM JournalRem GROUP BY JournalHeaderId HAVING Journalrem.JournalHeaderId = JH.Id) AS LabelId");

            //配賦明細
            if (allocationJoin)
            {
                // The allocation columns follow LabelId, so the column layout depends on
                // allocationJoin.
                queryString.Append(", JA.Id, JA.TaxAccountMode, JA.CalcType, JA.CalcPeriodFrom, JA.CalcPeriodTo, JA.ManageClassTypeFlags, JA.BuId, JA.KmkId, JA.HojoId, JA.Money");
            }

            queryString.Append(" FROM JournalHeader AS JH");

            //仕訳配賦明細
            if (allocationJoin)
            {
                // The outer join keeps headers that have no allocation rows; their JA columns are
                // NULL.
                queryString.Append(" LEFT OUTER JOIN JournalAllocation AS JA ON JH.Id = JA.JournalHeaderId");
            }

            // Returns only the SELECT/FROM part; WHERE and ORDER BY are added by the caller.
            return queryString.ToString();
        }
    }
}
