/*
 * Shared base for report assemble tools: holds the calculation condition, the last column in the
 * fetched period and the ranges of columns to merge.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using System.Collections.Generic;

    internal class AssembleToolBase
    {
        private List<AssembleInfo> m_AssembleRangeList;

        public AssembleToolBase(BEAccCondition condition, int lastColumnNumber, List<AssembleInfo> assembleRangeList)
        {
            this.Condition = condition;
            this.LastColumnNumber = lastColumnNumber;
            this.m_AssembleRangeList = assembleRangeList;
        }

        protected BEAccCondition Condition
        {
            get; private set;
        }

        protected int LastColumnNumber
        {
            get; private set;
        }

        protected AssembleInfo GetAssembleInfo(int columnNumber)
        {
            // Returns the first range containing the column, bounds inclusive, or null; with
            // overlapping ranges the earlier list entry wins.
            return this.m_AssembleRangeList.Find(target => target.From <= columnNumber && columnNumber <= target.To);
        }
    }
}
