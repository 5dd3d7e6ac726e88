/*
 * Completes the partial LoadTrialBalancePattern declared in the Masters part. LoadMasters calls it
 * only when UseTrialBalancePattern is true. It finds a trial-balance pattern header, reads that
 * header's paper types, and gets the full pattern for the sheet type and axis flags. Any error is
 * written to result and stops the read.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClientProxy;
using TORMETO.BaseFramework;
using TORMETO.Acc.Client.Journal.A280;

namespace TORMETO.Acc.ClTools
{
    public abstract partial class JournalControllerCore
    {
        partial void LoadTrialBalancePattern(string callerId, ref BusinessResult result)
        {
            // 会社のレイアウトと製品の試算表パターンを、その帳票種別の集計軸とともに読みます。
            var trialBalancePatternProxy = CPTrialBalancePatternFactory.Create();
            // The condition is built from the company's layout pattern and product type, with both
            // compared by the Defferent operator.
            var headerResult = trialBalancePatternProxy.Find(callerId, new BETrialBalancePatternCondition
            {
                LayoutPattern = this.Comp.AccLayoutPattern,
                LayoutPatternOperator = WhereQueryOperator.Defferent,
                ProductType = this.Comp.ProductType,
                ProductTypeOperator = WhereQueryOperator.Defferent,
            });
            if (headerResult.Status == BusinessStatus.Error) { result = headerResult; return; }
            // With no header found, TrialBalancePattern keeps its earlier value and result is left
            // untouched.
            if (headerResult.Target.Count > 0)
            {
                // Only the first header found is used.
                int headerId = headerResult.Target[0].Id;
                var paperTypeResult = trialBalancePatternProxy.GetPaperTypeList(callerId, headerId, true);
                if (paperTypeResult.Status == BusinessStatus.Error) { result = paperTypeResult; return; }
                // The sheet type comes from the paper types just read, and the axis options come
                // from AllocationDefine.
                var patternGetResult = trialBalancePatternProxy.Get(callerId, headerId, false,
                    JournalCommonTools.SettingOutputSheetType(paperTypeResult.Target), AllocationDefine.AxisOptionFlags);
                if (patternGetResult.Status == BusinessStatus.Error) { result = patternGetResult; return; }
                this.TrialBalancePattern = patternGetResult.Target;
            }
        }
    }
}
