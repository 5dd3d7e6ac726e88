/*
 * Exposes the output header's list of output methods publicly, beside the protected OutputHeader
 * accessor.
 */
namespace TORMETO.UITools
{
    public partial class TormetoOutputConditionDialog
    {
        /// <summary>出力方法の一覧（出力方法の種類でも引けます）</summary>
        public OutputMethodCollection OutputMethods
        {
            get { return this.OutputHeader.OutputMethods; }
        }
    }
}
