/*
 * Arranges formula records as trees. Institutions come in ascending enum order; within each,
 * top-level records (ParentId 0) are taken by OrderNumber, and each is followed depth-first by its
 * descendants, also ordered by OrderNumber.
 */
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.Acc.BusinessEntity
{
    public static class BEBusinessAnalysisExpressionExtension
    {
        /// <summary>
        /// The result is a new list and the input list is not reordered.
        /// </summary>
        public static List<BEBusinessAnalysisExpression> OrderByInstitution_ParentId_OrderNumber(this List<BEBusinessAnalysisExpression> beBusinessAnalysisExpressionList)
        {
            List<BEBusinessAnalysisExpression> sortedExpressionList = new List<BEBusinessAnalysisExpression>();

            // Only the top-level records come from these institution groups. Children are looked
            // up in the whole input list, and records not reachable from a top-level record are
            // left out.
            var groupByInstitutionExpression
                = beBusinessAnalysisExpressionList.GroupBy(expression => expression.Institution).OrderBy(group => group.Key);

            foreach (var expression in groupByInstitutionExpression)
            {
                var list = from e in expression
                           where e.ParentId == 0
                           orderby e.OrderNumber
                           select e;

                foreach (var parentExpression in list)
                {
                    AddBusinessAnalysisExpression_Parent_Child(parentExpression, beBusinessAnalysisExpressionList, sortedExpressionList);
                }
            }

            return sortedExpressionList;
        }

        private static void AddBusinessAnalysisExpression_Parent_Child(BEBusinessAnalysisExpression parentExpression, List<BEBusinessAnalysisExpression> beBusinessAnalysisExpressionList, List<BEBusinessAnalysisExpression> sortedExpressionList)
        {
            sortedExpressionList.Add(parentExpression);

            // For example, roots R1 (OrderNumber 2) and R2 (OrderNumber 1) with a child C of R2
            // give R2, C, R1.
            foreach (var childExpression in beBusinessAnalysisExpressionList.Where(expression => expression.ParentId == parentExpression.Id).OrderBy(expression => expression.OrderNumber))
            {
                AddBusinessAnalysisExpression_Parent_Child(childExpression, beBusinessAnalysisExpressionList, sortedExpressionList);
            }
        }
    }
}
