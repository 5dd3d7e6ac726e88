/*
 * Gives derived condition dialogs direct access to the object returned by Controller.Condition.
 */
using TORMETO.Acc.ClCommon;

namespace TORMETO.Acc.ClTools
{
    public partial class ReportConditionDialogBaseEx
    {
        /// <summary>画面の集計条件（コントローラがなければ null）</summary>
        protected ConditionEx BindingEntity
        {
            get { return this.Controller == null ? null : this.Controller.Condition; }
        }
    }
}
