using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 条件指示画面（PelrinixReportOutputConditionForm）から帳票のコントローラーの出力条件を読むための窓口です。
    /// </summary>
    public interface IPelrinixOutputConditionController
    {
        /// <summary>出力条件</summary>
        OutputConditionEx OutputCondition { get; }
    }
}
