/*
 * Supplies SQL fragments and a full monthly aggregation query for a DALinkHoujin subclass; the SQL
 * uses CAST AS numeric and || string concatenation. GetGetsujiQuery combines two sources with
 * UNION ALL: carried-forward balances from PastZan and period-split balances from DateZan. It then
 * joins the result to Kmk and KmkAttribute and sums thirteen period columns plus a total for each
 * KmkAttributeLinkNumber and GroupType. Every amount in both branches comes from
 * GetCalculateMoneyQueryForGetsuji, so the tax flag affects all of them alike.
 */
using System.Data.Common;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc;
using TORMETO.Acc.DataAccess;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
	[ExceptionContext("帳票",
		"DAREP",
		ServerLayerType.DataAccess)]
	[SessionContext(SessionMode.InTransaction)]
	[LoggingContext]
    class DALinkHoujinPostgres : TORMETO.Acc.DataAccess.DALinkHoujin
    {
        /// <summary>
        /// 月次で使用する金額計算用のクエリー文字列を取得します。
        /// </summary>
        /// <param name="isInTax">税込計算フラグ</param>
        /// <returns></returns>
        protected override string GetCalculateMoneyQueryForGetsuji(bool isInTax)
        {
            // Gives net debit minus credit, and adds the net tax when isInTax is true. For
            // example, DrMoney 1000, CrMoney 300, DrTaxMoney 100 and CrTaxMoney 30 give 770 with
            // tax and 700 without. The leading space lets callers append the fragment straight
            // after a comma or keyword.
            if (isInTax)
            {
                return " CAST((DrMoney - CrMoney) + (DrTaxMoney - CrTaxMoney) AS numeric)";
            }
            else
            {
                return " CAST((DrMoney - CrMoney) AS numeric)";
            }
        }

        /// <summary>
        /// 法人税用の月次データ取得SQLを取得します。
        /// </summary>
        /// <param name="beCondition">検索条件</param>
        /// <param name="outerMonthCoreList">月締リスト</param>
        /// <returns>月次データ取得SQL</returns>
        protected override string GetGetsujiQuery(BEAccCondition beCondition, List<OuterMonthlyCore> outerMonthCoreList)
        {
            StringBuilder queryString = new StringBuilder();

            // SQL文を作成
            queryString.Append("SELECT");
            queryString.Append(" Kmk.KmkAttributeLinkNumber AS KmkAttributeLinkNumber, KmkAttribute.GroupType AS KmkAttributeGroupType,");
            queryString.Append(" SUM(Kingaku0) AS GetsujiKingaku0, SUM(Kingaku1) AS GetsujiKingaku1, SUM(Kingaku2) AS GetsujiKingaku2, SUM(Kingaku3) AS GetsujiKingaku3, SUM(Kingaku4) AS GetsujiKingaku4,");
            queryString.Append(" SUM(Kingaku5) AS GetsujiKingaku5, SUM(Kingaku6) AS GetsujiKingaku6, SUM(Kingaku7) AS GetsujiKingaku7, SUM(Kingaku8) AS GetsujiKingaku8, SUM(Kingaku9) AS GetsujiKingaku9,");
            queryString.Append(" SUM(Kingaku10) AS GetsujiKingaku10, SUM(Kingaku11) AS GetsujiKingaku11, SUM(Kingaku12) AS GetsujiKingaku12, SUM(KingakuAll) AS GetsujiKingakuAll");
            queryString.Append(" FROM");

            /*** 科目ごと残高取得SQL ***/
            queryString.Append(" (SELECT PastZan.KmkId AS KmkId, " + GetCalculateMoneyQueryForGetsuji(beCondition.OtherCondition.IsInTax)); // 繰越値（前年度の繰越分、法人用PastZanテーブルから取得）
            queryString.Append(" AS Kingaku0,");
            // In this first branch KingakuAll is zero, so the grouped KingakuAll totals DateZan
            // movement only and leaves out the carry-forward held in Kingaku0.
            queryString.Append(" CAST(0 AS numeric) AS Kingaku1, CAST(0 AS numeric) AS Kingaku2, CAST(0 AS numeric) AS Kingaku3, CAST(0 AS numeric) AS Kingaku4,");
            queryString.Append(" CAST(0 AS numeric) AS Kingaku5, CAST(0 AS numeric) AS Kingaku6, CAST(0 AS numeric) AS Kingaku7, CAST(0 AS numeric) AS Kingaku8,");
            queryString.Append(" CAST(0 AS numeric) AS Kingaku9, CAST(0 AS numeric) AS Kingaku10, CAST(0 AS numeric) AS Kingaku11, CAST(0 AS numeric) AS Kingaku12, CAST(0 AS numeric) AS KingakuAll"); // 最初は必ず0として作成
            queryString.Append(" FROM PastZan");
            queryString.Append(" WHERE YearBefore = 1 AND Month > 0 AND ManageClass = 0 AND PastZan.HojoId IS NULL"); // YearBefore = 前年度の繰越フラグ
            queryString.Append(" UNION ALL");

            queryString.Append(" SELECT");
            // The second branch must list KmkId and the same fourteen amount columns in the same
            // order as the first, because UNION ALL matches columns by position.
            queryString.Append(" DateZan.KmkId AS KmkId, " + "CAST(0 AS numeric) AS Kingaku0,"); // 月次残高（法人用DateZanテーブルから取得）

            // count numbers the Kingaku columns: there is one CASE per closing period starting at
            // Kingaku1, then zero columns up to Kingaku12. With two periods, Kingaku1 and Kingaku2
            // test the two date ranges, Kingaku3 to Kingaku12 are zero, and count ends at 13. The
            // list must hold at most 12 periods, or a Kingaku13 column would appear and the
            // branches would no longer line up. An empty list gives zeros in all twelve columns.
            int count = 1;
            // 締日数分ネストしたCaseを作る
            outerMonthCoreList.ForEach(outerMonthlyCore =>
                {
                    // BETWEEN includes both ends, so a Date equal to one period's ToDate and the
                    // next period's FromDate would count in both. FromDate and ToDate are written
                    // into the SQL text as formatted values, not as parameters. Each CASE ends
                    // with a comma because KingakuAll always follows.
                    queryString.AppendFormat(" CASE WHEN Date BETWEEN {0} AND {1} THEN {2} ELSE CAST(0 AS numeric) END AS Kingaku{3},",
                                                outerMonthlyCore.FromDate,
                                                outerMonthlyCore.ToDate,
                                                GetCalculateMoneyQueryForGetsuji(beCondition.OtherCondition.IsInTax),
                                                count++);
                });
            // 12まで未使用分を0で埋め
            while (count <= 12)
            {
                queryString.AppendFormat(" CAST(0 AS numeric) AS Kingaku{0},", count++);
            }
            // KingakuAll takes the full amount of every DateZan row that passes the WHERE clause,
            // whether or not its Date falls inside a listed period.
            queryString.AppendFormat(" {0} AS KingakuAll", GetCalculateMoneyQueryForGetsuji(beCondition.OtherCondition.IsInTax)); // 法人用DateZanテーブルから取得

            queryString.Append(" FROM DateZan");
            queryString.Append(" WHERE Date > 0 AND");
            // This fragment sits between 'Date > 0 AND' and ' ManageClass = 0', so it must be
            // either empty or a condition that itself ends in AND.
            queryString.Append(GetCalcDateToQuery(beCondition.CalcDateTo)); // 集計日
            queryString.Append(" ManageClass = 0");
            queryString.Append(") AllDateZan"); // 科目ごと残高取得SQL（科目ごと月次残高（前年度の繰越＋新行＋月次残高合計））

            // The inner join drops amounts whose KmkId has no Kmk row. The left join keeps
            // accounts with no KmkAttribute match and groups them under a null GroupType.
            queryString.Append(" INNER JOIN Kmk ON AllDateZan.KmkId = Kmk.Id");
            queryString.Append(" LEFT OUTER JOIN KmkAttribute ON Kmk.KmkAttributeLinkNumber = KmkAttribute.LinkNumber");
            queryString.Append(" GROUP BY Kmk.KmkAttributeLinkNumber, KmkAttribute.GroupType");
            queryString.Append(" ORDER BY KmkAttributeLinkNumber");

            /*** ここまで科目ごと月次データ取得SQL ***/

            return queryString.ToString();
        }

        /// <summary>
        /// 法人税勘定科目内訳書モード用の補助住所結合を取得します。
        /// </summary>
        /// <returns>法人税勘定科目内訳書モード用の補助住所結合</returns>
        protected override string GetHojoAddressQuery()
        {
            // COALESCE turns a missing address part into an empty string, so one null part does
            // not make the whole HojoAddress null. The trailing comma means another select-list
            // item must follow.
            return " COALESCE(HojoUnion.Address1, '') || COALESCE(HojoUnion.Address2, '') AS HojoAddress,"; // 住所1 + 住所2
        }
    }
}
