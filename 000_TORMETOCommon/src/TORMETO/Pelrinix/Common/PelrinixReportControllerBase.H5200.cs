/*
 * Clears the main view's table before closing when the main form is a report view form; other
 * forms are left alone.
 */
namespace TORMETO.Pelrinix.Common
{
    public abstract partial class PelrinixReportControllerBase<T>
    {
        /// <summary>
        /// 終了の前に画面の表を消します（Closing から、印刷条件を保存する前に呼ばれます）。
        /// </summary>
        protected virtual void ClearViewOnClosing()
        {
            PelrinixReportViewFormBase form = this.MainForm as PelrinixReportViewFormBase;
            if (form != null)
            {
                form.ClearView(false);
            }
        }
    }
}
