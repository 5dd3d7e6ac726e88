/*
 * Finds one neighbouring journal header id on PostgreSQL by building a single SQL text. That text
 * turns nested-loop joins off, selects one HeaderId from JournalHeader and JournalData using the
 * inherited AppendWherePhrase filters, orders by id or by date and number, and turns nested loops
 * back on. In date order with a previous header id, a derived table supplies that header's date,
 * number and id so the query can step strictly past it. The first id read is returned, or 0 when
 * nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 仕訳データアクセスクラス(Postgre用)
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    [ExceptionContext("仕訳", "DAJNL", ServerLayerType.DataAccess)]
    [LoggingContext()]
    class DAJournalPostgres : DAJournal
    {
        /// <summary>
        /// 仕訳(ヘッダ)を取得(SQL文を直接発行)
        /// </summary>
	    /// <param name="beCondition">仕訳検索条件エンティティ</param>
	    /// <param name="withUpdlock">行ロックを行うかどうか</param>
	    /// <returns>仕訳ID</returns>
        public override Int32 SelectNeighbor(BEInputSlipCondition beCondition, bool withUpdlock)
        {
            List<Int32> ids = new List<int>();
            JournalHeaderGateway headerGateway = new JournalHeaderGateway();
            StringBuilder query = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(query);
            // The planner setting is switched off before the SELECT and switched back on at the
            // end of the same command text, so the change applies only while this batch runs.
            query.Append("set enable_nestloop = off;");
            query.AppendLine();
            // The SQL Server form of the one-row limit goes right after SELECT, while the
            // PostgreSQL form is appended after ORDER BY further down; each sits where its own
            // dialect expects it.
            query.AppendFormat("SELECT {0} ", DatabaseFactory.GetTopForSqlServer(1));
            // No join condition is written here, so any link between the two tables comes from the
            // WHERE text added by AppendWherePhrase.
            query.AppendFormat("HeaderId" +
                                " FROM JournalHeader" +
                                ", JournalData"
            );
            if ((beCondition != null) &&
                (beCondition.OrderBy == BEInputSlipCondition.OrderByType.Date) &&
                (beCondition.PreJournalHeaderId != 0))
            {
                // Exposes the previous header's Id, Date and Number as PreId, PreDate and
                // PreNumber for the comparison added below; the id is inlined as a number.
                query.Append(", (SELECT Id AS PreId, Date AS PreDate, Number AS PreNumber FROM JournalHeader WHERE JournalHeader.Id = " + beCondition.PreJournalHeaderId.ToString() + ") AS PreJournalHeader");
            }
            if (withUpdlock == true)
            {
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);

                // 前仕訳条件
                if ((beCondition.OrderBy == BEInputSlipCondition.OrderByType.Date) &&
                    (beCondition.PreJournalHeaderId != 0))
                {
                    String compareStr = beCondition.OrderByDirection == true ? ">" : "<";
                    // Compares the key (Date, Number, Id) with the previous header's key in
                    // lexical order; e.g. with '>' and previous (date D, number 3, id 50), a row
                    // is kept if it has a later date, date D with number 4 or more, or date D,
                    // number 3 and id 51 or more.
                    whereQuery.AppendQuery(" AND (JournalHeader.Date " + compareStr + " PreDate OR (JournalHeader.Date = PreDate AND JournalHeader.Number " + compareStr + " PreNumber) OR (JournalHeader.Date = PreDate AND JournalHeader.Number = PreNumber AND JournalHeader.Id " + compareStr + " PreId))");
                }
            }
            StringBuilder order = new StringBuilder();
            if ((beCondition == null) ||
                (beCondition.OrderBy == BEInputSlipCondition.OrderByType.Id))
            {
                // ＩＤ順
                order.AppendFormat(" ORDER BY HeaderId");
                // Id order runs descending when there is no condition, no HeaderId or a
                // smaller-than operator, so the nearest lower id comes first; otherwise it runs
                // ascending so the nearest higher id comes first.
                order.Append(((beCondition == null) || (beCondition.HeaderId == 0) || (beCondition.HeaderIdOperator == WhereQueryOperator.SmallerThan)) ? " DESC" : " ASC");
            }
            else
            {
                // 日付順
                order.AppendFormat(" ORDER BY JournalData.DateClass / 100{0}, JournalData.Number{0}, JournalData.HeaderId{0}", (beCondition.OrderByDirection ? " ASC" : " DESC"));
            }
            query.Append(order.ToString());
            query.AppendFormat(" {0}", DatabaseFactory.GetTopForPostgeSql(1));
            if (withUpdlock == true)
            {
                // The PostgreSQL row lock comes after the limit, at the end of the SELECT, unlike
                // the SQL Server hint placed after the table list.
                query.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }
            query.AppendLine(";");
            query.Append("set enable_nestloop = on;");

            // Values collected by the where builder are passed as parameters alongside the text,
            // and the reader is disposed after the loop.
            using (IDataReader reader = headerGateway.ExecuteReader(query, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    ids.Add(TableGateway.FromDBInt(reader, 0));
                }
            }

            // Only the first id counts, because the query is ordered so the nearest match comes
            // first; 0 stands for no neighbouring journal.
            if (ids.Count > 0)
            {
                return ids[0];
            }
            else
            {
                return 0;
            }
        }
    }
}
