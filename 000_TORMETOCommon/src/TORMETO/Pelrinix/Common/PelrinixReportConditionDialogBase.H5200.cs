/*
 * Relayout hook after condition fields are shown or hidden. The default only calls PerformLayout.
 */
namespace TORMETO.Pelrinix.Common
{
    public partial class PelrinixReportConditionDialogBase
    {
        /// <summary>条件の欄を見せる・隠すを変えたあと、画面の配置を整えます。</summary>
        protected virtual void UpdateLayout()
        {
            this.PerformLayout();
        }
    }
}
