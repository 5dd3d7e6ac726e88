/*
 * Finds up to three existing deal records that best resemble a given deal. GetCandidate builds one
 * three-level PostgreSQL query. The innermost level scores each DealData row with per-field match
 * flags and value lengths. The middle level keeps rows with at least one match and numbers them in
 * ranking order, and the outer level keeps the first three numbers. Filtering by the base class's
 * where string, and optionally by who input the linked journals, happens before numbering, so
 * ranks count only eligible rows.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;

using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// Overrides the candidate search of DADealData with SQL that relies on PostgreSQL string
    /// concatenation (||) and LENGTH.
    /// </summary>
    internal class DADealDataPostgres : DADealData
    {
        [MethodExceptionAttribute(ExceptionVerbType.Select), TransactionSupport(TransactionMode.Required)]
        public override List<BEDealData> GetCandidate(BEDealData beDealData, BEAreaUser beAreaUser, BuManageMode buManageMode, bool useBelongingBase)
        {
            // Stays empty, not null, when nothing matches.
            List<BEDealData> beList = new List<BEDealData>();

            Database database = new Database();

            StringBuilder query = new StringBuilder();
            // The builder holds the one parameter list for the whole query: the hand-written
            // fragments below add their parameters to it, and CreateWhereString receives the same
            // builder, so every parameter reaches ExecuteReader in a single array.
            WhereQueryBuilder whereQueryBuilder = new WhereQueryBuilder(query);

            query.Append("SELECT MT2.Id, MT2.Number, MT2.IncomeExpenditureType, MT2.Date, MT2.ImportDateTime, MT2.Customer, MT2.Money, MT2.Bu, MT2.Item, MT2.Summary, MT2.URL, MT2.Text1, MT2.Text2, MT2.Text3, MT2.Text4, MT2.Text5, MT2.Number1, MT2.Number2, MT2.Number3, MT2.Number4, MT2.Number5, MT2.State, MT2.UpdateTime, MT2.Source, MT2.RegistrationNumber, MT2.ReceivedEInvoiceId, Row_No");
            query.Append(" FROM (");
            query.Append("SELECT MT.Id, MT.Number, MT.IncomeExpenditureType, MT.Date, MT.ImportDateTime, MT.Customer, MT.Money, MT.Bu, MT.Item, MT.Summary, MT.URL, MT.Text1, MT.Text2, MT.Text3, MT.Text4, MT.Text5, MT.Number1, MT.Number2, MT.Number3, MT.Number4, MT.Number5, MT.State, MT.UpdateTime, MT.Source, MT.RegistrationNumber, MT.ReceivedEInvoiceId");
            // A registration number hit outranks any number of text hits. Among equal hit counts,
            // rows whose matched values are shortest come first, then rows with a matching tax row
            // count, then the newest import and highest Id as final tie-breakers.
            query.Append(",Row_Number() over(ORDER BY MT.match_RegistrationNumber DESC,(MT.match_customer+MT.match_item+MT.match_summary+MT.match_bu+MT.match_text1+MT.match_text2+MT.match_text3+MT.match_text4+MT.match_text5) DESC");
            // An unmatched field scores 999, so ascending order puts it after any matched length.
            // Example: searching only Customer "ABC" gives "ABC Co" (6) and "ABC Trading" (11) one
            // hit each, so "ABC Co" gets Row_No 1.
            query.Append(",CASE WHEN MT.match_customer = 1 THEN MT.len_customer ELSE 999 END");
            query.Append(",CASE WHEN MT.match_item = 1 THEN MT.len_item ELSE 999 END");
            query.Append(",CASE WHEN MT.match_summary = 1 THEN MT.len_summary ELSE 999 END");
            query.Append(",CASE WHEN MT.match_bu = 1 THEN MT.len_bu ELSE 999 END");
            query.Append(",CASE WHEN MT.match_text1 = 1 THEN MT.len_text1 ELSE 999 END");
            query.Append(",CASE WHEN MT.match_text2 = 1 THEN MT.len_text2 ELSE 999 END");
            query.Append(",CASE WHEN MT.match_text3 = 1 THEN MT.len_text3 ELSE 999 END");
            query.Append(",CASE WHEN MT.match_text4 = 1 THEN MT.len_text4 ELSE 999 END");
            query.Append(",CASE WHEN MT.match_text5 = 1 THEN MT.len_text5 ELSE 999 END");
            // Sorted after all length keys, so a matching tax row count only separates rows that
            // tie on everything before it.
            query.Append(",MT.match_taxrows DESC");
            query.Append(",MT.ImportDateTime DESC");
            query.Append(",MT.Id DESC");
            query.Append(" ) as Row_No ");
            query.Append(" FROM (");
            query.Append("SELECT DD.Id AS Id,DD.Number AS Number,DD.IncomeExpenditureType AS IncomeExpenditureType,DD.Date AS Date,DD.ImportDateTime AS ImportDateTime,DD.Customer AS Customer,DD.Money AS Money,DD.Bu AS Bu,DD.Item AS Item,DD.Summary AS Summary,DD.URL AS URL,DD.Text1 AS Text1,DD.Text2 AS Text2,DD.Text3 AS Text3,DD.Text4 AS Text4,DD.Text5 AS Text5,DD.Number1 AS Number1,DD.Number2 AS Number2,DD.Number3 AS Number3,DD.Number4 AS Number4,DD.Number5 AS Number5,DD.State AS State,DD.UpdateTime AS UpdateTime, DD.Source AS Source, DD.RegistrationNumber AS RegistrationNumber, DD.ReceivedEInvoiceId AS ReceivedEInvoiceId");
            // A text field counts as a hit only when its search value is non-null and non-empty;
            // LIKE value||'%' matches stored values that begin with it.
            query.Append(",CASE WHEN @Customer IS NULL THEN 0 WHEN @Customer = '' THEN 0 WHEN DD.Customer LIKE @Customer||'%' THEN 1 ELSE 0 END AS match_customer");
            whereQueryBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@Customer", DbType.String, beDealData.Customer));
            query.Append(",CASE WHEN @Item IS NULL THEN 0 WHEN @Item = '' THEN 0 WHEN DD.Item LIKE @Item||'%' THEN 1 ELSE 0 END AS match_item");
            whereQueryBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@Item", DbType.String, beDealData.Item));
            query.Append(",CASE WHEN @Summary IS NULL THEN 0 WHEN @Summary = '' THEN 0 WHEN DD.Summary LIKE @Summary||'%' THEN 1 ELSE 0 END AS match_summary");
            whereQueryBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@Summary", DbType.String, beDealData.Summary));
            query.Append(",CASE WHEN @Bu IS NULL THEN 0 WHEN @Bu = '' THEN 0 WHEN DD.Bu LIKE @Bu||'%' THEN 1 ELSE 0 END AS match_bu");
            whereQueryBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@Bu", DbType.String, beDealData.Bu));
            query.Append(",CASE WHEN @Text1 IS NULL THEN 0 WHEN @Text1 = '' THEN 0 WHEN DD.Text1 LIKE @Text1||'%' THEN 1 ELSE 0 END AS match_text1");
            whereQueryBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@Text1", DbType.String, beDealData.Text1));
            query.Append(",CASE WHEN @Text2 IS NULL THEN 0 WHEN @Text2 = '' THEN 0 WHEN DD.Text2 LIKE @Text2||'%' THEN 1 ELSE 0 END AS match_text2");
            whereQueryBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@Text2", DbType.String, beDealData.Text2));
            query.Append(",CASE WHEN @Text3 IS NULL THEN 0 WHEN @Text3 = '' THEN 0 WHEN DD.Text3 LIKE @Text3||'%' THEN 1 ELSE 0 END AS match_text3");
            whereQueryBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@Text3", DbType.String, beDealData.Text3));
            query.Append(",CASE WHEN @Text4 IS NULL THEN 0 WHEN @Text4 = '' THEN 0 WHEN DD.Text4 LIKE @Text4||'%' THEN 1 ELSE 0 END AS match_text4");
            whereQueryBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@Text4", DbType.String, beDealData.Text4));
            query.Append(",CASE WHEN @Text5 IS NULL THEN 0 WHEN @Text5 = '' THEN 0 WHEN DD.Text5 LIKE @Text5||'%' THEN 1 ELSE 0 END AS match_text5");
            whereQueryBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@Text5", DbType.String, beDealData.Text5));
            // Registration number needs exact equality. An empty value scores 0, and a null value
            // also falls through to ELSE 0 because both comparisons yield NULL.
            query.Append(",CASE WHEN @RegistrationNumber = '' THEN 0 WHEN DD.RegistrationNumber = @RegistrationNumber THEN 1 ELSE 0 END AS match_RegistrationNumber");
            whereQueryBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@RegistrationNumber", DbType.String, beDealData.RegistrationNumber));
            query.Append(",LENGTH(DD.Customer) AS len_customer");
            query.Append(",LENGTH(DD.Item) AS len_item");
            query.Append(",LENGTH(DD.Summary) AS len_summary");
            query.Append(",LENGTH(DD.Bu) AS len_bu");
            query.Append(",LENGTH(DD.Text1) AS len_text1");
            query.Append(",LENGTH(DD.Text2) AS len_text2");
            query.Append(",LENGTH(DD.Text3) AS len_text3");
            query.Append(",LENGTH(DD.Text4) AS len_text4");
            query.Append(",LENGTH(DD.Text5) AS len_text5");
            // Correlated count of the deal's tax breakdown rows, compared with the incoming deal's
            // row count; it only breaks ties and never filters.
            query.Append(",CASE WHEN (SELECT COUNT(DTB.DealDataId) FROM DealTaxBreakdown AS DTB WHERE DD.Id = DTB.DealDataId) = @TaxRows THEN 1 ELSE 0 END AS match_taxrows");
            // A null TaxBreakdownList is treated as zero rows.
            whereQueryBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@TaxRows", DbType.Int32, beDealData.TaxBreakdownList?.Count ?? 0));
            query.Append(" FROM DealData AS DD ");
            // The base class supplies the WHERE clause for DealData from the deal, the area user's
            // Id and the management mode.
            query.Append(CreateWhereString(whereQueryBuilder, beDealData, beAreaUser.Id, buManageMode));
            query.Append(" )MT ");
            if (useBelongingBase)
            {
                // The log subquery is grouped so each DealDataId appears once per distinct manager
                // and group pair.
                query.Append("INNER JOIN (SELECT DealDataId, InputUserMgrId, InputUserBuGroupId from DealReceivedJournalLog GROUP BY DealDataId, InputUserMgrId, InputUserBuGroupId) AS DR2 ON MT.Id = DR2.DealDataId");
            }
            // Rows with no hit at all are dropped, so a deal with every search field empty and no
            // registration number yields an empty list.
            query.Append(" WHERE (MT.match_RegistrationNumber+MT.match_customer+MT.match_item+MT.match_summary+MT.match_bu+MT.match_text1+MT.match_text2+MT.match_text3+MT.match_text4+MT.match_text5) > 0");
            if (useBelongingBase)
            {
                query.Append(" AND DR2.InputUserMgrId = @InputUserMgrId ");
                whereQueryBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@InputUserMgrId", DbType.Int32, TORMETO.BaseFramework.DB.TableGateway.ToDBInt(beAreaUser.MgrId)));
                // A group id of 0 skips the group filter, leaving only the manager id to restrict
                // the log rows.
                if (beAreaUser.BuGroupId != 0)
                {
                    query.Append(" AND DR2.InputUserBuGroupId = @InputUserBuGroupId");
                    whereQueryBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@InputUserBuGroupId", DbType.Int32, TableGateway.ToDBInt(beAreaUser.BuGroupId)));
                }
            }
            query.Append(" )MT2 ");
            // Row_Number starts at 1, so < 4 keeps at most three rows.
            query.Append(" where Row_No < 4");
            query.Append(" ORDER BY Row_No");
            // Each row read becomes one entity, added in Row_No order.
            using (var reader = database.ExecuteReader(query.ToString(), whereQueryBuilder.Parameters.ToArray(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    beList.Add(CreateFromReader(reader));
                }
            }

            return beList;
        }
    }
}
