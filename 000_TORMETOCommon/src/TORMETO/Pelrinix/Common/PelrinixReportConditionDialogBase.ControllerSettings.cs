/*
 * Passes the report controller's system info and date-input settings through to derived dialogs,
 * reading ReportController on every access, so a controller must be supplied.
 */
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Common
{
    public partial class PelrinixReportConditionDialogBase
    {
        /// <summary>システム管理情報（帳票のコントローラーのもの）</summary>
        protected BESysInfo SysInfo
        {
            get { return this.ReportController.SysInfo; }
        }

        /// <summary>日付の入力の設定（帳票のコントローラーのもの）</summary>
        protected InputDateSetting InputDateSetting
        {
            get { return this.ReportController.InputDateSetting; }
        }
    }
}
